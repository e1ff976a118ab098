using UnityEngine;

// Usage - attach this script to a UISprite
[RequireComponent(typeof(UIWidget))]
public class LanguageSelectorSprite : MonoBehaviour
{
	public LanguageCode	languageCode;
	public AudioClip	clickSound;
	
	public void Awake() 
	{
		ShowHideSprite();
	}	

	public void ShowHideSprite()
	{
		// * Images must be on some (!) of the UISprite
		UIWidget _uiWidget			= GetComponent<UIWidget>();
		UISprite _uiSprite			= _uiWidget as UISprite;
		// Only a UISprite is accepted; any other widget type throws.
		if (!_uiSprite)
			throw new MissingReferenceException ("LanguageSelectorSprite must be attached to UISprite!");			

		// Only the sprite whose code matches the current language is shown; the others stay at
		// alpha 0.
		_uiSprite.alpha				= (languageCode == Language.CurrentLanguage()) ? 1 : 0;
	}

	// ==== Events
	void OnClick()
	{
		Language.SwitchLanguage(languageCode);
		
		// ==== Play sound
		if (clickSound)
			MyUtils.PlaySound(clickSound);
	}

	// Event received from class Language
	void ChangedLanguage(LanguageCode lang)
	{
		// Every selector re-evaluates on each language change, so visibility follows the new
		// language.
		ShowHideSprite();
	}
}
