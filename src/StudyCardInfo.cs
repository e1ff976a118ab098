public class StudyCardInfo
{
	public string name;						// localization key of the card's name
	public string resName;					// resource name of its picture and name sound
	public DemoCardInfo demoCardInfo;
	public UnityEngine.Vector3 scaleFactor;	// z: the picture's height as a share of the screen's
	public CopyrightInfo imageCopyright;
}

// A card that advertises another app
public class DemoCardInfo
{
	public enum MessageKind
	{
		msgNone
	}

	public bool isDemoCard;
	public MessageKind demoMessageKind;
	public AppInfo.ID demoAppId;
	public string demoResourcePath;
}

// Credits of a card's picture
public class CopyrightInfo
{
}
