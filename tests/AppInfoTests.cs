/*
 * xUnit tests of the AppInfo catalogue, its store links, its installed-app checks, the Windows
 * checks, the five-click profiler switch and the promo card list. Each test runs through the
 * EngineTest base: Build creates objects, Frames and RunFrame advance the clock, Printed captures
 * console output, and EngineHost fields set the operating system and installed packages. AppInfo
 * and AppSettings keep static state from one test to the next. For that reason the constructor
 * clears their flags, and tests that change EngineHost values put them back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class AppInfoTests : EngineTest
{
	/// <summary>
	/// The utm_source value is LongAppNameStr with its "=" escaped as %3D, so every store link
	/// built for this app ends with it.
	/// </summary>
	const string Referrer = "&referrer=utm_source%3DAndroid-LearnAnimals-Full-EN";

	/// <summary>
	/// xUnit creates a new instance for each test, so these static flags start false in every test
	/// whatever the test before it left.
	/// </summary>
	public AppInfoTests()
	{
		AppInfo.IsDebugMode = false;
		AppInfo.IsProfilerOn = false;
		AppSettings.IsPurchased = false;
	}

	/// <summary>
	/// Builds an object named "fps" whose switch toggles only the given target, and returns the
	/// switch component.
	/// </summary>
	static ProfilerOnOffClick5Times ProfilerSwitch(GameObject target)
	{
		return Build("fps", go => go.AddComponent<ProfilerOnOffClick5Times>().GameObjectsToOnOff = new[] { target }).GetComponent<ProfilerOnOffClick5Times>();
	}

	[Fact]
	public void CatalogueNamesTheRunningAppAndLinksFreeAppsToTheirFullVersions()
	{
		Assert.Equal(AppInfo.ID.LearnAnimalsEx, AppInfo.Id);
		Assert.Same(AppInfo.Get(AppInfo.ID.LearnAnimalsEx), AppInfo.CurrentAppInfo);
		Assert.Equal("net.torvotor.LearnAnimalsEx", AppInfo.BundleId);
		Assert.Equal("LearnAnimals-Full", AppInfo.AppNameExt);
		Assert.Equal("Android-LearnAnimals-Full-EN", AppInfo.LongAppNameStr);
		Assert.Null(AppInfo.Get(AppInfo.ID.NOT_DEFINED));
		// Every ID except NOT_DEFINED must have a catalogue entry that reports that same ID;
		// NOT_DEFINED gives null.
		foreach (AppInfo.ID id in System.Enum.GetValues<AppInfo.ID>().Where(i => i != AppInfo.ID.NOT_DEFINED))
			Assert.Equal(id, AppInfo.Get(id).id);
		// Each free app points to its paid one: VegeFruits to Nature, Transport to HumanWorld,
		// LearnAnimalsFree to LearnAnimalsEx.
		Assert.Same(AppInfo.Get(AppInfo.ID.Nature), AppInfo.Get(AppInfo.ID.VegeFruits).fullVersionAppInfo);
		Assert.Same(AppInfo.Get(AppInfo.ID.HumanWorld), AppInfo.Get(AppInfo.ID.Transport).fullVersionAppInfo);
		Assert.Same(AppInfo.Get(AppInfo.ID.LearnAnimalsEx), AppInfo.Get(AppInfo.ID.LearnAnimalsFree).fullVersionAppInfo);
		Assert.Equal("Nature", AppInfo.Get(AppInfo.ID.Nature).appNameExt);
		Assert.Equal("torvotor-Nature", AppInfo.Get(AppInfo.ID.Nature).appUrlScheme);

		Assert.Equal("Nature for Kids", AppInfo.Get(AppInfo.ID.Nature).getLocalizedAppName);
		// The localized name is read on each access, so it follows a language switch made after
		// the entry was fetched.
		Language.SwitchLanguage(LanguageCode.RU);
		Assert.Equal("Природа для детей", AppInfo.Get(AppInfo.ID.Nature).getLocalizedAppName);
	}

	[Fact]
	public void StoreLinksCarryTheReferrerAndAFreeAppIsBoughtAsItsFullVersion()
	{
		// A fresh start: the purchase link is the first AppInfo call.
		typeof(AppInfo).GetField("currentAppInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		Assert.Equal("market://details?id=net.torvotor.LearnAnimalsEx" + Referrer, AppInfo.AppPurchaseURL);
		// True asks for the http Play page rather than a market: link; the referrer is appended in
		// both forms.
		Assert.Equal("http://play.google.com/store/apps/details?id=x.y" + Referrer, AppInfo.GetAndroidMarketLink("x.y", true));
		Assert.Equal("market://details?id=net.torvotor.VegeFruits" + Referrer, AppInfo.Get(AppInfo.ID.VegeFruits).appDownloadURL);
		// Buying a free app means buying its full version, so the purchase link names Nature's
		// package while the download link names VegeFruits.
		Assert.Equal("market://details?id=net.torvotor.Nature" + Referrer, AppInfo.Get(AppInfo.ID.VegeFruits).appPurchaseURL);
		Assert.Equal("market://details?id=net.torvotor.LearnAnimalsEx" + Referrer, AppInfo.AppRateURL);
		Assert.Equal("https://play.google.com/store/apps/developer?id=TORVOTOR", AppInfo.AllAppsUrl);
		// The source and the campaign are joined by an escaped "&" (%26) and "="(%3D), and the
		// space in "more apps" becomes "+".
		Assert.Equal("&referrer=utm_source%3Dmenu%26utm_campaign%3Dmore+apps", GA.GetGooglePlayParamString("menu", "more apps"));
	}

	[Fact]
	public void PaidBuildsAreFullAndTheBuyTextureIsHidden()
	{
		Assert.True(AppInfo.IsFullVersion);
		Assert.False(AppInfo.IsInAppPurchaseSupported);
		Assert.True(AppInfo.Get(AppInfo.ID.Nature).isFullVersion);
		Assert.False(AppInfo.Get(AppInfo.ID.VegeFruits).isFullVersion);
		// HideIfFullVersion deactivates its object within one frame, because the running app
		// counts as full.
		GameObject buy = Build("buy", go => { go.AddComponent<UITexture>(); go.AddComponent<HideIfFullVersion>(); });
		EngineHost.RunFrame(0.02f);
		Assert.False(buy.activeSelf);
	}

	[Fact]
	public void LearnToReadIsFullOnlyOnceBought()
	{
		AppInfo learnToRead = AppInfo.Get(AppInfo.ID.LearnToRead);
		// Only an app that supports in-app purchase has a full state that follows
		// AppSettings.IsPurchased, which the constructor set false.
		Assert.True(learnToRead.isInAppPurchaseSupported);
		Assert.False(learnToRead.isFullVersion);
		AppSettings.IsPurchased = true;
		Assert.True(learnToRead.isFullVersion);
	}

	[Fact]
	public void InstalledAppsComeFromTheDeviceFallingBackToTheFullVersion()
	{
		// The package list that EngineHost reports as installed; the checks below read it.
		EngineHost.installedPackages.Add("net.torvotor.Nature");
		Assert.True(AppInfo.IsAppInstalled(AppInfo.ID.Nature));
		// VegeFruits counts as installed because its full version, Nature, is installed.
		Assert.True(AppInfo.IsAppInstalled(AppInfo.ID.VegeFruits));
		Assert.False(AppInfo.IsAppInstalled(AppInfo.ID.HumanWorld));
		// Starting VegeFruits launches the installed full version's package and returns true;
		// HumanWorld is not installed, so it gives false.
		Assert.Contains("startActivity: launch intent of net.torvotor.Nature", Printed(() => Assert.True(AppInfo.Get(AppInfo.ID.VegeFruits).StartAppIfInstalled())));
		Assert.False(AppInfo.Get(AppInfo.ID.HumanWorld).StartAppIfInstalled());

		// After one frame, the promo for the installed app is hidden and the promo for the missing
		// app stays.
		GameObject promo = Build("promo", go => go.AddComponent<HideObjIfAppInstalled>().AppId = AppInfo.ID.Nature);
		GameObject other = Build("other", go => go.AddComponent<HideObjIfAppInstalled>().AppId = AppInfo.ID.HumanWorld);
		EngineHost.RunFrame(0.02f);
		Assert.False(promo.activeSelf);
		Assert.True(other.activeSelf);
	}

	[Fact]
	public void InstalledAnswerIsCachedForThirtySeconds()
	{
		AppInfo humanWorld = AppInfo.Get(AppInfo.ID.HumanWorld);
		Assert.False(humanWorld.isAppInstalled);
		EngineHost.installedPackages.Add("net.torvotor.HumanWorld");
		// The false answer read first is cached, so a package added afterwards is not seen at 29
		// s.
		Frames(29f, 1f);
		Assert.False(humanWorld.isAppInstalled);
		Frames(1.5f, 1.5f);	// past 30 s whatever the float clock rounds to
		Assert.True(humanWorld.isAppInstalled);
	}

	[Fact]
	public void WindowsChecksLookAtTheFirstDigit()
	{
		// EngineHost values are static and shared, so the test saves them here and the finally
		// block restores them.
		string os = EngineHost.operatingSystem;
		OperatingSystemFamily family = EngineHost.operatingSystemFamily;
		try
		{
			// When the family is not Windows, both checks fail whatever the OS string says.
			EngineHost.operatingSystemFamily = OperatingSystemFamily.Linux;
			EngineHost.operatingSystem = "Windows Phone 8.1";
			Assert.False(AppInfo.IsWindows8x());
			Assert.False(AppInfo.IsWindowsPhone8x());
			EngineHost.operatingSystemFamily = OperatingSystemFamily.Windows;
			Assert.True(AppInfo.IsWindows8x());
			Assert.True(AppInfo.IsWindowsPhone8x());
			// A desktop Windows 8.1 string passes the 8.x check but not the phone check.
			EngineHost.operatingSystem = "Windows 8.1 (6.3.9600) 64bit";
			Assert.True(AppInfo.IsWindows8x());
			Assert.False(AppInfo.IsWindowsPhone8x());
			// The first digit after "Windows " is 1 here, so the later "8" in "8bit" does not make
			// it 8.x.
			EngineHost.operatingSystem = "Windows 10 (10.0.0) 8bit";
			Assert.False(AppInfo.IsWindows8x());
			// Platform stays "Android" whatever the OS string.
			Assert.Equal("Android", AppInfo.Platform);
		}
		finally
		{
			EngineHost.operatingSystem = os;
			EngineHost.operatingSystemFamily = family;
		}
	}

	[Fact]
	public void FiveClicksWithinTheWindowToggleTheProfilerObjectsInDebugMode()
	{
		GameObject target = new GameObject("profiler");
		ProfilerOnOffClick5Times switcher = ProfilerSwitch(target);
		// The first frame hides the target, because IsProfilerOn starts false.
		EngineHost.RunFrame(0.02f);
		Assert.False(target.activeSelf);
		for (int i = 0; i < 5; i++) switcher.OnPointerClick(new PointerEventData());
		Assert.False(target.activeSelf);	// not in debug mode

		AppInfo.IsProfilerOn = false;
		// Clicks count toward the toggle only in debug mode.
		AppInfo.IsDebugMode = true;
		for (int i = 0; i < 5; i++) switcher.OnPointerClick(new PointerEventData());
		Assert.True(target.activeSelf);
	}

	[Fact]
	public void ALateClickRestartsTheCount()
	{
		GameObject target = new GameObject("profiler");
		ProfilerOnOffClick5Times switcher = ProfilerSwitch(target);
		AppInfo.IsDebugMode = true;
		// Four clicks, then 6 s pass, which is beyond the window for the five clicks.
		for (int i = 0; i < 4; i++) switcher.OnPointerClick(null);
		Frames(6f, 1f);
		switcher.OnPointerClick(null);	// late: the count restarts and this one is not counted
		for (int i = 0; i < 4; i++) switcher.OnPointerClick(null);
		// After the restart, four more counted clicks are still one short.
		Assert.False(AppInfo.IsProfilerOn);
		switcher.OnPointerClick(null);
		Assert.True(target.activeSelf);
	}

	[Fact]
	public void PromoCardsFollowTheBlockOrderAndLeaveOutInstalledApps()
	{
		// English order; the running app has no card, and each card's resName comes from the
		// promoted app.
		Assert.Equal(new[] { "zHuman", "zNature", "zPuzzlesForKids", "zLearnToRead" }, StudyCards.GetAdvertCards().Select(c => c.resName));
		Assert.Equal(AppInfo.ID.HumanWorld, StudyCards.GetAdvertCards()[0].demoCardInfo.demoAppId);
		// The card name is the app-name text key with an "APPNAME:" prefix.
		Assert.Equal("APPNAME:LearnToRead", StudyCards.GetAdvertCards()[3].name);

		Language.SwitchLanguage(LanguageCode.UK);
		// Ukrainian adds zSaveAnimals before zLearnToRead.
		Assert.Equal(new[] { "zHuman", "zNature", "zPuzzlesForKids", "zSaveAnimals", "zLearnToRead" }, StudyCards.GetAdvertCards().Select(c => c.resName));

		EngineHost.installedPackages.Add("net.torvotor.Nature");
		EngineHost.installedPackages.Add("net.torvotor.SaveAnimalsFull");
		// 31 s pass the 30 s installed cache, so the Nature and SaveAnimals cards drop out.
		Frames(31f, 31f);
		Assert.Equal(new[] { "zHuman", "zPuzzlesForKids", "zLearnToRead" }, StudyCards.GetAdvertCards().Select(c => c.resName));
	}
}
