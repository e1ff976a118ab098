using UnityEngine;

// Attach this to a UILabel to make a frames/second indicator.
//
// It calculates frames/second over each updateInterval,
// so the display does not keep changing wildly.
//
// It is also fairly accurate at very low FPS counts (<10).
// We do this not by simply counting frames per interval, but
// by accumulating FPS for each frame. This way we end up with
// correct overall FPS even if the interval renders something like
// 5.5 frames.

public class FpsDisplay : MonoBehaviour {
    public UILabel fpsLabel;
    private float updateInterval = 0.5f;

    private float accum = 0; // FPS accumulated over the interval
    private float frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval

    void Start()
    {
    	// Falls back to a UILabel on this object. With none, the component disables itself, so
    	// Update never runs.
    	if (!fpsLabel) {
			fpsLabel = GetComponent<UILabel>();
    	}
		if (!fpsLabel)
		{
			print ("FramesPerSecond needs a fpsLabel component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}

    void Update()
    {
 		timeleft -= Time.deltaTime;
    	// Adds this frame's rate scaled by timeScale; e.g. 0.02 s at scale 1 adds 50.
    	accum += Time.timeScale/Time.deltaTime;
		++frames;

		// Interval ended - update GUI text and start new interval
		if (timeleft <= 0.0)
		{
			// display two fractional digits (f2 format)
			fpsLabel.text = "FrameRate = " + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
