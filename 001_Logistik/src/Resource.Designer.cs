#pragma warning disable 1591

namespace Logistik {
	
	
	/// <summary>
	///  All resources defined in the project are in this class, grouped by category.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::SQLite.Net.Platform.XamarinAndroid.Resource.String.ApplicationName = global::Logistik.Resource.String.ApplicationName;
			global::SQLite.Net.Platform.XamarinAndroid.Resource.String.Hello = global::Logistik.Resource.String.Hello;
			global::ZXing.Mobile.Resource.Id.contentFrame = global::Logistik.Resource.Id.contentFrame;
			global::ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout = global::Logistik.Resource.Layout.zxingscanneractivitylayout;
			global::ZXing.Mobile.Resource.Layout.zxingscannerfragmentlayout = global::Logistik.Resource.Layout.zxingscannerfragmentlayout;
		}
		
		public partial class Array {
			
			// aapt resource value: 0x7f080005
			public const int CreateKolliSuggestions = 2131230725;
			
			// aapt resource value: 0x7f080003
			public const int OrderEntrySearchArticleFieldsSpinner = 2131230723;
			
			// aapt resource value: 0x7f080001
			public const int OrderEntrySearchCustomerFieldsSpinner = 2131230721;
			
			// aapt resource value: 0x7f080006
			public const int PicklistSortMode = 2131230726;
			
			// aapt resource value: 0x7f080002
			public const int SearchSupplierFieldsSpinner = 2131230722;
			
			// aapt resource value: 0x7f080004
			public const int SpinnerDiscount = 2131230724;
			
			// aapt resource value: 0x7f080000
			public const int searchFields = 2131230720;
			
			static Array() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Attribute {
			
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f060008
			public const int background = 2131099656;
			
			// aapt resource value: 0x7f060003
			public const int blueClicked = 2131099651;
			
			// aapt resource value: 0x7f060007
			public const int blueGray = 2131099655;
			
			// aapt resource value: 0x7f060004
			public const int editBlue = 2131099652;
			
			// aapt resource value: 0x7f060002
			public const int myblue = 2131099650;
			
			// aapt resource value: 0x7f060000
			public const int myorange = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int orangeClicked = 2131099649;
			
			// aapt resource value: 0x7f060005
			public const int text_shadow = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int text_shadow_white = 2131099654;
			
			static Color() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f070001
			public const int textsize12 = 2131165185;
			
			// aapt resource value: 0x7f070000
			public const int textsize14 = 2131165184;
			
			static Dimension() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int @add = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int add_article = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int add_clicked = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int add_orange = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int add_white = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int addOrder1 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int alphabeticalsorting = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int arrow_Down = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int arrow_right = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int arrow_right_white = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int arrowUpp = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int artInfo = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int autorenew_white = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int back = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int back_white = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int barcodeLines = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int blank_white = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int blue = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int button_round = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int cancel = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int cart = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int cart_click = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int cautare = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int check = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int @checked = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int checked_white = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int checkmark = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int checkmark24 = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int contacts_40 = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int createnewcustomer1 = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int delete_white = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int deletered = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int down = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int dpablogo = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int favorite_gray = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int favorite_settings = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int favorite_white = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int favoriteAdd = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int favoriteRemove = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int favorites_get = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int home = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int home_clicked = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int icon = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int iconmain = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int ImageButtonsStyleBlue = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int ImageButtonsStyleOrange = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int info = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int info40 = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int info40_clicked = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int info_2_32 = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int info_48 = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int info_64 = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int infoBtnClick = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int infoRound = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int input_white = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int kolliPng_32 = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int launch_white = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int menu = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int NewDeliverySignature = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int newDeliverySignatureLocked = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int NewDNote = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int newDNoteLocked = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int newInventeringLocked1 = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int newInventeringMain = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int newLightBlue = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int newManInleverans = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int newManInleveransLocked = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int newManUtleverans = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int newManUtleveransLocked = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int newOrderImage = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int newOrderInleveransMain = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int newOrderInlveransMainLocked = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int newOrderMain = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int newOrderMainLocked = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int newOrderPickMain = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int newOrderPickMainLocked = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int newplaceraartikel = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int newplaceraartikelLocked = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int newPurcase = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int newPurchaseLocked = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int newsearcharticle = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int newsearchartikelLocked = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int ok = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int overflow = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int package1 = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int paper_32 = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int paper_40 = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int pen = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int penEdit = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int plus24 = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int plus32 = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int print_24 = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int print_32 = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int PrintEmailCheckedLayout = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int refresh = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int refresh_orange = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int @remove = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int remove_clicked = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int remove_white = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int removeX = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int reset_white = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int save_40 = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int save_white = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int scan = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int Scanner = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int Scanner1 = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int search_white = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int searcharticle2 = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int SearchOrder = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int searchsavedOrders = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int Searchsavedordersandroid = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int SearchViewStyle = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int sendfile = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int settings3 = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int settings3_clicked = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int ShapeGridView = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int share = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int showKolliHead = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int showKolliHead1 = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int showKolliHead1_clicked = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int signature = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int signature_40 = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int sort = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int text = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int Transparent_Btn = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int uncheck_white = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int Unchecked = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int unReported = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int upp = 2130837632;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0b0011
			public const int AccessKeyTxt = 2131427345;
			
			// aapt resource value: 0x7f0b01b2
			public const int AddKolliBtn = 2131427762;
			
			// aapt resource value: 0x7f0b0016
			public const int AddNewKolliBtn = 2131427350;
			
			// aapt resource value: 0x7f0b02ce
			public const int AddServerLayout = 2131428046;
			
			// aapt resource value: 0x7f0b02c9
			public const int AllAdressesTableLayout = 2131428041;
			
			// aapt resource value: 0x7f0b009e
			public const int AlreadyInvQty = 2131427486;
			
			// aapt resource value: 0x7f0b029f
			public const int AlwaysRestRadioBtn = 2131427999;
			
			// aapt resource value: 0x7f0b0002
			public const int AppDetailsTxt = 2131427330;
			
			// aapt resource value: 0x7f0b0001
			public const int AppTitleTxt = 2131427329;
			
			// aapt resource value: 0x7f0b0006
			public const int AppVersionTxt = 2131427334;
			
			// aapt resource value: 0x7f0b01c5
			public const int ArtLeftToPickKolliTxt = 2131427781;
			
			// aapt resource value: 0x7f0b0026
			public const int BatchNumberTxt = 2131427366;
			
			// aapt resource value: 0x7f0b0027
			public const int BestBeforeTxt = 2131427367;
			
			// aapt resource value: 0x7f0b02a5
			public const int BestExpectedTxt = 2131428005;
			
			// aapt resource value: 0x7f0b02b3
			public const int BestExtraName = 2131428019;
			
			// aapt resource value: 0x7f0b0296
			public const int BestNr = 2131427990;
			
			// aapt resource value: 0x7f0b02a4
			public const int BestPlockatTxt = 2131428004;
			
			// aapt resource value: 0x7f0b02b6
			public const int BestProdExpected = 2131428022;
			
			// aapt resource value: 0x7f0b02b7
			public const int BestProdPickedQty = 2131428023;
			
			// aapt resource value: 0x7f0b02b8
			public const int BestProdQty = 2131428024;
			
			// aapt resource value: 0x7f0b02b9
			public const int BestProdRest = 2131428025;
			
			// aapt resource value: 0x7f0b02ba
			public const int BestSaveBtn = 2131428026;
			
			// aapt resource value: 0x7f0b02b2
			public const int BestarticleName = 2131428018;
			
			// aapt resource value: 0x7f0b02b5
			public const int BestarticleStockPlaceTxt = 2131428021;
			
			// aapt resource value: 0x7f0b02b1
			public const int Bestarticlenr = 2131428017;
			
			// aapt resource value: 0x7f0b02a6
			public const int BestartnameTxt = 2131428006;
			
			// aapt resource value: 0x7f0b02a3
			public const int BestartnrTxt = 2131428003;
			
			// aapt resource value: 0x7f0b02ae
			public const int BestdatumTxt = 2131428014;
			
			// aapt resource value: 0x7f0b02ad
			public const int BestnrTxt = 2131428013;
			
			// aapt resource value: 0x7f0b001e
			public const int BruttoVolumeTxt = 2131427358;
			
			// aapt resource value: 0x7f0b001d
			public const int BruttoWeightTxt = 2131427357;
			
			// aapt resource value: 0x7f0b0059
			public const int ButtonsLayout = 2131427417;
			
			// aapt resource value: 0x7f0b00d1
			public const int Cancel2Btn = 2131427537;
			
			// aapt resource value: 0x7f0b00cb
			public const int CancelBtn = 2131427531;
			
			// aapt resource value: 0x7f0b0014
			public const int CancelBtnAccessKey = 2131427348;
			
			// aapt resource value: 0x7f0b005d
			public const int CancelDeliveryBtn = 2131427421;
			
			// aapt resource value: 0x7f0b01da
			public const int CancelSaveKolliHeadBtn = 2131427802;
			
			// aapt resource value: 0x7f0b015d
			public const int CloseDialogBtn = 2131427677;
			
			// aapt resource value: 0x7f0b0143
			public const int CloseFooterBtn = 2131427651;
			
			// aapt resource value: 0x7f0b013e
			public const int CloseHeaderBtn = 2131427646;
			
			// aapt resource value: 0x7f0b0264
			public const int CloseTextRowInfoBtn = 2131427940;
			
			// aapt resource value: 0x7f0b000a
			public const int CompanyNameTxt = 2131427338;
			
			// aapt resource value: 0x7f0b000c
			public const int CopyRightTxt = 2131427340;
			
			// aapt resource value: 0x7f0b0242
			public const int CreateAutomaticallyKolliRBtn = 2131427906;
			
			// aapt resource value: 0x7f0b01e0
			public const int CreateCustomerBtn = 2131427808;
			
			// aapt resource value: 0x7f0b02be
			public const int CreateDeliveryNoteBtn = 2131428030;
			
			// aapt resource value: 0x7f0b0235
			public const int CreateEmptyPurchaseBtn = 2131427893;
			
			// aapt resource value: 0x7f0b0243
			public const int CreateKolliAutomaticallyspinner = 2131427907;
			
			// aapt resource value: 0x7f0b00b6
			public const int CreateKolliByWeightBtn = 2131427510;
			
			// aapt resource value: 0x7f0b00af
			public const int CreateKolliQtyBtn = 2131427503;
			
			// aapt resource value: 0x7f0b01dc
			public const int CreateNewOrderBtn = 2131427804;
			
			// aapt resource value: 0x7f0b01dd
			public const int CreateNewOrderGroupedBtn = 2131427805;
			
			// aapt resource value: 0x7f0b02bc
			public const int CreateNewPurchaseBtn = 2131428028;
			
			// aapt resource value: 0x7f0b0241
			public const int CreateOneKolliAtBeggining = 2131427905;
			
			// aapt resource value: 0x7f0b0234
			public const int CreatePurchaseEmptyLayout = 2131427892;
			
			// aapt resource value: 0x7f0b0079
			public const int CustomerName = 2131427449;
			
			// aapt resource value: 0x7f0b01e8
			public const int CustomerNameTxt = 2131427816;
			
			// aapt resource value: 0x7f0b0198
			public const int CustomerNrContacts = 2131427736;
			
			// aapt resource value: 0x7f0b01e7
			public const int CustomerNumberTxt = 2131427815;
			
			// aapt resource value: 0x7f0b0179
			public const int CustomerOrderContacts = 2131427705;
			
			// aapt resource value: 0x7f0b0149
			public const int CustomerSavedInfoLayout = 2131427657;
			
			// aapt resource value: 0x7f0b0082
			public const int Customer_name = 2131427458;
			
			// aapt resource value: 0x7f0b0080
			public const int Customer_nr = 2131427456;
			
			// aapt resource value: 0x7f0b0224
			public const int Customername = 2131427876;
			
			// aapt resource value: 0x7f0b007a
			public const int Customerno = 2131427450;
			
			// aapt resource value: 0x7f0b008d
			public const int DateHistoryTxt = 2131427469;
			
			// aapt resource value: 0x7f0b0331
			public const int DeleteAllGroupedArticles = 2131428145;
			
			// aapt resource value: 0x7f0b0221
			public const int DeleteAllSavedOrdersBtn = 2131427873;
			
			// aapt resource value: 0x7f0b00d0
			public const int DeleteKolliBtn = 2131427536;
			
			// aapt resource value: 0x7f0b02bb
			public const int DeletePickedBestBtn = 2131428027;
			
			// aapt resource value: 0x7f0b0054
			public const int DeliveryBccTxt = 2131427412;
			
			// aapt resource value: 0x7f0b01ea
			public const int DeliveryDateOrderTxt = 2131427818;
			
			// aapt resource value: 0x7f0b00e3
			public const int DeliveryInBtn = 2131427555;
			
			// aapt resource value: 0x7f0b00f2
			public const int DeliveryNoteBtn = 2131427570;
			
			// aapt resource value: 0x7f0b0156
			public const int DeliveryNoteEmailAgainBtn = 2131427670;
			
			// aapt resource value: 0x7f0b0155
			public const int DeliveryNoteEmailCheckBox = 2131427669;
			
			// aapt resource value: 0x7f0b0154
			public const int DeliveryNoteEmailLayout = 2131427668;
			
			// aapt resource value: 0x7f0b0153
			public const int DeliveryNotePrintAgainBtn = 2131427667;
			
			// aapt resource value: 0x7f0b0152
			public const int DeliveryNotePrintCheckBox = 2131427666;
			
			// aapt resource value: 0x7f0b0151
			public const int DeliveryNotePrintLayout = 2131427665;
			
			// aapt resource value: 0x7f0b00e4
			public const int DeliveryOutBtn = 2131427556;
			
			// aapt resource value: 0x7f0b0052
			public const int DeliverySendEmailChk = 2131427410;
			
			// aapt resource value: 0x7f0b00f1
			public const int DeliverySignatureBtn = 2131427569;
			
			// aapt resource value: 0x7f0b007f
			public const int Delivery_date = 2131427455;
			
			// aapt resource value: 0x7f0b02cf
			public const int DemoBtn = 2131428047;
			
			// aapt resource value: 0x7f0b0084
			public const int DialogSpinner = 2131427460;
			
			// aapt resource value: 0x7f0b0087
			public const int DialogSpinnerCancelBtn = 2131427463;
			
			// aapt resource value: 0x7f0b0086
			public const int DialogSpinnerOkBtn = 2131427462;
			
			// aapt resource value: 0x7f0b024e
			public const int DispatcherLabel = 2131427918;
			
			// aapt resource value: 0x7f0b0240
			public const int DontCreateKolliAutomaticallyRBtn = 2131427904;
			
			// aapt resource value: 0x7f0b023f
			public const int DontUseKolliRBtn = 2131427903;
			
			// aapt resource value: 0x7f0b029c
			public const int DynamicLayout = 2131427996;
			
			// aapt resource value: 0x7f0b0120
			public const int EditLayout = 2131427616;
			
			// aapt resource value: 0x7f0b0168
			public const int EditPricesBtn = 2131427688;
			
			// aapt resource value: 0x7f0b022a
			public const int EditTextOrderEntrySearcharticlesSearchBtn = 2131427882;
			
			// aapt resource value: 0x7f0b022b
			public const int EditTextOrderEntrySearcharticlesSearchStr = 2131427883;
			
			// aapt resource value: 0x7f0b01f1
			public const int EjklarChkBox = 2131427825;
			
			// aapt resource value: 0x7f0b0073
			public const int EmailBtn = 2131427443;
			
			// aapt resource value: 0x7f0b0051
			public const int EmailLayout = 2131427409;
			
			// aapt resource value: 0x7f0b0146
			public const int ExpandFooterBtn = 2131427654;
			
			// aapt resource value: 0x7f0b0145
			public const int ExpandFooterLayout = 2131427653;
			
			// aapt resource value: 0x7f0b013c
			public const int ExpandHeaderBtn = 2131427644;
			
			// aapt resource value: 0x7f0b013b
			public const int ExpandHeaderLayout = 2131427643;
			
			// aapt resource value: 0x7f0b0268
			public const int ExpandTextRowBtn = 2131427944;
			
			// aapt resource value: 0x7f0b0267
			public const int ExpandTextRowLayout = 2131427943;
			
			// aapt resource value: 0x7f0b021b
			public const int ExtraTextLayout = 2131427867;
			
			// aapt resource value: 0x7f0b01f2
			public const int FakturareadChkBox = 2131427826;
			
			// aapt resource value: 0x7f0b001f
			public const int FlakmeterTxt = 2131427359;
			
			// aapt resource value: 0x7f0b0253
			public const int GetOrdersBtn = 2131427923;
			
			// aapt resource value: 0x7f0b02a9
			public const int GetPurchaseBtn = 2131428009;
			
			// aapt resource value: 0x7f0b01b4
			public const int GroupedArticlesGridView = 2131427764;
			
			// aapt resource value: 0x7f0b023e
			public const int GroupedOrderRadioBtn = 2131427902;
			
			// aapt resource value: 0x7f0b0022
			public const int HeightTxt = 2131427362;
			
			// aapt resource value: 0x7f0b02c3
			public const int HistoryInvTxt = 2131428035;
			
			// aapt resource value: 0x7f0b02c4
			public const int HistoryInventoryListView = 2131428036;
			
			// aapt resource value: 0x7f0b00b8
			public const int HorizontalScrollView = 2131427512;
			
			// aapt resource value: 0x7f0b0250
			public const int Info1 = 2131427920;
			
			// aapt resource value: 0x7f0b011e
			public const int InfomationText = 2131427614;
			
			// aapt resource value: 0x7f0b011d
			public const int InformationLayout = 2131427613;
			
			// aapt resource value: 0x7f0b009a
			public const int InvStockPlace = 2131427482;
			
			// aapt resource value: 0x7f0b00a8
			public const int InvTotalart = 2131427496;
			
			// aapt resource value: 0x7f0b009d
			public const int InvUnit = 2131427485;
			
			// aapt resource value: 0x7f0b0098
			public const int InvarticleName = 2131427480;
			
			// aapt resource value: 0x7f0b0097
			public const int Invarticlenr = 2131427479;
			
			// aapt resource value: 0x7f0b00e0
			public const int InventoryBtn = 2131427552;
			
			// aapt resource value: 0x7f0b0096
			public const int InventoryModesCancelBtn = 2131427478;
			
			// aapt resource value: 0x7f0b0091
			public const int InventoryModesMessage = 2131427473;
			
			// aapt resource value: 0x7f0b0095
			public const int InventoryModesSaveBtn = 2131427477;
			
			// aapt resource value: 0x7f0b00a4
			public const int InventoryPriceWeightLabel = 2131427492;
			
			// aapt resource value: 0x7f0b00a5
			public const int InventoryPriceWeightTxt = 2131427493;
			
			// aapt resource value: 0x7f0b00a6
			public const int InventoryTotalWeightLabel = 2131427494;
			
			// aapt resource value: 0x7f0b00a7
			public const int InventoryTotalWeightTxt = 2131427495;
			
			// aapt resource value: 0x7f0b01b3
			public const int KolliBtn = 2131427763;
			
			// aapt resource value: 0x7f0b01c9
			public const int KolliHeadHeaderTxt = 2131427785;
			
			// aapt resource value: 0x7f0b01ca
			public const int KolliHeadKollinrTxt = 2131427786;
			
			// aapt resource value: 0x7f0b00b7
			public const int KollinrTxt = 2131427511;
			
			// aapt resource value: 0x7f0b0072
			public const int Layout1 = 2131427442;
			
			// aapt resource value: 0x7f0b01b6
			public const int LayoutDiscount = 2131427766;
			
			// aapt resource value: 0x7f0b0121
			public const int LayoutName = 2131427617;
			
			// aapt resource value: 0x7f0b012b
			public const int LayoutNew = 2131427627;
			
			// aapt resource value: 0x7f0b0113
			public const int LayoutOrderHead = 2131427603;
			
			// aapt resource value: 0x7f0b010d
			public const int LayoutOrderInfo = 2131427597;
			
			// aapt resource value: 0x7f0b01b9
			public const int LayoutOrderLineTotatl = 2131427769;
			
			// aapt resource value: 0x7f0b0107
			public const int LayoutOrderOptions = 2131427591;
			
			// aapt resource value: 0x7f0b012f
			public const int LayoutPrice = 2131427631;
			
			// aapt resource value: 0x7f0b01b7
			public const int LayoutRabbat = 2131427767;
			
			// aapt resource value: 0x7f0b0223
			public const int LayoutRowOrderList = 2131427875;
			
			// aapt resource value: 0x7f0b010e
			public const int LayoutSearch = 2131427598;
			
			// aapt resource value: 0x7f0b0246
			public const int LayoutSort = 2131427910;
			
			// aapt resource value: 0x7f0b0116
			public const int LayoutTotalCartValue = 2131427606;
			
			// aapt resource value: 0x7f0b0135
			public const int LayoutTotalPrice = 2131427637;
			
			// aapt resource value: 0x7f0b011c
			public const int LayoutView = 2131427612;
			
			// aapt resource value: 0x7f0b010c
			public const int LayoutViewHead = 2131427596;
			
			// aapt resource value: 0x7f0b0020
			public const int LengthTxt = 2131427360;
			
			// aapt resource value: 0x7f0b01af
			public const int LinearLayout2 = 2131427759;
			
			// aapt resource value: 0x7f0b0262
			public const int LinearLayoutPickProduct = 2131427938;
			
			// aapt resource value: 0x7f0b023b
			public const int ListViewListOrders = 2131427899;
			
			// aapt resource value: 0x7f0b0237
			public const int ListViewOrderEntryCustomers = 2131427895;
			
			// aapt resource value: 0x7f0b01e4
			public const int ListViewOrderEntryOrderOrderLines = 2131427812;
			
			// aapt resource value: 0x7f0b022f
			public const int ListViewOrderEntrySearcharticlesResultList = 2131427887;
			
			// aapt resource value: 0x7f0b01db
			public const int LoadUnsavedOrderBtn = 2131427803;
			
			// aapt resource value: 0x7f0b00dc
			public const int LoginBtn = 2131427548;
			
			// aapt resource value: 0x7f0b0293
			public const int MainLayoutPurchase = 2131427987;
			
			// aapt resource value: 0x7f0b00eb
			public const int MainPurchaseBtn = 2131427563;
			
			// aapt resource value: 0x7f0b00ec
			public const int MainSearcharticleBtn = 2131427564;
			
			// aapt resource value: 0x7f0b01f3
			public const int MakuleradChkBox = 2131427827;
			
			// aapt resource value: 0x7f0b02fd
			public const int MenuSearch = 2131428093;
			
			// aapt resource value: 0x7f0b029e
			public const int MessageDialogPurchaseDetails = 2131427998;
			
			// aapt resource value: 0x7f0b008a
			public const int ModesTxt = 2131427466;
			
			// aapt resource value: 0x7f0b0024
			public const int NettoVolumeTxt = 2131427364;
			
			// aapt resource value: 0x7f0b0023
			public const int NettoWeightTxt = 2131427363;
			
			// aapt resource value: 0x7f0b00d5
			public const int NettovolumeTxt = 2131427541;
			
			// aapt resource value: 0x7f0b02a0
			public const int NeverRestRadioBtn = 2131428000;
			
			// aapt resource value: 0x7f0b02aa
			public const int NextPurchaseBtn = 2131428010;
			
			// aapt resource value: 0x7f0b00ef
			public const int NoBtn = 2131427567;
			
			// aapt resource value: 0x7f0b0093
			public const int NormalModeRadioBtn = 2131427475;
			
			// aapt resource value: 0x7f0b00d2
			public const int NrPackagesTxt = 2131427538;
			
			// aapt resource value: 0x7f0b00ff
			public const int OOartNr_ListViewTxt = 2131427583;
			
			// aapt resource value: 0x7f0b0101
			public const int OOartPriceListViewTxt = 2131427585;
			
			// aapt resource value: 0x7f0b00fb
			public const int OOarticleNameListViewTxt = 2131427579;
			
			// aapt resource value: 0x7f0b00fd
			public const int OOarticleQtyListViewTxt = 2131427581;
			
			// aapt resource value: 0x7f0b021e
			public const int OOrderEntry_AddQtytoarticle = 2131427870;
			
			// aapt resource value: 0x7f0b011f
			public const int OOrderLinesGridView = 2131427615;
			
			// aapt resource value: 0x7f0b0138
			public const int OOrderarticleListView = 2131427640;
			
			// aapt resource value: 0x7f0b0326
			public const int OOsearcharticleMenu = 2131428134;
			
			// aapt resource value: 0x7f0b00a0
			public const int OfflineAlreadyInvQty = 2131427488;
			
			// aapt resource value: 0x7f0b00a1
			public const int OfflineInvDatLbl = 2131427489;
			
			// aapt resource value: 0x7f0b00a2
			public const int OfflineInvDatVal = 2131427490;
			
			// aapt resource value: 0x7f0b009f
			public const int OfflineInvQuantityTxt = 2131427487;
			
			// aapt resource value: 0x7f0b0094
			public const int OfflineModeRadioBtn = 2131427476;
			
			// aapt resource value: 0x7f0b02c1
			public const int OfflineartDB = 2131428033;
			
			// aapt resource value: 0x7f0b02c0
			public const int OfflineartDBTxt = 2131428032;
			
			// aapt resource value: 0x7f0b005b
			public const int OkBtn = 2131427419;
			
			// aapt resource value: 0x7f0b021a
			public const int OkPrintingBtn = 2131427866;
			
			// aapt resource value: 0x7f0b0244
			public const int OpenDeliveryModuleSettingChk = 2131427908;
			
			// aapt resource value: 0x7f0b014e
			public const int OrderAckEmailLayout = 2131427662;
			
			// aapt resource value: 0x7f0b014b
			public const int OrderAckPrintLayout = 2131427659;
			
			// aapt resource value: 0x7f0b0077
			public const int OrderData = 2131427447;
			
			// aapt resource value: 0x7f0b0318
			public const int OrderEntryActionDelete = 2131428120;
			
			// aapt resource value: 0x7f0b0327
			public const int OrderEntryActionMenu = 2131428135;
			
			// aapt resource value: 0x7f0b02fe
			public const int OrderEntryActionMenuHome = 2131428094;
			
			// aapt resource value: 0x7f0b0317
			public const int OrderEntryActionSort = 2131428119;
			
			// aapt resource value: 0x7f0b00f0
			public const int OrderEntryBtn = 2131427568;
			
			// aapt resource value: 0x7f0b01b0
			public const int OrderEntryGroupName = 2131427760;
			
			// aapt resource value: 0x7f0b01b1
			public const int OrderEntryGroupNr = 2131427761;
			
			// aapt resource value: 0x7f0b032f
			public const int OrderEntryOrderActionMenuFavorites = 2131428143;
			
			// aapt resource value: 0x7f0b031c
			public const int OrderEntryOrderActionMenuGetFavorites = 2131428124;
			
			// aapt resource value: 0x7f0b031f
			public const int OrderEntryOrderActionMenuHome = 2131428127;
			
			// aapt resource value: 0x7f0b0319
			public const int OrderEntryOrderActionMenuSave = 2131428121;
			
			// aapt resource value: 0x7f0b0316
			public const int OrderEntryOrderActionMenuSearch = 2131428118;
			
			// aapt resource value: 0x7f0b031b
			public const int OrderEntryOrderActionMenuShare = 2131428123;
			
			// aapt resource value: 0x7f0b031e
			public const int OrderEntryOrderActionMenuSort = 2131428126;
			
			// aapt resource value: 0x7f0b01f5
			public const int OrderEntryOrderLineDetailsartNr = 2131427829;
			
			// aapt resource value: 0x7f0b01f7
			public const int OrderEntryOrderLineItemDesc = 2131427831;
			
			// aapt resource value: 0x7f0b01fb
			public const int OrderEntryOrderLineItemDescEdit = 2131427835;
			
			// aapt resource value: 0x7f0b01fc
			public const int OrderEntryOrderLineItemQtyEdit = 2131427836;
			
			// aapt resource value: 0x7f0b01f8
			public const int OrderEntryOrderLineItemQtyOrder = 2131427832;
			
			// aapt resource value: 0x7f0b01ff
			public const int OrderEntryOrderLineItemQtyOrderEdit = 2131427839;
			
			// aapt resource value: 0x7f0b01fd
			public const int OrderEntryOrderLineItemQtyOrderedEdit = 2131427837;
			
			// aapt resource value: 0x7f0b01f9
			public const int OrderEntryOrderLineItemUnit = 2131427833;
			
			// aapt resource value: 0x7f0b01fe
			public const int OrderEntryOrderLineItemUnitEdit = 2131427838;
			
			// aapt resource value: 0x7f0b0201
			public const int OrderEntryOrderLineItemUnitEditCancelButton = 2131427841;
			
			// aapt resource value: 0x7f0b0200
			public const int OrderEntryOrderLineItemUnitEditSaveButton = 2131427840;
			
			// aapt resource value: 0x7f0b01fa
			public const int OrderEntryOrderLineItemartNrEdit = 2131427834;
			
			// aapt resource value: 0x7f0b01f6
			public const int OrderEntryOrderLineLinearLayout = 2131427830;
			
			// aapt resource value: 0x7f0b0323
			public const int OrderEntryOrderLinesContextMenuDetails = 2131428131;
			
			// aapt resource value: 0x7f0b0322
			public const int OrderEntryOrderLinesContextMenuRemove = 2131428130;
			
			// aapt resource value: 0x7f0b0324
			public const int OrderEntryOrderLinesContextMenuRemoveMultiple = 2131428132;
			
			// aapt resource value: 0x7f0b0325
			public const int OrderEntryOrderLinesContextMenuResetMutliple = 2131428133;
			
			// aapt resource value: 0x7f0b0320
			public const int OrderEntryOrderPreview = 2131428128;
			
			// aapt resource value: 0x7f0b01e2
			public const int OrderEntryOrderStarScan = 2131427810;
			
			// aapt resource value: 0x7f0b0231
			public const int OrderEntrySearchArticleItemDesc = 2131427889;
			
			// aapt resource value: 0x7f0b0230
			public const int OrderEntrySearchArticleItemartNr = 2131427888;
			
			// aapt resource value: 0x7f0b0328
			public const int OrderEntrySelectAll = 2131428136;
			
			// aapt resource value: 0x7f0b031d
			public const int OrderEntryShowKolli = 2131428125;
			
			// aapt resource value: 0x7f0b0232
			public const int OrderEntryarticleActionCheckBox = 2131427890;
			
			// aapt resource value: 0x7f0b0140
			public const int OrderFooter = 2131427648;
			
			// aapt resource value: 0x7f0b013d
			public const int OrderHeader = 2131427645;
			
			// aapt resource value: 0x7f0b0126
			public const int OrderLineQuantityTxt = 2131427622;
			
			// aapt resource value: 0x7f0b012d
			public const int OrderLineQuantityTxt1 = 2131427629;
			
			// aapt resource value: 0x7f0b01bb
			public const int OrderLineartDiscountTxt = 2131427771;
			
			// aapt resource value: 0x7f0b01bc
			public const int OrderLineartDiscountTypeTxt = 2131427772;
			
			// aapt resource value: 0x7f0b0122
			public const int OrderLineartNameTxt = 2131427618;
			
			// aapt resource value: 0x7f0b0124
			public const int OrderLineartNrTxt = 2131427620;
			
			// aapt resource value: 0x7f0b0131
			public const int OrderLineartPriceTxt = 2131427633;
			
			// aapt resource value: 0x7f0b0136
			public const int OrderLineartTotalPriceTxt = 2131427638;
			
			// aapt resource value: 0x7f0b01be
			public const int OrderLineartTotalQtyTxt = 2131427774;
			
			// aapt resource value: 0x7f0b0133
			public const int OrderLineartUnitTxt = 2131427635;
			
			// aapt resource value: 0x7f0b0132
			public const int OrderLineartValutaTxt = 2131427634;
			
			// aapt resource value: 0x7f0b0314
			public const int OrderListReturnModeToLastPickedLine = 2131428116;
			
			// aapt resource value: 0x7f0b0313
			public const int OrderListReturnModeToTopOfList = 2131428115;
			
			// aapt resource value: 0x7f0b0078
			public const int OrderNo = 2131427448;
			
			// aapt resource value: 0x7f0b023d
			public const int OrderNormalModeRadioBtn = 2131427901;
			
			// aapt resource value: 0x7f0b0176
			public const int OrderNrOrderContacts = 2131427702;
			
			// aapt resource value: 0x7f0b01e6
			public const int OrderNumberTxt = 2131427814;
			
			// aapt resource value: 0x7f0b0266
			public const int OrderPickTextRow = 2131427942;
			
			// aapt resource value: 0x7f0b025c
			public const int OrderRowSplitiKolliRadioBtn = 2131427932;
			
			// aapt resource value: 0x7f0b0147
			public const int OrderSavedInfoLayout = 2131427655;
			
			// aapt resource value: 0x7f0b025b
			public const int OrderSplitOrderRowRadioBtn = 2131427931;
			
			// aapt resource value: 0x7f0b007d
			public const int Order_nr = 2131427453;
			
			// aapt resource value: 0x7f0b0207
			public const int OrdererkannnandeLayout = 2131427847;
			
			// aapt resource value: 0x7f0b0312
			public const int OrderlistReturntoTitle = 2131428114;
			
			// aapt resource value: 0x7f0b024b
			public const int Ordno = 2131427915;
			
			// aapt resource value: 0x7f0b019a
			public const int OrgnrContacts = 2131427738;
			
			// aapt resource value: 0x7f0b0025
			public const int PackageIdentityTxt = 2131427365;
			
			// aapt resource value: 0x7f0b0017
			public const int PackageQtyTxt = 2131427351;
			
			// aapt resource value: 0x7f0b00d3
			public const int PackageTypeTxt = 2131427539;
			
			// aapt resource value: 0x7f0b0256
			public const int PickCountTxt = 2131427926;
			
			// aapt resource value: 0x7f0b0157
			public const int PickListPrintLayout = 2131427671;
			
			// aapt resource value: 0x7f0b0254
			public const int PickMultipleBtn = 2131427924;
			
			// aapt resource value: 0x7f0b028a
			public const int PickedTxt = 2131427978;
			
			// aapt resource value: 0x7f0b015a
			public const int PicklistEmailLayout = 2131427674;
			
			// aapt resource value: 0x7f0b0158
			public const int PicklistPrintCheckBox = 2131427672;
			
			// aapt resource value: 0x7f0b02d4
			public const int PortROTxt = 2131428052;
			
			// aapt resource value: 0x7f0b02d2
			public const int PortTxt = 2131428050;
			
			// aapt resource value: 0x7f0b0057
			public const int PrintReceiptChk = 2131427415;
			
			// aapt resource value: 0x7f0b0260
			public const int PrintReceiptDeliveryModuleChk = 2131427936;
			
			// aapt resource value: 0x7f0b0058
			public const int PrintServerPrinterChk = 2131427416;
			
			// aapt resource value: 0x7f0b0056
			public const int Printerlayout = 2131427414;
			
			// aapt resource value: 0x7f0b007c
			public const int Products = 2131427452;
			
			// aapt resource value: 0x7f0b00e7
			public const int PurchaseBtn = 2131427559;
			
			// aapt resource value: 0x7f0b029b
			public const int PurchaseProducts = 2131427995;
			
			// aapt resource value: 0x7f0b008c
			public const int QuantityHistoryTxt = 2131427468;
			
			// aapt resource value: 0x7f0b013a
			public const int Quantityart_EditTxt = 2131427642;
			
			// aapt resource value: 0x7f0b02a2
			public const int RadioCancelBtnPurchaseDetails = 2131428002;
			
			// aapt resource value: 0x7f0b02a1
			public const int RadioSaveBtnPurchaseDetails = 2131428001;
			
			// aapt resource value: 0x7f0b0294
			public const int RelativeLayout1 = 2131427988;
			
			// aapt resource value: 0x7f0b02e3
			public const int ReturnToAfterPickingLayout = 2131428067;
			
			// aapt resource value: 0x7f0b0292
			public const int RootLayoutPurchaseDetails = 2131427986;
			
			// aapt resource value: 0x7f0b0261
			public const int SaveBtn = 2131427937;
			
			// aapt resource value: 0x7f0b0012
			public const int SaveBtnAccessKey = 2131427346;
			
			// aapt resource value: 0x7f0b032d
			public const int SaveChanges = 2131428141;
			
			// aapt resource value: 0x7f0b01ae
			public const int SaveCustomerBtn = 2131427758;
			
			// aapt resource value: 0x7f0b005c
			public const int SaveDeliveryBtn = 2131427420;
			
			// aapt resource value: 0x7f0b0301
			public const int SaveKolli = 2131428097;
			
			// aapt resource value: 0x7f0b0075
			public const int SaveOrderBtn = 2131427445;
			
			// aapt resource value: 0x7f0b0295
			public const int SavePurchaseBtn = 2131427989;
			
			// aapt resource value: 0x7f0b0170
			public const int SaveQuantityartTxt = 2131427696;
			
			// aapt resource value: 0x7f0b0015
			public const int SaveToGalbemexBtn = 2131427349;
			
			// aapt resource value: 0x7f0b0033
			public const int SaveartInfoChangeBtn = 2131427379;
			
			// aapt resource value: 0x7f0b0222
			public const int SavedOrdersListView = 2131427874;
			
			// aapt resource value: 0x7f0b02c2
			public const int ScanarticleBtn = 2131428034;
			
			// aapt resource value: 0x7f0b025f
			public const int ScanforPrintersBtn = 2131427935;
			
			// aapt resource value: 0x7f0b02a7
			public const int SearchFieldsBestSpinner = 2131428007;
			
			// aapt resource value: 0x7f0b0251
			public const int SearchFieldsOrdersSpinner = 2131427921;
			
			// aapt resource value: 0x7f0b01de
			public const int SearchOrderBtn = 2131427806;
			
			// aapt resource value: 0x7f0b02bd
			public const int SearchPurchasesBtn = 2131428029;
			
			// aapt resource value: 0x7f0b00e8
			public const int SearcharticleBtn = 2131427560;
			
			// aapt resource value: 0x7f0b0085
			public const int SearcharticleDialogTxt = 2131427461;
			
			// aapt resource value: 0x7f0b01e1
			public const int SearchartikelInfo = 2131427809;
			
			// aapt resource value: 0x7f0b0309
			public const int SendOfflineData = 2131428105;
			
			// aapt resource value: 0x7f0b002a
			public const int SendingDatumTxt = 2131427370;
			
			// aapt resource value: 0x7f0b0008
			public const int ServVersionTxt = 2131427336;
			
			// aapt resource value: 0x7f0b02c8
			public const int ServerNameTxt = 2131428040;
			
			// aapt resource value: 0x7f0b0302
			public const int ShowKolliHead = 2131428098;
			
			// aapt resource value: 0x7f0b0074
			public const int SignatureBtn = 2131427444;
			
			// aapt resource value: 0x7f0b02dd
			public const int SignaturePadLayout = 2131428061;
			
			// aapt resource value: 0x7f0b031a
			public const int SortByArtName = 2131428122;
			
			// aapt resource value: 0x7f0b030d
			public const int SortByDispatcher = 2131428109;
			
			// aapt resource value: 0x7f0b030e
			public const int SortByOrdernr = 2131428110;
			
			// aapt resource value: 0x7f0b0311
			public const int SortByPickedItems = 2131428113;
			
			// aapt resource value: 0x7f0b0310
			public const int SortByStock = 2131428112;
			
			// aapt resource value: 0x7f0b030f
			public const int SortByartnr = 2131428111;
			
			// aapt resource value: 0x7f0b02de
			public const int SortPicklistLayout = 2131428062;
			
			// aapt resource value: 0x7f0b0245
			public const int SortableDragListView = 2131427909;
			
			// aapt resource value: 0x7f0b0083
			public const int Speditor_nameTxt = 2131427459;
			
			// aapt resource value: 0x7f0b0067
			public const int SpinnerDelInProfit = 2131427431;
			
			// aapt resource value: 0x7f0b0068
			public const int SpinnerDelInProjects = 2131427432;
			
			// aapt resource value: 0x7f0b0229
			public const int SpinnerOrderEntrySearcharticlesField = 2131427881;
			
			// aapt resource value: 0x7f0b0070
			public const int SpinnerProfitDelOut = 2131427440;
			
			// aapt resource value: 0x7f0b0071
			public const int SpinnerProjectsDelOut = 2131427441;
			
			// aapt resource value: 0x7f0b00cc
			public const int SplitArticlesByWeightBtn = 2131427532;
			
			// aapt resource value: 0x7f0b00c9
			public const int SplitArtikelPerKolliBtn = 2131427529;
			
			// aapt resource value: 0x7f0b029a
			public const int StaticListPurchaseProducts = 2131427994;
			
			// aapt resource value: 0x7f0b007b
			public const int StaticListViewProducts = 2131427451;
			
			// aapt resource value: 0x7f0b01ef
			public const int StatusLayout = 2131427823;
			
			// aapt resource value: 0x7f0b0090
			public const int StockPlace = 2131427472;
			
			// aapt resource value: 0x7f0b0289
			public const int StockPlaceTxt = 2131427977;
			
			// aapt resource value: 0x7f0b0298
			public const int SupName = 2131427992;
			
			// aapt resource value: 0x7f0b0297
			public const int SupNr = 2131427991;
			
			// aapt resource value: 0x7f0b02b0
			public const int SuppliernameTxt = 2131428016;
			
			// aapt resource value: 0x7f0b02af
			public const int SuppliernrTxt = 2131428015;
			
			// aapt resource value: 0x7f0b02f4
			public const int TestConnectionBtn = 2131428084;
			
			// aapt resource value: 0x7f0b025e
			public const int TestConnectionPrinterBtn = 2131427934;
			
			// aapt resource value: 0x7f0b028c
			public const int TextRowLayout = 2131427980;
			
			// aapt resource value: 0x7f0b0265
			public const int TextRowinfo = 2131427941;
			
			// aapt resource value: 0x7f0b00fe
			public const int TextView01 = 2131427582;
			
			// aapt resource value: 0x7f0b0100
			public const int TextView02 = 2131427584;
			
			// aapt resource value: 0x7f0b010f
			public const int TextViewOrderEntryOrderCustomerName = 2131427599;
			
			// aapt resource value: 0x7f0b0111
			public const int TextViewOrderEntryOrderCustomerNumber = 2131427601;
			
			// aapt resource value: 0x7f0b0115
			public const int TextViewOrderEntryOrderNumber = 2131427605;
			
			// aapt resource value: 0x7f0b0117
			public const int TotalOrderLinesCart = 2131427607;
			
			// aapt resource value: 0x7f0b0118
			public const int TotalOrderLinesCartTxt = 2131427608;
			
			// aapt resource value: 0x7f0b011a
			public const int TotalOrderLinesPriceTxt = 2131427610;
			
			// aapt resource value: 0x7f0b0330
			public const int UppdateGroupedArticles = 2131428144;
			
			// aapt resource value: 0x7f0b0202
			public const int UtskrifterLayout = 2131427842;
			
			// aapt resource value: 0x7f0b0021
			public const int WidthTxt = 2131427361;
			
			// aapt resource value: 0x7f0b02fa
			public const int aboutossHome = 2131428090;
			
			// aapt resource value: 0x7f0b032c
			public const int action_search = 2131428140;
			
			// aapt resource value: 0x7f0b00bf
			public const int addArtQtyTxt = 2131427519;
			
			// aapt resource value: 0x7f0b00cf
			public const int addArticlesToKolliBtn = 2131427535;
			
			// aapt resource value: 0x7f0b0281
			public const int addBatchSerialBtn = 2131427969;
			
			// aapt resource value: 0x7f0b00be
			public const int addKolliArtNr = 2131427518;
			
			// aapt resource value: 0x7f0b00c0
			public const int addKolliArtQty = 2131427520;
			
			// aapt resource value: 0x7f0b0127
			public const int addQtyBtn = 2131427623;
			
			// aapt resource value: 0x7f0b012e
			public const int addQtyBtn1 = 2131427630;
			
			// aapt resource value: 0x7f0b02cd
			public const int addServerBtn = 2131428045;
			
			// aapt resource value: 0x7f0b02d8
			public const int addServersButtonsLayout = 2131428056;
			
			// aapt resource value: 0x7f0b0300
			public const int addkolli = 2131428096;
			
			// aapt resource value: 0x7f0b00c2
			public const int arInfoMoveToKolliTxt = 2131427522;
			
			// aapt resource value: 0x7f0b006f
			public const int artAccountDeliveryOutTxt = 2131427439;
			
			// aapt resource value: 0x7f0b0066
			public const int artAccountDeliveryTxt = 2131427430;
			
			// aapt resource value: 0x7f0b003b
			public const int artAnm1InfoTxt = 2131427387;
			
			// aapt resource value: 0x7f0b003c
			public const int artAnm2InfoTxt = 2131427388;
			
			// aapt resource value: 0x7f0b015f
			public const int artAvailableStockInfoTxt = 2131427679;
			
			// aapt resource value: 0x7f0b004b
			public const int artBarcodeStockPlace = 2131427403;
			
			// aapt resource value: 0x7f0b027c
			public const int artBatchTxt = 2131427964;
			
			// aapt resource value: 0x7f0b027e
			public const int artBestBeforeTxt = 2131427966;
			
			// aapt resource value: 0x7f0b006e
			public const int artCommentDeliveryOutTxt = 2131427438;
			
			// aapt resource value: 0x7f0b0065
			public const int artCommentDeliveryTxt = 2131427429;
			
			// aapt resource value: 0x7f0b0166
			public const int artCurrenctyTxt = 2131427686;
			
			// aapt resource value: 0x7f0b006d
			public const int artDatumDeliveryOutTxt = 2131427437;
			
			// aapt resource value: 0x7f0b0062
			public const int artDatumDeliveryTxt = 2131427426;
			
			// aapt resource value: 0x7f0b0134
			public const int artDiscountTxt = 2131427636;
			
			// aapt resource value: 0x7f0b01ba
			public const int artDiscountlabelTxt = 2131427770;
			
			// aapt resource value: 0x7f0b0039
			public const int artExtraNameInfoTxt = 2131427385;
			
			// aapt resource value: 0x7f0b003e
			public const int artInBarcodeTxt = 2131427390;
			
			// aapt resource value: 0x7f0b0040
			public const int artInStockInfoTxt = 2131427392;
			
			// aapt resource value: 0x7f0b002d
			public const int artInfoBarcodeChange = 2131427373;
			
			// aapt resource value: 0x7f0b012a
			public const int artInfoBtn = 2131427626;
			
			// aapt resource value: 0x7f0b0045
			public const int artInfoIncLabelCount = 2131427397;
			
			// aapt resource value: 0x7f0b0046
			public const int artInfoIncLabelCountButton = 2131427398;
			
			// aapt resource value: 0x7f0b0044
			public const int artInfoReduceLabelCountButton = 2131427396;
			
			// aapt resource value: 0x7f0b0030
			public const int artLagerplatsInfoChange = 2131427376;
			
			// aapt resource value: 0x7f0b0037
			public const int artLagerplatsInfoTxt = 2131427383;
			
			// aapt resource value: 0x7f0b006a
			public const int artNameDeliveryOutTxt = 2131427434;
			
			// aapt resource value: 0x7f0b005f
			public const int artNameDeliveryTxt = 2131427423;
			
			// aapt resource value: 0x7f0b002c
			public const int artNameInfoChange = 2131427372;
			
			// aapt resource value: 0x7f0b0038
			public const int artNameInfoTxt = 2131427384;
			
			// aapt resource value: 0x7f0b004a
			public const int artNameStockPlace = 2131427402;
			
			// aapt resource value: 0x7f0b0130
			public const int artNameTxt = 2131427632;
			
			// aapt resource value: 0x7f0b00bc
			public const int artNamedialogTxt = 2131427516;
			
			// aapt resource value: 0x7f0b0069
			public const int artNrDeliveryOutTxt = 2131427433;
			
			// aapt resource value: 0x7f0b005e
			public const int artNrDeliveryTxt = 2131427422;
			
			// aapt resource value: 0x7f0b002b
			public const int artNrInfoChange = 2131427371;
			
			// aapt resource value: 0x7f0b0036
			public const int artNrInfoTxt = 2131427382;
			
			// aapt resource value: 0x7f0b00ab
			public const int artNrKolliTxt = 2131427499;
			
			// aapt resource value: 0x7f0b00b2
			public const int artNrKolliWeightDialogTxt = 2131427506;
			
			// aapt resource value: 0x7f0b0049
			public const int artNrStockPlace = 2131427401;
			
			// aapt resource value: 0x7f0b00bd
			public const int artNrTxtdialog = 2131427517;
			
			// aapt resource value: 0x7f0b01bd
			public const int artOrderLineLabelTxt = 2131427773;
			
			// aapt resource value: 0x7f0b0165
			public const int artOrigPriceTxt = 2131427685;
			
			// aapt resource value: 0x7f0b0063
			public const int artPriceDeliveryTxt = 2131427427;
			
			// aapt resource value: 0x7f0b0164
			public const int artPriceTxt = 2131427684;
			
			// aapt resource value: 0x7f0b0291
			public const int artQty = 2131427985;
			
			// aapt resource value: 0x7f0b00ae
			public const int artQtyPerKollixt = 2131427502;
			
			// aapt resource value: 0x7f0b00ac
			public const int artQtyTxt = 2131427500;
			
			// aapt resource value: 0x7f0b00b3
			public const int artQtyWeightDialogTxt = 2131427507;
			
			// aapt resource value: 0x7f0b006c
			public const int artQuantityDeliveryOutTxt = 2131427436;
			
			// aapt resource value: 0x7f0b0061
			public const int artQuantityDeliveryTxt = 2131427425;
			
			// aapt resource value: 0x7f0b016f
			public const int artQuantityOrderedTxt = 2131427695;
			
			// aapt resource value: 0x7f0b0161
			public const int artQuantiyOrderedinStockTxt = 2131427681;
			
			// aapt resource value: 0x7f0b0280
			public const int artSSCCTxt = 2131427968;
			
			// aapt resource value: 0x7f0b02f0
			public const int artSSCCnr = 2131428080;
			
			// aapt resource value: 0x7f0b0279
			public const int artSerialnumber = 2131427961;
			
			// aapt resource value: 0x7f0b0064
			public const int artShipmentPriceDeliveryTxt = 2131427428;
			
			// aapt resource value: 0x7f0b004c
			public const int artStockPlaceChange = 2131427404;
			
			// aapt resource value: 0x7f0b00b4
			public const int artTotalWeightTxt = 2131427508;
			
			// aapt resource value: 0x7f0b006b
			public const int artUnitDeliveryOutTxt = 2131427435;
			
			// aapt resource value: 0x7f0b0060
			public const int artUnitDeliveryTxt = 2131427424;
			
			// aapt resource value: 0x7f0b003a
			public const int artUnitInfoTxt = 2131427386;
			
			// aapt resource value: 0x7f0b0167
			public const int artUnitTxt = 2131427687;
			
			// aapt resource value: 0x7f0b0137
			public const int artValutaTxt = 2131427639;
			
			// aapt resource value: 0x7f0b00b5
			public const int artWeightPerKollixt = 2131427509;
			
			// aapt resource value: 0x7f0b0284
			public const int art_name = 2131427972;
			
			// aapt resource value: 0x7f0b0285
			public const int art_nr = 2131427973;
			
			// aapt resource value: 0x7f0b0287
			public const int art_price = 2131427975;
			
			// aapt resource value: 0x7f0b0286
			public const int art_quantity = 2131427974;
			
			// aapt resource value: 0x7f0b02ea
			public const int artbatchnr = 2131428074;
			
			// aapt resource value: 0x7f0b030a
			public const int articleInfo = 2131428106;
			
			// aapt resource value: 0x7f0b0249
			public const int articleInfoBtn = 2131427913;
			
			// aapt resource value: 0x7f0b0041
			public const int articleInfoPrintLabelLayout = 2131427393;
			
			// aapt resource value: 0x7f0b00c7
			public const int articleKollidialogOptionsLayout = 2131427527;
			
			// aapt resource value: 0x7f0b026c
			public const int articleName = 2131427948;
			
			// aapt resource value: 0x7f0b026f
			public const int articlePicked = 2131427951;
			
			// aapt resource value: 0x7f0b026e
			public const int articleQuantity = 2131427950;
			
			// aapt resource value: 0x7f0b0276
			public const int articleQuantityOrdered = 2131427958;
			
			// aapt resource value: 0x7f0b0263
			public const int articleTextLayout = 2131427939;
			
			// aapt resource value: 0x7f0b0271
			public const int articleToPick = 2131427953;
			
			// aapt resource value: 0x7f0b026b
			public const int articlenr = 2131427947;
			
			// aapt resource value: 0x7f0b0290
			public const int artname = 2131427984;
			
			// aapt resource value: 0x7f0b008f
			public const int artnameInv = 2131427471;
			
			// aapt resource value: 0x7f0b028b
			public const int artnameTxt = 2131427979;
			
			// aapt resource value: 0x7f0b028e
			public const int artnr = 2131427982;
			
			// aapt resource value: 0x7f0b0089
			public const int artnrHistoryTxt = 2131427465;
			
			// aapt resource value: 0x7f0b008e
			public const int artnrInv = 2131427470;
			
			// aapt resource value: 0x7f0b0288
			public const int artnrTxt = 2131427976;
			
			// aapt resource value: 0x7f0b0160
			public const int artquantityInStockTxt = 2131427680;
			
			// aapt resource value: 0x7f0b02ee
			public const int artserialnr = 2131428078;
			
			// aapt resource value: 0x7f0b005a
			public const int backBtn = 2131427418;
			
			// aapt resource value: 0x7f0b0196
			public const int backContactsBtn = 2131427734;
			
			// aapt resource value: 0x7f0b0219
			public const int backPrintingBtn = 2131427865;
			
			// aapt resource value: 0x7f0b01b5
			public const int backToGroupesBtn = 2131427765;
			
			// aapt resource value: 0x7f0b02ec
			public const int bestBeforeTxt = 2131428076;
			
			// aapt resource value: 0x7f0b00a9
			public const int button1 = 2131427497;
			
			// aapt resource value: 0x7f0b0273
			public const int button2 = 2131427955;
			
			// aapt resource value: 0x7f0b0106
			public const int buttonDown = 2131427590;
			
			// aapt resource value: 0x7f0b01cb
			public const int buttonKolliHead = 2131427787;
			
			// aapt resource value: 0x7f0b0105
			public const int buttonUp = 2131427589;
			
			// aapt resource value: 0x7f0b0272
			public const int buttonsLayoutProdDetails = 2131427954;
			
			// aapt resource value: 0x7f0b01ad
			public const int cancelCustomerBtn = 2131427757;
			
			// aapt resource value: 0x7f0b00b0
			public const int cancelEditableBtn = 2131427504;
			
			// aapt resource value: 0x7f0b0247
			public const int cancelTextRowBtn = 2131427911;
			
			// aapt resource value: 0x7f0b021f
			public const int cancelartQtyDialogFavoriteBtn = 2131427871;
			
			// aapt resource value: 0x7f0b02da
			public const int cancellServerBtn = 2131428058;
			
			// aapt resource value: 0x7f0b030b
			public const int changeBarcode = 2131428107;
			
			// aapt resource value: 0x7f0b00d4
			public const int checkBox1 = 2131427540;
			
			// aapt resource value: 0x7f0b0239
			public const int checkBoxFakturerad = 2131427897;
			
			// aapt resource value: 0x7f0b0238
			public const int checkBoxLeverarad = 2131427896;
			
			// aapt resource value: 0x7f0b01c2
			public const int chooseBtnsCancelBtn = 2131427778;
			
			// aapt resource value: 0x7f0b01c1
			public const int chooseBtnsOkBtn = 2131427777;
			
			// aapt resource value: 0x7f0b01c0
			public const int chooseBtnsTxt = 2131427776;
			
			// aapt resource value: 0x7f0b02f6
			public const int contentFrame = 2131428086;
			
			// aapt resource value: 0x7f0b0225
			public const int createdDateOrderLabel = 2131427877;
			
			// aapt resource value: 0x7f0b0226
			public const int createdDateOrderTxt = 2131427878;
			
			// aapt resource value: 0x7f0b00c3
			public const int createkollisuggestionSpinner = 2131427523;
			
			// aapt resource value: 0x7f0b0199
			public const int customerNameContacts = 2131427737;
			
			// aapt resource value: 0x7f0b014a
			public const int customerSaveStatusText = 2131427658;
			
			// aapt resource value: 0x7f0b0178
			public const int customernrLabel = 2131427704;
			
			// aapt resource value: 0x7f0b02cc
			public const int dataServersListView = 2131428044;
			
			// aapt resource value: 0x7f0b00c8
			public const int deleteArticleFromKolliBtn = 2131427528;
			
			// aapt resource value: 0x7f0b02e8
			public const int deleteBatchSerialList = 2131428072;
			
			// aapt resource value: 0x7f0b0307
			public const int deleteHistory = 2131428103;
			
			// aapt resource value: 0x7f0b0308
			public const int deleteOfflineData = 2131428104;
			
			// aapt resource value: 0x7f0b024a
			public const int deleteRowBtn = 2131427914;
			
			// aapt resource value: 0x7f0b024d
			public const int deliveryDate = 2131427917;
			
			// aapt resource value: 0x7f0b024c
			public const int deliveryDateLabel = 2131427916;
			
			// aapt resource value: 0x7f0b0053
			public const int deliveryEmailAddressTxt = 2131427411;
			
			// aapt resource value: 0x7f0b01e9
			public const int deliveryOptionSpinnerTxt = 2131427817;
			
			// aapt resource value: 0x7f0b001b
			public const int deliveryWaySpinner = 2131427355;
			
			// aapt resource value: 0x7f0b0299
			public const int deliverynotenrTxt = 2131427993;
			
			// aapt resource value: 0x7f0b0010
			public const int deviceManufacturor = 2131427344;
			
			// aapt resource value: 0x7f0b000f
			public const int deviceManufacturorLabel = 2131427343;
			
			// aapt resource value: 0x7f0b000e
			public const int deviceName = 2131427342;
			
			// aapt resource value: 0x7f0b000d
			public const int deviceNameLabel = 2131427341;
			
			// aapt resource value: 0x7f0b024f
			public const int dispatcherTxt = 2131427919;
			
			// aapt resource value: 0x7f0b019b
			public const int emailContacts = 2131427739;
			
			// aapt resource value: 0x7f0b017e
			public const int emailOrderContacts = 2131427710;
			
			// aapt resource value: 0x7f0b021c
			public const int extraTextDialogTxt = 2131427868;
			
			// aapt resource value: 0x7f0b0206
			public const int extraorderdocChkBox = 2131427846;
			
			// aapt resource value: 0x7f0b01a3
			public const int facCityContacts = 2131427747;
			
			// aapt resource value: 0x7f0b018c
			public const int facCityOrderContacts = 2131427724;
			
			// aapt resource value: 0x7f0b01a5
			public const int facCountryContacts = 2131427749;
			
			// aapt resource value: 0x7f0b018e
			public const int facCountryOrderContacts = 2131427726;
			
			// aapt resource value: 0x7f0b01a4
			public const int facCountrycodeContacts = 2131427748;
			
			// aapt resource value: 0x7f0b018d
			public const int facCountrycodeOrderContacts = 2131427725;
			
			// aapt resource value: 0x7f0b01a2
			public const int facZipcodeContacts = 2131427746;
			
			// aapt resource value: 0x7f0b018b
			public const int facZipcodeOrderContacts = 2131427723;
			
			// aapt resource value: 0x7f0b01a1
			public const int facaddress2Contacts = 2131427745;
			
			// aapt resource value: 0x7f0b018a
			public const int facaddress2OrderContacts = 2131427722;
			
			// aapt resource value: 0x7f0b01a0
			public const int factaddressContacts = 2131427744;
			
			// aapt resource value: 0x7f0b0189
			public const int factaddressOrderContacts = 2131427721;
			
			// aapt resource value: 0x7f0b021d
			public const int favoriteart = 2131427869;
			
			// aapt resource value: 0x7f0b019f
			public const int faxContacts = 2131427743;
			
			// aapt resource value: 0x7f0b0187
			public const int faxOrderContacts = 2131427719;
			
			// aapt resource value: 0x7f0b0204
			public const int foljesedelChkBox = 2131427844;
			
			// aapt resource value: 0x7f0b0211
			public const int foljesedelEmailAddress = 2131427857;
			
			// aapt resource value: 0x7f0b0212
			public const int foljesedelEmailAddressBcc = 2131427858;
			
			// aapt resource value: 0x7f0b020d
			public const int foljesedelLayout = 2131427853;
			
			// aapt resource value: 0x7f0b020e
			public const int foljesedelPrinterChk = 2131427854;
			
			// aapt resource value: 0x7f0b020f
			public const int foljesedelPrinterSpinner = 2131427855;
			
			// aapt resource value: 0x7f0b0210
			public const int foljesedelSendEmailChk = 2131427856;
			
			// aapt resource value: 0x7f0b00b9
			public const int frameLayout4 = 2131427513;
			
			// aapt resource value: 0x7f0b0048
			public const int frameLayoutChangeStock = 2131427400;
			
			// aapt resource value: 0x7f0b00dd
			public const int framelayout1 = 2131427549;
			
			// aapt resource value: 0x7f0b00e1
			public const int framelayout2 = 2131427553;
			
			// aapt resource value: 0x7f0b00e5
			public const int framelayout3 = 2131427557;
			
			// aapt resource value: 0x7f0b00e9
			public const int framelayout4 = 2131427561;
			
			// aapt resource value: 0x7f0b00ed
			public const int framelayout5 = 2131427565;
			
			// aapt resource value: 0x7f0b00df
			public const int getOrdersBtn = 2131427551;
			
			// aapt resource value: 0x7f0b01df
			public const int getSavedOrdersBtn = 2131427807;
			
			// aapt resource value: 0x7f0b0142
			public const int getSorting = 2131427650;
			
			// aapt resource value: 0x7f0b0255
			public const int getSorting1 = 2131427925;
			
			// aapt resource value: 0x7f0b02e4
			public const int gotoLastPickedChkBox = 2131428068;
			
			// aapt resource value: 0x7f0b02e5
			public const int gotoTopChkBox = 2131428069;
			
			// aapt resource value: 0x7f0b00bb
			public const int gridView1 = 2131427515;
			
			// aapt resource value: 0x7f0b02ca
			public const int headerTable = 2131428042;
			
			// aapt resource value: 0x7f0b0303
			public const int home = 2131428099;
			
			// aapt resource value: 0x7f0b02f7
			public const int homeMenu = 2131428087;
			
			// aapt resource value: 0x7f0b01c4
			public const int horizontalScrollview1 = 2131427780;
			
			// aapt resource value: 0x7f0b0227
			public const int id = 2131427879;
			
			// aapt resource value: 0x7f0b004f
			public const int imageButton1 = 2131427407;
			
			// aapt resource value: 0x7f0b008b
			public const int imageView1 = 2131427467;
			
			// aapt resource value: 0x7f0b00d6
			public const int imageView2 = 2131427542;
			
			// aapt resource value: 0x7f0b004d
			public const int imgStockInfo = 2131427405;
			
			// aapt resource value: 0x7f0b004e
			public const int infoScanningChange = 2131427406;
			
			// aapt resource value: 0x7f0b009c
			public const int invUnitLbl = 2131427484;
			
			// aapt resource value: 0x7f0b00cd
			public const int kollidialogOptionsLayout = 2131427533;
			
			// aapt resource value: 0x7f0b0102
			public const int layoutTextRows = 2131427586;
			
			// aapt resource value: 0x7f0b01aa
			public const int levCityContacts = 2131427754;
			
			// aapt resource value: 0x7f0b0193
			public const int levCityOrderContacts = 2131427731;
			
			// aapt resource value: 0x7f0b01ac
			public const int levCountryContacts = 2131427756;
			
			// aapt resource value: 0x7f0b0195
			public const int levCountryOrderContacts = 2131427733;
			
			// aapt resource value: 0x7f0b01ab
			public const int levCountrycodeContacts = 2131427755;
			
			// aapt resource value: 0x7f0b0194
			public const int levCountrycodeOrderContacts = 2131427732;
			
			// aapt resource value: 0x7f0b01a6
			public const int levNamnContacts = 2131427750;
			
			// aapt resource value: 0x7f0b018f
			public const int levNamnOrderContacts = 2131427727;
			
			// aapt resource value: 0x7f0b01a9
			public const int levZipcodeContacts = 2131427753;
			
			// aapt resource value: 0x7f0b0192
			public const int levZipcodeOrderContacts = 2131427730;
			
			// aapt resource value: 0x7f0b01a8
			public const int levaddress2Contacts = 2131427752;
			
			// aapt resource value: 0x7f0b0191
			public const int levaddress2OrderContacts = 2131427729;
			
			// aapt resource value: 0x7f0b01a7
			public const int levaddressContacts = 2131427751;
			
			// aapt resource value: 0x7f0b01f0
			public const int levereradChkBox = 2131427824;
			
			// aapt resource value: 0x7f0b0190
			public const int levtaddressOrderContacts = 2131427728;
			
			// aapt resource value: 0x7f0b0228
			public const int lin1 = 2131427880;
			
			// aapt resource value: 0x7f0b0233
			public const int lin2 = 2131427891;
			
			// aapt resource value: 0x7f0b00de
			public const int linear1 = 2131427550;
			
			// aapt resource value: 0x7f0b00e2
			public const int linear2 = 2131427554;
			
			// aapt resource value: 0x7f0b00e6
			public const int linear3 = 2131427558;
			
			// aapt resource value: 0x7f0b00ea
			public const int linear4 = 2131427562;
			
			// aapt resource value: 0x7f0b00ee
			public const int linear5 = 2131427566;
			
			// aapt resource value: 0x7f0b0269
			public const int linearLayout0 = 2131427945;
			
			// aapt resource value: 0x7f0b0003
			public const int linearLayout1 = 2131427331;
			
			// aapt resource value: 0x7f0b0035
			public const int linearLayout10 = 2131427381;
			
			// aapt resource value: 0x7f0b0043
			public const int linearLayout11 = 2131427395;
			
			// aapt resource value: 0x7f0b0000
			public const int linearLayout2 = 2131427328;
			
			// aapt resource value: 0x7f0b0004
			public const int linearLayout3 = 2131427332;
			
			// aapt resource value: 0x7f0b02b4
			public const int linearLayout30 = 2131428020;
			
			// aapt resource value: 0x7f0b009b
			public const int linearLayout35 = 2131427483;
			
			// aapt resource value: 0x7f0b0007
			public const int linearLayout4 = 2131427335;
			
			// aapt resource value: 0x7f0b0009
			public const int linearLayout5 = 2131427337;
			
			// aapt resource value: 0x7f0b000b
			public const int linearLayout6 = 2131427339;
			
			// aapt resource value: 0x7f0b0032
			public const int linearLayout7 = 2131427378;
			
			// aapt resource value: 0x7f0b003d
			public const int linearLayout8 = 2131427389;
			
			// aapt resource value: 0x7f0b003f
			public const int linearLayout9 = 2131427391;
			
			// aapt resource value: 0x7f0b02c7
			public const int linearLayoutAllAddresses = 2131428039;
			
			// aapt resource value: 0x7f0b002e
			public const int linearLayoutBarcode = 2131427374;
			
			// aapt resource value: 0x7f0b02e9
			public const int linearLayoutBatchRow = 2131428073;
			
			// aapt resource value: 0x7f0b02eb
			public const int linearLayoutBestBefore = 2131428075;
			
			// aapt resource value: 0x7f0b01bf
			public const int linearLayoutChooseKolliBtns = 2131427775;
			
			// aapt resource value: 0x7f0b01c8
			public const int linearLayoutHeaderKolli = 2131427784;
			
			// aapt resource value: 0x7f0b0283
			public const int linearLayoutMain = 2131427971;
			
			// aapt resource value: 0x7f0b02ac
			public const int linearLayoutMainPurchase = 2131428012;
			
			// aapt resource value: 0x7f0b00c1
			public const int linearLayoutMoveArticleToAnotherKolli = 2131427521;
			
			// aapt resource value: 0x7f0b00a3
			public const int linearLayoutPriceWeight = 2131427491;
			
			// aapt resource value: 0x7f0b0270
			public const int linearLayoutQuantityToPick = 2131427952;
			
			// aapt resource value: 0x7f0b02ef
			public const int linearLayoutSSCCRow = 2131428079;
			
			// aapt resource value: 0x7f0b02ed
			public const int linearLayoutSerialRow = 2131428077;
			
			// aapt resource value: 0x7f0b0257
			public const int linearLayoutSpinner = 2131427927;
			
			// aapt resource value: 0x7f0b0031
			public const int linearLayoutStock = 2131427377;
			
			// aapt resource value: 0x7f0b02bf
			public const int linearLayout_gridtableLayout = 2131428031;
			
			// aapt resource value: 0x7f0b00ba
			public const int linearLayouthorizontal = 2131427514;
			
			// aapt resource value: 0x7f0b02ab
			public const int listView1 = 2131428011;
			
			// aapt resource value: 0x7f0b02db
			public const int listviewSettings = 2131428059;
			
			// aapt resource value: 0x7f0b00d7
			public const int loadingStatusTxt = 2131427543;
			
			// aapt resource value: 0x7f0b00d9
			public const int loginPassword = 2131427545;
			
			// aapt resource value: 0x7f0b00da
			public const int loginRememberUserChk = 2131427546;
			
			// aapt resource value: 0x7f0b00d8
			public const int loginUsername = 2131427544;
			
			// aapt resource value: 0x7f0b00db
			public const int login_error = 2131427547;
			
			// aapt resource value: 0x7f0b02f3
			public const int logistikspinner = 2131428083;
			
			// aapt resource value: 0x7f0b02fc
			public const int mainMenu = 2131428092;
			
			// aapt resource value: 0x7f0b0315
			public const int mainMenuFavorites = 2131428117;
			
			// aapt resource value: 0x7f0b00f3
			public const int maninRememberProjectsTxt = 2131427571;
			
			// aapt resource value: 0x7f0b00ce
			public const int markKolliToJoinThemBtn = 2131427534;
			
			// aapt resource value: 0x7f0b030c
			public const int menuSorting = 2131428108;
			
			// aapt resource value: 0x7f0b0305
			public const int menuWithDeleteHistory = 2131428101;
			
			// aapt resource value: 0x7f0b019e
			public const int mobilContacts = 2131427742;
			
			// aapt resource value: 0x7f0b0185
			public const int mobilOrderContacts = 2131427717;
			
			// aapt resource value: 0x7f0b0172
			public const int mobilTelInfoLayout = 2131427698;
			
			// aapt resource value: 0x7f0b00ca
			public const int moveArtToKolliBtn = 2131427530;
			
			// aapt resource value: 0x7f0b00c6
			public const int moveartCancelBtn = 2131427526;
			
			// aapt resource value: 0x7f0b00c5
			public const int moveartOkBtn = 2131427525;
			
			// aapt resource value: 0x7f0b0197
			public const int okBtnContacts = 2131427735;
			
			// aapt resource value: 0x7f0b01f4
			public const int okBtnOrderHead = 2131427828;
			
			// aapt resource value: 0x7f0b0150
			public const int orderAckEmailAgainBtn = 2131427664;
			
			// aapt resource value: 0x7f0b014f
			public const int orderAckEmailCheckBox = 2131427663;
			
			// aapt resource value: 0x7f0b014d
			public const int orderAckPrintAgainBtn = 2131427661;
			
			// aapt resource value: 0x7f0b014c
			public const int orderAckPrintCheckBox = 2131427660;
			
			// aapt resource value: 0x7f0b0209
			public const int orderAckPrinterSpinner = 2131427849;
			
			// aapt resource value: 0x7f0b0109
			public const int orderContactBtn = 2131427593;
			
			// aapt resource value: 0x7f0b0110
			public const int orderEntryCustomernrLabel = 2131427600;
			
			// aapt resource value: 0x7f0b023c
			public const int orderEntryOrderModesTxt = 2131427900;
			
			// aapt resource value: 0x7f0b0144
			public const int orderFooterTxt = 2131427652;
			
			// aapt resource value: 0x7f0b0108
			public const int orderHeadBtn = 2131427592;
			
			// aapt resource value: 0x7f0b01e5
			public const int orderHeadInfoTableRow = 2131427813;
			
			// aapt resource value: 0x7f0b013f
			public const int orderHeaderTxt = 2131427647;
			
			// aapt resource value: 0x7f0b020b
			public const int orderKannandeEmailAddress = 2131427851;
			
			// aapt resource value: 0x7f0b020c
			public const int orderKannandeEmailBcc = 2131427852;
			
			// aapt resource value: 0x7f0b0274
			public const int orderNrInfoTxt = 2131427956;
			
			// aapt resource value: 0x7f0b0175
			public const int orderNrLabel = 2131427701;
			
			// aapt resource value: 0x7f0b010a
			public const int orderPrintingBtn = 2131427594;
			
			// aapt resource value: 0x7f0b010b
			public const int orderSaveBtn = 2131427595;
			
			// aapt resource value: 0x7f0b0252
			public const int orderSearchValueTxt = 2131427922;
			
			// aapt resource value: 0x7f0b0148
			public const int orderStatusText = 2131427656;
			
			// aapt resource value: 0x7f0b0203
			public const int orderkannandeChkBox = 2131427843;
			
			// aapt resource value: 0x7f0b0208
			public const int orderkannandePrintChk = 2131427848;
			
			// aapt resource value: 0x7f0b020a
			public const int orderkannandeSendEmailChk = 2131427850;
			
			// aapt resource value: 0x7f0b017c
			public const int orgNrOrderContacts = 2131427708;
			
			// aapt resource value: 0x7f0b01ec
			public const int ourReferenceTxt = 2131427820;
			
			// aapt resource value: 0x7f0b0306
			public const int overflow = 2131428102;
			
			// aapt resource value: 0x7f0b02f8
			public const int overflowHome = 2131428088;
			
			// aapt resource value: 0x7f0b032e
			public const int overflowSettings = 2131428142;
			
			// aapt resource value: 0x7f0b028d
			public const int pager = 2131427981;
			
			// aapt resource value: 0x7f0b0304
			public const int pickallRows = 2131428100;
			
			// aapt resource value: 0x7f0b015c
			public const int picklistEmailAgainBtn = 2131427676;
			
			// aapt resource value: 0x7f0b015b
			public const int picklistEmailCheckBox = 2131427675;
			
			// aapt resource value: 0x7f0b0159
			public const int picklistPrintAgainBtn = 2131427673;
			
			// aapt resource value: 0x7f0b0205
			public const int plocklistaChkBox = 2131427845;
			
			// aapt resource value: 0x7f0b0217
			public const int plocklistaEmailAddress = 2131427863;
			
			// aapt resource value: 0x7f0b0218
			public const int plocklistaEmailBcc = 2131427864;
			
			// aapt resource value: 0x7f0b0213
			public const int plocklistaLayout = 2131427859;
			
			// aapt resource value: 0x7f0b0214
			public const int plocklistaPrintChkBox = 2131427860;
			
			// aapt resource value: 0x7f0b0215
			public const int plocklistaPrinterSpinner = 2131427861;
			
			// aapt resource value: 0x7f0b0216
			public const int plocklistaSendEmailChk = 2131427862;
			
			// aapt resource value: 0x7f0b00f6
			public const int prefsInRemCommentCB = 2131427574;
			
			// aapt resource value: 0x7f0b00f5
			public const int prefsInRemProfitCentreCB = 2131427573;
			
			// aapt resource value: 0x7f0b00f4
			public const int prefsInRemProjectCB = 2131427572;
			
			// aapt resource value: 0x7f0b00f9
			public const int prefsOutRemCommentCB = 2131427577;
			
			// aapt resource value: 0x7f0b00f8
			public const int prefsOutRemProfitCentreCB = 2131427576;
			
			// aapt resource value: 0x7f0b00f7
			public const int prefsOutRemProjectCB = 2131427575;
			
			// aapt resource value: 0x7f0b0047
			public const int printLabelButton = 2131427399;
			
			// aapt resource value: 0x7f0b0042
			public const int printTemplateSpinner = 2131427394;
			
			// aapt resource value: 0x7f0b025d
			public const int printerspinner = 2131427933;
			
			// aapt resource value: 0x7f0b02a8
			public const int purchaseNrTxt = 2131428008;
			
			// aapt resource value: 0x7f0b00ad
			public const int qtyPerKolliLayout = 2131427501;
			
			// aapt resource value: 0x7f0b016c
			public const int quantitySelectedBeforeTxt = 2131427692;
			
			// aapt resource value: 0x7f0b0092
			public const int radioGroup1 = 2131427474;
			
			// aapt resource value: 0x7f0b0329
			public const int refresh = 2131428137;
			
			// aapt resource value: 0x7f0b0055
			public const int relativeLayout1 = 2131427413;
			
			// aapt resource value: 0x7f0b00fa
			public const int relativeLayout2 = 2131427578;
			
			// aapt resource value: 0x7f0b016d
			public const int relativeLayout3 = 2131427693;
			
			// aapt resource value: 0x7f0b027a
			public const int relativeLayoutBatchnr = 2131427962;
			
			// aapt resource value: 0x7f0b027d
			public const int relativeLayoutBestBefore = 2131427965;
			
			// aapt resource value: 0x7f0b01c6
			public const int relativeLayoutKolliHead = 2131427782;
			
			// aapt resource value: 0x7f0b0162
			public const int relativeLayoutPrices = 2131427682;
			
			// aapt resource value: 0x7f0b0169
			public const int relativeLayoutPricesEdit = 2131427689;
			
			// aapt resource value: 0x7f0b027f
			public const int relativeLayoutSSCC = 2131427967;
			
			// aapt resource value: 0x7f0b0277
			public const int relativeLayoutSerialnumber = 2131427959;
			
			// aapt resource value: 0x7f0b0141
			public const int relativeLayoutSort = 2131427649;
			
			// aapt resource value: 0x7f0b00c4
			public const int remembercb = 2131427524;
			
			// aapt resource value: 0x7f0b0125
			public const int removeQtyBtn = 2131427621;
			
			// aapt resource value: 0x7f0b012c
			public const int removeQtyBtn1 = 2131427628;
			
			// aapt resource value: 0x7f0b02dc
			public const int rootView = 2131428060;
			
			// aapt resource value: 0x7f0b032b
			public const int save = 2131428139;
			
			// aapt resource value: 0x7f0b0282
			public const int saveAndNext = 2131427970;
			
			// aapt resource value: 0x7f0b015e
			public const int saveAsFavoriteartInfoChk = 2131427678;
			
			// aapt resource value: 0x7f0b032a
			public const int saveMenu = 2131428138;
			
			// aapt resource value: 0x7f0b02d9
			public const int saveServerBtn = 2131428057;
			
			// aapt resource value: 0x7f0b0248
			public const int saveTextRowBtn = 2131427912;
			
			// aapt resource value: 0x7f0b0220
			public const int saveartQtyDialogFavoriteBtn = 2131427872;
			
			// aapt resource value: 0x7f0b0034
			public const int scrollView1 = 2131427380;
			
			// aapt resource value: 0x7f0b02fb
			public const int searchArticle = 2131428091;
			
			// aapt resource value: 0x7f0b022d
			public const int searchView = 2131427885;
			
			// aapt resource value: 0x7f0b022c
			public const int searchViewlayout = 2131427884;
			
			// aapt resource value: 0x7f0b01e3
			public const int separator = 2131427811;
			
			// aapt resource value: 0x7f0b02d7
			public const int serverAccessKeyTxt = 2131428055;
			
			// aapt resource value: 0x7f0b02c6
			public const int serverAddressTxt = 2131428038;
			
			// aapt resource value: 0x7f0b02f5
			public const int serverAddressesLogistikBtn = 2131428085;
			
			// aapt resource value: 0x7f0b02c5
			public const int serverNameTxt = 2131428037;
			
			// aapt resource value: 0x7f0b02d5
			public const int serverPortROTxt = 2131428053;
			
			// aapt resource value: 0x7f0b02d3
			public const int serverPortTxt = 2131428051;
			
			// aapt resource value: 0x7f0b02d0
			public const int serverProtocolSpinnerTxt = 2131428048;
			
			// aapt resource value: 0x7f0b02d1
			public const int serveraddressTxt = 2131428049;
			
			// aapt resource value: 0x7f0b016b
			public const int setRestartInfoChk = 2131427691;
			
			// aapt resource value: 0x7f0b02ff
			public const int settings = 2131428095;
			
			// aapt resource value: 0x7f0b02f9
			public const int settingsHome = 2131428089;
			
			// aapt resource value: 0x7f0b02df
			public const int sortByArtnrChkBox = 2131428063;
			
			// aapt resource value: 0x7f0b02e0
			public const int sortByArtnrDescendingChkBox = 2131428064;
			
			// aapt resource value: 0x7f0b02e2
			public const int sortbyLastPickedChkBox = 2131428066;
			
			// aapt resource value: 0x7f0b02e1
			public const int sortbyStockPlaceChkBox = 2131428065;
			
			// aapt resource value: 0x7f0b001c
			public const int spinner1 = 2131427356;
			
			// aapt resource value: 0x7f0b0019
			public const int spinner2 = 2131427353;
			
			// aapt resource value: 0x7f0b016a
			public const int spinnerDiscount = 2131427690;
			
			// aapt resource value: 0x7f0b01c3
			public const int spinnerMoveArtToKolli = 2131427779;
			
			// aapt resource value: 0x7f0b0258
			public const int spinnerSort = 2131427928;
			
			// aapt resource value: 0x7f0b022e
			public const int spinnersearchView = 2131427886;
			
			// aapt resource value: 0x7f0b00aa
			public const int splitArticleByQtyKolliLayout = 2131427498;
			
			// aapt resource value: 0x7f0b00b1
			public const int splitArticlesByWeight = 2131427505;
			
			// aapt resource value: 0x7f0b026d
			public const int stockPlaceTxt = 2131427949;
			
			// aapt resource value: 0x7f0b02e6
			public const int subModuleListView = 2131428070;
			
			// aapt resource value: 0x7f0b02d6
			public const int suffixServerTxt = 2131428054;
			
			// aapt resource value: 0x7f0b0173
			public const int tableLayout1 = 2131427699;
			
			// aapt resource value: 0x7f0b0188
			public const int tableLayout2 = 2131427720;
			
			// aapt resource value: 0x7f0b01c7
			public const int tableLayout4 = 2131427783;
			
			// aapt resource value: 0x7f0b017d
			public const int tableRow1 = 2131427709;
			
			// aapt resource value: 0x7f0b01d2
			public const int tableRow10 = 2131427794;
			
			// aapt resource value: 0x7f0b01d4
			public const int tableRow11 = 2131427796;
			
			// aapt resource value: 0x7f0b01d6
			public const int tableRow12 = 2131427798;
			
			// aapt resource value: 0x7f0b01d8
			public const int tableRow13 = 2131427800;
			
			// aapt resource value: 0x7f0b017f
			public const int tableRow2 = 2131427711;
			
			// aapt resource value: 0x7f0b0181
			public const int tableRow3 = 2131427713;
			
			// aapt resource value: 0x7f0b0183
			public const int tableRow4 = 2131427715;
			
			// aapt resource value: 0x7f0b0186
			public const int tableRow5 = 2131427718;
			
			// aapt resource value: 0x7f0b017a
			public const int tableRow6 = 2131427706;
			
			// aapt resource value: 0x7f0b01cd
			public const int tableRow7 = 2131427789;
			
			// aapt resource value: 0x7f0b01ce
			public const int tableRow8 = 2131427790;
			
			// aapt resource value: 0x7f0b01d0
			public const int tableRow9 = 2131427792;
			
			// aapt resource value: 0x7f0b0177
			public const int tableRowCustomerNr = 2131427703;
			
			// aapt resource value: 0x7f0b001a
			public const int tableRowDeliveryWayKolli = 2131427354;
			
			// aapt resource value: 0x7f0b0018
			public const int tableRowDispatchersKolli = 2131427352;
			
			// aapt resource value: 0x7f0b0174
			public const int tableRowOrdernr = 2131427700;
			
			// aapt resource value: 0x7f0b0028
			public const int tableRowSendingDate = 2131427368;
			
			// aapt resource value: 0x7f0b019c
			public const int telefon1Contacts = 2131427740;
			
			// aapt resource value: 0x7f0b0180
			public const int telefon1OrderContacts = 2131427712;
			
			// aapt resource value: 0x7f0b019d
			public const int telefon2Contacts = 2131427741;
			
			// aapt resource value: 0x7f0b0182
			public const int telefon2OrderContacts = 2131427714;
			
			// aapt resource value: 0x7f0b0139
			public const int tempartListView = 2131427641;
			
			// aapt resource value: 0x7f0b025a
			public const int testlistview = 2131427930;
			
			// aapt resource value: 0x7f0b0236
			public const int text = 2131427894;
			
			// aapt resource value: 0x7f0b016e
			public const int textQuantityLabel = 2131427694;
			
			// aapt resource value: 0x7f0b0321
			public const int textRow = 2131428129;
			
			// aapt resource value: 0x7f0b0128
			public const int textRowLabel = 2131427624;
			
			// aapt resource value: 0x7f0b0104
			public const int textRowText = 2131427588;
			
			// aapt resource value: 0x7f0b0129
			public const int textRowTxt = 2131427625;
			
			// aapt resource value: 0x7f0b01ee
			public const int textStatus = 2131427822;
			
			// aapt resource value: 0x7f0b00fc
			public const int textView07 = 2131427580;
			
			// aapt resource value: 0x7f0b0029
			public const int textView1 = 2131427369;
			
			// aapt resource value: 0x7f0b017b
			public const int textView10 = 2131427707;
			
			// aapt resource value: 0x7f0b01cf
			public const int textView11 = 2131427791;
			
			// aapt resource value: 0x7f0b01d1
			public const int textView12 = 2131427793;
			
			// aapt resource value: 0x7f0b01d3
			public const int textView13 = 2131427795;
			
			// aapt resource value: 0x7f0b01d5
			public const int textView14 = 2131427797;
			
			// aapt resource value: 0x7f0b01d7
			public const int textView15 = 2131427799;
			
			// aapt resource value: 0x7f0b01d9
			public const int textView16 = 2131427801;
			
			// aapt resource value: 0x7f0b0184
			public const int textView19 = 2131427716;
			
			// aapt resource value: 0x7f0b0005
			public const int textView2 = 2131427333;
			
			// aapt resource value: 0x7f0b0050
			public const int textView20 = 2131427408;
			
			// aapt resource value: 0x7f0b0013
			public const int textView3 = 2131427347;
			
			// aapt resource value: 0x7f0b002f
			public const int textView4 = 2131427375;
			
			// aapt resource value: 0x7f0b0081
			public const int textView5 = 2131427457;
			
			// aapt resource value: 0x7f0b007e
			public const int textView6 = 2131427454;
			
			// aapt resource value: 0x7f0b0099
			public const int textView7 = 2131427481;
			
			// aapt resource value: 0x7f0b0103
			public const int textView8 = 2131427587;
			
			// aapt resource value: 0x7f0b01cc
			public const int textView9 = 2131427788;
			
			// aapt resource value: 0x7f0b0123
			public const int textViewArtNr = 2131427619;
			
			// aapt resource value: 0x7f0b027b
			public const int textViewBatchLabel = 2131427963;
			
			// aapt resource value: 0x7f0b0114
			public const int textViewOrderNrLabel = 2131427604;
			
			// aapt resource value: 0x7f0b0275
			public const int textViewOrderedLabel = 2131427957;
			
			// aapt resource value: 0x7f0b0278
			public const int textViewSerialLabel = 2131427960;
			
			// aapt resource value: 0x7f0b0163
			public const int textViewpriceLabel = 2131427683;
			
			// aapt resource value: 0x7f0b02cb
			public const int textview1 = 2131428043;
			
			// aapt resource value: 0x7f0b02f2
			public const int timeoutCheckBox = 2131428082;
			
			// aapt resource value: 0x7f0b02f1
			public const int timeoutEditText = 2131428081;
			
			// aapt resource value: 0x7f0b029d
			public const int titleDialogPurchaseDetails = 2131427997;
			
			// aapt resource value: 0x7f0b011b
			public const int totalOrderLinesCurrencyTxt = 2131427611;
			
			// aapt resource value: 0x7f0b0119
			public const int totalOrderLinesLabelTxt = 2131427609;
			
			// aapt resource value: 0x7f0b026a
			public const int txtOrdNo = 2131427946;
			
			// aapt resource value: 0x7f0b028f
			public const int txtPlockat = 2131427983;
			
			// aapt resource value: 0x7f0b02e7
			public const int txtQuantity = 2131428071;
			
			// aapt resource value: 0x7f0b0171
			public const int updateCustomerToGalbemexChk = 2131427697;
			
			// aapt resource value: 0x7f0b0076
			public const int view = 2131427446;
			
			// aapt resource value: 0x7f0b01b8
			public const int view1 = 2131427768;
			
			// aapt resource value: 0x7f0b0259
			public const int view2 = 2131427929;
			
			// aapt resource value: 0x7f0b023a
			public const int viewLine = 2131427898;
			
			// aapt resource value: 0x7f0b0112
			public const int viewLineBeforeOrder = 2131427602;
			
			// aapt resource value: 0x7f0b0088
			public const int viewpager = 2131427464;
			
			// aapt resource value: 0x7f0b01eb
			public const int yourOrdernrTxt = 2131427819;
			
			// aapt resource value: 0x7f0b01ed
			public const int yourReferenceTxt = 2131427821;
			
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int About = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int AccesKey = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int AddKolli = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int AddQtyOOrderEntry_Clicked = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int ArticleInfoChanges = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int ArticleInformation = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int ArticleStockPlaceChange = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int ButtonStyle = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int ButtonStyle1 = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int custom_spinner2_item = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int custom_spinner2_text = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int DeliveryEmailSettings = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int DeliveryIn = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int DeliveryOut = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int DeliverySignature_OrderDetails = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int DeliverySignatureRow_Layout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int DialogSpinner = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int FavoriteButtonClick = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int fragment_sample = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int HistoryLayout = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int HomeBtn_Action = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int InventoryLayout = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int InventoryModes = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int InventoryProduct = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int KolliArticlarsSOptionsDialog = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int kollidialog = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int kolliDialog_HowToCreate = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int kollidialogOptions = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int KolliLayout = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int LoadingLayout = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int Login = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int Main1 = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int MainTest = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int ManInOutSettings = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int my_custom_spinner_item = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int my_custom_spinner_text = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int OOProductRowList = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int OOProductRowListSorting = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int OOrderEntryLandscape = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int OOrderEntryPortrait = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int OOrderEntryRowLayoutWithButtons = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int OrderDetails = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int OrderEmailPrintDialog = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int OrderEntryArticleInformation = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int OrderEntryContacts = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int OrderEntryCreateCustomer = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int OrderEntryGetOrderList_RowLayout = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int OrderEntryGridCellGroups = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int OrderEntryGroupedLayout = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int OrderEntryKolli = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int OrderEntryKolli_WithHead = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int OrderEntryMainView = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int OrderEntryOrder = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int OrderEntryOrderHeadInfoLayout = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int OrderEntryOrderLineDetails = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int OrderEntryOrderLineItem = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int OrderEntryOrderLineItemEdit = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int OrderEntryPrinting = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int OrderEntrySaveArticleWithFavoriteDialog = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int OrderEntrySavedOrdersList = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int OrderEntrySavedOrdersListRow = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int OrderEntrySearchArticle = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int OrderEntrySearchArticleItem = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int OrderEntrySearchCustomer = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int OrderEntrySearchOrderListLayout = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int OrderEntrySettings = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int OrderEntrySortArticles = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int OrderEntryTextRowDialog1 = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int OrderEntryTextRowsDialog = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int OrderListLayout = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int OrdersList = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int PicklistSettings = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int PrinterSettings = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int ProdDetails = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int ProductDetailsSubModule = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int ProductLayoutGridView = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int ProductLayoutGridViewWithKolliMarks = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int ProductListLayoutTest = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int ProductPickingMain = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int ProductsListLayout = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int PurchaseDetails = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int PurchaseItemsListLayout = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int PurchaseLayout = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int PurchaseListLayout = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int PurchaseProduct = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int PurchasesMainView = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int RemoveQtyOOrderEntry_Clicked = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int row_null = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int ScannerLayout = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int scrollViewHorizontal = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int SearchOrScanLayout = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int SelectCheckBoxItemClick = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int ServerRowLayout = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int ServerSettings = 2130903133;
			
			// aapt resource value: 0x7f03005e
			public const int Settings = 2130903134;
			
			// aapt resource value: 0x7f03005f
			public const int SettingsBtn_Action = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int ShapedGridViewClicked = 2130903136;
			
			// aapt resource value: 0x7f030061
			public const int ShapedGridViewQuantity = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int ShapeGridView = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int Signature = 2130903139;
			
			// aapt resource value: 0x7f030064
			public const int SortArticleRowLayout = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int SortingSettingsPicklist = 2130903141;
			
			// aapt resource value: 0x7f030066
			public const int subModuleListView = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int subModuleRowLayout = 2130903143;
			
			// aapt resource value: 0x7f030068
			public const int TestingSplitLayout = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int GalbemexSettings = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int zxingscanneractivitylayout = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int zxingscannerfragmentlayout = 2130903147;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f0a0000
			public const int homemenu = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int HomeMenuWithSearch = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int kolliMenu = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int kolliMenuWithHead = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int mainmenu = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int mainmenu_picklist = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int menu_Inventory = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int menuArticleInfo = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int menuChangeBarcode = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int menuSorting = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int menuWithDeleteHistory = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int menuWithSorting = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int OrderEntryFavoritesMenu = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int OrderEntryLoadOrderMenu = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int OrderEntryOrderActionMenu = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int OrderEntryOrderLineContextMenu = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int OrderEntryOrderLineContextMenuMultipleSelection = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int OrderEntrySearchArticleActionMenu = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int orderListMenu = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int saveMenu = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int searchMenu = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int ServerHostMenu = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int settingsmenu = 2131361814;
			
			static Menu() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class Raw {
			
			// aapt resource value: 0x7f040000
			public const int scan_complete = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int scan_disabled = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int scan_failed = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int scan_start = 2130968579;
			
			static Raw() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f050001
			public const int ApplicationName = 2131034113;
			
			// aapt resource value: 0x7f050004
			public const int Batchnr = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int Bestbefore = 2131034117;
			
			// aapt resource value: 0x7f050013
			public const int BluetoothPrinter = 2131034131;
			
			// aapt resource value: 0x7f050018
			public const int CreateEmptyPurchase = 2131034136;
			
			// aapt resource value: 0x7f05000b
			public const int DeliveryNote = 2131034123;
			
			// aapt resource value: 0x7f05001c
			public const int GroupedOrderLocally = 2131034140;
			
			// aapt resource value: 0x7f05001b
			public const int GroupedOrderNewOrder = 2131034139;
			
			// aapt resource value: 0x7f05001d
			public const int GroupedOrderGalbemex = 2131034141;
			
			// aapt resource value: 0x7f050000
			public const int Hello = 2131034112;
			
			// aapt resource value: 0x7f050017
			public const int NoOrdersToPick = 2131034135;
			
			// aapt resource value: 0x7f05001a
			public const int OrderEntrySearchCustomerToastPerformSearchError = 2131034138;
			
			// aapt resource value: 0x7f05000e
			public const int OrderIsDelivered = 2131034126;
			
			// aapt resource value: 0x7f050016
			public const int OrdersToPick = 2131034134;
			
			// aapt resource value: 0x7f050008
			public const int Overview = 2131034120;
			
			// aapt resource value: 0x7f050019
			public const int PickAllRows = 2131034137;
			
			// aapt resource value: 0x7f050006
			public const int PickArticle = 2131034118;
			
			// aapt resource value: 0x7f050012
			public const int PrintDeliveryNote = 2131034130;
			
			// aapt resource value: 0x7f050010
			public const int PrintDeliveryNoteOk = 2131034128;
			
			// aapt resource value: 0x7f05000a
			public const int PurchaseMainSupplier = 2131034122;
			
			// aapt resource value: 0x7f050009
			public const int PurhaseNew = 2131034121;
			
			// aapt resource value: 0x7f050002
			public const int SaveOrder = 2131034114;
			
			// aapt resource value: 0x7f05000d
			public const int SaveSignatureNotOK = 2131034125;
			
			// aapt resource value: 0x7f05000c
			public const int SaveSignatureOK = 2131034124;
			
			// aapt resource value: 0x7f05001e
			public const int SearchSupplierPerformSearchError = 2131034142;
			
			// aapt resource value: 0x7f05000f
			public const int SendEmailOk = 2131034127;
			
			// aapt resource value: 0x7f050003
			public const int Serialnr = 2131034115;
			
			// aapt resource value: 0x7f050014
			public const int ServerPrinter = 2131034132;
			
			// aapt resource value: 0x7f050007
			public const int SetBatch = 2131034119;
			
			// aapt resource value: 0x7f050015
			public const int SignatureIsNotSaved = 2131034133;
			
			// aapt resource value: 0x7f050011
			public const int TryToSendEmail = 2131034129;
			
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f090003
			public const int ApplicationTheme = 2131296259;
			
			// aapt resource value: 0x7f090002
			public const int MyActionBar = 2131296258;
			
			// aapt resource value: 0x7f090001
			public const int MyTheme = 2131296257;
			
			// aapt resource value: 0x7f090000
			public const int button_text = 2131296256;
			
			static Style() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
