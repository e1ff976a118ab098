// The start: does Unity's part on the engine stand-in. It builds the scenes as their scene files
// would, runs frames, sends the player's clicks and key, and prints what the player would see.
// The names asked by the award dialog come from standard input, one a line.
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	/// <summary>
	/// Each build method reassigns these when it builds its scene, so after a scene load they point
	/// at the new objects; Show reads menuRoot and buy, and Main reads award.
	/// </summary>
	static GameObject menuRoot, buy, award;

	static void Main()
	{
		// The hook rebuilds a scene after every load: index MainMenu gets the menu again, and any
		// other index gets the study cards scene; Main builds the first menu itself because no
		// load comes before it.
		EngineHost.sceneLoaded += index => { if (index == Levels.MainMenu) BuildMainMenu(); else BuildStudyCards(); };
		PlayerPrefs.SetInt("stars:animalsHome-RU", 2);	// a result saved by an earlier game
		BuildMainMenu();
		// Thirty frames of 0.02 s each advance game time by 0.6 s, so Start, Update and early
		// coroutines have run before the first printout.
		Frames(30);
		Show("Main menu");

		// Click runs one frame after the message, so anything the click starts has had Start and
		// Update before Show prints.
		Click(Find("RU"));
		Show("Clicked the RU flag");

		Click(Find("animalsHome"));
		// These two frames let the scene built by the hook run Start and Update before it is
		// printed.
		Frames(2);
		Show("Clicked the card set's tile");

		award.SendMessage("OnTestResult", "3 of 3");
		Click(Find("FacebookButton"));
		Click(Find("FacebookButton"));
		Click(Find("VkButton"));
		Frames(2);
		Show("Both awards posted, " + award.GetComponent<MyVkontakte>().awardTexture.mainTexture.width + "x"
			+ award.GetComponent<MyVkontakte>().awardTexture.mainTexture.height + " award image loaded");

		// A pressed key counts as down only during the next frame that runs, and is cleared at
		// that frame's end.
		EngineHost.PressKey("escape");
		Frames(2);
		Show("Pressed escape");
	}

	static void BuildMainMenu()
	{
		menuRoot = new GameObject("UI Root");
		menuRoot.SetActive(false);	// the scene's fields are set before its components wake
		menuRoot.AddComponent<UIRoot>().manualHeight = 768;

		GameObject camera = Child("Camera", menuRoot);
		camera.AddComponent<Camera>();
		// The camera is a child of the UI root, so UIRoot.GetPixelSizeAdjustment finds
		// manualHeight 768 for drags on it.
		Child("DragArea", camera).AddComponent<MyDragCamera>().draggableCamera = camera.AddComponent<MyDraggableCamera>();

		// Each flag object is named after its enum value ("EN", "RU", "UK"), which is why
		// Find("RU") in Main reaches the RU flag; NOT_DEFINED gets no flag.
		foreach (LanguageCode code in new[] { LanguageCode.EN, LanguageCode.RU, LanguageCode.UK })
		{
			GameObject flag = Child(code.ToString(), menuRoot);
			flag.AddComponent<UISprite>().spriteName = "flag_" + code;
			flag.AddComponent<LanguageSelectorSprite>().languageCode = code;
		}

		Localized<UILabel>("Title", menuRoot, "APPNAME:LearnAnimals-Full");
		Localized<UISprite>("Flag", menuRoot, "FLAG_SPRITE");
		GameObject input = Child("NameInput", menuRoot);
		input.AddComponent<UIInput>().label = Localized<UILabel>("Label", input, "KIDNAME_EXAMPLE").GetComponent<UILabel>();

		GameObject tile = Child("animalsHome", menuRoot);
		MainMenuItem item = tile.AddComponent<MainMenuItem>();
		item.cardSetId = "animalsHome";
		Localized<UILabel>("TileName", tile, "animalsHome");
		GameObject stars = Child("Stars", tile);
		for (int i = 0; i < 3; i++) Child("Star" + i, stars).AddComponent<UITexture>();
		LittleStars littleStars = stars.AddComponent<LittleStars>();
		littleStars.mainMenuItem = item;
		littleStars.imageStarFilled = new Texture2D(110, 100);
		littleStars.imageStarEmpty = new Texture2D(110, 100);

		GameObject sound = Child("SoundSwitch", menuRoot);
		Child("Image", sound).AddComponent<UISlicedSprite>();
		MyButtonSwitch soundSwitch = sound.AddComponent<MyButtonSwitch>();
		soundSwitch.spriteNameOn = "sound_on";
		soundSwitch.spriteNameOff = "sound_off";
		soundSwitch.playerPrefsKey = "sound";

		buy = Child("buy", menuRoot);
		buy.AddComponent<UITexture>();
		buy.AddComponent<MyLocalizedUITexture>();
		buy.AddComponent<HideIfFullVersion>();
		Child("Fps", menuRoot).AddComponent<UILabel>().gameObject.AddComponent<FpsDisplay>();

		// Activating the root wakes the whole tree: each component on an object gets Awake and
		// then OnEnable, and parents go before their children, now that every field is set.
		menuRoot.SetActive(true);
	}

	static void BuildStudyCards()
	{
		award = new GameObject("Award");
		award.SetActive(false);
		award.AddComponent<ProcessBackKey>().backLevelNo = Levels.MainMenu;
		award.AddComponent<MyFacebook>();
		award.AddComponent<MyVkontakte>().awardTexture = Child("AwardImage", award).AddComponent<UITexture>();
		foreach (string button in new[] { "Facebook", "Vkontakte" })
		{
			// The buttons are named FacebookButton and VkButton, the names Main finds;
			// functionName becomes OnFacebookBtnClick or OnVkontakteBtnClick.
			MyButton myButton = Child(button == "Facebook" ? "FacebookButton" : "VkButton", award).AddComponent<MyButton>();
			myButton.messageTarget = award;
			myButton.functionName = "On" + button + "BtnClick";
		}
		award.SetActive(true);
	}

	/// <summary>
	/// Setting transform.parent adds the object to the parent's children, so activeInHierarchy and
	/// GetComponentsInChildren follow the parent.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Localized<T>(string name, GameObject parent, string key) where T : UIWidget, new()
	{
		GameObject go = Child(name, parent);
		go.AddComponent<T>();
		go.AddComponent<MyLocalizedUIWidget>().key = key;
		return go;
	}

	/// <summary>
	/// Gives the first active object with that name, or null, in which case Click would throw; the
	/// names looked up must be unique among active objects.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }

	static void Click(GameObject go)
	{
		go.SendMessage("OnClick");
		Frames(1);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) EngineHost.RunFrame(0.02f);
	}

	static void Show(string step)
	{
		System.Console.WriteLine("== " + step + " (scene " + SceneManager.GetActiveScene().buildIndex + ")");
		// Only the main menu has the objects read below, so other scenes print just the header
		// line.
		if (SceneManager.GetActiveScene().buildIndex != Levels.MainMenu) return;
		// A flag counts as shown while its sprite's alpha is above zero.
		foreach (LanguageSelectorSprite flag in menuRoot.GetComponentsInChildren<LanguageSelectorSprite>())
			if (flag.GetComponent<UISprite>().alpha > 0) System.Console.WriteLine("  language shown: " + flag.name);
		foreach (UILabel label in menuRoot.GetComponentsInChildren<UILabel>())
			System.Console.WriteLine("  label " + label.name + ": " + label.text);
		System.Console.WriteLine("  sprite Flag: " + Find("Flag").GetComponent<UISprite>().spriteName);
		System.Console.WriteLine("  input placeholder: " + Find("NameInput").GetComponent<UIInput>().defaultText);
		LittleStars stars = menuRoot.GetComponentInChildren<LittleStars>();
		System.Console.WriteLine("  stars of " + stars.cardSetId + ": " + stars.starCount);
		System.Console.WriteLine("  sound switch: " + Find("Image").GetComponent<UISlicedSprite>().spriteName);
		// activeSelf reports the buy object's own flag, not whether its parents are active.
		System.Console.WriteLine("  buy texture shown: " + buy.activeSelf);
	}
}
