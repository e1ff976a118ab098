using UnityEngine;

public static class MyUtils
{
	public static void PlaySound(AudioClip clip)
	{
		AudioSource.PlayClipAtPoint(clip, new Vector3(0, 0, 0));
	}

	/// <summary>
	/// True once secs have passed since startTime, and then startTime restarts at now.
	/// </summary>
	public static bool IsTimeoutReached(ref float startTime, float secs)
	{
		float _now = Time.realtimeSinceStartup;
		if (_now - startTime < secs)
			return false;

		startTime = _now;
		return true;
	}
}
