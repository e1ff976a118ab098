/*
 * Publishes an award image for the chosen card set to the player's VK wall. Start reads the card
 * set, shows the award image in awardTexture and initializes VkApi with this object's name. The
 * button opens a name dialog whose OK callback builds the message and queues the post. Update
 * sends the queued post once VkApi reports a login, and onVkSuccess marks the award as published.
 */
using UnityEngine;
using ExtensionMethods;

public class MyVkontakte : MonoBehaviour
{
	
	public const string AWARD_RES_NAME = "award.png";
	
	public string pngBytesResourcePath;
	public string albumName;
	public string testResult;
	public UITexture awardTexture;
	
	bool _isAwardPublished;
	bool needToWallPost;
	string wallMessage;
	string progressMessage;

	public bool isAwardPublished {
		get { return _isAwardPublished; }
	}
	
	void Start() {
		needToWallPost = false;
		var cardSetName = Params.Get<string>("CardSet");
		CardSetInfo cardSetInfo = new CardSetInfo(cardSetName);
		albumName = cardSetInfo.name;
		pngBytesResourcePath = cardSetInfo.resourcePath + "/Images/award.png";
		
		if (awardTexture) {
			LoadImageToUITexture (awardTexture, pngBytesResourcePath);
		}

		VkApi.Initialize (AppInfo.CurrentAppInfo.vkInfo.ApplicationId, gameObject.name);
	}
	
	public void OnTestResult(string testResult) {
		this.testResult = testResult;
	}
	
	public void OnVkontakteBtnClick() {
		Debug.Log ("OnVkontakteBtnClick()");
		if (_isAwardPublished) {
			VkApi.ShowMessage (string.Empty, Language.Get("AWARD_ALREADY_PUBLISHED"), true);
		}
		else {
			string kidname = PlayerPrefs.GetString("kidname-" + Language.CurrentLanguage(), string.Empty);
			VkApi.InputDialog (Language.Get("ENTER_KIDNAME"), kidname, Language.Get("KIDNAME_EXAMPLE"), "onVkInputDialogOK", "onVkInputDialogCancel");
		}
	}
	
	public bool IsLoggedIn() {
		return VkApi.IsLoggedIn ();
	}
	
	public void Logout() {
		VkApi.Logout ();
	}
	
	void onVkInputDialogOK (string kidname) {
		Debug.Log ("onVkInputDialogOK: " + kidname);
		PlayerPrefs.SetString("kidname-" + Language.CurrentLanguage(), kidname.Trim ());
		// The website link is appended to the format string itself, after the {0} to {3} slots for
		// album, app name, test result and name.
		string awardText = string.Format(Language.Get("AWARDING_TEXT") + " " + AppInfo.CurrentAppInfo.websiteLink, 
				albumName,
				AppInfo.CurrentAppInfo.getLocalizedAppName,
				testResult,
				kidname);		
		QueueWallPostAward (awardText, Language.Get("AWARD_PROGRESS_TEXT"));
	}
	
	void QueueWallPostAward(string wallMessage, string progressMessage) {
		// Login may complete later, so the post is only flagged here and sent from Update.
		if (!VkApi.IsLoggedIn ()) {
			VkApi.Login (false);
		}
		this.wallMessage = wallMessage;
		this.progressMessage = progressMessage;
		needToWallPost = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Clearing the flag first makes each queued post go out once, even while the login stays
		// active.
		if (needToWallPost && VkApi.IsLoggedIn ()) {
			needToWallPost = false;
			VkApi.WallPostResImage (wallMessage, pngBytesResourcePath, progressMessage);
		}
	}

	void onVkSuccess()
	{
		_isAwardPublished = true;
		VkApi.ShowMessage (Language.Get("AWARD_PUBLISHED_HEADER"), Language.Get("AWARD_PUBLISHED_TEXT"), true);
	}

	void onVkRefreshStatus(string message)
	{
		Debug.Log("message from java: " + message);
	}
	
	
	/// <summary>
	/// Accepts either a Texture2D resource or raw image bytes stored as a TextAsset, which are
	/// decoded into a new clamped texture; returns false when neither loads or any step throws.
	/// </summary>
	public bool LoadImageToUITexture(UITexture image, string resPathName) {
		Debug.Log ("LoadImageToUITexture(" + resPathName + ")");
		try {
			float t0 = Time.realtimeSinceStartup;
			object o = Resources.Load (resPathName);
			Texture2D tex = o as Texture2D;
			if (!tex) {
				TextAsset ta = o as TextAsset;
				if (ta) {
					// LoadImage replaces the 4x4 size with the decoded image's size.
					tex = new Texture2D(4, 4, TextureFormat.ARGB32, false);
					tex.wrapMode = TextureWrapMode.Clamp;
					tex.anisoLevel = 1;
					tex.LoadImage (ta.bytes);
					Resources.UnloadAsset (ta);
				}
			}
			if (tex) {
				t0 = (Time.realtimeSinceStartup - t0) * 1000f;
				Debug.Log ("OK, loadTime=" + t0 + " ms");
				image.material = null;
				image.mainTexture = tex;
				image.MarkAsChanged ();
				return true;
			}
			else {
				Debug.LogError ("ERROR LOADING: " + resPathName);
				return false;
			}
		}
		catch (System.Exception e) {
			Debug.LogError ("EXCEPTION: " + e.Message);
			return false;
		}
	}
}
