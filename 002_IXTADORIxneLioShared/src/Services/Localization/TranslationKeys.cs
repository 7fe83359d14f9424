/*
 * Holds the lookup keys for localized text, plus the language codes those texts are filed under,
 * as public constants on one class. Each value spells its own identifier exactly, so all values
 * are distinct, and a key reads the same in code as in any text table it has to match. The class
 * has no methods, fields or state. Callers only read the constants, and because they are const,
 * the compiler copies each string into every assembly that references it at build time. Comment
 * headings group the keys, and several groups form numbered series whose suffix digits and padding
 * are part of the key.
 */
namespace IXTADOR.IxneLio.Shared.Services.Localization
{
    /// <summary>
    /// At run time a lookup receives the quoted value, never the identifier. Renaming a constant
    /// with a refactoring tool leaves its value, and so its lookup, unchanged. Editing only the
    /// quoted string detaches the key from every text stored under the old string. Because the
    /// members are const, assemblies built against an older value keep that value until they are
    /// rebuilt. These constants can also serve as switch case labels and attribute arguments, which
    /// ordinary fields cannot.
    /// </summary>
    public class TranslationKeys
    {
        // Languages
        public const string en = "en";
        /// <summary>
        /// The language values are lowercase two-letter ISO 639-1 codes. Both "no" here and nb
        /// further down stand for Norwegian, but as strings they are unequal: a culture reported as
        /// nb does not match this entry, and the reverse holds too. An identifier named no compiles
        /// because it is not a C# keyword.
        /// </summary>
        public const string no = "no";
        public const string de = "de";
        public const string es = "es";
        public const string fr = "fr";
        public const string it = "it";
        public const string ru = "ru";
        /// <summary>
        /// None of these codes carries a script or region part. A full culture name such as zh-Hans
        /// or en-GB therefore equals none of them unless it is cut down to its language part before
        /// it is compared.
        /// </summary>
        public const string zh = "zh";

        /// <summary>
        /// The GraphicButton suffixes are not a plain count. 0 stands alone, while 1 and 2 each
        /// split into a and b, which gives five keys. A key built from a number therefore also
        /// needs the letter for 1 and 2: there is no GraphicButton1, only GraphicButton1a and
        /// GraphicButton1b.
        /// </summary>
        public const string GraphicButton0 = "GraphicButton0";
        public const string GraphicButton1a = "GraphicButton1a";
        public const string GraphicButton1b = "GraphicButton1b";
        public const string GraphicButton2a = "GraphicButton2a";
        public const string GraphicButton2b = "GraphicButton2b";
        public const string ChangePieces = "ChangePieces";
        /// <summary>
        /// The BrainPower keys in this block are separate from ChargeOrEarnBrainPower,
        /// MissingBrainPowerAmount and MissingBrainPowerAmountCharge declared near the end of the
        /// class. Searching by the shared word finds all of them, but no key is derived from
        /// another.
        /// </summary>
        public const string BrainPowerBalance = "BrainPowerBalance";
        public const string ChargeNowBrainPower = "ChargeNowBrainPower";
        public const string NotEnoughBrainPower = "NotEnoughBrainPower";
        public const string ChargeBrainPower = "ChargeBrainPower";
        /// <summary>
        /// The BoardPieces keys share a prefix and nothing else. Each one is a standalone string,
        /// and dropping or changing the prefix in a value breaks only the lookups that use that one
        /// key.
        /// </summary>
        public const string BoardPiecesOwned = "BoardPiecesOwned";
        public const string BoardPiecesUnlockFor = "BoardPiecesUnlockFor";
        public const string BoardPiecesTooExpensive = "BoardPiecesTooExpensive";
        public const string BoardPiecesUseThese = "BoardPiecesUseThese";
        public const string BoardPiecesUnlockToUse = "BoardPiecesUnlockToUse";
        public const string BoardPiecesDefaultBoard = "BoardPiecesDefaultBoard";
        public const string BoardPiecesDefaultPieceSet = "BoardPiecesDefaultPieceSet";
        public const string Store = "Store";
        /// <summary>
        /// Store, StoreCurrency, StoreValuables, StoreUpgrades and StoreVideos are independent
        /// values. StoreMerchandise, declared much further down, joins the same prefix family
        /// without being next to it.
        /// </summary>
        public const string StoreCurrency = "StoreCurrency";
        public const string BrainPower = "BrainPower";
        public const string StoreValuables = "StoreValuables";
        public const string StoreUpgrades = "StoreUpgrades";
        public const string StoreVideos = "StoreVideos";
        public const string PurchaseDetails = "PurchaseDetails";
        public const string PurchaseOwned = "PurchaseOwned";
        public const string EarnMana = "EarnMana";
        public const string Points = "Points";
        /// <summary>
        /// These unsuffixed GameOver Win, Draw and Lose Title and Text keys differ from the
        /// numbered 01 to 03 variants further down. For example, GameOverWinTitle and
        /// GameOverWinTitle01 are different strings and select different entries.
        /// </summary>
        public const string GameOverWinTitle = "GameOverWinTitle";
        public const string GameOverWinText = "GameOverWinText";
        public const string GameOverDrawTitle = "GameOverDrawTitle";
        public const string GameOverDrawText = "GameOverDrawText";
        public const string GameOverLoseTitle = "GameOverLoseTitle";
        public const string GameOverLoseText = "GameOverLoseText";

        /// <summary>
        /// These keys sit above the first heading. Neither placement nor headings mean anything to
        /// the compiler, so a key can move between groups with no effect. Only its quoted value
        /// ties it to stored text.
        /// </summary>
        public const string CurrentLiveChallenge = "CurrentLiveChallenge";
        public const string ArchivedChallenges = "ArchivedChallenges";
        public const string PreviousScores = "PreviousScores";
        public const string Gender = "Gender";
        public const string GenderHelp = "GenderHelp";
        /// <summary>
        /// GenderMale and GenderFemale are the only two Gender option keys here. A third option
        /// would need a new constant and a matching entry under that exact string.
        /// </summary>
        public const string GenderMale = "GenderMale";
        public const string GenderFemale = "GenderFemale";
        public const string RegisterInfoTitle = "RegisterInfoTitle";
        public const string JoinBannerTitle = "JoinBannerTitle";
        public const string JoinBannerText = "JoinBannerText";
        public const string SponsorAboutPage = "SponsorAboutPage";
        /// <summary>
        /// MissingCountry, MissingMonth and MissingYear share the Missing prefix with MissingEmail,
        /// MissingNickname and MissingPassword under Registration validation. They are separate
        /// keys declared in two places, so a search for the prefix finds both sets.
        /// </summary>
        public const string MissingCountry = "MissingCountry";
        public const string MissingMonth = "MissingMonth";
        public const string MissingYear = "MissingYear";
        public const string RegisterPrompt = "RegisterPrompt";
        public const string SeeRulesText = "SeeRulesText";
        public const string JoiningIsFree = "JoiningIsFree";
        public const string LiveChallengeExplained = "LiveChallengeExplained";
        public const string LiveChallengeWebsite = "LiveChallengeWebsite";
        public const string JoinNow = "JoinNow";
        public const string HaveJoined = "HaveJoined";
        public const string LiveEventsTop = "LiveEventsTop";
        /// <summary>
        /// LiveEventsTopAlpha and LiveEventsTop are two distinct keys. The longer one merely starts
        /// with the shorter, so a prefix match would catch both while an exact match picks one.
        /// </summary>
        public const string LiveEventsTopAlpha = "LiveEventsTopAlpha";
        /// <summary>
        /// SponsorAboutPageLink and SponsorAboutPage likewise differ only by a trailing word, and
        /// each selects its own entry.
        /// </summary>
        public const string SponsorAboutPageLink = "SponsorAboutPageLink";

        // Norwegian
        public const string nb = "nb";

        //Standard Buttons
        public const string buttonBack = "buttonBack";
        /// <summary>
        /// The button keys start with a lowercase letter, unlike most keys in the class. Under any
        /// case-sensitive comparison, the stored entries must use this exact casing: "ButtonBack"
        /// would not match "buttonBack".
        /// </summary>
        public const string buttonDone = "buttonDone";
        public const string buttonCancel = "buttonCancel";
        public const string buttonSave = "buttonSave";
        public const string buttonClose = "buttonClose";
        public const string buttonOk = "buttonOk";
        public const string buttonMainMenu = "buttonMainMenu";

        //Standard Strings
        public const string optionYes = "optionYes";
        /// <summary>
        /// The option keys also start lowercase. optionNo has the full value "optionNo", so it
        /// never equals the language code "no" even though both identifiers end in No.
        /// </summary>
        public const string optionNo = "optionNo";
        public const string optionOn = "optionOn";
        public const string optionOff = "optionOff";

        //Main Menu
        public const string MainMenu = "MainMenu";
        /// <summary>
        /// MainMenu here and buttonMainMenu above are two different keys, as are Options and
        /// GameOptions further down. Each can carry different text, and changing one does not
        /// affect the other.
        /// </summary>
        public const string PlayMe = "PlayMe";
        public const string AboutMe = "AboutMe";
        public const string TrainWithMe = "TrainWithMe";
        public const string SignIn = "SignIn";
        public const string GeneralSettings = "GeneralSettings";
        public const string PlayRallaraLive = "PlayRallaraLive";
        public const string Challenge = "Challenge";
        public const string PlayRallara = "PlayRallara";
        public const string Options = "Options";
        public const string Scores = "Scores";
        /// <summary>
        /// StartNewGame, PlayNewGame and PlayAgain are separate values under different headings. No
        /// key here is formed from another by a suffix or prefix rule.
        /// </summary>
        public const string StartNewGame = "StartNewGame";
        public const string ChooseDifficulty = "ChooseDifficulty";
        public const string Age = "Age";
        public const string ContinueGame = "ContinueGame";
        public const string Years = "Years";
        public const string ChallengeMe = "ChallengeMe";
        public const string ChooseMonth = "ChooseMonth";
        public const string Month = "Month";
        /// <summary>
        /// Month and Months are two keys, as are Year and Years elsewhere. Singular and plural
        /// forms are therefore stored as separate entries, and any choice between them by count
        /// happens outside this class.
        /// </summary>
        public const string Months = "Months";
        public const string RallaraAge = "RallaraAge";
        public const string RallaraMonth = "RallaraMonth";
        /// <summary>
        /// BuyMonthSelectorTitle and BuyMonthSelectorText are one of many Title and Text pairs.
        /// Each member of a pair is its own constant, so one can be renamed or removed without the
        /// other.
        /// </summary>
        public const string BuyMonthSelectorTitle = "BuyMonthSelectorTitle";
        public const string BuyMonthSelectorText = "BuyMonthSelectorText";

        //In game interface
        public const string YourTurn = "YourTurn";
        /// <summary>
        /// YourTurn, YourMove and You are three unrelated values. Sharing a leading word gives them
        /// no link at run time.
        /// </summary>
        public const string RallaraTurn = "RallaraTurn";
        public const string Actions = "Actions";
        public const string You = "You";
        public const string GameOver = "GameOver";
        public const string RallaraThinking = "RallaraThinking";
        public const string YourMove = "YourMove";
        public const string ReallyTakeBack = "ReallyTakeBack";
        public const string UndoExplanation = "UndoExplanation";
        public const string GameSaved = "GameSaved";
        public const string SavedToClipboard = "SavedToClipboard";
        public const string NoCaptured = "NoCaptured";
        public const string GameOptions = "GameOptions";
        /// <summary>
        /// Undo here is distinct from UndoExplanation above, and Resign is distinct from
        /// BubbleResign and ResignCurrentGame further down. Each resolves to its own entry.
        /// </summary>
        public const string Undo = "Undo";
        public const string Resign = "Resign";

        //In game options
        public const string Language = "Language";
        /// <summary>
        /// Most option keys pair a label with a help key, but the help key cannot always be made by
        /// appending Help to the label. SoundEffects pairs with SoundHelp, ShowLegalMoves with
        /// LegalMovesHelp, and ShowTutorial with TutorialHelp. Only Language and LanguageHelp, and
        /// ShowLastMove and ShowLastMoveHelp, follow the plain append rule.
        /// </summary>
        public const string LanguageHelp = "LanguageHelp";
        public const string SoundEffects = "SoundEffects";
        public const string SoundHelp = "SoundHelp";
        public const string ShowLegalMoves = "ShowLegalMoves";
        public const string LegalMovesHelp = "LegalMovesHelp";
        public const string ShowLastMove = "ShowLastMove";
        public const string ShowLastMoveHelp = "ShowLastMoveHelp";
        public const string Feedback = "Feedback";
        /// <summary>
        /// Privacy is a separate key from PrivacyTitle, PrivacyText and the other Privacy entries
        /// under Profile redesign. Those share its prefix but are not derived from it.
        /// </summary>
        public const string Privacy = "Privacy";
        public const string TermsConditions = "TermsConditions";
        public const string About = "About";
        public const string RulesAndRegulations = "RulesAndRegulations";
        /// <summary>
        /// RestorePurchases, OptionsRestorePurchases and NetForRestore are three distinct keys
        /// spread over different headings.
        /// </summary>
        public const string RestorePurchases = "RestorePurchases";
        public const string ShowTutorial = "ShowTutorial";
        public const string TutorialHelp = "TutorialHelp";

        //High scores
        public const string HighScores = "HighScores";
        public const string MyProfile = "MyProfile";
        public const string Statistics = "Statistics";
        public const string TopChallengers = "TopChallengers";
        public const string TopAgainstRallara = "TopAgainstRallara";
        public const string TopPlayers = "TopPlayers";
        public const string RallaraLevel = "RallaraLevel";
        public const string Champion = "Champion";
        public const string CurrentChampion = "CurrentChampion";
        /// <summary>
        /// PointsShort and Points are independent entries, so a short and a long form of the same
        /// idea are stored twice rather than computed from one another.
        /// </summary>
        public const string PointsShort = "PointsShort";
        public const string RankedNo = "RankedNo";
        public const string TotalPoints = "TotalPoints";
        public const string GamesPlayed = "GamesPlayed";
        /// <summary>
        /// WinsTiesLosses is one key, held alongside the three separate keys GamesWon, GamesTied
        /// and GamesLost. Neither form is built from the other.
        /// </summary>
        public const string WinsTiesLosses = "WinsTiesLosses";
        public const string GamesWon = "GamesWon";
        public const string GamesTied = "GamesTied";
        public const string GamesLost = "GamesLost";
        public const string OverallLeader = "OverallLeader";
        public const string OverallPlayers = "OverallPlayers";
        public const string MyStory = "MyStory";
        public const string MyTwitterFeed = "MyTwitterFeed";
        public const string NewsFeed = "NewsFeed";

        //Training
        public const string FreeTraining = "FreeTraining";
        public const string PurchasedTraining = "PurchasedTraining";
        public const string BuyTraining = "BuyTraining";
        public const string MyTools = "MyTools";

        //Sign in & Registration
        public const string Username = "Username";
        /// <summary>
        /// Login and LogInWith differ in the case of the I, as do Logout and LoggedOut against
        /// LogInRegisterFree further down. Under case-sensitive matching, each must be written
        /// exactly as declared.
        /// </summary>
        public const string Email = "Email";
        public const string EmailNotShared = "EmailNotShared";
        public const string Password = "Password";
        public const string RepeatPassword = "RepeatPassword";
        public const string Login = "Login";
        public const string ForgotPassword = "ForgotPassword";
        public const string LogInWith = "LogInWith";
        public const string RegisterFree = "RegisterFree";
        public const string Register = "Register";
        /// <summary>
        /// NoThanks has the value "NoThanks" and is unrelated to optionNo and to the language code
        /// "no".
        /// </summary>
        public const string NoThanks = "NoThanks";

        //Victory
        public const string YouWon = "YouWon";
        /// <summary>
        /// YouWon, WinTitle and WinText are independent of the unsuffixed GameOverWin keys near the
        /// top and of the numbered series below.
        /// </summary>
        public const string WinTitle = "WinTitle";
        public const string WinText = "WinText";
        public const string PlayNewGame = "PlayNewGame";
        public const string PlayAgain = "PlayAgain";
        public const string Share = "Share";
        /// <summary>
        /// The numbered win keys run 01, 02, 03: three of each kind, padded to two digits and
        /// starting at one. A number n becomes a key only when written with two digits, so 2 gives
        /// GameOverWinTitle02, while "GameOverWinTitle2" and any 00 or 04 suffix have no constant.
        /// </summary>
        public const string GameOverWinTitle01 = "GameOverWinTitle01";
        public const string GameOverWinTitle02 = "GameOverWinTitle02";
        public const string GameOverWinTitle03 = "GameOverWinTitle03";
        public const string GameOverWinText01 = "GameOverWinText01";
        public const string GameOverWinText02 = "GameOverWinText02";
        public const string GameOverWinText03 = "GameOverWinText03";

        //Defeat
        public const string YouLost = "YouLost";
        public const string LoseTitle = "LoseTitle";
        public const string LoseText = "LoseText";
        /// <summary>
        /// The LoseQuote series starts at 00 and runs to 05, which is six keys. The GameOverLose
        /// series below starts at 01, so the two need different index ranges: 0 through 5 here,
        /// against 1 through 3 there.
        /// </summary>
        public const string LoseQuote00 = "LoseQuote00";
        public const string LoseQuote01 = "LoseQuote01";
        public const string LoseQuote02 = "LoseQuote02";
        public const string LoseQuote03 = "LoseQuote03";
        public const string LoseQuote04 = "LoseQuote04";
        public const string LoseQuote05 = "LoseQuote05";

        /// <summary>
        /// Three Title keys and three Text keys share the suffixes 01 to 03, so the same two-digit
        /// suffix picks a matching title and text. For example, 03 gives GameOverLoseTitle03 and
        /// GameOverLoseText03.
        /// </summary>
        public const string GameOverLoseTitle01 = "GameOverLoseTitle01";
        public const string GameOverLoseTitle02 = "GameOverLoseTitle02";
        public const string GameOverLoseTitle03 = "GameOverLoseTitle03";
        public const string GameOverLoseText01 = "GameOverLoseText01";
        public const string GameOverLoseText02 = "GameOverLoseText02";
        public const string GameOverLoseText03 = "GameOverLoseText03";

        //Draw
        public const string Draw = "Draw";
        public const string DrawTitle = "DrawTitle";
        public const string DrawText = "DrawText";
        /// <summary>
        /// DrawQuote runs 00 to 04, which is five keys and one fewer than LoseQuote. An index of 5
        /// therefore has a LoseQuote05 but no DrawQuote05, and one range cannot serve both series.
        /// </summary>
        public const string DrawQuote00 = "DrawQuote00";
        public const string DrawQuote01 = "DrawQuote01";
        public const string DrawQuote02 = "DrawQuote02";
        public const string DrawQuote03 = "DrawQuote03";
        public const string DrawQuote04 = "DrawQuote04";

        /// <summary>
        /// The draw series mirrors the win and lose series, with three Title and three Text keys
        /// numbered 01 to 03.
        /// </summary>
        public const string GameOverDrawTitle01 = "GameOverDrawTitle01";
        public const string GameOverDrawTitle02 = "GameOverDrawTitle02";
        public const string GameOverDrawTitle03 = "GameOverDrawTitle03";
        public const string GameOverDrawText01 = "GameOverDrawText01";
        public const string GameOverDrawText02 = "GameOverDrawText02";
        public const string GameOverDrawText03 = "GameOverDrawText03";

        //Sharing
        public const string ShareWin = "ShareWin";
        /// <summary>
        /// ShareWin, ShareLose and ShareDraw use Lose. The Sharing keys under Social tweeting use
        /// Loss instead, so SharingLoss and a hypothetical SharingLose are not interchangeable.
        /// </summary>
        public const string ShareLose = "ShareLose";
        public const string ShareDraw = "ShareDraw";
        public const string TellYourFriends = "TellYourFriends";
        public const string SharePoints = "SharePoints";

        //Logged in actions
        public const string TapPhoto = "TapPhoto";
        /// <summary>
        /// NotLoggedIn and LoggedOut are two distinct keys, even though both differ from Logout
        /// only by word form.
        /// </summary>
        public const string NotLoggedIn = "NotLoggedIn";
        public const string Welcome = "Welcome";
        public const string Logout = "Logout";
        public const string RealName = "RealName";
        public const string BirthMonth = "BirthMonth";
        public const string Year = "Year";
        public const string Country = "Country";
        public const string WhyComplete = "WhyComplete";
        public const string LoggedOut = "LoggedOut";
        public const string RegisterNow = "RegisterNow";
        /// <summary>
        /// Nickname here and RealName above are separate from Username under Sign in, and from
        /// MissingNickname, NicknameInUse and NicknameNotGood under validation.
        /// </summary>
        public const string Nickname = "Nickname";
        public const string MyProfileActionSheetTitle = "MyProfileActionSheetTitle";
        /// <summary>
        /// The MyProfileActionSheet keys come in pairs: CameraButton with RetakeButton, and
        /// AlbumButton with RetakeAlbumButton. RemoveButton stands alone. Each is its own string,
        /// so picking the retake form over the first form is a choice made by callers.
        /// </summary>
        public const string MyProfileActionSheetCameraButton = "MyProfileActionSheetCameraButton";
        public const string MyProfileActionSheetRetakeButton = "MyProfileActionSheetRetakeButton";
        public const string MyProfileActionSheetAlbumButton = "MyProfileActionSheetAlbumButton";
        public const string MyProfileActionSheetRetakeAlbumButton = "MyProfileActionSheetRetakeAlbumButton";
        public const string MyProfileActionSheetRemoveButton = "MyProfileActionSheetRemoveButton";

        //Welcome
        public const string SignUpTitle = "SignUpTitle";
        /// <summary>
        /// SignUpTitle and SignUpText pair with CompleteTitle and CompleteText as two Title and
        /// Text pairs under one heading.
        /// </summary>
        public const string SignUpText = "SignUpText";
        public const string CompleteTitle = "CompleteTitle";
        public const string CompleteText = "CompleteText";

        //Rules
        public const string Rules = "Rules";

        //Buy now
        public const string BuyNow = "BuyNow";
        /// <summary>
        /// BuyNow and BuyNowFor are separate keys, so text for the plain form and the longer form
        /// lives in two entries.
        /// </summary>
        public const string BuyNowFor = "BuyNowFor";
        public const string BuyHeadline = "BuyHeadline";
        public const string PointsInfo = "PointsInfo";
        public const string Upgrade = "Upgrade";
        public const string JoinButton = "JoinButton";

        //Network errors
        public const string NetForOnline = "NetForOnline";
        /// <summary>
        /// The NetFor keys share a prefix and number thirteen, from NetForOnline to NetForSocial.
        /// None is derived from another, and the general NetworkError key under validation is
        /// outside this set.
        /// </summary>
        public const string NetForScores = "NetForScores";
        public const string NetForLogin = "NetForLogin";
        public const string NetForProfile = "NetForProfile";
        public const string NetForForgot = "NetForForgot";
        public const string NetForPurchases = "NetForPurchases";
        public const string NetForRegister = "NetForRegister";
        public const string NetForTwitter = "NetForTwitter";
        public const string NetForNews = "NetForNews";
        public const string NetForShare = "NetForShare";
        public const string NetForRestore = "NetForRestore";
        public const string NetForDownload = "NetForDownload";
        public const string NetForSocial = "NetForSocial";

        //Registration validation
        public const string MissingEmail = "MissingEmail";
        /// <summary>
        /// MissingPassword and EnterPassword are separate keys, and PasswordMismatch,
        /// PasswordNotGood and PasswordReset are each distinct again. No value is built from
        /// another.
        /// </summary>
        public const string MissingNickname = "MissingNickname";
        public const string EnterPassword = "EnterPassword";
        public const string MissingPassword = "MissingPassword";
        public const string PasswordMismatch = "PasswordMismatch";
        public const string RegistrationSuccessful = "RegistrationSuccessful";
        public const string UnauthorizedLogin = "UnauthorizedLogin";
        public const string SessionExpired = "SessionExpired";
        public const string NetworkError = "NetworkError";
        public const string UndefinedError = "UndefinedError";
        public const string InternalError = "InternalError";
        /// <summary>
        /// EmailInUse and NicknameInUse here differ from ProfileEmailInUse and ProfileNameInUse in
        /// the next group. The Profile forms also say Name where these say Nickname.
        /// </summary>
        public const string EmailInUse = "EmailInUse";
        public const string NicknameInUse = "NicknameInUse";
        public const string NicknameNotGood = "NicknameNotGood";
        public const string PasswordNotGood = "PasswordNotGood";
        public const string ServiceError = "ServiceError";
        /// <summary>
        /// PasswordReset here and ResetPassword under Options message use the same two words in
        /// opposite order. They are two different strings and select two different entries.
        /// </summary>
        public const string PasswordReset = "PasswordReset";
        public const string EmailUnknown = "EmailUnknown";
        public const string ServiceUnauthorized = "ServiceUnauthorized";

        // Update Profile validation errors and banner messages
        public const string ProfileEmailInUse = "ProfileEmailInUse";
        /// <summary>
        /// Every key in this group begins with Profile. That prefix keeps these values apart from
        /// the similarly named validation keys above, and dropping it from a value would make
        /// ProfileEmailInUse equal EmailInUse.
        /// </summary>
        public const string ProfileNameInUse = "ProfileNameInUse";
        public const string ProfileErrorSaving = "ProfileErrorSaving";
        public const string ProfileNoInternet = "ProfileNoInternet";
        public const string ProfileYearValidation = "ProfileYearValidation";
        public const string ProfileEmailValidation = "ProfileEmailValidation";
        public const string ProfileNameValidation = "ProfileNameValidation";
        public const string ProfileErrorGameCenter = "ProfileErrorGameCenter";
        public const string ProfileErrorConnection = "ProfileErrorConnection";
        public const string ProfileImageRemoved = "ProfileImageRemoved";
        public const string ProfileImageRemovedFailed = "ProfileImageRemovedFailed";

        //Options message
        public const string OptionsRestorePurchases = "OptionsRestorePurchases";
        /// <summary>
        /// DownloadInProgress and DownloadComplete are distinct from Download, DownloadTitle,
        /// DownloadText and NetForDownload elsewhere in the class.
        /// </summary>
        public const string DownloadInProgress = "DownloadInProgress";
        public const string DownloadComplete = "DownloadComplete";
        public const string ResetPassword = "ResetPassword";
        public const string ResetInfo = "ResetInfo";

        //Choose Age texts
        public const string AgeText60 = "AgeText60";
        /// <summary>
        /// The AgeText suffixes step by 6 from 60 to 96, which is seven keys, then by 12 from 108
        /// to 324, which is nineteen more, for twenty-six in all. A suffix that falls between
        /// steps, such as 102 or 114, has no constant. The digits are not padded, so 60 appears as
        /// "AgeText60" and not "AgeText060".
        /// </summary>
        public const string AgeText66 = "AgeText66";
        public const string AgeText72 = "AgeText72";
        public const string AgeText78 = "AgeText78";
        public const string AgeText84 = "AgeText84";
        public const string AgeText90 = "AgeText90";
        public const string AgeText96 = "AgeText96";
        public const string AgeText108 = "AgeText108";
        public const string AgeText120 = "AgeText120";
        public const string AgeText132 = "AgeText132";
        public const string AgeText144 = "AgeText144";
        public const string AgeText156 = "AgeText156";
        public const string AgeText168 = "AgeText168";
        public const string AgeText180 = "AgeText180";
        public const string AgeText192 = "AgeText192";
        public const string AgeText204 = "AgeText204";
        public const string AgeText216 = "AgeText216";
        public const string AgeText228 = "AgeText228";
        public const string AgeText240 = "AgeText240";
        public const string AgeText252 = "AgeText252";
        public const string AgeText264 = "AgeText264";
        public const string AgeText276 = "AgeText276";
        public const string AgeText288 = "AgeText288";
        public const string AgeText300 = "AgeText300";
        public const string AgeText312 = "AgeText312";
        public const string AgeText324 = "AgeText324";

        //Biography feed
        public const string StoryTitle00 = "StoryTitle00";
        /// <summary>
        /// The story keys come in threes, Title, Text and Icon, for each two-digit index from 00 to
        /// 17. That makes eighteen indexes and fifty-four constants. For example, index 7 gives
        /// StoryTitle07, StoryText07 and StoryIcon07, and index 18 has none.
        /// </summary>
        public const string StoryText00 = "StoryText00";
        public const string StoryIcon00 = "StoryIcon00";
        public const string StoryTitle01 = "StoryTitle01";
        public const string StoryText01 = "StoryText01";
        public const string StoryIcon01 = "StoryIcon01";
        public const string StoryTitle02 = "StoryTitle02";
        public const string StoryText02 = "StoryText02";
        public const string StoryIcon02 = "StoryIcon02";
        public const string StoryTitle03 = "StoryTitle03";
        public const string StoryText03 = "StoryText03";
        public const string StoryIcon03 = "StoryIcon03";
        public const string StoryTitle04 = "StoryTitle04";
        public const string StoryText04 = "StoryText04";
        public const string StoryIcon04 = "StoryIcon04";
        public const string StoryTitle05 = "StoryTitle05";
        public const string StoryText05 = "StoryText05";
        public const string StoryIcon05 = "StoryIcon05";
        public const string StoryTitle06 = "StoryTitle06";
        public const string StoryText06 = "StoryText06";
        public const string StoryIcon06 = "StoryIcon06";
        public const string StoryTitle07 = "StoryTitle07";
        public const string StoryText07 = "StoryText07";
        public const string StoryIcon07 = "StoryIcon07";
        public const string StoryTitle08 = "StoryTitle08";
        public const string StoryText08 = "StoryText08";
        public const string StoryIcon08 = "StoryIcon08";
        public const string StoryTitle09 = "StoryTitle09";
        public const string StoryText09 = "StoryText09";
        public const string StoryIcon09 = "StoryIcon09";
        public const string StoryTitle10 = "StoryTitle10";
        public const string StoryText10 = "StoryText10";
        public const string StoryIcon10 = "StoryIcon10";
        public const string StoryTitle11 = "StoryTitle11";
        public const string StoryText11 = "StoryText11";
        public const string StoryIcon11 = "StoryIcon11";
        public const string StoryTitle12 = "StoryTitle12";
        public const string StoryText12 = "StoryText12";
        public const string StoryIcon12 = "StoryIcon12";
        public const string StoryTitle13 = "StoryTitle13";
        public const string StoryText13 = "StoryText13";
        public const string StoryIcon13 = "StoryIcon13";
        public const string StoryTitle14 = "StoryTitle14";
        public const string StoryText14 = "StoryText14";
        public const string StoryIcon14 = "StoryIcon14";
        public const string StoryTitle15 = "StoryTitle15";
        public const string StoryText15 = "StoryText15";
        public const string StoryIcon15 = "StoryIcon15";
        public const string StoryTitle16 = "StoryTitle16";
        public const string StoryText16 = "StoryText16";
        public const string StoryIcon16 = "StoryIcon16";
        public const string StoryTitle17 = "StoryTitle17";
        public const string StoryText17 = "StoryText17";
        public const string StoryIcon17 = "StoryIcon17";

        // Months
        public const string Month01 = "Month01";
        /// <summary>
        /// The month keys run Month01 to Month12 with two-digit padding and start at one. A
        /// one-based month number maps by formatting it with two digits: 9 becomes Month09, and 12
        /// becomes Month12. There is no Month00 and no Month13.
        /// </summary>
        public const string Month02 = "Month02";
        public const string Month03 = "Month03";
        public const string Month04 = "Month04";
        public const string Month05 = "Month05";
        public const string Month06 = "Month06";
        public const string Month07 = "Month07";
        public const string Month08 = "Month08";
        public const string Month09 = "Month09";
        public const string Month10 = "Month10";
        public const string Month11 = "Month11";
        public const string Month12 = "Month12";
        public const string SelectMonth = "SelectMonth";
        /// <summary>
        /// SelectCountry, TopCountries and AllCountries sit under the Months heading but are
        /// independent of the month series. They are also separate from Country and
        /// PlayerCountryUnknown elsewhere.
        /// </summary>
        public const string SelectCountry = "SelectCountry";
        public const string TopCountries = "TopCountries";
        public const string AllCountries = "AllCountries";

        //Social tweeting
        public const string SharingWin = "SharingWin";
        /// <summary>
        /// Each result here has a plain key and a key ending in Twitter, for example SharingWin and
        /// SharingWinTwitter. That gives three pairs, and each pair member is its own entry.
        /// </summary>
        public const string SharingLoss = "SharingLoss";
        public const string SharingDraw = "SharingDraw";
        public const string SharingWinTwitter = "SharingWinTwitter";
        public const string SharingLossTwitter = "SharingLossTwitter";
        public const string SharingDrawTwitter = "SharingDrawTwitter";

        //Difficulty levels
        public const string Difficulty0 = "Difficulty0";
        /// <summary>
        /// The difficulty keys use a single unpadded digit from 0 to 3, unlike the two-digit series
        /// elsewhere, so level 2 is Difficulty2 and not Difficulty02. Each level has a matching
        /// DifficultyExplained key with the same digit.
        /// </summary>
        public const string Difficulty1 = "Difficulty1";
        public const string Difficulty2 = "Difficulty2";
        public const string Difficulty3 = "Difficulty3";
        public const string DifficultyExplained0 = "DifficultyExplained0";
        public const string DifficultyExplained1 = "DifficultyExplained1";
        public const string DifficultyExplained2 = "DifficultyExplained2";
        public const string DifficultyExplained3 = "DifficultyExplained3";
        /// <summary>
        /// Free is separate from FreeTraining, FreeTitle and FreeText, even though it is a prefix
        /// of all three.
        /// </summary>
        public const string Free = "Free";

        //Video options
        public const string VideoOptions = "VideoOptions";
        /// <summary>
        /// VideoOptions and VideoOptionsRemove are two keys, and Remove on its own is a third. Each
        /// can carry different text.
        /// </summary>
        public const string VideoOptionsRemove = "VideoOptionsRemove";
        public const string Minutes = "Minutes";
        public const string Unlock = "Unlock";
        public const string Download = "Download";
        public const string Remove = "Remove";

        //Cannot pay
        public const string CannotPay = "CannotPay";

        //Training video
        public const string UnlockTrainingTitle = "UnlockTrainingTitle";
        /// <summary>
        /// The training video group holds six Title and Text pairs: UnlockTraining, Purchased,
        /// Free, Download, RemoveTraining and Decrypting. In each pair, the Text key is the Title
        /// key with Title replaced by Text.
        /// </summary>
        public const string UnlockTrainingText = "UnlockTrainingText";
        public const string PurchasedTitle = "PurchasedTitle";
        public const string PurchasedText = "PurchasedText";
        public const string FreeTitle = "FreeTitle";
        public const string FreeText = "FreeText";
        public const string DownloadTitle = "DownloadTitle";
        public const string DownloadText = "DownloadText";
        public const string RemoveTrainingTitle = "RemoveTrainingTitle";
        public const string RemoveTrainingText = "RemoveTrainingText";
        public const string DecryptingTitle = "DecryptingTitle";
        public const string DecryptingText = "DecryptingText";

        //Opponent bubbles
        public const string BubbleTapToPlay = "BubbleTapToPlay";
        /// <summary>
        /// The Bubble keys are independent of each other. BubbleResign, BubbleWin and the
        /// draw-related Bubble keys are separate from Resign, YouWon and Draw declared elsewhere.
        /// </summary>
        public const string BubbleCheckmate = "BubbleCheckmate";
        public const string BubbleEnPassant = "BubbleEnPassant";
        public const string BubbleCastling = "BubbleCastling";
        public const string BubbleWin = "BubbleWin";
        public const string BubbleResign = "BubbleResign";
        public const string BubbleAcceptDraw = "BubbleAcceptDraw";
        public const string BubbleRejectDraw = "BubbleRejectDraw";
        public const string BubbleStalemate = "BubbleStalemate";
        public const string BubbleRule50 = "BubbleRule50";
        public const string BubbleMaterial = "BubbleMaterial";
        public const string BubbleRepetition = "BubbleRepetition";

        //Points banner
        public const string BannerPointsLater = "BannerPointsLater";
        /// <summary>
        /// This is one of two groups headed Points banner. The keys in the two groups are all
        /// different strings, so the shared heading causes no clash.
        /// </summary>
        public const string BannerJoin = "BannerJoin";
        public const string Continue = "Continue";
        public const string CalculatingPoints = "CalculatingPoints";

        //Rating banner
        public const string RatingText = "RatingText";
        /// <summary>
        /// RatingText and the Rate keys here are separate from the Rating keys under Profile -
        /// Rating. RatingText has no counterpart there.
        /// </summary>
        public const string RateNow = "RateNow";
        public const string RateLater = "RateLater";
        public const string RateNever = "RateNever";

        //Promote
        public const string PromoteTo = "PromoteTo";
        /// <summary>
        /// The four piece keys are plain words. Queen, Rook, Bishop and Knight are distinct values,
        /// and PromoteTo is its own key.
        /// </summary>
        public const string Queen = "Queen";
        public const string Rook = "Rook";
        public const string Bishop = "Bishop";
        public const string Knight = "Knight";

        //Menu names
        public const string BeginnerLessons = "BeginnerLessons";
        /// <summary>
        /// The four lesson keys share the Lessons suffix but differ in their first word, so each is
        /// a separate entry.
        /// </summary>
        public const string IntermediateLessons = "IntermediateLessons";
        public const string AdvancedLessons = "AdvancedLessons";
        public const string ExpertLessons = "ExpertLessons";

        //New version
        public const string PlayLive = "PlayLive";
        public const string PlayLiveInfo = "PlayLiveInfo";
        public const string UpgradeTitle = "UpgradeTitle";
        public const string UpgradeText = "UpgradeText";
        public const string SeeRulesTitle = "SeeRulesTitle";
        /// <summary>
        /// OLDRegisterInfoTitle and RegisterInfoTitle near the top are two live keys with different
        /// values. A lookup under either returns only that entry's text.
        /// </summary>
        public const string OLDRegisterInfoTitle = "OLDRegisterInfoTitle";
        /// <summary>
        /// UpgradeToAdfree, Upgrade, UpgradeTitle and UpgradeText are four separate keys.
        /// MeterUpgrade and LiveEventsChallengeUpgrade are two more.
        /// </summary>
        public const string UpgradeToAdfree = "UpgradeToAdfree";
        public const string BuyText = "BuyText";

        //In game
        public const string OfferDraw = "OfferDraw";
        /// <summary>
        /// OfferDraw and ExportClipboard are distinct from Draw, GameSaved and SavedToClipboard in
        /// the in-game block higher up.
        /// </summary>
        public const string ExportClipboard = "ExportClipboard";

        // Points banner
        public const string BannerPointsTitle = "BannerPointsTitle";
        /// <summary>
        /// This second Points banner group holds three Title and body pairs: BannerPoints,
        /// BannerSomePoints and BannerNoPoints, each with a matching key that adds Title. In each
        /// pair, the body key is the Title key without Title.
        /// </summary>
        public const string BannerPoints = "BannerPoints";
        public const string BannerSomePointsTitle = "BannerSomePointsTitle";
        public const string BannerSomePoints = "BannerSomePoints";
        public const string BannerNoPointsTitle = "BannerNoPointsTitle";
        public const string BannerNoPoints = "BannerNoPoints";

        //Choose Age Upgrade Text
        public const string ChooseAgeUpgradeText = "ChooseAgeUpgradeText";

        // Third party registration option
        public const string RegistrationThirdparty = "RegistrationThirdparty";

        // Replay And Share Button
        public const string ReplayAndShare = "ReplayAndShare";

        //Live events
        public const string LiveEvents = "LiveEvents";
        /// <summary>
        /// LiveEvent and LiveEvents are singular and plural forms with different values. Several
        /// longer keys begin with LiveEventsChallenge, so only an exact match separates
        /// LiveEventsChallenge from LiveEventsChallengeLogin.
        /// </summary>
        public const string LiveEvent = "LiveEvent";
        public const string LiveEventsLogin = "LiveEventsLogin";
        public const string LiveEventsCountry = "LiveEventsCountry";
        public const string LiveEventsProfile = "LiveEventsProfile";
        public const string LiveEventsDates = "LiveEventsDates";
        public const string LiveEventsStarts = "LiveEventsStarts";
        public const string LiveEventsOngoing = "LiveEventsOngoing";
        public const string LiveEventsJoined = "LiveEventsJoined";
        public const string LiveEventsNotJoined = "LiveEventsNotJoined";
        public const string LiveEventsChallenge = "LiveEventsChallenge";
        public const string LiveEventsWorldwide = "LiveEventsWorldwide";
        public const string LiveEventsRepeats = "LiveEventsRepeats";
        public const string LiveEventsChallengeLogin = "LiveEventsChallengeLogin";
        public const string LiveEventsChallengeProfile = "LiveEventsChallengeProfile";
        public const string LiveEventsChallengeUpgrade = "LiveEventsChallengeUpgrade";
        public const string LiveEventsChallengeJoined = "LiveEventsChallengeJoined";
        public const string LiveEventsChooseProduct = "LiveEventsChooseProduct";
        public const string LiveEventsCountryPrompt = "LiveEventsCountryPrompt";

        //Performance meter
        public const string MeterShow = "MeterShow";
        public const string MeterHide = "MeterHide";
        public const string MeterBuyTitle = "MeterBuyTitle";
        /// <summary>
        /// MeterBuyText1 and MeterBuyText2 are numbered from one with a single digit, while
        /// MeterComment below uses two digits. The two series follow different rules.
        /// </summary>
        public const string MeterBuyText1 = "MeterBuyText1";
        public const string MeterBuyText2 = "MeterBuyText2";
        public const string MeterAskTitle = "MeterAskTitle";
        public const string MeterAskText = "MeterAskText";
        public const string MeterAskNever = "MeterAskNever";
        public const string MeterAskOk = "MeterAskOk";
        public const string MeterAskNo = "MeterAskNo";
        public const string MeterUpgrade = "MeterUpgrade";
        public const string MeterActivate = "MeterActivate";
        public const string MeterLosing  = "MeterLosing";
        public const string MeterWinning = "MeterWinning";
        /// <summary>
        /// The MeterComment suffix has two digits: the first runs 0 to 4 and the second runs 0 to
        /// 5, which gives thirty keys. For example, first digit 2 and second digit 3 give
        /// MeterComment23. Suffixes with a second digit from 6 to 9, such as 06 or 19, have no
        /// constant.
        /// </summary>
        public const string MeterComment00 = "MeterComment00";
        public const string MeterComment01 = "MeterComment01";
        public const string MeterComment02 = "MeterComment02";
        public const string MeterComment03 = "MeterComment03";
        public const string MeterComment04 = "MeterComment04";
        public const string MeterComment05 = "MeterComment05";
        public const string MeterComment10 = "MeterComment10";
        public const string MeterComment11 = "MeterComment11";
        public const string MeterComment12 = "MeterComment12";
        public const string MeterComment13 = "MeterComment13";
        public const string MeterComment14 = "MeterComment14";
        public const string MeterComment15 = "MeterComment15";
        public const string MeterComment20 = "MeterComment20";
        public const string MeterComment21 = "MeterComment21";
        public const string MeterComment22 = "MeterComment22";
        public const string MeterComment23 = "MeterComment23";
        public const string MeterComment24 = "MeterComment24";
        public const string MeterComment25 = "MeterComment25";
        public const string MeterComment30 = "MeterComment30";
        public const string MeterComment31 = "MeterComment31";
        public const string MeterComment32 = "MeterComment32";
        public const string MeterComment33 = "MeterComment33";
        public const string MeterComment34 = "MeterComment34";
        public const string MeterComment35 = "MeterComment35";
        public const string MeterComment40 = "MeterComment40";
        public const string MeterComment41 = "MeterComment41";
        public const string MeterComment42 = "MeterComment42";
        public const string MeterComment43 = "MeterComment43";
        public const string MeterComment44 = "MeterComment44";
        public const string MeterComment45 = "MeterComment45";

        //Translations

        public const string YourProfile = "YourProfile";

        //Merchandise - Included Products
        public const string IncludedItems = "IncludedItems";

        //Merchandise - Include start training
        public const string StartTraining = "StartTraining";

        //Merchandise bundle popup & OK Button
        public const string ShopBundleTitle = "ShopBundleTitle";
        /// <summary>
        /// ShopBundleTitle and ShopBundleOkButton each have a twin ending in Trans, declared just
        /// below.
        /// </summary>
        public const string ShopBundleOkButton = "ShopBundleOkButton";

        /// <summary>
        /// The Trans keys hold values that differ from their base keys: IncludedItemsTrans is not
        /// IncludedItems. A lookup under the base key never returns the Trans entry, and the
        /// reverse holds too.
        /// </summary>
        public const string IncludedItemsTrans = "IncludedItemsTrans";
        public const string StartTrainingTrans = "StartTrainingTrans";
        public const string ShopBundleTitleTrans = "ShopBundleTitleTrans";
        public const string ShopBundleOkButtonTrans = "ShopBundleOkButtonTrans";

        //Game over Insufficient Brain Power
        public const string ChargeOrEarnBrainPower = "ChargeOrEarnBrainPower";

        //Game onboarding screen
        public const string TutorialOkButton = "TutorialOkButton";
        /// <summary>
        /// The tutorial steps run 01 to 05, each with a Name key and a Description key, which gives
        /// ten keys. TutorialOkButton and TutorialNext stand apart from the numbered steps.
        /// </summary>
        public const string TutorialNext = "TutorialNext";
        public const string Tutorial01Name = "Tutorial01Name";
        public const string Tutorial01Description = "Tutorial01Description";
        public const string Tutorial02Name = "Tutorial02Name";
        public const string Tutorial02Description = "Tutorial02Description";
        public const string Tutorial03Name = "Tutorial03Name";
        public const string Tutorial03Description = "Tutorial03Description";
        public const string Tutorial04Name = "Tutorial04Name";
        public const string Tutorial04Description = "Tutorial04Description";
        public const string Tutorial05Name = "Tutorial05Name";
        public const string Tutorial05Description = "Tutorial05Description";

        //New Store Home - Product item view
        public const string GameOverReward = "GameOverReward";
        /// <summary>
        /// GameOverReward, GetThisUpgrade and ImproveYourGame are unrelated values despite sitting
        /// under one heading.
        /// </summary>
        public const string GetThisUpgrade = "GetThisUpgrade";
        public const string ImproveYourGame = "ImproveYourGame";

        //Modal Shop Push
        public const string ModalShopInternalOk = "ModalShopInternalOk";
        /// <summary>
        /// ModalShopInternalOk and ModalShopInternalCancel are separate from the general buttonOk
        /// and buttonCancel keys. Each can carry different text.
        /// </summary>
        public const string ModalShopInternalCancel = "ModalShopInternalCancel";

        //Opponent resigns
        public const string RallaraAcceptResignation = "RallaraAcceptResignation";

        //Store indicator
        public const string SwipeForMore = "SwipeForMore";

        //Profile redesign
        public const string ProfileRating = "ProfileRating";
        /// <summary>
        /// The Privacy keys here extend the single Privacy key under In game options. PrivacyPublic
        /// and PrivacyPrivate are two distinct option keys.
        /// </summary>
        public const string PrivacyTitle = "PrivacyTitle";
        public const string PrivacyText = "PrivacyText";
        public const string PrivacyPublic = "PrivacyPublic";
        public const string PrivacyPrivate = "PrivacyPrivate";
        public const string PrivacyAlertboxTitle = "PrivacyAlertboxTitle";
        public const string PrivacyAlertboxText = "PrivacyAlertboxText";
        public const string SettingsLinkedAccountsScreen = "SettingsLinkedAccountsScreen";
        public const string SettingsLinkedAccountsText = "SettingsLinkedAccountsText";
        public const string SettingsReportABug = "SettingsReportABug";
        public const string FrequentlyAskedQuestions = "FrequentlyAskedQuestions";
        /// <summary>
        /// The four SettingsCategory keys end in Settings, Account, Support and About.
        /// SettingsCategoryAbout is distinct from the About key higher up.
        /// </summary>
        public const string SettingsCategorySettings = "SettingsCategorySettings";
        public const string SettingsCategoryAccount = "SettingsCategoryAccount";
        public const string SettingsCategorySupport = "SettingsCategorySupport";
        public const string SettingsCategoryAbout = "SettingsCategoryAbout";

        //Profile - Rating
        public const string RatingUnrated = "RatingUnrated";
        public const string RatingUnratedSubtitle = "RatingUnratedSubtitle";
        public const string RatingInfoDescription = "RatingInfoDescription";
        public const string RatingToday = "RatingToday";
        /// <summary>
        /// RatingGamedPlayedTodayZero, RatingGamedPlayedTodayOne and RatingGamedPlayedToday are
        /// three separate keys. Choosing among them by count happens outside this class, because
        /// nothing here maps a number to a key.
        /// </summary>
        public const string RatingGamedPlayedTodayZero = "RatingGamedPlayedTodayZero";
        public const string RatingGamedPlayedTodayOne = "RatingGamedPlayedTodayOne";
        public const string RatingGamedPlayedToday = "RatingGamedPlayedToday";
        public const string RatingGamesPlayed = "RatingGamesPlayed";
        public const string RatingDaysAgo = "RatingDaysAgo";
        public const string RatingComparisonPlayer = "RatingComparisonPlayer";
        /// <summary>
        /// The RatingComparison keys come in four forms, made by adding Previously, NoBirthdate, or
        /// both. RatingComparisonPreviouslyNoBirthdate has Previously before NoBirthdate, so the
        /// reverse order matches no key. RatingComparisonPlayer is a fifth, separate key.
        /// </summary>
        public const string RatingComparison = "RatingComparison";
        public const string RatingComparisonPreviously = "RatingComparisonPreviously";
        public const string RatingComparisonNoBirthdate = "RatingComparisonNoBirthdate";
        public const string RatingComparisonPreviouslyNoBirthdate = "RatingComparisonPreviouslyNoBirthdate";
        public const string RatingInfoButton = "RatingInfoButton";
        /// <summary>
        /// RatingShareButton and RatingShareMessageSubject pair with AchievementsShare and
        /// AchievementsShareMessageSubject in the next group. The two groups do not name their
        /// share keys the same way.
        /// </summary>
        public const string RatingShareButton  = "RatingShareButton";
        public const string RatingShareMessageSubject = "RatingShareMessageSubject";


        //Profile - Achievements
        public const string ProfileAchievements = "ProfileAchievements";
        public const string AchievementsRecent = "AchievementsRecent";
        /// <summary>
        /// AchievementCompleted is singular and AchievementsCompleted is plural. They are two keys,
        /// and AchievementsCompletedNumber and AchievementsCompletedByAll are two more.
        /// </summary>
        public const string AchievementCompleted = "AchievementCompleted";
        public const string AchievementsCompleted = "AchievementsCompleted";
        public const string AchievementsHeaderUnlocked = "AchievementsHeaderUnlocked";
        public const string AchievementsDetails = "AchievementsDetails";
        public const string AchievementsCompletedNumber = "AchievementsCompletedNumber";
        public const string AchievementsYourProgress = "AchievementsYourProgress";
        public const string AchievementsNoPlayers = "AchievementsNoPlayers";
        public const string AchievementsYouWereFirst = "AchievementsYouWereFirst";
        public const string AchievementsCompletedByAll = "AchievementsCompletedByAll";
        public const string AchievementsSecret = "AchievementsSecret";
        public const string AchievementsShare = "AchievementsShare";
        public const string AchievementsAvailable = "AchievementsAvailable";
        public const string AchievementsShareMessageSubject = "AchievementsShareMessageSubject";

        //Profile - Brags
        public const string ProfileOptions = "ProfileOptions";
        /// <summary>
        /// ProfileStatusPrivate and ProfileStatusBlockedButton are distinct from PrivacyPrivate and
        /// from the Block keys in the follower group.
        /// </summary>
        public const string ProfileStatusPrivate = "ProfileStatusPrivate";
        public const string ProfileStatusBlockedButton = "ProfileStatusBlockedButton";
        public const string ProfileGamesThisWeek = "ProfileGamesThisWeek";

        //Profile - Activity Feed
        public const string AcitivityFeed = "AcitivityFeed";

        //Profile - Follower enggagement
        public const string FollowerSuggestionsForYou = "FollowerSuggestionsForYou";
        /// <summary>
        /// The FollowerSuggestion keys share a prefix but are not numbered. Adding a suggestion
        /// kind means adding a new named constant and a matching entry.
        /// </summary>
        public const string FollowerSuggestionLiveChallenge = "FollowerSuggestionLiveChallenge";
        public const string FollowerSuggestionTopRated = "FollowerSuggestionTopRated";
        public const string FollowerSuggestionRallaraManager = "FollowerSuggestionRallaraManager";
        public const string FollowerSuggestionPlayRallaraTeam = "FollowerSuggestionPlayRallaraTeam";
        public const string FollowerSuggestionRallara = "FollowerSuggestionRallara";
        public const string FollowerSuggestionProfessional = "FollowerSuggestionProfessional";
        public const string FollowerSuggestionCelebrity = "FollowerSuggestionCelebrity";
        public const string FollowerSuggestionSimilarRating = "FollowerSuggestionSimilarRating";
        public const string FollowerSuggestionSimilarAge = "FollowerSuggestionSimilarAge";
        public const string FollowerSeeMoreSuggestions = "FollowerSeeMoreSuggestions";
        public const string FollowerPopularWithOthers = "FollowerPopularWithOthers";
        public const string FollowerSimilarToOthers = "FollowerSimilarToOthers";
        public const string FollowerFacebookFriends = "FollowerFacebookFriends";
        public const string FollowerFindAndInvite = "FollowerFindAndInvite";
        public const string FollowerYourFollowers = "FollowerYourFollowers";
        public const string FollowerFollowingYou = "FollowerFollowingYou";
        /// <summary>
        /// Unfollow, Block and Unblock each have their own Title, Text and Button keys, giving nine
        /// in all. Block and Unblock differ only by the Un prefix inside the name.
        /// </summary>
        public const string FollowerUnfollowPlayerTitle = "FollowerUnfollowPlayerTitle";
        public const string FollowerUnfollowPlayerText = "FollowerUnfollowPlayerText";
        public const string FollowerUnfollowPlayerButton = "FollowerUnfollowPlayerButton";
        public const string FollowerBlockPlayerTitle = "FollowerBlockPlayerTitle";
        public const string FollowerBlockPlayerText = "FollowerBlockPlayerText";
        public const string FollowerBlockPlayerButton = "FollowerBlockPlayerButton";
        public const string FollowerUnblockPlayerTitle = "FollowerUnblockPlayerTitle";
        public const string FollowerUnblockPlayerText = "FollowerUnblockPlayerText";
        public const string FollowerUnblockPlayerButton = "FollowerUnblockPlayerButton";

        /// <summary>
        /// AchievementsNoFollowers is declared among the follower keys but carries the Achievements
        /// prefix. A search by prefix finds it with the achievement keys, not here.
        /// </summary>
        public const string AchievementsNoFollowers = "AchievementsNoFollowers";

        /// <summary>
        /// The four FollowerInvite keys each end in a different channel name. SMSEmailSharingText
        /// is separate from FollowerInviteSmsEmail and spells SMS in capitals.
        /// </summary>
        public const string FollowerInviteSmsEmail = "FollowerInviteSmsEmail";
        public const string FollowerInviteFacebook = "FollowerInviteFacebook";
        public const string FollowerInviteTwitter = "FollowerInviteTwitter";
        public const string FollowerInviteGoogle = "FollowerInviteGoogle";
        public const string SMSEmailSharingText = "SMSEmailSharingText";

        // Notifications

        public const string Notifications = "Notifications";
        /// <summary>
        /// Each Notifications key begins with NotificationsPlayer followed by a different verb. The
        /// bare Notifications key is a separate entry.
        /// </summary>
        public const string NotificationsPlayerFollowingYou = "NotificationsPlayerFollowingYou";
        public const string NotificationsPlayerJoined = "NotificationsPlayerJoined";
        public const string NotificationsPlayerLiked = "NotificationsPlayerLiked";
        public const string NotificationsPlayerCommented = "NotificationsPlayerCommented";

        //Restoring purchases
        public const string ExternalPurchasesRestoredTitle = "ExternalPurchasesRestoredTitle";
        /// <summary>
        /// ExternalPurchasesRestoredTitle and ExternalPurchasesRestoredMessage pair a title with a
        /// body that ends in Message rather than Text.
        /// </summary>
        public const string ExternalPurchasesRestoredMessage = "ExternalPurchasesRestoredMessage";

        //Missing brain power amount
        public const string MissingBrainPowerAmount = "MissingBrainPowerAmount";
        /// <summary>
        /// MissingBrainPowerAmount and MissingBrainPowerAmountCharge differ only by the trailing
        /// Charge, so each needs an exact match.
        /// </summary>
        public const string MissingBrainPowerAmountCharge = "MissingBrainPowerAmountCharge";

        //Connections Screens
        public const string FollowingPlayersYourFollowing = "FollowingPlayersYourFollowing";
        /// <summary>
        /// These Connections keys differ from the Follower keys above.
        /// FollowingPlayersYourFollowing and FollowerYourFollowers are unrelated strings.
        /// </summary>
        public const string FollowersPlayersFollowingYou = "FollowersPlayersFollowingYou";
        public const string InspectPlayersFollowing = "InspectPlayersFollowing";
        public const string InspectPlayersFollowers = "InspectPlayersFollowers";

        //Merchandise
        public const string StoreMerchandise = "StoreMerchandise";
        /// <summary>
        /// StoreMerchandise and ProductMerchandiseLink are separate from the Merchandise-headed
        /// keys higher up, such as IncludedItems and ShopBundleTitle.
        /// </summary>
        public const string ProductMerchandiseLink = "ProductMerchandiseLink";

        public const string ConnectionsScreen = "ConnectionsScreen";
        /// <summary>
        /// The FollowingYou keys share a prefix with no numbering. ConnectionsScreen is separate
        /// from CommunityScreen.
        /// </summary>
        public const string FollowingYouFacebookFriends = "FollowingYouFacebookFriends";
        public const string FollowingYouFollowersAwaitingApproval = "FollowingYouFollowersAwaitingApproval";
        public const string FollowingYouPlayRallaraPlayers = "FollowingYouPlayRallaraPlayers";

        public const string SocialRequestStatus = "SocialRequestStatus";
        /// <summary>
        /// The four Social Status keys end in Request, Following, Unfollowed and Blocked.
        /// SocialBlockPlayerButton and SocialUnblockPlayerButton are distinct from the Follower
        /// Block and Unblock buttons.
        /// </summary>
        public const string SocialFollowingStatus = "SocialFollowingStatus";
        public const string SocialUnfollowedStatus = "SocialUnfollowedStatus";
        public const string SocialBlockedStatus = "SocialBlockedStatus";
        public const string SocialBlockPlayerButton = "SocialBlockPlayerButton";
        public const string SocialUnblockPlayerButton = "SocialUnblockPlayerButton";

        //Community Screen
        public const string CommunityScreen = "CommunityScreen";
        /// <summary>
        /// CommunityScreen and CommunityProfileTab are separate entries, and CommunityTutorial keys
        /// follow further down.
        /// </summary>
        public const string CommunityProfileTab = "CommunityProfileTab";

        //Player unknown nationality
        public const string PlayerCountryUnknown = "PlayerCountryUnknown";

        //No internet connection messages
        public const string NoInternetConnectionBanner = "NoInternetConnectionBanner";

        //FindAndInvite
        public const string FindAndInviteSearch = "FindAndInviteSearch";
        /// <summary>
        /// FindAndInviteSearchEmpty and FindAndInviteSearchEmptyLetters differ only by a trailing
        /// word. The two FindAndInvite keys with the extra middle word form a parallel search and
        /// empty-search pair.
        /// </summary>
        public const string FindAndInviteSearchEmpty = "FindAndInviteSearchEmpty";
        public const string FindAndInviteSearchEmptyLetters = "FindAndInviteSearchEmptyLetters";
        public const string FindAndInviteFacebookSearch = "FindAndInviteFacebookSearch";
        public const string FindAndInviteFacebookSearchEmpty = "FindAndInviteFacebookSearchEmpty";

        //Facebook Invite and Find and Invite messages
        public const string ConnectWithYourFacebookFriends = "ConnectWithYourFacebookFriends";
        /// <summary>
        /// ConnectToFacebook, InviteYourFriends, PlayingIsMoreFun and SocialInvite are independent
        /// values, as is FutureVersionText.
        /// </summary>
        public const string GetInTouchWithFacebookFriends = "GetInTouchWithFacebookFriends";
        public const string FutureVersionText = "FutureVersionText";
        public const string ConnectToFacebook = "ConnectToFacebook";
        public const string InviteYourFriends = "InviteYourFriends";
        public const string PlayingIsMoreFun = "PlayingIsMoreFun";
        public const string SocialInvite = "SocialInvite";

        //Edit profile banner
        public const string EditProfile = "EditProfile";

        //Community screen before Login or Register
        public const string LogInRegisterFree = "LogInRegisterFree";
        /// <summary>
        /// LogInRegisterFree is separate from RegisterFree under Sign in, and from JoinOurCommunity
        /// and GetYourProfile beside it.
        /// </summary>
        public const string GetYourProfile = "GetYourProfile";
        public const string JoinOurCommunity = "JoinOurCommunity";

        //Community screen tutorial
        public const string CommunityTutorialTitle01 = "CommunityTutorialTitle01";
        /// <summary>
        /// The community tutorial has one Title key, 01, but four Text keys from 01 to 04, and its
        /// only Button key is 04. Suffixes 02 to 04 therefore have no Title key, and 01 to 03 have
        /// no Button key.
        /// </summary>
        public const string CommunityTutorialText01 = "CommunityTutorialText01";
        public const string CommunityTutorialText02 = "CommunityTutorialText02";
        public const string CommunityTutorialText03 = "CommunityTutorialText03";
        public const string CommunityTutorialText04 = "CommunityTutorialText04";
        public const string CommunityTutorialButton04 = "CommunityTutorialButton04";

        //Navigation
        public const string ProfileNavigationTooDeepAlertboxTitle = "ProfileNavigationTooDeepAlertboxTitle";
        /// <summary>
        /// The two ProfileNavigationTooDeepAlertbox keys end in Title and Text.
        /// </summary>
        public const string ProfileNavigationTooDeepAlertboxText = "ProfileNavigationTooDeepAlertboxText";

        //Login expired
        public const string LoginExpireTutorialTitle = "LoginExpireTutorialTitle";
        /// <summary>
        /// LoginExpireTutorialTitle and LoginExpireTutorialText form a Title and Text pair, and
        /// their values spell Login with a lowercase i.
        /// </summary>
        public const string LoginExpireTutorialText = "LoginExpireTutorialText";

        //Achievements descriptions
        public const string AchievementDescription001 = "AchievementDescription001";
        /// <summary>
        /// AchievementDescription uses three-digit padding, from 001 to 032, which is thirty-two
        /// keys. Index 7 gives AchievementDescription007. Two-digit formatting would give "07" and
        /// match no constant, and 033 or 000 have none either.
        /// </summary>
        public const string AchievementDescription002 = "AchievementDescription002";
        public const string AchievementDescription003 = "AchievementDescription003";
        public const string AchievementDescription004 = "AchievementDescription004";
        public const string AchievementDescription005 = "AchievementDescription005";
        public const string AchievementDescription006 = "AchievementDescription006";
        public const string AchievementDescription007 = "AchievementDescription007";
        public const string AchievementDescription008 = "AchievementDescription008";
        public const string AchievementDescription009 = "AchievementDescription009";
        public const string AchievementDescription010 = "AchievementDescription010";
        public const string AchievementDescription011 = "AchievementDescription011";
        public const string AchievementDescription012 = "AchievementDescription012";
        public const string AchievementDescription013 = "AchievementDescription013";
        public const string AchievementDescription014 = "AchievementDescription014";
        public const string AchievementDescription015 = "AchievementDescription015";
        public const string AchievementDescription016 = "AchievementDescription016";
        public const string AchievementDescription017 = "AchievementDescription017";
        public const string AchievementDescription018 = "AchievementDescription018";
        public const string AchievementDescription019 = "AchievementDescription019";
        public const string AchievementDescription020 = "AchievementDescription020";
        public const string AchievementDescription021 = "AchievementDescription021";
        public const string AchievementDescription022 = "AchievementDescription022";
        public const string AchievementDescription023 = "AchievementDescription023";
        public const string AchievementDescription024 = "AchievementDescription024";
        public const string AchievementDescription025 = "AchievementDescription025";
        public const string AchievementDescription026 = "AchievementDescription026";
        public const string AchievementDescription027 = "AchievementDescription027";
        public const string AchievementDescription028 = "AchievementDescription028";
        public const string AchievementDescription029 = "AchievementDescription029";
        public const string AchievementDescription030 = "AchievementDescription030";
        public const string AchievementDescription031 = "AchievementDescription031";
        public const string AchievementDescription032 = "AchievementDescription032";

        //Activity feed
        public const string YourRatingIsNow = "YourRatingIsNow";
        /// <summary>
        /// YourRatingDecreasedTo and YourRatingIncreasedTo are separate keys, so the direction of a
        /// change picks one of two entries. YourRatingIsNow is a third.
        /// </summary>
        public const string YourRatingDecreasedTo = "YourRatingDecreasedTo";
        public const string YourRatingIncreasedTo = "YourRatingIncreasedTo";
        public const string FeedNewAchievement = "FeedNewAchievement";
        public const string FeedNewFollower = "FeedNewFollower";
        public const string FeedJustJoined = "FeedJustJoined";
        /// <summary>
        /// FeedToday, FeedYesterday, FeedThisWeek and FeedLastWeek are fixed period keys, separate
        /// from the time-unit keys below.
        /// </summary>
        public const string FeedToday = "FeedToday";
        public const string FeedYesterday = "FeedYesterday";
        public const string FeedThisWeek = "FeedThisWeek";
        public const string FeedLastWeek = "FeedLastWeek";
        public const string FeedTimeSince = "FeedTimeSince";
        /// <summary>
        /// The Feed time-unit keys run from seconds to years, seven in all, with FeedTimeSince
        /// beside them. FeedMonths and FeedYears differ from Months and Years higher up.
        /// </summary>
        public const string FeedSeconds = "FeedSeconds";
        public const string FeedMinutes = "FeedMinutes";
        public const string FeedHours = "FeedHours";
        public const string FeedDays = "FeedDays";
        public const string FeedWeeks = "FeedWeeks";
        public const string FeedMonths = "FeedMonths";
        public const string FeedYears = "FeedYears";

        //Resign Confirmation
        public const string ResignCurrentGame = "ResignCurrentGame";

        //Facebook Error
        public const string FacebookErrorAppNotFound = "FacebookErrorAppNotFound";

        // Trainer
        public const string TrainerPromptBubble = "TrainerPromptBubble";
        /// <summary>
        /// The three TrainerPrompt keys end in Bubble, Text and Download. TrainerPromptDownload is
        /// distinct from Download and DownloadText.
        /// </summary>
        public const string TrainerPromptText = "TrainerPromptText";
        public const string TrainerPromptDownload = "TrainerPromptDownload";
    }
}
