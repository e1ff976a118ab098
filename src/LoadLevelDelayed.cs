/*
 * Waits delay seconds after Start, two by default, then loads the scene with build index scene.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelDelayed : MonoBehaviour {
	public float delay = 2f;
	public int scene = 1;
	
	void Start() {
		StartCoroutine (LoadLevelLate ());
	}
	
	IEnumerator LoadLevelLate() {
		yield return new WaitForSeconds(delay);
		UnityEngine.SceneManagement.SceneManager.LoadScene (scene);
	}
}
