/*
 * On its first Update only, activates the UITexture's object exactly when AppInfo.IsFullVersion is
 * false.
 */
using UnityEngine;

public class HideIfFullVersion : MonoBehaviour {
	public UITexture uit;
	private bool switched;
	
	void Awake() {
		if (!uit) {
			uit = transform.GetComponent <UITexture>();
		}
	}
	
	void Update () {
		if (!switched) {
			if (uit) {
				uit.gameObject.SetActive (!AppInfo.IsFullVersion);
			
			}
			switched = true;
		}
	}
}
