/*
 * Fades a CanvasGroup from transparent to opaque over duration seconds from Start, waits 0.8
 * seconds and loads the scene by index. It then fades back out and destroys canvasToDelete.
 */
using UnityEngine;
using System.Collections;

public class LoadSceneFade : MonoBehaviour {
	public GameObject canvasToDelete;
	public CanvasGroup canvasGroup;
	public int scene = 1;
	public float duration = 1f;
	
	void Start() {
		canvasGroup.alpha = 0f;
		LoadScene();
	}
	
	void Update() {
	}
	
	public void LoadScene() {
		// Kept alive across the scene load so it can still be shown during the fade-out, and
		// destroyed explicitly at the end of RunFade.
		DontDestroyOnLoad (canvasToDelete);
		StartCoroutine (RunFade(scene, duration));
	}

	IEnumerator RunFade (int level, float duration) {
		float time = 0f;
		while (time < duration) {
			time += Time.deltaTime;
			canvasGroup.alpha = Mathf.InverseLerp(0f, 1f, time / duration);
			yield return new WaitForEndOfFrame();
		}
		canvasGroup.alpha = 1f;
		yield return new WaitForSeconds(0.8f);
		
		Application.LoadLevel (level);
		
		time = 0f;
		while (time < duration)
		{
			time += Time.deltaTime;
			canvasGroup.alpha = Mathf.InverseLerp(1f, 0f, time / duration);
			yield return new WaitForEndOfFrame();
		}
		canvasGroup.alpha = 0f;
		yield return new WaitForEndOfFrame();
		Destroy(canvasToDelete);
	}
}
