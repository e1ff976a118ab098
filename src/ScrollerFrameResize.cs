/*
 * Scales target's X to the screen width minus a margin on each side whenever the screen size
 * changes, also in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScrollerFrameResize : MonoBehaviour {
	public Transform target;
	public float margineX;
	
	private Vector2 savedScreenSize;
	
	public bool IsScreenResolutionChanged() {
		bool isChanged = (savedScreenSize.x != Screen.width || savedScreenSize.y != Screen.height);
		if (isChanged) {
			savedScreenSize.x = Screen.width;
			savedScreenSize.y = Screen.height;
		}
		return isChanged;
	}
	
	void LateUpdate() {
		margineX = Mathf.Clamp (margineX, 0f, 0.5f);
		if (IsScreenResolutionChanged() && target) {
			// margineX is a fraction per side: 0.1 on a 1000-pixel screen gives 1000 × 0.8 = 800.
			target.localScale = new Vector3(Screen.width * (1.0f - margineX * 2), target.localScale.y, target.localScale.z);
			Debug.Log ("Reize:" + target.localScale);
		}
	}
}
