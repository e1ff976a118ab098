using UnityEngine;

// Campaign tags for store links and the opening of addresses; no analytics server is contacted.
public static class GA
{
	public static void OpenURL(string url, string source)
	{
		Debug.Log("GA.OpenURL(" + source + "): " + url);
		Application.OpenURL(url);
	}

	/// <summary>
	/// The referrer suffix of a Google Play link, e.g. "&referrer=utm_source%3DAndroid-Nature-EN".
	/// An empty source is this app's long name; an empty campaign is left out.
	/// </summary>
	public static string GetGooglePlayParamString(string source, string campaign)
	{
		string _referrer = "utm_source=" + (string.IsNullOrEmpty(source) ? AppInfo.LongAppNameStr : source);
		if (!string.IsNullOrEmpty(campaign))
			_referrer += "&utm_campaign=" + campaign;

		return "&referrer=" + WWW.EscapeURL(_referrer);
	}
}
