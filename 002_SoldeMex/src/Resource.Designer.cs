#pragma warning disable 1591

namespace SoldeMex
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
			global::EvolutionSubmitData.Resource.String.ApplicationName = global::SoldeMex.Resource.String.ApplicationName;
			global::EvolutionSubmitData.Resource.String.Hello = global::SoldeMex.Resource.String.Hello;
			global::FPS.Resource.String.ApplicationName = global::SoldeMex.Resource.String.ApplicationName;
			global::FPS.Resource.String.Hello = global::SoldeMex.Resource.String.Hello;
			global::MU.Resource.Id.btnCancel = global::SoldeMex.Resource.Id.btnCancel;
			global::MU.Resource.Id.btnUpdate = global::SoldeMex.Resource.Id.btnUpdate;
			global::MU.Resource.Id.infoLayout = global::SoldeMex.Resource.Id.infoLayout;
			global::MU.Resource.Id.pbProgressBar = global::SoldeMex.Resource.Id.pbProgressBar;
			global::MU.Resource.Id.txtInstructions = global::SoldeMex.Resource.Id.txtInstructions;
			global::MU.Resource.Id.txtProgress = global::SoldeMex.Resource.Id.txtProgress;
			global::MU.Resource.Layout.activity_prompt_user = global::SoldeMex.Resource.Layout.activity_prompt_user;
			global::MU.Resource.String.app_name = global::SoldeMex.Resource.String.app_name;
			global::MU.Resource.String.promptuser_cancel = global::SoldeMex.Resource.String.promptuser_cancel;
			global::MU.Resource.String.promptuser_instructions = global::SoldeMex.Resource.String.promptuser_instructions;
			global::MU.Resource.String.promptuser_update = global::SoldeMex.Resource.String.promptuser_update;
			global::MU.Resource.Style.AppTheme = global::SoldeMex.Resource.Style.AppTheme;
			global::ZXing.Mobile.Resource.Id.contentFrame = global::SoldeMex.Resource.Id.contentFrame;
			global::ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout = global::SoldeMex.Resource.Layout.zxingscanneractivitylayout;
			global::ZXing.Mobile.Resource.Layout.zxingscannerfragmentlayout = global::SoldeMex.Resource.Layout.zxingscannerfragmentlayout;
		}
		
		public partial class Attribute
		{
			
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
			
			// aapt resource value: 0x7f060010
			public const int FLRIDPrimarySoftBlue = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int HitRISCGreen = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int HitRISCRed = 2131099666;
			
			// aapt resource value: 0x7f060013
			public const int HitRISCYellow = 2131099667;
			
			// aapt resource value: 0x7f060014
			public const int LemonLime = 2131099668;
			
			// aapt resource value: 0x7f060015
			public const int LemonLimeMedium = 2131099669;
			
			// aapt resource value: 0x7f060016
			public const int RISCAmbiguous = 2131099670;
			
			// aapt resource value: 0x7f060017
			public const int RISCIdentified = 2131099671;
			
			// aapt resource value: 0x7f060018
			public const int RISCNotIdentified = 2131099672;
			
			// aapt resource value: 0x7f060019
			public const int RowAlternate = 2131099673;
			
			// aapt resource value: 0x7f060005
			public const int dataheadercolor = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int imageheadercolor = 2131099654;
			
			// aapt resource value: 0x7f060008
			public const int lightergray = 2131099656;
			
			// aapt resource value: 0x7f060007
			public const int lineseparatorcolor = 2131099655;
			
			// aapt resource value: 0x7f060000
			public const int mobileidlistview = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int mobileidlistviewcolheader = 2131099649;
			
			// aapt resource value: 0x7f060003
			public const int mobileidlistviewdetail = 2131099651;
			
			// aapt resource value: 0x7f060002
			public const int mobileidlistviewtitle = 2131099650;
			
			// aapt resource value: 0x7f060004
			public const int mobileidstatus = 2131099652;
			
			// aapt resource value: 0x7f06000a
			public const int riscgreen = 2131099658;
			
			// aapt resource value: 0x7f06000d
			public const int risclightgreen = 2131099661;
			
			// aapt resource value: 0x7f06000c
			public const int risclightred = 2131099660;
			
			// aapt resource value: 0x7f06000e
			public const int risclightyellow = 2131099662;
			
			// aapt resource value: 0x7f060009
			public const int riscred = 2131099657;
			
			// aapt resource value: 0x7f06000b
			public const int riscyellow = 2131099659;
			
			// aapt resource value: 0x7f06000f
			public const int textlink = 2131099663;
			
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
			
			// aapt resource value: 0x7f020000
			public const int border = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int btnaddred = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int btncheckgreen = 2130837506;
			
			// aapt resource value: 0x7f02000a
			public const int btnGreenChk = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int btnRedExc = 2130837515;
			
			// aapt resource value: 0x7f020003
			public const int defaultphoto = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int enrollprintback = 2130837508;
			
			// aapt resource value: 0x7f02000c
			public const int FingerPrintPhotoIcon = 2130837516;
			
			// aapt resource value: 0x7f020005
			public const int ic_launcher = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int Icon = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int next = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int previous = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int vmwfpneeded = 2130837513;
			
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
			
			// aapt resource value: 0x7f080098
			public const int AssociationDescriptionView = 2131230872;
			
			// aapt resource value: 0x7f080099
			public const int AssociationNameGivenView = 2131230873;
			
			// aapt resource value: 0x7f08009a
			public const int AssociationPhotoView = 2131230874;
			
			// aapt resource value: 0x7f08009b
			public const int DataLinearLayout = 2131230875;
			
			// aapt resource value: 0x7f08009c
			public const int DataScrollView = 2131230876;
			
			// aapt resource value: 0x7f08009d
			public const int DatePrintedView = 2131230877;
			
			// aapt resource value: 0x7f08009e
			public const int Enrollinstructions_form = 2131230878;
			
			// aapt resource value: 0x7f08009f
			public const int HitCountView = 2131230879;
			
			// aapt resource value: 0x7f0800a0
			public const int HitPhotoView = 2131230880;
			
			// aapt resource value: 0x7f0800a1
			public const int NameTextView = 2131230881;
			
			// aapt resource value: 0x7f0800a2
			public const int action_capture_finger = 2131230882;
			
			// aapt resource value: 0x7f0800a3
			public const int action_capture_finger_details = 2131230883;
			
			// aapt resource value: 0x7f080085
			public const int action_changepassword = 2131230853;
			
			// aapt resource value: 0x7f080087
			public const int action_checksorwaurl = 2131230855;
			
			// aapt resource value: 0x7f080086
			public const int action_checkurl = 2131230854;
			
			// aapt resource value: 0x7f080083
			public const int action_deviceinfo = 2131230851;
			
			// aapt resource value: 0x7f080088
			public const int action_devicesettings = 2131230856;
			
			// aapt resource value: 0x7f080097
			public const int action_font_larger = 2131230871;
			
			// aapt resource value: 0x7f080096
			public const int action_font_smaller = 2131230870;
			
			// aapt resource value: 0x7f080092
			public const int action_fpcaptureautonext = 2131230866;
			
			// aapt resource value: 0x7f080093
			public const int action_fpcapturebeep = 2131230867;
			
			// aapt resource value: 0x7f080094
			public const int action_fpcapturevibrate = 2131230868;
			
			// aapt resource value: 0x7f080095
			public const int action_questionlogininstead = 2131230869;
			
			// aapt resource value: 0x7f08007e
			public const int action_recordinfo = 2131230846;
			
			// aapt resource value: 0x7f08007d
			public const int action_refresh = 2131230845;
			
			// aapt resource value: 0x7f080089
			public const int action_registrationinfo = 2131230857;
			
			// aapt resource value: 0x7f08008c
			public const int action_responsebeep = 2131230860;
			
			// aapt resource value: 0x7f08008d
			public const int action_responsevibrate = 2131230861;
			
			// aapt resource value: 0x7f08008f
			public const int action_resubmit = 2131230863;
			
			// aapt resource value: 0x7f080090
			public const int action_review = 2131230864;
			
			// aapt resource value: 0x7f0800a4
			public const int action_skip = 2131230884;
			
			// aapt resource value: 0x7f080081
			public const int action_skipfpenrollment = 2131230849;
			
			// aapt resource value: 0x7f080082
			public const int action_skipquestionenrollment = 2131230850;
			
			// aapt resource value: 0x7f08007f
			public const int action_sorwa = 2131230847;
			
			// aapt resource value: 0x7f080084
			public const int action_testscanner = 2131230852;
			
			// aapt resource value: 0x7f08008b
			public const int action_testtransaction = 2131230859;
			
			// aapt resource value: 0x7f08008e
			public const int action_timinginfo = 2131230862;
			
			// aapt resource value: 0x7f08008a
			public const int action_transactionretention = 2131230858;
			
			// aapt resource value: 0x7f0800a5
			public const int action_trantimes = 2131230885;
			
			// aapt resource value: 0x7f0800a6
			public const int action_view_prints = 2131230886;
			
			// aapt resource value: 0x7f080091
			public const int action_viewerrmsgs = 2131230865;
			
			// aapt resource value: 0x7f080080
			public const int action_viewprints = 2131230848;
			
			// aapt resource value: 0x7f0800a7
			public const int activity_enroll_wiz_dialog = 2131230887;
			
			// aapt resource value: 0x7f0800a8
			public const int activity_verify_questions = 2131230888;
			
			// aapt resource value: 0x7f0800a9
			public const int btnCameraFrontBack = 2131230889;
			
			// aapt resource value: 0x7f080004
			public const int btnCancel = 2131230724;
			
			// aapt resource value: 0x7f080065
			public const int btnCapture = 2131230821;
			
			// aapt resource value: 0x7f080079
			public const int btnCaptureOne = 2131230841;
			
			// aapt resource value: 0x7f08004d
			public const int btnEnrollFinger = 2131230797;
			
			// aapt resource value: 0x7f080053
			public const int btnNO = 2131230803;
			
			// aapt resource value: 0x7f080038
			public const int btnNext = 2131230776;
			
			// aapt resource value: 0x7f0800aa
			public const int btnNo = 2131230890;
			
			// aapt resource value: 0x7f080005
			public const int btnOK = 2131230725;
			
			// aapt resource value: 0x7f08005f
			public const int btnPullRegistration = 2131230815;
			
			// aapt resource value: 0x7f0800ab
			public const int btnRetry = 2131230891;
			
			// aapt resource value: 0x7f0800ac
			public const int btnShellNumCancel = 2131230892;
			
			// aapt resource value: 0x7f0800ad
			public const int btnShellNumSubmit = 2131230893;
			
			// aapt resource value: 0x7f080048
			public const int btnSignIn = 2131230792;
			
			// aapt resource value: 0x7f08000e
			public const int btnSubmitData = 2131230734;
			
			// aapt resource value: 0x7f080058
			public const int btnUpdate = 2131230808;
			
			// aapt resource value: 0x7f080052
			public const int btnYES = 2131230802;
			
			// aapt resource value: 0x7f0800ae
			public const int btnYes = 2131230894;
			
			// aapt resource value: 0x7f0800af
			public const int camera_preview_layout = 2131230895;
			
			// aapt resource value: 0x7f0800b0
			public const int camera_preview_layout_chk_face = 2131230896;
			
			// aapt resource value: 0x7f0800b1
			public const int camera_preview_layout_chk_flash = 2131230897;
			
			// aapt resource value: 0x7f0800b2
			public const int camera_preview_layout_img_face = 2131230898;
			
			// aapt resource value: 0x7f0800b3
			public const int camera_preview_layout_option_buttons = 2131230899;
			
			// aapt resource value: 0x7f0800b4
			public const int camera_preview_layout_retry_ok = 2131230900;
			
			// aapt resource value: 0x7f0800b5
			public const int camera_preview_layout_take_picture = 2131230901;
			
			// aapt resource value: 0x7f0800b6
			public const int cell = 2131230902;
			
			// aapt resource value: 0x7f080012
			public const int chkCaptureAssociation = 2131230738;
			
			// aapt resource value: 0x7f080003
			public const int chkCapturePhoto = 2131230723;
			
			// aapt resource value: 0x7f080016
			public const int chkCriminalHistoryFull = 2131230742;
			
			// aapt resource value: 0x7f080017
			public const int chkCriminalHistorySummary = 2131230743;
			
			// aapt resource value: 0x7f08001b
			public const int chkIIICriminalHistoryFull = 2131230747;
			
			// aapt resource value: 0x7f08001a
			public const int chkIIIStatusCheck = 2131230746;
			
			// aapt resource value: 0x7f080018
			public const int chkSIDOnly = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int chkWantsWarrants = 2131230745;
			
			// aapt resource value: 0x7f08007c
			public const int contentFrame = 2131230844;
			
			// aapt resource value: 0x7f0800b7
			public const int enroll_wiz_status = 2131230903;
			
			// aapt resource value: 0x7f0800b8
			public const int enroll_wiz_status_message = 2131230904;
			
			// aapt resource value: 0x7f0800b9
			public const int enrollinstructions = 2131230905;
			
			// aapt resource value: 0x7f0800ba
			public const int enrollinstructions_btnnext = 2131230906;
			
			// aapt resource value: 0x7f0800bb
			public const int enrollinstructions_status = 2131230907;
			
			// aapt resource value: 0x7f0800bc
			public const int enrollinstructions_status_message = 2131230908;
			
			// aapt resource value: 0x7f0800bd
			public const int etPassword = 2131230909;
			
			// aapt resource value: 0x7f0800be
			public const int etUserName = 2131230910;
			
			// aapt resource value: 0x7f08001f
			public const int imgAssociationPhoto = 2131230751;
			
			// aapt resource value: 0x7f0800bf
			public const int imgBarcode = 2131230911;
			
			// aapt resource value: 0x7f080074
			public const int imgFP1 = 2131230836;
			
			// aapt resource value: 0x7f080076
			public const int imgFP2 = 2131230838;
			
			// aapt resource value: 0x7f08004b
			public const int imgFinger = 2131230795;
			
			// aapt resource value: 0x7f080026
			public const int imgHitPhoto = 2131230758;
			
			// aapt resource value: 0x7f08001d
			public const int imgImage = 2131230749;
			
			// aapt resource value: 0x7f080030
			public const int imgLI = 2131230768;
			
			// aapt resource value: 0x7f080032
			public const int imgLT = 2131230770;
			
			// aapt resource value: 0x7f08002c
			public const int imgNext = 2131230764;
			
			// aapt resource value: 0x7f080029
			public const int imgPrev = 2131230761;
			
			// aapt resource value: 0x7f080067
			public const int imgPreview = 2131230823;
			
			// aapt resource value: 0x7f080036
			public const int imgRI = 2131230774;
			
			// aapt resource value: 0x7f080034
			public const int imgRT = 2131230772;
			
			// aapt resource value: 0x7f0800c0
			public const int imgli = 2131230912;
			
			// aapt resource value: 0x7f0800c1
			public const int imglt = 2131230913;
			
			// aapt resource value: 0x7f0800c2
			public const int imgri = 2131230914;
			
			// aapt resource value: 0x7f0800c3
			public const int imgrt = 2131230915;
			
			// aapt resource value: 0x7f08001c
			public const int infoLayout = 2131230748;
			
			// aapt resource value: 0x7f080078
			public const int layoutColHeader = 2131230840;
			
			// aapt resource value: 0x7f0800c4
			public const int layoutColHeaders = 2131230916;
			
			// aapt resource value: 0x7f080077
			public const int layoutRow = 2131230839;
			
			// aapt resource value: 0x7f08002f
			public const int layout_form = 2131230767;
			
			// aapt resource value: 0x7f08002d
			public const int layout_status = 2131230765;
			
			// aapt resource value: 0x7f08002e
			public const int layout_status_message = 2131230766;
			
			// aapt resource value: 0x7f080021
			public const int lblAssociationInformation = 2131230753;
			
			// aapt resource value: 0x7f08001e
			public const int lblAssociationPhoto = 2131230750;
			
			// aapt resource value: 0x7f080051
			public const int lblMessage = 2131230801;
			
			// aapt resource value: 0x7f080025
			public const int lblMugshotPhoto = 2131230757;
			
			// aapt resource value: 0x7f080028
			public const int llDataControl = 2131230760;
			
			// aapt resource value: 0x7f0800c5
			public const int ll_Form = 2131230917;
			
			// aapt resource value: 0x7f0800c6
			public const int ll_Progress = 2131230918;
			
			// aapt resource value: 0x7f080044
			public const int login_form = 2131230788;
			
			// aapt resource value: 0x7f080042
			public const int login_status = 2131230786;
			
			// aapt resource value: 0x7f080043
			public const int login_status_message = 2131230787;
			
			// aapt resource value: 0x7f0800c7
			public const int menuContextMainDateInfo = 2131230919;
			
			// aapt resource value: 0x7f0800c8
			public const int menuContextMainDetails = 2131230920;
			
			// aapt resource value: 0x7f0800c9
			public const int menuContextMainRetry = 2131230921;
			
			// aapt resource value: 0x7f0800ca
			public const int menuContextMainReview = 2131230922;
			
			// aapt resource value: 0x7f0800cb
			public const int menuContextMainViewPrints = 2131230923;
			
			// aapt resource value: 0x7f0800cc
			public const int menuMainChangePassword = 2131230924;
			
			// aapt resource value: 0x7f0800cd
			public const int menuMainCheckURL = 2131230925;
			
			// aapt resource value: 0x7f0800ce
			public const int menuMainDeviceInfo = 2131230926;
			
			// aapt resource value: 0x7f0800cf
			public const int menuMainDeviceSettings = 2131230927;
			
			// aapt resource value: 0x7f0800d0
			public const int menuMainFPScan = 2131230928;
			
			// aapt resource value: 0x7f0800d1
			public const int menuMainRegistration = 2131230929;
			
			// aapt resource value: 0x7f0800d2
			public const int menuMainResponseBeep = 2131230930;
			
			// aapt resource value: 0x7f0800d3
			public const int menuMainResponseVibrate = 2131230931;
			
			// aapt resource value: 0x7f0800d4
			public const int menuMainRetention = 2131230932;
			
			// aapt resource value: 0x7f0800d5
			public const int menuMainSORScan = 2131230933;
			
			// aapt resource value: 0x7f0800d6
			public const int menuMainTestTransaction = 2131230934;
			
			// aapt resource value: 0x7f0800d7
			public const int menuMinus = 2131230935;
			
			// aapt resource value: 0x7f0800d8
			public const int menuPlus = 2131230936;
			
			// aapt resource value: 0x7f0800d9
			public const int nextbttn = 2131230937;
			
			// aapt resource value: 0x7f08007a
			public const int pbProgress = 2131230842;
			
			// aapt resource value: 0x7f08002a
			public const int pbProgressBar = 2131230762;
			
			// aapt resource value: 0x7f080049
			public const int picLayout = 2131230793;
			
			// aapt resource value: 0x7f08004a
			public const int picLayoutSub = 2131230794;
			
			// aapt resource value: 0x7f0800da
			public const int prevbttn = 2131230938;
			
			// aapt resource value: 0x7f0800db
			public const int progressBar = 2131230939;
			
			// aapt resource value: 0x7f0800dc
			public const int radioFBINOMATCH = 2131230940;
			
			// aapt resource value: 0x7f08000f
			public const int radioGroup = 2131230735;
			
			// aapt resource value: 0x7f0800dd
			public const int radioGroupFunctions = 2131230941;
			
			// aapt resource value: 0x7f0800de
			public const int radioMickeyMouse = 2131230942;
			
			// aapt resource value: 0x7f0800df
			public const int radioRIDAMBIGUOUS = 2131230943;
			
			// aapt resource value: 0x7f0800e0
			public const int radioRIDHIT = 2131230944;
			
			// aapt resource value: 0x7f0800e1
			public const int radioRISCHITRIDHIT = 2131230945;
			
			// aapt resource value: 0x7f0800e2
			public const int radioRISCHITRIDNoHIT = 2131230946;
			
			// aapt resource value: 0x7f0800e3
			public const int radioRISCNOHITRIDHIT = 2131230947;
			
			// aapt resource value: 0x7f0800e4
			public const int radioTestGroup = 2131230948;
			
			// aapt resource value: 0x7f08006d
			public const int rbFBINOMATCH = 2131230829;
			
			// aapt resource value: 0x7f080011
			public const int rbMatch = 2131230737;
			
			// aapt resource value: 0x7f08006e
			public const int rbMickeyMouse = 2131230830;
			
			// aapt resource value: 0x7f08006f
			public const int rbRIDAMBIGUOUS = 2131230831;
			
			// aapt resource value: 0x7f080069
			public const int rbRIDHIT = 2131230825;
			
			// aapt resource value: 0x7f08006a
			public const int rbRISCHITRIDHIT = 2131230826;
			
			// aapt resource value: 0x7f08006b
			public const int rbRISCHITRIDNOHIT = 2131230827;
			
			// aapt resource value: 0x7f08006c
			public const int rbRISCNOHITRIDHIT = 2131230828;
			
			// aapt resource value: 0x7f080010
			public const int rbSearch = 2131230736;
			
			// aapt resource value: 0x7f080066
			public const int spinFinger = 2131230822;
			
			// aapt resource value: 0x7f08003a
			public const int spinQuestion1 = 2131230778;
			
			// aapt resource value: 0x7f08003d
			public const int spinQuestion2 = 2131230781;
			
			// aapt resource value: 0x7f080040
			public const int spinQuestion3 = 2131230784;
			
			// aapt resource value: 0x7f080014
			public const int spinRFP = 2131230740;
			
			// aapt resource value: 0x7f080060
			public const int spinRetention = 2131230816;
			
			// aapt resource value: 0x7f080061
			public const int spinReviewStatus = 2131230817;
			
			// aapt resource value: 0x7f080054
			public const int status_message = 2131230804;
			
			// aapt resource value: 0x7f080027
			public const int svScrollView = 2131230759;
			
			// aapt resource value: 0x7f0800e5
			public const int tv_Progress = 2131230949;
			
			// aapt resource value: 0x7f08005a
			public const int txtAgencyORI = 2131230810;
			
			// aapt resource value: 0x7f0800e6
			public const int txtApplication = 2131230950;
			
			// aapt resource value: 0x7f080023
			public const int txtAssociationNameDescription = 2131230755;
			
			// aapt resource value: 0x7f080022
			public const int txtAssociationNameGiven = 2131230754;
			
			// aapt resource value: 0x7f080062
			public const int txtCaseNumber = 2131230818;
			
			// aapt resource value: 0x7f080064
			public const int txtComment = 2131230820;
			
			// aapt resource value: 0x7f08004f
			public const int txtDCN = 2131230799;
			
			// aapt resource value: 0x7f080024
			public const int txtDatePrinted = 2131230756;
			
			// aapt resource value: 0x7f080002
			public const int txtDescription = 2131230722;
			
			// aapt resource value: 0x7f0800e7
			public const int txtDeviceId = 2131230951;
			
			// aapt resource value: 0x7f08005e
			public const int txtDeviceIdentifier = 2131230814;
			
			// aapt resource value: 0x7f08000c
			public const int txtDeviceInfoAppVersion = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int txtDeviceInfoURL = 2131230733;
			
			// aapt resource value: 0x7f08005c
			public const int txtDeviceMnemonic = 2131230812;
			
			// aapt resource value: 0x7f08005b
			public const int txtDeviceORI = 2131230811;
			
			// aapt resource value: 0x7f0800e8
			public const int txtEnrollInstructionsMessage = 2131230952;
			
			// aapt resource value: 0x7f080050
			public const int txtFBI = 2131230800;
			
			// aapt resource value: 0x7f08005d
			public const int txtFalconUserID = 2131230813;
			
			// aapt resource value: 0x7f08004c
			public const int txtFinger = 2131230796;
			
			// aapt resource value: 0x7f080073
			public const int txtFinger1 = 2131230835;
			
			// aapt resource value: 0x7f080075
			public const int txtFinger2 = 2131230837;
			
			// aapt resource value: 0x7f08002b
			public const int txtHitCount = 2131230763;
			
			// aapt resource value: 0x7f0800e9
			public const int txtICC = 2131230953;
			
			// aapt resource value: 0x7f080000
			public const int txtInstructions = 2131230720;
			
			// aapt resource value: 0x7f080031
			public const int txtLI = 2131230769;
			
			// aapt resource value: 0x7f080033
			public const int txtLT = 2131230771;
			
			// aapt resource value: 0x7f0800ea
			public const int txtMEID = 2131230954;
			
			// aapt resource value: 0x7f0800eb
			public const int txtMachine = 2131230955;
			
			// aapt resource value: 0x7f0800ec
			public const int txtMessage = 2131230956;
			
			// aapt resource value: 0x7f080001
			public const int txtMoniker = 2131230721;
			
			// aapt resource value: 0x7f080020
			public const int txtName = 2131230752;
			
			// aapt resource value: 0x7f080056
			public const int txtNewPassword = 2131230806;
			
			// aapt resource value: 0x7f080057
			public const int txtNewPasswordConfirm = 2131230807;
			
			// aapt resource value: 0x7f080055
			public const int txtOldPassword = 2131230805;
			
			// aapt resource value: 0x7f080046
			public const int txtPassword = 2131230790;
			
			// aapt resource value: 0x7f080047
			public const int txtPasswordPeek = 2131230791;
			
			// aapt resource value: 0x7f0800ed
			public const int txtPeek = 2131230957;
			
			// aapt resource value: 0x7f080007
			public const int txtPhoneMachineName = 2131230727;
			
			// aapt resource value: 0x7f080009
			public const int txtPhoneSIM = 2131230729;
			
			// aapt resource value: 0x7f080008
			public const int txtPhoneSerialNumber = 2131230728;
			
			// aapt resource value: 0x7f080059
			public const int txtProgress = 2131230809;
			
			// aapt resource value: 0x7f080071
			public const int txtQuestion = 2131230833;
			
			// aapt resource value: 0x7f080039
			public const int txtQuestion1 = 2131230777;
			
			// aapt resource value: 0x7f08003c
			public const int txtQuestion2 = 2131230780;
			
			// aapt resource value: 0x7f08003f
			public const int txtQuestion3 = 2131230783;
			
			// aapt resource value: 0x7f080072
			public const int txtQuestionAnswer = 2131230834;
			
			// aapt resource value: 0x7f08003b
			public const int txtQuestionAnswer1 = 2131230779;
			
			// aapt resource value: 0x7f08003e
			public const int txtQuestionAnswer2 = 2131230782;
			
			// aapt resource value: 0x7f080041
			public const int txtQuestionAnswer3 = 2131230785;
			
			// aapt resource value: 0x7f080013
			public const int txtRFP = 2131230739;
			
			// aapt resource value: 0x7f080037
			public const int txtRI = 2131230775;
			
			// aapt resource value: 0x7f080035
			public const int txtRT = 2131230773;
			
			// aapt resource value: 0x7f080063
			public const int txtRefNumber = 2131230819;
			
			// aapt resource value: 0x7f080015
			public const int txtResponseOptions = 2131230741;
			
			// aapt resource value: 0x7f08004e
			public const int txtSID = 2131230798;
			
			// aapt resource value: 0x7f08000b
			public const int txtScannerSDK = 2131230731;
			
			// aapt resource value: 0x7f08000a
			public const int txtScannerSerialNumber = 2131230730;
			
			// aapt resource value: 0x7f0800ee
			public const int txtSerialNumber = 2131230958;
			
			// aapt resource value: 0x7f080068
			public const int txtShellNum = 2131230824;
			
			// aapt resource value: 0x7f08007b
			public const int txtStatusMessage = 2131230843;
			
			// aapt resource value: 0x7f080070
			public const int txtTextBlob = 2131230832;
			
			// aapt resource value: 0x7f080006
			public const int txtURL = 2131230726;
			
			// aapt resource value: 0x7f080045
			public const int txtUsername = 2131230789;
			
			// aapt resource value: 0x7f0800ef
			public const int txtVerifyInstructionsMessage = 2131230959;
			
			// aapt resource value: 0x7f0800f0
			public const int txt_TextBlob = 2131230960;
			
			// aapt resource value: 0x7f0800f1
			public const int verify_status = 2131230961;
			
			// aapt resource value: 0x7f0800f2
			public const int verify_status_message = 2131230962;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int activity_association = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int activity_check_url = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int activity_device_info = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int activity_device_settings = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int activity_display_image = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int activity_display_record = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int activity_enroll_instructions = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int activity_enroll_questions_instructions = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int activity_login = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int activity_match_data = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int activity_password_expire_warning = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int activity_pasword_change = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int activity_prompt_user = 2130903052;
			
			// aapt resource value: 0x7f03001b
			public const int activity_questions_instructions = 2130903067;
			
			// aapt resource value: 0x7f03000d
			public const int activity_registration = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int activity_retention = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int activity_review = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int activity_scanner_capture_ib = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int activity_shell_num = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int activity_test_transaction = 2130903058;
			
			// aapt resource value: 0x7f03001c
			public const int activity_testtransaction = 2130903068;
			
			// aapt resource value: 0x7f030013
			public const int activity_text_blob = 2130903059;
			
			// aapt resource value: 0x7f03001d
			public const int activity_textblob = 2130903069;
			
			// aapt resource value: 0x7f030014
			public const int activity_user_question_capture = 2130903060;
			
			// aapt resource value: 0x7f03001e
			public const int activity_verify_questions = 2130903070;
			
			// aapt resource value: 0x7f030015
			public const int activity_view_prints = 2130903061;
			
			// aapt resource value: 0x7f03001f
			public const int AssociationView = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int DeviceInfo = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int DeviceSettings = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int DisplayImage = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int DisplayRecordLayout = 2130903075;
			
			// aapt resource value: 0x7f030016
			public const int dropdown_item = 2130903062;
			
			// aapt resource value: 0x7f030024
			public const int EnrollInstructions = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int Layout_MatchDataActivity = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int Layout_PasswordChangeActivity = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int Layout_RegistrationActivity = 2130903079;
			
			// aapt resource value: 0x7f030017
			public const int list_item_mobileid = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int Main = 2130903064;
			
			// aapt resource value: 0x7f030028
			public const int PasswordExpire = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int PhotoCapture = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int ShellNumDialog = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int spinner_item = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int TransactionListElement = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int URLView = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int ViewPrints = 2130903086;
			
			// aapt resource value: 0x7f030019
			public const int zxingscanneractivitylayout = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int zxingscannerfragmentlayout = 2130903066;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Menu
		{
			
			// aapt resource value: 0x7f070008
			public const int capture_finger_for_enroll_fragment_actions = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int DisplayRecordMenu = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int enrollinstructions = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public const int main_context_menu = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int main_menu = 2131165196;
			
			// aapt resource value: 0x7f070000
			public const int menu_display_record = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int menu_enroll_instructions = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int menu_enroll_questions_instructions = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int menu_login = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int menu_main = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int menu_maincontext = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int menu_scanner_capture_ib = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int menu_text_blob = 2131165191;
			
			// aapt resource value: 0x7f07000d
			public const int task_enroll_wiz = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public const int textblob_menu = 2131165198;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f040005
			public const int ApplicationName = 2130968581;
			
			// aapt resource value: 0x7f040099
			public const int BackTitle = 2130968729;
			
			// aapt resource value: 0x7f04009a
			public const int DataTag = 2130968730;
			
			// aapt resource value: 0x7f040004
			public const int Hello = 2130968580;
			
			// aapt resource value: 0x7f04002c
			public const int TAG_TEXTBLOB = 2130968620;
			
			// aapt resource value: 0x7f04002b
			public const int TAG_TITLE = 2130968619;
			
			// aapt resource value: 0x7f04009b
			public const int TitleTag = 2130968731;
			
			// aapt resource value: 0x7f040000
			public const int app_name = 2130968576;
			
			// aapt resource value: 0x7f04009c
			public const int app_title = 2130968732;
			
			// aapt resource value: 0x7f040077
			public const int association_capturephoto = 2130968695;
			
			// aapt resource value: 0x7f040076
			public const int association_description = 2130968694;
			
			// aapt resource value: 0x7f040074
			public const int association_instructions = 2130968692;
			
			// aapt resource value: 0x7f040075
			public const int association_moniker = 2130968693;
			
			// aapt resource value: 0x7f040007
			public const int cancel = 2130968583;
			
			// aapt resource value: 0x7f040079
			public const int capturephotoapprove_imageview = 2130968697;
			
			// aapt resource value: 0x7f040078
			public const int capturephotopreview_imagedesc = 2130968696;
			
			// aapt resource value: 0x7f040071
			public const int changepassword_newpassword = 2130968689;
			
			// aapt resource value: 0x7f040072
			public const int changepassword_newpasswordconfirm = 2130968690;
			
			// aapt resource value: 0x7f040070
			public const int changepassword_oldpassword = 2130968688;
			
			// aapt resource value: 0x7f040073
			public const int changepassword_progress = 2130968691;
			
			// aapt resource value: 0x7f04006f
			public const int changepassword_username = 2130968687;
			
			// aapt resource value: 0x7f040051
			public const int checkurl_url = 2130968657;
			
			// aapt resource value: 0x7f04009d
			public const int close = 2130968733;
			
			// aapt resource value: 0x7f04003b
			public const int deviceinfo_appversion = 2130968635;
			
			// aapt resource value: 0x7f040036
			public const int deviceinfo_phonemachinename = 2130968630;
			
			// aapt resource value: 0x7f040037
			public const int deviceinfo_phoneserialnumber = 2130968631;
			
			// aapt resource value: 0x7f040038
			public const int deviceinfo_phonesim = 2130968632;
			
			// aapt resource value: 0x7f04003a
			public const int deviceinfo_scannersdk = 2130968634;
			
			// aapt resource value: 0x7f040039
			public const int deviceinfo_scannerserialnumber = 2130968633;
			
			// aapt resource value: 0x7f04003d
			public const int deviceinfo_submitdata = 2130968637;
			
			// aapt resource value: 0x7f04003c
			public const int deviceinfo_url = 2130968636;
			
			// aapt resource value: 0x7f040041
			public const int devicesettings_captureassociation = 2130968641;
			
			// aapt resource value: 0x7f040044
			public const int devicesettings_criminalhistoryfull = 2130968644;
			
			// aapt resource value: 0x7f040045
			public const int devicesettings_criminalhistorysummary = 2130968645;
			
			// aapt resource value: 0x7f040049
			public const int devicesettings_iiicriminalhistoryfull = 2130968649;
			
			// aapt resource value: 0x7f040048
			public const int devicesettings_iiistatuscheck = 2130968648;
			
			// aapt resource value: 0x7f040040
			public const int devicesettings_match = 2130968640;
			
			// aapt resource value: 0x7f040042
			public const int devicesettings_reasonfingerprinted = 2130968642;
			
			// aapt resource value: 0x7f040043
			public const int devicesettings_responseoptions = 2130968643;
			
			// aapt resource value: 0x7f04003f
			public const int devicesettings_search = 2130968639;
			
			// aapt resource value: 0x7f040046
			public const int devicesettings_sidonly = 2130968646;
			
			// aapt resource value: 0x7f040047
			public const int devicesettings_wantswarrants = 2130968647;
			
			// aapt resource value: 0x7f040096
			public const int displayimage_imagedesc = 2130968726;
			
			// aapt resource value: 0x7f040094
			public const int displayprints_print1 = 2130968724;
			
			// aapt resource value: 0x7f040095
			public const int displayprints_print2 = 2130968725;
			
			// aapt resource value: 0x7f040093
			public const int displayprints_printlabel = 2130968723;
			
			// aapt resource value: 0x7f040090
			public const int displayrecord_associationdescription = 2130968720;
			
			// aapt resource value: 0x7f04008e
			public const int displayrecord_associationinformation = 2130968718;
			
			// aapt resource value: 0x7f04008f
			public const int displayrecord_associationnamegiven = 2130968719;
			
			// aapt resource value: 0x7f04008d
			public const int displayrecord_associationphoto = 2130968717;
			
			// aapt resource value: 0x7f040089
			public const int displayrecord_dateprinted = 2130968713;
			
			// aapt resource value: 0x7f040087
			public const int displayrecord_hitcount = 2130968711;
			
			// aapt resource value: 0x7f040091
			public const int displayrecord_hitphoto = 2130968721;
			
			// aapt resource value: 0x7f040088
			public const int displayrecord_name = 2130968712;
			
			// aapt resource value: 0x7f040085
			public const int displayrecord_next = 2130968709;
			
			// aapt resource value: 0x7f040086
			public const int displayrecord_prev = 2130968710;
			
			// aapt resource value: 0x7f04008b
			public const int displayrecord_recordinfo = 2130968715;
			
			// aapt resource value: 0x7f04008a
			public const int displayrecord_refresh = 2130968714;
			
			// aapt resource value: 0x7f040092
			public const int displayrecord_sorwa = 2130968722;
			
			// aapt resource value: 0x7f04008c
			public const int displayrecord_viewprints = 2130968716;
			
			// aapt resource value: 0x7f040062
			public const int enrollinstructions_instr = 2130968674;
			
			// aapt resource value: 0x7f040063
			public const int enrollinstructions_progress = 2130968675;
			
			// aapt resource value: 0x7f040064
			public const int enrollinstructions_skipenrollment = 2130968676;
			
			// aapt resource value: 0x7f04006b
			public const int enrollquestionsinstructions_answer = 2130968683;
			
			// aapt resource value: 0x7f040065
			public const int enrollquestionsinstructions_instr = 2130968677;
			
			// aapt resource value: 0x7f040067
			public const int enrollquestionsinstructions_question1 = 2130968679;
			
			// aapt resource value: 0x7f040068
			public const int enrollquestionsinstructions_question2 = 2130968680;
			
			// aapt resource value: 0x7f040069
			public const int enrollquestionsinstructions_question3 = 2130968681;
			
			// aapt resource value: 0x7f04006a
			public const int enrollquestionsinstructions_select = 2130968682;
			
			// aapt resource value: 0x7f040066
			public const int enrollquestionsinstructions_skipquestionenrollment = 2130968678;
			
			// aapt resource value: 0x7f040011
			public const int finger_leftindex = 2130968593;
			
			// aapt resource value: 0x7f040014
			public const int finger_leftlittle = 2130968596;
			
			// aapt resource value: 0x7f040012
			public const int finger_leftmiddle = 2130968594;
			
			// aapt resource value: 0x7f040013
			public const int finger_leftring = 2130968595;
			
			// aapt resource value: 0x7f040010
			public const int finger_leftthumb = 2130968592;
			
			// aapt resource value: 0x7f04000c
			public const int finger_rightindex = 2130968588;
			
			// aapt resource value: 0x7f04000f
			public const int finger_rightlittle = 2130968591;
			
			// aapt resource value: 0x7f04000d
			public const int finger_rightmiddle = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int finger_rightring = 2130968590;
			
			// aapt resource value: 0x7f04000b
			public const int finger_rightthumb = 2130968587;
			
			// aapt resource value: 0x7f04002e
			public const int listitem_detail = 2130968622;
			
			// aapt resource value: 0x7f04002d
			public const int listitem_title = 2130968621;
			
			// aapt resource value: 0x7f04005d
			public const int login_capture = 2130968669;
			
			// aapt resource value: 0x7f040061
			public const int login_enrollfinger = 2130968673;
			
			// aapt resource value: 0x7f040060
			public const int login_instr = 2130968672;
			
			// aapt resource value: 0x7f04005f
			public const int login_itemdesc = 2130968671;
			
			// aapt resource value: 0x7f04005b
			public const int login_password = 2130968667;
			
			// aapt resource value: 0x7f04005e
			public const int login_progress = 2130968670;
			
			// aapt resource value: 0x7f04005c
			public const int login_signin = 2130968668;
			
			// aapt resource value: 0x7f04005a
			public const int login_username = 2130968666;
			
			// aapt resource value: 0x7f040016
			public const int main_captureone = 2130968598;
			
			// aapt resource value: 0x7f040021
			public const int main_changepassword = 2130968609;
			
			// aapt resource value: 0x7f040020
			public const int main_checksorwaurl = 2130968608;
			
			// aapt resource value: 0x7f04001f
			public const int main_checkurl = 2130968607;
			
			// aapt resource value: 0x7f040019
			public const int main_coldate = 2130968601;
			
			// aapt resource value: 0x7f040018
			public const int main_colname = 2130968600;
			
			// aapt resource value: 0x7f040017
			public const int main_colstatus = 2130968599;
			
			// aapt resource value: 0x7f040022
			public const int main_deviceinfo = 2130968610;
			
			// aapt resource value: 0x7f040023
			public const int main_devicesettings = 2130968611;
			
			// aapt resource value: 0x7f04002a
			public const int main_errmsgs = 2130968618;
			
			// aapt resource value: 0x7f040029
			public const int main_fingers = 2130968617;
			
			// aapt resource value: 0x7f040024
			public const int main_registrationinfo = 2130968612;
			
			// aapt resource value: 0x7f040027
			public const int main_responsebeep = 2130968615;
			
			// aapt resource value: 0x7f040028
			public const int main_responsevibrate = 2130968616;
			
			// aapt resource value: 0x7f04001a
			public const int main_resubmit = 2130968602;
			
			// aapt resource value: 0x7f04001b
			public const int main_review = 2130968603;
			
			// aapt resource value: 0x7f040025
			public const int main_testscanner = 2130968613;
			
			// aapt resource value: 0x7f040026
			public const int main_testtransaction = 2130968614;
			
			// aapt resource value: 0x7f04001d
			public const int main_timinginfo = 2130968605;
			
			// aapt resource value: 0x7f04001c
			public const int main_transactionretention = 2130968604;
			
			// aapt resource value: 0x7f040015
			public const int main_transactions = 2130968597;
			
			// aapt resource value: 0x7f04001e
			public const int main_viewprints = 2130968606;
			
			// aapt resource value: 0x7f040053
			public const int matchdata_DCN = 2130968659;
			
			// aapt resource value: 0x7f040054
			public const int matchdata_FBI = 2130968660;
			
			// aapt resource value: 0x7f040052
			public const int matchdata_SID = 2130968658;
			
			// aapt resource value: 0x7f04000a
			public const int next = 2130968586;
			
			// aapt resource value: 0x7f040009
			public const int no = 2130968585;
			
			// aapt resource value: 0x7f040006
			public const int ok = 2130968582;
			
			// aapt resource value: 0x7f04009e
			public const int photocapture_flash = 2130968734;
			
			// aapt resource value: 0x7f04009f
			public const int photocapture_frontback = 2130968735;
			
			// aapt resource value: 0x7f0400a0
			public const int photocapture_overlay = 2130968736;
			
			// aapt resource value: 0x7f0400a1
			public const int photocapture_retry = 2130968737;
			
			// aapt resource value: 0x7f0400a2
			public const int photocapture_takepicture = 2130968738;
			
			// aapt resource value: 0x7f040003
			public const int promptuser_cancel = 2130968579;
			
			// aapt resource value: 0x7f040001
			public const int promptuser_instructions = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int promptuser_update = 2130968578;
			
			// aapt resource value: 0x7f04002f
			public const int registration_agencyori = 2130968623;
			
			// aapt resource value: 0x7f040033
			public const int registration_deviceidentifier = 2130968627;
			
			// aapt resource value: 0x7f040031
			public const int registration_devicemnemonic = 2130968625;
			
			// aapt resource value: 0x7f040030
			public const int registration_deviceori = 2130968624;
			
			// aapt resource value: 0x7f040032
			public const int registration_falconuserid = 2130968626;
			
			// aapt resource value: 0x7f040035
			public const int registration_pullregistration = 2130968629;
			
			// aapt resource value: 0x7f040034
			public const int registration_scannerserialnumber = 2130968628;
			
			// aapt resource value: 0x7f040055
			public const int retention_instructions = 2130968661;
			
			// aapt resource value: 0x7f040057
			public const int review_casenumber = 2130968663;
			
			// aapt resource value: 0x7f040059
			public const int review_comment = 2130968665;
			
			// aapt resource value: 0x7f040056
			public const int review_instructions = 2130968662;
			
			// aapt resource value: 0x7f040058
			public const int review_refnumber = 2130968664;
			
			// aapt resource value: 0x7f04007a
			public const int scannercaptureib_capture = 2130968698;
			
			// aapt resource value: 0x7f040081
			public const int scannercaptureib_choose_hand = 2130968705;
			
			// aapt resource value: 0x7f04007e
			public const int scannercaptureib_fpcaptureautonext = 2130968702;
			
			// aapt resource value: 0x7f04007c
			public const int scannercaptureib_fpcapturebeep = 2130968700;
			
			// aapt resource value: 0x7f04007d
			public const int scannercaptureib_fpcapturevibrate = 2130968701;
			
			// aapt resource value: 0x7f040083
			public const int scannercaptureib_lefthand = 2130968707;
			
			// aapt resource value: 0x7f040084
			public const int scannercaptureib_preview_image = 2130968708;
			
			// aapt resource value: 0x7f04007b
			public const int scannercaptureib_previewimage = 2130968699;
			
			// aapt resource value: 0x7f04007f
			public const int scannercaptureib_questionlogininstead = 2130968703;
			
			// aapt resource value: 0x7f040080
			public const int scannercaptureib_recapture = 2130968704;
			
			// aapt resource value: 0x7f040082
			public const int scannercaptureib_righthand = 2130968706;
			
			// aapt resource value: 0x7f04003e
			public const int shellnum_prompt = 2130968638;
			
			// aapt resource value: 0x7f0400a3
			public const int shellnum_submit = 2130968739;
			
			// aapt resource value: 0x7f04004e
			public const int testtransaction_FBINOMATCH = 2130968654;
			
			// aapt resource value: 0x7f04004f
			public const int testtransaction_MickeyMouse = 2130968655;
			
			// aapt resource value: 0x7f040050
			public const int testtransaction_RIDAMBIGUOUS = 2130968656;
			
			// aapt resource value: 0x7f04004a
			public const int testtransaction_RIDHIT = 2130968650;
			
			// aapt resource value: 0x7f04004b
			public const int testtransaction_RISCHITRIDHIT = 2130968651;
			
			// aapt resource value: 0x7f04004c
			public const int testtransaction_RISCHITRIDNOHIT = 2130968652;
			
			// aapt resource value: 0x7f04004d
			public const int testtransaction_RISCNOHITRIDHIT = 2130968653;
			
			// aapt resource value: 0x7f040098
			public const int textblob_font_larger = 2130968728;
			
			// aapt resource value: 0x7f040097
			public const int textblob_font_smaller = 2130968727;
			
			// aapt resource value: 0x7f0400a4
			public const int title_activity_enrollinstructions = 2130968740;
			
			// aapt resource value: 0x7f0400a5
			public const int title_activity_login = 2130968741;
			
			// aapt resource value: 0x7f0400a6
			public const int title_activity_main = 2130968742;
			
			// aapt resource value: 0x7f04006e
			public const int userquestioncapture_answer = 2130968686;
			
			// aapt resource value: 0x7f04006c
			public const int userquestioncapture_instr = 2130968684;
			
			// aapt resource value: 0x7f04006d
			public const int userquestioncapture_question = 2130968685;
			
			// aapt resource value: 0x7f040008
			public const int yes = 2130968584;
			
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
			
			// aapt resource value: 0x7f050000
			public const int AppTheme = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int DividerHorizontal = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int DividerVertical = 2131034114;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
