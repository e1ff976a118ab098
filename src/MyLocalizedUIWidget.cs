using UnityEngine;

public class MessageArgs
{
	public string passValue;	// set from inside
	public string returnValue;	// set from outside

	public MessageArgs(string passValue)
	{
		this.passValue = passValue;
	}
}

// Usage - attach this script to UIWidget element containing the Text
// ! Must be attached to a SPECIFIC UIWidget !
[RequireComponent(typeof(UIWidget))]
public class MyLocalizedUIWidget : MonoBehaviour
{
	// Public vars
	public string key;
	
	// Member vars
	LanguageCode mLanguage;
	
	public void Awake()
	{
		Localize();
	}
		
	public void Localize()
	{
		if (mLanguage == Language.CurrentLanguage()) 
			return;

		mLanguage = Language.CurrentLanguage();
		UIWidget _widget	= GetComponent<UIWidget>();
		
		// ==== Texts on some (!) UIWidgets
		UILabel _uiLabel	= _widget as UILabel;
		UISprite _uiSprite	= _widget as UISprite;
		// An empty key falls back to the widget's GameObject name.
		string _val = string.IsNullOrEmpty(key) ? Language.Get(_widget.name) : Language.Get(key);
		if (_uiLabel != null)
		{
			UIInput _uiInput = NGUITools.FindInParents<UIInput>(_uiLabel.gameObject);
			// The label of a UIInput gets the default text instead of the text, so it shows as the
			// placeholder.
			if (_uiInput != null && _uiInput.label == _uiLabel)
			{
				_uiInput.defaultText = _val;
			}
			else
			{
				_uiLabel.text	= _val;
			}
		}
		else if (_uiSprite != null)
		{
			// For sprites the localized value is a sprite name; MakePixelPerfect resizes to it.
			_uiSprite.spriteName = _val;
			_uiSprite.MakePixelPerfect();
		}
	}

	// Event received from class Language
	private void ChangedLanguage(LanguageCode lang)
	{
		Localize();
	}
	
	// Called if scene loaded from another one. Awake() not called, therefore use OnEnable
	void OnEnable()
	{
		Localize();
	}

}
