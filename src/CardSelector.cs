using UnityEngine;

// Holds the card being shown
public class CardSelector : MonoBehaviour
{
	public StudyCard selectedCard;
}
