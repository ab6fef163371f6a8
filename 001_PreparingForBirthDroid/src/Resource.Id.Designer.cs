#pragma warning disable 1591

namespace PreparingForBirth.Droid {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Drawable {
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			public const int AlphaHeader = 2131493212;
			
			public const int Dialog_Cancel_Button = 2131493113;
			
			public const int Dialog_CloseImageButton = 2131493103;
			
			public const int Dialog_Contraction_Lasted = 2131493110;
			
			public const int Dialog_Contraction_LastedTimeImageButton = 2131493112;
			
			public const int Dialog_Contraction_LastedTimeTextView = 2131493111;
			
			public const int Dialog_Contraction_Started = 2131493105;
			
			public const int Dialog_Contraction_StartedDateImageButton = 2131493107;
			
			public const int Dialog_Contraction_StartedDateTextView = 2131493106;
			
			public const int Dialog_Contraction_StartedTimeImageButton = 2131493109;
			
			public const int Dialog_Contraction_StartedTimeTextView = 2131493108;
			
			public const int Dialog_OK_Button = 2131493114;
			
			public const int Dialog_RootLayout = 2131493102;
			
			public const int Dialog_TitleTextView = 2131493104;
			
			public const int LinearLayoutLayout1 = 2131493210;
			
			public const int LogoContainer = 2131493213;
			
			public const int Text = 2131493355;
			
			public const int WkBtnContainer = 2131493215;
			
			public const int action0 = 2131493366;
			
			public const int action_bar = 2131492985;
			
			public const int action_bar_activity_content = 2131492865;
			
			public const int action_bar_container = 2131492984;
			
			public const int action_bar_root = 2131492980;
			
			public const int action_bar_spinner = 2131492866;
			
			public const int action_bar_subtitle = 2131492951;
			
			public const int action_bar_title = 2131492950;
			
			public const int action_container = 2131493363;
			
			public const int action_context_bar = 2131492986;
			
			public const int action_divider = 2131493370;
			
			public const int action_done = 2131493418;
			
			public const int action_email = 2131493417;
			
			public const int action_image = 2131493364;
			
			public const int action_menu_divider = 2131492867;
			
			public const int action_menu_presenter = 2131492868;
			
			public const int action_mode_bar = 2131492982;
			
			public const int action_mode_bar_stub = 2131492981;
			
			public const int action_mode_close_button = 2131492952;
			
			public const int action_text = 2131493365;
			
			public const int actions = 2131493378;
			
			public const int activity_chooser_view_content = 2131492953;
			
			public const int @add = 2131492913;
			
			public const int adjust_height = 2131492879;
			
			public const int adjust_width = 2131492880;
			
			public const int alertSpinner = 2131493345;
			
			public const int alertTitle = 2131492973;
			
			public const int all = 2131492943;
			
			public const int always = 2131492923;
			
			public const int animationImageView = 2131493027;
			
			public const int animationImageViewOff = 2131493028;
			
			public const int telverelWebView = 2131493004;
			
			public const int telverel_Para1 = 2131493002;
			
			public const int telverel_Para2 = 2131493003;
			
			public const int telverel_Title = 2131493000;
			
			public const int telverel_joinButton = 2131493001;
			
			public const int art = 2131493326;
			
			public const int auto = 2131492885;
			
			public const int automatic = 2131492899;
			
			public const int baby_bombshell_container = 2131493218;
			
			public const int babyBombshellText = 2131493220;
			
			public const int babyBombshellTitle = 2131493219;
			
			public const int beginning = 2131492920;
			
			public const int bgImage = 2131493280;
			
			public const int blur_bg = 2131493209;
			
			public const int bottom = 2131492893;
			
			public const int bottom_Padding = 2131493084;
			
			public const int bottomtoolbarmain = 2131493186;
			
			public const int box_count = 2131492891;
			
			public const int btnContinue = 2131493317;
			
			public const int btnJoin = 2131493162;
			
			public const int btnNo = 2131493181;
			
			public const int btnNo2 = 2131493185;
			
			public const int btnNotReally = 2131493177;
			
			public const int btnNotificationsDecline = 2131493316;
			
			public const int btnOk = 2131493184;
			
			public const int btnRate = 2131493180;
			
			public const int btnTC = 2131493405;
			
			public const int btnViewEvent = 2131493169;
			
			public const int btnViewList = 2131493171;
			
			public const int btnYes = 2131493176;
			
			public const int button = 2131492892;
			
			public const int buttonPanel = 2131492960;
			
			public const int button_add_response = 2131493140;
			
			public const int button_attachment = 2131493135;
			
			public const int button_login = 2131493145;
			
			public const int button_refresh = 2131493141;
			
			public const int button_send = 2131493136;
			
			public const int button_update = 2131493149;
			
			public const int buttons = 2131493332;
			
			public const int cancel_action = 2131493367;
			
			public const int cancel_button = 2131493013;
			
			public const int cardTitle = 2131493166;
			
			public const int carelinCardBtnCall = 2131493163;
			
			public const int carelinCardBtnChat = 2131493164;
			
			public const int center = 2131492896;
			
			public const int center_horizontal = 2131492933;
			
			public const int center_vertical = 2131492934;
			
			public const int checkbox = 2131492976;
			
			public const int chronometer = 2131493374;
			
			public const int clip_horizontal = 2131492939;
			
			public const int clip_vertical = 2131492940;
			
			public const int collapseActionView = 2131492924;
			
			public const int com_facebook_body_frame = 2131493017;
			
			public const int com_facebook_button_xout = 2131493019;
			
			public const int com_facebook_device_auth_instructions = 2131493012;
			
			public const int com_facebook_fragment_container = 2131493009;
			
			public const int com_facebook_login_activity_progress_bar = 2131493014;
			
			public const int com_facebook_smart_instructions_0 = 2131493015;
			
			public const int com_facebook_smart_instructions_or = 2131493016;
			
			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131493021;
			
			public const int com_facebook_tooltip_bubble_view_text_body = 2131493020;
			
			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131493018;
			
			public const int confirmation_code = 2131493010;
			
			public const int container1 = 2131493189;
			
			public const int content111 = 2131493187;
			
			public const int contentPanel = 2131492963;
			
			public const int contraction_ShapeImage = 2131493082;
			
			public const int control = 2131493126;
			
			public const int ct_HistoryAddImageButton = 2131493057;
			
			public const int ct_HistoryButtonsLinearLayout = 2131493053;
			
			public const int ct_HistoryClearAllImageButton = 2131493056;
			
			public const int ct_HistoryClockImageView = 2131493066;
			
			public const int ct_HistoryEditImageButton = 2131493054;
			
			public const int ct_HistoryEmptyLinearLayout = 2131493065;
			
			public const int ct_HistoryEmptyTextView1 = 2131493067;
			
			public const int ct_HistoryEmptyTextView2 = 2131493068;
			
			public const int ct_HistoryHeaderBackImageButton = 2131493051;
			
			public const int ct_HistoryHeaderCutImageView = 2131493052;
			
			public const int ct_HistoryHeaderTextView = 2131493050;
			
			public const int ct_HistoryListItem_ContainerTableLayout = 2131493070;
			
			public const int ct_HistoryListItem_DeleteButton = 2131493085;
			
			public const int ct_HistoryListItem_RootRelativeLayout = 2131493069;
			
			public const int ct_HistoryListItem_TimesLinearLayout = 2131493079;
			
			public const int ct_HistoryListRelativeLayout = 2131493062;
			
			public const int ct_HistoryListView = 2131493064;
			
			public const int ct_HistoryRootRelativeLayout = 2131493048;
			
			public const int ct_HistoryShareImageButton = 2131493055;
			
			public const int ct_HistoryTitleRelativeLayout = 2131493049;
			
			public const int ct_HistoryVerticalBarView = 2131493063;
			
			public const int ct_HistoryView = 2131493047;
			
			public const int ct_HistoryWatersBrokeLinearLayout = 2131493058;
			
			public const int ct_HistoryWatersBrokeTimeTextView = 2131493060;
			
			public const int ct_RootScrollLayout = 2131493022;
			
			public const int ct_TimerAnimationRelativeLayout = 2131493026;
			
			public const int ct_TimerButtonRelativeLayout = 2131493045;
			
			public const int ct_TimerClockRelativeLayout = 2131493029;
			
			public const int ct_TimerDurationsLinearLayout = 2131493037;
			
			public const int ct_TimerHeaderTextView = 2131493024;
			
			public const int ct_TimerInTheLastTextView = 2131493034;
			
			public const int ct_TimerLayout = 2131493025;
			
			public const int ct_TimerRootLinearLayout = 2131493023;
			
			public const int ct_TimerTimeFrameLinearLayout = 2131493033;
			
			public const int ct_TimerTimeFramesButton = 2131493036;
			
			public const int ct_elapsedTextView = 2131493031;
			
			public const int ct_minsApartTextView = 2131493043;
			
			public const int ct_minsLabelTextView = 2131493044;
			
			public const int ct_minutesSpinner = 2131493035;
			
			public const int ct_numberOfContracts = 2131493032;
			
			public const int ct_secsLabelTextView = 2131493040;
			
			public const int ct_secsLongTextView = 2131493039;
			
			public const int ct_timerButton = 2131493046;
			
			public const int ct_watersImageButtonSelect = 2131493061;
			
			public const int custom = 2131492970;
			
			public const int customPanel = 2131492969;
			
			public const int dark = 2131492886;
			
			public const int datePickerContainer = 2131493293;
			
			public const int datePickerLinear = 2131493294;
			
			public const int date_picker = 2131493086;
			
			public const int date_time_set = 2131493088;
			
			public const int dayPicker = 2131493295;
			
			public const int debug_output = 2131493393;
			
			public const int decor_content_parent = 2131492983;
			
			public const int default_activity_button = 2131492956;
			
			public const int default_control_frame = 2131493325;
			
			public const int description_text = 2131493291;
			
			public const int design_bottom_sheet = 2131493092;
			
			public const int design_menu_item_action_area = 2131493099;
			
			public const int design_menu_item_action_area_stub = 2131493098;
			
			public const int design_menu_item_text = 2131493097;
			
			public const int design_navigation_view = 2131493096;
			
			public const int disableHome = 2131492907;
			
			public const int disconnect = 2131493333;
			
			public const int display_always = 2131492900;
			
			public const int dividerRow1 = 2131493398;
			
			public const int dividerRow2 = 2131493404;
			
			public const int eddRow = 2131493395;
			
			public const int editListName = 2131493361;
			
			public const int editTextItemLocation = 2131493339;
			
			public const int editTextItemNotes = 2131493337;
			
			public const int editTextItemTitle = 2131493336;
			
			public const int edit_query = 2131492987;
			
			public const int end = 2131492921;
			
			public const int end_padder = 2131493384;
			
			public const int enterAlways = 2131492928;
			
			public const int enterAlwaysCollapsed = 2131492929;
			
			public const int errorText = 2131493292;
			
			public const int exitUntilCollapsed = 2131492930;
			
			public const int expand_activities_button = 2131492954;
			
			public const int expanded_menu = 2131492975;
			
			public const int fab_organiser = 2131493353;
			
			public const int ffwd = 2131493118;
			
			public const int fill = 2131492941;
			
			public const int fill_horizontal = 2131492942;
			
			public const int fill_vertical = 2131492935;
			
			public const int fit = 2131492947;
			
			public const int @fixed = 2131492945;
			
			public const int fixed_height = 2131492948;
			
			public const int fixed_width = 2131492949;
			
			public const int focus_bg = 2131493208;
			
			public const int footer1 = 2131493191;
			
			public const int footer_border = 2131493190;
			
			public const int frameLayout1 = 2131493207;
			
			public const int headerFrame = 2131493211;
			
			public const int hiddenView = 2131493407;
			
			public const int hintBtn = 2131493351;
			
			public const int hintTextView = 2131493350;
			
			public const int hintView = 2131493349;
			
			public const int home = 2131492869;
			
			public const int homeAsUp = 2131492908;
			
			public const int htmlView = 2131493392;
			
			public const int icon = 2131492958;
			
			public const int icon_group = 2131493379;
			
			public const int icon_only = 2131492882;
			
			public const int ifRoom = 2131492925;
			
			public const int image = 2131492955;
			
			public const int imageView = 2131493158;
			
			public const int imageView1 = 2131493165;
			
			public const int imageView2 = 2131493170;
			
			public const int imgCheckBox = 2131493354;
			
			public const int imgIcon = 2131493356;
			
			public const int imgView = 2131493359;
			
			public const int info = 2131493375;
			
			public const int inline = 2131492894;
			
			public const int input_email = 2131493131;
			
			public const int input_message = 2131493133;
			
			public const int input_name = 2131493130;
			
			public const int input_password = 2131493144;
			
			public const int input_subject = 2131493132;
			
			public const int introBlurredBackgroundImageView = 2131493281;
			
			public const int IntroContentLayout = 2131493279;
			
			public const int IntroEddLayout = 2131493290;
			
			public const int introFeatureFirstFrameImageView = 2131493285;
			
			public const int introFeatureLayout = 2131493282;
			
			public const int introFeaturePhoneLayout = 2131493283;
			
			public const int introFeatureText = 2131493289;
			
			public const int introFeatureTextsLayout = 2131493287;
			
			public const int introFeatureTitle = 2131493288;
			
			public const int introNotificationAlertImageView = 2131493311;
			
			public const int introNotificationDateTextView = 2131493310;
			
			public const int introNotificationPhoneLayout = 2131493308;
			
			public const int introNotificationsBottomLayout = 2131493312;
			
			public const int introNotificationsCorrectEddText = 2131493306;
			
			public const int introNotificationsEDD = 2131493305;
			
			public const int introNotificationsLayout = 2131493303;
			
			public const int introNotificationsMiddleLayout = 2131493307;
			
			public const int introNotificationsPhoneImageView = 2131493309;
			
			public const int introNotificationsText = 2131493315;
			
			public const int introNotificationsTextLayout = 2131493313;
			
			public const int introNotificationsTitle = 2131493314;
			
			public const int introNotificationsTopLayout = 2131493304;
			
			public const int introPhoneAnimationView = 2131493286;
			
			public const int introPhoneImageView = 2131493284;
			
			public const int IntroRootLayout = 2131493277;
			
			public const int IntroSplashScreenImageView = 2131493278;
			
			public const int introTermsLayout = 2131493299;
			
			public const int introTermsLogoImageView = 2131493300;
			
			public const int introTermsScrollView = 2131493301;
			
			public const int introTermsWebView = 2131493302;
			
			public const int itemDetailSummary = 2131493358;
			
			public const int itemName = 2131493357;
			
			public const int item_touch_helper_previous_elevation = 2131492864;
			
			public const int label_author = 2131493151;
			
			public const int label_date = 2131493152;
			
			public const int label_last_updated = 2131493138;
			
			public const int label_message = 2131493127;
			
			public const int label_text = 2131493153;
			
			public const int label_title = 2131493147;
			
			public const int label_version = 2131493148;
			
			public const int large = 2131492902;
			
			public const int largeLabel = 2131493090;
			
			public const int layoutOptionsContainer = 2131493173;
			
			public const int lblNotification = 2131493400;
			
			public const int lblNotification1 = 2131493402;
			
			public const int left = 2131492897;
			
			public const int light = 2131492887;
			
			public const int line1 = 2131493380;
			
			public const int line3 = 2131493382;
			
			public const int linearLayout1 = 2131493006;
			
			public const int linearLayout7 = 2131493038;
			
			public const int linearLayout8 = 2131493042;
			
			public const int linearLayoutButtonGroup1 = 2131493175;
			
			public const int linearLayoutOption1 = 2131493174;
			
			public const int linearLayoutOption2 = 2131493178;
			
			public const int linearLayoutOption3 = 2131493182;
			
			public const int linearLayoutPips = 2131493223;
			
			public const int linearSwipe1 = 2131493156;
			
			public const int linearSwipeRate = 2131493172;
			
			public const int linearText = 2131493157;
			
			public const int listLayout = 2131493352;
			
			public const int listLayoutDetail = 2131493362;
			
			public const int listMode = 2131492905;
			
			public const int list_attachments = 2131493154;
			
			public const int list_feedback_messages = 2131493142;
			
			public const int list_header_title = 2131493318;
			
			public const int list_item = 2131492957;
			
			public const int locationLabel = 2131493338;
			
			public const int logoHome = 2131493214;
			
			public const int markAsCompleteTextView = 2131493360;
			
			public const int masked = 2131493416;
			
			public const int media_actions = 2131493369;
			
			public const int media_route_control_frame = 2131493324;
			
			public const int media_route_list = 2131493320;
			
			public const int media_route_volume_layout = 2131493330;
			
			public const int media_route_volume_slider = 2131493331;
			
			public const int mediacontroller_progress = 2131493121;
			
			public const int messenger_send_button = 2131493319;
			
			public const int middle = 2131492922;
			
			public const int mini = 2131492944;
			
			public const int monthPicker = 2131493296;
			
			public const int multiply = 2131492914;
			
			public const int my_awesome_toolbar = 2131493188;
			
			public const int navigation_header_container = 2131493095;
			
			public const int never = 2131492926;
			
			public const int never_display = 2131492901;
			
			public const int next = 2131493119;
			
			public const int none = 2131492881;
			
			public const int normal = 2131492903;
			
			public const int notesLabel = 2131493335;
			
			public const int notificationDescTextView = 2131493348;
			
			public const int notificationRow1 = 2131493399;
			
			public const int notificationRow2 = 2131493401;
			
			public const int notification_background = 2131493377;
			
			public const int notification_main_column = 2131493372;
			
			public const int notification_main_column_container = 2131493371;
			
			public const int open_graph = 2131492888;
			
			public const int pa_listArticleImageView = 2131493388;
			
			public const int pa_listArticleReadStatus = 2131493390;
			
			public const int pa_listArticleTitleButton = 2131493389;
			
			public const int pa_listSectionTitleTextView = 2131493391;
			
			public const int pa_list_rootLinearLayout = 2131493385;
			
			public const int pa_webView = 2131493101;
			
			public const int page = 2131492889;
			
			public const int pager = 2131493411;
			
			public const int pagerContainer = 2131493222;
			
			public const int pagerPipsBombshellContainer = 2131493217;
			
			public const int pagerPipsContainer = 2131493221;
			
			public const int parallax = 2131492937;
			
			public const int parentPanel = 2131492962;
			
			public const int pin = 2131492938;
			
			public const int play = 2131493117;
			
			public const int play_pause = 2131493327;
			
			public const int prev = 2131493115;
			
			public const int progress_bar = 2131493011;
			
			public const int progress_circular = 2131492870;
			
			public const int progress_horizontal = 2131492871;
			
			public const int pushToggle = 2131493403;
			
			public const int radio = 2131492978;
			
			public const int readMore = 2131493161;
			
			public const int relativeLayout1 = 2131493386;
			
			public const int remindMeLabel = 2131493343;
			
			public const int remindMeText = 2131493344;
			
			public const int resetReminderBtn = 2131493346;
			
			public const int rew = 2131493116;
			
			public const int right = 2131492898;
			
			public const int right_icon = 2131493376;
			
			public const int right_side = 2131493373;
			
			public const int route_name = 2131493322;
			
			public const int row0 = 2131493225;
			
			public const int row1 = 2131493229;
			
			public const int row2 = 2131493235;
			
			public const int row3 = 2131493241;
			
			public const int row4 = 2131493247;
			
			public const int row5 = 2131493253;
			
			public const int row6 = 2131493259;
			
			public const int row7 = 2131493265;
			
			public const int row8 = 2131493271;
			
			public const int screen = 2131492915;
			
			public const int scroll = 2131492931;
			
			public const int scrollIndicatorDown = 2131492968;
			
			public const int scrollIndicatorUp = 2131492964;
			
			public const int scrollView = 2131492965;
			
			public const int scrollView1 = 2131493408;
			
			public const int scrollable = 2131492946;
			
			public const int search_badge = 2131492989;
			
			public const int search_bar = 2131492988;
			
			public const int search_button = 2131492990;
			
			public const int search_close_btn = 2131492995;
			
			public const int search_edit_frame = 2131492991;
			
			public const int search_go_btn = 2131492997;
			
			public const int search_mag_icon = 2131492992;
			
			public const int search_plate = 2131492993;
			
			public const int search_src_text = 2131492994;
			
			public const int search_voice_btn = 2131492998;
			
			public const int select_dialog_listview = 2131492999;
			
			public const int settings = 2131493323;
			
			public const int shortcut = 2131492977;
			
			public const int showCustom = 2131492909;
			
			public const int showHome = 2131492910;
			
			public const int showTitle = 2131492911;
			
			public const int shutter = 2131493124;
			
			public const int sliding_tabs = 2131493410;
			
			public const int small = 2131492904;
			
			public const int smallLabel = 2131493089;
			
			public const int snackbar_action = 2131493094;
			
			public const int snackbar_text = 2131493093;
			
			public const int snap = 2131492932;
			
			public const int spacer = 2131492961;
			
			public const int spinner2 = 2131493297;
			
			public const int split_action_bar = 2131492872;
			
			public const int src_atop = 2131492916;
			
			public const int src_in = 2131492917;
			
			public const int src_over = 2131492918;
			
			public const int standard = 2131492883;
			
			public const int start = 2131492936;
			
			public const int status_bar_latest_event_content = 2131493368;
			
			public const int stop = 2131493334;
			
			public const int submenuarrow = 2131492979;
			
			public const int submit_area = 2131492996;
			
			public const int subtitle = 2131493329;
			
			public const int subtitles = 2131493125;
			
			public const int syncSwitch = 2131493347;
			
			public const int tab1 = 2131493192;
			
			public const int tab1_icon = 2131493193;
			
			public const int tab1_text = 2131493194;
			
			public const int tab2 = 2131493195;
			
			public const int tab2_icon = 2131493196;
			
			public const int tab2_text = 2131493197;
			
			public const int tab3 = 2131493198;
			
			public const int tab3_icon = 2131493199;
			
			public const int tab3_text = 2131493200;
			
			public const int tab4 = 2131493201;
			
			public const int tab4_icon = 2131493202;
			
			public const int tab4_text = 2131493203;
			
			public const int tab5 = 2131493204;
			
			public const int tab5_icon = 2131493205;
			
			public const int tab5_text = 2131493206;
			
			public const int tabMode = 2131492906;
			
			public const int tableLayout1 = 2131493394;
			
			public const int tableRowFrequency = 2131493071;
			
			public const int tableRowTimes = 2131493078;
			
			public const int termsTextView = 2131493298;
			
			public const int text = 2131493383;
			
			public const int text2 = 2131493381;
			
			public const int textSpacerNoButtons = 2131492967;
			
			public const int textSpacerNoTitle = 2131492966;
			
			public const int textView1 = 2131493059;
			
			public const int textView3 = 2131493083;
			
			public const int text_headline = 2131493143;
			
			public const int text_input_password_toggle = 2131493100;
			
			public const int text_wrapper = 2131493328;
			
			public const int textinput_counter = 2131492876;
			
			public const int textinput_error = 2131492877;
			
			public const int time = 2131493122;
			
			public const int timeToNext_ShapeImage = 2131493076;
			
			public const int time_current = 2131493120;
			
			public const int time_picker = 2131493087;
			
			public const int timerContainer = 2131493030;
			
			public const int timerDivider = 2131493041;
			
			public const int tipText = 2131493168;
			
			public const int tipTitle = 2131493167;
			
			public const int tip_footerImageView = 2131493155;
			
			public const int title = 2131492959;
			
			public const int titleDividerNoCustom = 2131492974;
			
			public const int title_bar = 2131493321;
			
			public const int title_template = 2131492972;
			
			public const int top = 2131492895;
			
			public const int topPanel = 2131492971;
			
			public const int touch_outside = 2131493091;
			
			public const int transition_current_scene = 2131492874;
			
			public const int transition_scene_layoutid_cache = 2131492875;
			
			public const int tvBody = 2131493008;
			
			public const int tvTitle = 2131493007;
			
			public const int txtBtnUpdate = 2131493396;
			
			public const int txtContractionDurationTextView = 2131493081;
			
			public const int txtContractionTimeTextView = 2131493080;
			
			public const int txtEdd = 2131493397;
			
			public const int txtFrequency = 2131493077;
			
			public const int txtText = 2131493160;
			
			public const int txtTitle = 2131493159;
			
			public const int txtTitle2 = 2131493179;
			
			public const int txtTitle3 = 2131493183;
			
			public const int txtVersion = 2131493406;
			
			public const int txtWatersBrokenContent = 2131493073;
			
			public const int txtWatersBrokenLayout = 2131493072;
			
			public const int txtWatersBrokenText = 2131493075;
			
			public const int unknown = 2131492890;
			
			public const int up = 2131492873;
			
			public const int useLogo = 2131492912;
			
			public const int vg_cover = 2131493005;
			
			public const int video_frame = 2131493123;
			
			public const int view_header = 2131493146;
			
			public const int view_offset_helper = 2131492878;
			
			public const int visible = 2131493415;
			
			public const int watersBrokeImage = 2131493074;
			
			public const int webTerms = 2131493409;
			
			public const int web_update_details = 2131493150;
			
			public const int week_selector = 2131493224;
			
			public const int weekSelectorBtn = 2131493216;
			
			public const int weekSelectorTitle = 2131493227;
			
			public const int whenDateText = 2131493341;
			
			public const int whenLabel = 2131493340;
			
			public const int whenTimeText = 2131493342;
			
			public const int whiteLayout = 2131493387;
			
			public const int wide = 2131492884;
			
			public const int withText = 2131492927;
			
			public const int wkBtn10 = 2131493237;
			
			public const int wkBtn11 = 2131493238;
			
			public const int wkBtn12 = 2131493239;
			
			public const int wkBtn13 = 2131493240;
			
			public const int wkBtn14 = 2131493242;
			
			public const int wkBtn15 = 2131493243;
			
			public const int wkBtn16 = 2131493244;
			
			public const int wkBtn17 = 2131493245;
			
			public const int wkBtn18 = 2131493246;
			
			public const int wkBtn19 = 2131493248;
			
			public const int wkBtn1_4 = 2131493230;
			
			public const int wkBtn20 = 2131493249;
			
			public const int wkBtn21 = 2131493250;
			
			public const int wkBtn22 = 2131493251;
			
			public const int wkBtn23 = 2131493252;
			
			public const int wkBtn24 = 2131493254;
			
			public const int wkBtn25 = 2131493255;
			
			public const int wkBtn26 = 2131493256;
			
			public const int wkBtn27 = 2131493257;
			
			public const int wkBtn28 = 2131493258;
			
			public const int wkBtn29 = 2131493260;
			
			public const int wkBtn30 = 2131493261;
			
			public const int wkBtn31 = 2131493262;
			
			public const int wkBtn32 = 2131493263;
			
			public const int wkBtn33 = 2131493264;
			
			public const int wkBtn34 = 2131493266;
			
			public const int wkBtn35 = 2131493267;
			
			public const int wkBtn36 = 2131493268;
			
			public const int wkBtn37 = 2131493269;
			
			public const int wkBtn38 = 2131493270;
			
			public const int wkBtn39 = 2131493272;
			
			public const int wkBtn40 = 2131493273;
			
			public const int wkBtn41 = 2131493274;
			
			public const int wkBtn5 = 2131493231;
			
			public const int wkBtn6 = 2131493232;
			
			public const int wkBtn7 = 2131493233;
			
			public const int wkBtn8 = 2131493234;
			
			public const int wkBtn9 = 2131493236;
			
			public const int wkBtnClear1 = 2131493275;
			
			public const int wkBtnClear2 = 2131493276;
			
			public const int wkBtnClose = 2131493228;
			
			public const int wkSelectorSpacer = 2131493226;
			
			public const int wrap_content = 2131492919;
			
			public const int wrapper_attachments = 2131493134;
			
			public const int wrapper_feedback = 2131493129;
			
			public const int wrapper_feedback_scroll = 2131493128;
			
			public const int wrapper_messages = 2131493137;
			
			public const int wrapper_messages_buttons = 2131493139;
			
			public const int yoc_Para1 = 2131493413;
			
			public const int yoc_Title = 2131493412;
			
			public const int yoc_writeReviewButton = 2131493414;
			
			public const int DeclineNotificationsButton = 2131493419; // 0x7f0c022b
			public const int FeatureLayout = 2131493420; // 0x7f0c022c
			public const int FeaturePhoneAnimationView = 2131493421; // 0x7f0c022d
			public const int FeaturePhoneFirstFrameImageView = 2131493422; // 0x7f0c022e
			public const int FeaturePhoneLayout = 2131493423; // 0x7f0c022f
			public const int FeatureTextTextView = 2131493424; // 0x7f0c0230
			public const int FeatureTextsLayout = 2131493425; // 0x7f0c0231
			public const int FeatureTitleTextView = 2131493426; // 0x7f0c0232
			public const int HomeAdviceCardSubheading = 2131493427; // 0x7f0c0233
			public const int HomeCarelineHeading = 2131493428; // 0x7f0c0234
			public const int HomeCarelineSubheading = 2131493429; // 0x7f0c0235
			public const int HomeMyBodyCardSubheading = 2131493430; // 0x7f0c0236
			public const int IncorrectEDDTermsTextView = 2131493431; // 0x7f0c0237
			public const int IntroContinueButton = 2131493432; // 0x7f0c0238
			public const int IntroEddDayNumberPicker = 2131493433; // 0x7f0c0239
			public const int IntroEddErrorTextView = 2131493434; // 0x7f0c023a
			public const int IntroEddMonthNumberPicker = 2131493435; // 0x7f0c023b
			public const int IntroEddPickerContainer = 2131493436; // 0x7f0c023c
			public const int IntroEddTermsTextView = 2131493437; // 0x7f0c023d
			public const int IntroPhoneRootBlurredImageView = 2131493438; // 0x7f0c023e
			public const int LayoutCard = 2131493439; // 0x7f0c023f
			public const int NotificationsAlertImageView = 2131493440; // 0x7f0c0240
			public const int NotificationsDateTextView = 2131493441; // 0x7f0c0241
			public const int NotificationsEddTextView = 2131493442; // 0x7f0c0242
			public const int NotificationsLayout = 2131493443; // 0x7f0c0243
			public const int PacApp = 2131493444; // 0x7f0c0244
			public const int TermsLayout = 2131493446; // 0x7f0c0246
			public const int TermsScrollView = 2131493447; // 0x7f0c0247
			public const int action_organiser_add_save = 2131493448; // 0x7f0c0248
			public const int animationBackground = 2131493449; // 0x7f0c0249
			public const int averageMinutesApartTextView = 2131493450; // 0x7f0c024a
			public const int averageSecondsLastTextView = 2131493451; // 0x7f0c024b
			public const int bottomCutView = 2131493452; // 0x7f0c024c
			public const int btnAdd = 2131493453; // 0x7f0c024d
			public const int btnTerms = 2131493454; // 0x7f0c024e
			public const int btnText = 2131493455; // 0x7f0c024f
			public const int buttonListDetail_Email = 2131493456; // 0x7f0c0250
			public const int buttonRight = 2131493457; // 0x7f0c0251
			public const int cardDetailText_Header = 2131493458; // 0x7f0c0252
			public const int cardDetailText_HeaderIcon = 2131493459; // 0x7f0c0253
			public const int cardDetailText_RightArrow = 2131493460; // 0x7f0c0254
			public const int cardHeading = 2131493461; // 0x7f0c0255
			public const int cardRate_HeaderText = 2131493462; // 0x7f0c0256
			public const int cardRate_Icon = 2131493463; // 0x7f0c0257
			public const int cardRate_MainLayout = 2131493464; // 0x7f0c0258
			public const int cardRate_NoThanksButton = 2131493465; // 0x7f0c0259
			public const int cardRate_NoThanksButton2 = 2131493466; // 0x7f0c025a
			public const int cardRate_NotRealNotReallyLayout = 2131493467; // 0x7f0c025b
			public const int cardRate_NotRealYesYesLayout = 2131493468; // 0x7f0c025c
			public const int cardRate_NotReallyYesNoButton = 2131493469; // 0x7f0c025d
			public const int cardRate_OkButton = 2131493470; // 0x7f0c025e
			public const int cardRate_RateButton = 2131493471; // 0x7f0c025f
			public const int cardRate_YesYesNoButton = 2131493472; // 0x7f0c0260
			public const int cardTelverelMainLayout = 2131493473; // 0x7f0c0261
			public const int cardTelverel_description = 2131493474; // 0x7f0c0262
			public const int cardText = 2131493475; // 0x7f0c0263
			public const int check_this_week = 2131493476; // 0x7f0c0264
			public const int clearAllDialogCancel = 2131493477; // 0x7f0c0265
			public const int clearAllDialogNoButton = 2131493478; // 0x7f0c0266
			public const int clearAllDialogRootView = 2131493479; // 0x7f0c0267
			public const int clearAllDialogYesButton = 2131493480; // 0x7f0c0268
			public const int confirmTextView = 2131493481; // 0x7f0c0269
			public const int contractionHistoryHeader = 2131493482; // 0x7f0c026a
			public const int contractionHistoryListEmptyText1 = 2131493483; // 0x7f0c026b
			public const int contractionHistoryListEmptyView = 2131493484; // 0x7f0c026c
			public const int contractionHistoryListRelativeLayout = 2131493485; // 0x7f0c026d
			public const int contractionHistoryListView = 2131493486; // 0x7f0c026e
			public const int contractionHistoryRelativeLayout = 2131493487; // 0x7f0c026f
			public const int contractionHistoryTextView = 2131493488; // 0x7f0c0270
			public const int contractionHistoryViewAddButton = 2131493489; // 0x7f0c0271
			public const int contractionHistoryViewBackButton = 2131493490; // 0x7f0c0272
			public const int contractionHistoryViewClearAllButton = 2131493491; // 0x7f0c0273
			public const int contractionHistoryViewEditButton = 2131493492; // 0x7f0c0274
			public const int contractionHistoryViewShareButton = 2131493493; // 0x7f0c0275
			public const int copyright = 2131493494; // 0x7f0c0276
			public const int dateButton = 2131493495; // 0x7f0c0277
			public const int date_picker_table_row = 2131493496; // 0x7f0c0278
			public const int deliveryplanList = 2131493497; // 0x7f0c0279
			public const int detail_alert = 2131493498; // 0x7f0c027a
			public const int due_date_label = 2131493499; // 0x7f0c027b
			public const int eventDateTextView = 2131493500; // 0x7f0c027c
			public const int eventDateTopic = 2131493501; // 0x7f0c027d
			public const int eventLocationEditText = 2131493502; // 0x7f0c027e
			public const int eventNameEditText = 2131493503; // 0x7f0c027f
			public const int eventNotesEditText = 2131493504; // 0x7f0c0280
			public const int eventReminderTextView = 2131493505; // 0x7f0c0281
			public const int eventTimeTextView = 2131493506; // 0x7f0c0282
			public const int eventTitle = 2131493507; // 0x7f0c0283
			public const int hint = 2131493508; // 0x7f0c0284
			public const int hintClear = 2131493509; // 0x7f0c0285
			public const int hintText = 2131493510; // 0x7f0c0286
			public const int homeCarouselItemBody = 2131493511; // 0x7f0c0287
			public const int homeCarouselItemContent = 2131493512; // 0x7f0c0288
			public const int homeCarouselItemTitle = 2131493513; // 0x7f0c0289
			public const int home_logo = 2131493514; // 0x7f0c028a
			public const int iconCall = 2131493515; // 0x7f0c028b
			public const int iconSpeak = 2131493516; // 0x7f0c028c
			public const int itemAdd_ItemCompleteState = 2131493517; // 0x7f0c028d
			public const int itemAdd_ItemNotes = 2131493518; // 0x7f0c028e
			public const int itemAdd_ItemTittle = 2131493519; // 0x7f0c028f
			public const int listDetailHintText = 2131493520; // 0x7f0c0290
			public const int listDetail_close = 2131493521; // 0x7f0c0291
			public const int listNameInput = 2131493522; // 0x7f0c0292
			public const int menu_done = 2131493523; // 0x7f0c0293
			public const int metricsRelativeLayout = 2131493524; // 0x7f0c0294
			public const int minutesSpinner = 2131493525; // 0x7f0c0295
			public const int myOrganiserDetailActivity_actionButton = 2131493526; // 0x7f0c0296
			public const int myOrganiserDetailList = 2131493527; // 0x7f0c0297
			public const int myOrganiserLists_floatingActionButton = 2131493528; // 0x7f0c0298
			public const int notificationDescriptionTextView = 2131493529; // 0x7f0c0299
			public const int notifications_switch = 2131493530; // 0x7f0c029a
			public const int numberOfContractionsTakingPlaceTextView = 2131493531; // 0x7f0c029b
			public const int organiserDetailItemCheckbox = 2131493532; // 0x7f0c029c
			public const int organiserDetailItemIcon = 2131493533; // 0x7f0c029d
			public const int organiserDetailItemNotes = 2131493534; // 0x7f0c029e
			public const int organiserDetailItemTextView = 2131493535; // 0x7f0c029f
			public const int organiserTextView = 2131493536; // 0x7f0c02a0
			public const int pips = 2131493537; // 0x7f0c02a1
			public const int rate_star = 2131493538; // 0x7f0c02a2
			public const int removeMeTest = 2131493539; // 0x7f0c02a3
			public const int rootLayout = 2131493540; // 0x7f0c02a4
			public const int rootView = 2131493541; // 0x7f0c02a5
			public const int root_list = 2131493542; // 0x7f0c02a6
			public const int saveButton = 2131493543; // 0x7f0c02a7
			public const int sectionLabel = 2131493544; // 0x7f0c02a8
			public const int side_notification_description = 2131493545; // 0x7f0c02a9
			public const int side_notification_label = 2131493546; // 0x7f0c02aa
			public const int summaryText = 2131493547; // 0x7f0c02ab
			public const int tabLayout = 2131493548; // 0x7f0c02ac
			public const int termsWebView = 2131493549; // 0x7f0c02ad
			public const int textview_summary = 2131493550; // 0x7f0c02ae
			public const int timeFramesTextView = 2131493551; // 0x7f0c02af
			public const int timeframesImageView = 2131493552; // 0x7f0c02b0
			public const int timerButton = 2131493553; // 0x7f0c02b1
			public const int timerButtonRelativeLayout = 2131493554; // 0x7f0c02b2
			public const int timerElapsedTextView = 2131493555; // 0x7f0c02b3
			public const int timerLinearLayout = 2131493556; // 0x7f0c02b4
			public const int userImageView = 2131493557; // 0x7f0c02b5
			public const int versionnumber = 2131493558; // 0x7f0c02b6
			public const int view_pager_layout = 2131493559; // 0x7f0c02b7
			public const int viewpager = 2131493560; // 0x7f0c02b8
			public const int watersBrokenImageView = 2131493561; // 0x7f0c02b9
			public const int web_view = 2131493562; // 0x7f0c02ba
			public const int week_selector_button = 2131493563; // 0x7f0c02bb
			public const int week_selector_close_btn = 2131493564; // 0x7f0c02bc
			public const int wkBtn1To4 = 2131493565; // 0x7f0c02bd
			public const int your_opinion_counts = 2131493566; // 0x7f0c02be
			public const int btnLicense = 2131493900; // 0x7f0c030c
			public const int btnNotifications = 2131493901; // 0x7f0c030d
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			public const int abc_config_activityDefaultDur = 2131165185;
			
			public const int abc_config_activityShortDur = 2131165186;
			
			public const int app_bar_elevation_anim_duration = 2131165190;
			
			public const int bottom_sheet_slide_duration = 2131165191;
			
			public const int cancel_button_image_alpha = 2131165187;
			
			public const int design_snackbar_text_max_lines = 2131165189;
			
			public const int google_play_services_version = 2131165184;
			
			public const int hide_password_duration = 2131165192;
			
			public const int num_cols = 2131165194;
			
			public const int show_password_duration = 2131165193;
			
			public const int status_bar_notification_info_maxnum = 2131165188;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
	}
}
#pragma warning restore 1591
