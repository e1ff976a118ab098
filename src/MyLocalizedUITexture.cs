using UnityEngine;

// Usage - attach this script to UITexture element containing the localized texture
public class MyLocalizedUITexture : MonoBehaviour
{
	public string resourceName;
	
	UITexture uit;
	LanguageCode mLanguage;
	
	public void Awake()
	{
		uit	= (transform.GetComponent<UITexture>());
		if (!uit)
		{
			throw new MissingComponentException("Must be attached to UITexture!");		
		}
		
		// An empty resourceName falls back to the GameObject's name.
		if (resourceName == string.Empty)
			resourceName = uit.name;

		Localize ();
	}
	
	public void Localize()
	{
		// Only if localization has changed
		
		if (!uit) return;		
		if (mLanguage == Language.CurrentLanguage()) 
			return;

		mLanguage = Language.CurrentLanguage();
		Texture2D _tex = (Texture2D) Language.GetAsset (resourceName);
		// Without an asset, the previous texture stays, but mLanguage is already updated, so it is
		// not retried.
		if (_tex)
		{
			// Remove material - maybe an old fading is stored there
			uit.material = null;

			uit.mainTexture = _tex;
			uit.MarkAsChanged();
		}
	}
	
	// Event received from class Language
	private void ChangedLanguage(LanguageCode lang)
	{
		Localize();
	}
}
