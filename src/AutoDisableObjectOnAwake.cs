using UnityEngine;

public class AutoDisableObjectOnAwake : MonoBehaviour {
	//to use editor initialized prefab
	
	bool disabled;
	
	public bool EnableAutoDisable = true;
	
	// Use this for initialization
	void Awake () {
		// Runs in Awake, so the object is deactivated before its first Update.
		if (EnableAutoDisable) {
			this.gameObject.SetActive(false);	
		}		
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (!disabled) {
			disabled = true;
		}
	}
}
