public static class AppSettings
{
	/// <summary>
	/// Whether the in-app purchase was made. No store answers here, so it stays unpaid; only the
	/// tests may set it.
	/// </summary>
	public static bool IsPurchased { get; internal set; }
}
