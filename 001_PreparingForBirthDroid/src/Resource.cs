using System;
using Android.Runtime;

// ReSharper disable once CheckNamespace
namespace PreparingForBirth.Droid
{
	public partial class Resource
	{
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_bar_view_list_nav_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_menu_item_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_menu_layout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_mode_bar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_action_mode_close_item_material = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_activity_chooser_view_list_item = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_button_bar_material = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_alert_dialog_material = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_alert_dialog_title_material = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_dialog_title_material = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_expanded_menu_layout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_checkbox = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_icon = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_layout = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_list_menu_item_radio = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_popup_menu_header_item_layout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_popup_menu_item_layout = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_screen_content_include = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_screen_simple = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_screen_simple_overlay_action_mode = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_screen_toolbar = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int abc_search_dropdown_item_icons_2line = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int abc_search_view = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int abc_select_dialog_material = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int Telverel = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int TelverelJoinViaWeb = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int carousel_page_item = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int com_facebook_activity_layout = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int com_facebook_device_auth_dialog_fragment = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int com_facebook_login_fragment = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int com_facebook_smart_device_dialog_fragment = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int com_facebook_tooltip_bubble = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int ContractionTimer = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int ContractionTimer_History = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int ContractionTimer_History_ListRow = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int ContractionTimer_Spinner_DropDown_Item = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int ContractionTimer_Spinner_Item = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int date_time_picker = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int design_bottom_navigation_item = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int design_bottom_sheet_dialog = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int design_layout_snackbar = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int design_layout_snackbar_include = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int design_layout_tab_icon = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int design_layout_tab_text = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int design_menu_item_action_area = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int design_navigation_item = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int design_navigation_item_header = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int design_navigation_item_separator = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int design_navigation_item_subheader = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int design_navigation_menu = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int design_navigation_menu_item = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int design_text_input_password_icon = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int Development_Article = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int Dialog_Contraction = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int Dialog_ContractionTimer_ClearAll = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int Dialog_ContractionTimer_ClearItem = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int exo_playback_control_view = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int exo_simple_player_view = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int hockeyapp_activity_expiry_info = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int hockeyapp_activity_feedback = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int hockeyapp_activity_login = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int hockeyapp_activity_update = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int hockeyapp_fragment_update = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int hockeyapp_view_feedback_message = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int home_list_header = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int HomeCardAdvice = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int HomeCardTelverel = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int HomeCardCareline = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int HomeCardClear = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int HomeCardDevelopment = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int HomeCardEvent = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int HomeCardList = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int HomeCardRate = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int HomeCardTip = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int HomeCardVideo = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int HomeLayout = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int HomePager = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int Intro = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int ListHeader = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int messenger_button_send_blue_large = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int messenger_button_send_blue_round = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int messenger_button_send_blue_small = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int messenger_button_send_white_large = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int messenger_button_send_white_round = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int messenger_button_send_white_small = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int mr_media_route_chooser_dialog = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int mr_media_route_controller_material_dialog_b = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int mr_media_route_list_item = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int MyOrganiser_EventAdd = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int MyOrganiser_EventsAll = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int MyOrganiser_EventsRow = 2130903133;
			
			// aapt resource value: 0x7f03005e
			public const int MyOrganiser_Hint = 2130903134;
			
			// aapt resource value: 0x7f03005f
			public const int MyOrganiser_ItemAdd = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int MyOrganiser_ItemRow = 2130903136;
			
			// aapt resource value: 0x7f030061
			public const int MyOrganiser_ListAdd = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int MyOrganiser_ListDetail = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int MyOrganiser_ListRow = 2130903139;
			
			// aapt resource value: 0x7f030064
			public const int MyOrganiser_ListsAll = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int notification_action = 2130903141;
			
			// aapt resource value: 0x7f030066
			public const int notification_action_tombstone = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int notification_media_action = 2130903143;
			
			// aapt resource value: 0x7f030068
			public const int notification_media_cancel_action = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int notification_template_big_media = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int notification_template_big_media_custom = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int notification_template_big_media_narrow = 2130903147;
			
			// aapt resource value: 0x7f03006c
			public const int notification_template_big_media_narrow_custom = 2130903148;
			
			// aapt resource value: 0x7f03006d
			public const int notification_template_custom_big = 2130903149;
			
			// aapt resource value: 0x7f03006e
			public const int notification_template_icon_group = 2130903150;
			
			// aapt resource value: 0x7f03006f
			public const int notification_template_lines_media = 2130903151;
			
			// aapt resource value: 0x7f030070
			public const int notification_template_media = 2130903152;
			
			// aapt resource value: 0x7f030071
			public const int notification_template_media_custom = 2130903153;
			
			// aapt resource value: 0x7f030072
			public const int notification_template_part_chronometer = 2130903154;
			
			// aapt resource value: 0x7f030073
			public const int notification_template_part_time = 2130903155;
			
			// aapt resource value: 0x7f030074
			public const int practical_advice_article = 2130903156;
			
			// aapt resource value: 0x7f030075
			public const int PracticalAdvice_List = 2130903157;
			
			// aapt resource value: 0x7f030076
			public const int PracticalAdvice_List_Article = 2130903158;
			
			// aapt resource value: 0x7f030077
			public const int PracticalAdvice_List_Section = 2130903159;
			
			// aapt resource value: 0x7f030078
			public const int select_dialog_item_material = 2130903160;
			
			// aapt resource value: 0x7f030079
			public const int select_dialog_multichoice_material = 2130903161;
			
			// aapt resource value: 0x7f03007a
			public const int select_dialog_singlechoice_material = 2130903162;
			
			// aapt resource value: 0x7f03007b
			public const int settings_detail = 2130903163;
			
			// aapt resource value: 0x7f03007c
			public const int settings_list = 2130903164;
			
			// aapt resource value: 0x7f03007d
			public const int support_simple_spinner_dropdown_item = 2130903165;
			
			// aapt resource value: 0x7f03007e
			public const int Terms = 2130903166;
			
			// aapt resource value: 0x7f03007f
			public const int ViewPager_Root = 2130903167;
			
			// aapt resource value: 0x7f030080
			public const int your_opinion_counts = 2130903168;
			
			public const int CardRate = 2130903169; // 0x7f030081
			public const int CardTelverel = 2130903170; // 0x7f030082
			public const int ConfirmDialog = 2130903171; // 0x7f030083
			public const int ContractionActivity = 2130903172; // 0x7f030084
			public const int HomeCarouselItem = 2130903173; // 0x7f030085
			public const int HomeFragmentAdvice = 2130903174; // 0x7f030086
			public const int HomeFragmentCareline = 2130903175; // 0x7f030087
			public const int HomeFragmentClear = 2130903176; // 0x7f030088
			public const int HomeFragmentDevelopment = 2130903177; // 0x7f030089
			public const int HomeFragmentEvent = 2130903178; // 0x7f03008a
			public const int HomeFragmentList = 2130903179; // 0x7f03008b
			public const int HomeFragmentTip = 2130903180; // 0x7f03008c
			public const int HomeFragmentVideo = 2130903181; // 0x7f03008d
			public const int LayoutItemAdd = 2130903182; // 0x7f03008e
			public const int LayoutListDetail = 2130903183; // 0x7f03008f
			public const int ListAddLayout = 2130903184; // 0x7f030090
			public const int OrganiserDetailItemLayout = 2130903185; // 0x7f030091
			public const int OrganiserItemLayout = 2130903186; // 0x7f030092
			public const int ToolbarActivity_MyOrganiser_Events = 2130903187; // 0x7f030093
			public const int ToolbarActivity_MyOrganiser_Lists = 2130903188; // 0x7f030094
			public const int ToolbarActivity_ViewPager = 2130903189; // 0x7f030095
			public const int activity_intro = 2130903190; // 0x7f030096
			public const int home = 2130903191; // 0x7f030097
			public const int organiser_event = 2130903192; // 0x7f030098
			public const int organiser_event_add_update = 2130903193; // 0x7f030099
			public const int practical_advice_development_article = 2130903194; // 0x7f03009a
			public const int practical_list = 2130903195; // 0x7f03009b
			public const int practical_list_item = 2130903196; // 0x7f03009c
			public const int practical_list_item_section = 2130903197; // 0x7f03009d
			
			static Layout()
			{
				ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Menu
		{
			
			// aapt resource value: 0x7f0f0000
			public const int ListDetailActionBarMenu = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int ListItemActionBarMenu = 2131689473;
			
			// aapt resource value: 0x7f0f0002
			public const int ListOfListsActionBarMenu = 2131689474;
			
			public const int item_add = 2131689475; // 0x7f0f0003
			public const int list_detail = 2131689476; // 0x7f0f0004
			public const int organiser_add_action = 2131689477; // 0x7f0f0005
			public const int single_add_update_info = 2131689478; // 0x7f0f0006
			
			static Menu()
			{
				ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public class Raw
		{
			
			// aapt resource value: 0x7f060000
			public const int ContractionTimer = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int gtm_analytics = 2131099649;
			
			static Raw()
			{
				ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f080080
			public const int ApplicationName = 2131230848;
			
			// aapt resource value: 0x7f0800d0
			public const int ApplicationTitle = 2131230928;
			
			// aapt resource value: 0x7f08015f
			public const int FacebookApplicationId = 2131231071;
			
			// aapt resource value: 0x7f08007f
			public const int Hello = 2131230847;
			
			// aapt resource value: 0x7f080056
			public const int abc_action_bar_home_description = 2131230806;
			
			// aapt resource value: 0x7f080057
			public const int abc_action_bar_home_description_format = 2131230807;
			
			// aapt resource value: 0x7f080058
			public const int abc_action_bar_home_subtitle_description_format = 2131230808;
			
			// aapt resource value: 0x7f080059
			public const int abc_action_bar_up_description = 2131230809;
			
			// aapt resource value: 0x7f08005a
			public const int abc_action_menu_overflow_description = 2131230810;
			
			// aapt resource value: 0x7f08005b
			public const int abc_action_mode_done = 2131230811;
			
			// aapt resource value: 0x7f08005c
			public const int abc_activity_chooser_view_see_all = 2131230812;
			
			// aapt resource value: 0x7f08005d
			public const int abc_activitychooserview_choose_application = 2131230813;
			
			// aapt resource value: 0x7f08005e
			public const int abc_capital_off = 2131230814;
			
			// aapt resource value: 0x7f08005f
			public const int abc_capital_on = 2131230815;
			
			// aapt resource value: 0x7f08006b
			public const int abc_font_family_body_1_material = 2131230827;
			
			// aapt resource value: 0x7f08006c
			public const int abc_font_family_body_2_material = 2131230828;
			
			// aapt resource value: 0x7f08006d
			public const int abc_font_family_button_material = 2131230829;
			
			// aapt resource value: 0x7f08006e
			public const int abc_font_family_caption_material = 2131230830;
			
			// aapt resource value: 0x7f08006f
			public const int abc_font_family_display_1_material = 2131230831;
			
			// aapt resource value: 0x7f080070
			public const int abc_font_family_display_2_material = 2131230832;
			
			// aapt resource value: 0x7f080071
			public const int abc_font_family_display_3_material = 2131230833;
			
			// aapt resource value: 0x7f080072
			public const int abc_font_family_display_4_material = 2131230834;
			
			// aapt resource value: 0x7f080073
			public const int abc_font_family_headline_material = 2131230835;
			
			// aapt resource value: 0x7f080074
			public const int abc_font_family_menu_material = 2131230836;
			
			// aapt resource value: 0x7f080075
			public const int abc_font_family_subhead_material = 2131230837;
			
			// aapt resource value: 0x7f080076
			public const int abc_font_family_title_material = 2131230838;
			
			// aapt resource value: 0x7f080060
			public const int abc_search_hint = 2131230816;
			
			// aapt resource value: 0x7f080061
			public const int abc_searchview_description_clear = 2131230817;
			
			// aapt resource value: 0x7f080062
			public const int abc_searchview_description_query = 2131230818;
			
			// aapt resource value: 0x7f080063
			public const int abc_searchview_description_search = 2131230819;
			
			// aapt resource value: 0x7f080064
			public const int abc_searchview_description_submit = 2131230820;
			
			// aapt resource value: 0x7f080065
			public const int abc_searchview_description_voice = 2131230821;
			
			// aapt resource value: 0x7f080066
			public const int abc_shareactionprovider_share_with = 2131230822;
			
			// aapt resource value: 0x7f080067
			public const int abc_shareactionprovider_share_with_application = 2131230823;
			
			// aapt resource value: 0x7f080068
			public const int abc_toolbar_collapse_description = 2131230824;
			
			// aapt resource value: 0x7f080014
			public const int accept = 2131230740;
			
			// aapt resource value: 0x7f080077
			public const int appbar_scrolling_view_behavior = 2131230839;
			
			// aapt resource value: 0x7f0800e4
			public const int telverel_Heading = 2131230948;
			
			// aapt resource value: 0x7f0800e5
			public const int telverel_Para1 = 2131230949;
			
			// aapt resource value: 0x7f0800e6
			public const int telverel_Para2 = 2131230950;
			
			// aapt resource value: 0x7f0800f0
			public const int telverel_url = 2131230960;
			
			// aapt resource value: 0x7f080078
			public const int bottom_sheet_behavior = 2131230840;
			
			// aapt resource value: 0x7f0800ec
			public const int call_telephoneNumber = 2131230956;
			
			// aapt resource value: 0x7f080079
			public const int character_counter_pattern = 2131230841;
			
			// aapt resource value: 0x7f080028
			public const int com_facebook_device_auth_instructions = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int com_facebook_image_download_unknown_error = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int com_facebook_internet_permission_error_message = 2131230762;
			
			// aapt resource value: 0x7f08002b
			public const int com_facebook_internet_permission_error_title = 2131230763;
			
			// aapt resource value: 0x7f08002c
			public const int com_facebook_like_button_liked = 2131230764;
			
			// aapt resource value: 0x7f08002d
			public const int com_facebook_like_button_not_liked = 2131230765;
			
			// aapt resource value: 0x7f08002e
			public const int com_facebook_loading = 2131230766;
			
			// aapt resource value: 0x7f08002f
			public const int com_facebook_loginview_cancel_action = 2131230767;
			
			// aapt resource value: 0x7f080030
			public const int com_facebook_loginview_log_in_button = 2131230768;
			
			// aapt resource value: 0x7f080031
			public const int com_facebook_loginview_log_in_button_continue = 2131230769;
			
			// aapt resource value: 0x7f080042
			public const int com_facebook_loginview_log_in_button_continue_f1gender = 2131230786;
			
			// aapt resource value: 0x7f080043
			public const int com_facebook_loginview_log_in_button_continue_m2gender = 2131230787;
			
			// aapt resource value: 0x7f080032
			public const int com_facebook_loginview_log_in_button_long = 2131230770;
			
			// aapt resource value: 0x7f080033
			public const int com_facebook_loginview_log_out_action = 2131230771;
			
			// aapt resource value: 0x7f080044
			public const int com_facebook_loginview_log_out_action_f1gender = 2131230788;
			
			// aapt resource value: 0x7f080045
			public const int com_facebook_loginview_log_out_action_m2gender = 2131230789;
			
			// aapt resource value: 0x7f080034
			public const int com_facebook_loginview_log_out_button = 2131230772;
			
			// aapt resource value: 0x7f080046
			public const int com_facebook_loginview_log_out_button_f1gender = 2131230790;
			
			// aapt resource value: 0x7f080047
			public const int com_facebook_loginview_log_out_button_m2gender = 2131230791;
			
			// aapt resource value: 0x7f080035
			public const int com_facebook_loginview_logged_in_as = 2131230773;
			
			// aapt resource value: 0x7f080048
			public const int com_facebook_loginview_logged_in_as_f1gender = 2131230792;
			
			// aapt resource value: 0x7f080049
			public const int com_facebook_loginview_logged_in_as_m2gender = 2131230793;
			
			// aapt resource value: 0x7f080036
			public const int com_facebook_loginview_logged_in_using_facebook = 2131230774;
			
			// aapt resource value: 0x7f080040
			public const int com_facebook_loginview_logged_in_using_facebook_f1gender = 2131230784;
			
			// aapt resource value: 0x7f080041
			public const int com_facebook_loginview_logged_in_using_facebook_m2gender = 2131230785;
			
			// aapt resource value: 0x7f080037
			public const int com_facebook_send_button_text = 2131230775;
			
			// aapt resource value: 0x7f08004a
			public const int com_facebook_send_button_text_f1gender = 2131230794;
			
			// aapt resource value: 0x7f08004b
			public const int com_facebook_send_button_text_m2gender = 2131230795;
			
			// aapt resource value: 0x7f080038
			public const int com_facebook_share_button_text = 2131230776;
			
			// aapt resource value: 0x7f08004c
			public const int com_facebook_share_button_text_f1gender = 2131230796;
			
			// aapt resource value: 0x7f08004d
			public const int com_facebook_share_button_text_m2gender = 2131230797;
			
			// aapt resource value: 0x7f080039
			public const int com_facebook_smart_device_instructions = 2131230777;
			
			// aapt resource value: 0x7f08003a
			public const int com_facebook_smart_device_instructions_or = 2131230778;
			
			// aapt resource value: 0x7f08003b
			public const int com_facebook_smart_login_confirmation_cancel = 2131230779;
			
			// aapt resource value: 0x7f08004e
			public const int com_facebook_smart_login_confirmation_cancel_f1gender = 2131230798;
			
			// aapt resource value: 0x7f08004f
			public const int com_facebook_smart_login_confirmation_cancel_m2gender = 2131230799;
			
			// aapt resource value: 0x7f08003c
			public const int com_facebook_smart_login_confirmation_continue_as = 2131230780;
			
			// aapt resource value: 0x7f080050
			public const int com_facebook_smart_login_confirmation_continue_as_f1gender = 2131230800;
			
			// aapt resource value: 0x7f080051
			public const int com_facebook_smart_login_confirmation_continue_as_m2gender = 2131230801;
			
			// aapt resource value: 0x7f08003d
			public const int com_facebook_smart_login_confirmation_title = 2131230781;
			
			// aapt resource value: 0x7f080052
			public const int com_facebook_smart_login_confirmation_title_f1gender = 2131230802;
			
			// aapt resource value: 0x7f080053
			public const int com_facebook_smart_login_confirmation_title_m2gender = 2131230803;
			
			// aapt resource value: 0x7f08003e
			public const int com_facebook_tooltip_default = 2131230782;
			
			// aapt resource value: 0x7f080054
			public const int com_facebook_tooltip_default_f1gender = 2131230804;
			
			// aapt resource value: 0x7f080055
			public const int com_facebook_tooltip_default_m2gender = 2131230805;
			
			// aapt resource value: 0x7f080001
			public const int common_google_play_services_enable_button = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int common_google_play_services_enable_text = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int common_google_play_services_enable_title = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int common_google_play_services_install_button = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int common_google_play_services_install_text_phone = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int common_google_play_services_install_text_tablet = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int common_google_play_services_install_title = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int common_google_play_services_notification_ticker = 2131230728;
			
			// aapt resource value: 0x7f080000
			public const int common_google_play_services_unknown_issue = 2131230720;
			
			// aapt resource value: 0x7f080009
			public const int common_google_play_services_unsupported_text = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int common_google_play_services_unsupported_title = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int common_google_play_services_update_button = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int common_google_play_services_update_text = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int common_google_play_services_update_title = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int common_google_play_services_updating_text = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int common_google_play_services_updating_title = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int common_google_play_services_wear_update_text = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int common_open_on_phone = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int common_signin_button_text = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int common_signin_button_text_long = 2131230739;
			
			// aapt resource value: 0x7f0800ee
			public const int contact_name = 2131230958;
			
			// aapt resource value: 0x7f0800ed
			public const int contact_telephoneNumber = 2131230957;
			
			// aapt resource value: 0x7f08010a
			public const int content_urlprefix_organiser_events = 2131230986;
			
			// aapt resource value: 0x7f08010b
			public const int content_urlprefix_organiser_lists = 2131230987;
			
			// aapt resource value: 0x7f080015
			public const int create_calendar_message = 2131230741;
			
			// aapt resource value: 0x7f080016
			public const int create_calendar_title = 2131230742;
			
			// aapt resource value: 0x7f08010e
			public const int ct_ago = 2131230990;
			
			// aapt resource value: 0x7f08011e
			public const int ct_clearAll_body = 2131231006;
			
			// aapt resource value: 0x7f08011d
			public const int ct_clearAll_title = 2131231005;
			
			// aapt resource value: 0x7f080120
			public const int ct_clearItem_body = 2131231008;
			
			// aapt resource value: 0x7f08011f
			public const int ct_clearItem_title = 2131231007;
			
			// aapt resource value: 0x7f08011c
			public const int ct_contractions = 2131231004;
			
			// aapt resource value: 0x7f080121
			public const int ct_dialog_title_add = 2131231009;
			
			// aapt resource value: 0x7f080122
			public const int ct_dialog_title_edit = 2131231010;
			
			// aapt resource value: 0x7f080115
			public const int ct_history_deleteall_button = 2131230997;
			
			// aapt resource value: 0x7f080113
			public const int ct_history_deleteall_text = 2131230995;
			
			// aapt resource value: 0x7f080114
			public const int ct_history_deleteone_text = 2131230996;
			
			// aapt resource value: 0x7f080110
			public const int ct_history_empty_text1 = 2131230992;
			
			// aapt resource value: 0x7f080111
			public const int ct_history_empty_text2 = 2131230993;
			
			// aapt resource value: 0x7f080112
			public const int ct_history_nothing_to_clear = 2131230994;
			
			// aapt resource value: 0x7f08010d
			public const int ct_history_title = 2131230989;
			
			// aapt resource value: 0x7f08010f
			public const int ct_history_watersBroke = 2131230991;
			
			// aapt resource value: 0x7f08011b
			public const int ct_timer_last = 2131231003;
			
			// aapt resource value: 0x7f080116
			public const int ct_timer_recording_text = 2131230998;
			
			// aapt resource value: 0x7f08010c
			public const int ct_timer_title = 2131230988;
			
			// aapt resource value: 0x7f080118
			public const int ct_timer_watersBroke_update_message = 2131231000;
			
			// aapt resource value: 0x7f08011a
			public const int ct_timer_watersBroke_update_negative = 2131231002;
			
			// aapt resource value: 0x7f080119
			public const int ct_timer_watersBroke_update_positive = 2131231001;
			
			// aapt resource value: 0x7f080117
			public const int ct_timer_watersBroke_update_title = 2131230999;
			
			// aapt resource value: 0x7f080017
			public const int debug_menu_ad_information = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int debug_menu_creative_preview = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int debug_menu_title = 2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int debug_menu_troubleshooting = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int decline = 2131230747;
			
			// aapt resource value: 0x7f0800c9
			public const int exo_controls_fastforward_description = 2131230921;
			
			// aapt resource value: 0x7f0800ca
			public const int exo_controls_next_description = 2131230922;
			
			// aapt resource value: 0x7f0800cb
			public const int exo_controls_pause_description = 2131230923;
			
			// aapt resource value: 0x7f0800cc
			public const int exo_controls_play_description = 2131230924;
			
			// aapt resource value: 0x7f0800cd
			public const int exo_controls_previous_description = 2131230925;
			
			// aapt resource value: 0x7f0800ce
			public const int exo_controls_rewind_description = 2131230926;
			
			// aapt resource value: 0x7f0800cf
			public const int exo_controls_stop_description = 2131230927;
			
			// aapt resource value: 0x7f080136
			public const int ga_event_telverel_join = 2131231030;
			
			// aapt resource value: 0x7f080125
			public const int ga_event_call247 = 2131231013;
			
			// aapt resource value: 0x7f08013d
			public const int ga_event_card_action_advice = 2131231037;
			
			// aapt resource value: 0x7f08013f
			public const int ga_event_card_action_telverel = 2131231039;
			
			// aapt resource value: 0x7f080140
			public const int ga_event_card_action_careline_call = 2131231040;
			
			// aapt resource value: 0x7f080141
			public const int ga_event_card_action_careline_chat = 2131231041;
			
			// aapt resource value: 0x7f08013c
			public const int ga_event_card_action_development = 2131231036;
			
			// aapt resource value: 0x7f080144
			public const int ga_event_card_action_event = 2131231044;
			
			// aapt resource value: 0x7f080142
			public const int ga_event_card_action_rate = 2131231042;
			
			// aapt resource value: 0x7f080143
			public const int ga_event_card_action_todo = 2131231043;
			
			// aapt resource value: 0x7f08013e
			public const int ga_event_card_action_video = 2131231038;
			
			// aapt resource value: 0x7f080132
			public const int ga_event_contraction_history_share = 2131231026;
			
			// aapt resource value: 0x7f08012f
			public const int ga_event_contraction_timer_start = 2131231023;
			
			// aapt resource value: 0x7f080130
			public const int ga_event_contraction_timer_stop = 2131231024;
			
			// aapt resource value: 0x7f080131
			public const int ga_event_contraction_timer_waters = 2131231025;
			
			// aapt resource value: 0x7f080123
			public const int ga_event_home_button = 2131231011;
			
			// aapt resource value: 0x7f080148
			public const int ga_event_home_logo_click = 2131231048;
			
			// aapt resource value: 0x7f080124
			public const int ga_event_home_tiplink = 2131231012;
			
			// aapt resource value: 0x7f080126
			public const int ga_event_live_chat = 2131231014;
			
			// aapt resource value: 0x7f08014d
			public const int ga_event_onboarding_due_date_confirm_not_correct = 2131231053;
			
			// aapt resource value: 0x7f08014e
			public const int ga_event_onboarding_due_date_confirm_weekly_no = 2131231054;
			
			// aapt resource value: 0x7f08014f
			public const int ga_event_onboarding_due_date_confirm_weekly_yes = 2131231055;
			
			// aapt resource value: 0x7f08014c
			public const int ga_event_onboarding_due_date_done = 2131231052;
			
			// aapt resource value: 0x7f08014b
			public const int ga_event_onboarding_due_date_terms = 2131231051;
			
			// aapt resource value: 0x7f08014a
			public const int ga_event_onboarding_start_due_date = 2131231050;
			
			// aapt resource value: 0x7f080149
			public const int ga_event_onboarding_start_tour = 2131231049;
			
			// aapt resource value: 0x7f080133
			public const int ga_event_options_edd = 2131231027;
			
			// aapt resource value: 0x7f080135
			public const int ga_event_options_notifications = 2131231029;
			
			// aapt resource value: 0x7f080134
			public const int ga_event_options_terms = 2131231028;
			
			// aapt resource value: 0x7f08012d
			public const int ga_event_organiser_add = 2131231021;
			
			// aapt resource value: 0x7f080128
			public const int ga_event_organiser_add_event = 2131231016;
			
			// aapt resource value: 0x7f080127
			public const int ga_event_organiser_add_list = 2131231015;
			
			// aapt resource value: 0x7f08012b
			public const int ga_event_organiser_complete = 2131231019;
			
			// aapt resource value: 0x7f080129
			public const int ga_event_organiser_email_notes = 2131231017;
			
			// aapt resource value: 0x7f08012e
			public const int ga_event_organiser_eventsync = 2131231022;
			
			// aapt resource value: 0x7f08012a
			public const int ga_event_organiser_notes_add = 2131231018;
			
			// aapt resource value: 0x7f08012c
			public const int ga_event_organiser_share = 2131231020;
			
			// aapt resource value: 0x7f080137
			public const int ga_event_paracticalAdvice_internalLink = 2131231031;
			
			// aapt resource value: 0x7f080138
			public const int ga_event_paracticalAdvice_outboundLink = 2131231032;
			
			// aapt resource value: 0x7f080139
			public const int ga_event_paracticalAdvice_outboundLink_call247 = 2131231033;
			
			// aapt resource value: 0x7f08013a
			public const int ga_event_paracticalAdvice_outboundLink_liveChat = 2131231034;
			
			// aapt resource value: 0x7f08013b
			public const int ga_event_tour_skip = 2131231035;
			
			// aapt resource value: 0x7f080146
			public const int ga_event_weekselector_close = 2131231046;
			
			// aapt resource value: 0x7f080145
			public const int ga_event_weekselector_open = 2131231045;
			
			// aapt resource value: 0x7f080147
			public const int ga_event_weekselector_select = 2131231047;
			
			// aapt resource value: 0x7f08015a
			public const int hint_events = 2131231066;
			
			// aapt resource value: 0x7f080158
			public const int hint_lists = 2131231064;
			
			// aapt resource value: 0x7f080159
			public const int hint_my_hospital_bag = 2131231065;
			
			// aapt resource value: 0x7f080082
			public const int hockeyapp_crash_dialog_app_name_fallback = 2131230850;
			
			// aapt resource value: 0x7f080083
			public const int hockeyapp_crash_dialog_message = 2131230851;
			
			// aapt resource value: 0x7f080084
			public const int hockeyapp_crash_dialog_negative_button = 2131230852;
			
			// aapt resource value: 0x7f080085
			public const int hockeyapp_crash_dialog_neutral_button = 2131230853;
			
			// aapt resource value: 0x7f080086
			public const int hockeyapp_crash_dialog_positive_button = 2131230854;
			
			// aapt resource value: 0x7f080087
			public const int hockeyapp_crash_dialog_title = 2131230855;
			
			// aapt resource value: 0x7f080088
			public const int hockeyapp_dialog_error_message = 2131230856;
			
			// aapt resource value: 0x7f080089
			public const int hockeyapp_dialog_error_title = 2131230857;
			
			// aapt resource value: 0x7f08008a
			public const int hockeyapp_dialog_negative_button = 2131230858;
			
			// aapt resource value: 0x7f08008b
			public const int hockeyapp_dialog_positive_button = 2131230859;
			
			// aapt resource value: 0x7f08008c
			public const int hockeyapp_download_failed_dialog_message = 2131230860;
			
			// aapt resource value: 0x7f08008d
			public const int hockeyapp_download_failed_dialog_negative_button = 2131230861;
			
			// aapt resource value: 0x7f08008e
			public const int hockeyapp_download_failed_dialog_positive_button = 2131230862;
			
			// aapt resource value: 0x7f08008f
			public const int hockeyapp_download_failed_dialog_title = 2131230863;
			
			// aapt resource value: 0x7f080090
			public const int hockeyapp_error_no_network_message = 2131230864;
			
			// aapt resource value: 0x7f080091
			public const int hockeyapp_expiry_info_text = 2131230865;
			
			// aapt resource value: 0x7f080092
			public const int hockeyapp_expiry_info_title = 2131230866;
			
			// aapt resource value: 0x7f080093
			public const int hockeyapp_feedback_attach_file = 2131230867;
			
			// aapt resource value: 0x7f080094
			public const int hockeyapp_feedback_attach_picture = 2131230868;
			
			// aapt resource value: 0x7f080095
			public const int hockeyapp_feedback_attachment_button_text = 2131230869;
			
			// aapt resource value: 0x7f080096
			public const int hockeyapp_feedback_attachment_error = 2131230870;
			
			// aapt resource value: 0x7f080097
			public const int hockeyapp_feedback_attachment_loading = 2131230871;
			
			// aapt resource value: 0x7f080098
			public const int hockeyapp_feedback_email_hint = 2131230872;
			
			// aapt resource value: 0x7f080099
			public const int hockeyapp_feedback_failed_text = 2131230873;
			
			// aapt resource value: 0x7f08009a
			public const int hockeyapp_feedback_failed_title = 2131230874;
			
			// aapt resource value: 0x7f08009b
			public const int hockeyapp_feedback_fetching_feedback_text = 2131230875;
			
			// aapt resource value: 0x7f08009c
			public const int hockeyapp_feedback_generic_error = 2131230876;
			
			// aapt resource value: 0x7f08009d
			public const int hockeyapp_feedback_last_updated_text = 2131230877;
			
			// aapt resource value: 0x7f08009e
			public const int hockeyapp_feedback_max_attachments_allowed = 2131230878;
			
			// aapt resource value: 0x7f08009f
			public const int hockeyapp_feedback_message_hint = 2131230879;
			
			// aapt resource value: 0x7f0800a0
			public const int hockeyapp_feedback_name_hint = 2131230880;
			
			// aapt resource value: 0x7f0800a1
			public const int hockeyapp_feedback_refresh_button_text = 2131230881;
			
			// aapt resource value: 0x7f0800a2
			public const int hockeyapp_feedback_response_button_text = 2131230882;
			
			// aapt resource value: 0x7f0800a3
			public const int hockeyapp_feedback_select_file = 2131230883;
			
			// aapt resource value: 0x7f0800a4
			public const int hockeyapp_feedback_select_picture = 2131230884;
			
			// aapt resource value: 0x7f0800a5
			public const int hockeyapp_feedback_send_button_text = 2131230885;
			
			// aapt resource value: 0x7f0800a6
			public const int hockeyapp_feedback_send_generic_error = 2131230886;
			
			// aapt resource value: 0x7f0800a7
			public const int hockeyapp_feedback_send_network_error = 2131230887;
			
			// aapt resource value: 0x7f0800a8
			public const int hockeyapp_feedback_sending_feedback_text = 2131230888;
			
			// aapt resource value: 0x7f0800a9
			public const int hockeyapp_feedback_subject_hint = 2131230889;
			
			// aapt resource value: 0x7f0800aa
			public const int hockeyapp_feedback_title = 2131230890;
			
			// aapt resource value: 0x7f0800ab
			public const int hockeyapp_feedback_validate_email_empty = 2131230891;
			
			// aapt resource value: 0x7f0800ac
			public const int hockeyapp_feedback_validate_email_error = 2131230892;
			
			// aapt resource value: 0x7f0800ad
			public const int hockeyapp_feedback_validate_name_error = 2131230893;
			
			// aapt resource value: 0x7f0800ae
			public const int hockeyapp_feedback_validate_subject_error = 2131230894;
			
			// aapt resource value: 0x7f0800af
			public const int hockeyapp_feedback_validate_text_error = 2131230895;
			
			// aapt resource value: 0x7f0800b0
			public const int hockeyapp_login_email_hint = 2131230896;
			
			// aapt resource value: 0x7f0800b1
			public const int hockeyapp_login_headline_text = 2131230897;
			
			// aapt resource value: 0x7f0800b2
			public const int hockeyapp_login_headline_text_email_only = 2131230898;
			
			// aapt resource value: 0x7f0800b3
			public const int hockeyapp_login_login_button_text = 2131230899;
			
			// aapt resource value: 0x7f0800b4
			public const int hockeyapp_login_missing_credentials_toast = 2131230900;
			
			// aapt resource value: 0x7f0800b5
			public const int hockeyapp_login_password_hint = 2131230901;
			
			// aapt resource value: 0x7f0800b6
			public const int hockeyapp_paint_dialog_message = 2131230902;
			
			// aapt resource value: 0x7f0800b7
			public const int hockeyapp_paint_dialog_negative_button = 2131230903;
			
			// aapt resource value: 0x7f0800b8
			public const int hockeyapp_paint_dialog_neutral_button = 2131230904;
			
			// aapt resource value: 0x7f0800b9
			public const int hockeyapp_paint_dialog_positive_button = 2131230905;
			
			// aapt resource value: 0x7f0800ba
			public const int hockeyapp_paint_indicator_toast = 2131230906;
			
			// aapt resource value: 0x7f0800bb
			public const int hockeyapp_paint_menu_clear = 2131230907;
			
			// aapt resource value: 0x7f0800bc
			public const int hockeyapp_paint_menu_save = 2131230908;
			
			// aapt resource value: 0x7f0800bd
			public const int hockeyapp_paint_menu_undo = 2131230909;
			
			// aapt resource value: 0x7f0800be
			public const int hockeyapp_permission_dialog_negative_button = 2131230910;
			
			// aapt resource value: 0x7f0800bf
			public const int hockeyapp_permission_dialog_positive_button = 2131230911;
			
			// aapt resource value: 0x7f0800c0
			public const int hockeyapp_permission_update_message = 2131230912;
			
			// aapt resource value: 0x7f0800c1
			public const int hockeyapp_permission_update_title = 2131230913;
			
			// aapt resource value: 0x7f0800c2
			public const int hockeyapp_update_button = 2131230914;
			
			// aapt resource value: 0x7f0800c3
			public const int hockeyapp_update_dialog_message = 2131230915;
			
			// aapt resource value: 0x7f0800c4
			public const int hockeyapp_update_dialog_negative_button = 2131230916;
			
			// aapt resource value: 0x7f0800c5
			public const int hockeyapp_update_dialog_positive_button = 2131230917;
			
			// aapt resource value: 0x7f0800c6
			public const int hockeyapp_update_dialog_title = 2131230918;
			
			// aapt resource value: 0x7f0800c7
			public const int hockeyapp_update_mandatory_toast = 2131230919;
			
			// aapt resource value: 0x7f0800c8
			public const int hockeyapp_update_version_details_label = 2131230920;
			
			// aapt resource value: 0x7f0800f6
			public const int home_telverel_image = 2131230966;
			
			// aapt resource value: 0x7f0800f5
			public const int home_telverel_text = 2131230965;
			
			// aapt resource value: 0x7f0800f4
			public const int home_telverel_title = 2131230964;
			
			// aapt resource value: 0x7f0800f3
			public const int home_careline_email = 2131230963;
			
			// aapt resource value: 0x7f0800f2
			public const int home_careline_livechat = 2131230962;
			
			// aapt resource value: 0x7f080109
			public const int home_error_cannot_view_week = 2131230985;
			
			// aapt resource value: 0x7f080102
			public const int home_event_title = 2131230978;
			
			// aapt resource value: 0x7f0800fc
			public const int home_rate_email_address = 2131230972;
			
			// aapt resource value: 0x7f0800fe
			public const int home_rate_email_body = 2131230974;
			
			// aapt resource value: 0x7f0800fd
			public const int home_rate_email_subject = 2131230973;
			
			// aapt resource value: 0x7f0800fb
			public const int home_rate_image = 2131230971;
			
			// aapt resource value: 0x7f0800fa
			public const int home_rate_text = 2131230970;
			
			// aapt resource value: 0x7f0800f7
			public const int home_rate_title1 = 2131230967;
			
			// aapt resource value: 0x7f0800f8
			public const int home_rate_title2 = 2131230968;
			
			// aapt resource value: 0x7f0800f9
			public const int home_rate_title3 = 2131230969;
			
			// aapt resource value: 0x7f080103
			public const int home_reminder_prompt = 2131230979;
			
			// aapt resource value: 0x7f080104
			public const int home_tab_1 = 2131230980;
			
			// aapt resource value: 0x7f080105
			public const int home_tab_2 = 2131230981;
			
			// aapt resource value: 0x7f080106
			public const int home_tab_3 = 2131230982;
			
			// aapt resource value: 0x7f080107
			public const int home_tab_4 = 2131230983;
			
			// aapt resource value: 0x7f080108
			public const int home_tab_5 = 2131230984;
			
			// aapt resource value: 0x7f0800f1
			public const int home_tip_title = 2131230961;
			
			// aapt resource value: 0x7f080100
			public const int home_todo_prompt_plural = 2131230976;
			
			// aapt resource value: 0x7f0800ff
			public const int home_todo_prompt_singular = 2131230975;
			
			// aapt resource value: 0x7f080101
			public const int home_todo_title = 2131230977;
			
			// aapt resource value: 0x7f0800da
			public const int intro_EnterDueDate_termsLinkText = 2131230938;
			
			// aapt resource value: 0x7f0800d9
			public const int intro_EnterDueDate_title = 2131230937;
			
			// aapt resource value: 0x7f0800d6
			public const int intro_Intro_Text_Animation1 = 2131230934;
			
			// aapt resource value: 0x7f0800d8
			public const int intro_Intro_Text_Animation2 = 2131230936;
			
			// aapt resource value: 0x7f0800d5
			public const int intro_Intro_Title_Animation1 = 2131230933;
			
			// aapt resource value: 0x7f0800d7
			public const int intro_Intro_Title_Animation2 = 2131230935;
			
			// aapt resource value: 0x7f0800db
			public const int intro_Notifications_EDD = 2131230939;
			
			// aapt resource value: 0x7f0800dc
			public const int intro_Notifications_correctEDDLinkText = 2131230940;
			
			// aapt resource value: 0x7f0800dd
			public const int intro_Notifications_declineButton = 2131230941;
			
			// aapt resource value: 0x7f0800df
			public const int intro_Notifications_text = 2131230943;
			
			// aapt resource value: 0x7f0800de
			public const int intro_Notifications_title = 2131230942;
			
			// aapt resource value: 0x7f0800d2
			public const int intro_continueButton_EnterDueDate = 2131230930;
			
			// aapt resource value: 0x7f0800d1
			public const int intro_continueButton_Intro = 2131230929;
			
			// aapt resource value: 0x7f0800d4
			public const int intro_continueButton_Notifications = 2131230932;
			
			// aapt resource value: 0x7f0800d3
			public const int intro_continueButton_Terms = 2131230931;
			
			// aapt resource value: 0x7f080081
			public const int library_name = 2131230849;
			
			// aapt resource value: 0x7f0800ef
			public const int LiveChatUrl = 2131230959;
			
			// aapt resource value: 0x7f08015c
			public const int mark_complete = 2131231068;
			
			// aapt resource value: 0x7f080155
			public const int menu_telverel = 2131231061;
			
			// aapt resource value: 0x7f080152
			public const int menu_organiser = 2131231058;
			
			// aapt resource value: 0x7f080153
			public const int menu_prac_advice = 2131231059;
			
			// aapt resource value: 0x7f080156
			public const int menu_rate = 2131231062;
			
			// aapt resource value: 0x7f080157
			public const int menu_settings = 2131231063;
			
			// aapt resource value: 0x7f080154
			public const int menu_timer = 2131231060;
			
			// aapt resource value: 0x7f080151
			public const int menu_tips = 2131231057;
			
			// aapt resource value: 0x7f08003f
			public const int messenger_send_button_text = 2131230783;
			
			// aapt resource value: 0x7f08001e
			public const int mr_media_route_button_content_description = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int mr_media_route_chooser_searching = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int mr_media_route_chooser_title = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int mr_media_route_controller_disconnect = 2131230753;
			
			// aapt resource value: 0x7f080024
			public const int mr_media_route_controller_pause = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int mr_media_route_controller_play = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int mr_media_route_controller_settings_description = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int mr_media_route_controller_stop = 2131230759;
			
			// aapt resource value: 0x7f080022
			public const int mr_system_route_name = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int mr_user_route_category_name = 2131230755;
			
			// aapt resource value: 0x7f08015b
			public const int no_date_yet = 2131231067;
			
			// aapt resource value: 0x7f0800e9
			public const int organiser_hint = 2131230953;
			
			// aapt resource value: 0x7f0800e8
			public const int organiser_hint_button = 2131230952;
			
			// aapt resource value: 0x7f0800e7
			public const int organiser_hint_title = 2131230951;
			
			// aapt resource value: 0x7f08007a
			public const int password_toggle_content_description = 2131230842;
			
			// aapt resource value: 0x7f08007b
			public const int path_password_eye = 2131230843;
			
			// aapt resource value: 0x7f08007c
			public const int path_password_eye_mask_strike_through = 2131230844;
			
			// aapt resource value: 0x7f08007d
			public const int path_password_eye_mask_visible = 2131230845;
			
			// aapt resource value: 0x7f08007e
			public const int path_password_strike_through = 2131230846;
			
			// aapt resource value: 0x7f0800e3
			public const int PlayStoreUrl = 2131230947;
			
			// aapt resource value: 0x7f08015e
			public const int reminder_app = 2131231070;
			
			// aapt resource value: 0x7f08015d
			public const int reminder_phone = 2131231069;
			
			// aapt resource value: 0x7f080069
			public const int search_menu_title = 2131230825;
			
			// aapt resource value: 0x7f080150
			public const int share_failure = 2131231056;
			
			// aapt resource value: 0x7f08006a
			public const int status_bar_notification_info_overflow = 2131230826;
			
			// aapt resource value: 0x7f08001c
			public const int store_picture_message = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int store_picture_title = 2131230749;
			
			// aapt resource value: 0x7f0800ea
			public const int timer_tab_1 = 2131230954;
			
			// aapt resource value: 0x7f0800eb
			public const int timer_tab_2 = 2131230955;
			
			// aapt resource value: 0x7f080162
			public const int validation_error_due_date_too_future = 2131231074;
			
			// aapt resource value: 0x7f080160
			public const int validation_error_invalid_date = 2131231072;
			
			// aapt resource value: 0x7f080161
			public const int validation_error_no_due_date = 2131231073;
			
			// aapt resource value: 0x7f0800e0
			public const int yoc_Heading = 2131230944;
			
			// aapt resource value: 0x7f0800e1
			public const int yoc_Para1 = 2131230945;
			
			// aapt resource value: 0x7f0800e2
			public const int you_ReviewUrl = 2131230946;
			
			public const int AppName = 2131231075; // 0x7f080163
			public const int CarelineNumber = 2131231076; // 0x7f080164
			public const int CarelineSpeakOut = 2131231077; // 0x7f080165
			public const int Feedback_Email = 2131231078; // 0x7f080166
			public const int Feedback_Email_Message = 2131231079; // 0x7f080167
			public const int Feedback_Email_Title = 2131231080; // 0x7f080168
			public const int GAActionCareline = 2131231081; // 0x7f080169
			public const int GAActionLiveChat = 2131231082; // 0x7f08016a
			public const int GACardAdviceArticle = 2131231083; // 0x7f08016b
			public const int GACardBodyArticle = 2131231084; // 0x7f08016c
			public const int GACardEvent = 2131231085; // 0x7f08016d
			public const int GACardTodo = 2131231086; // 0x7f08016e
			public const int GACardYoutubeVideo = 2131231087; // 0x7f08016f
			public const int GaEventArticleCall = 2131231088; // 0x7f080170
			public const int GaEventArticleLiveChat = 2131231089; // 0x7f080171
			public const int GaEventMenuOptionsEdd = 2131231090; // 0x7f080172
			public const int GaEventMenuOptionsNotification = 2131231091; // 0x7f080173
			public const int GaEventMenuOptionsT_C = 2131231092; // 0x7f080174
			public const int GaTrackingEventReadArticle = 2131231093; // 0x7f080175
			public const int GooglePlayStore_Url = 2131231094; // 0x7f080176
			public const int IntroActivityDateTooFarError = 2131231095; // 0x7f080177
			public const int IntroActivityEDDLinkClickEvent = 2131231096; // 0x7f080178
			public const int IntroActivityFeaturesDoneClickEvent = 2131231097; // 0x7f080179
			public const int IntroActivityInvalidDateError = 2131231098; // 0x7f08017a
			public const int IntroActivityNoNotificationsLinkClickEvent = 2131231099; // 0x7f08017b
			public const int IntroActivityNotificationsBackLinkClickEvent = 2131231100; // 0x7f08017c
			public const int IntroActivityNotificationsLinkClickEvent = 2131231101; // 0x7f08017d
			public const int IntroActivityRequiredError = 2131231102; // 0x7f08017e
			public const int IntroActivityScreenName = 2131231103; // 0x7f08017f
			public const int IntroActivityTermsLinkClickEvent = 2131231104; // 0x7f080180
			public const int IntroActivity_Notifications_Link = 2131231105; // 0x7f080181
			public const int IntroActivity_Terms_Link = 2131231106; // 0x7f080182
			public const int PhoneNumber = 2131231107; // 0x7f080183
			public const int Root_Myorganiser_ItemRating_Like = 2131231108; // 0x7f080184
			public const int TipCardHeading = 2131231109; // 0x7f080185
			public const int btnTextEventCard = 2131231110; // 0x7f080186
			public const int btnTextListCard = 2131231111; // 0x7f080187
			public const int contractionTimerLabel = 2131231112; // 0x7f080188
			public const int default_event_text = 2131231113; // 0x7f080189
			public const int ga_article_link = 2131231114; // 0x7f08018a
			public const int ga_organiserAddEvent = 2131231115; // 0x7f08018b
			public const int ga_organiserExternalCalendarStored = 2131231116; // 0x7f08018c
			public const int ga_organiser_item_checked = 2131231117; // 0x7f08018d
			public const int ga_organiser_list_added = 2131231118; // 0x7f08018e
			public const int ga_viewedPracticalAdviceArticle = 2131231119; // 0x7f08018f
			public const int home_cta_content = 2131231120; // 0x7f080190
			public const int home_cta_headline = 2131231121; // 0x7f080191
			public const int home_cta_icon = 2131231122; // 0x7f080192
			public const int home_enjoying_the_app = 2131231123; // 0x7f080193
			public const int home_ga_event_category_navigation = 2131231124; // 0x7f080194
			public const int home_ga_event_reset = 2131231125; // 0x7f080195
			public const int home_ga_event_week_select = 2131231126; // 0x7f080196
			public const int home_ga_event_weekpicker_close_title = 2131231127; // 0x7f080197
			public const int home_ga_event_weekpicker_open_title = 2131231128; // 0x7f080198
			public const int home_rate_icon = 2131231129; // 0x7f080199
			public const int home_title = 2131231130; // 0x7f08019a
			public const int intro_button_edd_done = 2131231131; // 0x7f08019b
			public const int intro_button_notifications_done = 2131231132; // 0x7f08019c
			public const int intro_button_terms_done = 2131231133; // 0x7f08019d
			public const int lasttMinutes = 2131231134; // 0x7f08019e
			public const int my_organiser_menu_title = 2131231135; // 0x7f08019f
			public const int noLabourTimesToEmail = 2131231136; // 0x7f0801a0
			public const int numberOfContractionsTakingPlace = 2131231137; // 0x7f0801a1
			public const int organiser_activity_events_hint = 2131231138; // 0x7f0801a2
			public const int organiser_activity_hint = 2131231139; // 0x7f0801a3
			public const int organiser_notification_desc_no_sync = 2131231140; // 0x7f0801a4
			public const int organiser_notification_desc_sync = 2131231141; // 0x7f0801a5
			public const int practical_title = 2131231142; // 0x7f0801a6
			public const int screen_0001_phone_1_body_text = 2131231143; // 0x7f0801a7
			public const int screen_0001_phone_1_title_text = 2131231144; // 0x7f0801a8
			public const int screen_0001_phone_2_body_text = 2131231145; // 0x7f0801a9
			public const int screen_0001_phone_2_title_text = 2131231146; // 0x7f0801aa
			public const int screen_0007_intro_first_notification_title = 2131231147; // 0x7f0801ab
			public const int settings_title = 2131231148; // 0x7f0801ac
			public const int todo_text = 2131231149; // 0x7f0801ad
			public const int todo_text_singular = 2131231150; // 0x7f0801ae
			public const int trackEventBannerBraleVikHome = 2131231151; // 0x7f0801af
			public const int trackEventEndContraction = 2131231152; // 0x7f0801b0
			public const int trackEventOrganiserAddEditCustomItem = 2131231153; // 0x7f0801b1
			public const int trackEventOrganiserAddEditPrimaryItem = 2131231154; // 0x7f0801b2
			public const int trackEventOrganiserEmailList = 2131231155; // 0x7f0801b3
			public const int trackEventSentMyLabourHistory = 2131231156; // 0x7f0801b4
			public const int trackEventStartContraction = 2131231157; // 0x7f0801b5
			public const int trackEventWatersBroken = 2131231158; // 0x7f0801b6
			public const int triggerLinkArticleUrl = 2131231159; // 0x7f0801b7
			public const int watersBrokeString = 2131231160; // 0x7f0801b8
			public const int website = 2131231161; // 0x7f0801b9
			
			static String()
			{
				ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Color
		{
			public const int Blue = 2131034112; // 0x7f050000
			public const int HighLightPink = 2131034113; // 0x7f050001
			public const int Indigo50 = 2131034114; // 0x7f050002
			public const int accent_green_list = 2131034115; // 0x7f050003
			public const int light_yellow = 2131034116; // 0x7f050004
			public const int light_yellow_transparent = 2131034117; // 0x7f050005
			public const int off_white_cream_background = 2131034118; // 0x7f050006
			public const int sectionBackground = 2131034119; // 0x7f050007
			public const int sectionHighlight = 2131034120; // 0x7f050008
			public const int sectionTitle = 2131034121; // 0x7f050009
			
			static Color()
			{
				ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Animation
		{
			public const int abc_fade_in = 2130968576; // 0x7f040000
			public const int abc_fade_out = 2130968577; // 0x7f040001
			public const int abc_slide_in_bottom = 2130968578; // 0x7f040002
			public const int abc_slide_in_top = 2130968579; // 0x7f040003
			public const int bottom_up = 2130968580; // 0x7f040004
			public const int error_shake = 2130968581; // 0x7f040005
			public const int fadein = 2130968582; // 0x7f040006
			public const int fadeout = 2130968583; // 0x7f040007
			public const int left_translate_out = 2130968584; // 0x7f040008
			public const int nothing = 2130968585; // 0x7f040009
			public const int pushupin = 2130968586; // 0x7f04000a
			public const int pushupout = 2130968587; // 0x7f04000b
			public const int right_translate_in = 2130968588; // 0x7f04000c
			public const int slide_in_left = 2130968589; // 0x7f04000d
			public const int slide_in_right = 2130968590; // 0x7f04000e
			public const int slide_in_up = 2130968591; // 0x7f04000f
			public const int slide_out_left = 2130968592; // 0x7f040010
			public const int slide_out_right = 2130968593; // 0x7f040011
			public const int slide_out_up = 2130968594; // 0x7f040012
			
			static Animation()
			{
				ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public class Mipmap
		{
			public const int ic_launcher = 2131427328; // 0x7f0b0000
			
			static Mipmap()
			{
				ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
		
		public class Array
		{
			public const int alerts_array = 2131296256; // 0x7f090000
			public const int month_array = 2131296257; // 0x7f090001
			public const int timeframesString_array = 2131296258; // 0x7f090002
			
			static Array()
			{
				ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public class Style
		{
			public const int CustomDialogTheme = 2131361792; // 0x7f0a0000
			public const int DatePickerTheme = 2131361793; // 0x7f0a0001
			
			static Style()
			{
				ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
