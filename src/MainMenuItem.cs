using UnityEngine;

// A card set's tile in the main menu
public class MainMenuItem : MonoBehaviour
{
	public string cardSetId;

	void OnClick()
	{
		// MyFacebook and MyVkontakte read the card set in the StudyCards scene
		Params.Put("CardSet", cardSetId);
		Levels.SelectLevel(Levels.StudyCards);
	}
}
