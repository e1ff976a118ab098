/*
 * Applies once at Start: the screen never dims when NeverSleep is set, otherwise the system sleep
 * setting is used.
 */
using UnityEngine;

public class SetDisplaySleepTimeout : MonoBehaviour {
	[Tooltip("Если true - не спим, если false - ставим системное время. Третьего не дано (не работает)")]
	public bool NeverSleep;
	
	// Use this for initialization
	void Start () {
		if (NeverSleep) {
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		else {
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}
	}
}
