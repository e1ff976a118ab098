// Stand-in for the native VK/dialog plug-in: no sign-in service and no network here. Its answers
// reach the object named in Initialize as messages, as the native side sends them; the input dialog
// reads one line from standard input.
using UnityEngine;

public static class VkApi
{
	static string sObjectName;
	static bool sLoggedIn;

	public static void Initialize(string appId, string objectName) { sObjectName = objectName; }

	public static void Login(bool revoke) { sLoggedIn = true; }
	public static void Logout() { sLoggedIn = false; }
	public static bool IsLoggedIn() { return sLoggedIn; }

	public static void ShowMessage(string title, string text, bool longDuration)
	{
		System.Console.WriteLine("Message: " + (string.IsNullOrEmpty(title) ? text : title + ": " + text));
	}

	// Sends okMethod with the line typed, or cancelMethod on an empty line or at the end of input.
	public static void InputDialog(string title, string text, string hint, string okMethod, string cancelMethod)
	{
		System.Console.WriteLine("Dialog: " + title + " [" + text + "] (" + hint + ")");
		string line = System.Console.In.ReadLine();
		if (string.IsNullOrEmpty(line))
			Send(cancelMethod, null);
		else
			Send(okMethod, line);
	}

	public static void WallPostResImage(string message, string resPath, string progressMessage)
	{
		System.Console.WriteLine("VK wall post: " + message + "\n  image: " + resPath);
		Send("onVkSuccess", null);
	}

	static void Send(string method, string arg)
	{
		GameObject target = GameObject.Find(sObjectName);
		if (target) target.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
	}
}
