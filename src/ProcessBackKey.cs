/*
 * Loads level backLevelNo through Levels.SelectLevel when Escape, the Android back key, is
 * pressed.
 */
using UnityEngine;

public class ProcessBackKey : MonoBehaviour {
	//to use editor initialized prefab

	public int backLevelNo;
	public bool processBackKey = true;
	
	void LateUpdate () {
		if (processBackKey && Input.GetKeyDown("escape")) {
			Levels.SelectLevel(backLevelNo);
		}
	}
}
