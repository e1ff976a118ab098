using UnityEngine;
using System.Collections.Generic;

// is not allowed to be added to objects: the current language, its strings and its assets
public class Language
{
	const string PREFS_KEY = "language";

	static LanguageCode mLoadedLanguage;
	static Dictionary<string, string> mStrings;

	/// <summary>
	/// The language saved by SwitchLanguage, else English.
	/// </summary>
	public static LanguageCode CurrentLanguage()
	{
		LanguageCode _code;
		if (System.Enum.TryParse(PlayerPrefs.GetString(PREFS_KEY, string.Empty), out _code) && _code != LanguageCode.NOT_DEFINED)
			return _code;
		return LanguageCode.EN;
	}

	/// <summary>
	/// Saves the choice, loads its strings and tells every object with ChangedLanguage(code).
	/// </summary>
	public static void SwitchLanguage(LanguageCode code)
	{
		PlayerPrefs.SetString(PREFS_KEY, code.ToString());
		PlayerPrefs.Save();
		CheckStrings();

		foreach (GameObject _go in Object.FindObjectsOfType<GameObject>())
			_go.SendMessage("ChangedLanguage", code, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// The text of the current language from Resources/Languages/<CODE>.txt; the key itself when
	/// it has none.
	/// </summary>
	public static string Get(string key)
	{
		CheckStrings();
		string _val;
		return mStrings.TryGetValue(key, out _val) ? _val : key;
	}

	/// <summary>
	/// The asset of the current language, e.g. "RU/buy"; null when there is none.
	/// </summary>
	public static Object GetAsset(string name)
	{
		return Resources.Load(CurrentLanguage() + "/" + name);
	}

	static void CheckStrings()
	{
		LanguageCode _lang = CurrentLanguage();
		if (mStrings != null && mLoadedLanguage == _lang)
			return;

		mLoadedLanguage = _lang;
		TextAsset _asset = Resources.Load("Languages/" + _lang) as TextAsset;
		mStrings = _asset ? new DictionaryReader(_asset).ReadDictionary() : new Dictionary<string, string>();
	}
}
