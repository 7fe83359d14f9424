/*
 * Gathers the app's compile-time settings in one static class: feature switches, display names,
 * media and store links, product and offer ids, storage and keychain key names, notification
 * names, numeric codes for outcomes, meters, trophies and errors, colors, fonts, sizes and
 * language codes. Every member except three is a const or the nested enum, so its value is copied
 * into calling code when that code is compiled. The two year fields and languageCodes are static
 * fields read at run time. The file also declares InternalInventory, a small JSON model for an
 * owned product.
 */
using System;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Has no instances; its only run-time state is the three static fields, which are initialized
    /// when the type is first touched.
    /// </summary>
    public static class PMConstants
    {
        #region Application settings

        /// <summary>
        /// Numeric platform ids with ANDROID at 1 and IOS at 2 and no member for 0, so a
        /// default-initialized PlatformId holds a value that matches no name.
        /// </summary>
        public enum PlatformId
        {
            ANDROID = 1,
            IOS = 2,
            /// <summary>
            /// Android is an alias with value 1, the same as ANDROID, so both names compare equal.
            /// Which of the two ToString or Enum.GetName returns for 1 is not fixed, so code that
            /// needs one specific text should not depend on it.
            /// </summary>
            Android = ANDROID,
        }

        /// <summary>
        /// A const bool is substituted at compile time, so code guarded by it or by the DEBUG
        /// switches below is fixed per build, and other assemblies that read these values keep the
        /// old ones until they are recompiled.
        /// </summary>
        public const bool AdBuild = true;

        public const string APP_NAME = "playmagnus";
        public const string IOS_APP_KEY = "YOUR_IOS_APP_ID";

        /// <summary>
        /// Held as dotted text, so ordering it against another version by string comparison would
        /// put "1.10.0" before "1.9.0"; parse it before comparing versions.
        /// </summary>
        public const string LIVE_EVENT_VERSION = "1.0.0";

        public const string MT_APP_NAME = "Rallara Trainer";
        public const string MK_APP_NAME = "Rallara Kingdom";

        /// <summary>
        /// Global switch for debugging.
        /// </summary>
        public const bool DEBUG = false;

        /// <summary>
        /// Mock in-app purchases and server calls.
        /// </summary>
        public const bool DEBUG_SKIP_PURCHASING = false;

        /// <summary>
        /// Global switch for log messages.
        /// </summary>
        public const bool DEBUG_ENABLE_LOGGING = false;

        /// <summary>
        /// Always show ads during debugging.
        /// </summary>
        public const bool DEBUG_SHOW_ADS = false;

        /// <summary>
        /// Always disable sharing during debugging.
        /// </summary>
        public const bool DISABLE_SHARING = false;

        // https://developers.facebook.com/docs/sharing/best-practices?locale=en_US#images
        /// <summary>
        /// Ratio 1.91:1
        /// </summary>
        /// <value>The facebook app preview image URL.</value>
        public const string FACEBOOK_APP_PREVIEW_IMAGE_URL = "http://res.cloudinary.com/play-rallara/image/upload/c_scale,h_628,w_1200/social/invite-001.jpg";
        /// <summary>
        /// Both preview images ask the image host to scale to 1200 wide by 628 high, and 1200 / 628
        /// ≈ 1.91, the 1.91:1 ratio stated above. A replacement image should keep both numbers to
        /// stay in that ratio.
        /// </summary>
        public const string FACEBOOK_APP_PREVIEW_IMAGE_URL_2 = "http://res.cloudinary.com/play-rallara/image/upload/c_scale,h_628,w_1200/social/invite-003.jpg";
        public const string FACEBOOK_APP_LINK_URL = "https://fb.me/YOUR_APP_LINK_ID";
        public const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
        public const string FACEBOOK_APP_NAME = "Play Rallara";

        public const string CHARTBOOST_APPID = "YOUR_CHARTBOOST_APP_ID";
        public const string CHARTBOOST_APPSIG = "YOUR_CHARTBOOST_APP_SIGNATURE";
        /// <summary>
        /// The base ends with a slash and SECRET_ACHIEVEMENT has none at its start, so plain
        /// concatenation of the two gives a path with a single separator.
        /// </summary>
        public const string CLOUDINARY_BASE_ACHIEVEMENT_URL = "http://res.cloudinary.com/play-rallara/image/upload/";
        /// <summary>
        /// Has one {0} slot just before the .jpg extension, so the caller supplies only the file's
        /// base name; calling string.Format on it without an argument throws a FormatException.
        /// </summary>
        public const string TRAINWITHME_TRAINER_BANNER_URL = "http://res.cloudinary.com/play-rallara/image/upload/training/mt_banner_trainwithme/{0}.jpg";
        /// <summary>
        /// Same single-slot pattern, but the result ends in .png, so a value that already carries
        /// an extension would produce a doubled one.
        /// </summary>
        public const string MT_PROMO_BANNER_URL = "http://res.cloudinary.com/play-rallara/image/upload/events/pm_startscreen_banner_{0}.png";

        public const string SECRET_ACHIEVEMENT = "achievements/achievements_000.jpg";

        public const string SHARING_LINK = "http://playmagnus.com";
        public const string FEEDBACK_EMAIL = "feedback@playmagnus.com";
        public const string TWITTER_LINK = "http://mobile.twitter.com/magnuscarlsen";
        public const string NEWSFEED_LINK = "http://mobile.twitter.com/playmagnus";
        public const string SUPPORT_QUESTIONS = "https://playmagnus.zendesk.com/hc/en-us";
        public const string APPSFLYER_KEY = "YOUR_APPSFLYER_DEV_KEY";
        public const string ONE_LINK = "https://playmagnus.onelink.me/1184555410";

        public const int SHARE_POINTS = 200;

        /// <summary>
        /// The category, action and two labels are plain strings with no format slots. They are
        /// sent as written, so renaming one changes the exact text any consumer receives.
        /// </summary>
        public const string WQ_CATEGORY = "ZenroLio";
        public const string WQ_ACTION = "Open URL";
        public const string WQ_LABEL_FRONT_PAGE = "Front Page";
        public const string WQ_LABEL_SHOP = "Shop";
        /// <summary>
        /// Tracking placement for analytics. Values: iPhone, iPad - utm_content
        /// </summary>
        public const string WQ_LANDING_PAGE = "https://www.zenroliovrc.com/iqc?utm_campaign=IQC&utm_source=PlayRallara&utm_medium=App&utm_content={0}";
        /// <summary>
        /// WQ_LANDING_PAGE above ends its query string with one {0} slot. Its summary names iPhone
        /// or iPad as the filler, giving ...&amp;utm_content=iPad. string.Format inserts the value
        /// unchanged, so a value with spaces or ampersands needs URL encoding first.
        /// </summary>
        public const string WQ_PRODUCT_ID = "rallara_quant_challenge_1";
        public const string WQ_VIDEO_URL = "https://storage.googleapis.com/playmagnusvideos/ZenroLio_01.mp4";

        public const string PLC_VIDEO_URL = "https://storage.googleapis.com/playmagnusvideos/plc-video.mp4";
        public const string APP_INTRO_URL = "https://storage.googleapis.com/playmagnusvideos/playmagnus_app_intro.mp4";

        public const string JALNETRO_LANDING_PAGE = "http://equalitygoesfirst.com";

        // This is what apple calls the product id, in this instance NOT the same as the ones used in logs or keychains.
        public const string AD_FREE_UPGRADE = "AdFreeUpgrade";
        /// <summary>
        /// AD_FREE_UPGRADE ("AdFreeUpgrade") and AD_FREE ("AdFree") show that the store id and the
        /// server id of one purchase can be different strings, so code must not use one in place of
        /// the other.
        /// </summary>
        public const string MONTH_SELECTOR_UPGRADE = "SetOf77ExtraLevels";
        public const string MAGNOMETER_UPGRADE = "MagnometerUpgrade";

        // This is the actual product id, as well as the one sent to our servers.
        public const string AD_FREE = "AdFree";

        public const string DEFAULT_WEBSITE_SHOP = "http://www.amazon.com/s/ref=w_bl_sl_s_ap_web_7141123011?ie=UTF8&node=7141123011&field-brandtextbin=Play+Rallara";

        public const string DOWNLOAD_APP_IOS_URL = "https://itunes.apple.com/no/app/play-rallara-chess/id808138395?mt=8";

        public const string RALLARA_TRAINER_URL = "https://magnustrainer.app.link";    
        public const string RALLARA_KINGDOM_URL = "https://itunes.apple.com/app/id1348301017?mt=8";
        public const string TACTICS_FRENZY_URL = "https://apps.apple.com/us/app/tactics-frenzy-chess-puzzles/id1485857305";
        /// <summary>
        /// The last two links split one destination by platform, unlike the other store links here,
        /// so calling code has to pick between them.
        /// </summary>
        public const string TACTICS_FRENZY_URL_ANDROID = "https://tacticsfrenzy.app.link/pm";

        #endregion

        #region Product offers

        /// <summary>
        /// Offer ids are plain strings whose numbering has gaps: Beginner starts at 03, and
        /// Advanced skips 03 and 04. A counter from 01 would therefore produce names that are not
        /// defined here.
        /// </summary>
        public const string BEGINNER_03 = "Beginner03";
        public const string BEGINNER_04 = "Beginner04";
        public const string BEGINNER_05 = "Beginner05";
        public const string BEGINNER_06 = "Beginner06";
        public const string BEGINNER_07 = "Beginner07";
        public const string INTERMEDIATE_02 = "Intermediate02";
        public const string INTERMEDIATE_03 = "Intermediate03";
        public const string INTERMEDIATE_04 = "Intermediate04";
        public const string INTERMEDIATE_05 = "Intermediate05";
        public const string INTERMEDIATE_06 = "Intermediate06";
        public const string INTERMEDIATE_07 = "Intermediate07";
        public const string INTERMEDIATE_08 = "Intermediate08";
        public const string ADVANCED_01 = "Advanced01";
        public const string ADVANCED_02 = "Advanced02";
        public const string ADVANCED_05 = "Advanced05";
        public const string ADVANCED_06 = "Advanced06";
        public const string ADVANCED_07 = "Advanced07";
        public const string ADVANCED_08 = "Advanced08";
        public const string EXPERT_01 = "Expert01";
        public const string EXPERT_02 = "Expert02";
        public const string STARTER_PACK_01 = "StarterPack01";

        /// <summary>
        /// Video pack ids follow the same pattern with a Pack01 suffix. PURCHASE_NOCOMMERCIAL uses
        /// an underscore instead of the camel case of the rest.
        /// </summary>
        public const string VIDEO_BEGINNER_PACK_01 = "VideoBeginnerPack01";
        public const string VIDEO_INTERMEDIATE_PACK_01 = "VideoIntermediatePack01";
        public const string VIDEO_ADVANCED_PACK_01 = "VideoAdvancedPack01";
        public const string VIDEO_LEGACY_PACK_01 = "VideoLegacyPack01";
        public const string PURCHASE_NOCOMMERCIAL = "Purchase_NoCommercial";
        #endregion

        #region Competition

        /// <summary>
        /// Categories run 101 to 104 in the same order as the difficulty levels 0 to 3 below, so
        /// category = 101 + difficulty holds for these values. For example, DIFFICULTY_ADVANCED (2)
        /// gives 103, COMPETITION_CATEGORY_ADVANCED.
        /// </summary>
        public const int COMPETITION_CATEGORY_BEGINNER = 101;
        public const int COMPETITION_CATEGORY_INTERMEDIATE = 102;
        public const int COMPETITION_CATEGORY_ADVANCED = 103;
        public const int COMPETITION_CATEGORY_EXPERT = 104;
        /// <summary>
        /// Unlike the int categories above, this one is the string "200". C# cannot compare an int
        /// and this string directly, so a conversion is needed first.
        /// </summary>
        public const string EVENT_CATEGORY_KING_OF_CHESS = "200";

        #endregion

        #region Game levels and progression

        /// <summary>
        /// Difficulty runs 0 to 3 with no gaps, so it can index a four-element array directly.
        /// </summary>
        public const int DIFFICULTY_BEGINNER = 0;
        public const int DIFFICULTY_INTERMEDIATE = 1;
        public const int DIFFICULTY_ADVANCED = 2;
        public const int DIFFICULTY_EXPERT = 3;

        #endregion

        #region Login data and rules

        /// <summary>
        /// Lengths are counted as string.Length counts them, so a character outside the basic plane
        /// counts as two. For example, a nickname of one emoji and one letter has length 3.
        /// </summary>
        public const int MIN_LENGTH_PASSWORD = 8;
        public const int MIN_LENGTH_NICKNAME = 3;

        #endregion

        #region Settings

        /// <summary>
        /// Four digits fit years such as CURRENT_YEAR below. LEVEL_OVERALL is -1, below every
        /// DIFFICULTY_* value, so it cannot be mistaken for a real level.
        /// </summary>
        public const int MAX_LENGTH_YEAR = 4;
        public const int LEVEL_OVERALL = -1;

        #endregion

        #region Settings Keys

        // Settings
        public const string KEY_SIDE_TO_MOVE = "KeySideToMove";
        /// <summary>
        /// These strings are the names values are stored under. Changing one makes values saved
        /// under the old text unreachable through the constant, because lookups then use the new
        /// text.
        /// </summary>
        public const string KEY_SHOW_COORDINATES = "KeyShowCoordinates";
        public const string KEY_GAMESTATE_APP_DISABLE_STARTUP = "KeyGameStateAppDisableStartup";

        // SimpleStorage
        public const string SIMPLESTORAGE = "IxneLio_SimpleStorage";

        // User dependend settings
        public const string KEY_SHOW_CASTLING_MOVE = "KeyShowCastlingMove";
        public const string KEY_SHOW_ENPASSANT_MOVE = "KeyShowEnpassantMove";
        public const string KEY_DONT_SIGN_IN = "KeyDontSignIn";

        // Visual identity
        public const string KEY_GLOBAL_OPTIONS_LANGUAGE = "KeyGlobalOptionsLanguage";
        public const string KEY_GLOBAL_OPTIONS_SOUND = "KeyGlobalOptionsSound";
        public const string KEY_GLOBAL_OPTIONS_SHOW_LEGAL_MOVES = "KeyGlobalOptionsShowLegalMoves";
        public const string KEY_GLOBAL_OPTIONS_SHOW_LAST_MOVE = "KeyGlobalOptionsShowLastMove";
        public const string KEY_GLOBAL_OPTIONS_DARK_SQUARE_COLOR = "KeyGlobalOptionsDarkSquareColor";
        public const string KEY_GLOBAL_OPTIONS_LIGHT_SQUARE_COLOR = "KeyGlobalOptionsLightSquareColor";


        // OFFLINE ONLY: This has to be in GameSettings now...
        public const string KEY_GLOBAL_OPTIONS_PIECE_SET = "KeyGlobalOptionsPieceSet";
        public const string KEY_GLOBAL_OPTIONS_PIECE_SET_PREFIX = "KeyGlobalOptionsPieceSetPrefix";
        public const string KEY_GLOBAL_BLACK_MOVES_FIRST = "KeyGlobalBlackMovesFirst";
        /// <summary>
        /// KEY_LEVEL and KEY_CURRENT_LEVEL further down are different strings, so they name two
        /// separate stored values.
        /// </summary>
        public const string KEY_LEVEL = "KeyLevel";

        // Profile
        public const string KEY_LOGGED_IN = "KeyLoggedIn";
        public const string KEY_LOGGED_IN_NICKNAME = "KeyLoggedInNickname";
        public const string KEY_LOGGED_IN_TYPE = "KeyLoggedInType";
        public const string KEY_GAME_IN_PROGRESS = "KeyGameInProgress";
        /// <summary>
        /// KEY_PRODUCT_PURCHASED and KEY_PLAY_LIVE_PURCHASED are distinct keys, so the two purchase
        /// flags are stored apart.
        /// </summary>
        public const string KEY_PRODUCT_PURCHASED = "KeyProductPurchased";
        public const string KEY_LOGIN_EMAIL = "KeyLoginEmail";
        public const string KEY_TWITTER_PROFILE = "KeyTwitterProfile";
        public const string KEY_NEWSFEED_PROFILE = "KeyNewsfeedProfile";
        public const string KEY_PROFILE_COMPLETE = "KeyProfileComplete";
        public const string KEY_PLAY_LIVE_PURCHASED = "KeyPlayLivePurchased";
        public const string KEY_RULES_READ = "KeyRulesRead";
        public const string KEY_MONTH_FOR_AGE = "KeyMonthForAge";
        public const string KEY_NAG_COUNTER = "KeyNagCounter";
        public const string KEY_CURRENT_LEVEL = "KeyCurrentLevel";
        public const string KEY_METER_STATE = "KeyMeterState";
        public const string KEY_METER_VALUE = "KeyMeterValue";
        public const string KEY_METER_DONT_WARN = "KeyMeterDontWarn";
        public const string KEY_SHOW_TUTORIAL = "KeyShowTutorial";
        public const string KEY_SHOW_TUTORIAL_SOCIAL_GUEST = "KeyShowTutorialSocialGuest";
        public const string KEY_SHOW_TUTORIAL_SOCIAL_PROFILE = "KeyShowTutorialSocialProfile";
        public const string KEY_SHOW_TUTORIAL_SOCIAL_PRIVACY = "KeyShowTutorialSocialPrivacy";
        public const string KEY_PUSH_NOTIFICATION = "KeyPushNotification";
        public const string KEY_PRODUCT_UPDATES = "KeyProductUpdates";

        // Trailers
        public const string KEY_SHOW_INITIAL_JALNETRO = "KeyShowInitialJALNETRO";
        public const string KEY_SHOW_SECOND_JALNETRO = "KeyShowSecondJALNETRO";
        public const string KEY_INITIAL_JALNETRO_TIMESTAMP = "KeyInitialJALNETROTimestamp";

        // Product offer
        public const string KEY_SHOW_PRODUCT_OFFER_STARTER_PACK = "KeyShowProductOfferStarterPack";
        /// <summary>
        /// Has one {0} slot, so each offer gets its own key; formatted with BEGINNER_03 it becomes
        /// KeyShowProductOffer_Beginner03. Every formatted result has an underscore right after
        /// KeyShowProductOffer, so it never equals the fixed starter-pack key above.
        /// </summary>
        public const string KEY_PRODUCT_OFFER = "KeyShowProductOffer_{0}";
        public const string KEY_PRODUCT_OFFER_INTERVAL = "KeyProductOfferInterval";


        // Profile: user input
        public const string KEY_PROFILE_NICKNAME = "KeyProfileNickname";
        public const string KEY_PROFILE_EMAIL = "KeyProfileEmail";
        public const string KEY_PROFILE_PASSWORD = "KeyProfilePassword";
        public const string KEY_PROFILE_COUNTRY = "KeyProfileCountry";
        public const string KEY_PROFILE_GENDER = "KeyProfileGender";
        public const string KEY_PROFILE_YEAR = "KeyProfileYear";
        public const string KEY_PROFILE_IMAGE_URL = "KeyProfileImageUrl";
        public const string KEY_PROFILE_PRIVACY = "KeyProfilePrivacy";

        // User event
        public const string KEY_USER_EVENT = "KeyUserEvent";
        /// <summary>
        /// The three user event states are strings, so ordinary equality checks are exact and
        /// case-sensitive.
        /// </summary>
        public const string USER_EVENT_NONE = "UserEventNone";
        public const string USER_EVENT_ACTIVE = "UserEventActive";
        public const string USER_EVENT_OPTED_IN = "UserEventOptedIn";

        public const string KEY_EVENTS = "AllEvents"; // Map<string, Map<string,EventBanner>>
        public const string KEY_SHOW_EVENTS = "ShowEvents"; // Show or hide banners.
        public const string KEY_USER_EVENTS = "UserEvents"; // Map<string, Map<string,UserEvent>>

        // Event params
        public const string KEY_USER_EVENT_CATEGORY = "KeyUserEventCategory";
        public const string KEY_USER_EVENT_NAME = "KeyUserEventName";
        public const string KEY_USER_EVENT_TITLE = "KeyUserEventTitle";
        public const string KEY_USER_EVENT_TOP_TEXT = "KeyUserEventTopText";
        public const string KEY_USER_EVENT_BOTTOM_TEXT = "KeyUserEventBottomText";
        public const string KEY_USER_EVENT_URL = "KeyUserEventUrl";
        public const string KEY_USER_EVENT_DOWNLOAD_URL = "KeyUserEventDownloadUrl";
        public const string KEY_USER_EVENT_START = "KeyUserEventStart";
        public const string KEY_USER_EVENT_END = "KeyUserEventEnd";
        public const string KEY_USER_EVENT_ALLOW_ADS = "KeyUserEventAllowAds";
        public const string KEY_USER_EVENT_ALLOW_PURCHASE = "KeyUserEventAllowPurchase";

        #endregion

        #region Keys

        /// <summary>
        /// Four login types share the LoginType prefix and match only by exact text.
        /// </summary>
        public const string LOGIN_TYPE_BASIC = "LoginTypeBasic";
        public const string LOGIN_TYPE_FACEBOOK = "LoginTypeFacebook";
        public const string LOGIN_TYPE_TWITTER = "LoginTypeTwitter";
        public const string LOGIN_TYPE_GOOGLE = "LoginTypeGoogle";

        #endregion

        #region Notifications

        /// <summary>
        /// Notification names are plain strings, so a sender and a listener meet only if both use
        /// the same text; going through these constants keeps them aligned.
        /// </summary>
        public const string NOTIFY_LANGUAGE_CHANGED = "NotifyLanguageChanged";
        public const string NOTIFY_MONTH_SELECTOR_UPGRADE = "NotifyMonthSelectorUpgrade";
        public const string NOTIFY_TROPHY_DATA_CHANGED = "NotifyTrophyDataChanged";
        public const string NOTIFY_LEVEL_CHANGED = "NotifyLevelChanged";
        public const string NOTIFY_USER_EVENT_STATUS_CHANGED = "NotifyUserEventStatusChanged";
        public const string NOTIFY_MANA_CHANGED = "NotifyManaChanged";
        public const string NOTIFY_CONNECTION_LOST = "NotifyConnectionLost";

        // Dynamic Banner (reference: GameBoardView)
        public const string NOTIFY_BANNER_CHANGED = "NotifyBannerChanged";

        public const string NOTIFY_BOARD_COLORS_CHANGED = "NotifyBoardColorsChanged";

        public const string NOTIFY_BELL_COUNT_CHANGED = "NotifyBellCountChanged";

        #endregion

        #region Preference keys

        public const string LOSSES_NUMBER = "KeyLossesNumber";
        public const string LOSSES_COUNTING = "KeyLossesCounting";

        /// <summary>
        /// Outcome codes run 0 to 3 with UNDEFINED at 0, so a zero-initialized int reads as
        /// undefined, not as a loss.
        /// </summary>
        public const int UNDEFINED = 0;
        public const int LOSE = 1;
        public const int DRAW = 2;
        public const int WIN = 3;

        // Player trophy codes for settings
        public const int TROPHY_NONE = 0;
        /// <summary>
        /// Trophy codes reuse the outcome numbers: TROPHY_NONE equals UNDEFINED (0), TROPHY_DRAW
        /// equals DRAW (2) and TROPHY_WIN equals WIN (3). 1 (LOSE) has no trophy name, so outcomes
        /// and trophy codes share one numeric scale.
        /// </summary>
        public const int TROPHY_DRAW = 2;
        public const int TROPHY_WIN = 3;

        /// <summary>
        /// Point transaction types start at 1, so 0 matches none of them.
        /// </summary>
        public const int POINT_TRANSACTION_TYPE_SINGLE_PLAYER_MATCH = 1;
        public const int POINT_TRANSACTION_TYPE_MULTIPLAYER_PLAYER_MATCH = 2;
        public const int POINT_TRANSACTION_TYPE_SHARE = 3;

        #endregion

        #region Meter

        /// <summary>
        /// Meter states run 0 to 3 with LOCKED at 0, so an unset int reads as locked.
        /// </summary>
        public const int METER_STATE_LOCKED = 0;
        public const int METER_STATE_ACTIVE = 1;
        public const int METER_STATE_HIDDEN = 2;
        public const int METER_STATE_INACTIVE = 3;

        #endregion

        #region Material view

        public const float FADE_TRANSITION_DURATION = 0.2f;
        public const float CROSSFADE_TRANSITION_DURATION = 0.3f;

        public const float AGE_CHOOSER_INTRO = 1.0f;
        public const float AGE_CHOOSER_ARROWS = 0.8f;
        public const float AGE_CHOOSER_ARROWS_DELAY = 2.5f;

        #endregion

        #region Keychain

        /// <summary>
        /// Keychain entry names. As with the settings keys, renaming a value leaves data saved
        /// under the old text behind.
        /// </summary>
        public const string KEYCHAIN_SERVICENAME = "PlayRallaraKeychain";
        public const string KEYCHAIN_USERNAME = "KeychainUsername";
        public const string KEYCHAIN_PASSWORD = "KeychainPassword";
        public const string KEYCHAIN_GAMECENTER_USERID = "KeychainGameCenterUserId";
        public const string KEYCHAIN_MS_AUTH_ID = "KeychainMSAuthId";
        public const string KEYCHAIN_MS_AUTH_TOKEN = "KeychainMSAuthToken";
        public const string KEYCHAIN_MS_AUTH_TOKEN_EXPIRY_DATE = "KeychainMSAuthTokenExpiryDate";
        public const string KEYCHAIN_APP_ID = "KeychainAppId";

        // Play live
        public const string KEYCHAIN_PLAY_LIVE_QUALIFIED = "KeychainPlayLiveQualified";

        // Obsolete
        public const string KEYCHAIN_TROPHIES = "KeychainTrophies";

        public const string KEYCHAIN_PURCHASED_METER = "KeychainPurchasedMeter";

        #endregion

        #region Material views color appearance
        /// <summary>
        /// Colors are six-digit hex RGB strings with a leading # and no alpha. COLORTEXT_COLOR and
        /// METER_GREEN_COLOR hold the same value, so changing only one makes them differ.
        /// </summary>
        public const string COLORTEXT_COLOR = "#00d9a3";
        public const string TABLE_SELECTED_COLOR = "#d9d9d9";
        public const string BOARD_DARK_SQUARE_COLOR = "#888888";
        public const string BOARD_LIGHT_SQUARE_COLOR = "#a3a3a3";
        public const string BOARD_VIEW_BACKGROUND_COLOR = "#111111";
        public const string METER_GREEN_COLOR = "#00d9a3";
        public const string METER_ORANGE_COLOR = "#ffa755";
        public const string METER_RED_COLOR = "#ff6b53";

        #endregion

        #region Material view typography

        #region Common

        /// <summary>
        /// These two names are the only values used by any font name constant in this region. Each
        /// later constant repeats one of them as a literal rather than referring to these, so a
        /// font change must be made in every place.
        /// </summary>
        public const string FONTNAME_LIGHT = "Raleway-Light";
        public const string FONTNAME_BOLD = "Raleway-ExtraBold";

        #endregion

        #region Navbar

        public const string NAVBAR_TITLE_FONTNAME = "Raleway-Light";
        public const int NAVBAR_TITLE_FONTSIZE = 16;

        #endregion

        #region Segment

        public const string SEGMENT_FONTNAME = "Raleway-Light";
        public const string SEGMENT_UNSELECTED_FONTNAME = "Raleway-Light";
        public const string SEGMENT_SELECTED_FONTNAME = "Raleway-ExtraBold";
        public const int SEGMENT_FONTSIZE = 14;

        #endregion

        #region Button
        public const string BUTTON_FONTNAME = "Raleway-ExtraBold";
        public const int BUTTON_FONTSIZE = 24;
        public const string TRANSPARENT_BUTTON_FONTNAME = "Raleway-ExtraBold";
        public const int TRANSPARENT_BUTTON_FONTSIZE = 18;
        #endregion

        #region Edit field

        public const string EDITFIELD_FONTNAME = "Raleway-Light";
        public const int EDITFIELD_FONTSIZE = 16;

        #endregion

        #region Color Text

        public const string COLORTEXT_FONTNAME = "Raleway-Light";
        public const int COLORTEXT_SMALL_FONTSIZE = 13;
        public const int COLORTEXT_LARGE_FONTSIZE = 17;

        #endregion

        #region Title Text

        public const string TITLETEXT_FONTNAME = "Raleway-ExtraBold";
        public const int TITLETEXT_FONTSIZE = 15;

        #endregion

        #region Plain Text

        public const string PLAINTEXT_FONTNAME = "Raleway-Light";
        public const int PLAINTEXT_SMALL_FONTSIZE = 15;
        public const int PLAINTEXT_LARGE_FONTSIZE = 17;

        #endregion

        #region Age chooser
        public const string AGE_FONTNAME = "Raleway-ExtraBold";
        public const int AGE_PROMPT_FONTSIZE = 12;
        public const int AGE_VALUE_FONTSIZE = 52;

        #endregion

        #region Board view

        public const string PLAYER_NAME_FONTNAME = "Raleway-Light";
        public const int PLAYER_NAME_FONTSIZE = 16;

        public const string CLOCK_FONTNAME = "Raleway-Light";
        public const int CLOCK_FONTSIZE = 12;

        #endregion

        public const float DEFAULT_LINE_SPACING = 4.0f;

        #endregion

        #region Material view common size

        public const float TEXT_FIELD_HEIGHT = 40.0f;

        public const float BUTTON_HEIGHT = 48.0f;

        #endregion

        #region Error Codes

        // For mobile Framework, each Exceptions that are thrown on Business Services must be
        // catch and store in ERRORCODE that can be used to determine which should be show on UI


        // GENERIC ERROR
        public const int ERROR_DEFAULT = -1;

        // FRAMEWORK ERROR CODE
        public const int NO_ERROR = 0;  // default behaviour
        public const int ERROR_NETWORK_FAIL = 1;

        // LOGIN ERRORS
        public const int ERROR_LOGIN_UNAUTHORIZED = 2;

        // REGISTRATION ERROR CODES 
        public const int ERROR_REGISTER_USER_PASSWORD_DOES_NOT_MEET_REQUIREMENT = 3;
        public const int ERROR_REGISTER_USER_EMAIL_EXISTS = 4;

        public const int ERROR_GAMECENTER_UNAVAILABLE = 5;
        public const int ERROR_GAMECENTER_INTERNAL_ERROR = 6;
        public const int ERROR_IN_APP_PURCHASE_PRODUCT_ALREADY_SOLD = 7;
        public const int ERROR_IN_APP_PURCHASE_PRODUCT_ALREADY_IN_KEYCHAIN = 8;
        public const int ERROR_USER_IS_NOT_LOGGED_IN = 9;
        public const int ERROR_USER_EMAIL_DOES_NOT_EXIST = 10;
        public const int ERROR_REGISTER_USER_NICKNAME_EXISTS = 11;
        public const int ERROR_GAMECENTER_BAD_REQUEST = 12;
        public const int ERROR_GAMECENTER_SERVICE_ACCESS_UNAUTHORIZED = 13;
        public const int ERROR_REGISTER_USER_NO_NICKNAME = 14;
        public const int ERROR_REGISTER_USER_NICKNAME_TOO_SHORT = 15;
        public const int ERROR_GAMECENTER_POINTRANSACTION_ALREADY_EXIST = 16;
        public const int ERROR_GAMECENTER_POINTRANSACTION_SHARED_REACHED_MAX100 = 17;
        public const int ERROR_FAILED_TO_SYNC_TO_KEYCHAIN_FROM_GAMECENTER = 18;
        public const int ERROR_GAMECENTER_PURCHASETRANSACTION_INVALIDID = 19;

        public const int ERROR_JSON_SERIALIZATION_DESERIALIZATION = 20;
        public const int ERROR_INVALID_TOKEN = 21;
        public const int ERROR_REGISTER_USER_USERNAME_EXISTS = 22;

        #endregion

        #region iPad settings

        /// <summary>
        /// IPAD_BUTTON_HEIGHT is BUTTON_HEIGHT (48) multiplied by IPAD_FACTOR (1.5), which gives
        /// 72.
        /// </summary>
        public const float IPAD_BUTTON_HEIGHT = 72.0f;

        public const float IPAD_TEXT_FIELD_SIDE_PADDING = 120.0f;

        /// <summary>
        /// A plain multiplier; applied to TEXT_FIELD_HEIGHT (40) it gives 60, which has no constant
        /// of its own here.
        /// </summary>
        public const float IPAD_FACTOR = 1.5f;

        // Font Size
        public const float IPAD_XTINY_FONTSIZE = 10.0f;
        /// <summary>
        /// iPad font sizes are floats that rise from 10 to 80, unlike the int sizes of the
        /// typography regions above.
        /// </summary>
        public const float IPAD_TINY_FONTSIZE = 14.0f;
        public const float IPAD_SMALL_FONTSIZE = 18.0f;
        public const float IPAD_NORMAL_FONTSIZE = 24.0f;
        public const float IPAD_LARGE_FONTSIZE = 30.0f;
        public const float IPAD_XLARGE_FONTSIZE = 40.0f;
        public const float IPAD_XXLARGE_FONTSIZE = 46.0f;
        public const float IPAD_HUGE_FONTSIZE = 80.0f;

        #endregion

        #region Math equation
        public const int MANA_AMOUNT_REQUIRED_TO_HIDE_MANA_LABELS = 1000000;
        #endregion

        #region LanguageOptionProvider

        public const float GLOBAL_ARROW_BTN_BOTTOM_OFFSET = 0.4f;
        public const int GLOBAL_ARROW_BUTTON_MID_OFFSET = 12;
        /// <summary>
        /// Two-letter lowercase ISO 639-1 codes; nb is the code for Norwegian Bokmål.
        /// </summary>
        public const string LANG_EN = "en";
        public const string LANG_NB = "nb";
        public const string LANG_DE = "de";
        public const string LANG_ES = "es";
        public const string LANG_FR = "fr";
        public const string LANG_IT = "it";
        public const string LANG_RU = "ru";
        public const string LANG_ZH = "zh";
        public const string LANG_PT = "pt";
        public const string YES = "optionYes";
        public const string NO = "optionNo";

        /// <summary>
        /// Nine codes, with LANG_PT placed before LANG_FR, unlike the declaration order above, so
        /// positions follow this array and not the constants. As a non-readonly static field, it
        /// can be replaced or have entries changed by any code, and every reader sees the change.
        /// </summary>
        public static string[] languageCodes = new string[] { LANG_EN, LANG_NB, LANG_DE, LANG_ES, LANG_PT, LANG_FR, LANG_IT, LANG_RU, LANG_ZH };

        #endregion

        #region AnalyticsLabels

        // User property
        public static int CURRENT_YEAR = DateTime.UtcNow.Year;
        /// <summary>
        /// Static initializers run in text order, so CURRENT_YEAR is already set when this line
        /// converts it; moving this line above it would yield "0". Both values are taken once, in
        /// UTC, when the class initializes. A process running past the year change keeps the old
        /// year, and near midnight on 31 December the UTC year can differ from the local one.
        /// </summary>
        public static string CURRENT_LIVE_CHALLENGE_YEAR = CURRENT_YEAR.ToString();

        // Analytic labels: Rallara Trainer Prompt Screen
        public const string CATEGORY_MT_PROMPT = "MTPromptScreen";
        public const string ACTION_MT_DID_SHOW = "MTDidShow";
        public const string ACTION_MT_DO_NOT_SHOW = "MTDoNotShowAgain";

        #endregion

        #region Date time

        public const long ONE_HOUR_IN_SECONDS = 3600;   // 3600 seconds = 60 * 60
        public const long ONE_DAY_IN_SECONDS = 86400;   // 86400 seconds = 60 * 60 * 24
        #endregion
    }

    /// <summary>
    /// JSON model for one owned product record: an id, the owning user's id and a product id, on
    /// top of BaseModel.
    /// </summary>
    public class InternalInventory : IXTADOR.IxneLio.Shared.Business.GameCenter.Model.BaseModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// The JSON key platformUserId maps onto the UserId property, so the JSON text and the C#
        /// code use different names for the same value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "platformUserId")]
        public string UserId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "productId")]
        public string ProductId { get; set; }
    }
}
