/*
 * Holds game-wide settings, mostly in static fields reached without an instance; those tagged
 * SaveGameValue or LocalSaveGameValue are picked up by the save system, and inspector values are
 * read through the instance registered in GlobalGameObjects. Awake snapshots each audio bus's
 * default volume, which the volume setters later scale, and derives ad availability from the ad
 * manager. Ad visibility, layout recalculation and the ad and layout events are driven together
 * through a few shared helpers. OnLoad counts game starts and loads Config.xml into ConfigData,
 * then a coroutine downloads a fresh copy that is only read on a later load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class Config : MonoBehaviour, ISavegameSerializeable
{
    public delegate void ConfigDelegate();
    /// <summary>
    /// Static events with no owner instance; Reset clears all their subscribers.
    /// </summary>
    public static ConfigDelegate OnAdsDisabled = null;
    public static ConfigDelegate OnAdsEnabled = null;
    public static ConfigDelegate OnLayoutChanged = null;

    public const float EPSILON = 0.001f;

    public const string PRIVACY_POLICY_URL = "http://play.studio.example/privacy";
    public const string FACEBOOK_CNS_URL = "https://www.facebook.com/ExampleGame?ref_type=bookmark";
    public const string FACEBOOK_HG_URL = "https://www.facebook.com/ExampleStudio?ref_type=bookmark";
    public const string GOOGLEPLUS_HG_URL = "https://plus.google.com/000000000000000000000/posts";
    public const string YOUTUBE_HG_URL = "https://www.youtube.com/user/ExampleStudio";
    public const string INSTAGRAM_HG_URL = "https://instagram.com/examplestudio/";
    public const string TWITTER_HG_URL = "https://twitter.com/example_studio";

    public const string SOCIAL_GAMING_MODULE_IDENTIFIER = "DefaultModule";
    public const string MORE_GAMES_MODULE_IDENTIFIER = "DefaultModule";
    public const string VIDEO_INTERSTITIALS_MODULE_IDENTIFIER = "VideoInterstitials";
    public const string REWARDED_INTERSTITIALS_MODULE_IDENTIFIER = "AdColonyRewarded";
    public const string DOUBLE_DAILY_INTERSTITIALS_MODULE_IDENTIFIER = "AdColonyDoubleDaily";
    public const string RATE_ME_DIALOG_MODULE_IDENTIFIER = "RateMeDialog";
    public const string FACEBOOK_DIALOG_MODULE_IDENTIFIER = "FacebookDialog";
    public const string SPONSORPAY_OFFERWALL_MODULE_IDENTIFIER = "SponsorPayOfferwall";
    public const string SUPERSONIC_OFFERWALL_MODULE_IDENTIFIER = "SuperSonicOfferwall";
    public const string VIRTUAL_CURRENCY_MANAGER_MODULE_IDENTIFIER = "VirtualCurrencyManager";
    public const string CLOUD_STORAGE_MODULE_IDENTIFIER = "DefaultModule";

    /// <summary>
    /// Backing counter for uniqueId; every read of uniqueId advances it.
    /// </summary>
    private static long _uniqueId;
    private static long mNumberOfGameStarts = 0;
    private static bool mAllowCloudStorage = false;
    private static bool mCloudStoragePopupShown = false;
    private static bool mShowShop = false;
    private static bool mAdsInitialized = false;
    private static bool mRemovePopupOpen = false;
    private static bool mCheatsEnabled = false;
    private static bool mPausedGame = false;

    [SerializeField]
    private float longPressDuration = 0.5f;

    [SerializeField]
    private int maxResourceInstancesAtOnce = 200;

    [SerializeField]
    private float tapDuration = 0.05f;

    private bool shopItemsForFree = false;

    [SerializeField]
    private float paddingUpperBorderInPixel = 100;

    private static bool useTvLayout = false;
    private static bool mAllowGoogleAnalytics = true;
    private static bool mAllowNotifiactions = true;
    private static bool mHasAds = true;
    private static float mAdHeight = -1;

    private static float mMusicVolume = 1.0f;
    private static float mSoundVolume = 1.0f;

    private static Dictionary<string, float> mDefaultBusVolumes;
    /// <summary>
    /// Highest priority among the pause requests since the last resume; only an unpause at this
    /// priority or above resumes the game.
    /// </summary>
    private static int mPausePriority = 0;

    [SaveGameValue]
    public static long uniqueId
    {
        // Each read pre-increments and returns, so after the save restores 41 the next reads yield
        // 42, 43 and so on; a read made only to inspect the value also consumes an id.
        get
        {
            _uniqueId++;
            return _uniqueId;
        }
        set
        {
            _uniqueId = value;
        }
    }

    [SaveGameValue]
    public static long NumberOfGameStarts
    {
        get { return mNumberOfGameStarts; }
        set { mNumberOfGameStarts = value; }
    }

    public static bool IsFirstStart
    {
        // True only while the counter is exactly 1, which OnLoad produces on the first load of a
        // fresh save.
        get { return NumberOfGameStarts == 1; }
    }

    [SaveGameValue]
    public static bool AllowGoogleAnalytics
    {
        get { return mAllowGoogleAnalytics; }
        set { mAllowGoogleAnalytics = value; }
    }

    [SaveGameValue]
    public static bool AllowNotifications
    {
        get { return mAllowNotifiactions; }
        set { mAllowNotifiactions = value; }
    }

    [SaveGameValue]
    public static bool AllowCloudStorage
    {
        get { return mAllowCloudStorage; }
        set { mAllowCloudStorage = value; }
    }

    [SaveGameValue]
    public static bool CloudStoragePopupShown
    {
        get { return mCloudStoragePopupShown; }
        set { mCloudStoragePopupShown = value; }
    }

    [LocalSaveGameValue]
    public static bool HasAds
    {
        get
        {
            return false;
        }
        private set
        {
            mHasAds = value;
        }
    }

    [SaveGameValue]
    public static bool ShowShop
    {
        get { return mShowShop; }
        set { mShowShop = value; }
    }

    public static bool applicationHasQuit
    {
        get;
        private set;
    }

    public ConfigData configData
    {
        get;
        private set;
    }

    public static float LongPressDuration
    {
        // These statics read the scene's Config instance through GlobalGameObjects, so they depend
        // on that reference being set.
        get { return GlobalGameObjects.Config.longPressDuration; }
    }

    public static int MaxResourceInstancesAtOnce
    {
        get { return GlobalGameObjects.Config.maxResourceInstancesAtOnce; }
    }

    public static float TapDuration
    {
        get { return GlobalGameObjects.Config.tapDuration; }
    }

    public static bool ShopItemsForFree
    {
        get { return GlobalGameObjects.Config.shopItemsForFree;}
        set { GlobalGameObjects.Config.shopItemsForFree = value; }
    }

    public static float PaddingUpperBorderInPixel
    {
        get { return GlobalGameObjects.Config.paddingUpperBorderInPixel; }
    }

    public static float GetPaddingForZPosition(float zPosition)
    {
        // Converts the pixel padding into world height at the given depth by projecting the top
        // screen edge and a point PaddingUpperBorderInPixel below it through the UI camera and
        // subtracting their y values; with a perspective camera a larger z yields a larger world
        // padding.
        return GlobalGameObjects.UICamera.ScreenToWorldPoint(new Vector3(0.0f, Screen.height, zPosition)).y 
            - GlobalGameObjects.UICamera.ScreenToWorldPoint(new Vector3(0.0f, Screen.height - PaddingUpperBorderInPixel, zPosition)).y;
    }

    public static void EnableCheats(bool enable)
    {
        mCheatsEnabled = enable;
    }

    public static bool CheatsEnabled()
    {
        return mCheatsEnabled;
    }
    
    public static float AxisPressedRatio
    {
        get { return 0.2f; }
    }
    
    void Awake()
    {
        // Defaults are created first so configData is never null, even when no Config.xml is read
        // later.
        configData = new ConfigData();
        ScreenHelper.Initialize();

        // set default bus volumes
        mDefaultBusVolumes = new Dictionary<string, float>();
        // Records each runtime bus's current volume as its baseline; musicVolume and soundVolume
        // multiply their factor by these, so Awake must run before either setter, and Add throws
        // if a bus name repeats.
        List<string> allGroupBusses = DarkTonic.MasterAudio.MasterAudio.RuntimeBusNames;

        for (int i=0; i< allGroupBusses.Count; ++i)
        {
            mDefaultBusVolumes.Add(allGroupBusses[i], DarkTonic.MasterAudio.MasterAudio.GrabBusByName(allGroupBusses[i]).volume);
        }

        string module = hgutil.AdManager.Instance.GetModuleType("AdmobDFP");

        // Ads count as available only when the ad manager reports a module type that is neither
        // empty nor the dummy module.
        HasAds = (module != "dummy") && !string.IsNullOrEmpty(module);
    }

    public static void InitializeAds(bool showIfAvailable)
    {
        // Runs once; nothing in this class sets mAdsInitialized back to false, so later calls
        // return immediately.
        if(mAdsInitialized == true)
            return;

        if (HasAds == true)
        {
            // An ad is requested and shown or hidden as asked, and the layout is recalculated
            // before OnAdsEnabled fires so listeners run after the recalculation.
            hgutil.AdManager.Instance.RequestAd(null);
            SetAdVisibility(showIfAvailable);

            ScreenHelper.Recalculate();
            if (OnAdsEnabled != null)
            {
                OnAdsEnabled();
            }
        }
        else
        {
            // Without ads the banner is forced hidden whatever showIfAvailable says.
            SetAdVisibility(false);

            ScreenHelper.Recalculate();
            if (OnAdsDisabled != null)
            {
                OnAdsDisabled();
            }
        }

        mAdsInitialized = true;
    }

    private static void SetAdVisibility(bool visible)
    {
        hgutil.AdManager.Instance.SetAdVisibility(visible, null);
    }

    public static bool GetAdVisibility()
    {
        return hgutil.AdManager.Instance.GetAdVisibility(null);
    }

    public static void HideAds(bool hide)
    {
        // Before initialization, the first call initializes ads with the opposite of hide, so the
        // requested visibility is applied in one step; afterwards the call does nothing when there
        // are no ads.
        if (mAdsInitialized == true)
        {
            if (HasAds)
            {
                if (hide == true)
                {
                    SetAdVisibility(false);
                }
                else
                {
                    SetAdVisibility(true);
                }
            }
        }
        else
        {
            InitializeAds(!hide);
        }
    }

    public static float GetAdHeight(bool checkAdVisibility = true)
    {
        if (HasAds)
        {
            if (!checkAdVisibility || GetAdVisibility())
            {
                // The height is fetched from the ad manager on the first query that passes the
                // checks and cached for all later calls; a negative value marks it as not fetched
                // yet.
                if (mAdHeight < 0)
                {
                    mAdHeight = hgutil.AdManager.Instance.GetAdDimension(null).y;
                }
                return mAdHeight;
            }
        }
        // No ads, or ads hidden while checkAdVisibility is true, reserve no height.
        return 0;
    }

    public static float GetAvailableScreenHeight(bool checkAdVisibility = true)
    {
        // Fraction of the screen height left after the ad; e.g. a 1920-pixel screen with a
        // 100-pixel ad gives 1820/1920, about 0.948, and the result is 1 when no ad height
        // applies.
        return (Screen.height - GetAdHeight(checkAdVisibility)) / Screen.height;
    }

    public static void RemoveAdsRequest()
    {
        // The popup is offered only during gameplay, when no other popup is up and this one is not
        // already open.
        if (GlobalGameObjects.StateHandler.GetState() != StateHandler.State.Game)
            return;

        if(PopupQueue.GetCurrentPopup() != null)
            return;

        if(mRemovePopupOpen == false)
        {
            // The flag stays set after confirming; only the cancel, succeeded and failed handlers
            // or Reset clear it, which blocks duplicate popups meanwhile.
            mRemovePopupOpen = true;
            PopupQueue.CreatePopup<PopupYesNo>(new PopupQueue.PopupYesNoParameters {
                Title = hgutil.Language.Get("T_REMOVE_ADS_HEADER"),
				CallbackCancel = OnRemoveAdsCanceled,
				CallbackConfirm = OnRemoveAdsConfirmed,
	            AddBackgroundPlane = true,
				ResourceDisplayVisibility = PopupQueue.Visibility.kHide
            });

            GoogleAnalyticsHandler.LogView("REMOVE_ADS_POPUP");
        }
    }

	/// <summary>
	/// Releases the popup guard and turns ads off, hiding the banner and recalculating layout
	/// before OnAdsDisabled fires.
	/// </summary>
	public static void OnRemoveAdsSucceeded()
	{
		mRemovePopupOpen = false;
		HasAds = false;
		hgutil.AdManager.Instance.StopRemoveAdButtonAnimation(true, null);
		SetAdVisibility(false);
		ScreenHelper.Recalculate();
		if(OnAdsDisabled != null)
		{
			OnAdsDisabled();
		}
	}

	/// <summary>
	/// Flips ad availability according to HasAds and applies visibility, layout recalculation and
	/// the matching event in the same order as InitializeAds.
	/// </summary>
	public static void ToggleAds()
    {
        if (HasAds)
        {
            HasAds = false;
		    SetAdVisibility(false);
            ScreenHelper.Recalculate();
            if(OnAdsDisabled != null)
            {
                OnAdsDisabled();
            }
        }
        else
        {
		    HasAds = true;
		    SetAdVisibility(true);
            ScreenHelper.Recalculate();
		    if(OnAdsEnabled != null)
		    {
                OnAdsEnabled();
		    }
		}
	}

    public static void OnRemoveAdsFailed()
    {
        mRemovePopupOpen = false;
		hgutil.AdManager.Instance.StopRemoveAdButtonAnimation(true, null);
    }

    public static void OnRemoveAdsConfirmed()
    {
        // Only starts the purchase; the popup guard is released by the result handlers, not here.
        GlobalGameObjects.InAppPurchaseManager.RequestPurchase(InAppPurchaseData.Identifier.kRemoveAds);
    }

    private static void OnRemoveAdsCanceled()
    {
        mRemovePopupOpen = false;
		hgutil.AdManager.Instance.StopRemoveAdButtonAnimation(true, null);
    }

    public static void UseTvLayout(bool use)
    {
        // Recalculates and notifies only on an actual change, so repeated calls with the same
        // value do nothing.
        if (use != useTvLayout)
        {
            useTvLayout = use;
            ScreenHelper.Recalculate();
            if (OnLayoutChanged != null)
            {
                OnLayoutChanged();
            }
        }
    }

    public static bool IsTvLayout()
    {
        return useTvLayout;
    }

    [SaveGameValue]
    public static float musicVolume
    {
        get { return mMusicVolume; }
        set
        {
            mMusicVolume = value;
            // The bus gets the user factor times the baseline captured in Awake; e.g. a baseline
            // of 0.8 and a value of 0.5 set the Music bus to 0.4, and a missing Music entry throws
            // KeyNotFoundException.
            DarkTonic.MasterAudio.MasterAudio.SetBusVolumeByName("Music", mMusicVolume * mDefaultBusVolumes["Music"]);
        }
    }

    [SaveGameValue]
    public static float soundVolume
    {
        get { return mSoundVolume; }
        set
        {
            mSoundVolume = value;
            List<string> allGroupBusses = DarkTonic.MasterAudio.MasterAudio.RuntimeBusNames;
            for (int i = 0; i < allGroupBusses.Count; ++i)
            {
                // Music is left to musicVolume; every other bus is scaled by the sound factor
                // against its own baseline.
                if (allGroupBusses[i].Equals("Music"))
                    continue;

                DarkTonic.MasterAudio.MasterAudio.SetBusVolumeByName(allGroupBusses[i], mSoundVolume * mDefaultBusVolumes[allGroupBusses[i]]);
            }
        }
    }

    /// <summary>
    /// Pauses or resumes every runtime bus, music included, without counting nested calls.
    /// </summary>
    public static void PauseSoundAndMusic(bool pause)
    {
        // pause all sound busses
        List<string> allGroupBusses = DarkTonic.MasterAudio.MasterAudio.RuntimeBusNames;
        for (int i = 0; i < allGroupBusses.Count; ++i)
        {
            if (pause)
            {
                DarkTonic.MasterAudio.MasterAudio.PauseBus(allGroupBusses[i]);
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.UnpauseBus(allGroupBusses[i]);
            }
        }
    }
    
    public static void PauseGame(bool pause, int priority = 0)
    {
        if (pause)
        {
            // Keeps the highest priority requested since the last resume; only the first pause
            // actually stops audio and time.
            mPausePriority = Mathf.Max(mPausePriority, priority);
            if (!mPausedGame)
            {
                mPausedGame = true;
                PauseSoundAndMusic(true);
                TimeScaleHandler.RequestStop();
            }
        }
        else
        {
            // An unpause below the stored priority is ignored; e.g. after PauseGame(true, 2),
            // PauseGame(false) keeps the game paused while PauseGame(false, 2) resumes it, and one
            // successful unpause ends all pending pauses and drops the priority to 0.
            if (mPausedGame && priority >= mPausePriority)
            {
                mPausedGame = false;
                PauseSoundAndMusic(false);
                TimeScaleHandler.RequestStart();
                mPausePriority = 0;
            }
        }
    }

    public void OnLoad(List<Type> attributes)
    {
        // Only a load that includes SaveGameValue fields counts as a game start; a local-only load
        // skips this block.
        if (attributes.Contains(typeof(SaveGameValue)))
        {
            NumberOfGameStarts++;
            LoadConfigFile();

            if (!ShowShop)
            {
                GlobalGameObjects.ShopHud.MoveShopIntoScreen(false);
            }


            if (NumberOfGameStarts == 1)
            {
                if (GlobalGameObjects.SaveGameManager != null)
                {
                    // On the first start the leaderboard update waits until the save manager
                    // reports loading finished, and InitLeaderboard unsubscribes itself so it runs
                    // once.
                    GlobalGameObjects.SaveGameManager.OnFinishedLoading += InitLeaderboard;
                }
            }
        }
    }

    private void InitLeaderboard()
    {
        GlobalGameObjects.LeaderboardManager.UpdateLeaderboard();
        GlobalGameObjects.SaveGameManager.OnFinishedLoading -= InitLeaderboard;
    }

    private void LoadConfigFile()
    {
        string filePath = string.Empty;
        // Lookup order: the writable copy, which downloads overwrite, then the persistent copy,
        // then the bundled resource copied into the writable path.
        string readWritableFile = SaveGameManager.GetFilePath(true) + "Config.xml";

        if (File.Exists(readWritableFile))
        {
            // use the SaveGame/Config.xml
            filePath = readWritableFile;
        }
        else
        {
            string persistentFile = SaveGameManager.GetFilePath(false) + "Config.xml";

            if (File.Exists(persistentFile))
            {
                // use the persistent Save/Config.xml
                filePath = persistentFile;
            }
            else
            {
                // move the original file to the SaveGame directory
                filePath = readWritableFile;
                TextAsset origConfigData = Resources.Load<TextAsset>("Config/Config");

                using (FileStream fileStream = File.Create(filePath))
                {
                    fileStream.Write(origConfigData.bytes, 0, origConfigData.bytes.Length);
                }
            }
        }

        // use the config.xml on the device if found
        if (File.Exists(filePath))
        {
            // If parsing fails, configData keeps the values it already had.
            ConfigData configDataOnDevice = ReadConfigData(filePath);
            if (configDataOnDevice != null)
            {
                configData = configDataOnDevice;
            }
        }

        // The download only replaces the writable file, so its contents are used on a later load,
        // not this one.
        StartCoroutine(this.LoadConfigFileFromServer("http://play.studio.example/cs2/android/Config.xml", readWritableFile));
    }

    void OnApplicationPause(bool paused)
    {
        if (paused == true)
        {
            // Volumes are logged as rounded percentages; e.g. 0.75 becomes 75 and is labelled on,
            // while 0 is labelled off.
            int musicVolume = Mathf.RoundToInt(Config.musicVolume * 100.0f);
            int soundVolume = Mathf.RoundToInt(Config.soundVolume * 100.0f);

            GoogleAnalyticsHandler.LogEvent("MUSIC_SETTINGS", (musicVolume > 0 ? "music on" : "music off"), musicVolume);
            GoogleAnalyticsHandler.LogEvent("SOUND_SETTINGS", (soundVolume > 0 ? "sound on" : "sound off"), soundVolume);
            GoogleAnalyticsHandler.LogEvent("CLOUD_STORAGE_SETTINGS", (Config.AllowCloudStorage ? "cloudsave on" : "cloudsave off"), 0);

            // Pauses at priority 0, so returning to the app cannot lift a pause requested with a
            // higher priority.
            PauseGame(true);
        }
        else
        {
            PauseGame(false);
        }
    }
    void OnApplicationQuit()
    {
        applicationHasQuit = true;
    }

    private ConfigData ReadConfigData(string filepath)
    {
        ConfigData result = null;

        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigData));
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // A DOCTYPE makes the reader throw and, with no resolver, nothing outside the file is
            // fetched; that error, like a missing or malformed file, is caught and yields null.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (FileStream inStream = new FileStream(filepath, FileMode.Open))
            using (XmlReader reader = XmlReader.Create(inStream, readerSettings))
                result = serializer.Deserialize(reader) as ConfigData;
        }
        catch (Exception e)
        {
            Debug.LogWarning("Unable to deserialize file at: " + filepath + ".\n" + e.Message);
        }

        return result;
    }

    private IEnumerator LoadConfigFileFromServer(string url, string filePath)
    {
        WWW request = new WWW(url);
        // Yielding the request suspends the coroutine until the download completes or fails.
        yield return request;

        if (request != null)
        {
            if (request.error == null)
            {
                if (!File.Exists(filePath))
                {
                    FileStream fileStream = File.Create(filePath);
                    fileStream.Close();
                }

                // Replaces the whole writable file with the response; on error the existing file
                // stays as it was.
                File.WriteAllBytes(filePath, request.bytes);
            }
            else
            {
                Debug.LogWarning("Loading file from \"" + url + "\" failed with error:\n" + request.error);
            }
        }
        else
        {
            Debug.LogWarning("Loading file from \"" + url + "\" failed. The requested object is null.");
        }
    }

    public static void Reset()
    {
        // Clears event subscribers and the popup and pause state; ad initialization, volumes and
        // saved values are left as they are.
        OnAdsEnabled = null;
        OnAdsDisabled = null;
        OnLayoutChanged = null;

        mRemovePopupOpen = false;
        mPausedGame = false;
        mPausePriority = 0;
    }
}

/// <summary>
/// Plain public fields so XmlSerializer can fill them; the initializers are the values kept for any
/// element the XML omits.
/// </summary>
public class ConfigData
{
    /// <summary>
    /// Has no initializer, so it is 0 unless the XML sets it.
    /// </summary>
    public int rateMeTimeout0;
        
    // timeout before a new interstitial request will be made
    public int interstitialRequestInterval = 600;

    public int interstitialWeightAdColony = 1;
    public int interstitialWeightAdMob = 1;
    public int interstitialWeightChartboost = 1;
    public int rewardedInterstitialRequestInterval = 60;

    public int facebookTimeout0 = 1800;
    public int facebookTimeout1 = 86400;
    public int facebookTimeout2 = 604800;

    public int rateMeTimeout1 = 1800;
    public int rateMeTimeout2 = 86400;
    public int rateMeTimeout3 = 259200;

    public int offerWallWeightSponsorPay = 1;
    public int offerWallWeightSuperSonic = 1;
    
    public int removeAdsTimeout0 = 2700;
    public int removeAdsTimeout1 = 86400;
    public int removeAdsTimeout2 = 604800;

    public int interstitialRequestIntervalOnAppStart = 300;

    /// <summary>
    /// One name and value line per field for logging; interstitialRequestInterval is printed under
    /// the label interstitialInterval.
    /// </summary>
    public override string ToString()
    {
        string contents = string.Empty;

        contents += "interstitialInterval: " + interstitialRequestInterval + "\n";
        contents += "interstitialWeightAdColony: " + interstitialWeightAdColony + "\n";
        contents += "interstitialWeightAdMob: " + interstitialWeightAdMob + "\n";
        contents += "interstitialWeightChartboost: " + interstitialWeightChartboost + "\n";
        contents += "rewardedInterstitialRequestInterval: " + rewardedInterstitialRequestInterval + "\n";

        contents += "facebookTimeout0: " + facebookTimeout0 + "\n";
        contents += "facebookTimeout1: " + facebookTimeout1 + "\n";
        contents += "facebookTimeout2: " + facebookTimeout2 + "\n";

        contents += "rateMeTimeout0: " + rateMeTimeout0 + "\n";
        contents += "rateMeTimeout1: " + rateMeTimeout1 + "\n";
        contents += "rateMeTimeout2: " + rateMeTimeout2 + "\n";
        contents += "rateMeTimeout3: " + rateMeTimeout3 + "\n";

        contents += "offerWallWeightSponsorPay: " + offerWallWeightSponsorPay + "\n";
        contents += "offerWallWeightSuperSonic: " + offerWallWeightSuperSonic + "\n";

        contents += "removeAdsTimeout0: " + removeAdsTimeout0 + "\n";
        contents += "removeAdsTimeout1: " + removeAdsTimeout1 + "\n";
        contents += "removeAdsTimeout2: " + removeAdsTimeout2 + "\n";

        contents += "interstitialRequestIntervalOnAppStart: " + interstitialRequestIntervalOnAppStart + "\n";

        return contents;
    }
}
