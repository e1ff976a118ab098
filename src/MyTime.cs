/*
 * Smooths Time.deltaTime into a static average readable as MyTime.deltaTime, seeded with the fixed
 * timestep in Start.
 */
using UnityEngine;

public class MyTime : MonoBehaviour {
	//https://stackoverflow.com/questions/33790868/getting-delta-time-variation-to-calculate-fps
	static float averageDeltaTime = 0.02f;
	const float TimeSmoothFactor = 0.1f;
	
	public static float deltaTime {
		get { return averageDeltaTime; }
	}
	
	void Start() {
		averageDeltaTime = Time.fixedDeltaTime;
	}

	void Update () {
        float deltaTimeCurFrame = Time.deltaTime;
        float deltaTimeOffset = (deltaTimeCurFrame - averageDeltaTime) * TimeSmoothFactor;

        // Frames under twice the average move it a tenth of the way (0.02 avg, 0.03 frame gives
        // 0.021); a 0.05 frame only raises it 10% to 0.022.
        if (deltaTimeOffset < averageDeltaTime * TimeSmoothFactor)
        {
            averageDeltaTime += deltaTimeOffset;
        }
        else
        {
            averageDeltaTime *= 1.1f;
        }
    }


}
