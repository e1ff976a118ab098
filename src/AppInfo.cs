/*
 * Holds a fixed table of per-app records (bundle ids, ad keys, social ids, links) and answers
 * questions about the running app and its sibling apps. The static CheckAppInfo builds every
 * record on first use and picks the current one. Each static accessor that reads the current
 * record calls CheckAppInfo first, so no separate setup call is needed. Free apps point at their
 * paid counterpart through fullVersionAppInfo, and the purchase, install and launch checks fall
 * back to that counterpart. Store links and the platform label branch on IsAmazonBuild, while
 * install checks and launching go through Android's PackageManager via Unity's Java bridge.
 */
using UnityEngine;

public class AppInfo
{
    /// <summary>
    /// Values double as indices into appInfoArray, so each record must be saved at the slot of its
    /// own id. NOT_DEFINED is counted when sizing the array, but no record is stored there, so
    /// looking it up yields null.
    /// </summary>
    public enum ID
    {             // number
        LearnAnimalsFree,       // 0
        LearnAnimalsEx,         // 1
        Nature,                 // 2
        VegeFruits,             // 3
        HumanWorld,             // 4
        Transport,              // 5
        LearnAnimalsExBetaTest, // 6
        SaveAnimalsFree,        // 7
        SaveAnimalsFull,        // 8
        LearnToRead,            // 9
        PuzzlesForKids,         // 10
        PuzzlesForKidsFull,     // 11
        NOT_DEFINED
    };

    /// <summary>
    /// Key of this record: CheckAppInfo saves the record at appInfoArray[(int)id], and
    /// isFullVersion and isInAppPurchaseSupported switch on it.
    /// </summary>
    public ID id;
    public string appName;

    /// <summary>
    /// Package name used for store links, install checks and launching; its last dot segment also
    /// becomes appNameExt.
    /// </summary>
    public string bundleId;

    public string appleId;

    public string wp8AppId;
    public string wp10AppId;

    public struct SocialNetworkInfo
    {
        public string ApplicationId;

        public SocialNetworkInfo(string ApplicationId)
        {
            this.ApplicationId = ApplicationId;
        }
    }

    /// <summary>
    /// Holds ad keys per store. AppKey picks the Amazon key when IsAmazonBuild is true and the
    /// Google Play key otherwise, so with IsAmazonBuild returning false it yields AppKeyGooglePlay.
    /// </summary>
    public struct AppodealInfo
    {
        string AppKeyGooglePlay;
        string AppKeyAmazon;
        string AppKeyIOS;

        public AppodealInfo(string AppKeyGooglePlay, string AppKeyAmazon, string AppKeyIOS)
        {
            this.AppKeyGooglePlay = AppKeyGooglePlay;
            this.AppKeyAmazon = AppKeyAmazon;
            this.AppKeyIOS = AppKeyIOS;
        }

        public string AppKey
        {
            get
            {
                if (IsAmazonBuild)
                {
                    return AppKeyAmazon;
                }
                else
                {
                    return AppKeyGooglePlay;
                }
            }
        }
    }

    public SocialNetworkInfo vkInfo;
    public SocialNetworkInfo facebookInfo;
    public AppodealInfo appodealInfo;

    public string googleLVL;

    /// <summary>
    /// Each instance starts from this base string, and CheckAppInfo appends a per-app query suffix
    /// with +=, so every record ends up with its own link.
    /// </summary>
    public string websiteLink = "http://torvotor.example";

    /// <summary>
    /// Paid counterpart of a free app, or null when the record is itself a full app. It refers to
    /// the same object stored in appInfoArray, so both hold one shared install cache.
    /// </summary>
    public AppInfo fullVersionAppInfo;

    public string googleAnalyticsTrackingCode;

    /// <summary>
    /// Null until CheckAppInfo finishes; this null state is what makes CheckAppInfo build the
    /// table, and it is assigned only after all records are saved.
    /// </summary>
    static AppInfo currentAppInfo;

    public static AppInfo CurrentAppInfo
    {
        get
        {
            CheckAppInfo();
            return currentAppInfo;
        }
    }

    /// <summary>
    /// Ensures the table exists, then indexes it directly: an id outside the enum range throws, and
    /// ID.NOT_DEFINED returns null.
    /// </summary>
    public static AppInfo Get(ID id)
    {
        CheckAppInfo();
        return _get(id);
    }

    /// <summary>
    /// Skips CheckAppInfo, so it can be called while the table is still being built; CheckAppInfo
    /// relies on it to link free records to full records saved earlier.
    /// </summary>
    private static AppInfo _get(ID id)
    {
        return appInfoArray[(int)id];
    }

    /// <summary>
    /// Sets only the id and bundle id; CheckAppInfo fills in all other fields afterwards.
    /// </summary>
    public AppInfo(ID id, string bundleId)
    {
        this.id = id;
        this.bundleId = bundleId;
    }

    /// <summary>
    /// Returns false, and every Amazon branch in this class and in AppodealInfo.AppKey follows it.
    /// </summary>
    public static bool IsAmazonBuild
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Only appNameExt reads this flag; while it is false, the last bundle segment is used.
    /// </summary>
    public static bool IsAmazonUndergroundBuild
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// With IsAmazonBuild returning false this yields "Android"; it also forms the first part of
    /// LongAppNameStr.
    /// </summary>
    public static string Platform
    {
        get
        {
            if (IsAmazonBuild)
            {
                return "Amazon";
            }
            else
            {
                return "Android";
            }
        }
    }

    /// <summary>
    /// Reads true only when the flag has been set and Unity reports a development build, so setting
    /// it in a release build has no visible effect.
    /// </summary>
    public static bool IsDebugMode { 
        get
        {
            return isDebugMode && Debug.isDebugBuild;
        }
        set
        {
            isDebugMode = value;
        }
    }

    /// <summary>
    /// Also requires IsDebugMode, so the profiler flag is ignored unless both flags are set in a
    /// development build.
    /// </summary>
    public static bool IsProfilerOn
    {
        get
        {
            return isProfilerOn && IsDebugMode;
        }
        set
        {
            isProfilerOn = value;
        }
    }

    /// <summary>
    /// Delegates to the current record's instance property; with LearnAnimalsEx as the current
    /// record, this is true.
    /// </summary>
    public static bool IsFullVersion
    {
        get
        {
            CheckAppInfo();
            return currentAppInfo.isFullVersion;
        }
    }

    public static bool IsInAppPurchaseSupported
    {
        get
        {
            CheckAppInfo();
            return currentAppInfo.isInAppPurchaseSupported;
        }
    }

    /// <summary>
    /// Paid apps are true outright. LearnToRead counts as full only once AppSettings.IsPurchased
    /// reports the purchase, and every other id, including the free editions, is false.
    /// </summary>
    public bool isFullVersion
    {
        get
        {
            switch( id )
            {
                case ID.LearnAnimalsEx: 
                case ID.Nature: 
                case ID.HumanWorld: 
                case ID.LearnAnimalsExBetaTest: 
                case ID.SaveAnimalsFull:
				case ID.PuzzlesForKidsFull:
					return true;

                case ID.LearnToRead:
                    return AppSettings.IsPurchased;

                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// LearnToRead is the only id that returns true; every other id falls through to false.
    /// </summary>
    public bool isInAppPurchaseSupported
    {
        get
        {
            switch (id)
            {
                case ID.LearnToRead:
                    return true;
            }

            return false;
        }
    }

    public static ID Id { 
        get
        {
            CheckAppInfo();
            return currentAppInfo.id;
        }
    }

    public static string BundleId
    {
        get
        {
            CheckAppInfo();
            return currentAppInfo.bundleId;
        }
    }

    public static string AppNameExt
    {
        get
        {
            CheckAppInfo();
            return currentAppInfo.appNameExt;
        }
    }

    /// <summary>
    /// Takes the last dot segment of the bundle id, for example "net.torvotor.Nature" gives
    /// "Nature". The Underground branch takes the segment before it instead. LearnAnimalsEx is
    /// forced to a fixed name, and that name also feeds the URL scheme and the localisation key.
    /// </summary>
    public string appNameExt
    {
        get
        {
            char[] trim = new char[] { ' ', '.' };

            CheckAppInfo();
            // GetExtension returns the last segment with its leading dot, which the final Trim
            // strips; a bundle id with no dot gives an empty string.
            string res = System.IO.Path.GetExtension(bundleId);

            if ( IsAmazonUndergroundBuild )
            {
                // ChangeExtension with an empty string drops the last segment but keeps its dot:
                // for example, "a.b.c" becomes "a.b.", Trim turns that into "a.b", and
                // GetExtension then returns ".b".
                res = System.IO.Path.GetExtension( System.IO.Path.ChangeExtension(bundleId, string.Empty).Trim( trim ) );
            }

            // This override runs after both branches, so it wins for either build type.
            if (id == ID.LearnAnimalsEx)
            {
                res = "LearnAnimals-Full";
            }

            
            
            return res.Trim(trim);
        }
    }

    /// <summary>
    /// Joins platform, app name and language with hyphens. For the LearnAnimalsEx record on a
    /// non-Amazon build, this is "Android-LearnAnimals-Full-" followed by the value of
    /// Language.CurrentLanguage().
    /// </summary>
    public static string LongAppNameStr
    {
        get
        {
            return Platform + "-" + AppNameExt + "-" + Language.CurrentLanguage();
        }
    }

    /// <summary>
    /// For example "Nature" gives "torvotor-Nature".
    /// </summary>
    public string appUrlScheme
    {
        get
        {
            CheckAppInfo();

            char[] trim = new char[] { ' ', '.' };

            return "torvotor-" + appNameExt.Trim(trim);
        }
    }

    /// <summary>
    /// Looks up the localisation key "APPNAME:" plus appNameExt, for example
    /// "APPNAME:LearnAnimals-Full" for LearnAnimalsEx.
    /// </summary>
    public string getLocalizedAppName
    {
        get
        {
            return Language.Get("APPNAME:" + appNameExt);
        }
    }

    /// <summary>
    /// The Amazon branch reuses the web store link for the LearnAnimalsFree bundle id with an extra
    /// showAll parameter; other builds get the developer listing page.
    /// </summary>
    public static string AllAppsUrl
    {
        get
        {
            if (IsAmazonBuild)
            {
                return GetAndroidMarketLink("net.torvotor.LearnAnimals", true) + "&showAll=1";
            }
            else
            {
                return "https://play.google.com/store/apps/developer?id=TORVOTOR";
            }
        }
    }

    public static string AppPurchaseURL
    {
        get
        {
            CheckAppInfo();
            return currentAppInfo.appPurchaseURL;
        }
    }

    public static string GetAndroidMarketLink(string bundleId, bool webLink)
    {
        if (webLink)
        {
            if (IsAmazonBuild)
            {
                return "http://www.amazon.com/gp/mas/dl/android?p=" + bundleId;
            }
            else
            {
                return "http://play.google.com/store/apps/details?id=" + bundleId + GA.GetGooglePlayParamString(string.Empty,string.Empty);
            }
        }
        else
        {
            if (IsAmazonBuild)
            {
                return "amzn://apps/android?p=" + bundleId;
            }
            else
            {
                return "market://details?id=" + bundleId + GA.GetGooglePlayParamString(string.Empty, string.Empty);
            }
        }
    }

    public string appDownloadURL
    {
        get
        {
            return GetAndroidMarketLink(bundleId, false);
        }
    }

    /// <summary>
    /// Points at the paid counterpart when one exists, so a free app sends buyers to the full
    /// edition's store page; full apps link to themselves.
    /// </summary>
    public string appPurchaseURL
    {
        get
        {
            if (fullVersionAppInfo != null)
            {
                return GetAndroidMarketLink(fullVersionAppInfo.bundleId, false);
            }

            return GetAndroidMarketLink(bundleId, false);
        }
    }

    public static string AppRateURL
    {
        get
        {
            CheckAppInfo();
            return currentAppInfo.appRateURL;
        }
    }

    /// <summary>
    /// Identical to appDownloadURL: both open this record's own store page as a deep link.
    /// </summary>
    public string appRateURL
    {
        get
        {
            return GetAndroidMarketLink(bundleId, false);
        }
    }

    /// <summary>
    /// Asks Android's PackageManager for a launch intent, and a null intent means no launchable
    /// package has that bundle id. This bypasses the cache in isAppInstalled. Any exception from
    /// the Java bridge is logged and reported as not installed.
    /// </summary>
    protected static bool IsAppInstalledForced(AppInfo app)
    {
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager", new object[] { });

            AndroidJavaObject launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", new object[] { app.bundleId });

            if ( launchIntent == null )
            {
                UnityEngine.Debug.Log("App NOT Installed ->" + app.bundleId + "  launchIntent == null");
                return false;
            }

            UnityEngine.Debug.LogWarning("App Installed! ->" + app.bundleId);
            return true;
        }
        catch ( System.Exception e )
        {
            UnityEngine.Debug.LogWarning("App NOT Installed ->" + app.bundleId + "  Error: " + e.Message);
            return false;
        }
    }

    /// <summary>
    /// Looks only at the first digit in the OS string and returns true if it is '8'. For example,
    /// "Windows 8.1" returns true at the '8', while "Windows 10" stops at '1' and returns false, as
    /// does a string with no digits.
    /// </summary>
    static public bool IsWindows8x()
    {
        if (SystemInfo.operatingSystemFamily != OperatingSystemFamily.Windows)
        {
            return false;
        }

        string os = SystemInfo.operatingSystem;

        for (int i = 0; i < os.Length; ++i)
        {
            if (os[i] == '8')
            {
                return true;
            }

            // Any other digit ends the scan, so later digits such as build numbers never count.
            if (os[i] >= '0' && os[i] <= '9')
            {
                break;
            }
        }

        return false;
    }

    /// <summary>
    /// Uses the same first-digit rule as IsWindows8x, but only for OS strings containing "Windows
    /// Phone". The scan still starts at the beginning of the whole string, not after that phrase.
    /// </summary>
    static public bool IsWindowsPhone8x()
    {
        if (SystemInfo.operatingSystemFamily != OperatingSystemFamily.Windows)
        {
            return false;
        }

        string os = SystemInfo.operatingSystem;

        if (os.IndexOf("Windows Phone") < 0)
        {
            return false;
        }

        for (int i = 0; i < os.Length; ++i)
        {
            if (os[i] == '8')
            {
                return true;
            }

            if (os[i] >= '0' && os[i] <= '9')
            {
                break;
            }
        }

        return false;
    }

    /// <summary>
    /// isAppInstalled already falls back to the full edition, so the second check re-reads the full
    /// record's own cache, which may have been refreshed at a different time. ID.NOT_DEFINED has no
    /// record, so app is null there.
    /// </summary>
    public static bool IsAppInstalled(ID id)
    {
        AppInfo app = Get(id);

        if (app.isAppInstalled)
        {
            return true;
        }

        if (app.fullVersionAppInfo != null)
        {
            return Get(app.fullVersionAppInfo.id).isAppInstalled;
        }

        return false;
    }

    /// <summary>
    /// Time of the last install probe, passed by reference to MyUtils.IsTimeoutReached.
    /// </summary>
    private float lastAppCheckTime = -9999;

    /// <summary>
    /// Sized by the number of ID names, 13 including NOT_DEFINED, and indexed by (int)id; slots
    /// stay null until CheckAppInfo fills them.
    /// </summary>
    private static AppInfo[] appInfoArray = new AppInfo[System.Enum.GetNames(typeof(ID)).Length];

    /// <summary>
    /// Cached probe result, which stays false until the first probe runs.
    /// </summary>
    private bool appInstalled = false;

    /// <summary>
    /// Returns the cached result and re-probes only when MyUtils.IsTimeoutReached, given
    /// lastAppCheckTime and 30, reports true. A probe also checks the full edition, so a free
    /// record reads as installed when either package is present.
    /// </summary>
    public bool isAppInstalled
    {
        get
        {
            // we don't want to check for installed apps each frame...
            if (MyUtils.IsTimeoutReached(ref lastAppCheckTime, 30))
            {
                try
                {
                    appInstalled = IsAppInstalledForced(this);

                    if (!appInstalled && fullVersionAppInfo != null)
                    {
                        appInstalled = IsAppInstalledForced(fullVersionAppInfo);
                    }
                }
                catch (System.Exception e)
                {
                    UnityEngine.Debug.LogError("Error: " + e.Message);
                    appInstalled = false;
                }
            }

            return appInstalled;
        }
    }

    /// <summary>
    /// Repeats the launch-intent lookup and, when it finds an intent, passes it to the current
    /// activity's startActivity to open that app. Returns false if there is no intent or if any
    /// call throws.
    /// </summary>
    static bool StartAppIfInstalled(AppInfo app)
    {
        UnityEngine.Debug.Log("StartAppIfInstalled( " + app.bundleId + " )");
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager", new object[] { });

            AndroidJavaObject launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", new object[] { app.bundleId });

            if (launchIntent == null)
            {
                UnityEngine.Debug.Log("App NOT Installed ->" + app.bundleId + "  launchIntent == null");
                return false;
            }


            UnityEngine.Debug.Log("App Installed, starting!");

            currentActivity.Call("startActivity", new object[] { launchIntent });

            UnityEngine.Debug.Log("OK!");
            return true;
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.Log("App NOT Installed ->" + app.bundleId + "  Error: " + e.Message);
            return false;
        }
    }

    /// <summary>
    /// Tries this package first, then the full edition. It probes directly instead of using the
    /// cached isAppInstalled, so a newly installed app is found at once. Returns false when neither
    /// package can be launched.
    /// </summary>
    public bool StartAppIfInstalled()
    {
        if (IsAppInstalledForced(this))
        {
            return StartAppIfInstalled(this);
        }
        else if (fullVersionAppInfo != null && IsAppInstalledForced(fullVersionAppInfo))
        {
            return StartAppIfInstalled(fullVersionAppInfo);
        }

        return false;
    }

    /// <summary>
    /// Runs its body only while currentAppInfo is null, so the table is built once. Order matters:
    /// each free record calls _get for its full edition, which must already be saved, or its
    /// fullVersionAppInfo ends up null.
    /// </summary>
    static public void CheckAppInfo()
    {
        if (currentAppInfo == null)
        {
            AppInfo appInfo;

            appInfo = new AppInfo(ID.PuzzlesForKidsFull, "net.torvotor.PuzzlesForKidsFull");
            appInfo.appName = "Puzzles for Kids (FULL)";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "???";
            appInfo.wp10AppId = "???";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=puzzles";

            appInfo.appodealInfo = new AppodealInfo("GooglePlay", "Amazon", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("???");
            appInfo.facebookInfo = new SocialNetworkInfo("???");

            appInfo.googleLVL = "???";
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";
            
            // save
            appInfoArray[ (int)appInfo.id ] = appInfo;

            appInfo = new AppInfo(ID.PuzzlesForKids, "net.torvotor.PuzzlesForKids");
            appInfo.appName = "Puzzles for Kids";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "???";
            appInfo.wp10AppId = "???";
            appInfo.fullVersionAppInfo = _get(ID.PuzzlesForKidsFull);
            appInfo.websiteLink += "/?app=puzzles";

            appInfo.appodealInfo = new AppodealInfo("APPODEAL_APP_KEY", "APPODEAL_APP_KEY", "APPODEAL_APP_KEY");
            appInfo.vkInfo = new SocialNetworkInfo("???");
            appInfo.facebookInfo = new SocialNetworkInfo("???");

            appInfo.googleLVL = "???";
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";

            // save
            appInfoArray[ (int)appInfo.id ] = appInfo;

            appInfo = new AppInfo(ID.SaveAnimalsFull, "net.torvotor.SaveAnimalsFull");
            appInfo.appName = "Учись читать (полная)";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "WP8_APP_ID";
            appInfo.wp10AppId = "WP10_APP_ID";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=sa";

            appInfo.appodealInfo = new AppodealInfo("GooglePlay", "Amazon", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("???");
            appInfo.facebookInfo = new SocialNetworkInfo("???");

            appInfo.googleLVL = "GOOGLE_LVL_PUBLIC_KEY";
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";

            appInfoArray[(int)appInfo.id] = appInfo;

            appInfo = new AppInfo(ID.SaveAnimalsFree, "net.torvotor.SaveAnimalsFree");
            appInfo.appName = "Учись читать, спасай зверей";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "WP8_APP_ID";
            appInfo.wp10AppId = "WP10_APP_ID";
            appInfo.fullVersionAppInfo = _get(ID.SaveAnimalsFull);
            appInfo.websiteLink += "/?app=sa";

            appInfo.appodealInfo = new AppodealInfo("GooglePlay", "Amazon", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("???");
            appInfo.facebookInfo = new SocialNetworkInfo("???");

            appInfo.googleLVL = "GOOGLE_LVL_PUBLIC_KEY";
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";

            appInfoArray[(int)appInfo.id] = appInfo;

            appInfo = new AppInfo(ID.LearnToRead, "net.torvotor.LearnToRead");
            appInfo.appName = "Learn to Read & Save the Animals";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "???";
            appInfo.wp10AppId = "???";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=lr";

            appInfo.appodealInfo = new AppodealInfo("GooglePlay", "Amazon", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("???");
            appInfo.facebookInfo = new SocialNetworkInfo("???");

            appInfo.googleLVL = string.Empty;
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";

            appInfoArray[(int)appInfo.id] = appInfo;

            appInfo = new AppInfo(ID.LearnAnimalsEx, "net.torvotor.LearnAnimalsEx");
            appInfo.appName = "Animals";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "WP8_APP_ID";
            appInfo.wp10AppId = "WP10_APP_ID";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=a";

            appInfo.appodealInfo = new AppodealInfo("GooglePlay", "Amazon", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("VK_APP_ID");
            appInfo.facebookInfo = new SocialNetworkInfo("FACEBOOK_APP_ID");

            appInfo.googleLVL = "GOOGLE_LVL_PUBLIC_KEY";
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";

            appInfoArray[(int)appInfo.id] = appInfo;

            appInfo = new AppInfo(ID.LearnAnimalsExBetaTest, "net.torvotor.LearnAnimalsExBetaTest");
            appInfo.appName = "Animals Test";
            appInfo.appleId = "?????";
            appInfo.wp8AppId = "?????";
            appInfo.wp10AppId = "???";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=a";

            appInfo.appodealInfo = new AppodealInfo("GooglePlay", "Amazon", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("VK_APP_ID");
            appInfo.facebookInfo = new SocialNetworkInfo("FACEBOOK_APP_ID");

            appInfo.googleLVL = "GOOGLE_LVL_PUBLIC_KEY";
            appInfo.googleAnalyticsTrackingCode = "???";

            appInfoArray[(int)appInfo.id] = appInfo;

            appInfo = new AppInfo(ID.LearnAnimalsFree, "net.torvotor.LearnAnimals");
            appInfo.appName = "Animals";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "WP8_APP_ID";
            appInfo.wp10AppId = "WP10_APP_ID";
            appInfo.fullVersionAppInfo = _get(ID.LearnAnimalsEx);
            appInfo.websiteLink += "/?app=a";

            appInfo.appodealInfo = new AppodealInfo("APPODEAL_APP_KEY", "Amazon", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("VK_APP_ID");
            appInfo.facebookInfo = new SocialNetworkInfo("FACEBOOK_APP_ID");

            appInfo.googleLVL = "GOOGLE_LVL_PUBLIC_KEY";
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";

            appInfoArray[(int)appInfo.id] = appInfo;

            appInfo = new AppInfo(ID.Nature, "net.torvotor.Nature");
            appInfo.appName = "Nature";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "WP8_APP_ID";
            appInfo.wp10AppId = "WP10_APP_ID";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=nature";

            appInfo.appodealInfo = new AppodealInfo("GooglePlay", "Amazon", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("VK_APP_ID");
            appInfo.facebookInfo = new SocialNetworkInfo("FACEBOOK_APP_ID");

            appInfo.googleLVL = "GOOGLE_LVL_PUBLIC_KEY";
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";

            appInfoArray[(int)appInfo.id] = appInfo;

            appInfo = new AppInfo(ID.VegeFruits, "net.torvotor.VegeFruits");
            appInfo.appName = "VegeFruits";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "WP8_APP_ID";
            appInfo.wp10AppId = "WP10_APP_ID";
            appInfo.fullVersionAppInfo = _get(ID.Nature);
            appInfo.websiteLink += "/?app=vf";

            appInfo.appodealInfo = new AppodealInfo("APPODEAL_APP_KEY", "APPODEAL_APP_KEY", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("VK_APP_ID");
            appInfo.facebookInfo = new SocialNetworkInfo("FACEBOOK_APP_ID");

            appInfo.googleLVL = "GOOGLE_LVL_PUBLIC_KEY";
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";

            appInfoArray[(int)appInfo.id] = appInfo;

            appInfo = new AppInfo(ID.HumanWorld, "net.torvotor.HumanWorld");
            appInfo.appName = "Human World";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "WP8_APP_ID";
            appInfo.wp10AppId = "WP10_APP_ID";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=hw";

            appInfo.appodealInfo = new AppodealInfo("GooglePlay", "Amazon", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("VK_APP_ID");
            appInfo.facebookInfo = new SocialNetworkInfo("FACEBOOK_APP_ID");

            appInfo.googleLVL = "GOOGLE_LVL_PUBLIC_KEY";
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";

            appInfoArray[(int)appInfo.id] = appInfo;

            appInfo = new AppInfo(ID.Transport, "net.torvotor.Transport");
            appInfo.appName = "Cars";
            appInfo.appleId = "APPLE_APP_ID";
            appInfo.wp8AppId = "WP8_APP_ID";
            appInfo.wp10AppId = "WP10_APP_ID";
            appInfo.fullVersionAppInfo = _get(ID.HumanWorld);
            appInfo.websiteLink += "/?app=cars";

            appInfo.appodealInfo = new AppodealInfo("APPODEAL_APP_KEY", "Amazon", "IOS");
            appInfo.vkInfo = new SocialNetworkInfo("VK_APP_ID");
            appInfo.facebookInfo = new SocialNetworkInfo("FACEBOOK_APP_ID");

            appInfo.googleLVL = "GOOGLE_LVL_PUBLIC_KEY";
            appInfo.googleAnalyticsTrackingCode = "GA_TRACKING_ID";

            appInfoArray[(int)appInfo.id] = appInfo;

            // Setting this ends the one-time build, so later calls return immediately; it selects
            // LearnAnimalsEx as the running app.
            currentAppInfo = _get(ID.LearnAnimalsEx);
        }
    }

    private static bool isDebugMode = false;
    private static bool isProfilerOn = false;
}
