using UnityEngine;

// Usage - attach this script to the UITexture showing a card's picture
public class StudyCard : MonoBehaviour
{
	public StudyCardInfo cardInfo;
	public AudioClip cardSound;		// the sound of the thing itself, e.g. a cat's meow

	/// <summary>
	/// playName: the card's name, spoken in the current language; playCardSound: its own sound.
	/// </summary>
	public void PlayNameSound(bool playName, bool playCardSound)
	{
		AudioClip _name = playName ? Language.GetAsset(cardInfo.resName) as AudioClip : null;
		if (_name)
			MyUtils.PlaySound(_name);
		if (playCardSound && cardSound)
			MyUtils.PlaySound(cardSound);
	}

	/// <summary>
	/// Keeps the picture's aspect ratio at a height of scaleFactor.z of the screen's, e.g. 0.77 of
	/// 768 gives 591 high, and a 2:1 picture 1183 wide.
	/// </summary>
	public void ApplyAspectFactor()
	{
		Texture _tex = GetComponent<UITexture>().mainTexture;
		float _height = Screen.height * UIRoot.GetPixelSizeAdjustment(gameObject) * cardInfo.scaleFactor.z;
		transform.localScale = new Vector3(_tex.width * _height / _tex.height, _height, 1);
	}
}
