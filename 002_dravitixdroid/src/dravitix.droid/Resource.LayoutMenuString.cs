#pragma warning disable 1591

namespace DraviTix.Droid {
	
	
	/// <summary>
	///  Resource Designer. This file uses a .net designer-like pattern, and is regenerated each time the 
	///  project is built. Please do not modify this file, as any changes will be lost.
	/// </summary>
	public partial class Resource {
		
		/// <summary>
		/// Layout ids, read as Resource.Layout.name. For example, the tours map fragment uses
		/// tour_and_routs_location. A constant's name follows its layout resource's name, so
		/// renaming a layout renames the constant and breaks the code that uses it.
		/// </summary>
		public class Layout {
			
			
			// aapt resource value: 0x7f040000
			public const int abc_action_bar_title_item = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_action_bar_up_container = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_action_menu_item_layout = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_action_menu_layout = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_action_mode_bar = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_action_mode_close_item_material = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int abc_activity_chooser_view = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int abc_activity_chooser_view_list_item = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int abc_alert_dialog_button_bar_material = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int abc_alert_dialog_material = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int abc_alert_dialog_title_material = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int abc_dialog_title_material = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int abc_expanded_menu_layout = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int abc_list_menu_item_checkbox = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int abc_list_menu_item_icon = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int abc_list_menu_item_layout = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int abc_list_menu_item_radio = 2130968592;
			
			// aapt resource value: 0x7f040011
			public const int abc_popup_menu_header_item_layout = 2130968593;
			
			// aapt resource value: 0x7f040012
			public const int abc_popup_menu_item_layout = 2130968594;
			
			// aapt resource value: 0x7f040013
			public const int abc_screen_content_include = 2130968595;
			
			// aapt resource value: 0x7f040014
			public const int abc_screen_simple = 2130968596;
			
			// aapt resource value: 0x7f040015
			public const int abc_screen_simple_overlay_action_mode = 2130968597;
			
			// aapt resource value: 0x7f040016
			public const int abc_screen_toolbar = 2130968598;
			
			// aapt resource value: 0x7f040017
			public const int abc_search_dropdown_item_icons_2line = 2130968599;
			
			// aapt resource value: 0x7f040018
			public const int abc_search_view = 2130968600;
			
			// aapt resource value: 0x7f040019
			public const int abc_select_dialog_material = 2130968601;
			
			// aapt resource value: 0x7f04001a
			public const int activity_eventFilter = 2130968602;
			
			// aapt resource value: 0x7f04001b
			public const int activity_main = 2130968603;
			
			// aapt resource value: 0x7f04001c
			public const int ActivityNotification = 2130968604;
			
			// aapt resource value: 0x7f04001d
			public const int activityPostPage = 2130968605;
			
			// aapt resource value: 0x7f04001e
			public const int app_bar_FilteredEvents = 2130968606;
			
			// aapt resource value: 0x7f04001f
			public const int app_bar_Inner = 2130968607;
			
			// aapt resource value: 0x7f040020
			public const int app_bar_main = 2130968608;
			
			// aapt resource value: 0x7f040021
			public const int app_bar_search = 2130968609;
			
			// aapt resource value: 0x7f040022
			public const int app_bar_wholeMap = 2130968610;
			
			// aapt resource value: 0x7f040023
			public const int AppBarSimple = 2130968611;
			
			// aapt resource value: 0x7f040024
			public const int bar_inner_notification = 2130968612;
			
			// aapt resource value: 0x7f040025
			public const int bar_menu = 2130968613;
			
			// aapt resource value: 0x7f040026
			public const int catalogMapPage = 2130968614;
			
			// aapt resource value: 0x7f040027
			public const int com_facebook_activity_layout = 2130968615;
			
			// aapt resource value: 0x7f040028
			public const int com_facebook_device_auth_dialog_fragment = 2130968616;
			
			// aapt resource value: 0x7f040029
			public const int com_facebook_login_fragment = 2130968617;
			
			// aapt resource value: 0x7f04002a
			public const int com_facebook_smart_device_dialog_fragment = 2130968618;
			
			// aapt resource value: 0x7f04002b
			public const int com_facebook_tooltip_bubble = 2130968619;
			
			// aapt resource value: 0x7f04002c
			public const int content_main = 2130968620;
			
			// aapt resource value: 0x7f04002d
			public const int design_bottom_navigation_item = 2130968621;
			
			// aapt resource value: 0x7f04002e
			public const int design_bottom_sheet_dialog = 2130968622;
			
			// aapt resource value: 0x7f04002f
			public const int design_layout_snackbar = 2130968623;
			
			// aapt resource value: 0x7f040030
			public const int design_layout_snackbar_include = 2130968624;
			
			// aapt resource value: 0x7f040031
			public const int design_layout_tab_icon = 2130968625;
			
			// aapt resource value: 0x7f040032
			public const int design_layout_tab_text = 2130968626;
			
			// aapt resource value: 0x7f040033
			public const int design_menu_item_action_area = 2130968627;
			
			// aapt resource value: 0x7f040034
			public const int design_navigation_item = 2130968628;
			
			// aapt resource value: 0x7f040035
			public const int design_navigation_item_header = 2130968629;
			
			// aapt resource value: 0x7f040036
			public const int design_navigation_item_separator = 2130968630;
			
			// aapt resource value: 0x7f040037
			public const int design_navigation_item_subheader = 2130968631;
			
			// aapt resource value: 0x7f040038
			public const int design_navigation_menu = 2130968632;
			
			// aapt resource value: 0x7f040039
			public const int design_navigation_menu_item = 2130968633;
			
			// aapt resource value: 0x7f04003a
			public const int design_text_input_password_icon = 2130968634;
			
			// aapt resource value: 0x7f04003b
			public const int filteredEventsList = 2130968635;
			
			// aapt resource value: 0x7f04003c
			public const int horizontal_viewpager = 2130968636;
			
			// aapt resource value: 0x7f04003d
			public const int itemCatalogDetailImage = 2130968637;
			
			// aapt resource value: 0x7f04003e
			public const int itemCatalogMapPager = 2130968638;
			
			// aapt resource value: 0x7f04003f
			public const int itemEventMini = 2130968639;
			
			// aapt resource value: 0x7f040040
			public const int itemFilteredEvent = 2130968640;
			
			// aapt resource value: 0x7f040041
			public const int itemFilteredTab = 2130968641;
			
			// aapt resource value: 0x7f040042
			public const int itemSearchHeader = 2130968642;
			
			// aapt resource value: 0x7f040043
			public const int itemSearchResult = 2130968643;
			
			// aapt resource value: 0x7f040044
			public const int itemSpinnerText = 2130968644;
			
			// aapt resource value: 0x7f040045
			public const int itemSpinnerTextRegistration = 2130968645;
			
			// aapt resource value: 0x7f040046
			public const int itemTopEvent = 2130968646;
			
			// aapt resource value: 0x7f040047
			public const int itemToStay = 2130968647;
			
			// aapt resource value: 0x7f040048
			public const int itemToStayMini = 2130968648;
			
			// aapt resource value: 0x7f040049
			public const int laoutIntroFourth = 2130968649;
			
			// aapt resource value: 0x7f04004a
			public const int layoutAccount = 2130968650;
			
			// aapt resource value: 0x7f04004b
			public const int layoutActivityCatalogMap = 2130968651;
			
			// aapt resource value: 0x7f04004c
			public const int layoutBlog = 2130968652;
			
			// aapt resource value: 0x7f04004d
			public const int LayoutChangePassword = 2130968653;
			
			// aapt resource value: 0x7f04004e
			public const int LayoutChangePasswordAndNumber = 2130968654;
			
			// aapt resource value: 0x7f04004f
			public const int LayoutChangePhonenumber = 2130968655;
			
			// aapt resource value: 0x7f040050
			public const int layoutContact = 2130968656;
			
			// aapt resource value: 0x7f040051
			public const int layoutContactMapInner = 2130968657;
			
			// aapt resource value: 0x7f040052
			public const int layoutEventDetail = 2130968658;
			
			// aapt resource value: 0x7f040053
			public const int layoutEventDetailPage = 2130968659;
			
			// aapt resource value: 0x7f040054
			public const int layoutEventFilter = 2130968660;
			
			// aapt resource value: 0x7f040055
			public const int layoutEventsFilter = 2130968661;
			
			// aapt resource value: 0x7f040056
			public const int layoutEventsPage = 2130968662;
			
			// aapt resource value: 0x7f040057
			public const int layoutFavorites = 2130968663;
			
			// aapt resource value: 0x7f040058
			public const int layoutFilteredEvents = 2130968664;
			
			// aapt resource value: 0x7f040059
			public const int layoutFilteredEventsActivity = 2130968665;
			
			// aapt resource value: 0x7f04005a
			public const int LayoutForgotPasswordPopup = 2130968666;
			
			// aapt resource value: 0x7f04005b
			public const int layoutFragmentPlaceholder = 2130968667;
			
			// aapt resource value: 0x7f04005c
			public const int layoutIntroActivity = 2130968668;
			
			// aapt resource value: 0x7f04005d
			public const int layoutIntroFirst = 2130968669;
			
			// aapt resource value: 0x7f04005e
			public const int layoutIntroSecond = 2130968670;
			
			// aapt resource value: 0x7f04005f
			public const int layoutIntroThird = 2130968671;
			
			// aapt resource value: 0x7f040060
			public const int LayoutLogin = 2130968672;
			
			// aapt resource value: 0x7f040061
			public const int LayoutMenu = 2130968673;
			
			// aapt resource value: 0x7f040062
			public const int layoutPost = 2130968674;
			
			// aapt resource value: 0x7f040063
			public const int layoutReasons = 2130968675;
			
			// aapt resource value: 0x7f040064
			public const int LayoutRegistration = 2130968676;
			
			// aapt resource value: 0x7f040065
			public const int LayoutReview = 2130968677;
			
			// aapt resource value: 0x7f040066
			public const int layoutSearch = 2130968678;
			
			// aapt resource value: 0x7f040067
			public const int layoutSearchActivity = 2130968679;
			
			// aapt resource value: 0x7f040068
			public const int LayoutSubMenu = 2130968680;
			
			// aapt resource value: 0x7f040069
			public const int layoutToStay = 2130968681;
			
			// aapt resource value: 0x7f04006a
			public const int layoutToStayDetail = 2130968682;
			
			// aapt resource value: 0x7f04006b
			public const int layoutToStayDetailPage = 2130968683;
			
			// aapt resource value: 0x7f04006c
			public const int layoutToStayFilter = 2130968684;
			
			// aapt resource value: 0x7f04006d
			public const int layoutTourism = 2130968685;
			
			// aapt resource value: 0x7f04006e
			public const int loadidngLayout = 2130968686;
			
			// aapt resource value: 0x7f04006f
			public const int mainPagerLayout = 2130968687;
			
			// aapt resource value: 0x7f040070
			public const int MainPagerTabItem = 2130968688;
			
			// aapt resource value: 0x7f040071
			public const int menuActivityLayout = 2130968689;
			
			// aapt resource value: 0x7f040072
			public const int menuLayout = 2130968690;
			
			// aapt resource value: 0x7f040073
			public const int MenuRecycleViewRow = 2130968691;
			
			// aapt resource value: 0x7f040074
			public const int messenger_button_send_blue_large = 2130968692;
			
			// aapt resource value: 0x7f040075
			public const int messenger_button_send_blue_round = 2130968693;
			
			// aapt resource value: 0x7f040076
			public const int messenger_button_send_blue_small = 2130968694;
			
			// aapt resource value: 0x7f040077
			public const int messenger_button_send_white_large = 2130968695;
			
			// aapt resource value: 0x7f040078
			public const int messenger_button_send_white_round = 2130968696;
			
			// aapt resource value: 0x7f040079
			public const int messenger_button_send_white_small = 2130968697;
			
			// aapt resource value: 0x7f04007a
			public const int mr_chooser_dialog = 2130968698;
			
			// aapt resource value: 0x7f04007b
			public const int mr_chooser_list_item = 2130968699;
			
			// aapt resource value: 0x7f04007c
			public const int mr_controller_material_dialog_b = 2130968700;
			
			// aapt resource value: 0x7f04007d
			public const int mr_controller_volume_item = 2130968701;
			
			// aapt resource value: 0x7f04007e
			public const int mr_playback_control = 2130968702;
			
			// aapt resource value: 0x7f04007f
			public const int mr_volume_control = 2130968703;
			
			// aapt resource value: 0x7f040080
			public const int NewsPageLayout = 2130968704;
			
			// aapt resource value: 0x7f040081
			public const int notification_action = 2130968705;
			
			// aapt resource value: 0x7f040082
			public const int notification_action_tombstone = 2130968706;
			
			// aapt resource value: 0x7f040083
			public const int notification_media_action = 2130968707;
			
			// aapt resource value: 0x7f040084
			public const int notification_media_cancel_action = 2130968708;
			
			// aapt resource value: 0x7f040085
			public const int notification_template_big_media = 2130968709;
			
			// aapt resource value: 0x7f040086
			public const int notification_template_big_media_custom = 2130968710;
			
			// aapt resource value: 0x7f040087
			public const int notification_template_big_media_narrow = 2130968711;
			
			// aapt resource value: 0x7f040088
			public const int notification_template_big_media_narrow_custom = 2130968712;
			
			// aapt resource value: 0x7f040089
			public const int notification_template_custom_big = 2130968713;
			
			// aapt resource value: 0x7f04008a
			public const int notification_template_icon_group = 2130968714;
			
			// aapt resource value: 0x7f04008b
			public const int notification_template_lines_media = 2130968715;
			
			// aapt resource value: 0x7f04008c
			public const int notification_template_media = 2130968716;
			
			// aapt resource value: 0x7f04008d
			public const int notification_template_media_custom = 2130968717;
			
			// aapt resource value: 0x7f04008e
			public const int notification_template_part_chronometer = 2130968718;
			
			// aapt resource value: 0x7f04008f
			public const int notification_template_part_time = 2130968719;
			
			// aapt resource value: 0x7f040090
			public const int OpenPageFromMenuLayout = 2130968720;
			
			// aapt resource value: 0x7f040091
			public const int select_dialog_item_material = 2130968721;
			
			// aapt resource value: 0x7f040092
			public const int select_dialog_multichoice_material = 2130968722;
			
			// aapt resource value: 0x7f040093
			public const int select_dialog_singlechoice_material = 2130968723;
			
			// aapt resource value: 0x7f040094
			public const int SpinnerRowLayout = 2130968724;
			
			// aapt resource value: 0x7f040095
			public const int starLayout = 2130968725;
			
			// aapt resource value: 0x7f040096
			public const int support_simple_spinner_dropdown_item = 2130968726;
			
			// aapt resource value: 0x7f040097
			public const int tabLayout = 2130968727;
			
			// aapt resource value: 0x7f040098
			public const int tooltip = 2130968728;
			
			// aapt resource value: 0x7f040099
			public const int vertical_viewpager = 2130968729;
			
			// aapt resource value: 0x7f04009a
			public const int WholeMap = 2130968730;
			
			// aapt resource value: 0x7f04009b
			public const int activity_change_password = 2130968731;
			
			// aapt resource value: 0x7f04009c
			public const int activity_change_password_and_number = 2130968732;
			
			// aapt resource value: 0x7f04009d
			public const int activity_change_phonenumber = 2130968733;
			
			// aapt resource value: 0x7f04009e
			public const int activity_event_detail = 2130968734;
			
			// aapt resource value: 0x7f04009f
			public const int activity_filter = 2130968735;
			
			// aapt resource value: 0x7f0400a0
			public const int activity_filters = 2130968736;
			
			// aapt resource value: 0x7f0400a1
			public const int activity_from_menu = 2130968737;
			
			// aapt resource value: 0x7f0400a2
			public const int activity_menu = 2130968738;
			
			// aapt resource value: 0x7f0400a3
			public const int activity_news = 2130968739;
			
			// aapt resource value: 0x7f0400a4
			public const int adapter_spinner = 2130968740;
			
			// aapt resource value: 0x7f0400a5
			public const int contact_fragment_container = 2130968741;
			
			// aapt resource value: 0x7f0400a6
			public const int control_spinneritem = 2130968742;
			
			// aapt resource value: 0x7f0400a7
			public const int event_detail_fragment = 2130968743;
			
			// aapt resource value: 0x7f0400a8
			public const int EventMiniLayout = 2130968744;
			
			// aapt resource value: 0x7f0400a9
			public const int events_filter_fragment_container = 2130968745;
			
			// aapt resource value: 0x7f0400aa
			public const int FacilityFilterFragment = 2130968746;
			
			// aapt resource value: 0x7f0400ab
			public const int FavoritefilterFragment = 2130968747;
			
			// aapt resource value: 0x7f0400ac
			public const int FavoriteLayout = 2130968748;
			
			// aapt resource value: 0x7f0400ad
			public const int favorites_fragment_container = 2130968749;
			
			// aapt resource value: 0x7f0400ae
			public const int favorites_map_fragment_container = 2130968750;
			
			// aapt resource value: 0x7f0400af
			public const int filtered_events_fragment_container = 2130968751;
			
			// aapt resource value: 0x7f0400b0
			public const int filteredDayRowLayout = 2130968752;
			
			// aapt resource value: 0x7f0400b1
			public const int FilteredEventsCardLayout = 2130968753;
			
			// aapt resource value: 0x7f0400b2
			public const int FoodsFragment_Layout = 2130968754;
			
			// aapt resource value: 0x7f0400b3
			public const int fragment_catalog_map = 2130968755;
			
			// aapt resource value: 0x7f0400b4
			public const int fragment_contact = 2130968756;
			
			// aapt resource value: 0x7f0400b5
			public const int fragment_container = 2130968757;
			
			// aapt resource value: 0x7f0400b6
			public const int fragment_events = 2130968758;
			
			// aapt resource value: 0x7f0400b7
			public const int fragment_events_filter = 2130968759;
			
			// aapt resource value: 0x7f0400b8
			public const int fragment_filter = 2130968760;
			
			// aapt resource value: 0x7f0400b9
			public const int fragment_foodsfilter = 2130968761;
			
			// aapt resource value: 0x7f0400ba
			public const int fragment_others = 2130968762;
			
			// aapt resource value: 0x7f0400bb
			public const int fragment_othersmap = 2130968763;
			
			// aapt resource value: 0x7f0400bc
			public const int fragment_post = 2130968764;
			
			// aapt resource value: 0x7f0400bd
			public const int fragment_reasons = 2130968765;
			
			// aapt resource value: 0x7f0400be
			public const int fragment_stay_list = 2130968766;
			
			// aapt resource value: 0x7f0400bf
			public const int fragment_tostay = 2130968767;
			
			// aapt resource value: 0x7f0400c0
			public const int FragmentToStayDetail = 2130968768;
			
			// aapt resource value: 0x7f0400c1
			public const int Intro = 2130968769;
			
			// aapt resource value: 0x7f0400c2
			public const int IntroFragment = 2130968770;
			
			// aapt resource value: 0x7f0400c3
			public const int IntroFragment1 = 2130968771;
			
			// aapt resource value: 0x7f0400c4
			public const int IntroFragment2 = 2130968772;
			
			// aapt resource value: 0x7f0400c5
			public const int IntroFragment3 = 2130968773;
			
			// aapt resource value: 0x7f0400c6
			public const int MainTabLayout = 2130968774;
			
			// aapt resource value: 0x7f0400c7
			public const int MapCatalogCardLayout = 2130968775;
			
			// aapt resource value: 0x7f0400c8
			public const int MenuItemLayout = 2130968776;
			
			// aapt resource value: 0x7f0400c9
			public const int OthersFilterLayout = 2130968777;
			
			// aapt resource value: 0x7f0400ca
			public const int previous_tours = 2130968778;
			
			// aapt resource value: 0x7f0400cb
			public const int SearchHeaderCatalogLayout = 2130968779;
			
			// aapt resource value: 0x7f0400cc
			public const int SearchLayout = 2130968780;
			
			// aapt resource value: 0x7f0400cd
			public const int SearchResultsCatalogLayout = 2130968781;
			
			// aapt resource value: 0x7f0400ce
			public const int spinner_item = 2130968782;
			
			// aapt resource value: 0x7f0400cf
			public const int SpinnerItem = 2130968783;
			
			// aapt resource value: 0x7f0400d0
			public const int spinnertext_layout = 2130968784;
			
			// aapt resource value: 0x7f0400d1
			public const int SpinnerView = 2130968785;
			
			// aapt resource value: 0x7f0400d2
			public const int SubMenuFragment = 2130968786;
			
			// aapt resource value: 0x7f0400d3
			public const int TemplateFacilityListCard = 2130968787;
			
			// aapt resource value: 0x7f0400d4
			public const int ToStayLayout = 2130968788;
			
			// aapt resource value: 0x7f0400d5
			public const int ToStayMapsFragment = 2130968789;
			
			// aapt resource value: 0x7f0400d6
			public const int tostayviewholder = 2130968790;
			
			// aapt resource value: 0x7f0400d7
			public const int tostayviewholderMini = 2130968791;
			
			// aapt resource value: 0x7f0400d8
			public const int tour_and_routs_location = 2130968792;
			
			// aapt resource value: 0x7f0400d9
			public const int TourismFragment = 2130968793;
			
			// aapt resource value: 0x7f0400da
			public const int tours_and_routs_map = 2130968794;
			
			/// <summary>
			/// Runs once, when the class is first initialised. It asks the Xamarin runtime to
			/// update the resource id values.
			/// </summary>
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// A private constructor means the class cannot be instantiated; it only holds
			/// constants.
			/// </summary>
			private Layout() {
			}
		}
		
		/// <summary>
		/// Menu resource ids. Their names follow the menu resources in the same way layout names
		/// do.
		/// </summary>
		public class Menu {
			
			// aapt resource value: 0x7f0f0000
			public const int activity_main_drawer = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int menu_main = 2131689473;
			
			/// <summary>
			/// Same one-time id update as in Layout.
			/// </summary>
			static Menu() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		/// <summary>
		/// String resource ids. Their order in this file does not follow their values, and nothing
		/// relies on that order.
		/// </summary>
		public class String {
			
			// aapt resource value: 0x7f09003f
			public const int abc_action_bar_home_description = 2131296319;
			
			// aapt resource value: 0x7f090040
			public const int abc_action_bar_up_description = 2131296320;
			
			// aapt resource value: 0x7f090041
			public const int abc_action_menu_overflow_description = 2131296321;
			
			// aapt resource value: 0x7f090042
			public const int abc_action_mode_done = 2131296322;
			
			// aapt resource value: 0x7f090043
			public const int abc_activity_chooser_view_see_all = 2131296323;
			
			// aapt resource value: 0x7f090044
			public const int abc_activitychooserview_choose_application = 2131296324;
			
			// aapt resource value: 0x7f090045
			public const int abc_capital_off = 2131296325;
			
			// aapt resource value: 0x7f090046
			public const int abc_capital_on = 2131296326;
			
			// aapt resource value: 0x7f090047
			public const int abc_search_hint = 2131296327;
			
			// aapt resource value: 0x7f090048
			public const int abc_searchview_description_clear = 2131296328;
			
			// aapt resource value: 0x7f090049
			public const int abc_searchview_description_query = 2131296329;
			
			// aapt resource value: 0x7f09004a
			public const int abc_searchview_description_search = 2131296330;
			
			// aapt resource value: 0x7f09004b
			public const int abc_searchview_description_submit = 2131296331;
			
			// aapt resource value: 0x7f09004c
			public const int abc_searchview_description_voice = 2131296332;
			
			// aapt resource value: 0x7f09004d
			public const int abc_shareactionprovider_share_with = 2131296333;
			
			// aapt resource value: 0x7f09004e
			public const int abc_shareactionprovider_share_with_application = 2131296334;
			
			// aapt resource value: 0x7f09004f
			public const int abc_toolbar_collapse_description = 2131296335;
			
			// aapt resource value: 0x7f090050
			public const int search_menu_title = 2131296336;
			
			// aapt resource value: 0x7f090051
			public const int abc_font_family_body_1_material = 2131296337;
			
			// aapt resource value: 0x7f090052
			public const int abc_font_family_body_2_material = 2131296338;
			
			// aapt resource value: 0x7f090053
			public const int abc_font_family_button_material = 2131296339;
			
			// aapt resource value: 0x7f090054
			public const int abc_font_family_caption_material = 2131296340;
			
			// aapt resource value: 0x7f090055
			public const int abc_font_family_display_1_material = 2131296341;
			
			// aapt resource value: 0x7f090056
			public const int abc_font_family_display_2_material = 2131296342;
			
			// aapt resource value: 0x7f090057
			public const int abc_font_family_display_3_material = 2131296343;
			
			// aapt resource value: 0x7f090058
			public const int abc_font_family_display_4_material = 2131296344;
			
			// aapt resource value: 0x7f090059
			public const int abc_font_family_headline_material = 2131296345;
			
			// aapt resource value: 0x7f09005a
			public const int abc_font_family_menu_material = 2131296346;
			
			// aapt resource value: 0x7f09005b
			public const int abc_font_family_subhead_material = 2131296347;
			
			// aapt resource value: 0x7f09005c
			public const int abc_font_family_title_material = 2131296348;
			
			// aapt resource value: 0x7f09005d
			public const int appbar_scrolling_view_behavior = 2131296349;
			
			// aapt resource value: 0x7f09005e
			public const int bottom_sheet_behavior = 2131296350;
			
			// aapt resource value: 0x7f09005f
			public const int character_counter_pattern = 2131296351;
			
			// aapt resource value: 0x7f090060
			public const int password_toggle_content_description = 2131296352;
			
			// aapt resource value: 0x7f090061
			public const int path_password_eye = 2131296353;
			
			// aapt resource value: 0x7f090062
			public const int path_password_eye_mask_strike_through = 2131296354;
			
			// aapt resource value: 0x7f090063
			public const int path_password_eye_mask_visible = 2131296355;
			
			// aapt resource value: 0x7f090064
			public const int path_password_strike_through = 2131296356;
			
			// aapt resource value: 0x7f090065
			public const int status_bar_notification_info_overflow = 2131296357;
			
			// aapt resource value: 0x7f090066
			public const int library_name = 2131296358;
			
			// aapt resource value: 0x7f090067
			public const int calendar = 2131296359;
			
			// aapt resource value: 0x7f090068
			public const int next = 2131296360;
			
			// aapt resource value: 0x7f090069
			public const int previous = 2131296361;
			
			// aapt resource value: 0x7f09006a
			public const int app_name = 2131296362;
			
			// aapt resource value: 0x7f09006b
			public const int navigation_drawer_open = 2131296363;
			
			// aapt resource value: 0x7f09006c
			public const int navigation_drawer_close = 2131296364;
			
			// aapt resource value: 0x7f09006d
			public const int action_settings = 2131296365;
			
			// aapt resource value: 0x7f09006e
			public const int default_notification_channel_id = 2131296366;
			
			// aapt resource value: 0x7f090013
			public const int com_facebook_device_auth_instructions = 2131296275;
			
			// aapt resource value: 0x7f090014
			public const int com_facebook_image_download_unknown_error = 2131296276;
			
			// aapt resource value: 0x7f090015
			public const int com_facebook_internet_permission_error_message = 2131296277;
			
			// aapt resource value: 0x7f090016
			public const int com_facebook_internet_permission_error_title = 2131296278;
			
			// aapt resource value: 0x7f090017
			public const int com_facebook_like_button_liked = 2131296279;
			
			// aapt resource value: 0x7f090018
			public const int com_facebook_like_button_not_liked = 2131296280;
			
			// aapt resource value: 0x7f090019
			public const int com_facebook_loading = 2131296281;
			
			// aapt resource value: 0x7f09001a
			public const int com_facebook_loginview_cancel_action = 2131296282;
			
			// aapt resource value: 0x7f09001b
			public const int com_facebook_loginview_log_in_button = 2131296283;
			
			// aapt resource value: 0x7f09001c
			public const int com_facebook_loginview_log_in_button_continue = 2131296284;
			
			// aapt resource value: 0x7f09001d
			public const int com_facebook_loginview_log_in_button_long = 2131296285;
			
			// aapt resource value: 0x7f09001e
			public const int com_facebook_loginview_log_out_action = 2131296286;
			
			// aapt resource value: 0x7f09001f
			public const int com_facebook_loginview_log_out_button = 2131296287;
			
			// aapt resource value: 0x7f090020
			public const int com_facebook_loginview_logged_in_as = 2131296288;
			
			// aapt resource value: 0x7f090021
			public const int com_facebook_loginview_logged_in_using_facebook = 2131296289;
			
			// aapt resource value: 0x7f090022
			public const int com_facebook_send_button_text = 2131296290;
			
			// aapt resource value: 0x7f090023
			public const int com_facebook_share_button_text = 2131296291;
			
			// aapt resource value: 0x7f090024
			public const int com_facebook_smart_device_instructions = 2131296292;
			
			// aapt resource value: 0x7f090025
			public const int com_facebook_smart_device_instructions_or = 2131296293;
			
			// aapt resource value: 0x7f090026
			public const int com_facebook_smart_login_confirmation_cancel = 2131296294;
			
			// aapt resource value: 0x7f090027
			public const int com_facebook_smart_login_confirmation_continue_as = 2131296295;
			
			// aapt resource value: 0x7f090028
			public const int com_facebook_smart_login_confirmation_title = 2131296296;
			
			// aapt resource value: 0x7f090029
			public const int com_facebook_tooltip_default = 2131296297;
			
			// aapt resource value: 0x7f090000
			public const int common_google_play_services_unknown_issue = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int common_google_play_services_enable_button = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int common_google_play_services_enable_text = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int common_google_play_services_enable_title = 2131296259;
			
			// aapt resource value: 0x7f090004
			public const int common_google_play_services_install_button = 2131296260;
			
			// aapt resource value: 0x7f090005
			public const int common_google_play_services_install_text = 2131296261;
			
			// aapt resource value: 0x7f090006
			public const int common_google_play_services_install_title = 2131296262;
			
			// aapt resource value: 0x7f090007
			public const int common_google_play_services_notification_ticker = 2131296263;
			
			// aapt resource value: 0x7f090008
			public const int common_google_play_services_unsupported_text = 2131296264;
			
			// aapt resource value: 0x7f090009
			public const int common_google_play_services_update_button = 2131296265;
			
			// aapt resource value: 0x7f09000a
			public const int common_google_play_services_update_text = 2131296266;
			
			// aapt resource value: 0x7f09000b
			public const int common_google_play_services_update_title = 2131296267;
			
			// aapt resource value: 0x7f09000c
			public const int common_google_play_services_updating_text = 2131296268;
			
			// aapt resource value: 0x7f09000d
			public const int common_google_play_services_wear_update_text = 2131296269;
			
			// aapt resource value: 0x7f09000e
			public const int common_open_on_phone = 2131296270;
			
			// aapt resource value: 0x7f09000f
			public const int common_signin_button_text = 2131296271;
			
			// aapt resource value: 0x7f090010
			public const int common_signin_button_text_long = 2131296272;
			
			// aapt resource value: 0x7f090011
			public const int fcm_fallback_notification_channel_label = 2131296273;
			
			// aapt resource value: 0x7f090012
			public const int messenger_send_button_text = 2131296274;
			
			// aapt resource value: 0x7f09002a
			public const int mr_button_content_description = 2131296298;
			
			// aapt resource value: 0x7f09002b
			public const int mr_cast_button_connected = 2131296299;
			
			// aapt resource value: 0x7f09002c
			public const int mr_cast_button_connecting = 2131296300;
			
			// aapt resource value: 0x7f09002d
			public const int mr_cast_button_disconnected = 2131296301;
			
			// aapt resource value: 0x7f09002e
			public const int mr_chooser_searching = 2131296302;
			
			// aapt resource value: 0x7f09002f
			public const int mr_chooser_title = 2131296303;
			
			// aapt resource value: 0x7f090030
			public const int mr_controller_album_art = 2131296304;
			
			// aapt resource value: 0x7f090031
			public const int mr_controller_casting_screen = 2131296305;
			
			// aapt resource value: 0x7f090032
			public const int mr_controller_close_description = 2131296306;
			
			// aapt resource value: 0x7f090033
			public const int mr_controller_collapse_group = 2131296307;
			
			// aapt resource value: 0x7f090034
			public const int mr_controller_disconnect = 2131296308;
			
			// aapt resource value: 0x7f090035
			public const int mr_controller_expand_group = 2131296309;
			
			// aapt resource value: 0x7f090036
			public const int mr_controller_no_info_available = 2131296310;
			
			// aapt resource value: 0x7f090037
			public const int mr_controller_no_media_selected = 2131296311;
			
			// aapt resource value: 0x7f090038
			public const int mr_controller_pause = 2131296312;
			
			// aapt resource value: 0x7f090039
			public const int mr_controller_play = 2131296313;
			
			// aapt resource value: 0x7f09003a
			public const int mr_controller_stop = 2131296314;
			
			// aapt resource value: 0x7f09003b
			public const int mr_controller_stop_casting = 2131296315;
			
			// aapt resource value: 0x7f09003c
			public const int mr_controller_volume_slider = 2131296316;
			
			// aapt resource value: 0x7f09003d
			public const int mr_system_route_name = 2131296317;
			
			// aapt resource value: 0x7f09003e
			public const int mr_user_route_category_name = 2131296318;
			
			/// <summary>
			/// Same one-time id update as in Layout.
			/// </summary>
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
