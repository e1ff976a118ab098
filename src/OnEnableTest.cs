/*
 * Prints lifecycle messages and, when updateNow is ticked, marks the label as changed one frame
 * later through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class OnEnableTest : MonoBehaviour {
	public bool updateNow;
	public UILabel label;
	
	// Use this for initialization
	void Start () {
		print ("START");
	}
	
	void Awake() {
		print ("AWAKE");
	}
	
	// Update is called once per frame
	void Update () {
		if (updateNow) {
			updateNow = false;
			print ("*** Update(); ***");
			StartCoroutine(DynamicFontBugfix());
		}
	}
	
	IEnumerator DynamicFontBugfix() {
		// See: http://prime31.com/forum/topic/18686-how-do-we-work-around-dynamicfont-bug/
		yield return 0;
		// Waiting a frame before MarkAsChanged lets the label rebuild after the current frame.
		label.MarkAsChanged();
		print ("*** label.MarkAsChanged(); ***");
	}
	
	void OnEnable() {
		
	}
}
