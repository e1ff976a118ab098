using UnityEngine;

public class TestButtonPress : MonoBehaviour {
	public CardSelector cardSelector;
	
	public bool loadCard = true;
	
	/// <summary>
	/// NGUI calls this on click; loadCard picks which of the two selected-card calls runs.
	/// </summary>
	void OnClick() {
		if (loadCard) {
			cardSelector.selectedCard.PlayNameSound (true, true);
		} else {
			cardSelector.selectedCard.ApplyAspectFactor ();
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
