/*
 * Publishes an award for the chosen card set to the player's Facebook feed. Start reads the card
 * set from Params and initializes or activates the SDK. The button opens a name dialog whose OK
 * callback builds the award text, logs in if needed and calls FbFeedAward, which shares through
 * FB.FeedShare. Only a successful share sets the published flag, and outcomes are kept in
 * lastResponse and shown through VkApi.ShowMessage.
 */
using UnityEngine;

using Facebook;
using Facebook.Unity;
using System;
using ExtensionMethods;

public class MyFacebook : MonoBehaviour {
	public const string AWARD_RES_NAME = "award.png";
	
	public string pngBytesResourcePath;
	public string albumName;
	/// <summary>
	/// Set by OnTestResult and placed in the {2} slot of the award text.
	/// </summary>
	public string testResult;
	
	CardSetInfo currentCardSetInfo;
	bool _isAwardPublished;
	/// <summary>
	/// Built in onFbInputDialogOK and read later by FbFeedAward, so it must be set before the share
	/// runs, possibly after a login round trip.
	/// </summary>
	string awardText;
	
	public bool isAwardPublished {
		get { return _isAwardPublished; }
	}
	
	protected string lastResponse = string.Empty;
	
	// Use this for initialization
	void Start () {
		// Params.Get returns null when "CardSet" was never put, and throws when it holds a
		// non-string.
		var cardSetName = Params.Get<string>("CardSet");
		currentCardSetInfo = new CardSetInfo(cardSetName);
		albumName = currentCardSetInfo.name;
		pngBytesResourcePath = currentCardSetInfo.resourcePath + "/Images/award.png";
		
		// Init is skipped once the SDK reports itself initialized, and only the app activation is
		// sent.
		if (!FB.IsInitialized) {
			FB.Init(
	            AppInfo.CurrentAppInfo.facebookInfo.ApplicationId,
	            null,
	            true, 
	            true, 
	            true,
	            false,
	            true,
				null,
				"en_US",
				OnHideUnity,
				OnInitCallback
	        );
		} else {
			FB.ActivateApp();
		}
	}
	
	private void OnInitCallback ()
	{
	    if (FB.IsInitialized)
	    {
	        FB.ActivateApp();
		    Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	    }
	    else
	    {
	        Debug.Log("Failed to Initialize the Facebook SDK");
	    }
	    Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	}
	
	private void OnHideUnity (bool isGameShown)
	{
	    Debug.Log("Is game showing? " + isGameShown);
	}
	
	public void OnFacebookBtnClick() {
		Debug.Log ("OnFacebookBtnClick()");
		// The flag is only set after a successful share, so a failed or cancelled share lets the
		// player try again.
		if (_isAwardPublished) {
			VkApi.ShowMessage(string.Empty, Language.Get("AWARD_ALREADY_PUBLISHED"), true);
		}
		else {
			// The last entered name is stored per language and prefills the dialog.
			string kidname = PlayerPrefs.GetString("kidname-" + Language.CurrentLanguage(), string.Empty);
			VkApi.InputDialog(Language.Get("ENTER_KIDNAME"), kidname, Language.Get("KIDNAME_EXAMPLE"), "onFbInputDialogOK", "onFbInputDialogCancel");
		}
	}
	
	public void OnTestResult(string testResult) {
		this.testResult = testResult;
	}
	
	void onFbInputDialogOK (string kidname) {
		Debug.Log ("onFbInputDialogOK: " + kidname);
		PlayerPrefs.SetString("kidname-" + Language.CurrentLanguage(), kidname.Trim ());
		// Slots are {0} album name, {1} localized app name, {2} testResult and {3} the name as
		// typed, untrimmed, while the stored copy is trimmed.
		awardText = string.Format(Language.Get("AWARDING_TEXT"), 
				albumName,
				AppInfo.CurrentAppInfo.getLocalizedAppName,
				testResult,
				kidname);		
		
		// When not logged in, the share waits for the login callback and runs only on success;
		// errors and cancellation are shown as messages instead.
		if (!IsLoggedIn ()) {
			FB.LogInWithReadPermissions (null, 
				(ILoginResult result) => {
				    if (result.Error != null)
				    {
				        string s = "Error Response:\n" + result.Error;
						this.lastResponse = s;
				        Debug.Log("Facebook: " + this.lastResponse);
				        VkApi.ShowMessage("Error", s, true);
				    }
				    else if (!FB.IsLoggedIn)
				    {
				        string s = "Login cancelled by Player";
						this.lastResponse = s;
				        Debug.Log("Facebook: " + this.lastResponse);
				        VkApi.ShowMessage("Error", s, true);
				    }
				    else
				    {
						this.lastResponse = "Login was successful!";
				        Debug.Log("Facebook: " + this.lastResponse);
				        FbFeedAward ();
				    }
				    Debug.Log("Facebook: FB.Login() Callback:" + this.lastResponse);
				});
		} else {
			FbFeedAward();
		}
	}
	
	private void FbFeedAward() {
		// The picture name comes from the card set resource path with spaces replaced by hyphens,
		// e.g. "Animals Set" becomes "Animals-Set.png".
		string pictureLink = "http://awards.example/awards/fb/" + currentCardSetInfo.resourcePath.Replace(" ", "-")
			+ ".png";
		// Appends the time since startup in hundredths of a second, e.g. 12.345 s gives
		// "&fb=1234", so each shared link differs.
		string link = AppInfo.CurrentAppInfo.websiteLink + "&fb=" + (int)(Time.realtimeSinceStartup * 100);
		Debug.Log ("FbFeedAward() awardLink == " + pictureLink);
		SendFacebookLink(link, pictureLink, Language.Get("AWARD_HEADER"), "http://awards.example", awardText);
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
	
	public bool IsLoggedIn() {
		return FB.IsLoggedIn;
	}
	
	public void Logout() {
		if (FB.IsLoggedIn) {
			FB.LogOut();
		}
	}
	
	/// <summary>
	/// Opens the feed dialog as a web URL rather than through the SDK, with every parameter
	/// URL-escaped.
	/// </summary>
	public void SendFacebookLinkGeneric(string link, string pictureLink, string name, string caption, string description, string redirectUri) {
		GA.OpenURL("http://www.facebook.com/dialog/feed?" 
			+ "app_id=" + AppInfo.CurrentAppInfo.facebookInfo.ApplicationId
			+ "&link=" + WWW.EscapeURL(link)
			+ "&picture=" + WWW.EscapeURL(pictureLink)
			+ "&name=" + WWW.EscapeURL(name)
			+ "&caption=" + WWW.EscapeURL(caption)
			+ "&description=" + WWW.EscapeURL(description)
			+ "&redirect_uri=" + WWW.EscapeURL(redirectUri), "MyFacebook");		
	}
	
	public void SendFacebookLink(string link, string pictureLink, 
			string name, string caption, string description) {
		Debug.Log("SendFacebookLink()");
		try {		
		// Relative or malformed links make the Uri constructors throw, which the catch below turns
		// into an error message.
		FB.FeedShare(string.Empty, //toId 
			new Uri(link), // linkUri 
			name,  // linkName 
			caption, // linkCaption 
			description, // linkDescription 
			new Uri(pictureLink),  // pictureURI 
			string.Empty, // mediaSource 
			(IShareResult result) => { 
				if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
				{
					string s = "Error Response:\n" + result.Error;
					this.lastResponse = s;
					Debug.Log("Facebook: " + this.lastResponse);
					VkApi.ShowMessage("Error", s, true);
				}
				else
				{
					string s = "Facebook FeedShare success!";
					if (!String.IsNullOrEmpty(result.PostId))
					{
						s += " PostId:" + result.PostId;
					}
					this.lastResponse = s;
					Debug.Log(s);
					_isAwardPublished = true;
					VkApi.ShowMessage(Language.Get("AWARD_PUBLISHED_HEADER"), 
						Language.Get("AWARD_PUBLISHED_TEXT"), true);
				}
			});
		}
		catch (Exception e) {
			string s = "Facebook Exception:" + e.Message;
			this.lastResponse = s;
			Debug.Log(s);
	        VkApi.ShowMessage("Error", s, true);
		}
	}
}
