// A card set, e.g. "animalsHome": its folder under Resources and its localized name
public class CardSetInfo
{
	public string resourcePath;
	public string name;

	public CardSetInfo(string cardSetName)
	{
		resourcePath = cardSetName;
		name = Language.Get(cardSetName);
	}
}
