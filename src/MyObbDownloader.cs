/*
 * Holds the downloader window objects to enable and disable, a status label, and fields for the
 * download state.
 */
using UnityEngine;

public class MyObbDownloader : MonoBehaviour
{
	public GameObject[] DownloaderWindowObjectsToEnable;
	public GameObject[] DownloaderWindowObjectsToDisable;

	public UILabel label;
					
	private bool downloadStarted;
	private string expPath = string.Empty;
}
