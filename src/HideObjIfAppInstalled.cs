using UnityEngine;

// Usage - hide gameObject if AppInfo.ID installed
public class HideObjIfAppInstalled : MonoBehaviour 
{
	public AppInfo.ID	AppId	= AppInfo.ID.NOT_DEFINED;
	
	void Start()
	{
		// This is checked once at start, so an app installed later does not hide the object.
		if (AppInfo.Get(AppId).isAppInstalled)
			gameObject.SetActive(false);
	}
}
