/*
 * Gathers the game's popup look into one scene component: sprites, materials, fonts, colors, sizes
 * and per-popup config objects set in the inspector, each read by other code through a static
 * accessor. Every accessor goes through a singleton that is found lazily, so a PopupConfiguration
 * must be active in a loaded scene before the first call. The class does not change the serialized
 * values, with one exception. Start lays out each popup headline once on a throwaway text object
 * and lowers headlineScale to the smallest scale any headline needed. Until Start has run,
 * HeadlineScale returns the inspector value; after that it returns the shrunk value.
 */
using UnityEngine;
using System.Collections.Generic;
using hgutil;

//The config file game specific popup parameters
public class PopupConfiguration : MonoBehaviour
{
	#region Singleton Implementation

	/// <summary>
	/// Cache for the singleton. It is filled on the first read of instance and reused on every
	/// later call.
	/// </summary>
	private static PopupConfiguration _instance;
	
	/// <summary>
	/// The lookup happens on first read, so accessors work when called from another component's
	/// Awake or Start, provided the configuration object is already loaded and active.
	/// </summary>
	private static PopupConfiguration instance
	{
		get
		{
			// Unity's overloaded equality makes a destroyed component compare equal to null, so
			// after the object is destroyed the next access searches the scene again instead of
			// returning the dead reference.
			if(_instance == null)
			{
				// FindObjectOfType returns only active, loaded objects. If none is found, the
				// cache stays null, the search repeats on every call, and the member access in
				// each accessor throws a NullReferenceException. If several exist, whichever one
				// the search returns is cached.
				_instance = FindObjectOfType<PopupConfiguration>();
			}
			
			return _instance;
		}
	}
	#endregion

    /// <summary>
    /// Record of one headline: the key passed to Language.Get, the box it must fit in (x is width,
    /// y is height, compared against the text mesh width times its scale) and the icon placed
    /// beside it. Only Start builds and reads these.
    /// </summary>
    public class HeadlineStruct
    {
        public HeadlineStruct(string _title, Vector2 _size, Sprite _icon)
        {
            title = _title;
            size = _size;
            icon = _icon;
        }

        /// <summary>
        /// The setters are private, so the constructor fixes all three values for the object's
        /// lifetime.
        /// </summary>
        public string title { get; private set;}
        public Vector2 size { get; private set;}
        public Sprite icon { get; private set;}
    }

	#region General
	[Header("General")]
	[SerializeField] private float stretchBoxBorderSize;
    [SerializeField] private Sprite popupBackgroundSprite;
    [SerializeField] private Sprite popupBackgroundOverlaySprite;
    [SerializeField] private Color popupBackgroundOverlayColor;
    [SerializeField] private Material popupBackgroundMaterial;
    [SerializeField] private Sprite buttonAccept;
	[SerializeField] private Sprite buttonIconCancel;
    [SerializeField] private Sprite buttonDustBin;
	[SerializeField] private float headlineHeightPercentage;
	[SerializeField] private float headlineWidthPercentage;
	[SerializeField] private Sprite[] highlightFrames;


	[SerializeField] private Material saturationMaterial;
	[SerializeField] private Sprite lockIcon;
	[SerializeField] private Material lockedTextMaterial;
	[SerializeField] private Material textShadowSmall;
	[SerializeField] private CCFont numberFontBig;
	[SerializeField] private CCFont numberFontSmall;

	#endregion
	

	#region Popup Headlines

	/// <summary>
	/// Private; it is filled and walked only in Start.
	/// </summary>
	private List<HeadlineStruct> mHeadlines;

	[Header("Popup Headlines")]
    [SerializeField] float headlineScale = 0.19f;
    /// <summary>
    /// These strings are keys handed to Language.Get in Start; the text actually measured is
    /// whatever that call returns.
    /// </summary>
    [SerializeField] string settingsHeadline = "T_SETTINGS_TITLE";
    [SerializeField] Vector2 settingsHeadlineSize = new Vector2(1.6875f, 0.15f);
    [SerializeField] string notificationsHeadline = "T_NOTIFICATION_TITLE";
    [SerializeField] Vector2 notificationsHeadlineSize = new Vector2(1.5f, 0.15f);
    [SerializeField] string cloudStorageHeadline = "T_CLOUD_SETTINGS_HEADLINE";
    [SerializeField] Vector2 cloudStorageHeadlineSize = new Vector2(1.5f, 0.15f);
    /// <summary>
    /// This evaluates to 1.875 wide. In Start it is paired with cloudStorageHeadline's key and
    /// cloudStorageIcon, so the two cloud storage entries differ only in size.
    /// </summary>
    [SerializeField] Vector2 cloudStorageExtendedHeadlineSize = new Vector2(3.75f / 2, 0.15f);
    [SerializeField] string statisticsHeadline = "T_STATISTICS_TITLE";
    [SerializeField] Vector2 statisticsHeadlineSize = new Vector2(1.95f, 0.15f);
    [SerializeField] string infoHeadline = "T_INFO_TITLE";
    [SerializeField] Vector2 infoHeadlineSize = new Vector2(1.95f, 0.15f);
	#endregion

	#region New Quest Message

	[Header("New Quest Important Message")]
	[SerializeField] private NewQuestImportantMessage.Data newQuestImportantData;

	#endregion

	#region Missing Resources Popup
	[Header("Missing Resources Popup")]
	[SerializeField] private PopupMissingResources.PopupMissingResourcesConfig popupMissingResourcesConfig;

	#endregion

	#region Increase Pasutre Popup
	[Header("Increase Pasutre Popup")]
	[SerializeField] private Sprite iconFlocksize;
	[SerializeField] private Sprite progressbarStretchbox;
	#endregion
	#region Speechbubble Popup

	[Header("Speechbubble Popup")]
	[SerializeField] private Sprite speechbubbleStretchbox;
	[SerializeField] private Sprite speechbubbleArrow;

	#endregion
	
	#region Tutorial Board Popup

	[Header("Tutorial Board Popup")]
	[SerializeField] private Sprite tutorialBoard;
	[SerializeField] private Material unlitColorMaterial;
	[SerializeField] private Sprite boardDescriptionBackground;
	[SerializeField] private Sprite buttonBoardConfirm;
	[SerializeField] private Sprite buttonShadowRight;
    [SerializeField] private GameObject tutorialAnimationPrefab;
    [SerializeField] private Material tutorialAnimationMaterial;
    [SerializeField] private Material tutorialAnimationTextMaterial;
    #endregion

    #region Help Board Popup

    [Header("Help Board Popup")]
    [SerializeField] private Sprite buttonArrowLeft;
    [SerializeField] private Sprite buttonArrowRight;
    [SerializeField] private Sprite pageCounter;
    [SerializeField] private Material pageCounterMaterial;
    [SerializeField] private CCFont pageCounterFont;

    #endregion

    #region Challenge Popup

    [Header("Challenge Popup")]
	[SerializeField] private Sprite challengeBackground;
	[SerializeField] private Sprite challengeDescriptionBackground;
    [SerializeField] private Sprite challengeDescriptionBackgroundOverlay;
    [SerializeField] private Color challengeDescriptionBackgroundOverlayColor;
    [SerializeField] private Sprite challengeRewardBackground;
	#endregion
	#region Reward Popups
	[Header("Reward Popups")]
	[SerializeField] private Sprite rewardBackground;
	[SerializeField] private Sprite rewardGlow;
	[SerializeField] private Material rewardTextMaterial;
	[SerializeField] private Material rewardTitleMaterial;
	#endregion
	
	#region Environment Popup
	/// <summary>
	/// This field has no Header of its own and sits above the Environment Popup header, so the
	/// inspector lists it as the last entry under Reward Popups.
	/// </summary>
	[SerializeField] private Sprite transparentBubble;
	[Header("Environment Popup")]
	[SerializeField] private Sprite environmentBackground;
	[SerializeField] private Material environmentTitleMaterial;
	[SerializeField] private Sprite environmentStretchboxFront;
	[SerializeField] private Sprite environmentStretchboxBack;
	[SerializeField] private Sprite environmentStretchboxActive;
	[SerializeField] private Material environmentIconTitleMaterial;
	
	#endregion

	#region Settings Popup
	
	[Header("Settings Popup")]
	[SerializeField] private Sprite iconSettingsGear;
	[SerializeField] private Sprite iconGooglePlayServices;
	[SerializeField] private Sprite buttonHome;
	[SerializeField] private Sprite buttonInfo;
	[SerializeField] private Sprite buttonHelp;
    [SerializeField] private Sprite buttonStats;
	[SerializeField] private Sprite buttonNotifications;
	[SerializeField] private Sprite buttonAppleLeaderboard;
	[SerializeField] private Sprite buttonAppleAchievements;
	[SerializeField] private Sprite buttonGoogleLeaderboard;
	[SerializeField] private Sprite buttonGoogleAchievements;
	[SerializeField] private Sprite buttonGoogleQuests;
    [SerializeField] private Sprite buttonGoogleSavedGames;

	[SerializeField] private Sprite closeStretchBox;
	
	
	[SerializeField] private Sprite closeButton;
	
	[SerializeField] private Sprite settingsBackgroundBack;
	[SerializeField] private Sprite settingsBackgroundFront;
	[SerializeField] private Sprite settingsSliderBackground;
	[SerializeField] private Sprite settingsProgressbarBackground;
	[SerializeField] private Sprite settingsProgressbarForeground;
	[SerializeField] private Sprite settingsProgressbarMusicIcon;
	[SerializeField] private Sprite settingsProgressbarSoundIcon;
	[SerializeField] private Sprite settingsProgressbarThumb;
	[SerializeField] private Material settingsProgressbarThumbMaterial;
	[SerializeField] private Material settingsProgressbarMaterial;
	
	#endregion
	
	#region CloudSave Popup
	
	[Header("CloudSave Popup")]
	[SerializeField] private Sprite cloudSaveBackgroundBack;
	[SerializeField] private Sprite cloudSaveBackgroundFront;
	#endregion

	#region Notifications Popup
	[Header("Notifications Popup")]
	[SerializeField] private Sprite closeButtonOrange;
	[SerializeField] private Sprite iconNotificationsOn;
	[SerializeField] private Sprite iconNotificationsOff;
	[SerializeField] private Sprite notificationsIcon;
	[SerializeField] private Material notificationTextToggled;
	[SerializeField] private Material notificationTextUntoggled;
	[SerializeField] private Material notificationTextDescription;
	#endregion

	#region Statistics Popup

	[Header("Statistics Popup")]
	[SerializeField] private Sprite closeButtonPurple;
	[SerializeField] private Sprite statisticsIcon;
	[SerializeField] private Sprite statisticsScrollbarBack;
	[SerializeField] private Sprite statisticsScrollbarFront;
	[SerializeField] private Material statisticsTextLight;
    [SerializeField] private Material statisticsTextDark;
	[SerializeField] private Material statisticsNumberLight;
	[SerializeField] private Material statisticsNumberDark;
	[SerializeField] private CCFont statisticsNumberFontLight;
	[SerializeField] private CCFont statisticsNumberFontDark;

	#endregion

	#region Info Popup

	[Header("Info Popup")]
	[SerializeField] private Material infoText;
	[SerializeField] private Sprite closeButtonYellow;
	[SerializeField] private Sprite infoIcon;

	#endregion

	#region Unlocked Environment Popup
	[Header("Unlocked Environment Popup")]
	[SerializeField] private PopupUnlockedEnvironment.PopupUnlockedEnvironmentParams popupUnlockedEnvironmentParams;
	#endregion
	#region Screenshot Popup
	[Header("Screenshot Popup")]
	[SerializeField] private Sprite screenshotPopupBackground;
	[SerializeField] private Sprite screenshotPopupFrame;
	[SerializeField] private Sprite screenshotPopupGlow;
	[SerializeField] private Material screenshotMaterial;
	[SerializeField] private Sprite screenshotZoomButton;
	[SerializeField] private Sprite screenshotSaveLocalButton;
	[SerializeField] private Sprite screenshotSaveSuccessfulButton;
	[SerializeField] private Sprite screenshotShareButton;
	#endregion
	#region Daily Reward Popup
	[Header("Daily Reward Popup")]
	[SerializeField] private Material dailyRewardOutlineMaterialInner;
	[SerializeField] private Material dailyRewardOutlineMaterialOuter;
	[SerializeField] private Material dailyRewardHighlightedMaterial;
	[SerializeField] private Material dailyRewardLaterMaterial;
	[SerializeField] private Sprite doubleRewardIcon;
	[SerializeField] private Sprite doubleRewardButton;
	[SerializeField] private Sprite doubleRewardSpinner;
	[SerializeField] private Sprite rewardGem;
	[SerializeField] private Sprite checkmark;

	#endregion
	#region Google Analytics Popup
	[Header("Google Analytics Popup")]
	[SerializeField] private Material privacyPolicyTextMaterial;
	[SerializeField] private Sprite privacyPolicyButtonBack;
	[SerializeField] private Sprite privacyPolicyButtonFront;
	
    #endregion

	[Header("Press To Continue Popup")]
	[SerializeField] private Material pressToContinueTextMaterial;

	[Header("Social Request Popup")]
	[SerializeField] private PopupSocialRequest.PopupSocialRequestConfig socialRequestConfig;

	[Header("Google Gifts Overview")]
	[SerializeField] private PopupGoogleGiftOverview.GifOverviewConfig googleGiftConfig;

	#region Gem Shop Extension
	[Header("Gem Shop Extension")]
	[SerializeField] private Sprite removeAdsButton;
	[SerializeField] private Sprite removedAdsButton;
	[SerializeField] private Sprite restoreTransactionsButton;
	[SerializeField] private Material shopExtensionMaterial;
	[SerializeField] private Sprite shopPriceTag;
	[SerializeField] private Sprite shopPriceTagBackground;
	[SerializeField] private Material shopPriceTagMaterial;
	[SerializeField] private Material shopPriceMaterial;
	[SerializeField] private Material shopPriceNumberMaterial;
	#endregion

	#region CloudStorage Popup
	[Header("CloudStorage Popup")]
	[SerializeField] private Sprite closeButtonGreen;
	[SerializeField] private Sprite iconCloudStorageOn;
	[SerializeField] private Sprite iconCloudStorageOff;
	[SerializeField] private Sprite cloudStorageIcon;
	[SerializeField] private Material cloudStorageButtonMaterial;
	#endregion
    #region CloudStorage Resolve Popup
    [Header("CloudStorage Resolve Popup")]
    [SerializeField] private Sprite cloudStorageDateIcon;
    [SerializeField] private Sprite cloudStorageTimeIcon;
    [SerializeField] private Sprite cloudStorageSheepIcon;
    [SerializeField] private Sprite cloudStorageGemIcon;
    [SerializeField] private Sprite cloudStorageDeviceIcon;
    [SerializeField] private Sprite cloudStorageSpinner;
    [SerializeField] private Material cloudStorageToggleMaterial;
    [SerializeField] private Material cloudStorageMaterial;
    [SerializeField] private Material cloudStorageButtonTextMaterial;
	[SerializeField] private Material cloudStorageNotificationMaterial;
    /// <summary>
    /// Returned by CloudStorageExtendedConfig. Renaming a serialized field makes Unity drop the
    /// value stored for it in scenes and prefabs unless the old name is kept through
    /// FormerlySerializedAs.
    /// </summary>
    [SerializeField] private PopupCloudStorageExtended.PopupCloudStorageExtendedConfig cloudStorageExtendedConifg;
    #endregion

	#region Static Accessors
	#region General
	/// <summary>
	/// Each static accessor dereferences instance and returns the field as it is. Sprites,
	/// materials, fonts, prefabs and arrays come back as the shared objects, so changing a returned
	/// Material changes it for every popup that uses it. Vector2 and Color come back as copies.
	/// </summary>
	public static PopupMissingResources.PopupMissingResourcesConfig PopupMissingResourcesConfig()
	{
		
		return instance.popupMissingResourcesConfig;
	}
	
	
	public static float StretchBoxBorderSize()
	{
		return instance.stretchBoxBorderSize;
	}
	
	public static NewQuestImportantMessage.Data NewQuestImportantMessageData()
	{
		return instance.newQuestImportantData;
	}
	
	public static Sprite PopupBackgroundSprite()
	{	
		return instance.popupBackgroundSprite;
	}
    public static Sprite PopupBackgroundOverlaySprite()
    {
        return instance.popupBackgroundOverlaySprite;
    }
    public static Color PopupBackgroundOverlayColor()
    {
        return instance.popupBackgroundOverlayColor;
    }
    public static Material PopupBackgroundMaterial()
	{
		return instance.popupBackgroundMaterial;
	}
  
	public static Sprite ButtonAccept()
	{
		return instance.buttonAccept;
	}
	public static Sprite ButtonIconCancel()
	{
		return instance.buttonIconCancel;
	}
	
	/// <summary>
	/// These settings-popup buttons sit in the General accessor region but read fields from the
	/// Settings Popup section.
	/// </summary>
	public static Sprite ButtonHome()
	{
		return instance.buttonHome;	
	}
	public static Sprite ButtonInfo()
	{
		return instance.buttonInfo;	
	}
	public static Sprite ButtonHelp()
	{
		return instance.buttonHelp;	
	}
    public static Sprite ButtonStats()
    {
        return instance.buttonStats;
    }
	public static Sprite ButtonNotifications()
	{
		return instance.buttonNotifications;	
	}
	
	public static Sprite ButtonAppleLeaderboard()
	{
		return instance.buttonAppleLeaderboard;	
	}
	public static Sprite ButtonAppleAchievements()
	{
		return instance.buttonAppleAchievements;	
	}
	public static Sprite ButtonGoogleLeaderboard()
	{
		return instance.buttonGoogleLeaderboard;	
	}
	public static Sprite ButtonGoogleAchievements()
	{
		return instance.buttonGoogleAchievements;	
	}
	
	public static Sprite ButtonGoogleQuests()
	{
		return instance.buttonGoogleQuests;	
	}

    public static Sprite ButtonGoogleSavedGames()
    {
        return instance.buttonGoogleSavedGames;
    }

    /// <summary>
    /// iconSettingsGear is also the settings headline icon that Start measures, so replacing it
    /// changes both the button art and the fitted headline scale.
    /// </summary>
    public static Sprite IconSettingsGear()
	{
		return instance.iconSettingsGear;	
	}
	
	/// <summary>
	/// Returns iconNotificationsOn; NotificationsOff likewise returns iconNotificationsOff.
	/// </summary>
	public static Sprite NotificationsOn()
	{
		return instance.iconNotificationsOn;	
	}
	public static Sprite NotificationsOff()
	{
		return instance.iconNotificationsOff;	
	}
	public static Sprite IconGooglePlayServices()
	{
		return instance.iconGooglePlayServices;	
	}
	
	public static Sprite CloseStretchBox()
	{
		return instance.closeStretchBox;	
	}
	
	
	public static Sprite CloseButton()
	{
		return instance.closeButton;	
	}
	
	
	public static Sprite CloseButtonOrange()
	{
		return instance.closeButtonOrange;	
	}
	
	
	public static Sprite SettingsBackgroundBack()
	{
		return instance.settingsBackgroundBack;	
	}
	public static Sprite SettingsBackgroundFront()
	{
		return instance.settingsBackgroundFront;	
	}
	public static Sprite SettingsSliderBackground()
	{
		return instance.settingsSliderBackground;	
	}

	/// <summary>
	/// Returned as set in the inspector. This class neither uses nor checks the percentages.
	/// </summary>
	public static float HeadlineHeightPercentage()
	{
		return instance.headlineHeightPercentage;
	}
	
	public static float HeadlineWidthPercentage()
	{
		return instance.headlineWidthPercentage;
	}
	
	public static Sprite SettingsProgressbarBackground()
	{
		return instance.settingsProgressbarBackground;	
	}
	public static Sprite SettingsProgressbarForeground()
	{
		return instance.settingsProgressbarForeground;	
	}
	public static Sprite SettingsProgressbarMusicIcon()
	{
		return instance.settingsProgressbarMusicIcon;	
	}
	public static Sprite SettingsProgressbarSoundIcon()
	{
		return instance.settingsProgressbarSoundIcon;	
	}
	/// <summary>
	/// notificationsIcon is also the icon Start uses to size the notifications headline.
	/// </summary>
	public static Sprite NotificationsIcon()
	{
		return instance.notificationsIcon;	
	}
	public static Sprite SettingsProgressbarThumb()
	{
		return instance.settingsProgressbarThumb;	
	}
	public static Material SettingsProgressbarMaterial()
	{
		return instance.settingsProgressbarMaterial;	
	}
	public static Material SettingsProgressbarThumbMaterial()
	{
		return instance.settingsProgressbarThumbMaterial;	
	}
	#endregion
	
	#region Statistics
	
	public static Sprite StatisticsIcon()
	{
		return instance.statisticsIcon;	
	}
	
	/// <summary>
	/// The accessor is spelled StatisticsScollbarFront while the field is statisticsScrollbarFront;
	/// callers must use the accessor's spelling.
	/// </summary>
	public static Sprite StatisticsScollbarFront()
	{
		return instance.statisticsScrollbarFront;	
	}
	
	public static Sprite StatisticsScrollbarBack()
	{
		return instance.statisticsScrollbarBack;	
	}
	
	public static Sprite CloseButtonPurple()
	{
		return instance.closeButtonPurple;	
	}
	
	public static Material StatisticsTextLight()
	{
		return instance.statisticsTextLight;
	}
	
	public static Material StatisticsTextDark()
	{
		return instance.statisticsTextDark;
	}
	
	/// <summary>
	/// The StatisticsNumbers accessors return the statisticsNumber fields, and the two Font
	/// variants return the statisticsNumberFont fields.
	/// </summary>
	public static Material StatisticsNumbersLight()
	{
		return instance.statisticsNumberLight;
	}
	
	public static Material StatisticsNumbersDark()
	{
		return instance.statisticsNumberDark;
	}
	
	public static CCFont StatisticsNumbersFontLight()
	{
		return instance.statisticsNumberFontLight;
	}
	
	public static CCFont StatisticsNumbersFontDark()
	{
		return instance.statisticsNumberFontDark;
	}
	
	#endregion
	
	
	#region Info
	
	public static Material InfoText()
	{
		return instance.infoText;	
	}
	
	/// <summary>
	/// infoIcon also sizes the info headline in Start.
	/// </summary>
	public static Sprite InfoIcon()
	{
		return instance.infoIcon;	
	}
	
	public static Sprite CloseButtonYellow()
	{
		return instance.closeButtonYellow;	
	}
	
	#endregion
	
	#region Increase Pasture Popup
	public static Sprite IconFlocksize()
	{
		return instance.iconFlocksize;	
	}
	public static Sprite ProgressbarStretchbox()
	{
		return instance.progressbarStretchbox;
	}

	/// <summary>
	/// Hands out the serialized array itself, not a copy, so writing into it changes the frames
	/// that every later caller sees.
	/// </summary>
	public static Sprite[] HighlightFrames()
	{
		return instance.highlightFrames;
	}
	#endregion
	#region Speechbubble Popup
	public static Sprite SpeechbubbleStretchbox()
	{
		return instance.speechbubbleStretchbox;
	}
	public static Sprite SpeechbubbleArrow()
	{
		return instance.speechbubbleArrow;
	}
	#endregion
	
	#region Tutorial Board Popup
	public static Sprite TutorialBoard()
	{
		return instance.tutorialBoard;
	}
	
	public static Material UnlitColorMaterial()
	{
		return instance.unlitColorMaterial;
	}
	
	public static Sprite BoardDescriptionBackground()
	{
		return instance.boardDescriptionBackground;
	}

    /// <summary>
    /// Although placed in the Tutorial Board region, the arrow, page counter and counter font
    /// accessors read the Help Board Popup fields; BoardArrowLeft and BoardArrowRight return
    /// buttonArrowLeft and buttonArrowRight.
    /// </summary>
    public static Sprite BoardArrowLeft()
    {
        return instance.buttonArrowLeft;
    }

    public static Sprite BoardArrowRight()
    {
        return instance.buttonArrowRight;
    }

    public static Sprite PageCounter()
    {
        return instance.pageCounter;
    }

    public static Material PageCounterMaterial()
    {
        return instance.pageCounterMaterial;
    }

    public static CCFont PageCounterFont()
    {
        return instance.pageCounterFont;
    }
	public static Sprite ButtonBoardConfirm()
	{
		return instance.buttonBoardConfirm;
	}
	public static Sprite ButtonShadowRight()
	{
		return instance.buttonShadowRight;
	}
    /// <summary>
    /// Returns the prefab reference from the inspector, not an instance of it.
    /// </summary>
    public static GameObject TutorialAnimationPrefab()
    {
        return instance.tutorialAnimationPrefab;
    }
	#endregion

	/// <summary>
	/// From here the challenge, reward, notification, environment, lock, screenshot and daily
	/// reward accessors follow without regions; each returns one field of its inspector section.
	/// </summary>
	public static Sprite ChallengeBackground()
	{
		return instance.challengeBackground;
	}

	public static Sprite ChallengeDescriptionBackground()
	{
		return instance.challengeDescriptionBackground;
	}

    public static Sprite ChallengeDescriptionBackgroundOverlay()
    {
        return instance.challengeDescriptionBackgroundOverlay;
    }

    public static Color ChallengeDescriptionBackgroundOverlayColor()
    {
        return instance.challengeDescriptionBackgroundOverlayColor;
    }
    /// <summary>
    /// ButtonDustBin returns a General-section field, even though it is placed among the challenge
    /// accessors.
    /// </summary>
    public static Sprite ButtonDustBin()
    {
        return instance.buttonDustBin;
    }

	public static Sprite ChallengeRewardBackground()
	{
		return instance.challengeRewardBackground;
	}

	public static Sprite RewardBackground()
	{
		return instance.rewardBackground;
	}

	public static Sprite RewardGlow()
	{
		return instance.rewardGlow;
	}

	public static Material RewardTextMaterial()
	{
		return instance.rewardTextMaterial;
	}
	public static Material RewardTitleMaterial()
	{
		return instance.rewardTitleMaterial;
	}

	/// <summary>
	/// TextToggledOn and TextToggledOff return the Notifications Popup materials
	/// notificationTextToggled and notificationTextUntoggled.
	/// </summary>
	public static Material TextToggledOn()
	{
		return instance.notificationTextToggled;
	}

	public static Material TextToggledOff()
	{
		return instance.notificationTextUntoggled;
	}
	public static Material NotificationTextDescription()
	{
		return instance.notificationTextDescription;
	}

	public static Sprite TransparentBubble()
	{
		return instance.transparentBubble;
	}
	
	public static Sprite EnvironmentBackground()
	{
		return instance.environmentBackground;
	}
	public static Material EnvironmentTitleMaterial()
	{
		return instance.environmentTitleMaterial;
	}
	public static Material EnvironmentIconTitleMaterial()
	{
		return instance.environmentIconTitleMaterial;
	}
	public static Sprite EnvironmentStretchboxFront()
	{
		return instance.environmentStretchboxFront;
	}
	public static Sprite EnvironmentStretchboxBack()
	{
		return instance.environmentStretchboxBack;
	}
	public static Sprite EnvironmentStretchboxActive()
	{
		return instance.environmentStretchboxActive;
	}
	
	public static Material SaturationMaterial()
	{
		return instance.saturationMaterial;
	}
		
	public static Material LockedTextMaterial()
	{
		return instance.lockedTextMaterial;
	}
		
	public static Sprite LockIcon()
	{
		return instance.lockIcon;
	}
	
	
	public static Sprite ScreenshotPopupBackground()
	{
		return instance.screenshotPopupBackground;	
	}
	
	public static Sprite ScreenshotPopupFrame()
	{
		return instance.screenshotPopupFrame;	
	}
	
	public static Sprite ScreenshotPopupGlow()
	{
		return instance.screenshotPopupGlow;	
	}
	
	public static Material ScreenshotMaterial()
	{
		return instance.screenshotMaterial;	
	}
	
	public static Sprite ScreenshotZoomButton()
	{
		return instance.screenshotZoomButton;	
	}
	
	public static Sprite ScreenshotSaveLocalButton()
	{
		return instance.screenshotSaveLocalButton;	
	}
	
	public static Sprite ScreenshotSaveSuccessfulButton()
	{
		return instance.screenshotSaveSuccessfulButton;	
	}
	
	public static Sprite ScreenshotShareButton()
	{
		return instance.screenshotShareButton;	
	}
	
	//DailyReward
	public static Material DailyRewardOutlineMaterialInner()
	{
		return instance.dailyRewardOutlineMaterialInner;
	}
	
	public static Material DailyRewardOutlineMaterialOuter()
	{
		return instance.dailyRewardOutlineMaterialOuter;
	}
	
	public static Material DailyRewardHighlightedMaterial()
	{
		return instance.dailyRewardHighlightedMaterial;
	}
	
	public static Material DailyRewardLaterMaterial()
	{
		return instance.dailyRewardLaterMaterial;
	}
	
	/// <summary>
	/// The DailyRewardDouble accessors map to the doubleReward fields; RewardGem and Checkmark also
	/// come from the Daily Reward section.
	/// </summary>
	public static Sprite DailyRewardDoubleIcon()
	{
		return instance.doubleRewardIcon;
	}
	
	public static Sprite DailyRewardDoubleButton()
	{
		return instance.doubleRewardButton;
	}
	
	public static Sprite DailyRewardDoubleSpinner()
	{
		return instance.doubleRewardSpinner;
	}
	
	public static Sprite RewardGem()
	{
		return instance.rewardGem;
	}
	
	public static Sprite Checkmark()
	{
		return instance.checkmark;
	}
	
	/// <summary>
	/// textShadowSmall comes from the General section.
	/// </summary>
	public static Material TextShadowSmall()
	{
		return instance.textShadowSmall;
	}

	
	#region GooglePrivacyPolicy Popup
	
	public static Material PrivacyPolicyTextMaterial()
	{
		return instance.privacyPolicyTextMaterial;
	}
	
	public static Sprite PrivacyPolicyButtonBack()
	{
		return instance.privacyPolicyButtonBack;
	}
	
	public static Sprite PrivacyPolicyButtonFront()
	{
		return instance.privacyPolicyButtonFront;
	}
	
	
	#endregion

	public static Material PressToContinueTextMaterial()
	{
		return instance.pressToContinueTextMaterial;
	}

    public static Material TutorialAnimationMaterial()
    {
        return instance.tutorialAnimationMaterial;
    }

    public static Material TutorialAnimationTextMaterial()
    {
        return instance.tutorialAnimationTextMaterial;
    }

	/// <summary>
	/// Popup-specific config objects are returned as the inspector stored them; their contents are
	/// defined by the popup types that declare them.
	/// </summary>
	public static PopupSocialRequest.PopupSocialRequestConfig SocialRequestConfig()
	{
		return instance.socialRequestConfig;
	}

	public static PopupGoogleGiftOverview.GifOverviewConfig GoogleGiftConfig()
	{
		return instance.googleGiftConfig;
	}

    public static PopupCloudStorageExtended.PopupCloudStorageExtendedConfig CloudStorageExtendedConfig()
    {
        return instance.cloudStorageExtendedConifg;
    }
	
	/// <summary>
	/// CloudStorageOn and CloudStorageOff map to iconCloudStorageOn and iconCloudStorageOff.
	/// CloudSaveBackgroundBack and CloudSaveBackgroundFront further down come from the CloudSave
	/// Popup section.
	/// </summary>
	public static Sprite CloseButtonGreen()
	{
		return instance.closeButtonGreen;	
	}
	public static Sprite CloudStorageOn()
	{
		return instance.iconCloudStorageOn;	
	}
	public static Sprite CloudStorageOff()
	{
		return instance.iconCloudStorageOff;	
	}
	public static Sprite CloudStorageIcon()
	{
		return instance.cloudStorageIcon;	
	}
	
	
	
	
	
	
	
	
	public static Material CloudStorageButtonMaterial()
	{
		return instance.cloudStorageButtonMaterial;
	}
    public static Material CloudStorageButtonTextMaterial()
    {
        return instance.cloudStorageButtonTextMaterial;
    }

	public static Material CloudStorageNotificationMaterial()
	{
		return instance.cloudStorageNotificationMaterial;
	}
    public static Sprite CloudStorageDateIcon()
    {
        return instance.cloudStorageDateIcon;
    }
    public static Sprite CloudStorageTimeIcon()
    {
        return instance.cloudStorageTimeIcon;
    }
    public static Sprite CloudStorageSheepIcon()
    {
        return instance.cloudStorageSheepIcon;
    }
    public static Sprite CloudStorageGemIcon()
    {
        return instance.cloudStorageGemIcon;
    }
    public static Sprite CloudStorageDeviceIcon()
    {
        return instance.cloudStorageDeviceIcon;
    }
    public static Sprite CloudStorageSpinner()
    {
       return instance.cloudStorageSpinner;
    }
    public static Material CloudStorageToggleMaterial()
    {
        return instance.cloudStorageToggleMaterial;
    }
    public static Material CloudStorageMaterial()
    {
        return instance.cloudStorageMaterial;
    }
    public static Sprite CloudSaveBackgroundBack()
	{
		return instance.cloudSaveBackgroundBack;
	}
    public static Sprite CloudSaveBackgroundFront()
	{
		return instance.cloudSaveBackgroundFront;
	}

	// GEM SHOP EXTENSION
	#region Gem Shop Extension

	public static Sprite RemoveAdsButton()
	{
		return instance.removeAdsButton;
	}

	public static Sprite RemovedAdsButton()
	{
		return instance.removedAdsButton;
	}

	public static Sprite RestoreTransactionsButton()
	{
		return instance.restoreTransactionsButton;
	}
	
	public static Material ShopExtensionMaterial()
	{
		return instance.shopExtensionMaterial;
	}
	
	public static Sprite ShopPriceTag()
	{
		return instance.shopPriceTag;
	}
	
	public static Sprite ShopPriceTagBackground()
	{
		return instance.shopPriceTagBackground;
	}
	public static Material ShopPriceTagMaterial()
	{
		return instance.shopPriceTagMaterial;
	}

	public static Material ShopPriceMaterial()
	{
		return instance.shopPriceMaterial;
	}

	public static Material ShopPriceNumberMaterial()
	{
		return instance.shopPriceNumberMaterial;
	}
	#endregion

	public static CCFont NumberFontBig()
	{
		return instance.numberFontBig;
	}

	public static CCFont NumberFontSmall()
	{
		return instance.numberFontSmall;
	}

	public static PopupUnlockedEnvironment.PopupUnlockedEnvironmentParams UnlockedEnvironmentParams()
	{
		return instance.popupUnlockedEnvironmentParams;
	}

    #region Popup Headlines
    /// <summary>
    /// The headline sizes are the raw inspector boxes. Start does not change them and changes only
    /// headlineScale.
    /// </summary>
    public static Vector2 SettingsHeadlineSize()
    {
        return instance.settingsHeadlineSize;
    }
    public static Vector2 NotificationsHeadlineSize()
    {
        return instance.notificationsHeadlineSize;
    }
    public static Vector2 CloudStorageHeadlineSize()
    {
        return instance.cloudStorageHeadlineSize;
    }
    public static Vector2 CloudStorageExtendedHeadlineSize()
    {
        return instance.cloudStorageExtendedHeadlineSize;
    }
    public static Vector2 StatisticsHeadlineSize()
    {
        return instance.statisticsHeadlineSize;
    }
    public static Vector2 InfoHeadlineSize()
    {
        return instance.infoHeadlineSize;
    }
    /// <summary>
    /// Before Start has run, this is the inspector value. After Start, it is the minimum of that
    /// value and the scale left on each of the six measured headlines.
    /// </summary>
    public static float HeadlineScale()
    {
        return instance.headlineScale;
    }
    #endregion

	#endregion

    /// <summary>
    /// Measures each headline against its box once at startup. It reuses one temporary CCText for
    /// every entry, then destroys it, and folds each fitted text scale into headlineScale.
    /// </summary>
    private void Start()
    {
        // Padding in the same units as the headline sizes. borderY is added to the box height to
        // give the icon's target size, and borderX is extra width added in the fit test.
        float borderY = 0.1f;
        float borderX = 0.05f;

        mHeadlines = new List<HeadlineStruct>();
        // Six entries: settings, notifications, two cloud storage variants, info and statistics.
        // Each icon sprite must be assigned, or reading its bounds in the loop fails.
        mHeadlines.Add(new HeadlineStruct(settingsHeadline, settingsHeadlineSize, iconSettingsGear));
        mHeadlines.Add(new HeadlineStruct(notificationsHeadline, notificationsHeadlineSize, notificationsIcon));
        mHeadlines.Add(new HeadlineStruct(cloudStorageHeadline, cloudStorageHeadlineSize, cloudStorageIcon));
        mHeadlines.Add(new HeadlineStruct(cloudStorageHeadline, cloudStorageExtendedHeadlineSize, cloudStorageIcon));
        mHeadlines.Add(new HeadlineStruct(infoHeadline, infoHeadlineSize, infoIcon));
        mHeadlines.Add(new HeadlineStruct(statisticsHeadline, statisticsHeadlineSize, statisticsIcon));

        // A single text object is created here, parented under this component's transform, and
        // reused for all six headlines.
        GameObject titleObject = new GameObject("Title");
        titleObject.transform.parent = transform;
        CCText title = titleObject.AddComponent<CCText>();
        for ( int i = 0; i < mHeadlines.Count; ++i)
        {
            // Width is reset on every pass because the end of the previous pass set it to that
            // headline's measured width; wrapping is turned off before the new text is assigned.
            title.Width = 20;
            title.WordWrap = false;

            string headlineStr = mHeadlines[i].title;
            Vector2 headlineSize = mHeadlines[i].size;
            Sprite headlineIcon = mHeadlines[i].icon;

            // Scales the icon uniformly so that its larger side equals the headline height plus
            // borderY. Example: a height of 0.15 gives a target of 0.25; an icon with bounds 1 x
            // 0.5 is scaled by 0.25 / 1 to 0.25 x 0.125, so iconSize.x is 0.25.
            Vector2 iconSize = headlineIcon.bounds.size * ((headlineSize.y + borderY) / Mathf.Max(headlineIcon.bounds.size.x, headlineIcon.bounds.size.y));
            title.Text = Language.Get(headlineStr);
            // Both the material and the font come from PopupProvider.materialChallengeTitle, so
            // changing that material changes every headline measurement and therefore
            // headlineScale.
            title.GetComponent<Renderer>().material = GlobalGameObjects.PopupProvider.materialChallengeTitle;
            title.Font = BitmapManager.GetFont(GlobalGameObjects.PopupProvider.materialChallengeTitle);
            title.LineHeight = 1.0f;
        
            // Recomputes the mesh bounds so that the width read on the next lines reflects the
            // mesh's current vertices for this headline.
            title.mesh.RecalculateBounds();
            // Width becomes the text's own unscaled mesh width plus a margin of 0.25.
            title.Width = title.mesh.bounds.size.x + 0.25f;
            // Every headline starts from the same 0.22 scale, so a smaller scale set while fitting
            // one headline does not carry into the next.
            title.gameObject.transform.localScale = Vector3.one * 0.22f;
            // Fit test: the scaled text width plus the icon width plus borderX, compared with the
            // box width. Example: for the settings box, 1.6875 wide with iconSize.x 0.25, a mesh
            // width of 6 gives 1.32 + 0.25 + 0.05 = 1.62, which fits and keeps 0.22. A mesh width
            // of 7 gives 1.54 + 0.30 = 1.84 and goes to fitting.
            if (title.mesh.bounds.size.x * title.gameObject.transform.localScale.x + iconSize.x + borderX > headlineSize.x)
            {
                // The fitting call gets the box width minus 1.25 icon widths, the box height plus
                // a quarter of borderY, and 0.22. For the settings example that is 1.6875 - 0.3125
                // = 1.375 wide and 0.15 + 0.025 = 0.175 high.
                Popup.FitTextBoxInSpace(title, headlineSize.x - 1.25f * iconSize.x, headlineSize.y + 0.25f * borderY, 0.22f);
            }
      
            // Only the x scale is read. A headline that fit leaves 0.22, which lowers
            // headlineScale only if the current value is above 0.22. A headline shrunk by fitting
            // lowers it for every caller of HeadlineScale.
            headlineScale = Mathf.Min(headlineScale, title.transform.localScale.x);  
        }
        // Unity destroys the object at the end of the frame. The measured result survives only in
        // headlineScale, while mHeadlines keeps the six entries.
        Destroy(titleObject);
    }
}
