/*
 * Toggles AppInfo.IsProfilerOn after requiredClickCount clicks and shows or hides
 * GameObjectsToOnOff to match, also syncing them in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ProfilerOnOffClick5Times : MonoBehaviour, IPointerClickHandler {
    public GameObject[] GameObjectsToOnOff;
    int clickCount;
    float startTime;
    public int requiredClickCount = 5;
    public float clickTimeout = 5f;

    // Use this for initialization
    void Start () {
        OnOffObjects();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (clickCount == 0)
        {
            startTime = Time.realtimeSinceStartup;
        }
        // When IsTimeoutReached reports true the count restarts at zero and this click is not
        // counted.
        if (MyUtils.IsTimeoutReached(ref startTime, clickTimeout))
        {
            clickCount = 0;
        }
        else {
            ++clickCount;
        }
        // With the default of 5, the fifth counted click toggles the flag and starts a new series.
        if (clickCount >= requiredClickCount)
        {
            On5TimesClicked();
            clickCount = 0;
        }
    }

    void On5TimesClicked() {
        AppInfo.IsProfilerOn = !AppInfo.IsProfilerOn;
        Debug.Log("On5TimesClicked: " + AppInfo.IsProfilerOn);
        OnOffObjects();
    }
	
	void OnOffObjects() {
		foreach (GameObject g in GameObjectsToOnOff) {
			if (g) {
				g.SetActive(AppInfo.IsProfilerOn);
			}
		}
	}
}
