#pragma warning disable 1591

namespace PreparingForBirth.Droid
{
	/// <summary>
	///  Class containing all references to resources in Resources folder
	/// </summary>
    public partial class Resource
    {
		/// <summary>
		/// Support for drawable resources.
		/// </summary>
		/// <example>
		/// R.drawable.Icon;
		/// </example>
		public partial class Drawable
        {
			// aapt resource value: 0x7f020000
			public const int ab_bottom_solid_absg2 = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ab_stacked_solid_absg2 = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_ab_share_pack_mtrl_alpha = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_action_bar_item_background_material = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_btn_borderless_material = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_btn_check_material = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_btn_check_to_on_mtrl_000 = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_btn_check_to_on_mtrl_015 = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_btn_colored_material = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_btn_default_mtrl_shape = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_btn_radio_material = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_internal_bg = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_cab_background_top_material = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_cab_background_top_mtrl_alpha = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_control_background_material = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_dialog_material_background = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_edit_text_material = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_ic_ab_back_material = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_arrow_drop_right_black_24dp = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_clear_material = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_go_search_api_material = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_menu_overflow_material = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_menu_share_mtrl_alpha = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_search_api_material = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_star_black_16dp = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_ic_star_black_36dp = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_ic_star_black_48dp = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_ic_star_half_black_16dp = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_ic_star_half_black_36dp = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_ic_star_half_black_48dp = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_ic_voice_search_api_material = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_item_background_holo_dark = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_item_background_holo_light = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_divider_mtrl_alpha = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_focused_holo = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_longpressed_holo = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_pressed_holo_dark = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_pressed_holo_light = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_list_selector_background_transition_holo_dark = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_list_selector_background_transition_holo_light = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_list_selector_disabled_holo_dark = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_list_selector_disabled_holo_light = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_list_selector_holo_dark = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_list_selector_holo_light = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_popup_background_mtrl_mult = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_ratingbar_indicator_material = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_ratingbar_material = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_ratingbar_small_material = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_scrubber_control_off_mtrl_alpha = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_scrubber_primary_mtrl_alpha = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int abc_scrubber_track_mtrl_alpha = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int abc_seekbar_thumb_material = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int abc_seekbar_tick_mark_material = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int abc_seekbar_track_material = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int abc_spinner_mtrl_am_alpha = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int abc_spinner_textfield_background_material = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int abc_switch_thumb_material = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int abc_switch_track_mtrl_alpha = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int abc_tab_indicator_material = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int abc_tab_indicator_mtrl_alpha = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int abc_text_cursor_material = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int abc_text_select_handle_left_mtrl_dark = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int abc_text_select_handle_left_mtrl_light = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int abc_text_select_handle_middle_mtrl_dark = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int abc_text_select_handle_middle_mtrl_light = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int abc_text_select_handle_right_mtrl_dark = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int abc_text_select_handle_right_mtrl_light = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int abc_textfield_activated_mtrl_alpha = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int abc_textfield_default_mtrl_alpha = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int abc_textfield_search_default_mtrl_alpha = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int abc_textfield_search_material = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int abc_vector_test = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int add = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int adviceBubble = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int Telverel_header = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int telverel_logo = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int telverelShield = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int arrow_down = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int avd_hide_password = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int avd_show_password = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int bin = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int binWhite = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int BlueButton_Background = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int btn_backarrow = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int btn_hamburger = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int btn_start = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int btn_stop = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int btnAddPhoto = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int btnCall247 = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int btnChangePhoto = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int btnContinue = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int btnCreate = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int btnDone = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int btnEmail = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int btnFacebook = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int btnJoinNow = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int btnLiveChat = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int btnReview = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int btnSkipTour = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int btnWk1_4 = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int Bulb_icon = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int Bulbicon = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int cab_background_top_absg2 = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int Calendar_icon = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int Cancel_button = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int cardIcon = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int cardViewShadow = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int CheckboxOff = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int CheckboxOn = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int checkWhite = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int com_facebook_auth_dialog_background = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int com_facebook_auth_dialog_cancel_background = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int com_facebook_auth_dialog_header_background = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int com_facebook_button_background = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int com_facebook_button_icon = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int com_facebook_button_icon_blue = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int com_facebook_button_icon_white = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int com_facebook_button_like_background = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int com_facebook_button_like_icon_selected = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int com_facebook_button_login_background = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int com_facebook_button_login_logo = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int com_facebook_button_login_silver_background = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int com_facebook_button_send_background = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int com_facebook_button_send_icon_blue = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int com_facebook_button_send_icon_white = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int com_facebook_close = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int com_facebook_favicon_blue = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int com_facebook_profile_picture_blank_portrait = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int com_facebook_profile_picture_blank_square = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int com_facebook_send_button_icon = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int com_facebook_tooltip_black_background = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int com_facebook_tooltip_black_bottomnub = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int com_facebook_tooltip_black_topnub = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int com_facebook_tooltip_black_xout = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int com_facebook_tooltip_blue_background = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int com_facebook_tooltip_blue_bottomnub = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int com_facebook_tooltip_blue_topnub = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int com_facebook_tooltip_blue_xout = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int common_full_open_on_phone = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int common_google_signin_btn_icon_dark = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int common_google_signin_btn_icon_dark_disabled = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int common_google_signin_btn_icon_dark_focused = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int common_google_signin_btn_icon_dark_normal = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int common_google_signin_btn_icon_dark_pressed = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int common_google_signin_btn_icon_light = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int common_google_signin_btn_icon_light_disabled = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int common_google_signin_btn_icon_light_focused = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int common_google_signin_btn_icon_light_normal = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int common_google_signin_btn_icon_light_pressed = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int common_google_signin_btn_text_dark = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int common_google_signin_btn_text_dark_disabled = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int common_google_signin_btn_text_dark_focused = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int common_google_signin_btn_text_dark_normal = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int common_google_signin_btn_text_dark_pressed = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int common_google_signin_btn_text_light = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int common_google_signin_btn_text_light_disabled = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int common_google_signin_btn_text_light_focused = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int common_google_signin_btn_text_light_normal = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int common_google_signin_btn_text_light_pressed = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int common_ic_googleplayservices = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int ct_arrow_down_blue = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int ct_arrow_down_grey = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int ct_arrow_down_white = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int ct_clock = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int ct_history_add = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int ct_history_back = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int ct_history_clearAll = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int ct_history_delete = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int ct_history_edit = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int ct_history_header_cut = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int ct_history_header_rounded = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int ct_history_header_square = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int ct_history_share = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int ct_history_watersBroke = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int CTA_Call247 = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int CTAAnotherTime = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int CTAJoinTelverel = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int CTALiveChat = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int CTANoThanks = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int CTANotReally = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int CTAOk = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int CTARatethisapp = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int CTAviewthisevent = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int CTAviewthislist = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int CTAYes = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int deleteImage = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int design_bottom_navigation_item_background = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int design_fab_background = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int design_ic_visibility = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int design_ic_visibility_off = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int design_password_eye = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int design_snackbar_background = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int dialog_background = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int dialog_close = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int disclosure_arrow_right = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int disclosureArrowGrey = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int droplet = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int envelope = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int Event_icon = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int exo_controls_fastforward = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int exo_controls_next = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int exo_controls_pause = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int exo_controls_play = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int exo_controls_previous = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int exo_controls_rewind = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int expert_advice_content = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int fab = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int hintCompleteBtn = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int hockeyapp_btn_background = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int ic_cast_dark = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int ic_cast_disabled_light = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int ic_cast_light = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int ic_cast_off_light = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int ic_cast_on_0_light = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int ic_cast_on_1_light = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int ic_cast_on_2_light = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int ic_cast_on_light = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int ic_media_pause = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int ic_media_play = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int ic_media_route_disabled_mono_dark = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int ic_media_route_off_mono_dark = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int ic_media_route_on_0_mono_dark = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int ic_media_route_on_1_mono_dark = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int ic_media_route_on_2_mono_dark = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int ic_media_route_on_mono_dark = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int ic_pause_dark = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int ic_pause_light = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int ic_play_dark = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int ic_play_light = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int ic_setting_dark = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int ic_setting_light = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int Icon = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int icon_calendar = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int Icon_notification = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int Icon_notification_large = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int indicator = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int inputFieldEdd = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int intro_anim_00000 = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int intro_anim_00077 = 2130837755;
			
			// aapt resource value: 0x7f0200fc
			public const int intro_anim_00078 = 2130837756;
			
			// aapt resource value: 0x7f0200fd
			public const int intro_anim_00079 = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int intro_anim_00080 = 2130837758;
			
			// aapt resource value: 0x7f0200ff
			public const int intro_anim_00081 = 2130837759;
			
			// aapt resource value: 0x7f020100
			public const int intro_anim_00082 = 2130837760;
			
			// aapt resource value: 0x7f020101
			public const int intro_anim_00083 = 2130837761;
			
			// aapt resource value: 0x7f020102
			public const int intro_anim_00084 = 2130837762;
			
			// aapt resource value: 0x7f020103
			public const int intro_anim_00085 = 2130837763;
			
			// aapt resource value: 0x7f020104
			public const int intro_anim_00086 = 2130837764;
			
			// aapt resource value: 0x7f020105
			public const int intro_anim_00087 = 2130837765;
			
			// aapt resource value: 0x7f020106
			public const int intro_anim_00088 = 2130837766;
			
			// aapt resource value: 0x7f020107
			public const int intro_anim_00089 = 2130837767;
			
			// aapt resource value: 0x7f020108
			public const int intro_anim_00090 = 2130837768;
			
			// aapt resource value: 0x7f020109
			public const int intro_anim_00091 = 2130837769;
			
			// aapt resource value: 0x7f02010a
			public const int intro_anim_00092 = 2130837770;
			
			// aapt resource value: 0x7f02010b
			public const int intro_anim_00093 = 2130837771;
			
			// aapt resource value: 0x7f02010c
			public const int intro_anim_00094 = 2130837772;
			
			// aapt resource value: 0x7f02010d
			public const int intro_anim_00095 = 2130837773;
			
			// aapt resource value: 0x7f02010e
			public const int intro_anim_00096 = 2130837774;
			
			// aapt resource value: 0x7f02010f
			public const int intro_anim_00097 = 2130837775;
			
			// aapt resource value: 0x7f020110
			public const int intro_anim_00098 = 2130837776;
			
			// aapt resource value: 0x7f020111
			public const int intro_anim_00099 = 2130837777;
			
			// aapt resource value: 0x7f020112
			public const int intro_anim_00135 = 2130837778;
			
			// aapt resource value: 0x7f020113
			public const int intro_anim_00136 = 2130837779;
			
			// aapt resource value: 0x7f020114
			public const int intro_anim_00137 = 2130837780;
			
			// aapt resource value: 0x7f020115
			public const int intro_anim_00138 = 2130837781;
			
			// aapt resource value: 0x7f020116
			public const int intro_anim_00139 = 2130837782;
			
			// aapt resource value: 0x7f020117
			public const int intro_anim_00140 = 2130837783;
			
			// aapt resource value: 0x7f020118
			public const int intro_anim_00141 = 2130837784;
			
			// aapt resource value: 0x7f020119
			public const int intro_anim_00142 = 2130837785;
			
			// aapt resource value: 0x7f02011a
			public const int intro_anim_00143 = 2130837786;
			
			// aapt resource value: 0x7f02011b
			public const int intro_anim_00144 = 2130837787;
			
			// aapt resource value: 0x7f02011c
			public const int intro_anim_00145 = 2130837788;
			
			// aapt resource value: 0x7f02011d
			public const int intro_anim_00221 = 2130837789;
			
			// aapt resource value: 0x7f02011e
			public const int intro_anim_00222 = 2130837790;
			
			// aapt resource value: 0x7f02011f
			public const int intro_anim_00223 = 2130837791;
			
			// aapt resource value: 0x7f020120
			public const int intro_anim_00224 = 2130837792;
			
			// aapt resource value: 0x7f020121
			public const int intro_anim_00225 = 2130837793;
			
			// aapt resource value: 0x7f020122
			public const int intro_anim_00226 = 2130837794;
			
			// aapt resource value: 0x7f020123
			public const int intro_anim_00227 = 2130837795;
			
			// aapt resource value: 0x7f020124
			public const int intro_anim_00228 = 2130837796;
			
			// aapt resource value: 0x7f020125
			public const int intro_anim_00229 = 2130837797;
			
			// aapt resource value: 0x7f020126
			public const int intro_anim_00230 = 2130837798;
			
			// aapt resource value: 0x7f020127
			public const int intro_anim_00231 = 2130837799;
			
			// aapt resource value: 0x7f020128
			public const int intro_anim_00232 = 2130837800;
			
			// aapt resource value: 0x7f020129
			public const int intro_anim_00261 = 2130837801;
			
			// aapt resource value: 0x7f02012a
			public const int intro_anim_00262 = 2130837802;
			
			// aapt resource value: 0x7f02012b
			public const int intro_anim_00263 = 2130837803;
			
			// aapt resource value: 0x7f02012c
			public const int intro_anim_00264 = 2130837804;
			
			// aapt resource value: 0x7f02012d
			public const int intro_anim_00265 = 2130837805;
			
			// aapt resource value: 0x7f02012e
			public const int intro_anim_00266 = 2130837806;
			
			// aapt resource value: 0x7f02012f
			public const int intro_anim_00280 = 2130837807;
			
			// aapt resource value: 0x7f020130
			public const int intro_anim_00281 = 2130837808;
			
			// aapt resource value: 0x7f020131
			public const int intro_anim_00282 = 2130837809;
			
			// aapt resource value: 0x7f020132
			public const int intro_anim_00283 = 2130837810;
			
			// aapt resource value: 0x7f020133
			public const int intro_anim_00284 = 2130837811;
			
			// aapt resource value: 0x7f020134
			public const int intro_anim_00285 = 2130837812;
			
			// aapt resource value: 0x7f020135
			public const int intro_anim_00286 = 2130837813;
			
			// aapt resource value: 0x7f020136
			public const int intro_anim_00287 = 2130837814;
			
			// aapt resource value: 0x7f020137
			public const int intro_anim_00288 = 2130837815;
			
			// aapt resource value: 0x7f020138
			public const int intro_anim_00289 = 2130837816;
			
			// aapt resource value: 0x7f020139
			public const int intro_anim_00290 = 2130837817;
			
			// aapt resource value: 0x7f02013a
			public const int intro_anim_00291 = 2130837818;
			
			// aapt resource value: 0x7f02013b
			public const int intro_anim_00320 = 2130837819;
			
			// aapt resource value: 0x7f02013c
			public const int intro_anim_00321 = 2130837820;
			
			// aapt resource value: 0x7f02013d
			public const int intro_anim_00322 = 2130837821;
			
			// aapt resource value: 0x7f02013e
			public const int intro_anim_00323 = 2130837822;
			
			// aapt resource value: 0x7f02013f
			public const int intro_anim_00324 = 2130837823;
			
			// aapt resource value: 0x7f020140
			public const int intro_anim_00325 = 2130837824;
			
			// aapt resource value: 0x7f020141
			public const int intro_anim_00326 = 2130837825;
			
			// aapt resource value: 0x7f020142
			public const int intro_anim_00327 = 2130837826;
			
			// aapt resource value: 0x7f020143
			public const int intro_anim_00328 = 2130837827;
			
			// aapt resource value: 0x7f020144
			public const int intro_anim_00329 = 2130837828;
			
			// aapt resource value: 0x7f020145
			public const int intro_anim_00330 = 2130837829;
			
			// aapt resource value: 0x7f020146
			public const int intro_anim_00331 = 2130837830;
			
			// aapt resource value: 0x7f020147
			public const int intro_anim_00357 = 2130837831;
			
			// aapt resource value: 0x7f020148
			public const int intro_anim_00358 = 2130837832;
			
			// aapt resource value: 0x7f020149
			public const int intro_anim_00359 = 2130837833;
			
			// aapt resource value: 0x7f02014a
			public const int intro_anim_00360 = 2130837834;
			
			// aapt resource value: 0x7f02014b
			public const int intro_anim_00361 = 2130837835;
			
			// aapt resource value: 0x7f02014c
			public const int intro_anim_00362 = 2130837836;
			
			// aapt resource value: 0x7f02014d
			public const int intro_anim_00363 = 2130837837;
			
			// aapt resource value: 0x7f02014e
			public const int intro_anim_00364 = 2130837838;
			
			// aapt resource value: 0x7f02014f
			public const int intro_anim_00365 = 2130837839;
			
			// aapt resource value: 0x7f020150
			public const int intro_anim_00366 = 2130837840;
			
			// aapt resource value: 0x7f020151
			public const int intro_anim_00367 = 2130837841;
			
			// aapt resource value: 0x7f020152
			public const int intro_anim_00368 = 2130837842;
			
			// aapt resource value: 0x7f020153
			public const int intro_anim_00369 = 2130837843;
			
			// aapt resource value: 0x7f020154
			public const int intro_notification_message = 2130837844;
			
			// aapt resource value: 0x7f020155
			public const int intro_notification_phone = 2130837845;
			
			// aapt resource value: 0x7f020156
			public const int intro_phone = 2130837846;
			
			// aapt resource value: 0x7f020157
			public const int list_focused_absg2 = 2130837847;
			
			// aapt resource value: 0x7f020158
			public const int List_icon = 2130837848;
			
			// aapt resource value: 0x7f020159
			public const int list_pressed_absg2 = 2130837849;
			
			// aapt resource value: 0x7f02015a
			public const int logo = 2130837850;
			
			// aapt resource value: 0x7f02015b
			public const int logo_vallera = 2130837851;
			
			// aapt resource value: 0x7f02015c
			public const int logoBottomBar = 2130837852;
			
			// aapt resource value: 0x7f02015d
			public const int logoEdd = 2130837853;
			
			// aapt resource value: 0x7f02015e
			public const int logoPushPrompt = 2130837854;
			
			// aapt resource value: 0x7f02015f
			public const int menuBg = 2130837855;
			
			// aapt resource value: 0x7f020160
			public const int messenger_bubble_large_blue = 2130837856;
			
			// aapt resource value: 0x7f020161
			public const int messenger_bubble_large_white = 2130837857;
			
			// aapt resource value: 0x7f020162
			public const int messenger_bubble_small_blue = 2130837858;
			
			// aapt resource value: 0x7f020163
			public const int messenger_bubble_small_white = 2130837859;
			
			// aapt resource value: 0x7f020164
			public const int messenger_button_blue_bg_round = 2130837860;
			
			// aapt resource value: 0x7f020165
			public const int messenger_button_blue_bg_selector = 2130837861;
			
			// aapt resource value: 0x7f020166
			public const int messenger_button_send_round_shadow = 2130837862;
			
			// aapt resource value: 0x7f020167
			public const int messenger_button_white_bg_round = 2130837863;
			
			// aapt resource value: 0x7f020168
			public const int messenger_button_white_bg_selector = 2130837864;
			
			// aapt resource value: 0x7f020169
			public const int moreButton = 2130837865;
			
			// aapt resource value: 0x7f02016a
			public const int mr_ic_audio_vol = 2130837866;
			
			// aapt resource value: 0x7f02016b
			public const int mr_ic_media_route_connecting_mono_dark = 2130837867;
			
			// aapt resource value: 0x7f02016c
			public const int mr_ic_media_route_connecting_mono_light = 2130837868;
			
			// aapt resource value: 0x7f02016d
			public const int mr_ic_media_route_mono_dark = 2130837869;
			
			// aapt resource value: 0x7f02016e
			public const int mr_ic_media_route_mono_light = 2130837870;
			
			// aapt resource value: 0x7f02016f
			public const int mr_ic_pause_dark = 2130837871;
			
			// aapt resource value: 0x7f020170
			public const int mr_ic_pause_light = 2130837872;
			
			// aapt resource value: 0x7f020171
			public const int mr_ic_play_dark = 2130837873;
			
			// aapt resource value: 0x7f020172
			public const int mr_ic_play_light = 2130837874;
			
			// aapt resource value: 0x7f020173
			public const int mr_ic_settings_dark = 2130837875;
			
			// aapt resource value: 0x7f020174
			public const int mr_ic_settings_light = 2130837876;
			
			// aapt resource value: 0x7f020175
			public const int Nav_icons_Advice_active = 2130837877;
			
			// aapt resource value: 0x7f020176
			public const int Nav_icons_Advice_inactive = 2130837878;
			
			// aapt resource value: 0x7f020177
			public const int Nav_icons_Organiser_active = 2130837879;
			
			// aapt resource value: 0x7f020178
			public const int Nav_icons_Organiser_inactive = 2130837880;
			
			// aapt resource value: 0x7f020179
			public const int Nav_icons_Setting_active = 2130837881;
			
			// aapt resource value: 0x7f02017a
			public const int Nav_icons_Setting_inactive = 2130837882;
			
			// aapt resource value: 0x7f02017b
			public const int Nav_icons_Timer_active = 2130837883;
			
			// aapt resource value: 0x7f02017c
			public const int Nav_icons_Timer_inactive = 2130837884;
			
			// aapt resource value: 0x7f02017d
			public const int Nav_icons_Today_active = 2130837885;
			
			// aapt resource value: 0x7f02017e
			public const int Nav_icons_Today_inactive = 2130837886;
			
			// aapt resource value: 0x7f02017f
			public const int Nav_icons_v2_Advice_icon_Selected = 2130837887;
			
			// aapt resource value: 0x7f020180
			public const int Nav_icons_v2_Advice_icon_Unselected = 2130837888;
			
			// aapt resource value: 0x7f020181
			public const int Nav_icons_v2_Organiser_icon_Selected = 2130837889;
			
			// aapt resource value: 0x7f020182
			public const int Nav_icons_v2_Organiser_icon_Unselected = 2130837890;
			
			// aapt resource value: 0x7f020183
			public const int Nav_icons_v2_Settings_icon_Selected = 2130837891;
			
			// aapt resource value: 0x7f020184
			public const int Nav_icons_v2_Settings_icon_Unselected = 2130837892;
			
			// aapt resource value: 0x7f020185
			public const int Nav_icons_v2_Timer_icon_Selected = 2130837893;
			
			// aapt resource value: 0x7f020186
			public const int Nav_icons_v2_Timer_icon_Unselected = 2130837894;
			
			// aapt resource value: 0x7f020187
			public const int Nav_icons_v2_Today_icon_Selected = 2130837895;
			
			// aapt resource value: 0x7f020188
			public const int Nav_icons_v2_Today_icon_Unselected = 2130837896;
			
			// aapt resource value: 0x7f020189
			public const int navDivider = 2130837897;
			
			// aapt resource value: 0x7f02018a
			public const int navigation_empty_icon = 2130837898;
			
			// aapt resource value: 0x7f02018b
			public const int new_indicator = 2130837899;
			
			// aapt resource value: 0x7f02018c
			public const int notification_action_background = 2130837900;
			
			// aapt resource value: 0x7f02018d
			public const int notification_bg = 2130837901;
			
			// aapt resource value: 0x7f02018e
			public const int notification_bg_low = 2130837902;
			
			// aapt resource value: 0x7f02018f
			public const int notification_bg_low_normal = 2130837903;
			
			// aapt resource value: 0x7f020190
			public const int notification_bg_low_pressed = 2130837904;
			
			// aapt resource value: 0x7f020191
			public const int notification_bg_normal = 2130837905;
			
			// aapt resource value: 0x7f020192
			public const int notification_bg_normal_pressed = 2130837906;
			
			// aapt resource value: 0x7f020193
			public const int notification_icon_background = 2130837907;
			
			// aapt resource value: 0x7f02029f
			public const int notification_template_icon_bg = 2130838175;
			
			// aapt resource value: 0x7f0202a0
			public const int notification_template_icon_low_bg = 2130838176;
			
			// aapt resource value: 0x7f020194
			public const int notification_tile_bg = 2130837908;
			
			// aapt resource value: 0x7f020195
			public const int notify_panel_notification_icon_bg = 2130837909;
			
			// aapt resource value: 0x7f020196
			public const int onboardingBG = 2130837910;
			
			// aapt resource value: 0x7f020197
			public const int organiser = 2130837911;
			
			// aapt resource value: 0x7f020198
			public const int organiserIcon = 2130837912;
			
			// aapt resource value: 0x7f020199
			public const int organiserIconNotes = 2130837913;
			
			// aapt resource value: 0x7f02019a
			public const int phoneFrame = 2130837914;
			
			// aapt resource value: 0x7f02019b
			public const int pipOff = 2130837915;
			
			// aapt resource value: 0x7f02019c
			public const int pipOn = 2130837916;
			
			// aapt resource value: 0x7f02019d
			public const int pips = 2130837917;
			
			// aapt resource value: 0x7f02019e
			public const int pips1 = 2130837918;
			
			// aapt resource value: 0x7f02019f
			public const int pips2 = 2130837919;
			
			// aapt resource value: 0x7f0201a0
			public const int pips3 = 2130837920;
			
			// aapt resource value: 0x7f0201a1
			public const int pips4 = 2130837921;
			
			// aapt resource value: 0x7f0201a2
			public const int pips5 = 2130837922;
			
			// aapt resource value: 0x7f0201a3
			public const int progress_bg_absg2 = 2130837923;
			
			// aapt resource value: 0x7f0201a4
			public const int progress_horizontal_absg2 = 2130837924;
			
			// aapt resource value: 0x7f0201a5
			public const int progress_primary_absg2 = 2130837925;
			
			// aapt resource value: 0x7f0201a6
			public const int progress_secondary_absg2 = 2130837926;
			
			// aapt resource value: 0x7f0201a7
			public const int selectable_background_absg2 = 2130837927;
			
			// aapt resource value: 0x7f0201a8
			public const int settings = 2130837928;
			
			// aapt resource value: 0x7f0201a9
			public const int shadow = 2130837929;
			
			// aapt resource value: 0x7f0201aa
			public const int shadowright = 2130837930;
			
			// aapt resource value: 0x7f0201ab
			public const int shape_line = 2130837931;
			
			// aapt resource value: 0x7f0201ac
			public const int share = 2130837932;
			
			// aapt resource value: 0x7f0201ad
			public const int splash = 2130837933;
			
			// aapt resource value: 0x7f0201ae
			public const int star = 2130837934;
			
			// aapt resource value: 0x7f0201af
			public const int tab_bar_background = 2130837935;
			
			// aapt resource value: 0x7f0201b0
			public const int tab_bar_background_selected = 2130837936;
			
			// aapt resource value: 0x7f0201b1
			public const int tab_bar_background_selected_pressed = 2130837937;
			
			// aapt resource value: 0x7f0201b2
			public const int timerCircleOff = 2130837938;
			
			// aapt resource value: 0x7f0201b3
			public const int timerCircleOn = 2130837939;
			
			// aapt resource value: 0x7f0201b4
			public const int timerDivider = 2130837940;
			
			// aapt resource value: 0x7f0201b5
			public const int tipImageRadiused = 2130837941;
			
			// aapt resource value: 0x7f0201b6
			public const int tipPlaceHolder = 2130837942;
			
			// aapt resource value: 0x7f0201b7
			public const int tipslist_header = 2130837943;
			
			// aapt resource value: 0x7f0201b8
			public const int WeekStatus1 = 2130837944;
			
			// aapt resource value: 0x7f0201b9
			public const int WeekStatus10 = 2130837945;
			
			// aapt resource value: 0x7f0201ba
			public const int WeekStatus11 = 2130837946;
			
			// aapt resource value: 0x7f0201bb
			public const int WeekStatus12 = 2130837947;
			
			// aapt resource value: 0x7f0201bc
			public const int WeekStatus13 = 2130837948;
			
			// aapt resource value: 0x7f0201bd
			public const int WeekStatus14 = 2130837949;
			
			// aapt resource value: 0x7f0201be
			public const int WeekStatus15 = 2130837950;
			
			// aapt resource value: 0x7f0201bf
			public const int WeekStatus16 = 2130837951;
			
			// aapt resource value: 0x7f0201c0
			public const int WeekStatus17 = 2130837952;
			
			// aapt resource value: 0x7f0201c1
			public const int WeekStatus18 = 2130837953;
			
			// aapt resource value: 0x7f0201c2
			public const int WeekStatus19 = 2130837954;
			
			// aapt resource value: 0x7f0201c3
			public const int WeekStatus20 = 2130837955;
			
			// aapt resource value: 0x7f0201c4
			public const int WeekStatus21 = 2130837956;
			
			// aapt resource value: 0x7f0201c5
			public const int WeekStatus22 = 2130837957;
			
			// aapt resource value: 0x7f0201c6
			public const int WeekStatus23 = 2130837958;
			
			// aapt resource value: 0x7f0201c7
			public const int WeekStatus24 = 2130837959;
			
			// aapt resource value: 0x7f0201c8
			public const int WeekStatus25 = 2130837960;
			
			// aapt resource value: 0x7f0201c9
			public const int WeekStatus26 = 2130837961;
			
			// aapt resource value: 0x7f0201ca
			public const int WeekStatus27 = 2130837962;
			
			// aapt resource value: 0x7f0201cb
			public const int WeekStatus28 = 2130837963;
			
			// aapt resource value: 0x7f0201cc
			public const int WeekStatus29 = 2130837964;
			
			// aapt resource value: 0x7f0201cd
			public const int WeekStatus30 = 2130837965;
			
			// aapt resource value: 0x7f0201ce
			public const int WeekStatus31 = 2130837966;
			
			// aapt resource value: 0x7f0201cf
			public const int WeekStatus32 = 2130837967;
			
			// aapt resource value: 0x7f0201d0
			public const int WeekStatus33 = 2130837968;
			
			// aapt resource value: 0x7f0201d1
			public const int WeekStatus34 = 2130837969;
			
			// aapt resource value: 0x7f0201d2
			public const int WeekStatus35 = 2130837970;
			
			// aapt resource value: 0x7f0201d3
			public const int WeekStatus36 = 2130837971;
			
			// aapt resource value: 0x7f0201d4
			public const int WeekStatus37 = 2130837972;
			
			// aapt resource value: 0x7f0201d5
			public const int WeekStatus38 = 2130837973;
			
			// aapt resource value: 0x7f0201d6
			public const int WeekStatus39 = 2130837974;
			
			// aapt resource value: 0x7f0201d7
			public const int WeekStatus40 = 2130837975;
			
			// aapt resource value: 0x7f0201d8
			public const int WeekStatus41 = 2130837976;
			
			// aapt resource value: 0x7f0201d9
			public const int WeekStatus5 = 2130837977;
			
			// aapt resource value: 0x7f0201da
			public const int WeekStatus6 = 2130837978;
			
			// aapt resource value: 0x7f0201db
			public const int WeekStatus7 = 2130837979;
			
			// aapt resource value: 0x7f0201dc
			public const int WeekStatus8 = 2130837980;
			
			// aapt resource value: 0x7f0201dd
			public const int WeekStatus9 = 2130837981;
			
			// aapt resource value: 0x7f0201de
			public const int White_Button_Background = 2130837982;
			
			// aapt resource value: 0x7f0201df
			public const int wk1 = 2130837983;
			
			// aapt resource value: 0x7f0201e0
			public const int wk10 = 2130837984;
			
			// aapt resource value: 0x7f0201e1
			public const int wk10_blurred = 2130837985;
			
			// aapt resource value: 0x7f0201e2
			public const int WK10Nonselectable = 2130837986;
			
			// aapt resource value: 0x7f0201e3
			public const int WK10selectable = 2130837987;
			
			// aapt resource value: 0x7f0201e4
			public const int WK10selected = 2130837988;
			
			// aapt resource value: 0x7f0201e5
			public const int wk11 = 2130837989;
			
			// aapt resource value: 0x7f0201e6
			public const int wk11_blurred = 2130837990;
			
			// aapt resource value: 0x7f0201e7
			public const int WK11Nonselectable = 2130837991;
			
			// aapt resource value: 0x7f0201e8
			public const int WK11selectable = 2130837992;
			
			// aapt resource value: 0x7f0201e9
			public const int WK11selected = 2130837993;
			
			// aapt resource value: 0x7f0201ea
			public const int wk12 = 2130837994;
			
			// aapt resource value: 0x7f0201eb
			public const int wk12_blurred = 2130837995;
			
			// aapt resource value: 0x7f0201ec
			public const int WK12Nonselectable = 2130837996;
			
			// aapt resource value: 0x7f0201ed
			public const int WK12selectable = 2130837997;
			
			// aapt resource value: 0x7f0201ee
			public const int WK12selected = 2130837998;
			
			// aapt resource value: 0x7f0201ef
			public const int wk13 = 2130837999;
			
			// aapt resource value: 0x7f0201f0
			public const int wk13_blurred = 2130838000;
			
			// aapt resource value: 0x7f0201f1
			public const int WK13Nonselectable = 2130838001;
			
			// aapt resource value: 0x7f0201f2
			public const int WK13selectable = 2130838002;
			
			// aapt resource value: 0x7f0201f3
			public const int WK13selected = 2130838003;
			
			// aapt resource value: 0x7f0201f4
			public const int wk14 = 2130838004;
			
			// aapt resource value: 0x7f0201f5
			public const int wk14_blurred = 2130838005;
			
			// aapt resource value: 0x7f0201f6
			public const int WK14Nonselectable = 2130838006;
			
			// aapt resource value: 0x7f0201f7
			public const int WK14selectable = 2130838007;
			
			// aapt resource value: 0x7f0201f8
			public const int WK14selected = 2130838008;
			
			// aapt resource value: 0x7f0201f9
			public const int wk15 = 2130838009;
			
			// aapt resource value: 0x7f0201fa
			public const int wk15_blurred = 2130838010;
			
			// aapt resource value: 0x7f0201fb
			public const int WK15Nonselectable = 2130838011;
			
			// aapt resource value: 0x7f0201fc
			public const int WK15selectable = 2130838012;
			
			// aapt resource value: 0x7f0201fd
			public const int WK15selected = 2130838013;
			
			// aapt resource value: 0x7f0201fe
			public const int wk16 = 2130838014;
			
			// aapt resource value: 0x7f0201ff
			public const int wk16_blurred = 2130838015;
			
			// aapt resource value: 0x7f020200
			public const int WK16Nonselectable = 2130838016;
			
			// aapt resource value: 0x7f020201
			public const int WK16selectable = 2130838017;
			
			// aapt resource value: 0x7f020202
			public const int WK16selected = 2130838018;
			
			// aapt resource value: 0x7f020203
			public const int wk17 = 2130838019;
			
			// aapt resource value: 0x7f020204
			public const int wk17_blurred = 2130838020;
			
			// aapt resource value: 0x7f020205
			public const int WK17Nonselectable = 2130838021;
			
			// aapt resource value: 0x7f020206
			public const int WK17selectable = 2130838022;
			
			// aapt resource value: 0x7f020207
			public const int WK17selected = 2130838023;
			
			// aapt resource value: 0x7f020208
			public const int wk18 = 2130838024;
			
			// aapt resource value: 0x7f020209
			public const int wk18_blurred = 2130838025;
			
			// aapt resource value: 0x7f02020a
			public const int WK18Nonselectable = 2130838026;
			
			// aapt resource value: 0x7f02020b
			public const int WK18selectable = 2130838027;
			
			// aapt resource value: 0x7f02020c
			public const int WK18selected = 2130838028;
			
			// aapt resource value: 0x7f02020d
			public const int wk19 = 2130838029;
			
			// aapt resource value: 0x7f02020e
			public const int wk19_blurred = 2130838030;
			
			// aapt resource value: 0x7f02020f
			public const int WK19Nonselectable = 2130838031;
			
			// aapt resource value: 0x7f020210
			public const int WK19selectable = 2130838032;
			
			// aapt resource value: 0x7f020211
			public const int WK19selected = 2130838033;
			
			// aapt resource value: 0x7f020212
			public const int wk1_blurred = 2130838034;
			
			// aapt resource value: 0x7f020213
			public const int WK1Nonselectable = 2130838035;
			
			// aapt resource value: 0x7f020214
			public const int WK1selectable = 2130838036;
			
			// aapt resource value: 0x7f020215
			public const int WK1selected = 2130838037;
			
			// aapt resource value: 0x7f020216
			public const int wk20 = 2130838038;
			
			// aapt resource value: 0x7f020217
			public const int wk20_blurred = 2130838039;
			
			// aapt resource value: 0x7f020218
			public const int WK20Nonselectable = 2130838040;
			
			// aapt resource value: 0x7f020219
			public const int WK20selectable = 2130838041;
			
			// aapt resource value: 0x7f02021a
			public const int WK20selected = 2130838042;
			
			// aapt resource value: 0x7f02021b
			public const int wk21 = 2130838043;
			
			// aapt resource value: 0x7f02021c
			public const int wk21_blurred = 2130838044;
			
			// aapt resource value: 0x7f02021d
			public const int WK21Nonselectable = 2130838045;
			
			// aapt resource value: 0x7f02021e
			public const int WK21selectable = 2130838046;
			
			// aapt resource value: 0x7f02021f
			public const int WK21selected = 2130838047;
			
			// aapt resource value: 0x7f020220
			public const int wk22 = 2130838048;
			
			// aapt resource value: 0x7f020221
			public const int wk22_blurred = 2130838049;
			
			// aapt resource value: 0x7f020222
			public const int WK22Nonselectable = 2130838050;
			
			// aapt resource value: 0x7f020223
			public const int WK22selectable = 2130838051;
			
			// aapt resource value: 0x7f020224
			public const int WK22selected = 2130838052;
			
			// aapt resource value: 0x7f020225
			public const int wk23 = 2130838053;
			
			// aapt resource value: 0x7f020226
			public const int wk23_blurred = 2130838054;
			
			// aapt resource value: 0x7f020227
			public const int WK23Nonselectable = 2130838055;
			
			// aapt resource value: 0x7f020228
			public const int WK23selectable = 2130838056;
			
			// aapt resource value: 0x7f020229
			public const int WK23selected = 2130838057;
			
			// aapt resource value: 0x7f02022a
			public const int wk24 = 2130838058;
			
			// aapt resource value: 0x7f02022b
			public const int wk24_blurred = 2130838059;
			
			// aapt resource value: 0x7f02022c
			public const int WK24Nonselectable = 2130838060;
			
			// aapt resource value: 0x7f02022d
			public const int WK24selectable = 2130838061;
			
			// aapt resource value: 0x7f02022e
			public const int WK24selected = 2130838062;
			
			// aapt resource value: 0x7f02022f
			public const int wk25 = 2130838063;
			
			// aapt resource value: 0x7f020230
			public const int wk25_blurred = 2130838064;
			
			// aapt resource value: 0x7f020231
			public const int WK25Nonselectable = 2130838065;
			
			// aapt resource value: 0x7f020232
			public const int WK25selectable = 2130838066;
			
			// aapt resource value: 0x7f020233
			public const int WK25selected = 2130838067;
			
			// aapt resource value: 0x7f020234
			public const int wk26 = 2130838068;
			
			// aapt resource value: 0x7f020235
			public const int wk26_blurred = 2130838069;
			
			// aapt resource value: 0x7f020236
			public const int WK26Nonselectable = 2130838070;
			
			// aapt resource value: 0x7f020237
			public const int WK26selectable = 2130838071;
			
			// aapt resource value: 0x7f020238
			public const int WK26selected = 2130838072;
			
			// aapt resource value: 0x7f020239
			public const int wk27 = 2130838073;
			
			// aapt resource value: 0x7f02023a
			public const int wk27_blurred = 2130838074;
			
			// aapt resource value: 0x7f02023b
			public const int WK27Nonselectable = 2130838075;
			
			// aapt resource value: 0x7f02023c
			public const int WK27selectable = 2130838076;
			
			// aapt resource value: 0x7f02023d
			public const int WK27selected = 2130838077;
			
			// aapt resource value: 0x7f02023e
			public const int wk28 = 2130838078;
			
			// aapt resource value: 0x7f02023f
			public const int wk28_blurred = 2130838079;
			
			// aapt resource value: 0x7f020240
			public const int WK28Nonselectable = 2130838080;
			
			// aapt resource value: 0x7f020241
			public const int WK28selectable = 2130838081;
			
			// aapt resource value: 0x7f020242
			public const int WK28selected = 2130838082;
			
			// aapt resource value: 0x7f020243
			public const int wk29 = 2130838083;
			
			// aapt resource value: 0x7f020244
			public const int wk29_blurred = 2130838084;
			
			// aapt resource value: 0x7f020245
			public const int WK29Nonselectable = 2130838085;
			
			// aapt resource value: 0x7f020246
			public const int WK29selectable = 2130838086;
			
			// aapt resource value: 0x7f020247
			public const int WK29selected = 2130838087;
			
			// aapt resource value: 0x7f020248
			public const int wk30 = 2130838088;
			
			// aapt resource value: 0x7f020249
			public const int wk30_blurred = 2130838089;
			
			// aapt resource value: 0x7f02024a
			public const int WK30Nonselectable = 2130838090;
			
			// aapt resource value: 0x7f02024b
			public const int WK30selectable = 2130838091;
			
			// aapt resource value: 0x7f02024c
			public const int WK30selected = 2130838092;
			
			// aapt resource value: 0x7f02024d
			public const int wk31 = 2130838093;
			
			// aapt resource value: 0x7f02024e
			public const int wk31_blurred = 2130838094;
			
			// aapt resource value: 0x7f02024f
			public const int WK31Nonselectable = 2130838095;
			
			// aapt resource value: 0x7f020250
			public const int WK31selectable = 2130838096;
			
			// aapt resource value: 0x7f020251
			public const int WK31selected = 2130838097;
			
			// aapt resource value: 0x7f020252
			public const int wk32 = 2130838098;
			
			// aapt resource value: 0x7f020253
			public const int wk32_blurred = 2130838099;
			
			// aapt resource value: 0x7f020254
			public const int WK32Nonselectable = 2130838100;
			
			// aapt resource value: 0x7f020255
			public const int WK32selectable = 2130838101;
			
			// aapt resource value: 0x7f020256
			public const int WK32selected = 2130838102;
			
			// aapt resource value: 0x7f020257
			public const int wk33 = 2130838103;
			
			// aapt resource value: 0x7f020258
			public const int wk33_blurred = 2130838104;
			
			// aapt resource value: 0x7f020259
			public const int WK33Nonselectable = 2130838105;
			
			// aapt resource value: 0x7f02025a
			public const int WK33selectable = 2130838106;
			
			// aapt resource value: 0x7f02025b
			public const int WK33selected = 2130838107;
			
			// aapt resource value: 0x7f02025c
			public const int wk34 = 2130838108;
			
			// aapt resource value: 0x7f02025d
			public const int wk34_blurred = 2130838109;
			
			// aapt resource value: 0x7f02025e
			public const int WK34Nonselectable = 2130838110;
			
			// aapt resource value: 0x7f02025f
			public const int WK34selectable = 2130838111;
			
			// aapt resource value: 0x7f020260
			public const int WK34selected = 2130838112;
			
			// aapt resource value: 0x7f020261
			public const int wk35 = 2130838113;
			
			// aapt resource value: 0x7f020262
			public const int wk35_blurred = 2130838114;
			
			// aapt resource value: 0x7f020263
			public const int WK35Nonselectable = 2130838115;
			
			// aapt resource value: 0x7f020264
			public const int WK35selectable = 2130838116;
			
			// aapt resource value: 0x7f020265
			public const int WK35selected = 2130838117;
			
			// aapt resource value: 0x7f020266
			public const int wk36 = 2130838118;
			
			// aapt resource value: 0x7f020267
			public const int wk36_blurred = 2130838119;
			
			// aapt resource value: 0x7f020268
			public const int WK36Nonselectable = 2130838120;
			
			// aapt resource value: 0x7f020269
			public const int WK36selectable = 2130838121;
			
			// aapt resource value: 0x7f02026a
			public const int WK36selected = 2130838122;
			
			// aapt resource value: 0x7f02026b
			public const int wk37 = 2130838123;
			
			// aapt resource value: 0x7f02026c
			public const int wk37_blurred = 2130838124;
			
			// aapt resource value: 0x7f02026d
			public const int WK37Nonselectable = 2130838125;
			
			// aapt resource value: 0x7f02026e
			public const int WK37selectable = 2130838126;
			
			// aapt resource value: 0x7f02026f
			public const int WK37selected = 2130838127;
			
			// aapt resource value: 0x7f020270
			public const int wk38 = 2130838128;
			
			// aapt resource value: 0x7f020271
			public const int wk38_blurred = 2130838129;
			
			// aapt resource value: 0x7f020272
			public const int WK38Nonselectable = 2130838130;
			
			// aapt resource value: 0x7f020273
			public const int WK38selectable = 2130838131;
			
			// aapt resource value: 0x7f020274
			public const int WK38selected = 2130838132;
			
			// aapt resource value: 0x7f020275
			public const int wk39 = 2130838133;
			
			// aapt resource value: 0x7f020276
			public const int wk39_blurred = 2130838134;
			
			// aapt resource value: 0x7f020277
			public const int WK39Nonselectable = 2130838135;
			
			// aapt resource value: 0x7f020278
			public const int WK39selectable = 2130838136;
			
			// aapt resource value: 0x7f020279
			public const int WK39selected = 2130838137;
			
			// aapt resource value: 0x7f02027a
			public const int wk40 = 2130838138;
			
			// aapt resource value: 0x7f02027b
			public const int wk40_blurred = 2130838139;
			
			// aapt resource value: 0x7f02027c
			public const int WK40Nonselectable = 2130838140;
			
			// aapt resource value: 0x7f02027d
			public const int WK40selectable = 2130838141;
			
			// aapt resource value: 0x7f02027e
			public const int WK40selected = 2130838142;
			
			// aapt resource value: 0x7f02027f
			public const int wk41 = 2130838143;
			
			// aapt resource value: 0x7f020280
			public const int wk41_blurred = 2130838144;
			
			// aapt resource value: 0x7f020281
			public const int WK41Nonselectable = 2130838145;
			
			// aapt resource value: 0x7f020282
			public const int WK41selectable = 2130838146;
			
			// aapt resource value: 0x7f020283
			public const int WK41selected = 2130838147;
			
			// aapt resource value: 0x7f020284
			public const int wk5 = 2130838148;
			
			// aapt resource value: 0x7f020285
			public const int wk5_blurred = 2130838149;
			
			// aapt resource value: 0x7f020286
			public const int WK5Nonselectable = 2130838150;
			
			// aapt resource value: 0x7f020287
			public const int WK5selectable = 2130838151;
			
			// aapt resource value: 0x7f020288
			public const int WK5selected = 2130838152;
			
			// aapt resource value: 0x7f020289
			public const int wk6 = 2130838153;
			
			// aapt resource value: 0x7f02028a
			public const int wk6_blurred = 2130838154;
			
			// aapt resource value: 0x7f02028b
			public const int WK6Nonselectable = 2130838155;
			
			// aapt resource value: 0x7f02028c
			public const int WK6selectable = 2130838156;
			
			// aapt resource value: 0x7f02028d
			public const int WK6selected = 2130838157;
			
			// aapt resource value: 0x7f02028e
			public const int wk7 = 2130838158;
			
			// aapt resource value: 0x7f02028f
			public const int wk7_blurred = 2130838159;
			
			// aapt resource value: 0x7f020290
			public const int WK7Nonselectable = 2130838160;
			
			// aapt resource value: 0x7f020291
			public const int WK7selectable = 2130838161;
			
			// aapt resource value: 0x7f020292
			public const int WK7selected = 2130838162;
			
			// aapt resource value: 0x7f020293
			public const int wk8 = 2130838163;
			
			// aapt resource value: 0x7f020294
			public const int wk8_blurred = 2130838164;
			
			// aapt resource value: 0x7f020295
			public const int WK8Nonselectable = 2130838165;
			
			// aapt resource value: 0x7f020296
			public const int WK8selectable = 2130838166;
			
			// aapt resource value: 0x7f020297
			public const int WK8selected = 2130838167;
			
			// aapt resource value: 0x7f020298
			public const int wk9 = 2130838168;
			
			// aapt resource value: 0x7f020299
			public const int wk9_blurred = 2130838169;
			
			// aapt resource value: 0x7f02029a
			public const int WK9Nonselectable = 2130838170;
			
			// aapt resource value: 0x7f02029b
			public const int WK9selectable = 2130838171;
			
			// aapt resource value: 0x7f02029c
			public const int WK9selected = 2130838172;
			
			// aapt resource value: 0x7f02029d
			public const int wkBtnClearHolder = 2130838173;
			
			// aapt resource value: 0x7f02029e
			public const int yourOpinionCounts_header = 2130838174;
			public const int NewEdd1 = 2130838177; // 0x7f0202a1
			public const int NewEdd2 = 2130838178; // 0x7f0202a2
			public const int _10_a_cal_button = 2130838179; // 0x7f0202a3
			public const int _10_b_cal_button = 2130838180; // 0x7f0202a4
			public const int _10_cal_focus = 2130838181; // 0x7f0202a5
			public const int _10_cal_on = 2130838182; // 0x7f0202a6
			public const int _11_a_cal_button = 2130838183; // 0x7f0202a7
			public const int _11_b_cal_button = 2130838184; // 0x7f0202a8
			public const int _11_cal_focus = 2130838185; // 0x7f0202a9
			public const int _11_cal_on = 2130838186; // 0x7f0202aa
			public const int _12_a_cal_button = 2130838187; // 0x7f0202ab
			public const int _12_b_cal_button = 2130838188; // 0x7f0202ac
			public const int _12_cal_focus = 2130838189; // 0x7f0202ad
			public const int _12_cal_on = 2130838190; // 0x7f0202ae
			public const int _13_a_cal_button = 2130838191; // 0x7f0202af
			public const int _13_b_cal_button = 2130838192; // 0x7f0202b0
			public const int _13_cal_focus = 2130838193; // 0x7f0202b1
			public const int _13_cal_on = 2130838194; // 0x7f0202b2
			public const int _14_a_cal_button = 2130838195; // 0x7f0202b3
			public const int _14_b_cal_button = 2130838196; // 0x7f0202b4
			public const int _14_cal_focus = 2130838197; // 0x7f0202b5
			public const int _14_cal_on = 2130838198; // 0x7f0202b6
			public const int _15_a_cal_button = 2130838199; // 0x7f0202b7
			public const int _15_b_cal_button = 2130838200; // 0x7f0202b8
			public const int _15_cal_focus = 2130838201; // 0x7f0202b9
			public const int _15_cal_on = 2130838202; // 0x7f0202ba
			public const int _16_a_cal_button = 2130838203; // 0x7f0202bb
			public const int _16_b_cal_button = 2130838204; // 0x7f0202bc
			public const int _16_cal_focus = 2130838205; // 0x7f0202bd
			public const int _16_cal_on = 2130838206; // 0x7f0202be
			public const int _17_a_cal_button = 2130838207; // 0x7f0202bf
			public const int _17_b_cal_button = 2130838208; // 0x7f0202c0
			public const int _17_cal_focus = 2130838209; // 0x7f0202c1
			public const int _17_cal_on = 2130838210; // 0x7f0202c2
			public const int _18_a_cal_button = 2130838211; // 0x7f0202c3
			public const int _18_b_cal_button = 2130838212; // 0x7f0202c4
			public const int _18_cal_focus = 2130838213; // 0x7f0202c5
			public const int _18_cal_on = 2130838214; // 0x7f0202c6
			public const int _19_a_cal_button = 2130838215; // 0x7f0202c7
			public const int _19_b_cal_button = 2130838216; // 0x7f0202c8
			public const int _19_cal_focus = 2130838217; // 0x7f0202c9
			public const int _19_cal_on = 2130838218; // 0x7f0202ca
			public const int _20_a_cal_button = 2130838219; // 0x7f0202cb
			public const int _20_b_cal_button = 2130838220; // 0x7f0202cc
			public const int _20_cal_focus = 2130838221; // 0x7f0202cd
			public const int _20_cal_on = 2130838222; // 0x7f0202ce
			public const int _21_a_cal_button = 2130838223; // 0x7f0202cf
			public const int _21_b_cal_button = 2130838224; // 0x7f0202d0
			public const int _21_cal_focus = 2130838225; // 0x7f0202d1
			public const int _21_cal_on = 2130838226; // 0x7f0202d2
			public const int _22_a_cal_button = 2130838227; // 0x7f0202d3
			public const int _22_b_cal_button = 2130838228; // 0x7f0202d4
			public const int _22_cal_focus = 2130838229; // 0x7f0202d5
			public const int _22_cal_on = 2130838230; // 0x7f0202d6
			public const int _23_a_cal_button = 2130838231; // 0x7f0202d7
			public const int _23_b_cal_button = 2130838232; // 0x7f0202d8
			public const int _23_cal_focus = 2130838233; // 0x7f0202d9
			public const int _23_cal_on = 2130838234; // 0x7f0202da
			public const int _24_a_cal_button = 2130838235; // 0x7f0202db
			public const int _24_b_cal_button = 2130838236; // 0x7f0202dc
			public const int _24_cal_focus = 2130838237; // 0x7f0202dd
			public const int _24_cal_on = 2130838238; // 0x7f0202de
			public const int _25_a_cal_button = 2130838239; // 0x7f0202df
			public const int _25_b_cal_button = 2130838240; // 0x7f0202e0
			public const int _25_cal_focus = 2130838241; // 0x7f0202e1
			public const int _25_cal_on = 2130838242; // 0x7f0202e2
			public const int _26_a_cal_button = 2130838243; // 0x7f0202e3
			public const int _26_b_cal_button = 2130838244; // 0x7f0202e4
			public const int _26_cal_focus = 2130838245; // 0x7f0202e5
			public const int _26_cal_on = 2130838246; // 0x7f0202e6
			public const int _27_a_cal_button = 2130838247; // 0x7f0202e7
			public const int _27_b_cal_button = 2130838248; // 0x7f0202e8
			public const int _27_cal_focus = 2130838249; // 0x7f0202e9
			public const int _27_cal_on = 2130838250; // 0x7f0202ea
			public const int _28_a_cal_button = 2130838251; // 0x7f0202eb
			public const int _28_b_cal_button = 2130838252; // 0x7f0202ec
			public const int _28_cal_focus = 2130838253; // 0x7f0202ed
			public const int _28_cal_on = 2130838254; // 0x7f0202ee
			public const int _29_a_cal_button = 2130838255; // 0x7f0202ef
			public const int _29_b_cal_button = 2130838256; // 0x7f0202f0
			public const int _29_cal_focus = 2130838257; // 0x7f0202f1
			public const int _29_cal_on = 2130838258; // 0x7f0202f2
			public const int _2_4_a_cal_button = 2130838259; // 0x7f0202f3
			public const int _2_4_b_cal_button = 2130838260; // 0x7f0202f4
			public const int _2_4_cal_focus = 2130838261; // 0x7f0202f5
			public const int _2_4_cal_on = 2130838262; // 0x7f0202f6
			public const int _30_a_cal_button = 2130838263; // 0x7f0202f7
			public const int _30_b_cal_button = 2130838264; // 0x7f0202f8
			public const int _30_cal_focus = 2130838265; // 0x7f0202f9
			public const int _30_cal_on = 2130838266; // 0x7f0202fa
			public const int _31_a_cal_button = 2130838267; // 0x7f0202fb
			public const int _31_b_cal_button = 2130838268; // 0x7f0202fc
			public const int _31_cal_focus = 2130838269; // 0x7f0202fd
			public const int _31_cal_on = 2130838270; // 0x7f0202fe
			public const int _32_a_cal_button = 2130838271; // 0x7f0202ff
			public const int _32_b_cal_button = 2130838272; // 0x7f020300
			public const int _32_cal_focus = 2130838273; // 0x7f020301
			public const int _32_cal_on = 2130838274; // 0x7f020302
			public const int _33_a_cal_button = 2130838275; // 0x7f020303
			public const int _33_b_cal_button = 2130838276; // 0x7f020304
			public const int _33_cal_focus = 2130838277; // 0x7f020305
			public const int _33_cal_on = 2130838278; // 0x7f020306
			public const int _34_a_cal_button = 2130838279; // 0x7f020307
			public const int _34_b_cal_button = 2130838280; // 0x7f020308
			public const int _34_cal_focus = 2130838281; // 0x7f020309
			public const int _34_cal_on = 2130838282; // 0x7f02030a
			public const int _35_a_cal_button = 2130838283; // 0x7f02030b
			public const int _35_b_cal_button = 2130838284; // 0x7f02030c
			public const int _35_cal_focus = 2130838285; // 0x7f02030d
			public const int _35_cal_on = 2130838286; // 0x7f02030e
			public const int _36_a_cal_button = 2130838287; // 0x7f02030f
			public const int _36_b_cal_button = 2130838288; // 0x7f020310
			public const int _36_cal_focus = 2130838289; // 0x7f020311
			public const int _36_cal_on = 2130838290; // 0x7f020312
			public const int _37_a_cal_button = 2130838291; // 0x7f020313
			public const int _37_b_cal_button = 2130838292; // 0x7f020314
			public const int _37_cal_focus = 2130838293; // 0x7f020315
			public const int _37_cal_on = 2130838294; // 0x7f020316
			public const int _38_a_cal_button = 2130838295; // 0x7f020317
			public const int _38_b_cal_button = 2130838296; // 0x7f020318
			public const int _38_cal_focus = 2130838297; // 0x7f020319
			public const int _38_cal_on = 2130838298; // 0x7f02031a
			public const int _39_a_cal_button = 2130838299; // 0x7f02031b
			public const int _39_b_cal_button = 2130838300; // 0x7f02031c
			public const int _39_cal_focus = 2130838301; // 0x7f02031d
			public const int _39_cal_on = 2130838302; // 0x7f02031e
			public const int _40_a_cal_button = 2130838303; // 0x7f02031f
			public const int _40_b_cal_button = 2130838304; // 0x7f020320
			public const int _40_cal_focus = 2130838305; // 0x7f020321
			public const int _40_cal_on = 2130838306; // 0x7f020322
			public const int _41_a_cal_button = 2130838307; // 0x7f020323
			public const int _41_b_cal_button = 2130838308; // 0x7f020324
			public const int _41_cal_focus = 2130838309; // 0x7f020325
			public const int _41_cal_on = 2130838310; // 0x7f020326
			public const int _5_a_cal_button = 2130838311; // 0x7f020327
			public const int _5_b_cal_button = 2130838312; // 0x7f020328
			public const int _5_cal_focus = 2130838313; // 0x7f020329
			public const int _5_cal_on = 2130838314; // 0x7f02032a
			public const int _6_a_cal_button = 2130838315; // 0x7f02032b
			public const int _6_b_cal_button = 2130838316; // 0x7f02032c
			public const int _6_cal_focus = 2130838317; // 0x7f02032d
			public const int _6_cal_on = 2130838318; // 0x7f02032e
			public const int _7_a_cal_button = 2130838319; // 0x7f02032f
			public const int _7_b_cal_button = 2130838320; // 0x7f020330
			public const int _7_cal_focus = 2130838321; // 0x7f020331
			public const int _7_cal_on = 2130838322; // 0x7f020332
			public const int _8_a_cal_button = 2130838323; // 0x7f020333
			public const int _8_b_cal_button = 2130838324; // 0x7f020334
			public const int _8_cal_focus = 2130838325; // 0x7f020335
			public const int _8_cal_on = 2130838326; // 0x7f020336
			public const int _9_a_cal_button = 2130838327; // 0x7f020337
			public const int _9_b_cal_button = 2130838328; // 0x7f020338
			public const int _9_cal_focus = 2130838329; // 0x7f020339
			public const int _9_cal_on = 2130838330; // 0x7f02033a
			public const int app_icon = 2130838331; // 0x7f02033b
			public const int baby = 2130838332; // 0x7f02033c
			public const int contractionTimerButton = 2130838333; // 0x7f02033d
			public const int contractionTimerButtonBackground = 2130838334; // 0x7f02033e
			public const int contraction_history_header_selector_active = 2130838335; // 0x7f02033f
			public const int fadeInFast = 2130838336; // 0x7f020340
			public const int fadeOutFast = 2130838337; // 0x7f020341
			public const int fi_checkbox_false = 2130838338; // 0x7f020342
			public const int fi_checkbox_true = 2130838339; // 0x7f020343
			public const int main_content_background = 2130838342; // 0x7f020346
			public const int pageindicator = 2130838343; // 0x7f020347
			public const int pageindicator_selected = 2130838344; // 0x7f020348
			public const int timer_pause_selector = 2130838345; // 0x7f020349
			public const int timer_start_selector = 2130838346; // 0x7f02034a
			public const int trash = 2130838347; // 0x7f02034b
		}
    }
}
