public static class AdControl
{
	/// <summary>
	/// A sibling app's promo card shows while neither it nor its full version is installed.
	/// </summary>
	public static bool IsAdEnabledForStudyCard(AppInfo.ID id)
	{
		return !AppInfo.IsAppInstalled(id);
	}
}
