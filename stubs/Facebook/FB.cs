// Stand-in for the Facebook SDK for Unity (Facebook.Unity): no sign-in service and no network here.
// Init and login succeed at once; a feed share is printed and answered with a new post id.
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
	}

	public interface ILoginResult : IResult { }

	public interface IShareResult : IResult
	{
		bool Cancelled { get; }
		string PostId { get; }
	}

	public static class FB
	{
		/// <summary>
		/// Every result reports no error and no cancellation, whereas the real SDK fills these from
		/// what the user did in the dialog.
		/// </summary>
		class Result : ILoginResult, IShareResult
		{
			public string Error { get { return null; } }
			public bool Cancelled { get { return false; } }
			public string PostId { get; set; }
		}

		static int sPostCount;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get; private set; }

		public static void Init(string appId, string clientToken, bool cookie, bool logging, bool status, bool xfbml,
			bool frictionlessRequests, string authResponse, string javascriptSDKLocale, HideUnityDelegate onHideUnity, InitDelegate onInitComplete)
		{
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		public static void ActivateApp() { }

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			IsLoggedIn = true;
			if (callback != null) callback(new Result());
		}

		public static void LogOut() { IsLoggedIn = false; }

		public static void FeedShare(string toId, System.Uri link, string linkName, string linkCaption, string linkDescription,
			System.Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
		{
			System.Console.WriteLine("Facebook feed post: " + linkName + "\n  " + linkDescription + "\n  link: " + link + "\n  caption: " + linkCaption + "\n  picture: " + picture);
			if (callback != null) callback(new Result { PostId = "post-" + ++sPostCount });
		}
	}
}
