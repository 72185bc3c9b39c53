#pragma warning disable 1591

namespace FusedLocationProvider {
	
	
	/// <summary>
	///  Resource Class
	/// 
	///  AUTO-GENERATED Class, do not edit
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			
			public const int adSize = 2130771997;
			
			public const int adSizes = 2130771998;
			
			public const int adUnitId = 2130771999;
			
			public const int ambientEnabled = 2130771984;
			
			public const int buttonSize = 2130771994;
			
			public const int cameraBearing = 2130771969;
			
			public const int cameraMaxZoomPreference = 2130771986;
			
			public const int cameraMinZoomPreference = 2130771985;
			
			public const int cameraTargetLat = 2130771970;
			
			public const int cameraTargetLng = 2130771971;
			
			public const int cameraTilt = 2130771972;
			
			public const int cameraZoom = 2130771973;
			
			public const int circleCrop = 2130771993;
			
			public const int colorScheme = 2130771995;
			
			public const int imageAspectRatio = 2130771992;
			
			public const int imageAspectRatioAdjust = 2130771991;
			
			public const int latLngBoundsNorthEastLatitude = 2130771989;
			
			public const int latLngBoundsNorthEastLongitude = 2130771990;
			
			public const int latLngBoundsSouthWestLatitude = 2130771987;
			
			public const int latLngBoundsSouthWestLongitude = 2130771988;
			
			public const int liteMode = 2130771974;
			
			public const int mapType = 2130771968;
			
			public const int scopeUris = 2130771996;
			
			public const int uiCompass = 2130771975;
			
			public const int uiMapToolbar = 2130771983;
			
			public const int uiRotateGestures = 2130771976;
			
			public const int uiScrollGestures = 2130771977;
			
			public const int uiTiltGestures = 2130771978;
			
			public const int uiZoomControls = 2130771979;
			
			public const int uiZoomGestures = 2130771980;
			
			public const int useViewLifecycle = 2130771981;
			
			public const int zOrderOnTop = 2130771982;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			public const int cellback = 2131099657;
			
			public const int common_google_signin_btn_text_dark = 2131099660;
			
			public const int common_google_signin_btn_text_dark_default = 2131099648;
			
			public const int common_google_signin_btn_text_dark_disabled = 2131099649;
			
			public const int common_google_signin_btn_text_dark_focused = 2131099650;
			
			public const int common_google_signin_btn_text_dark_pressed = 2131099651;
			
			public const int common_google_signin_btn_text_light = 2131099661;
			
			public const int common_google_signin_btn_text_light_default = 2131099652;
			
			public const int common_google_signin_btn_text_light_disabled = 2131099653;
			
			public const int common_google_signin_btn_text_light_focused = 2131099654;
			
			public const int common_google_signin_btn_text_light_pressed = 2131099655;
			
			public const int common_google_signin_btn_tint = 2131099662;
			
			public const int product_list_item_bg = 2131099658;
			
			public const int transparent = 2131099656;
			
			public const int view_divider_color = 2131099659;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Drawable {
			
			public const int Arrow = 2130837504;
			
			public const int ArrowIcon = 2130837505;
			
			public const int common_full_open_on_phone = 2130837506;
			
			public const int common_google_signin_btn_icon_dark = 2130837507;
			
			public const int common_google_signin_btn_icon_dark_focused = 2130837508;
			
			public const int common_google_signin_btn_icon_dark_normal = 2130837509;
			
			public const int common_google_signin_btn_icon_dark_normal_background = 2130837510;
			
			public const int common_google_signin_btn_icon_disabled = 2130837511;
			
			public const int common_google_signin_btn_icon_light = 2130837512;
			
			public const int common_google_signin_btn_icon_light_focused = 2130837513;
			
			public const int common_google_signin_btn_icon_light_normal = 2130837514;
			
			public const int common_google_signin_btn_icon_light_normal_background = 2130837515;
			
			public const int common_google_signin_btn_text_dark = 2130837516;
			
			public const int common_google_signin_btn_text_dark_focused = 2130837517;
			
			public const int common_google_signin_btn_text_dark_normal = 2130837518;
			
			public const int common_google_signin_btn_text_dark_normal_background = 2130837519;
			
			public const int common_google_signin_btn_text_disabled = 2130837520;
			
			public const int common_google_signin_btn_text_light = 2130837521;
			
			public const int common_google_signin_btn_text_light_focused = 2130837522;
			
			public const int common_google_signin_btn_text_light_normal = 2130837523;
			
			public const int common_google_signin_btn_text_light_normal_background = 2130837524;
			
			public const int copylocation = 2130837525;
			
			public const int getmylocation = 2130837526;
			
			public const int googleg_disabled_color_18 = 2130837527;
			
			public const int googleg_standard_color_18 = 2130837528;
			
			public const int googlemaps = 2130837529;
			
			public const int openlist = 2130837530;
			
			public const int pastelocation = 2130837531;
			
			public const int savelocation = 2130837532;
			
			public const int smslocation = 2130837533;
			
			public const int smslocation1 = 2130837534;
			
			public const int targetlocation = 2130837535;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public const int CopyMyLocationButton = 2131230737;
			
			public const int DisplayCurrentAccuracy = 2131230736;
			
			public const int DisplayCurrentLatitude = 2131230734;
			
			public const int DisplayCurrentLongitude = 2131230735;
			
			public const int DistanceView = 2131230741;
			
			public const int GetMyLocationButton = 2131230733;
			
			public const int ListOfSavedLocations = 2131230754;
			
			public const int LocationToBeSaved = 2131230752;
			
			public const int NameOfLocationToBeSaved = 2131230751;
			
			public const int ParsedTargetLocation = 2131230744;
			
			public const int PasteLocationButton = 2131230746;
			
			public const int RelativeLayout10 = 2131230742;
			
			public const int RequiredLocation = 2131230749;
			
			public const int SaveLocationButtonOnMain = 2131230740;
			
			public const int SaveNameAndLocation = 2131230753;
			
			public const int SendLocationViaSMS = 2131230739;
			
			public const int ShowOnMaps = 2131230747;
			
			public const int StatusTitle = 2131230743;
			
			public const int ViewSavedLocations = 2131230748;
			
			public const int adjust_height = 2131230725;
			
			public const int adjust_width = 2131230726;
			
			public const int auto = 2131230730;
			
			public const int dark = 2131230731;
			
			public const int hybrid = 2131230720;
			
			public const int icon_only = 2131230727;
			
			public const int imageView1 = 2131230750;
			
			public const int light = 2131230732;
			
			public const int linearLayout10 = 2131230738;
			
			public const int linearLayout16 = 2131230745;
			
			public const int none = 2131230721;
			
			public const int normal = 2131230722;
			
			public const int satellite = 2131230723;
			
			public const int standard = 2131230728;
			
			public const int terrain = 2131230724;
			
			public const int wide = 2131230729;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			public const int google_play_services_version = 2130968576;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			public const int Main = 2130903040;
			
			public const int SavedLocations = 2130903041;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			public const int app_name = 2131034130;
			
			public const int banner_ad_unit_id = 2131034131;
			
			public const int common_google_play_services_enable_button = 2131034113;
			
			public const int common_google_play_services_enable_text = 2131034114;
			
			public const int common_google_play_services_enable_title = 2131034115;
			
			public const int common_google_play_services_install_button = 2131034116;
			
			public const int common_google_play_services_install_text = 2131034117;
			
			public const int common_google_play_services_install_title = 2131034118;
			
			public const int common_google_play_services_notification_ticker = 2131034119;
			
			public const int common_google_play_services_unknown_issue = 2131034112;
			
			public const int common_google_play_services_unsupported_text = 2131034120;
			
			public const int common_google_play_services_update_button = 2131034121;
			
			public const int common_google_play_services_update_text = 2131034122;
			
			public const int common_google_play_services_update_title = 2131034123;
			
			public const int common_google_play_services_updating_text = 2131034124;
			
			public const int common_google_play_services_wear_update_text = 2131034125;
			
			public const int common_open_on_phone = 2131034126;
			
			public const int common_signin_button_text = 2131034127;
			
			public const int common_signin_button_text_long = 2131034128;
			
			public const int hello = 2131034129;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			public const int Theme_IAPTheme = 2131165184;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			public static int[] AdsAttrs = new int[] {
					2130771997,
					2130771998,
					2130771999};
			
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			public static int[] LoadingImageView = new int[] {
					2130771991,
					2130771992,
					2130771993};
			
			// aapt resource value: 2
			public const int LoadingImageView_circleCrop = 2;
			
			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;
			
			// aapt resource value: 0
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			public static int[] MapAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989,
					2130771990};
			
			// aapt resource value: 16
			public const int MapAttrs_ambientEnabled = 16;
			
			// aapt resource value: 1
			public const int MapAttrs_cameraBearing = 1;
			
			// aapt resource value: 18
			public const int MapAttrs_cameraMaxZoomPreference = 18;
			
			// aapt resource value: 17
			public const int MapAttrs_cameraMinZoomPreference = 17;
			
			// aapt resource value: 2
			public const int MapAttrs_cameraTargetLat = 2;
			
			// aapt resource value: 3
			public const int MapAttrs_cameraTargetLng = 3;
			
			// aapt resource value: 4
			public const int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 5
			public const int MapAttrs_cameraZoom = 5;
			
			// aapt resource value: 21
			public const int MapAttrs_latLngBoundsNorthEastLatitude = 21;
			
			// aapt resource value: 22
			public const int MapAttrs_latLngBoundsNorthEastLongitude = 22;
			
			// aapt resource value: 19
			public const int MapAttrs_latLngBoundsSouthWestLatitude = 19;
			
			// aapt resource value: 20
			public const int MapAttrs_latLngBoundsSouthWestLongitude = 20;
			
			// aapt resource value: 6
			public const int MapAttrs_liteMode = 6;
			
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 7
			public const int MapAttrs_uiCompass = 7;
			
			// aapt resource value: 15
			public const int MapAttrs_uiMapToolbar = 15;
			
			// aapt resource value: 8
			public const int MapAttrs_uiRotateGestures = 8;
			
			// aapt resource value: 9
			public const int MapAttrs_uiScrollGestures = 9;
			
			// aapt resource value: 10
			public const int MapAttrs_uiTiltGestures = 10;
			
			// aapt resource value: 11
			public const int MapAttrs_uiZoomControls = 11;
			
			// aapt resource value: 12
			public const int MapAttrs_uiZoomGestures = 12;
			
			// aapt resource value: 13
			public const int MapAttrs_useViewLifecycle = 13;
			
			// aapt resource value: 14
			public const int MapAttrs_zOrderOnTop = 14;
			
			public static int[] SignInButton = new int[] {
					2130771994,
					2130771995,
					2130771996};
			
			// aapt resource value: 0
			public const int SignInButton_buttonSize = 0;
			
			// aapt resource value: 1
			public const int SignInButton_colorScheme = 1;
			
			// aapt resource value: 2
			public const int SignInButton_scopeUris = 2;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
