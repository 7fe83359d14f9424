#pragma warning disable 1591

namespace IXTADOR.IxneLio.Android {
	public partial class Resource {
		
		public partial class Style {
			
			public const int Achievements = 2131493288;
			
			public const int Achievements_AdImage = 2131493314;
			
			public const int Achievements_CompletedAchievementsButtonContainer = 2131493302;
			
			public const int Achievements_CompletedAchievementsButtonText = 2131493303;
			
			public const int Achievements_Details = 2131493304;
			
			public const int Achievements_Details_CompletionStatisticsTitle = 2131493312;
			
			public const int Achievements_Details_Container = 2131493305;
			
			public const int Achievements_Details_Description = 2131493308;
			
			public const int Achievements_Details_Image = 2131493306;
			
			public const int Achievements_Details_ProgresTitle = 2131493313;
			
			public const int Achievements_Details_ProgressContainer = 2131493310;
			
			public const int Achievements_Details_ProgressStatistics = 2131493309;
			
			public const int Achievements_Details_ProgressText = 2131493311;
			
			public const int Achievements_Details_Title = 2131493307;
			
			public const int Achievements_ListHeader = 2131493296;
			
			public const int Achievements_ListHeader_Container = 2131493297;
			
			public const int Achievements_ListHeader_Description = 2131493301;
			
			public const int Achievements_ListHeader_Image = 2131493298;
			
			public const int Achievements_ListHeader_Name = 2131493300;
			
			public const int Achievements_ListHeader_Title = 2131493299;
			
			public const int Achievements_ListItem = 2131493290;
			
			public const int Achievements_ListItem_Image = 2131493291;
			
			public const int Achievements_ListItem_ProgressContainer = 2131493295;
			
			public const int Achievements_ListItem_ProgressText = 2131493294;
			
			public const int Achievements_ListItem_SubTitle = 2131493293;
			
			public const int Achievements_ListItem_Title = 2131493292;
			
			public const int Achievements_ListItemContainer = 2131493289;
			
			public const int Achievements_ShareButton = 2131493315;
			
			public const int AlertDialog_AppCompat = 2131493053;
			
			public const int AlertDialog_AppCompat_Light = 2131493054;
			
			public const int Animation_AppCompat_Dialog = 2131493055;
			
			public const int Animation_AppCompat_DropDownUp = 2131493056;
			
			public const int Animation_AppCompat_Tooltip = 2131493057;
			
			public const int Animation_Design_BottomSheetDialog = 2131493255;
			
			public const int Base_AlertDialog_AppCompat = 2131493058;
			
			public const int Base_AlertDialog_AppCompat_Light = 2131493059;
			
			public const int Base_Animation_AppCompat_Dialog = 2131493060;
			
			public const int Base_Animation_AppCompat_DropDownUp = 2131493061;
			
			public const int Base_Animation_AppCompat_Tooltip = 2131493062;
			
			public const int Base_CardView = 2131492901;
			
			public const int Base_DialogWindowTitle_AppCompat = 2131493063;
			
			public const int Base_DialogWindowTitleBackground_AppCompat = 2131493064;
			
			public const int Base_TextAppearance_AppCompat = 2131492961;
			
			public const int Base_TextAppearance_AppCompat_Body1 = 2131492962;
			
			public const int Base_TextAppearance_AppCompat_Body2 = 2131492963;
			
			public const int Base_TextAppearance_AppCompat_Button = 2131492943;
			
			public const int Base_TextAppearance_AppCompat_Caption = 2131492964;
			
			public const int Base_TextAppearance_AppCompat_Display1 = 2131492965;
			
			public const int Base_TextAppearance_AppCompat_Display2 = 2131492966;
			
			public const int Base_TextAppearance_AppCompat_Display3 = 2131492967;
			
			public const int Base_TextAppearance_AppCompat_Display4 = 2131492968;
			
			public const int Base_TextAppearance_AppCompat_Headline = 2131492969;
			
			public const int Base_TextAppearance_AppCompat_Inverse = 2131492915;
			
			public const int Base_TextAppearance_AppCompat_Large = 2131492970;
			
			public const int Base_TextAppearance_AppCompat_Large_Inverse = 2131492916;
			
			public const int Base_TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131492971;
			
			public const int Base_TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131492972;
			
			public const int Base_TextAppearance_AppCompat_Medium = 2131492973;
			
			public const int Base_TextAppearance_AppCompat_Medium_Inverse = 2131492917;
			
			public const int Base_TextAppearance_AppCompat_Menu = 2131492974;
			
			public const int Base_TextAppearance_AppCompat_SearchResult = 2131493065;
			
			public const int Base_TextAppearance_AppCompat_SearchResult_Subtitle = 2131492975;
			
			public const int Base_TextAppearance_AppCompat_SearchResult_Title = 2131492976;
			
			public const int Base_TextAppearance_AppCompat_Small = 2131492977;
			
			public const int Base_TextAppearance_AppCompat_Small_Inverse = 2131492918;
			
			public const int Base_TextAppearance_AppCompat_Subhead = 2131492978;
			
			public const int Base_TextAppearance_AppCompat_Subhead_Inverse = 2131492919;
			
			public const int Base_TextAppearance_AppCompat_Title = 2131492979;
			
			public const int Base_TextAppearance_AppCompat_Title_Inverse = 2131492920;
			
			public const int Base_TextAppearance_AppCompat_Tooltip = 2131493066;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131493038;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131492980;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131492981;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Title = 2131492982;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131492983;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131492984;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionMode_Title = 2131492985;
			
			public const int Base_TextAppearance_AppCompat_Widget_Button = 2131492986;
			
			public const int Base_TextAppearance_AppCompat_Widget_Button_Borderless_Colored = 2131493045;
			
			public const int Base_TextAppearance_AppCompat_Widget_Button_Colored = 2131493046;
			
			public const int Base_TextAppearance_AppCompat_Widget_Button_Inverse = 2131493039;
			
			public const int Base_TextAppearance_AppCompat_Widget_DropDownItem = 2131493067;
			
			public const int Base_TextAppearance_AppCompat_Widget_PopupMenu_Header = 2131492987;
			
			public const int Base_TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131492988;
			
			public const int Base_TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131492989;
			
			public const int Base_TextAppearance_AppCompat_Widget_Switch = 2131492990;
			
			public const int Base_TextAppearance_AppCompat_Widget_TextView_SpinnerItem = 2131492991;
			
			public const int Base_TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131493068;
			
			public const int Base_TextAppearance_Widget_AppCompat_Toolbar_Subtitle = 2131492992;
			
			public const int Base_TextAppearance_Widget_AppCompat_Toolbar_Title = 2131492993;
			
			public const int Base_Theme_AppCompat = 2131492994;
			
			public const int Base_Theme_AppCompat_CompactMenu = 2131493069;
			
			public const int Base_Theme_AppCompat_Dialog = 2131492921;
			
			public const int Base_Theme_AppCompat_Dialog_Alert = 2131492922;
			
			public const int Base_Theme_AppCompat_Dialog_FixedSize = 2131493070;
			
			public const int Base_Theme_AppCompat_Dialog_MinWidth = 2131492923;
			
			public const int Base_Theme_AppCompat_DialogWhenLarge = 2131492905;
			
			public const int Base_Theme_AppCompat_Light = 2131492995;
			
			public const int Base_Theme_AppCompat_Light_DarkActionBar = 2131493071;
			
			public const int Base_Theme_AppCompat_Light_Dialog = 2131492924;
			
			public const int Base_Theme_AppCompat_Light_Dialog_Alert = 2131492925;
			
			public const int Base_Theme_AppCompat_Light_Dialog_FixedSize = 2131493072;
			
			public const int Base_Theme_AppCompat_Light_Dialog_MinWidth = 2131492926;
			
			public const int Base_Theme_AppCompat_Light_DialogWhenLarge = 2131492906;
			
			public const int Base_ThemeOverlay_AppCompat = 2131493073;
			
			public const int Base_ThemeOverlay_AppCompat_ActionBar = 2131493074;
			
			public const int Base_ThemeOverlay_AppCompat_Dark = 2131493075;
			
			public const int Base_ThemeOverlay_AppCompat_Dark_ActionBar = 2131493076;
			
			public const int Base_ThemeOverlay_AppCompat_Dialog = 2131492927;
			
			public const int Base_ThemeOverlay_AppCompat_Dialog_Alert = 2131492928;
			
			public const int Base_ThemeOverlay_AppCompat_Light = 2131493077;
			
			public const int Base_V11_Theme_AppCompat_Dialog = 2131492929;
			
			public const int Base_V11_Theme_AppCompat_Light_Dialog = 2131492930;
			
			public const int Base_V11_ThemeOverlay_AppCompat_Dialog = 2131492931;
			
			public const int Base_V12_Widget_AppCompat_AutoCompleteTextView = 2131492939;
			
			public const int Base_V12_Widget_AppCompat_EditText = 2131492940;
			
			public const int Base_V14_Widget_Design_AppBarLayout = 2131493256;
			
			public const int Base_V21_Theme_AppCompat = 2131492996;
			
			public const int Base_V21_Theme_AppCompat_Dialog = 2131492997;
			
			public const int Base_V21_Theme_AppCompat_Light = 2131492998;
			
			public const int Base_V21_Theme_AppCompat_Light_Dialog = 2131492999;
			
			public const int Base_V21_ThemeOverlay_AppCompat_Dialog = 2131493000;
			
			public const int Base_V21_Widget_Design_AppBarLayout = 2131493252;
			
			public const int Base_V22_Theme_AppCompat = 2131493036;
			
			public const int Base_V22_Theme_AppCompat_Light = 2131493037;
			
			public const int Base_V23_Theme_AppCompat = 2131493040;
			
			public const int Base_V23_Theme_AppCompat_Light = 2131493041;
			
			public const int Base_V26_Theme_AppCompat = 2131493049;
			
			public const int Base_V26_Theme_AppCompat_Light = 2131493050;
			
			public const int Base_V26_Widget_AppCompat_Toolbar = 2131493051;
			
			public const int Base_V26_Widget_Design_AppBarLayout = 2131493254;
			
			public const int Base_V7_Theme_AppCompat = 2131493078;
			
			public const int Base_V7_Theme_AppCompat_Dialog = 2131493079;
			
			public const int Base_V7_Theme_AppCompat_Light = 2131493080;
			
			public const int Base_V7_Theme_AppCompat_Light_Dialog = 2131493081;
			
			public const int Base_V7_ThemeOverlay_AppCompat_Dialog = 2131493082;
			
			public const int Base_V7_Widget_AppCompat_AutoCompleteTextView = 2131493083;
			
			public const int Base_V7_Widget_AppCompat_EditText = 2131493084;
			
			public const int Base_V7_Widget_AppCompat_Toolbar = 2131493085;
			
			public const int Base_Widget_AppCompat_ActionBar = 2131493086;
			
			public const int Base_Widget_AppCompat_ActionBar_Solid = 2131493087;
			
			public const int Base_Widget_AppCompat_ActionBar_TabBar = 2131493088;
			
			public const int Base_Widget_AppCompat_ActionBar_TabText = 2131493001;
			
			public const int Base_Widget_AppCompat_ActionBar_TabView = 2131493002;
			
			public const int Base_Widget_AppCompat_ActionButton = 2131493003;
			
			public const int Base_Widget_AppCompat_ActionButton_CloseMode = 2131493004;
			
			public const int Base_Widget_AppCompat_ActionButton_Overflow = 2131493005;
			
			public const int Base_Widget_AppCompat_ActionMode = 2131493089;
			
			public const int Base_Widget_AppCompat_ActivityChooserView = 2131493090;
			
			public const int Base_Widget_AppCompat_AutoCompleteTextView = 2131492941;
			
			public const int Base_Widget_AppCompat_Button = 2131493006;
			
			public const int Base_Widget_AppCompat_Button_Borderless = 2131493007;
			
			public const int Base_Widget_AppCompat_Button_Borderless_Colored = 2131493008;
			
			public const int Base_Widget_AppCompat_Button_ButtonBar_AlertDialog = 2131493091;
			
			public const int Base_Widget_AppCompat_Button_Colored = 2131493042;
			
			public const int Base_Widget_AppCompat_Button_Small = 2131493009;
			
			public const int Base_Widget_AppCompat_ButtonBar = 2131493010;
			
			public const int Base_Widget_AppCompat_ButtonBar_AlertDialog = 2131493092;
			
			public const int Base_Widget_AppCompat_CompoundButton_CheckBox = 2131493011;
			
			public const int Base_Widget_AppCompat_CompoundButton_RadioButton = 2131493012;
			
			public const int Base_Widget_AppCompat_CompoundButton_Switch = 2131493093;
			
			public const int Base_Widget_AppCompat_DrawerArrowToggle = 2131492904;
			
			public const int Base_Widget_AppCompat_DrawerArrowToggle_Common = 2131493094;
			
			public const int Base_Widget_AppCompat_DropDownItem_Spinner = 2131493013;
			
			public const int Base_Widget_AppCompat_EditText = 2131492942;
			
			public const int Base_Widget_AppCompat_ImageButton = 2131493014;
			
			public const int Base_Widget_AppCompat_Light_ActionBar = 2131493095;
			
			public const int Base_Widget_AppCompat_Light_ActionBar_Solid = 2131493096;
			
			public const int Base_Widget_AppCompat_Light_ActionBar_TabBar = 2131493097;
			
			public const int Base_Widget_AppCompat_Light_ActionBar_TabText = 2131493015;
			
			public const int Base_Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131493016;
			
			public const int Base_Widget_AppCompat_Light_ActionBar_TabView = 2131493017;
			
			public const int Base_Widget_AppCompat_Light_PopupMenu = 2131493018;
			
			public const int Base_Widget_AppCompat_Light_PopupMenu_Overflow = 2131493019;
			
			public const int Base_Widget_AppCompat_ListMenuView = 2131493098;
			
			public const int Base_Widget_AppCompat_ListPopupWindow = 2131493020;
			
			public const int Base_Widget_AppCompat_ListView = 2131493021;
			
			public const int Base_Widget_AppCompat_ListView_DropDown = 2131493022;
			
			public const int Base_Widget_AppCompat_ListView_Menu = 2131493023;
			
			public const int Base_Widget_AppCompat_PopupMenu = 2131493024;
			
			public const int Base_Widget_AppCompat_PopupMenu_Overflow = 2131493025;
			
			public const int Base_Widget_AppCompat_PopupWindow = 2131493099;
			
			public const int Base_Widget_AppCompat_ProgressBar = 2131492932;
			
			public const int Base_Widget_AppCompat_ProgressBar_Horizontal = 2131492933;
			
			public const int Base_Widget_AppCompat_RatingBar = 2131493026;
			
			public const int Base_Widget_AppCompat_RatingBar_Indicator = 2131493043;
			
			public const int Base_Widget_AppCompat_RatingBar_Small = 2131493044;
			
			public const int Base_Widget_AppCompat_SearchView = 2131493100;
			
			public const int Base_Widget_AppCompat_SearchView_ActionBar = 2131493101;
			
			public const int Base_Widget_AppCompat_SeekBar = 2131493027;
			
			public const int Base_Widget_AppCompat_SeekBar_Discrete = 2131493102;
			
			public const int Base_Widget_AppCompat_Spinner = 2131493028;
			
			public const int Base_Widget_AppCompat_Spinner_Underlined = 2131492907;
			
			public const int Base_Widget_AppCompat_TextView_SpinnerItem = 2131493029;
			
			public const int Base_Widget_AppCompat_Toolbar = 2131493052;
			
			public const int Base_Widget_AppCompat_Toolbar_Button_Navigation = 2131493030;
			
			public const int Base_Widget_Design_AppBarLayout = 2131493253;
			
			public const int Base_Widget_Design_TabLayout = 2131493257;
			
			public const int BigMenuStyle = 2131493648;
			
			public const int BottomActionButton = 2131493461;
			
			public const int ButtonSquareArrow = 2131493615;
			
			public const int ButtonSquareArrow_Turquoise = 2131493616;
			
			public const int CardView = 2131492900;
			
			public const int CardView_Dark = 2131492902;
			
			public const int CardView_Light = 2131492903;
			
			public const int ChangePieces = 2131493316;
			
			public const int ChangePieces_Banner = 2131493328;
			
			public const int ChangePieces_Banner_BrainPowerAmount = 2131493333;
			
			public const int ChangePieces_Banner_SubTitle = 2131493330;
			
			public const int ChangePieces_Banner_Title = 2131493329;
			
			public const int ChangePieces_BuyButton = 2131493332;
			
			public const int ChangePieces_ChangeButton = 2131493323;
			
			public const int ChangePieces_ChangeButton_Left = 2131493324;
			
			public const int ChangePieces_ChangeButton_Right = 2131493325;
			
			public const int ChangePieces_Container = 2131493317;
			
			public const int ChangePieces_InnerContainer = 2131493318;
			
			public const int ChangePieces_OptionContainer = 2131493320;
			
			public const int ChangePieces_OptionName = 2131493319;
			
			public const int ChangePieces_OptionName_State = 2131493321;
			
			public const int ChangePieces_OptionName_State_Owned = 2131493322;
			
			public const int ChangePieces_RowContainer = 2131493326;
			
			public const int ChangePieces_RowContainer_Last = 2131493327;
			
			public const int ChangePieces_SelectButton = 2131493331;
			
			public const int ChooseDifficulty = 2131493334;
			
			public const int ChooseDifficulty_DifficultyButton = 2131493335;
			
			public const int ChooseDifficulty_GridView = 2131493337;
			
			public const int ChooseDifficulty_TrophyIcon = 2131493336;
			
			public const int ChooseMyAge = 2131493338;
			
			public const int ChooseMyAge_Arrow = 2131493349;
			
			public const int ChooseMyAge_Arrow_Left = 2131493350;
			
			public const int ChooseMyAge_Arrow_Right = 2131493351;
			
			public const int ChooseMyAge_Description = 2131493348;
			
			public const int ChooseMyAge_HalfYearText = 2131493341;
			
			public const int ChooseMyAge_PremiumArrowImage = 2131493347;
			
			public const int ChooseMyAge_PremiumMonthSelectorNumber = 2131493345;
			
			public const int ChooseMyAge_PremiumMonthSelectorText = 2131493346;
			
			public const int ChooseMyAge_PremiumMonthsSelectorContainer = 2131493344;
			
			public const int ChooseMyAge_TrophyIcon = 2131493342;
			
			public const int ChooseMyAge_UpgradeButton = 2131493343;
			
			public const int ChooseMyAge_UpgradeNowButton = 2131493352;
			
			public const int ChooseMyAge_YearCounter = 2131493339;
			
			public const int ChooseMyAge_YearsText = 2131493340;
			
			public const int ClickableAutoScaleImage = 2131493679;
			
			public const int ClickableTextView = 2131493609;
			
			public const int ClickableTextView_RegisterRulesText = 2131493671;
			
			public const int CloudinaryImage = 2131493681;
			
			public const int CustomActionBar = 2131493640;
			
			public const int CustomActionBar_Back = 2131493642;
			
			public const int CustomActionBar_Close = 2131493646;
			
			public const int CustomActionBar_LeftActionButton = 2131493644;
			
			public const int CustomActionBar_Menu = 2131493643;
			
			public const int CustomActionBar_RightActionButton = 2131493645;
			
			public const int CustomActionBar_Title = 2131493641;
			
			public const int DialogButton = 2131493624;
			
			public const int DiamondButton = 2131493649;
			
			public const int DiamondButton_CommunityButton = 2131493651;
			
			public const int DiamondButton_Facebook = 2131493654;
			
			public const int DiamondButton_Google = 2131493655;
			
			public const int DiamondButton_HighscoresButton = 2131493650;
			
			public const int DiamondButton_SettingsButton = 2131493653;
			
			public const int DiamondButton_StoreButton = 2131493652;
			
			public const int DiamondButton_Twitter = 2131493656;
			
			public const int EditTextBackground = 2131493627;
			
			public const int EditTextCustom = 2131493610;
			
			public const int EndGame = 2131493657;
			
			public const int EndGame_AvatarContainer = 2131493662;
			
			public const int EndGame_AvatarImage = 2131493663;
			
			public const int EndGame_BigMenuStyle = 2131493661;
			
			public const int EndGame_BottomViewSubTitle = 2131493669;
			
			public const int EndGame_BottomViewTitle = 2131493668;
			
			public const int EndGame_RallaraSignature = 2131493660;
			
			public const int EndGame_QuoteImage = 2131493658;
			
			public const int EndGame_QuoteText = 2131493659;
			
			public const int EndGame_SocialsContainer = 2131493667;
			
			public const int EndGame_TopViewSubTitle = 2131493666;
			
			public const int EndGame_TopViewTitle = 2131493665;
			
			public const int EndGame_VsImage = 2131493664;
			
			public const int Event = 2131493353;
			
			public const int Event_Arrow = 2131493357;
			
			public const int Event_ItemContainer = 2131493354;
			
			public const int Event_Row = 2131493356;
			
			public const int Event_Title = 2131493355;
			
			public const int ForgotPasswordInfoText = 2131493672;
			
			public const int FormErrorImage = 2131493628;
			
			public const int Friends = 2131493361;
			
			public const int Friends_ClearButton = 2131493390;
			
			public const int Friends_FragmentContainer = 2131493363;
			
			public const int Friends_ListItem = 2131493364;
			
			public const int Friends_ListItem_Avatar = 2131493365;
			
			public const int Friends_ListItem_FacebookInviteImage = 2131493371;
			
			public const int Friends_ListItem_MessageInviteImage = 2131493370;
			
			public const int Friends_ListItem_PendingActionsButton = 2131493379;
			
			public const int Friends_ListItem_PendingActionsButton_Accept = 2131493380;
			
			public const int Friends_ListItem_PendingActionsButton_Decline = 2131493381;
			
			public const int Friends_ListItem_PendingActionsContainer = 2131493378;
			
			public const int Friends_ListItem_RightActionContainer = 2131493372;
			
			public const int Friends_ListItem_SocialButton = 2131493373;
			
			public const int Friends_ListItem_SocialButton_Blocked = 2131493374;
			
			public const int Friends_ListItem_SocialButton_Follow = 2131493376;
			
			public const int Friends_ListItem_SocialButton_Following = 2131493375;
			
			public const int Friends_ListItem_SocialButton_Requested = 2131493377;
			
			public const int Friends_ListItem_SubTitle = 2131493367;
			
			public const int Friends_ListItem_Title = 2131493366;
			
			public const int Friends_ListItem_UserImage = 2131493369;
			
			public const int Friends_ListItem_WithPaddings = 2131493368;
			
			public const int Friends_NavigateSearchButton = 2131493389;
			
			public const int Friends_SearchBoxButton = 2131493382;
			
			public const int Friends_SearchBoxButtonInputContainer = 2131493385;
			
			public const int Friends_SearchIcon = 2131493386;
			
			public const int Friends_SearchInput = 2131493387;
			
			public const int Friends_SearchInputBoxButton = 2131493383;
			
			public const int Friends_SearchInputContainer = 2131493388;
			
			public const int Friends_SearchMessageText = 2131493384;
			
			public const int Friends_TitleIndicator = 2131493362;
			
			public const int Game = 2131493402;
			
			public const int Game_ActionIcon = 2131493415;
			
			public const int Game_ActionIcon_Hint = 2131493417;
			
			public const int Game_ActionIcon_Undo = 2131493416;
			
			public const int Game_ActionIconsContainer = 2131493414;
			
			public const int Game_Avatar = 2131493403;
			
			public const int Game_Badge = 2131493418;
			
			public const int Game_EarnedPoints = 2131493409;
			
			public const int Game_GameViewContainer = 2131493410;
			
			public const int Game_HintUndoBadgeImage = 2131493420;
			
			public const int Game_HintUndoBuy = 2131493421;
			
			public const int Game_HintUndoNumberText = 2131493419;
			
			public const int Game_ItemContainer = 2131493404;
			
			public const int Game_MagnometerContainer = 2131493411;
			
			public const int Game_MagnometerLosingWining = 2131493413;
			
			public const int Game_MagnometerQuote = 2131493412;
			
			public const int Game_RallaraSays = 2131493406;
			
			public const int Game_RallaraSaysContainer = 2131493405;
			
			public const int Game_ManaAddIconContainer = 2131493425;
			
			public const int Game_ManaAddIconImage = 2131493426;
			
			public const int Game_ManaAddIconPlussText = 2131493427;
			
			public const int Game_ManaCount = 2131493422;
			
			public const int Game_ManaCounterContainer = 2131493424;
			
			public const int Game_ManaImage = 2131493423;
			
			public const int Game_Outcome = 2131493407;
			
			public const int Game_OutcomeContainer = 2131493408;
			
			public const int GameOptions = 2131493391;
			
			public const int GameOptions_Container = 2131493392;
			
			public const int GameOptions_TransparentButton = 2131493393;
			
			public const int GameOver = 2131493394;
			
			public const int GameOver_BannerContainer = 2131493401;
			
			public const int GameOver_CrownBig = 2131493399;
			
			public const int GameOver_CrownSmall = 2131493400;
			
			public const int GameOver_CrownsContainer = 2131493398;
			
			public const int GameOver_ManaEarnedText = 2131493397;
			
			public const int GameOver_ManaImage = 2131493396;
			
			public const int GameOver_RewardText = 2131493395;
			
			public const int GeneralQuote = 2131493685;
			
			public const int GlobalPaddings = 2131493612;
			
			public const int GreenText = 2131493617;
			
			public const int GroupedListView = 2131493428;
			
			public const int GroupedListView_CheckedIcon = 2131493433;
			
			public const int GroupedListView_Header = 2131493429;
			
			public const int GroupedListView_HeaderContainer = 2131493430;
			
			public const int GroupedListView_ListItemContainer = 2131493431;
			
			public const int GroupedListView_ListItemText = 2131493432;
			
			public const int HighScoresAvatarImage = 2131493456;
			
			public const int HighScoresAvatarImage_Big = 2131493457;
			
			public const int HighScoresContentContainer = 2131493460;
			
			public const int HighScoresNavigationButton = 2131493459;
			
			public const int HighScoresNavigationContainer = 2131493458;
			
			public const int HighScoresView = 2131493434;
			
			public const int HighScoresView_Banner = 2131493436;
			
			public const int HighScoresView_Container = 2131493435;
			
			public const int HighScoresView_Header = 2131493437;
			
			public const int HighScoresView_ListItem = 2131493438;
			
			public const int HighScoresView_ListItem_Arrow = 2131493451;
			
			public const int HighScoresView_ListItem_Champion = 2131493442;
			
			public const int HighScoresView_ListItem_ChampionCountry = 2131493450;
			
			public const int HighScoresView_ListItem_ChampionImage = 2131493455;
			
			public const int HighScoresView_ListItem_ChampionSubTitle = 2131493444;
			
			public const int HighScoresView_ListItem_ChampionTitle = 2131493443;
			
			public const int HighScoresView_ListItem_FirstImage = 2131493453;
			
			public const int HighScoresView_ListItem_OnlyTitle = 2131493447;
			
			public const int HighScoresView_ListItem_SecondTitle = 2131493448;
			
			public const int HighScoresView_ListItem_StatisticsImage = 2131493454;
			
			public const int HighScoresView_ListItem_SubTitle = 2131493446;
			
			public const int HighScoresView_ListItem_Title = 2131493445;
			
			public const int HighScoresView_ListItem_WithPaddings = 2131493439;
			
			public const int HighScoresView_ListItem_WithPaddings_ProgressIndicator = 2131493440;
			
			public const int HighScoresView_ListItemDetails = 2131493441;
			
			public const int HighScoresView_ListItemImage = 2131493452;
			
			public const int HighScoresView_ListItemPlace = 2131493449;
			
			public const int HomeBottomMenu = 2131493462;
			
			public const int HomeImageButton = 2131493464;
			
			public const int HomeImageButton_WrapSize = 2131493465;
			
			public const int HomeMainMenu = 2131493463;
			
			public const int JoinBanner = 2131493632;
			
			public const int JoinBanner_Button = 2131493636;
			
			public const int JoinBanner_Container = 2131493633;
			
			public const int JoinBanner_SubTitle = 2131493635;
			
			public const int JoinBanner_Title = 2131493634;
			
			public const int LiveChallenge = 2131493475;
			
			public const int LiveChallenge_CompleteStepsText = 2131493482;
			
			public const int LiveChallenge_Container = 2131493476;
			
			public const int LiveChallenge_RepeaterContainer = 2131493481;
			
			public const int LiveChallenge_RulesAndRegulations = 2131493484;
			
			public const int LiveChallenge_StaticTextContainer = 2131493480;
			
			public const int LiveChallenge_StepHeader = 2131493477;
			
			public const int LiveChallenge_StepNumber = 2131493479;
			
			public const int LiveChallenge_StepText = 2131493478;
			
			public const int LiveChallenge_Text = 2131493486;
			
			public const int LiveChallenge_Title = 2131493485;
			
			public const int LiveChallenge_WinersWillMeet = 2131493483;
			
			public const int LiveChallengeButton = 2131493466;
			
			public const int LiveEvent = 2131493467;
			
			public const int LiveEvent_BottomText = 2131493473;
			
			public const int LiveEvent_Button = 2131493474;
			
			public const int LiveEvent_Container = 2131493468;
			
			public const int LiveEvent_Header = 2131493470;
			
			public const int LiveEvent_JoinButton = 2131493472;
			
			public const int LiveEvent_Text = 2131493471;
			
			public const int LiveEvent_TopImage = 2131493469;
			
			public const int Login = 2131493487;
			
			public const int Login_ForgotPasswordButton = 2131493488;
			
			public const int Login_RegisterPromptButton = 2131493490;
			
			public const int Login_SocialButtonsContainer = 2131493489;
			
			public const int MessageBox = 2131493492;
			
			public const int MessageBoxBackground = 2131493491;
			
			public const int MessageBoxItemContainer = 2131493499;
			
			public const int MessageBoxItemContainer_NoPadding = 2131493500;
			
			public const int MessageBoxMessage = 2131493498;
			
			public const int MessageBoxOption = 2131493493;
			
			public const int MessageBoxOption_Button = 2131493495;
			
			public const int MessageBoxOption_GravityLeft = 2131493494;
			
			public const int MessageBoxTitle = 2131493496;
			
			public const int MessageBoxTitleContainer = 2131493497;
			
			public const int MessengerButton = 2131492867;
			
			public const int MessengerButton_Blue = 2131492868;
			
			public const int MessengerButton_Blue_Large = 2131492869;
			
			public const int MessengerButton_Blue_Small = 2131492870;
			
			public const int MessengerButton_White = 2131492871;
			
			public const int MessengerButton_White_Large = 2131492872;
			
			public const int MessengerButton_White_Small = 2131492873;
			
			public const int MessengerButtonText = 2131492874;
			
			public const int MessengerButtonText_Blue = 2131492875;
			
			public const int MessengerButtonText_Blue_Large = 2131492876;
			
			public const int MessengerButtonText_Blue_Small = 2131492877;
			
			public const int MessengerButtonText_White = 2131492878;
			
			public const int MessengerButtonText_White_Large = 2131492879;
			
			public const int MessengerButtonText_White_Small = 2131492880;
			
			public const int MyStatisticsView = 2131493580;
			
			public const int MyStatisticsView_Display = 2131493581;
			
			public const int MyStory = 2131493501;
			
			public const int MyStory_Item = 2131493503;
			
			public const int MyStory_Item_Container = 2131493504;
			
			public const int MyStory_Item_Image = 2131493509;
			
			public const int MyStory_Item_ImageContainer = 2131493505;
			
			public const int MyStory_Item_Text = 2131493508;
			
			public const int MyStory_Item_Title = 2131493506;
			
			public const int MyStory_Item_VerticalLine = 2131493507;
			
			public const int MyStory_ItemsContainer = 2131493502;
			
			public const int NewsFeedItem = 2131493515;
			
			public const int NewsFeedItem_Container = 2131493516;
			
			public const int NewsFeedItem_MediaImage = 2131493518;
			
			public const int NewsFeedItem_ProfileImage = 2131493517;
			
			public const int NewsFeedItem_Text = 2131493519;
			
			public const int NotificationBell = 2131493520;
			
			public const int NotificationBell_Container = 2131493521;
			
			public const int NotificationBell_Container_CommunityView = 2131493523;
			
			public const int NotificationBell_Container_HomeView = 2131493522;
			
			public const int NotificationBell_Icon = 2131493524;
			
			public const int NotificationBell_Number = 2131493525;
			
			public const int OptionsDialog = 2131493526;
			
			public const int OptionsDialog_ItemText = 2131493527;
			
			public const int PasswordFormEye = 2131493680;
			
			public const int Platform_AppCompat = 2131492934;
			
			public const int Platform_AppCompat_Light = 2131492935;
			
			public const int Platform_ThemeOverlay_AppCompat = 2131493031;
			
			public const int Platform_ThemeOverlay_AppCompat_Dark = 2131493032;
			
			public const int Platform_ThemeOverlay_AppCompat_Light = 2131493033;
			
			public const int Platform_V11_AppCompat = 2131492936;
			
			public const int Platform_V11_AppCompat_Light = 2131492937;
			
			public const int Platform_V14_AppCompat = 2131492944;
			
			public const int Platform_V14_AppCompat_Light = 2131492945;
			
			public const int Platform_V21_AppCompat = 2131493034;
			
			public const int Platform_V21_AppCompat_Light = 2131493035;
			
			public const int Platform_V25_AppCompat = 2131493047;
			
			public const int Platform_V25_AppCompat_Light = 2131493048;
			
			public const int Platform_Widget_AppCompat_Spinner = 2131492938;
			
			public const int PlayRallaraTheme = 2131493613;
			
			public const int PlayMe = 2131493528;
			
			public const int PlayMe_DiamondButton = 2131493529;
			
			public const int PlayMe_DiamondButton_JoinLiveChallengeImage = 2131493530;
			
			public const int ProductBanner = 2131493682;
			
			public const int ProductBannerName = 2131493618;
			
			public const int ProductBannerPrice = 2131493619;
			
			public const int Profile = 2131493531;
			
			public const int Profile_Avatar = 2131493533;
			
			public const int Profile_AvatarCamera = 2131493534;
			
			public const int Profile_AvatarContainer = 2131493532;
			
			public const int ProgressBar = 2131493637;
			
			public const int ProgressBar_Overlay = 2131493639;
			
			public const int ProgressBar_Spinner = 2131493638;
			
			public const int Promote = 2131493703;
			
			public const int Promote_PieceImage = 2131493704;
			
			public const int Raleway = 2131493358;
			
			public const int RalewayBold = 2131493359;
			
			public const int RalewayExtraBold = 2131493360;
			
			public const int Rating = 2131493535;
			
			public const int Rating_AgeComparision = 2131493541;
			
			public const int Rating_GamesPlayed = 2131493540;
			
			public const int Rating_ShareButton = 2131493542;
			
			public const int Rating_TodayText = 2131493537;
			
			public const int Rating_TodayValue = 2131493538;
			
			public const int Rating_TopContainer = 2131493536;
			
			public const int Rating_TrendText = 2131493539;
			
			public const int RegisterInfoText = 2131493670;
			
			public const int RtlOverlay_DialogWindowTitle_AppCompat = 2131492947;
			
			public const int RtlOverlay_Widget_AppCompat_ActionBar_TitleItem = 2131492948;
			
			public const int RtlOverlay_Widget_AppCompat_DialogTitle_Icon = 2131492949;
			
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem = 2131492950;
			
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem_InternalGroup = 2131492951;
			
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem_Text = 2131492952;
			
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown = 2131492953;
			
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Icon1 = 2131492954;
			
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Icon2 = 2131492955;
			
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Query = 2131492956;
			
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Text = 2131492957;
			
			public const int RtlOverlay_Widget_AppCompat_SearchView_MagIcon = 2131492958;
			
			public const int RtlUnderlay_Widget_AppCompat_ActionButton = 2131492959;
			
			public const int RtlUnderlay_Widget_AppCompat_ActionButton_Overflow = 2131492960;
			
			public const int ScoreButton = 2131493631;
			
			public const int SettingsView = 2131493543;
			
			public const int SettingsView_Header = 2131493544;
			
			public const int SettingsView_ListItem = 2131493545;
			
			public const int SettingsView_ListItem_Arrow = 2131493549;
			
			public const int SettingsView_ListItem_Container = 2131493546;
			
			public const int SettingsView_ListItem_Text = 2131493547;
			
			public const int SettingsView_ListItem_TextSetting = 2131493548;
			
			public const int ShareGameView = 2131493550;
			
			public const int ShareView = 2131493551;
			
			public const int ShareView_AccountText = 2131493554;
			
			public const int ShareView_From = 2131493552;
			
			public const int ShareView_FromText = 2131493553;
			
			public const int Shop = 2131493555;
			
			public const int Shop_BannerContainer = 2131493568;
			
			public const int Shop_BundledItemsGrid = 2131493559;
			
			public const int Shop_FragmentContainer = 2131493557;
			
			public const int Shop_ItemContainer = 2131493560;
			
			public const int Shop_ItemContainer_Large = 2131493561;
			
			public const int Shop_ItemName = 2131493562;
			
			public const int Shop_ItemsGrid = 2131493558;
			
			public const int Shop_ManaCount = 2131493571;
			
			public const int Shop_ManaCurrencyImage = 2131493573;
			
			public const int Shop_ManaDesc = 2131493570;
			
			public const int Shop_ManaImage = 2131493572;
			
			public const int Shop_ManaTitle = 2131493569;
			
			public const int Shop_OwnedIcon = 2131493567;
			
			public const int Shop_OwnedText = 2131493565;
			
			public const int Shop_Price = 2131493564;
			
			public const int Shop_PriceContainer = 2131493563;
			
			public const int Shop_TitleIndicator = 2131493556;
			
			public const int Shop_ViewDetailText = 2131493566;
			
			public const int StatisticsView = 2131493575;
			
			public const int StatisticsView_AchievementImage = 2131493606;
			
			public const int StatisticsView_AchievementsContainer = 2131493608;
			
			public const int StatisticsView_AchievementsText = 2131493607;
			
			public const int StatisticsView_ActionButton = 2131493605;
			
			public const int StatisticsView_Container = 2131493576;
			
			public const int StatisticsView_Display = 2131493579;
			
			public const int StatisticsView_Display_Country = 2131493584;
			
			public const int StatisticsView_Display_Name = 2131493582;
			
			public const int StatisticsView_Display_PlayingNow = 2131493583;
			
			public const int StatisticsView_EditProfile = 2131493585;
			
			public const int StatisticsView_EditProfileTapButton = 2131493586;
			
			public const int StatisticsView_InactiveSocialText = 2131493596;
			
			public const int StatisticsView_Line = 2131493592;
			
			public const int StatisticsView_Line_Draw = 2131493594;
			
			public const int StatisticsView_Line_Lose = 2131493595;
			
			public const int StatisticsView_Line_Won = 2131493593;
			
			public const int StatisticsView_MyImageContainer = 2131493577;
			
			public const int StatisticsView_PrivateContainer = 2131493602;
			
			public const int StatisticsView_PrivateDescription = 2131493604;
			
			public const int StatisticsView_PrivateIcon = 2131493603;
			
			public const int StatisticsView_SocialStatisticsContainer = 2131493597;
			
			public const int StatisticsView_SocialStatisticsDetailContainer = 2131493598;
			
			public const int StatisticsView_SocialStatisticsDetailContainer_Left = 2131493599;
			
			public const int StatisticsView_SocialStatisticsDetailContainer_Right = 2131493600;
			
			public const int StatisticsView_SocialStatisticsValue = 2131493601;
			
			public const int StatisticsView_SubTitle = 2131493589;
			
			public const int StatisticsView_Summary = 2131493590;
			
			public const int StatisticsView_SummaryText = 2131493591;
			
			public const int StatisticsView_Title = 2131493588;
			
			public const int StatisticsView_UserImage = 2131493587;
			
			public const int StatisticsView_UserImageContainer = 2131493578;
			
			public const int TextAllCaps = 2131493614;
			
			public const int TextAppearance_AppCompat = 2131493103;
			
			public const int TextAppearance_AppCompat_Body1 = 2131493104;
			
			public const int TextAppearance_AppCompat_Body2 = 2131493105;
			
			public const int TextAppearance_AppCompat_Button = 2131493106;
			
			public const int TextAppearance_AppCompat_Caption = 2131493107;
			
			public const int TextAppearance_AppCompat_Display1 = 2131493108;
			
			public const int TextAppearance_AppCompat_Display2 = 2131493109;
			
			public const int TextAppearance_AppCompat_Display3 = 2131493110;
			
			public const int TextAppearance_AppCompat_Display4 = 2131493111;
			
			public const int TextAppearance_AppCompat_Headline = 2131493112;
			
			public const int TextAppearance_AppCompat_Inverse = 2131493113;
			
			public const int TextAppearance_AppCompat_Large = 2131493114;
			
			public const int TextAppearance_AppCompat_Large_Inverse = 2131493115;
			
			public const int TextAppearance_AppCompat_Light_SearchResult_Subtitle = 2131493116;
			
			public const int TextAppearance_AppCompat_Light_SearchResult_Title = 2131493117;
			
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131493118;
			
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131493119;
			
			public const int TextAppearance_AppCompat_Medium = 2131493120;
			
			public const int TextAppearance_AppCompat_Medium_Inverse = 2131493121;
			
			public const int TextAppearance_AppCompat_Menu = 2131493122;
			
			public const int TextAppearance_AppCompat_SearchResult_Subtitle = 2131493123;
			
			public const int TextAppearance_AppCompat_SearchResult_Title = 2131493124;
			
			public const int TextAppearance_AppCompat_Small = 2131493125;
			
			public const int TextAppearance_AppCompat_Small_Inverse = 2131493126;
			
			public const int TextAppearance_AppCompat_Subhead = 2131493127;
			
			public const int TextAppearance_AppCompat_Subhead_Inverse = 2131493128;
			
			public const int TextAppearance_AppCompat_Title = 2131493129;
			
			public const int TextAppearance_AppCompat_Title_Inverse = 2131493130;
			
			public const int TextAppearance_AppCompat_Tooltip = 2131492946;
			
			public const int TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131493131;
			
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131493132;
			
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131493133;
			
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title = 2131493134;
			
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131493135;
			
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131493136;
			
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse = 2131493137;
			
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title = 2131493138;
			
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse = 2131493139;
			
			public const int TextAppearance_AppCompat_Widget_Button = 2131493140;
			
			public const int TextAppearance_AppCompat_Widget_Button_Borderless_Colored = 2131493141;
			
			public const int TextAppearance_AppCompat_Widget_Button_Colored = 2131493142;
			
			public const int TextAppearance_AppCompat_Widget_Button_Inverse = 2131493143;
			
			public const int TextAppearance_AppCompat_Widget_DropDownItem = 2131493144;
			
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Header = 2131493145;
			
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131493146;
			
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131493147;
			
			public const int TextAppearance_AppCompat_Widget_Switch = 2131493148;
			
			public const int TextAppearance_AppCompat_Widget_TextView_SpinnerItem = 2131493149;
			
			public const int TextAppearance_Compat_Notification = 2131493281;
			
			public const int TextAppearance_Compat_Notification_Info = 2131493282;
			
			public const int TextAppearance_Compat_Notification_Info_Media = 2131493246;
			
			public const int TextAppearance_Compat_Notification_Line2 = 2131493287;
			
			public const int TextAppearance_Compat_Notification_Line2_Media = 2131493250;
			
			public const int TextAppearance_Compat_Notification_Media = 2131493247;
			
			public const int TextAppearance_Compat_Notification_Time = 2131493283;
			
			public const int TextAppearance_Compat_Notification_Time_Media = 2131493248;
			
			public const int TextAppearance_Compat_Notification_Title = 2131493284;
			
			public const int TextAppearance_Compat_Notification_Title_Media = 2131493249;
			
			public const int TextAppearance_Design_CollapsingToolbar_Expanded = 2131493258;
			
			public const int TextAppearance_Design_Counter = 2131493259;
			
			public const int TextAppearance_Design_Counter_Overflow = 2131493260;
			
			public const int TextAppearance_Design_Error = 2131493261;
			
			public const int TextAppearance_Design_Hint = 2131493262;
			
			public const int TextAppearance_Design_Snackbar_Message = 2131493263;
			
			public const int TextAppearance_Design_Tab = 2131493264;
			
			public const int TextAppearance_MediaRouter_PrimaryText = 2131492889;
			
			public const int TextAppearance_MediaRouter_SecondaryText = 2131492890;
			
			public const int TextAppearance_MediaRouter_Title = 2131492891;
			
			public const int TextAppearance_TabPageIndicator = 2131493678;
			
			public const int TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131493150;
			
			public const int TextAppearance_Widget_AppCompat_Toolbar_Subtitle = 2131493151;
			
			public const int TextAppearance_Widget_AppCompat_Toolbar_Title = 2131493152;
			
			public const int TextViewCustom = 2131493611;
			
			public const int TextViewLikeEditText = 2131493622;
			
			public const int TextViewLikeEditTextArrow = 2131493626;
			
			public const int Theme_AppCompat = 2131493153;
			
			public const int Theme_AppCompat_CompactMenu = 2131493154;
			
			public const int Theme_AppCompat_DayNight = 2131492908;
			
			public const int Theme_AppCompat_DayNight_DarkActionBar = 2131492909;
			
			public const int Theme_AppCompat_DayNight_Dialog = 2131492910;
			
			public const int Theme_AppCompat_DayNight_Dialog_Alert = 2131492911;
			
			public const int Theme_AppCompat_DayNight_Dialog_MinWidth = 2131492912;
			
			public const int Theme_AppCompat_DayNight_DialogWhenLarge = 2131492913;
			
			public const int Theme_AppCompat_DayNight_NoActionBar = 2131492914;
			
			public const int Theme_AppCompat_Dialog = 2131493155;
			
			public const int Theme_AppCompat_Dialog_Alert = 2131493156;
			
			public const int Theme_AppCompat_Dialog_MinWidth = 2131493157;
			
			public const int Theme_AppCompat_DialogWhenLarge = 2131493158;
			
			public const int Theme_AppCompat_Light = 2131493159;
			
			public const int Theme_AppCompat_Light_DarkActionBar = 2131493160;
			
			public const int Theme_AppCompat_Light_Dialog = 2131493161;
			
			public const int Theme_AppCompat_Light_Dialog_Alert = 2131493162;
			
			public const int Theme_AppCompat_Light_Dialog_MinWidth = 2131493163;
			
			public const int Theme_AppCompat_Light_DialogWhenLarge = 2131493164;
			
			public const int Theme_AppCompat_Light_NoActionBar = 2131493165;
			
			public const int Theme_AppCompat_NoActionBar = 2131493166;
			
			public const int Theme_Design = 2131493265;
			
			public const int Theme_Design_BottomSheetDialog = 2131493266;
			
			public const int Theme_Design_Light = 2131493267;
			
			public const int Theme_Design_Light_BottomSheetDialog = 2131493268;
			
			public const int Theme_Design_Light_NoActionBar = 2131493269;
			
			public const int Theme_Design_NoActionBar = 2131493270;
			
			public const int Theme_IAPTheme = 2131492864;
			
			public const int Theme_MediaRouter = 2131492892;
			
			public const int Theme_MediaRouter_Light = 2131492893;
			
			public const int Theme_MediaRouter_Light_DarkControlPanel = 2131492894;
			
			public const int Theme_MediaRouter_LightControlPanel = 2131492895;
			
			public const int Theme_PageIndicatorDefaults = 2131493673;
			
			public const int Theme_Splash = 2131493574;
			
			public const int ThemeOverlay_AppCompat = 2131493167;
			
			public const int ThemeOverlay_AppCompat_ActionBar = 2131493168;
			
			public const int ThemeOverlay_AppCompat_Dark = 2131493169;
			
			public const int ThemeOverlay_AppCompat_Dark_ActionBar = 2131493170;
			
			public const int ThemeOverlay_AppCompat_Dialog = 2131493171;
			
			public const int ThemeOverlay_AppCompat_Dialog_Alert = 2131493172;
			
			public const int ThemeOverlay_AppCompat_Light = 2131493173;
			
			public const int ThemeOverlay_MediaRouter_Dark = 2131492896;
			
			public const int ThemeOverlay_MediaRouter_Light = 2131492897;
			
			public const int Training = 2131493692;
			
			public const int Training_Banner_Button = 2131493698;
			
			public const int Training_ListItem = 2131493693;
			
			public const int Training_ListItem_Free = 2131493697;
			
			public const int Training_ListItem_SubTitle = 2131493695;
			
			public const int Training_ListItem_Time = 2131493696;
			
			public const int Training_ListItem_Title = 2131493694;
			
			public const int Training_TrainingAvatar = 2131493702;
			
			public const int Training_TrainingDetailsContainer = 2131493700;
			
			public const int Training_TrainingDetailsTextContainer = 2131493701;
			
			public const int Training_VideoContainer = 2131493699;
			
			public const int TrainingsListView = 2131493686;
			
			public const int TrainingsListView_Header = 2131493687;
			
			public const int TrainingsListView_ListItem = 2131493688;
			
			public const int TrainingsListView_ListItem_Container = 2131493689;
			
			public const int TrainingsListView_ListItem_Text = 2131493690;
			
			public const int TrainingsListView_ListItem_Text_Setting = 2131493691;
			
			public const int TransparentArrowButton = 2131493629;
			
			public const int TransparentArrowButtonLast = 2131493630;
			
			public const int TransparentButton = 2131493620;
			
			public const int TransparentNoBackgroundButton = 2131493621;
			
			public const int TransparentNoBackgroundButton_Small = 2131493623;
			
			public const int TwitterFeedHeader = 2131493510;
			
			public const int TwitterFeedHeaderImage = 2131493511;
			
			public const int TwitterFeedHeaderText = 2131493512;
			
			public const int TwitterFeedHeaderText_Name = 2131493513;
			
			public const int TwitterFeedHeaderText_Tag = 2131493514;
			
			public const int Upgrade = 2131493705;
			
			public const int Upgrade_Container = 2131493706;
			
			public const int Upgrade_Included = 2131493708;
			
			public const int Upgrade_Text = 2131493709;
			
			public const int Upgrade_Title = 2131493707;
			
			public const int Upgrade_UpgradeButton = 2131493710;
			
			public const int ValidatedDialogButton = 2131493625;
			
			public const int ValidatedEditText = 2131493647;
			
			public const int WhatsNew = 2131493711;
			
			public const int WhatsNew_Background = 2131493712;
			
			public const int WhatsNew_Button = 2131493725;
			
			public const int WhatsNew_Close = 2131493721;
			
			public const int WhatsNew_DescriptionText = 2131493719;
			
			public const int WhatsNew_DescriptionText_Privacy = 2131493720;
			
			public const int WhatsNew_DialogContainer = 2131493714;
			
			public const int WhatsNew_DialogContainer_CenterInParent = 2131493715;
			
			public const int WhatsNew_DialogContainer_Socials = 2131493733;
			
			public const int WhatsNew_DialogContainerBody = 2131493716;
			
			public const int WhatsNew_DialogContainerBody_WithoutCloseButton = 2131493717;
			
			public const int WhatsNew_HeaderText = 2131493718;
			
			public const int WhatsNew_HighLitedBackground = 2131493713;
			
			public const int WhatsNew_Image = 2131493722;
			
			public const int WhatsNew_Image_JALNETRO = 2131493724;
			
			public const int WhatsNew_Image_Hints = 2131493728;
			
			public const int WhatsNew_Image_Magnometer = 2131493729;
			
			public const int WhatsNew_Image_Product = 2131493732;
			
			public const int WhatsNew_Image_Settings = 2131493731;
			
			public const int WhatsNew_Image_Socials = 2131493730;
			
			public const int WhatsNew_Image_Undo = 2131493727;
			
			public const int WhatsNew_Image_WhatsNew = 2131493723;
			
			public const int WhatsNew_ManaBackground = 2131493726;
			
			public const int Widget = 2131493674;
			
			public const int Widget_AppCompat_ActionBar = 2131493174;
			
			public const int Widget_AppCompat_ActionBar_Solid = 2131493175;
			
			public const int Widget_AppCompat_ActionBar_TabBar = 2131493176;
			
			public const int Widget_AppCompat_ActionBar_TabText = 2131493177;
			
			public const int Widget_AppCompat_ActionBar_TabView = 2131493178;
			
			public const int Widget_AppCompat_ActionButton = 2131493179;
			
			public const int Widget_AppCompat_ActionButton_CloseMode = 2131493180;
			
			public const int Widget_AppCompat_ActionButton_Overflow = 2131493181;
			
			public const int Widget_AppCompat_ActionMode = 2131493182;
			
			public const int Widget_AppCompat_ActivityChooserView = 2131493183;
			
			public const int Widget_AppCompat_AutoCompleteTextView = 2131493184;
			
			public const int Widget_AppCompat_Button = 2131493185;
			
			public const int Widget_AppCompat_Button_Borderless = 2131493186;
			
			public const int Widget_AppCompat_Button_Borderless_Colored = 2131493187;
			
			public const int Widget_AppCompat_Button_ButtonBar_AlertDialog = 2131493188;
			
			public const int Widget_AppCompat_Button_Colored = 2131493189;
			
			public const int Widget_AppCompat_Button_Small = 2131493190;
			
			public const int Widget_AppCompat_ButtonBar = 2131493191;
			
			public const int Widget_AppCompat_ButtonBar_AlertDialog = 2131493192;
			
			public const int Widget_AppCompat_CompoundButton_CheckBox = 2131493193;
			
			public const int Widget_AppCompat_CompoundButton_RadioButton = 2131493194;
			
			public const int Widget_AppCompat_CompoundButton_Switch = 2131493195;
			
			public const int Widget_AppCompat_DrawerArrowToggle = 2131493196;
			
			public const int Widget_AppCompat_DropDownItem_Spinner = 2131493197;
			
			public const int Widget_AppCompat_EditText = 2131493198;
			
			public const int Widget_AppCompat_ImageButton = 2131493199;
			
			public const int Widget_AppCompat_Light_ActionBar = 2131493200;
			
			public const int Widget_AppCompat_Light_ActionBar_Solid = 2131493201;
			
			public const int Widget_AppCompat_Light_ActionBar_Solid_Inverse = 2131493202;
			
			public const int Widget_AppCompat_Light_ActionBar_TabBar = 2131493203;
			
			public const int Widget_AppCompat_Light_ActionBar_TabBar_Inverse = 2131493204;
			
			public const int Widget_AppCompat_Light_ActionBar_TabText = 2131493205;
			
			public const int Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131493206;
			
			public const int Widget_AppCompat_Light_ActionBar_TabView = 2131493207;
			
			public const int Widget_AppCompat_Light_ActionBar_TabView_Inverse = 2131493208;
			
			public const int Widget_AppCompat_Light_ActionButton = 2131493209;
			
			public const int Widget_AppCompat_Light_ActionButton_CloseMode = 2131493210;
			
			public const int Widget_AppCompat_Light_ActionButton_Overflow = 2131493211;
			
			public const int Widget_AppCompat_Light_ActionMode_Inverse = 2131493212;
			
			public const int Widget_AppCompat_Light_ActivityChooserView = 2131493213;
			
			public const int Widget_AppCompat_Light_AutoCompleteTextView = 2131493214;
			
			public const int Widget_AppCompat_Light_DropDownItem_Spinner = 2131493215;
			
			public const int Widget_AppCompat_Light_ListPopupWindow = 2131493216;
			
			public const int Widget_AppCompat_Light_ListView_DropDown = 2131493217;
			
			public const int Widget_AppCompat_Light_PopupMenu = 2131493218;
			
			public const int Widget_AppCompat_Light_PopupMenu_Overflow = 2131493219;
			
			public const int Widget_AppCompat_Light_SearchView = 2131493220;
			
			public const int Widget_AppCompat_Light_Spinner_DropDown_ActionBar = 2131493221;
			
			public const int Widget_AppCompat_ListMenuView = 2131493222;
			
			public const int Widget_AppCompat_ListPopupWindow = 2131493223;
			
			public const int Widget_AppCompat_ListView = 2131493224;
			
			public const int Widget_AppCompat_ListView_DropDown = 2131493225;
			
			public const int Widget_AppCompat_ListView_Menu = 2131493226;
			
			public const int Widget_AppCompat_PopupMenu = 2131493227;
			
			public const int Widget_AppCompat_PopupMenu_Overflow = 2131493228;
			
			public const int Widget_AppCompat_PopupWindow = 2131493229;
			
			public const int Widget_AppCompat_ProgressBar = 2131493230;
			
			public const int Widget_AppCompat_ProgressBar_Horizontal = 2131493231;
			
			public const int Widget_AppCompat_RatingBar = 2131493232;
			
			public const int Widget_AppCompat_RatingBar_Indicator = 2131493233;
			
			public const int Widget_AppCompat_RatingBar_Small = 2131493234;
			
			public const int Widget_AppCompat_SearchView = 2131493235;
			
			public const int Widget_AppCompat_SearchView_ActionBar = 2131493236;
			
			public const int Widget_AppCompat_SeekBar = 2131493237;
			
			public const int Widget_AppCompat_SeekBar_Discrete = 2131493238;
			
			public const int Widget_AppCompat_Spinner = 2131493239;
			
			public const int Widget_AppCompat_Spinner_DropDown = 2131493240;
			
			public const int Widget_AppCompat_Spinner_DropDown_ActionBar = 2131493241;
			
			public const int Widget_AppCompat_Spinner_Underlined = 2131493242;
			
			public const int Widget_AppCompat_TextView_SpinnerItem = 2131493243;
			
			public const int Widget_AppCompat_Toolbar = 2131493244;
			
			public const int Widget_AppCompat_Toolbar_Button_Navigation = 2131493245;
			
			public const int Widget_Compat_NotificationActionContainer = 2131493285;
			
			public const int Widget_Compat_NotificationActionText = 2131493286;
			
			public const int Widget_Design_AppBarLayout = 2131493271;
			
			public const int Widget_Design_BottomNavigationView = 2131493272;
			
			public const int Widget_Design_BottomSheet_Modal = 2131493273;
			
			public const int Widget_Design_CollapsingToolbar = 2131493274;
			
			public const int Widget_Design_CoordinatorLayout = 2131493275;
			
			public const int Widget_Design_FloatingActionButton = 2131493276;
			
			public const int Widget_Design_NavigationView = 2131493277;
			
			public const int Widget_Design_ScrimInsetsFrameLayout = 2131493278;
			
			public const int Widget_Design_Snackbar = 2131493279;
			
			public const int Widget_Design_TabLayout = 2131493251;
			
			public const int Widget_Design_TextInputLayout = 2131493280;
			
			public const int Widget_MediaRouter_Light_MediaRouteButton = 2131492898;
			
			public const int Widget_MediaRouter_MediaRouteButton = 2131492899;
			
			public const int Widget_TabPageIndicator = 2131493676;
			
			public const int Widget_TabPageIndicator_Text = 2131493677;
			
			public const int Widget_TitlePageIndicator = 2131493675;
			
			public const int ZenroLio = 2131493683;
			
			public const int ZenroLio_HomeScreenBanner = 2131493684;
			
			public const int com_facebook_activity_theme = 2131492884;
			
			public const int com_facebook_auth_dialog = 2131492885;
			
			public const int com_facebook_auth_dialog_instructions_textview = 2131492886;
			
			public const int com_facebook_button = 2131492887;
			
			public const int com_facebook_button_like = 2131492888;
			
			public const int com_facebook_button_send = 2131492865;
			
			public const int com_facebook_button_share = 2131492866;
			
			public const int com_facebook_loginview_default_style = 2131492881;
			
			public const int com_facebook_loginview_silver_style = 2131492882;
			
			public const int tooltip_bubble_text = 2131492883;
		}
	}
}
#pragma warning restore 1591
