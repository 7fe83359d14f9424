#pragma warning disable 1591

#region Designer generated code

namespace IXTADOR.IxneLio.Android {
	
	
	public partial class Resource {
		
		public partial class Drawable {
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public const int ALT = 2131624011;
			
			public const int CTRL = 2131624012;
			
			public const int FUNCTION = 2131624013;
			
			public const int META = 2131624014;
			
			public const int MvxBindingTagUnique = 2131623965;
			
			public const int PlayMeView_background = 2131624331;
			
			public const int SHIFT = 2131624015;
			
			public const int SYM = 2131624016;
			
			public const int ShopManaDesc = 2131624390;
			
			public const int ShopManaImage = 2131624125;
			
			public const int ShopManaTitle = 2131624389;
			
			public const int achievement_details = 2131624105;
			
			public const int achievements_list = 2131624109;
			
			public const int action0 = 2131624313;
			
			public const int action_bar = 2131624083;
			
			public const int action_bar_activity_content = 2131623937;
			
			public const int action_bar_container = 2131624082;
			
			public const int action_bar_root = 2131624078;
			
			public const int action_bar_spinner = 2131623938;
			
			public const int action_bar_subtitle = 2131624050;
			
			public const int action_bar_title = 2131624049;
			
			public const int action_container = 2131624310;
			
			public const int action_context_bar = 2131624084;
			
			public const int action_divider = 2131624317;
			
			public const int action_image = 2131624311;
			
			public const int action_menu_divider = 2131623939;
			
			public const int action_menu_presenter = 2131623940;
			
			public const int action_mode_bar = 2131624080;
			
			public const int action_mode_bar_stub = 2131624079;
			
			public const int action_mode_close_button = 2131624051;
			
			public const int action_text = 2131624312;
			
			public const int actions = 2131624325;
			
			public const int activity_chooser_view_content = 2131624052;
			
			public const int add = 2131624000;
			
			public const int adjust_height = 2131623966;
			
			public const int adjust_width = 2131623967;
			
			public const int alertTitle = 2131624071;
			
			public const int all = 2131624037;
			
			public const int always = 2131624017;
			
			public const int am_about_me_view = 2131624101;
			
			public const int async = 2131624041;
			
			public const int auto = 2131623972;
			
			public const int automatic = 2131623975;
			
			public const int beginning = 2131624008;
			
			public const int biv_highScores_player = 2131624196;
			
			public const int biv_highScores_subTitle = 2131624198;
			
			public const int biv_highScores_title = 2131624197;
			
			public const int biv_imageButton_decline = 2131624200;
			
			public const int blocking = 2131624042;
			
			public const int boardPreview = 2131624123;
			
			public const int boardView = 2131624227;
			
			public const int bottom = 2131623986;
			
			public const int bottom_content = 2131624104;
			
			public const int box_count = 2131623984;
			
			public const int btn_aboutMe_myStory = 2131624102;
			
			public const int btn_achievement_share = 2131624106;
			
			public const int btn_alertView_ok = 2131624113;
			
			public const int btn_am_back = 2131624099;
			
			public const int btn_archiveStatistics_back = 2131624115;
			
			public const int btn_banner_achievement_share = 2131624107;
			
			public const int btn_chooseMyAge_play = 2131624135;
			
			public const int btn_dontAsk = 2131624269;
			
			public const int btn_download = 2131624270;
			
			public const int btn_drawView_actionbar_mainMenu = 2131624171;
			
			public const int btn_drawView_playNewGame = 2131624175;
			
			public const int btn_drawView_replay = 2131624176;
			
			public const int btn_eventList_back = 2131624177;
			
			public const int btn_friendsOptionsDialog_close = 2131624199;
			
			public const int btn_gameOptionsDialog_changePieces = 2131624208;
			
			public const int btn_gameOptionsDialog_close = 2131624207;
			
			public const int btn_gameOptionsDialog_coordinates = 2131624209;
			
			public const int btn_gameOptionsDialog_export = 2131624210;
			
			public const int btn_gameOptionsDialog_offerDraw = 2131624212;
			
			public const int btn_gameOptionsDialog_resign = 2131624211;
			
			public const int btn_goSponsorsPage = 2131624103;
			
			public const int btn_highScoresPlayersList_close = 2131624232;
			
			public const int btn_homeView_aboutMe = 2131624238;
			
			public const int btn_homeView_challenges = 2131624234;
			
			public const int btn_homeView_highScores = 2131624241;
			
			public const int btn_homeView_login = 2131624243;
			
			public const int btn_homeView_playMe = 2131624237;
			
			public const int btn_homeView_settings = 2131624240;
			
			public const int btn_homeView_store = 2131624242;
			
			public const int btn_homeView_trainWithMe = 2131624239;
			
			public const int btn_joinLiveChallenge_close = 2131624244;
			
			public const int btn_joinZenroLio_close = 2131624248;
			
			public const int btn_join_view = 2131624230;
			
			public const int btn_login_back = 2131624178;
			
			public const int btn_login_forgotPassword = 2131624257;
			
			public const int btn_login_loginBasic = 2131624256;
			
			public const int btn_login_loginFacebook = 2131624258;
			
			public const int btn_login_register = 2131624259;
			
			public const int btn_login_thanksBack = 2131624260;
			
			public const int btn_loose_backToMenu = 2131624261;
			
			public const int btn_loose_playNew = 2131624262;
			
			public const int btn_loose_shareWin = 2131624263;
			
			public const int btn_playMe_back = 2131624213;
			
			public const int btn_playMe_chooseMyAge = 2131624333;
			
			public const int btn_playMe_continueGame = 2131624334;
			
			public const int btn_playMe_joinLiveChallenge = 2131624332;
			
			public const int btn_playMe_startNew = 2131624335;
			
			public const int btn_price = 2131624388;
			
			public const int btn_register_back = 2131624341;
			
			public const int btn_register_proceed = 2131624345;
			
			public const int btn_register_submit = 2131624353;
			
			public const int btn_share_facebook = 2131624382;
			
			public const int btn_share_send = 2131624384;
			
			public const int btn_share_twitter = 2131624383;
			
			public const int btn_singleSelect_cancel = 2131624391;
			
			public const int btn_singleSelect_save = 2131624392;
			
			public const int btn_upgrade = 2131624124;
			
			public const int btn_upgradeVersion_back = 2131624110;
			
			public const int btn_upgradeVersion_upgrade = 2131624112;
			
			public const int btn_userProfile_back = 2131624401;
			
			public const int btn_userProfile_save = 2131624402;
			
			public const int btn_userStatus_continue = 2131624108;
			
			public const int btn_videoOptionsDialog_close = 2131624407;
			
			public const int btn_video_download = 2131624154;
			
			public const int btn_video_play = 2131624156;
			
			public const int btn_win_mainMenu = 2131624378;
			
			public const int btn_win_playNew = 2131624411;
			
			public const int btn_win_replay = 2131624410;
			
			public const int btn_wq_join = 2131624249;
			
			public const int button = 2131623985;
			
			public const int buttonPanel = 2131624058;
			
			public const int button_open_friends_search = 2131624203;
			
			public const int cancel_action = 2131624314;
			
			public const int cancel_button = 2131624141;
			
			public const int center = 2131623989;
			
			public const int center_horizontal = 2131624027;
			
			public const int center_vertical = 2131624028;
			
			public const int checkbox = 2131624074;
			
			public const int chronometer = 2131624321;
			
			public const int clip_horizontal = 2131624033;
			
			public const int clip_vertical = 2131624034;
			
			public const int collapseActionView = 2131624018;
			
			public const int com_facebook_body_frame = 2131624145;
			
			public const int com_facebook_button_xout = 2131624147;
			
			public const int com_facebook_device_auth_instructions = 2131624140;
			
			public const int com_facebook_fragment_container = 2131624137;
			
			public const int com_facebook_login_fragment_progress_bar = 2131624142;
			
			public const int com_facebook_smart_instructions_0 = 2131624143;
			
			public const int com_facebook_smart_instructions_or = 2131624144;
			
			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131624149;
			
			public const int com_facebook_tooltip_bubble_view_text_body = 2131624148;
			
			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131624146;
			
			public const int confirmation_code = 2131624138;
			
			public const int container = 2131624159;
			
			public const int contentPanel = 2131624061;
			
			public const int coordinator = 2131624160;
			
			public const int custom = 2131624068;
			
			public const int customPanel = 2131624067;
			
			public const int custom_action_bar = 2131624222;
			
			public const int custom_video_player = 2131624153;
			
			public const int dark = 2131623973;
			
			public const int decor_content_parent = 2131624081;
			
			public const int default_activity_button = 2131624055;
			
			public const int design_bottom_sheet = 2131624162;
			
			public const int design_menu_item_action_area = 2131624169;
			
			public const int design_menu_item_action_area_stub = 2131624168;
			
			public const int design_menu_item_text = 2131624167;
			
			public const int design_navigation_view = 2131624166;
			
			public const int dialog_accept_button = 2131624121;
			
			public const int dialog_body = 2131624120;
			
			public const int dialog_cancel_button = 2131624122;
			
			public const int disableHome = 2131623994;
			
			public const int display_always = 2131623976;
			
			public const int edit_query = 2131624085;
			
			public const int end = 2131624009;
			
			public const int end_padder = 2131624327;
			
			public const int enterAlways = 2131624022;
			
			public const int enterAlwaysCollapsed = 2131624023;
			
			public const int et_register_confirmPassword = 2131624352;
			
			public const int et_register_email = 2131624347;
			
			public const int et_register_nick = 2131624348;
			
			public const int et_register_password = 2131624349;
			
			public const int et_register_year = 2131624342;
			
			public const int et_settings_back = 2131624354;
			
			public const int et_userProfile_email = 2131624403;
			
			public const int et_userProfile_nick = 2131624404;
			
			public const int et_userProfile_year = 2131624406;
			
			public const int exitUntilCollapsed = 2131624024;
			
			public const int expand_activities_button = 2131624053;
			
			public const int expanded_menu = 2131624073;
			
			public const int ffwd = 2131624278;
			
			public const int fill = 2131624035;
			
			public const int fill_horizontal = 2131624036;
			
			public const int fill_vertical = 2131624029;
			
			public const int @fixed = 2131624039;
			
			public const int forever = 2131624043;
			
			public const int forgot_password_email_text = 2131624179;
			
			public const int fragmentHost = 2131624274;
			
			public const int friends_followers_list = 2131624201;
			
			public const int friends_following_list = 2131624202;
			
			public const int game_action_buttons_container = 2131624188;
			
			public const int game_fake_draw_btn = 2131624225;
			
			public const int game_fake_lose_btn = 2131624224;
			
			public const int game_fake_win_btn = 2131624223;
			
			public const int game_footer_fragment_host = 2131624228;
			
			public const int game_header_fragment_host = 2131624226;
			
			public const int game_status_container_host = 2131624194;
			
			public const int game_status_container_scroll = 2131624193;
			
			public const int ghost_view = 2131623946;
			
			public const int highscores_listview = 2131624233;
			
			public const int hint_badge = 2131624190;
			
			public const int home = 2131623941;
			
			public const int homeAsUp = 2131623995;
			
			public const int horizontal = 2131624045;
			
			public const int icon = 2131624057;
			
			public const int icon_group = 2131624326;
			
			public const int icon_only = 2131623969;
			
			public const int id_chooseMyAge_next = 2131624133;
			
			public const int id_chooseMyAge_previous = 2131624132;
			
			public const int ifRoom = 2131624019;
			
			public const int image = 2131624054;
			
			public const int img_rallara_trainer_banner = 2131624236;
			
			public const int img_test = 2131624387;
			
			public const int indicator = 2131624150;
			
			public const int info = 2131624322;
			
			public const int inline = 2131623987;
			
			public const int invite_list = 2131624204;
			
			public const int italic = 2131624044;
			
			public const int item_touch_helper_previous_elevation = 2131623936;
			
			public const int iv_chooseMyAge_selectAgeBurger = 2131624127;
			
			public const int iv_chooseMyAge_upgrade = 2131624134;
			
			public const int iv_password_eye = 2131624350;
			
			public const int iv_wq_banner = 2131624235;
			
			public const int large = 2131623978;
			
			public const int largeLabel = 2131624158;
			
			public const int layout_top_banner = 2131624381;
			
			public const int left = 2131623990;
			
			public const int light = 2131623974;
			
			public const int line1 = 2131623959;
			
			public const int line3 = 2131623960;
			
			public const int linear_draw = 2131624117;
			
			public const int linear_lose = 2131624118;
			
			public const int linear_won = 2131624116;
			
			public const int listMode = 2131623992;
			
			public const int list_item = 2131624056;
			
			public const int live_event_open_website_button = 2131624252;
			
			public const int live_event_opt_in = 2131624251;
			
			public const int live_event_select_product = 2131624250;
			
			public const int ll_notifications_emailNotifications = 2131624329;
			
			public const int ll_notifications_pushNotifications = 2131624328;
			
			public const int ll_settings_aboutApp = 2131624374;
			
			public const int ll_settings_black_moves_first = 2131624365;
			
			public const int ll_settings_frequentlyAskedQuestions = 2131624372;
			
			public const int ll_settings_logout = 2131624370;
			
			public const int ll_settings_myProfile = 2131624367;
			
			public const int ll_settings_notifications = 2131624368;
			
			public const int ll_settings_privacy = 2131624377;
			
			public const int ll_settings_purchases = 2131624369;
			
			public const int ll_settings_rules = 2131624375;
			
			public const int ll_settings_selctSounds = 2131624357;
			
			public const int ll_settings_selectLanguage = 2131624355;
			
			public const int ll_settings_selectLastMoves = 2131624361;
			
			public const int ll_settings_selectLegalMoves = 2131624359;
			
			public const int ll_settings_selectWizard = 2131624363;
			
			public const int ll_settings_sendFeedback = 2131624373;
			
			public const int ll_settings_terms = 2131624376;
			
			public const int login_password = 2131624255;
			
			public const int login_root_view = 2131624253;
			
			public const int login_username = 2131624254;
			
			public const int losing_winning_container = 2131624182;
			
			public const int lu_level_upgrade_view = 2131624111;
			
			public const int mad_btn_back = 2131624264;
			
			public const int magnometer = 2131624180;
			
			public const int magnometer_bubble = 2131624186;
			
			public const int magnometer_container = 2131624181;
			
			public const int magnometer_needle = 2131624187;
			
			public const int magnometer_quote = 2131624185;
			
			public const int magnometer_quote_and_needle_container = 2131624183;
			
			public const int magnometer_quote_container = 2131624184;
			
			public const int rallara_bubble = 2131624192;
			
			public const int rallara_status_wrapper = 2131624191;
			
			public const int mana_animated_image = 2131624221;
			
			public const int mana_reward_layout = 2131624220;
			
			public const int masked = 2131624413;
			
			public const int media_actions = 2131624316;
			
			public const int mediacontroller_progress = 2131624281;
			
			public const int message = 2131624393;
			
			public const int messenger_send_button = 2131624283;
			
			public const int middle = 2131624010;
			
			public const int mini = 2131624038;
			
			public const int mr_art = 2131624296;
			
			public const int mr_chooser_list = 2131624285;
			
			public const int mr_chooser_route_desc = 2131624288;
			
			public const int mr_chooser_route_icon = 2131624286;
			
			public const int mr_chooser_route_name = 2131624287;
			
			public const int mr_chooser_title = 2131624284;
			
			public const int mr_close = 2131624293;
			
			public const int mr_control_divider = 2131624299;
			
			public const int mr_control_playback_ctrl = 2131624305;
			
			public const int mr_control_subtitle = 2131624308;
			
			public const int mr_control_title = 2131624307;
			
			public const int mr_control_title_container = 2131624306;
			
			public const int mr_custom_control = 2131624294;
			
			public const int mr_default_control = 2131624295;
			
			public const int mr_dialog_area = 2131624290;
			
			public const int mr_expandable_area = 2131624289;
			
			public const int mr_group_expand_collapse = 2131624309;
			
			public const int mr_media_main_control = 2131624297;
			
			public const int mr_name = 2131624292;
			
			public const int mr_playback_control = 2131624298;
			
			public const int mr_title_bar = 2131624291;
			
			public const int mr_volume_control = 2131624300;
			
			public const int mr_volume_group_list = 2131624301;
			
			public const int mr_volume_item_icon = 2131624303;
			
			public const int mr_volume_slider = 2131624304;
			
			public const int mt_icon = 2131624273;
			
			public const int mt_prompt_container = 2131624265;
			
			public const int multiply = 2131624001;
			
			public const int navigation_frame = 2131624098;
			
			public const int navigation_header_container = 2131624165;
			
			public const int needle = 2131624267;
			
			public const int never = 2131624020;
			
			public const int never_display = 2131623977;
			
			public const int next = 2131624279;
			
			public const int none = 2131623968;
			
			public const int normal = 2131623979;
			
			public const int notification_background = 2131624324;
			
			public const int notification_main_column = 2131624319;
			
			public const int notification_main_column_container = 2131624318;
			
			public const int open_graph = 2131623981;
			
			public const int page = 2131623982;
			
			public const int parallax = 2131624031;
			
			public const int parentPanel = 2131624060;
			
			public const int parent_matrix = 2131623947;
			
			public const int pause = 2131624277;
			
			public const int pin = 2131624032;
			
			public const int prev = 2131624275;
			
			public const int product_banner_name = 2131624336;
			
			public const int product_banner_price = 2131624337;
			
			public const int product_banner_price_overlay = 2131624338;
			
			public const int product_banner_view = 2131624174;
			
			public const int progressBar = 2131624155;
			
			public const int progress_bar = 2131624139;
			
			public const int progress_circular = 2131623942;
			
			public const int progress_horizontal = 2131623943;
			
			public const int quote = 2131624266;
			
			public const int quoteImage = 2131624268;
			
			public const int radio = 2131624076;
			
			public const int rating_crown1 = 2131624215;
			
			public const int rating_crown2 = 2131624217;
			
			public const int rating_crown3 = 2131624219;
			
			public const int rating_details_container = 2131624339;
			
			public const int rating_empty_crown1 = 2131624214;
			
			public const int rating_empty_crown2 = 2131624216;
			
			public const int rating_empty_crown3 = 2131624218;
			
			public const int rew = 2131624276;
			
			public const int right = 2131623991;
			
			public const int right_icon = 2131624323;
			
			public const int right_side = 2131624320;
			
			public const int rl_chooseMyAge_sliderConatiner = 2131624128;
			
			public const int rl_profile_root_layout = 2131624340;
			
			public const int save_image_matrix = 2131623948;
			
			public const int save_non_transition_alpha = 2131623949;
			
			public const int save_scale_type = 2131623950;
			
			public const int screen = 2131624002;
			
			public const int scroll = 2131624025;
			
			public const int scrollIndicatorDown = 2131624066;
			
			public const int scrollIndicatorUp = 2131624062;
			
			public const int scrollView = 2131624063;
			
			public const int scrollable = 2131624040;
			
			public const int search_badge = 2131624087;
			
			public const int search_bar = 2131624086;
			
			public const int search_button = 2131624088;
			
			public const int search_close_btn = 2131624093;
			
			public const int search_edit_frame = 2131624089;
			
			public const int search_edit_text = 2131624205;
			
			public const int search_go_btn = 2131624095;
			
			public const int search_mag_icon = 2131624090;
			
			public const int search_plate = 2131624091;
			
			public const int search_src_text = 2131624092;
			
			public const int search_voice_btn = 2131624096;
			
			public const int select_dialog_listview = 2131624097;
			
			public const int share_layout_content = 2131624379;
			
			public const int share_text_composer = 2131624386;
			
			public const int share_web_view = 2131624380;
			
			public const int shortcut = 2131624075;
			
			public const int showCustom = 2131623996;
			
			public const int showHome = 2131623997;
			
			public const int showTitle = 2131623998;
			
			public const int small = 2131623980;
			
			public const int smallLabel = 2131624157;
			
			public const int snackbar_action = 2131624164;
			
			public const int snackbar_text = 2131624163;
			
			public const int snap = 2131624026;
			
			public const int spacer = 2131624059;
			
			public const int split_action_bar = 2131623944;
			
			public const int src_atop = 2131624003;
			
			public const int src_in = 2131624004;
			
			public const int src_over = 2131624005;
			
			public const int standard = 2131623970;
			
			public const int start = 2131624030;
			
			public const int statistics_private_image = 2131624206;
			
			public const int status_bar_latest_event_content = 2131624315;
			
			public const int submenuarrow = 2131624077;
			
			public const int submit_area = 2131624094;
			
			public const int tabMode = 2131623993;
			
			public const int tag_transition_group = 2131623961;
			
			public const int text = 2131623962;
			
			public const int text2 = 2131623963;
			
			public const int textSpacerNoButtons = 2131624065;
			
			public const int textSpacerNoTitle = 2131624064;
			
			public const int text_input_password_toggle = 2131624170;
			
			public const int textinput_counter = 2131623956;
			
			public const int textinput_error = 2131623957;
			
			public const int time = 2131624282;
			
			public const int time_current = 2131624280;
			
			public const int title = 2131623964;
			
			public const int titleDividerNoCustom = 2131624072;
			
			public const int title_template = 2131624070;
			
			public const int top = 2131623988;
			
			public const int topPanel = 2131624069;
			
			public const int touch_outside = 2131624161;
			
			public const int training_back_button = 2131624398;
			
			public const int training_free_container = 2131624395;
			
			public const int training_list_banner = 2131624394;
			
			public const int training_list_view = 2131624397;
			
			public const int training_paid_container = 2131624396;
			
			public const int transition_current_scene = 2131623951;
			
			public const int transition_layout_save = 2131623952;
			
			public const int transition_position = 2131623953;
			
			public const int transition_scene_layoutid_cache = 2131623954;
			
			public const int transition_transform = 2131623955;
			
			public const int triangle = 2131624047;
			
			public const int tv_alertView_cancel = 2131624114;
			
			public const int tv_chooseMyAge_back = 2131624126;
			
			public const int tv_chooseMyAge_difficultyDescription = 2131624136;
			
			public const int tv_chooseMyAge_yearsHalfValue = 2131624131;
			
			public const int tv_chooseMyAge_yearsValue = 2131624130;
			
			public const int tv_drawView_drawText = 2131624172;
			
			public const int tv_drawView_textQuote = 2131624173;
			
			public const int tv_highScores_position = 2131624231;
			
			public const int tv_info = 2131624271;
			
			public const int tv_live_challenge_rules = 2131624246;
			
			public const int tv_live_challenge_wq = 2131624247;
			
			public const int tv_notifications_emailNotifications = 2131624330;
			
			public const int tv_register_info = 2131624346;
			
			public const int tv_register_month = 2131624351;
			
			public const int tv_register_rules = 2131624344;
			
			public const int tv_settings_black_moves_first = 2131624366;
			
			public const int tv_settings_logoutText = 2131624371;
			
			public const int tv_settings_selectedLanguage = 2131624356;
			
			public const int tv_settings_selectedLastMoves = 2131624362;
			
			public const int tv_settings_selectedLegalMoves = 2131624360;
			
			public const int tv_settings_selectedSounds = 2131624358;
			
			public const int tv_settings_selectedWizard = 2131624364;
			
			public const int tv_title = 2131624272;
			
			public const int tv_userProfile_country = 2131624405;
			
			public const int tv_userProfile_gender = 2131624343;
			
			public const int txt_pick_account = 2131624385;
			
			public const int underline = 2131624048;
			
			public const int undo_badge = 2131624189;
			
			public const int uniform = 2131624006;
			
			public const int unknown = 2131623983;
			
			public const int up = 2131623945;
			
			public const int upgrade_container = 2131624245;
			
			public const int useLogo = 2131623999;
			
			public const int user_status_wrapper = 2131624195;
			
			public const int vertical = 2131624046;
			
			public const int video_player_linear = 2131624100;
			
			public const int video_player_relative = 2131624152;
			
			public const int view_offset_helper = 2131623958;
			
			public const int view_pager = 2131624151;
			
			public const int visible = 2131624412;
			
			public const int volume_item_container = 2131624302;
			
			public const int vp_chooseMyAge_viewPager = 2131624129;
			
			public const int web_view = 2131624408;
			
			public const int whats_new_bottom_background = 2131624409;
			
			public const int whats_new_dialog_container = 2131624119;
			
			public const int whats_new_highlight_background = 2131624400;
			
			public const int whats_new_top_background = 2131624399;
			
			public const int wide = 2131623971;
			
			public const int win_trophy = 2131624229;
			
			public const int withText = 2131624021;
			
			public const int wrap_content = 2131624007;

			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			public const int abc_config_activityDefaultDur = 2131361796;
			
			public const int abc_config_activityShortDur = 2131361797;
			
			public const int app_bar_elevation_anim_duration = 2131361801;
			
			public const int bottom_sheet_slide_duration = 2131361802;
			
			public const int cancel_button_image_alpha = 2131361798;
			
			public const int config_tooltipAnimTime = 2131361799;
			
			public const int custom_match_parent = 2131361807;
			
			public const int custom_wrap_content = 2131361806;
			
			public const int default_font_size_level2 = 2131361809;
			
			public const int design_snackbar_text_max_lines = 2131361800;
			
			public const int google_play_services_version = 2131361792;
			
			public const int hide_password_duration = 2131361803;
			
			public const int mr_controller_volume_group_list_animation_duration_ms = 2131361793;
			
			public const int mr_controller_volume_group_list_fade_in_duration_ms = 2131361794;
			
			public const int mr_controller_volume_group_list_fade_out_duration_ms = 2131361795;
			
			public const int shop_grid_column_number = 2131361808;
			
			public const int show_password_duration = 2131361804;
			
			public const int status_bar_notification_info_maxnum = 2131361805;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Interpolator {
			
			public const int mr_fast_out_slow_in = 2131165184;
			
			public const int mr_linear_out_slow_in = 2131165185;

			static Interpolator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator() {
			}
		}
	}
}
#endregion
#pragma warning restore 1591
