// The languages of the texts; the first one means "none chosen yet" and is never current.
public enum LanguageCode
{
	NOT_DEFINED,
	EN,
	RU,
	UK
}
