/*
 * Toggles a boolean on click and shows the matching on or off sprite. When playerPrefsKey is not
 * empty, it also stores the state in PlayerPrefs as 1 or 0.
 */
using UnityEngine;

/// <summary>
/// Spell: MyButtonSwitch
/// </summary>

[ExecuteInEditMode]
public class MyButtonSwitch : MonoBehaviour
{
	/// Sets neccessary parameters 
	public UISlicedSprite buttonImage;
	public string 			spriteNameOn;
	public string 			spriteNameOff;
	
	public string			playerPrefsKey;
	public bool 			buttonOn;
	/// <summary>
	/// Last applied value. LateUpdate compares against it, so saving and the sprite change happen
	/// once per toggle, whether it comes from OnClick or the inspector.
	/// </summary>
	private bool			_buttonOn;

	void LateUpdate()
	{
		if (_buttonOn != buttonOn)
		{
			_buttonOn = buttonOn;
			// Save value if remanence demanded
			if (playerPrefsKey != string.Empty)
			{
				PlayerPrefs.SetInt(playerPrefsKey, _buttonOn ? 1 : 0);
				PlayerPrefs.Save();
			}

			UpdateButton();
		}
	}

	void UpdateButton()
	{
		if (buttonImage)
			buttonImage.spriteName = _buttonOn ? spriteNameOn : spriteNameOff;
	}

	/// <summary>
	/// A key with no saved value reads as 1, so the switch starts on.
	/// </summary>
	void Awake()
	{
		buttonImage		= GetComponentInChildren<UISlicedSprite>();
		// Read remanence
		if (playerPrefsKey != string.Empty)
			buttonOn	= PlayerPrefs.GetInt(playerPrefsKey, 1) > 0;
		_buttonOn		= buttonOn;
		
		UpdateButton();
	}

	
	#region Click/DoubleClick Events
	void OnClick()
	{
		// Inverse
		buttonOn = !buttonOn;
	}
	#endregion
}
