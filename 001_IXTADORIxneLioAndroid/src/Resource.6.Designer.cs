#pragma warning disable 1591

namespace IXTADOR.IxneLio.Android
{
	public partial class Resource
	{
		public partial class Animation
		{
			// aapt resource value: 0x7f050000
			public const int crown = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int dialogfadein = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int dialogfadeout = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int mana_bottom_up_out = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int mana_half_rotation = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int mana_in_out = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int mana_rotation = 2131034118;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public partial class Color
		{
			// aapt resource value: 0x7f0b0000
			public const int MainScreenColor = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int colorAccent = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int sign_color = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int vlpWhite = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int vlpWhiteTransparent = 2131427332;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Dimension
		{
			// aapt resource value: 0x7f0d0259
			public const int LogoTextTopMargin = 2131559001;
			
			// aapt resource value: 0x7f0d025a
			public const int TextContainerBottomMargin = 2131559002;
			
			// aapt resource value: 0x7f0d025b
			public const int TextContainerBottomPadding = 2131559003;
			
			// aapt resource value: 0x7f0d025c
			public const int TextContainerSidePadding = 2131559004;
			
			// aapt resource value: 0x7f0d025d
			public const int frag_spacing = 2131559005;
			
			// aapt resource value: 0x7f0d025e
			public const int frag_spacing_v2 = 2131559006;
			
			// aapt resource value: 0x7f0d025f
			public const int productBannerLogoTextTop = 2131559007;
			
			// aapt resource value: 0x7f0d0260
			public const int spinner_margin = 2131559008;
			
			// aapt resource value: 0x7f0d0261
			public const int spinner_size = 2131559009;
			
			// aapt resource value: 0x7f0d0262
			public const int support_space_x3 = 2131559010;
			
			// aapt resource value: 0x7f0d0263
			public const int text_size_small_x2 = 2131559011;
			
			// aapt resource value: 0x7f0d0264
			public const int totalRallaraWidthPt = 2131559012;
			
			// aapt resource value: 0x7f0d0265
			public const int userRallaraAvatarSize = 2131559013;
			
			// aapt resource value: 0x7f0d0266
			public const int userStatusHeight = 2131559014;
		}
		
		public partial class Drawable
		{
			// aapt resource value: 0x7f02034c
			public const int Bishop_b = 2130838348;
			
			// aapt resource value: 0x7f02034d
			public const int Bishop_b1 = 2130838349;
			
			// aapt resource value: 0x7f02034e
			public const int Bishop_b2 = 2130838350;
			
			// aapt resource value: 0x7f02034f
			public const int Bishop_w = 2130838351;
			
			// aapt resource value: 0x7f020350
			public const int Bishop_w1 = 2130838352;
			
			// aapt resource value: 0x7f020351
			public const int Bishop_w2 = 2130838353;
			
			// aapt resource value: 0x7f020352
			public const int GameUserContainer = 2130838354;
			
			// aapt resource value: 0x7f020353
			public const int King_b = 2130838355;
			
			// aapt resource value: 0x7f020354
			public const int King_b1 = 2130838356;
			
			// aapt resource value: 0x7f020355
			public const int King_b2 = 2130838357;
			
			// aapt resource value: 0x7f020356
			public const int King_w = 2130838358;
			
			// aapt resource value: 0x7f020357
			public const int King_w1 = 2130838359;
			
			// aapt resource value: 0x7f020358
			public const int King_w2 = 2130838360;
			
			// aapt resource value: 0x7f020359
			public const int Knight_b = 2130838361;
			
			// aapt resource value: 0x7f02035a
			public const int Knight_b1 = 2130838362;
			
			// aapt resource value: 0x7f02035b
			public const int Knight_b2 = 2130838363;
			
			// aapt resource value: 0x7f02035c
			public const int Knight_w = 2130838364;
			
			// aapt resource value: 0x7f02035d
			public const int Knight_w1 = 2130838365;
			
			// aapt resource value: 0x7f02035e
			public const int Knight_w2 = 2130838366;
			
			// aapt resource value: 0x7f02035f
			public const int Pawn_b = 2130838367;
			
			// aapt resource value: 0x7f020360
			public const int Pawn_b1 = 2130838368;
			
			// aapt resource value: 0x7f020361
			public const int Pawn_b2 = 2130838369;
			
			// aapt resource value: 0x7f020362
			public const int Pawn_w = 2130838370;
			
			// aapt resource value: 0x7f020363
			public const int Pawn_w1 = 2130838371;
			
			// aapt resource value: 0x7f020364
			public const int Pawn_w2 = 2130838372;
			
			// aapt resource value: 0x7f020365
			public const int Queen_b = 2130838373;
			
			// aapt resource value: 0x7f020366
			public const int Queen_b1 = 2130838374;
			
			// aapt resource value: 0x7f020367
			public const int Queen_b2 = 2130838375;
			
			// aapt resource value: 0x7f020368
			public const int Queen_w = 2130838376;
			
			// aapt resource value: 0x7f020369
			public const int Queen_w1 = 2130838377;
			
			// aapt resource value: 0x7f02036a
			public const int Queen_w2 = 2130838378;
			
			// aapt resource value: 0x7f02036b
			public const int Rook_b = 2130838379;
			
			// aapt resource value: 0x7f02036c
			public const int Rook_b1 = 2130838380;
			
			// aapt resource value: 0x7f02036d
			public const int Rook_b2 = 2130838381;
			
			// aapt resource value: 0x7f02036e
			public const int Rook_w = 2130838382;
			
			// aapt resource value: 0x7f02036f
			public const int Rook_w1 = 2130838383;
			
			// aapt resource value: 0x7f020370
			public const int Rook_w2 = 2130838384;
			
			// aapt resource value: 0x7f020371
			public const int WQLogoBlueGrad = 2130838385;
			
			// aapt resource value: 0x7f020372
			public const int background_edittext_selectdialog = 2130838386;
			
			// aapt resource value: 0x7f020373
			public const int blog_chess = 2130838387;
			
			// aapt resource value: 0x7f020374
			public const int chooseMyAge = 2130838388;
			
			// aapt resource value: 0x7f020375
			public const int cleartriangle = 2130838389;
			
			// aapt resource value: 0x7f020376
			public const int crown_purple = 2130838390;
			
			// aapt resource value: 0x7f020377
			public const int crown_red = 2130838391;
			
			// aapt resource value: 0x7f020378
			public const int crown_uncolored = 2130838392;
			
			// aapt resource value: 0x7f020379
			public const int dialog_avatar = 2130838393;
			
			// aapt resource value: 0x7f02037a
			public const int fv_required = 2130838394;
			
			// aapt resource value: 0x7f02037b
			public const int gamesicon = 2130838395;
			
			// aapt resource value: 0x7f02037c
			public const int ic_push_small = 2130838396;
			
			// aapt resource value: 0x7f02037d
			public const int icon = 2130838397;
			
			// aapt resource value: 0x7f02037e
			public const int joinchallengede = 2130838398;
			
			// aapt resource value: 0x7f02037f
			public const int joinchallengeen = 2130838399;
			
			// aapt resource value: 0x7f020380
			public const int joinchallengees = 2130838400;
			
			// aapt resource value: 0x7f020381
			public const int joinchallengefr = 2130838401;
			
			// aapt resource value: 0x7f020382
			public const int joinchallengeit = 2130838402;
			
			// aapt resource value: 0x7f020383
			public const int joinchallengenb = 2130838403;
			
			// aapt resource value: 0x7f020384
			public const int joinchallengeru = 2130838404;
			
			// aapt resource value: 0x7f020385
			public const int level1 = 2130838405;
			
			// aapt resource value: 0x7f020386
			public const int level2 = 2130838406;
			
			// aapt resource value: 0x7f020387
			public const int level3 = 2130838407;
			
			// aapt resource value: 0x7f020388
			public const int level4 = 2130838408;
			
			// aapt resource value: 0x7f020389
			public const int level5 = 2130838409;
			
			// aapt resource value: 0x7f02038a
			public const int onethirdquarter = 2130838410;
			
			// aapt resource value: 0x7f02038b
			public const int p_Bd = 2130838411;
			
			// aapt resource value: 0x7f02038c
			public const int p_Bl = 2130838412;
			
			// aapt resource value: 0x7f02038d
			public const int p_Kd = 2130838413;
			
			// aapt resource value: 0x7f02038e
			public const int p_Kl = 2130838414;
			
			// aapt resource value: 0x7f02038f
			public const int p_Nd = 2130838415;
			
			// aapt resource value: 0x7f020390
			public const int p_Nl = 2130838416;
			
			// aapt resource value: 0x7f020391
			public const int p_Pd = 2130838417;
			
			// aapt resource value: 0x7f020392
			public const int p_Pl = 2130838418;
			
			// aapt resource value: 0x7f020393
			public const int p_Qd = 2130838419;
			
			// aapt resource value: 0x7f020394
			public const int p_Ql = 2130838420;
			
			// aapt resource value: 0x7f020395
			public const int p_Rd = 2130838421;
			
			// aapt resource value: 0x7f020396
			public const int p_Rl = 2130838422;
			
			// aapt resource value: 0x7f020397
			public const int password = 2130838423;
			
			// aapt resource value: 0x7f020398
			public const int password_button_show = 2130838424;
			
			// aapt resource value: 0x7f020399
			public const int password_hidden = 2130838425;
			
			// aapt resource value: 0x7f02039a
			public const int player100 = 2130838426;
			
			// aapt resource value: 0x7f02039b
			public const int pp1_Bd = 2130838427;
			
			// aapt resource value: 0x7f02039c
			public const int pp1_Bl = 2130838428;
			
			// aapt resource value: 0x7f02039d
			public const int pp1_Kd = 2130838429;
			
			// aapt resource value: 0x7f02039e
			public const int pp1_Kl = 2130838430;
			
			// aapt resource value: 0x7f02039f
			public const int pp1_Nd = 2130838431;
			
			// aapt resource value: 0x7f0203a0
			public const int pp1_Nl = 2130838432;
			
			// aapt resource value: 0x7f0203a1
			public const int pp1_Pd = 2130838433;
			
			// aapt resource value: 0x7f0203a2
			public const int pp1_Pl = 2130838434;
			
			// aapt resource value: 0x7f0203a3
			public const int pp1_Qd = 2130838435;
			
			// aapt resource value: 0x7f0203a4
			public const int pp1_Ql = 2130838436;
			
			// aapt resource value: 0x7f0203a5
			public const int pp1_Rd = 2130838437;
			
			// aapt resource value: 0x7f0203a6
			public const int pp1_Rl = 2130838438;
			
			// aapt resource value: 0x7f0203a7
			public const int pp2_Bd = 2130838439;
			
			// aapt resource value: 0x7f0203a8
			public const int pp2_Bl = 2130838440;
			
			// aapt resource value: 0x7f0203a9
			public const int pp2_Kd = 2130838441;
			
			// aapt resource value: 0x7f0203aa
			public const int pp2_Kl = 2130838442;
			
			// aapt resource value: 0x7f0203ab
			public const int pp2_Nd = 2130838443;
			
			// aapt resource value: 0x7f0203ac
			public const int pp2_Nl = 2130838444;
			
			// aapt resource value: 0x7f0203ad
			public const int pp2_Pd = 2130838445;
			
			// aapt resource value: 0x7f0203ae
			public const int pp2_Pl = 2130838446;
			
			// aapt resource value: 0x7f0203af
			public const int pp2_Qd = 2130838447;
			
			// aapt resource value: 0x7f0203b0
			public const int pp2_Ql = 2130838448;
			
			// aapt resource value: 0x7f0203b1
			public const int pp2_Rd = 2130838449;
			
			// aapt resource value: 0x7f0203b2
			public const int pp2_Rl = 2130838450;
			
			// aapt resource value: 0x7f0203b3
			public const int profile_rallara_age_10 = 2130838451;
			
			// aapt resource value: 0x7f0203b4
			public const int profile_rallara_age_11 = 2130838452;
			
			// aapt resource value: 0x7f0203b5
			public const int profile_rallara_age_12 = 2130838453;
			
			// aapt resource value: 0x7f0203b6
			public const int profile_rallara_age_13 = 2130838454;
			
			// aapt resource value: 0x7f0203b7
			public const int profile_rallara_age_14 = 2130838455;
			
			// aapt resource value: 0x7f0203b8
			public const int profile_rallara_age_15 = 2130838456;
			
			// aapt resource value: 0x7f0203b9
			public const int profile_rallara_age_16 = 2130838457;
			
			// aapt resource value: 0x7f0203ba
			public const int profile_rallara_age_17 = 2130838458;
			
			// aapt resource value: 0x7f0203bb
			public const int profile_rallara_age_18 = 2130838459;
			
			// aapt resource value: 0x7f0203bc
			public const int profile_rallara_age_19 = 2130838460;
			
			// aapt resource value: 0x7f0203bd
			public const int profile_rallara_age_20 = 2130838461;
			
			// aapt resource value: 0x7f0203be
			public const int profile_rallara_age_21 = 2130838462;
			
			// aapt resource value: 0x7f0203bf
			public const int profile_rallara_age_22 = 2130838463;
			
			// aapt resource value: 0x7f0203c0
			public const int profile_rallara_age_23 = 2130838464;
			
			// aapt resource value: 0x7f0203c1
			public const int profile_rallara_age_24 = 2130838465;
			
			// aapt resource value: 0x7f0203c2
			public const int profile_rallara_age_25 = 2130838466;
			
			// aapt resource value: 0x7f0203c3
			public const int profile_rallara_age_26 = 2130838467;
			
			// aapt resource value: 0x7f0203c4
			public const int profile_rallara_age_27 = 2130838468;
			
			// aapt resource value: 0x7f0203c5
			public const int profile_rallara_age_28 = 2130838469;
			
			// aapt resource value: 0x7f0203c6
			public const int profile_rallara_age_5 = 2130838470;
			
			// aapt resource value: 0x7f0203c7
			public const int profile_rallara_age_5_5 = 2130838471;
			
			// aapt resource value: 0x7f0203c8
			public const int profile_rallara_age_6 = 2130838472;
			
			// aapt resource value: 0x7f0203c9
			public const int profile_rallara_age_6_5 = 2130838473;
			
			// aapt resource value: 0x7f0203ca
			public const int profile_rallara_age_7 = 2130838474;
			
			// aapt resource value: 0x7f0203cb
			public const int profile_rallara_age_7_5 = 2130838475;
			
			// aapt resource value: 0x7f0203cc
			public const int profile_rallara_age_7_8 = 2130838476;
			
			// aapt resource value: 0x7f0203cd
			public const int profile_rallara_age_8 = 2130838477;
			
			// aapt resource value: 0x7f0203ce
			public const int profile_rallara_age_9 = 2130838478;
			
			// aapt resource value: 0x7f0203cf
			public const int rallara_icon_05 = 2130838479;
			
			// aapt resource value: 0x7f0203d0
			public const int rallara_icon_05_5 = 2130838480;
			
			// aapt resource value: 0x7f0203d1
			public const int rallara_icon_05_5_big = 2130838481;
			
			// aapt resource value: 0x7f0203d2
			public const int rallara_icon_05_big = 2130838482;
			
			// aapt resource value: 0x7f0203d3
			public const int rallara_icon_06 = 2130838483;
			
			// aapt resource value: 0x7f0203d4
			public const int rallara_icon_06_5 = 2130838484;
			
			// aapt resource value: 0x7f0203d5
			public const int rallara_icon_06_5_big = 2130838485;
			
			// aapt resource value: 0x7f0203d6
			public const int rallara_icon_06_big = 2130838486;
			
			// aapt resource value: 0x7f0203d7
			public const int rallara_icon_07 = 2130838487;
			
			// aapt resource value: 0x7f0203d8
			public const int rallara_icon_07_5 = 2130838488;
			
			// aapt resource value: 0x7f0203d9
			public const int rallara_icon_07_5_big = 2130838489;
			
			// aapt resource value: 0x7f0203da
			public const int rallara_icon_07_big = 2130838490;
			
			// aapt resource value: 0x7f0203db
			public const int rallara_icon_08 = 2130838491;
			
			// aapt resource value: 0x7f0203dc
			public const int rallara_icon_08_big = 2130838492;
			
			// aapt resource value: 0x7f0203dd
			public const int rallara_icon_09 = 2130838493;
			
			// aapt resource value: 0x7f0203de
			public const int rallara_icon_09_big = 2130838494;
			
			// aapt resource value: 0x7f0203df
			public const int rallara_icon_10 = 2130838495;
			
			// aapt resource value: 0x7f0203e0
			public const int rallara_icon_10_big = 2130838496;
			
			// aapt resource value: 0x7f0203e1
			public const int rallara_icon_11 = 2130838497;
			
			// aapt resource value: 0x7f0203e2
			public const int rallara_icon_11_big = 2130838498;
			
			// aapt resource value: 0x7f0203e3
			public const int rallara_icon_12 = 2130838499;
			
			// aapt resource value: 0x7f0203e4
			public const int rallara_icon_12_big = 2130838500;
			
			// aapt resource value: 0x7f0203e5
			public const int rallara_icon_13 = 2130838501;
			
			// aapt resource value: 0x7f0203e6
			public const int rallara_icon_13_big = 2130838502;
			
			// aapt resource value: 0x7f0203e7
			public const int rallara_icon_14 = 2130838503;
			
			// aapt resource value: 0x7f0203e8
			public const int rallara_icon_14_big = 2130838504;
			
			// aapt resource value: 0x7f0203e9
			public const int rallara_icon_15 = 2130838505;
			
			// aapt resource value: 0x7f0203ea
			public const int rallara_icon_15_big = 2130838506;
			
			// aapt resource value: 0x7f0203eb
			public const int rallara_icon_16 = 2130838507;
			
			// aapt resource value: 0x7f0203ec
			public const int rallara_icon_16_big = 2130838508;
			
			// aapt resource value: 0x7f0203ed
			public const int rallara_icon_17 = 2130838509;
			
			// aapt resource value: 0x7f0203ee
			public const int rallara_icon_17_big = 2130838510;
			
			// aapt resource value: 0x7f0203ef
			public const int rallara_icon_18 = 2130838511;
			
			// aapt resource value: 0x7f0203f0
			public const int rallara_icon_18_big = 2130838512;
			
			// aapt resource value: 0x7f0203f1
			public const int rallara_icon_19 = 2130838513;
			
			// aapt resource value: 0x7f0203f2
			public const int rallara_icon_19_big = 2130838514;
			
			// aapt resource value: 0x7f0203f3
			public const int rallara_icon_20 = 2130838515;
			
			// aapt resource value: 0x7f0203f4
			public const int rallara_icon_20_big = 2130838516;
			
			// aapt resource value: 0x7f0203f5
			public const int rallara_icon_21 = 2130838517;
			
			// aapt resource value: 0x7f0203f6
			public const int rallara_icon_21_big = 2130838518;
			
			// aapt resource value: 0x7f0203f7
			public const int rallara_icon_22 = 2130838519;
			
			// aapt resource value: 0x7f0203f8
			public const int rallara_icon_22_big = 2130838520;
			
			// aapt resource value: 0x7f0203f9
			public const int rallara_icon_23 = 2130838521;
			
			// aapt resource value: 0x7f0203fa
			public const int rallara_icon_23_big = 2130838522;
			
			// aapt resource value: 0x7f0203fb
			public const int rallara_icon_24 = 2130838523;
			
			// aapt resource value: 0x7f0203fc
			public const int rallara_icon_24_big = 2130838524;
			
			// aapt resource value: 0x7f0203fd
			public const int rallara_icon_25 = 2130838525;
			
			// aapt resource value: 0x7f0203fe
			public const int rallara_icon_25_big = 2130838526;
			
			// aapt resource value: 0x7f0203ff
			public const int rallara_icon_26 = 2130838527;
			
			// aapt resource value: 0x7f020400
			public const int rallara_icon_26_big = 2130838528;
			
			// aapt resource value: 0x7f020401
			public const int rallara_icon_27 = 2130838529;
			
			// aapt resource value: 0x7f020402
			public const int rallara_icon_27_big = 2130838530;
			
			// aapt resource value: 0x7f020403
			public const int rallara_icon_28 = 2130838531;
			
			// aapt resource value: 0x7f020404
			public const int rallara_icon_28_big = 2130838532;
			
			// aapt resource value: 0x7f020405
			public const int rallara_winnings_graph_icon_05 = 2130838533;
			
			// aapt resource value: 0x7f020406
			public const int rallara_winnings_graph_icon_05_5 = 2130838534;
			
			// aapt resource value: 0x7f020407
			public const int rallara_winnings_graph_icon_06 = 2130838535;
			
			// aapt resource value: 0x7f020408
			public const int rallara_winnings_graph_icon_06_5 = 2130838536;
			
			// aapt resource value: 0x7f020409
			public const int rallara_winnings_graph_icon_07 = 2130838537;
			
			// aapt resource value: 0x7f02040a
			public const int rallara_winnings_graph_icon_07_5 = 2130838538;
			
			// aapt resource value: 0x7f02040b
			public const int rallara_winnings_graph_icon_08 = 2130838539;
			
			// aapt resource value: 0x7f02040c
			public const int rallara_winnings_graph_icon_09 = 2130838540;
			
			// aapt resource value: 0x7f02040d
			public const int rallara_winnings_graph_icon_10 = 2130838541;
			
			// aapt resource value: 0x7f02040e
			public const int rallara_winnings_graph_icon_11 = 2130838542;
			
			// aapt resource value: 0x7f02040f
			public const int rallara_winnings_graph_icon_12 = 2130838543;
			
			// aapt resource value: 0x7f020410
			public const int rallara_winnings_graph_icon_13 = 2130838544;
			
			// aapt resource value: 0x7f020411
			public const int rallara_winnings_graph_icon_14 = 2130838545;
			
			// aapt resource value: 0x7f020412
			public const int rallara_winnings_graph_icon_15 = 2130838546;
			
			// aapt resource value: 0x7f020413
			public const int rallara_winnings_graph_icon_16 = 2130838547;
			
			// aapt resource value: 0x7f020414
			public const int rallara_winnings_graph_icon_17 = 2130838548;
			
			// aapt resource value: 0x7f020415
			public const int rallara_winnings_graph_icon_18 = 2130838549;
			
			// aapt resource value: 0x7f020416
			public const int rallara_winnings_graph_icon_19 = 2130838550;
			
			// aapt resource value: 0x7f020417
			public const int rallara_winnings_graph_icon_20 = 2130838551;
			
			// aapt resource value: 0x7f020418
			public const int rallara_winnings_graph_icon_21 = 2130838552;
			
			// aapt resource value: 0x7f020419
			public const int rallara_winnings_graph_icon_22 = 2130838553;
			
			// aapt resource value: 0x7f02041a
			public const int rallara_winnings_graph_icon_23 = 2130838554;
			
			// aapt resource value: 0x7f02041b
			public const int rallara_winnings_graph_icon_24 = 2130838555;
			
			// aapt resource value: 0x7f02041c
			public const int rallara_winnings_graph_icon_25 = 2130838556;
			
			// aapt resource value: 0x7f02041d
			public const int rallara_winnings_graph_icon_26 = 2130838557;
			
			// aapt resource value: 0x7f02041e
			public const int rallara_winnings_graph_icon_27 = 2130838558;
			
			// aapt resource value: 0x7f02041f
			public const int rallara_winnings_graph_icon_28 = 2130838559;
			
			// aapt resource value: 0x7f020420
			public const int report_icon = 2130838560;
			
			// aapt resource value: 0x7f020421
			public const int thumbnail = 2130838561;
			
			// aapt resource value: 0x7f020422
			public const int thumbnail_play = 2130838562;
			
			// aapt resource value: 0x7f020423
			public const int token_berserkmode_1 = 2130838563;
			
			// aapt resource value: 0x7f020424
			public const int trophy_empty = 2130838564;
			
			// aapt resource value: 0x7f020425
			public const int trophy_partial_1 = 2130838565;
			
			// aapt resource value: 0x7f020426
			public const int trophy_partial_10 = 2130838566;
			
			// aapt resource value: 0x7f020427
			public const int trophy_partial_11 = 2130838567;
			
			// aapt resource value: 0x7f020428
			public const int trophy_partial_12 = 2130838568;
			
			// aapt resource value: 0x7f020429
			public const int trophy_partial_2 = 2130838569;
			
			// aapt resource value: 0x7f02042a
			public const int trophy_partial_3 = 2130838570;
			
			// aapt resource value: 0x7f02042b
			public const int trophy_partial_4 = 2130838571;
			
			// aapt resource value: 0x7f02042c
			public const int trophy_partial_5 = 2130838572;
			
			// aapt resource value: 0x7f02042d
			public const int trophy_partial_6 = 2130838573;
			
			// aapt resource value: 0x7f02042e
			public const int trophy_partial_7 = 2130838574;
			
			// aapt resource value: 0x7f02042f
			public const int trophy_partial_8 = 2130838575;
			
			// aapt resource value: 0x7f020430
			public const int trophy_partial_9 = 2130838576;
			
			// aapt resource value: 0x7f020431
			public const int upgrademonthde = 2130838577;
			
			// aapt resource value: 0x7f020432
			public const int upgrademonthen = 2130838578;
			
			// aapt resource value: 0x7f020433
			public const int upgrademonthes = 2130838579;
			
			// aapt resource value: 0x7f020434
			public const int upgrademonthfr = 2130838580;
			
			// aapt resource value: 0x7f020435
			public const int upgrademonthit = 2130838581;
			
			// aapt resource value: 0x7f020436
			public const int upgrademonthnb = 2130838582;
			
			// aapt resource value: 0x7f020437
			public const int upgrademonthru = 2130838583;
		}
		
		public partial class Id
		{
			// Game screen and its dialogs
			public const int btn_game_options = 2131627200;
			
			public const int tv_game_prompt = 2131627201;
			
			public const int btn_promotion_queen = 2131627202;
			
			public const int btn_promotion_rook = 2131627203;
			
			public const int btn_promotion_bishop = 2131627204;
			
			public const int btn_promotion_knight = 2131627205;
			
			// Achievements screens
			public const int btn_achievements_completed = 2131627400;
			
			// What's new privacy step
			public const int btn_whatsNewPrivacy_editProfile = 2131627500;
			
			// Social, feed, rating and share screens
			public const int btn_community_notifications = 2131625300;
			
			public const int tv_statistics_displayName = 2131625301;
			
			public const int btn_statistics_profile = 2131625302;
			
			public const int btn_statistics_rating = 2131625303;
			
			public const int btn_statistics_followers = 2131625304;
			
			public const int btn_statistics_following = 2131625305;
			
			public const int btn_invite_facebook = 2131625306;
			
			public const int btn_invite_share = 2131625307;
			
			public const int tv_friendItem_title = 2131625308;
			
			public const int tv_friendItem_subtitle = 2131625309;
			
			public const int btn_friendItem_follow = 2131625310;
			
			public const int btn_friendItem_unfollow = 2131625311;
			
			public const int btn_friendItem_accept = 2131625312;
			
			public const int btn_friendItem_decline = 2131625313;
			
			public const int tv_friendHeader_title = 2131625314;
			
			public const int lv_friendsSearch_results = 2131625315;
			
			public const int lv_notifications = 2131625316;
			
			public const int lv_feed = 2131625317;
			
			public const int tv_feedItem_text = 2131625319;
			
			public const int tv_rating_value = 2131625320;
			
			public const int btn_userStatistics_options = 2131625322;
			
			public const int btn_userStatistics_followers = 2131625323;
			
			public const int btn_userStatistics_following = 2131625324;
			
			public const int btn_userStatistics_requestAction = 2131625325;
			
			public const int btn_friendsOptionsDialog_action = 2131625326;
			
			public const int btn_aboutMe_newsFeed = 2131625328;
			
			public const int btn_aboutMe_twitterFeed = 2131625329;
			
			public const int tv_feedItem_date = 2131625330;
			
			public const int iv_feedItem_profile = 2131625331;
			
			public const int btn_feed_openBrowser = 2131625332;
			
			public const int tv_shareGame_points = 2131625333;
			
			public const int btn_homeView_notifications = 2131625380;
			
			public const int tv_friendsSearch_tooShort = 2131625381;
			
			public const int tv_friendsSearch_noResults = 2131625382;
			
			public const int tv_eventItem_ongoing = 2131625383;
			
			public const int tv_eventItem_future = 2131625384;
			
			// Profile and picture chooser screens
			public const int iv_userProfile_picture = 2131625700;
			
			public const int tv_userProfile_month = 2131625701;
			
			public const int tv_userProfile_privacy = 2131625702;
			
			public const int btn_pictureChooser_takePhoto = 2131625703;
			
			public const int btn_pictureChooser_retakePhoto = 2131625704;
			
			public const int btn_pictureChooser_selectPhoto = 2131625705;
			
			public const int btn_pictureChooser_clearPicture = 2131625706;
			
			// Choose-age screen
			public const int ll_chooseMyAge_months = 2131627850;
			
			public const int tv_chooseMyAge_months = 2131627851;
			
			// Statistics and their archive
			public const int lv_statistics_archive = 2131627852;
			
			public const int tv_archiveStatistics_name = 2131627853;
			
			public const int tv_statistics_points = 2131627854;
			
			public const int tv_statistics_winsTiesLosses = 2131627855;
			
			// aapt resource value: 0x7f0e01de
			public const int Board = 2131624414;
			
			// aapt resource value: 0x7f0e01df
			public const int LeftArrow = 2131624415;
			
			// aapt resource value: 0x7f0e01e0
			public const int MyCustomVideo = 2131624416;
			
			// aapt resource value: 0x7f0e01e1
			public const int PriceText = 2131624417;
			
			// aapt resource value: 0x7f0e01e2
			public const int ProductText = 2131624418;
			
			// aapt resource value: 0x7f0e01e3
			public const int RightArrow = 2131624419;
			
			// aapt resource value: 0x7f0e01e4
			public const int VideoLayout = 2131624420;
			
			// aapt resource value: 0x7f0e01e5
			public const int View_RallaraTrainerPromptSection_NeedleImageView = 2131624421;
			
			// aapt resource value: 0x7f0e01e6
			public const int View_RallaraTrainerPromptSection_NegativeButton = 2131624422;
			
			// aapt resource value: 0x7f0e01e7
			public const int View_RallaraTrainerPromptSection_PositiveButton = 2131624423;
			
			// aapt resource value: 0x7f0e01e8
			public const int View_RallaraTrainerPromptSection_RallaraImageView = 2131624424;
			
			// aapt resource value: 0x7f0e01e9
			public const int View_RallaraTrainerPromptSection_Text = 2131624425;
			
			// aapt resource value: 0x7f0e01ea
			public const int View_RallaraTrainerPromptSection_TrainerIcon = 2131624426;
			
			// aapt resource value: 0x7f0e01eb
			public const int adLayout = 2131624427;
			
			// aapt resource value: 0x7f0e01ec
			public const int btnFacebook = 2131624428;
			
			// aapt resource value: 0x7f0e01ed
			public const int btnLink = 2131624429;
			
			// aapt resource value: 0x7f0e01ee
			public const int btnPickTime = 2131624430;
			
			// aapt resource value: 0x7f0e01ef
			public const int btnTwitter = 2131624431;
			
			// aapt resource value: 0x7f0e01f0
			public const int bubble = 2131624432;
			
			// aapt resource value: 0x7f0e01f1
			public const int bubble_image = 2131624433;
			
			// aapt resource value: 0x7f0e01f2
			public const int close_button = 2131624434;
			
			// aapt resource value: 0x7f0e01f3
			public const int crown1 = 2131624435;
			
			// aapt resource value: 0x7f0e01f4
			public const int crown2 = 2131624436;
			
			// aapt resource value: 0x7f0e01f5
			public const int crown3 = 2131624437;
			
			// aapt resource value: 0x7f0e01f6
			public const int description = 2131624438;
			
			// aapt resource value: 0x7f0e01f7
			public const int dialog = 2131624439;
			
			// aapt resource value: 0x7f0e01f8
			public const int email = 2131624440;
			
			// aapt resource value: 0x7f0e01f9
			public const int err_date = 2131624441;
			
			// aapt resource value: 0x7f0e01fa
			public const int err_email = 2131624442;
			
			// aapt resource value: 0x7f0e01fb
			public const int err_nickname = 2131624443;
			
			// aapt resource value: 0x7f0e01fc
			public const int follower_list = 2131624444;
			
			// aapt resource value: 0x7f0e01fd
			public const int following_list = 2131624445;
			
			// aapt resource value: 0x7f0e01fe
			public const int gameView = 2131624446;
			
			// aapt resource value: 0x7f0e01ff
			public const int game_states_container = 2131624447;
			
			// aapt resource value: 0x7f0e0200
			public const int game_states_scroll = 2131624448;
			
			// aapt resource value: 0x7f0e0201
			public const int headerLayout = 2131624449;
			
			// aapt resource value: 0x7f0e0202
			public const int imageEmptyCrown1 = 2131624450;
			
			// aapt resource value: 0x7f0e0203
			public const int imageEmptyCrown2 = 2131624451;
			
			// aapt resource value: 0x7f0e0204
			public const int imageEmptyCrown3 = 2131624452;
			
			// aapt resource value: 0x7f0e0205
			public const int imgGame = 2131624453;
			
			// aapt resource value: 0x7f0e0206
			public const int layout_image_wrapper = 2131624454;
			
			// aapt resource value: 0x7f0e0207
			public const int listView = 2131624455;
			
			// aapt resource value: 0x7f0e0208
			public const int lyoMedalsWrapper = 2131624456;
			
			// aapt resource value: 0x7f0e0209
			public const int mag = 2131624457;
			
			// aapt resource value: 0x7f0e020a
			public const int main_frame = 2131624458;
			
			// aapt resource value: 0x7f0e020b
			public const int manaReward = 2131624459;
			
			// aapt resource value: 0x7f0e020c
			public const int manaRewardLinearLayout = 2131624460;
			
			// aapt resource value: 0x7f0e020d
			public const int mana_container = 2131624461;
			
			// aapt resource value: 0x7f0e020e
			public const int message_text = 2131624462;
			
			// aapt resource value: 0x7f0e020f
			public const int navigation = 2131624463;
			
			// aapt resource value: 0x7f0e0210
			public const int navigation_fragment = 2131624464;
			
			// aapt resource value: 0x7f0e0211
			public const int needle_and_message_container = 2131624465;
			
			// aapt resource value: 0x7f0e0212
			public const int needle_image = 2131624466;
			
			// aapt resource value: 0x7f0e0213
			public const int nickname = 2131624467;
			
			// aapt resource value: 0x7f0e0214
			public const int ok_button = 2131624468;
			
			// aapt resource value: 0x7f0e0215
			public const int orientation_share_button = 2131624469;
			
			// aapt resource value: 0x7f0e0216
			public const int overlay = 2131624470;
			
			// aapt resource value: 0x7f0e0217
			public const int pager = 2131624471;
			
			// aapt resource value: 0x7f0e0218
			public const int password = 2131624472;
			
			// aapt resource value: 0x7f0e0219
			public const int password_eye = 2131624473;
			
			// aapt resource value: 0x7f0e021a
			public const int priceOverlay = 2131624474;
			
			// aapt resource value: 0x7f0e021b
			public const int proceed = 2131624475;
			
			// aapt resource value: 0x7f0e021c
			public const int puzzles_training = 2131624476;
			
			// aapt resource value: 0x7f0e021d
			public const int quote_container = 2131624477;
			
			// aapt resource value: 0x7f0e021e
			public const int rallaraStatusContainer = 2131624478;
			
			// aapt resource value: 0x7f0e021f
			public const int rallara_trainer = 2131624479;
			
			// aapt resource value: 0x7f0e0220
			public const int rallara_wrapper = 2131624480;
			
			// aapt resource value: 0x7f0e0221
			public const int root_layout = 2131624481;
			
			// aapt resource value: 0x7f0e0222
			public const int shareButton = 2131624482;
			
			// aapt resource value: 0x7f0e0223
			public const int share_button = 2131624483;
			
			// aapt resource value: 0x7f0e0224
			public const int share_view = 2131624484;
			
			// aapt resource value: 0x7f0e0225
			public const int skillLevelImage = 2131624485;
			
			// aapt resource value: 0x7f0e0226
			public const int social_community_viewpager = 2131624486;
			
			// aapt resource value: 0x7f0e0227
			public const int social_tabpageindicator = 2131624487;
			
			// aapt resource value: 0x7f0e0228
			public const int social_users_search_box = 2131624488;
			
			// aapt resource value: 0x7f0e0229
			public const int summary = 2131624489;
			
			// aapt resource value: 0x7f0e022a
			public const int titles = 2131624490;
			
			// aapt resource value: 0x7f0e022b
			public const int top_overlay = 2131624491;
			
			// aapt resource value: 0x7f0e022c
			public const int trainingListView = 2131624492;
			
			// aapt resource value: 0x7f0e022d
			public const int trophyView = 2131624493;
			
			// aapt resource value: 0x7f0e022e
			public const int txtChooseEmail = 2131624494;
			
			// aapt resource value: 0x7f0e022f
			public const int txtMessage = 2131624495;
			
			// aapt resource value: 0x7f0e0230
			public const int txtPosting = 2131624496;
			
			// aapt resource value: 0x7f0e0231
			public const int videoLayout = 2131624497;
			
			// aapt resource value: 0x7f0e0232
			public const int video_container = 2131624498;
			
			// aapt resource value: 0x7f0e0233
			public const int view_about_me_section_video_wrapper = 2131624499;
			
			// aapt resource value: 0x7f0e0234
			public const int view_navigation_section_navigation_frame = 2131624500;
			
			// aapt resource value: 0x7f0e0235
			public const int webView = 2131624501;
			
			// aapt resource value: 0x7f0e0236
			public const int wrapper = 2131624502;
			
			// aapt resource value: 0x7f0e0237
			public const int year = 2131624503;
		}
		
		public partial class Integer
		{
			// aapt resource value: 0x7f0a0012
			public const int ProductPriceSize = 2131361810;
		}
		
		public partial class Layout
		{
			// aapt resource value: 0x7f0400c4
			public const int AboutMeSection = 2130968772;
			
			// aapt resource value: 0x7f0400c5
			public const int FriendManagementOptionsDialogSection = 2130968773;
			
			// aapt resource value: 0x7f0400c6
			public const int GameOverResultView = 2130968774;
			
			// aapt resource value: 0x7f0400c7
			public const int HighScoresPlayersListView = 2130968775;
			
			// aapt resource value: 0x7f0400c8
			public const int HighScoresView = 2130968776;
			
			// aapt resource value: 0x7f0400c9
			public const int ItemAchievement = 2130968777;
			
			// aapt resource value: 0x7f0400ca
			public const int ItemFollowTitle = 2130968778;
			
			// aapt resource value: 0x7f0400cb
			public const int ItemFollower = 2130968779;
			
			// aapt resource value: 0x7f0400cc
			public const int ItemFollowing = 2130968780;
			
			// aapt resource value: 0x7f0400cd
			public const int ItemFriend = 2130968781;
			
			// aapt resource value: 0x7f0400ce
			public const int ItemHeader = 2130968782;
			
			// aapt resource value: 0x7f0400cf
			public const int ItemHighScore = 2130968783;
			
			// aapt resource value: 0x7f0400d0
			public const int ItemHighScoreGroup = 2130968784;
			
			// aapt resource value: 0x7f0400d1
			public const int ItemHighScoreHeader = 2130968785;
			
			// aapt resource value: 0x7f0400d2
			public const int ItemHighScoreMain = 2130968786;
			
			// aapt resource value: 0x7f0400d3
			public const int ItemHighScoreMyGroup = 2130968787;
			
			// aapt resource value: 0x7f0400d4
			public const int ItemHighScoreNotAdvanceSelected = 2130968788;
			
			// aapt resource value: 0x7f0400d5
			public const int ItemHighScoreTodaySelected = 2130968789;
			
			// aapt resource value: 0x7f0400d6
			public const int ItemHighScoreTop100 = 2130968790;
			
			// aapt resource value: 0x7f0400d7
			public const int ItemInvite = 2130968791;
			
			// aapt resource value: 0x7f0400d8
			public const int ItemMenu = 2130968792;
			
			// aapt resource value: 0x7f0400d9
			public const int ItemMenuHeader = 2130968793;
			
			// aapt resource value: 0x7f0400da
			public const int ItemStatisticsList = 2130968794;
			
			// aapt resource value: 0x7f0400db
			public const int JALNETRODialogSection = 2130968795;
			
			// aapt resource value: 0x7f0400dc
			public const int KingOfChess = 2130968796;
			
			// aapt resource value: 0x7f0400dd
			public const int LiveChallenge = 2130968797;
			
			// aapt resource value: 0x7f0400de
			public const int MyStory = 2130968798;
			
			// aapt resource value: 0x7f0400df
			public const int ProductBannerText = 2130968799;
			
			// aapt resource value: 0x7f0400e0
			public const int RallaraTrainerPromptSection = 2130968800;
			
			// aapt resource value: 0x7f0400e1
			public const int TrainigView = 2130968801;
			
			// aapt resource value: 0x7f0400e2
			public const int UndoAlertSection = 2130968802;
			
			// aapt resource value: 0x7f0400e3
			public const int ViewAlert = 2130968803;
			
			// aapt resource value: 0x7f0400e4
			public const int View_AdsFreeUpgrade = 2130968804;
			
			// aapt resource value: 0x7f0400e5
			public const int View_ChooseMyAge = 2130968805;
			
			// aapt resource value: 0x7f0400e6
			public const int View_Draw = 2130968806;
			
			// aapt resource value: 0x7f0400e7
			public const int View_GameOptionsDialogView = 2130968807;
			
			// aapt resource value: 0x7f0400e8
			public const int View_Home = 2130968808;
			
			// aapt resource value: 0x7f0400e9
			public const int View_Login = 2130968809;
			
			// aapt resource value: 0x7f0400ea
			public const int View_Lose = 2130968810;
			
			// aapt resource value: 0x7f0400eb
			public const int View_PlayMe = 2130968811;
			
			// aapt resource value: 0x7f0400ec
			public const int View_Settings = 2130968812;
			
			// aapt resource value: 0x7f0400ed
			public const int View_SingleSelectionDialog = 2130968813;
			
			// aapt resource value: 0x7f0400ee
			public const int View_WebView = 2130968814;
			
			// aapt resource value: 0x7f0400ef
			public const int achievementsdetailview = 2130968815;
			
			// aapt resource value: 0x7f0400f0
			public const int archive_statistics = 2130968816;
			
			// aapt resource value: 0x7f0400f1
			public const int dialog_gdpr_newsletter = 2130968817;
			
			// aapt resource value: 0x7f0400f2
			public const int dialog_gdpr_privacy = 2130968818;
			
			// aapt resource value: 0x7f0400f3
			public const int dialog_magnometer_whatsnew = 2130968819;
			
			// aapt resource value: 0x7f0400f4
			public const int dialog_video_options = 2130968820;
			
			// aapt resource value: 0x7f0400f5
			public const int dialog_whats_new = 2130968821;
			
			// aapt resource value: 0x7f0400f6
			public const int dialog_whats_new_hints = 2130968822;
			
			// aapt resource value: 0x7f0400f7
			public const int dialog_whats_new_mana = 2130968823;
			
			// aapt resource value: 0x7f0400f8
			public const int dialog_whats_new_product_banner = 2130968824;
			
			// aapt resource value: 0x7f0400f9
			public const int dialog_whats_new_socials = 2130968825;
			
			// aapt resource value: 0x7f0400fa
			public const int dialog_whats_new_undo = 2130968826;
			
			// aapt resource value: 0x7f0400fb
			public const int feed_header_row = 2130968827;
			
			// aapt resource value: 0x7f0400fc
			public const int feed_normal_row = 2130968828;
			
			// aapt resource value: 0x7f0400fd
			public const int feed_twitter = 2130968829;
			
			// aapt resource value: 0x7f0400fe
			public const int fragment_game_magnometer = 2130968830;
			
			// aapt resource value: 0x7f0400ff
			public const int fragment_game_rallara_states = 2130968831;
			
			// aapt resource value: 0x7f040100
			public const int fragment_game_states = 2130968832;
			
			// aapt resource value: 0x7f040101
			public const int fragment_game_user_states = 2130968833;
			
			// aapt resource value: 0x7f040102
			public const int fragment_notification = 2130968834;
			
			// aapt resource value: 0x7f040103
			public const int fragment_rallara_custom_video = 2130968835;
			
			// aapt resource value: 0x7f040104
			public const int fragment_register_optional = 2130968836;
			
			// aapt resource value: 0x7f040105
			public const int fragment_register_user = 2130968837;
			
			// aapt resource value: 0x7f040106
			public const int fragment_zenrolio = 2130968838;
			
			// aapt resource value: 0x7f040107
			public const int friends_notifications_view = 2130968839;
			
			// aapt resource value: 0x7f040108
			public const int friends_standard_search = 2130968840;
			
			// aapt resource value: 0x7f040109
			public const int friends_view = 2130968841;
			
			// aapt resource value: 0x7f04010a
			public const int highscore_footer = 2130968842;
			
			// aapt resource value: 0x7f04010b
			public const int highscore_header = 2130968843;
			
			// aapt resource value: 0x7f04010c
			public const int highscore_lastmonth_tab = 2130968844;
			
			// aapt resource value: 0x7f04010d
			public const int highscore_leaderboard_button = 2130968845;
			
			// aapt resource value: 0x7f04010e
			public const int highscore_list_row = 2130968846;
			
			// aapt resource value: 0x7f04010f
			public const int highscore_monthly_tab = 2130968847;
			
			// aapt resource value: 0x7f040110
			public const int highscore_overall_tab = 2130968848;
			
			// aapt resource value: 0x7f040111
			public const int highscores_highest_rated_last_month = 2130968849;
			
			// aapt resource value: 0x7f040112
			public const int listview_item_suggestion = 2130968850;
			
			// aapt resource value: 0x7f040113
			public const int my_statistics = 2130968851;
			
			// aapt resource value: 0x7f040114
			public const int rating_view = 2130968852;
			
			// aapt resource value: 0x7f040115
			public const int share_game = 2130968853;
			
			// aapt resource value: 0x7f040116
			public const int share_view = 2130968854;
			
			// aapt resource value: 0x7f040117
			public const int shop_dialog = 2130968855;
			
			// aapt resource value: 0x7f040118
			public const int shop_storeproduct_item = 2130968856;
			
			// aapt resource value: 0x7f040119
			public const int social_achievements_completed = 2130968857;
			
			// aapt resource value: 0x7f04011a
			public const int social_achievements_list = 2130968858;
			
			// aapt resource value: 0x7f04011b
			public const int social_community = 2130968859;
			
			// aapt resource value: 0x7f04011c
			public const int tab_4 = 2130968860;
			
			// aapt resource value: 0x7f04011d
			public const int train_with_me = 2130968861;
			
			// aapt resource value: 0x7f04011e
			public const int trainings_list_free_row = 2130968862;
			
			// aapt resource value: 0x7f04011f
			public const int under_promotion = 2130968863;
			
			// aapt resource value: 0x7f040120
			public const int user_statistics = 2130968864;
			
			// aapt resource value: 0x7f040121
			public const int view_picturechooser = 2130968865;
			
			public const int dialog_whats_new_privacy = 2130969001;
		}
		
		public partial class Raw
		{
			// aapt resource value: 0x7f08001b
			public const int Crown1 = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int Crown2 = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int Crown3 = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int WinningNotificationSound = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int capture1 = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int capture2 = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int capture3 = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int capture4 = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int capture5 = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int capture6 = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int capture7 = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int capture8 = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int mana = 2131230759;
			
			// aapt resource value: 0x7f080028
			public const int mana_rallara_refill = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int move1 = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int move10 = 2131230762;
			
			// aapt resource value: 0x7f08002b
			public const int move11 = 2131230763;
			
			// aapt resource value: 0x7f08002c
			public const int move12 = 2131230764;
			
			// aapt resource value: 0x7f08002d
			public const int move2 = 2131230765;
			
			// aapt resource value: 0x7f08002e
			public const int move3 = 2131230766;
			
			// aapt resource value: 0x7f08002f
			public const int move4 = 2131230767;
			
			// aapt resource value: 0x7f080030
			public const int move5 = 2131230768;
			
			// aapt resource value: 0x7f080031
			public const int move6 = 2131230769;
			
			// aapt resource value: 0x7f080032
			public const int move7 = 2131230770;
			
			// aapt resource value: 0x7f080033
			public const int move8 = 2131230771;
			
			// aapt resource value: 0x7f080034
			public const int move9 = 2131230772;
		}
		
		public partial class Styleable
		{
			public static int[] ActionBar;
			
			public static int[] ActionBarLayout;
			
			public static int[] ActionMenuItemView;
			
			public static int[] ActionMode;
			
			public static int[] ActivityChooserView;
			
			public static int[] AdsAttrs;
			
			public static int[] AlertDialog;
			
			public static int[] AppBarLayout;
			
			public static int[] AppBarLayoutStates;
			
			public static int[] AppBarLayout_Layout;
			
			public static int[] AppCompatImageView;
			
			public static int[] AppCompatSeekBar;
			
			public static int[] AppCompatTextHelper;
			
			public static int[] AppCompatTextView;
			
			public static int[] AppCompatTheme;
			
			public static int[] BezelImageView;
			
			public static int[] BottomNavigationView;
			
			public static int[] BottomSheetBehavior_Layout;
			
			public static int[] ButtonBarLayout;
			
			public static int[] CardView;
			
			public static int[] CirclePageIndicator;
			
			public static int[] CollapsingToolbarLayout;
			
			public static int[] CollapsingToolbarLayout_Layout;
			
			public static int[] ColorStateListItem;
			
			public static int[] CompoundButton;
			
			public static int[] CoordinatorLayout;
			
			public static int[] CoordinatorLayout_Layout;
			
			public static int[] DesignTheme;
			
			public static int[] DrawerArrowToggle;
			
			public static int[] FloatingActionButton;
			
			public static int[] FloatingActionButton_Behavior_Layout;
			
			public static int[] FontFamily;
			
			public static int[] FontFamilyFont;
			
			public static int[] ForegroundLinearLayout;
			
			public static int[] LinearLayoutCompat;
			
			public static int[] LinearLayoutCompat_Layout;
			
			public static int[] ListPopupWindow;
			
			public static int[] ListView;
			
			public static int[] LoadingImageView;
			
			public static int[] MediaRouteButton;
			
			public static int[] MenuGroup;
			
			public static int[] MenuItem;
			
			public static int[] MenuView;
			
			public static int[] MvxBinding;
			
			public static int[] MvxControl;
			
			public static int[] MvxImageView;
			
			public static int[] MvxListView;
			
			public static int[] NavigationView;
			
			public static int[] PopupWindow;
			
			public static int[] PopupWindowBackgroundState;
			
			public static int[] RecycleListView;
			
			public static int[] RecyclerView;
			
			public static int[] ScrimInsetsFrameLayout;
			
			public static int[] ScrollingViewBehavior_Layout;
			
			public static int[] SearchView;
			
			public static int[] SignInButton;
			
			public static int[] SnackbarLayout;
			
			public static int[] Spinner;
			
			public static int[] SwitchCompat;
			
			public static int[] TabItem;
			
			public static int[] TabLayout;
			
			public static int[] TextAppearance;
			
			public static int[] TextInputLayout;
			
			public static int[] TitlePageIndicator;
			
			public static int[] Toolbar;
			
			public static int[] View;
			
			public static int[] ViewBackgroundHelper;
			
			public static int[] ViewPagerIndicator;
			
			public static int[] ViewStubCompat;
			
			public static int[] com_facebook_like_view;
			
			public static int[] com_facebook_login_view;
			
			public static int[] com_facebook_profile_picture_view;
		}
	}
}
#pragma warning restore 1591
