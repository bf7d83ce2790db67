#pragma warning disable 1591

namespace SMSConveyPro
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
			global::Microsoft.AppCenter.Push.Android.Resource.Drawable.ic_stat_notify_dot = global::SMSConveyPro.Resource.Drawable.ic_stat_notify_dot;
			global::Microsoft.AppCenter.Push.Android.Resource.String.library_name = global::SMSConveyPro.Resource.String.library_name;
			global::SQLite.Net.Platform.XamarinAndroid.Resource.String.ApplicationName = global::SMSConveyPro.Resource.String.ApplicationName;
			global::SQLite.Net.Platform.XamarinAndroid.Resource.String.Hello = global::SMSConveyPro.Resource.String.Hello;
		}
		
		public partial class Attribute
		{
			
			public const int adSize = 2130771968;
			
			public const int adSizes = 2130771969;
			
			public const int adUnitId = 2130771970;
			
			public const int buttonSize = 2130771971;
			
			public const int circleCrop = 2130771972;
			
			public const int colorScheme = 2130771973;
			
			public const int imageAspectRatio = 2130771974;
			
			public const int imageAspectRatioAdjust = 2130771975;
			
			public const int scopeUris = 2130771976;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Color
		{
			
			public const int common_google_signin_btn_text_dark = 2130837504;
			
			public const int common_google_signin_btn_text_dark_default = 2130837505;
			
			public const int common_google_signin_btn_text_dark_disabled = 2130837506;
			
			public const int common_google_signin_btn_text_dark_focused = 2130837507;
			
			public const int common_google_signin_btn_text_dark_pressed = 2130837508;
			
			public const int common_google_signin_btn_text_light = 2130837509;
			
			public const int common_google_signin_btn_text_light_default = 2130837510;
			
			public const int common_google_signin_btn_text_light_disabled = 2130837511;
			
			public const int common_google_signin_btn_text_light_focused = 2130837512;
			
			public const int common_google_signin_btn_text_light_pressed = 2130837513;
			
			public const int common_google_signin_btn_tint = 2130837514;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Drawable
		{
			
			public const int administrativetools40 = 2130903040;
			
			public const int advance40 = 2130903041;
			
			public const int autoupdate = 2130903042;
			
			public const int autoupdate40 = 2130903043;
			
			public const int backup = 2130903044;
			
			public const int closewindow40 = 2130903045;
			
			public const int common_full_open_on_phone = 2130903046;
			
			public const int common_google_signin_btn_icon_dark = 2130903047;
			
			public const int common_google_signin_btn_icon_dark_focused = 2130903048;
			
			public const int common_google_signin_btn_icon_dark_normal = 2130903049;
			
			public const int common_google_signin_btn_icon_dark_normal_background = 2130903050;
			
			public const int common_google_signin_btn_icon_disabled = 2130903051;
			
			public const int common_google_signin_btn_icon_light = 2130903052;
			
			public const int common_google_signin_btn_icon_light_focused = 2130903053;
			
			public const int common_google_signin_btn_icon_light_normal = 2130903054;
			
			public const int common_google_signin_btn_icon_light_normal_background = 2130903055;
			
			public const int common_google_signin_btn_text_dark = 2130903056;
			
			public const int common_google_signin_btn_text_dark_focused = 2130903057;
			
			public const int common_google_signin_btn_text_dark_normal = 2130903058;
			
			public const int common_google_signin_btn_text_dark_normal_background = 2130903059;
			
			public const int common_google_signin_btn_text_disabled = 2130903060;
			
			public const int common_google_signin_btn_text_light = 2130903061;
			
			public const int common_google_signin_btn_text_light_focused = 2130903062;
			
			public const int common_google_signin_btn_text_light_normal = 2130903063;
			
			public const int common_google_signin_btn_text_light_normal_background = 2130903064;
			
			public const int contact40 = 2130903065;
			
			public const int conveysmsicon = 2130903066;
			
			public const int edittext_box = 2130903067;
			
			public const int envelope = 2130903068;
			
			public const int freeupdateicon = 2130903097;
			
			public const int googleg_disabled_color_18 = 2130903069;
			
			public const int googleg_standard_color_18 = 2130903070;
			
			public const int googleplay = 2130903071;
			
			public const int home40 = 2130903072;
			
			public const int ic_stat_notify_dot = 2130903073;
			
			public const int miseAd = 2130903074;
			
			public const int newmessage40 = 2130903075;
			
			public const int onestore = 2130903076;
			
			public const int phone40 = 2130903077;
			
			public const int play40 = 2130903078;
			
			public const int playstore40 = 2130903079;
			
			public const int plusmath40 = 2130903080;
			
			public const int replysms40 = 2130903081;
			
			public const int restore40 = 2130903082;
			
			public const int save40 = 2130903083;
			
			public const int saveall40 = 2130903084;
			
			public const int search40 = 2130903085;
			
			public const int sms40 = 2130903086;
			
			public const int sms50 = 2130903087;
			
			public const int smsconvey_splash = 2130903088;
			
			public const int smspermission = 2130903089;
			
			public const int splash = 2130903090;
			
			public const int splash_screen = 2130903091;
			
			public const int stop40 = 2130903092;
			
			public const int topicmoved40 = 2130903093;
			
			public const int trash40 = 2130903094;
			
			public const int trashcan40 = 2130903095;
			
			public const int update = 2130903096;
			
			public const int updatechecked = 2130903098;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			public const int activeGroupSwitch = 2130968578;
			
			public const int ActiveGroupSwitch = 2130968645;
			
			public const int activeSwitch = 2130968579;
			
			public const int adAddressButton = 2130968580;
			
			public const int addGroupButton = 2130968583;
			
			public const int addGroupImageButton = 2130968584;
			
			public const int addressButton = 2130968585;
			
			public const int adjust_height = 2130968586;
			
			public const int adjust_width = 2130968587;
			
			public const int adSmstButton = 2130968581;
			
			public const int advanceImageButton = 2130968588;
			
			public const int AdvanceImageButton = 2130968646;
			
			public const int adView = 2130968582;
			
			public const int arProgressBar = 2130968589;
			
			public const int auto = 2130968590;
			
			public const int backupButton = 2130968591;
			
			public const int dark = 2130968592;
			
			public const int decTextView = 2130968593;
			
			public const int deleteGroupButton = 2130968594;
			
			public const int DeleteGroupButton = 2130968647;
			
			public const int deleteGroupImageButton = 2130968595;
			
			public const int DeleteGroupImageButton = 2130968648;
			
			public const int fliterListString = 2130968649;
			
			public const int googlePlayButton = 2130968596;
			
			public const int groupActiveSwitch = 2130968597;
			
			public const int GroupNameEdit = 2130968650;
			
			public const int groupNameTextView = 2130968598;
			
			public const int icon_only = 2130968599;
			
			public const int ImgAlarmImage = 2130968576;
			
			public const int light = 2130968600;
			
			public const int linearLayout = 2130968601;
			
			public const int linearLayout1 = 2130968602;
			
			public const int linearLayout2 = 2130968603;
			
			public const int linearLayout3 = 2130968604;
			
			public const int listGroupActive = 2130968605;
			
			public const int listGroupActive1 = 2130968606;
			
			public const int listGroupName = 2130968607;
			
			public const int listView = 2130968608;
			
			public const int mainGroupListView = 2130968609;
			
			public const int mmsSwitch = 2130968610;
			
			public const int none = 2130968611;
			
			public const int noticeSwitch = 2130968612;
			
			public const int OKButton = 2130968577;
			
			public const int okPermissionButton = 2130968613;
			
			public const int permissionimage = 2130968614;
			
			public const int PhoneAddressButton = 2130968651;
			
			public const int ReceivedLinearLayout1 = 2130968652;
			
			public const int receivedPhoneAddressButton = 2130968615;
			
			public const int ReceivedPhoneAddressButton = 2130968653;
			
			public const int ReceivedPhoneNoEdit = 2130968654;
			
			public const int relativeLayout1 = 2130968616;
			
			public const int relativeLayout3 = 2130968617;
			
			public const int relativeLayoutCG1 = 2130968618;
			
			public const int restoreButton = 2130968619;
			
			public const int saveGroupButton = 2130968620;
			
			public const int SaveGroupButton = 2130968655;
			
			public const int saveGroupImageButton = 2130968621;
			
			public const int SaveGroupImageButton = 2130968656;
			
			public const int selectSmsBody = 2130968622;
			
			public const int selectSmsCheckBox = 2130968623;
			
			public const int selectSmsContract = 2130968624;
			
			public const int SenderPhoneNoEdit = 2130968657;
			
			public const int smsAddressButton = 2130968625;
			
			public const int SMSAddressButton = 2130968658;
			
			public const int smsBody = 2130968626;
			
			public const int smsContract = 2130968627;
			
			public const int smsListView = 2130968628;
			
			public const int standard = 2130968629;
			
			public const int startNoCheckBox = 2130968630;
			
			public const int textView1 = 2130968631;
			
			public const int textView100 = 2130968632;
			
			public const int textView101 = 2130968633;
			
			public const int textView2 = 2130968634;
			
			public const int textView5 = 2130968635;
			
			public const int textViewall = 2130968636;
			
			public const int titleTextView = 2130968637;
			
			public const int txtAdExceptNo = 2130968638;
			
			public const int txtFilterString = 2130968639;
			
			public const int txtGroupName = 2130968640;
			
			public const int txtReceivedPhoneNumber = 2130968641;
			
			public const int txtSearchSms = 2130968642;
			
			public const int txtSenderPhoneNumber = 2130968643;
			
			public const int wide = 2130968644;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Integer
		{
			
			public const int google_play_services_version = 2131034112;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public partial class Layout
		{
			
			public const int Advanced = 2131099648;
			
			public const int CreateGroup = 2131099649;
			
			public const int CreateGroupLayout = 2131099658;
			
			public const int CreateGroupNew = 2131099650;
			
			public const int GroupListView = 2131099651;
			
			public const int Main = 2131099652;
			
			public const int MainNew = 2131099653;
			
			public const int Permission = 2131099654;
			
			public const int SelectSmsListView = 2131099655;
			
			public const int SmsInfoListView = 2131099656;
			
			public const int SmsList = 2131099657;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Mipmap
		{
			
			public const int Icon = 2131165184;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
		
		public partial class String
		{
			
			public const int accept = 2131230722;
			
			public const int ApplicationName = 2131230720;
			
			public const int app_name = 2131230723;
			
			public const int common_google_play_services_enable_button = 2131230724;
			
			public const int common_google_play_services_enable_text = 2131230725;
			
			public const int common_google_play_services_enable_title = 2131230726;
			
			public const int common_google_play_services_install_button = 2131230727;
			
			public const int common_google_play_services_install_text = 2131230728;
			
			public const int common_google_play_services_install_title = 2131230729;
			
			public const int common_google_play_services_notification_ticker = 2131230730;
			
			public const int common_google_play_services_unknown_issue = 2131230731;
			
			public const int common_google_play_services_unsupported_text = 2131230732;
			
			public const int common_google_play_services_update_button = 2131230733;
			
			public const int common_google_play_services_update_text = 2131230734;
			
			public const int common_google_play_services_update_title = 2131230735;
			
			public const int common_google_play_services_updating_text = 2131230736;
			
			public const int common_google_play_services_wear_update_text = 2131230737;
			
			public const int common_open_on_phone = 2131230738;
			
			public const int common_signin_button_text = 2131230739;
			
			public const int common_signin_button_text_long = 2131230740;
			
			public const int create_calendar_message = 2131230741;
			
			public const int create_calendar_title = 2131230742;
			
			public const int debug_menu_ad_information = 2131230743;
			
			public const int debug_menu_creative_preview = 2131230744;
			
			public const int debug_menu_title = 2131230745;
			
			public const int debug_menu_troubleshooting = 2131230746;
			
			public const int decline = 2131230747;
			
			public const int Hello = 2131230721;
			
			public const int hello = 2131230748;
			
			public const int library_name = 2131230749;
			
			public const int store_picture_message = 2131230750;
			
			public const int store_picture_title = 2131230751;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			public const int MyTheme = 2131296256;

			public const int SplashTheme = 2131296257;

			public const int Theme_IAPTheme = 2131296258;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Styleable
		{
			
			public static int[] AdsAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970};
			
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			public static int[] LoadingImageView = new int[] {
					2130771972,
					2130771974,
					2130771975};
			
			// aapt resource value: 0
			public const int LoadingImageView_circleCrop = 0;
			
			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;
			
			// aapt resource value: 2
			public const int LoadingImageView_imageAspectRatioAdjust = 2;
			
			public static int[] SignInButton = new int[] {
					2130771971,
					2130771973,
					2130771976};
			
			// aapt resource value: 0
			public const int SignInButton_buttonSize = 0;
			
			// aapt resource value: 1
			public const int SignInButton_colorScheme = 1;
			
			// aapt resource value: 2
			public const int SignInButton_scopeUris = 2;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
