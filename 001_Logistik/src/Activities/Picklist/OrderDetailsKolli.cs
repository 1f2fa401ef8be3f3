/*
 * Runs the parcel-packing screen for picked orders. The orders arrive as JSON in the intent,
 * parcels are loaded from SQLite or started empty, and each parcel is drawn as a column: a scroll
 * of article buttons above a parcel button. Dialogs let the user create, edit, merge, split and
 * delete parcels and move articles between them. Each change works on the view tree, and removing
 * a parcel column makes ResetButtons rebuild listOfKolli and listOfArticleBtns and renumber the
 * parcels 1..n in column order. A header form edits one parcel's packaging data, which is kept in
 * that button's kolliHead. Saving copies heads and article rows into Globals.Instance.Kolli,
 * reports each order through ApplicationController.ReportPicklist, deletes the local data of
 * reported orders and releases the others on failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Logistik;
using Logistik.Activities;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Models.Button;
using Logistik.WS;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Logistik.Activities.Picklist
{
    /// <summary>
    /// Screen size and orientation changes are declared as handled by the activity, so rotating the
    /// device keeps the parcel columns and the lists that mirror them instead of recreating the
    /// activity and running OnCreate again.
    /// </summary>
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, ConfigurationChanges = (ConfigChanges.ScreenSize | ConfigChanges.Orientation))]
    public class OrderDetailsKolli : Activity
    {
        #region private
        /// <summary>
        /// Header form fields. SaveKolliHeadFromView copies their text into a parcel's kolliHead,
        /// and PopulateKolli_HeadInfo_FromKolliBtn fills them back from it.
        /// </summary>
        private EditText packageQty;
        private EditText bWeight;
        private EditText bVolume;
        private EditText nWeight;
        private EditText nVolume;
        private EditText flakmeter;
        private EditText lenght;
        private EditText width;
        private EditText height;
        private EditText packageIdentity;
        private EditText batchNr;
        private EditText bestBefore;
        private EditText sendingDate;

        /// <summary>
        /// packageType lists array_spinnerPackages, which starts with an empty entry. dispatchers
        /// and wayOfDelivery list names in server-settings order, so a spinner position equals an
        /// index into Dispatchers or WayOfDeliveryItems.
        /// </summary>
        private Spinner packageType;
        private Spinner dispatchers;
        private Spinner wayOfDelivery;
        /// <summary>
        /// Orders being packed, deserialized from the "orders" intent extra. The dispatcher and
        /// way-of-delivery handlers use only the first entry's OrderNo.
        /// </summary>
        private List<OrderModel> myorders;
        private DateTime _date;

        /// <summary>
        /// Table rows that ShowOrHide_UIControllers_FromSettings shows or hides from the server
        /// settings.
        /// </summary>
        TableRow sendingDateRowLayout;
        TableRow deliveryWayRowLayout;
        TableRow dispatcherRowLayout;

        KolliButton button;
        /// <summary>
        /// True while the header form is open. A tap on a parcel button then switches the form to
        /// that parcel instead of opening the options dialog.
        /// </summary>
        bool KolliHeadVisible;

        /// <summary>
        /// Scratch fields overwritten by GetKolliButton, GetKolliButtonFromKolliModel and
        /// GetArticleBtn. SetKolliWithChildrenLayoutInParent reads newbtn, so the parcel button
        /// must be built before its column is attached.
        /// </summary>
        private KolliButton newbtn;
        private ArticleButton articleBtn;
        /// <summary>
        /// These mirror the view tree: one KolliButton per parcel column and one ArticleButton per
        /// article shown. ResetButtons rebuilds both from the views after a column is removed.
        /// Totals, merges, saving and remaining quantities are all computed from these lists.
        /// </summary>
        private List<KolliButton> listOfKolli;
        private List<ArticleButton> listOfArticleBtns;

        private LinearLayout layout;
        private LinearLayout horizontalLayout;
        private LinearLayout linearLayoutchooseKolli;
        private LinearLayout linearlayoutMoveArtToKolli;
        private LinearLayout linearlayoutTotalKolli;


        private RelativeLayout kolliHeadLayout;

        private HorizontalScrollView horizontalScrollViewMain;

        /// <summary>
        /// Number of the last parcel column. ResetButtons keeps numbers contiguous from 1, so new
        /// parcels take count + 1, and several methods reset this from listOfKolli.Count before
        /// adding.
        /// </summary>
        private int kolliIndex;
        /// <summary>
        /// Column width in pixels: 210 dp when the screen diagonal is over 6.5 inches, 150 dp
        /// otherwise.
        /// </summary>
        private int kolliwidth;
        /// <summary>
        /// Display density in pixels per dp, not a padding. Every dp size here is converted as
        /// (int)(dp * padding + 0.5f).
        /// </summary>
        float padding;

        private float YInches;
        private float XInches;
        private int padding10;
        private int padding5;
        /// <summary>
        /// Physical screen diagonal in inches, set by GetPaddingForScreen. Column, scroll and
        /// article button heights are chosen by comparing it with 4 and 6.5.
        /// </summary>
        private double diagonalInches;

        /// <summary>
        /// Set true when a scroll to the right end is requested, and back to null when the header
        /// is shown or hidden.
        /// </summary>
        private bool? scrollToEnd = null;

        /// <summary>
        /// Merge-selection mode. While it is true, a tap on a parcel or article button appends that
        /// parcel's number and a comma to chooseKolliBtnTxt instead of opening the options dialog.
        /// </summary>
        bool markKolli;

        /// <summary>
        /// selectedLines holds rows checked in the add dialog or built by the merge and move
        /// actions. AddArticlesToKolliLayoutByKolliNr and CreateNewKolliFromSelectedOrderLines turn
        /// each row into an article button.
        /// </summary>
        List<KolliRowModel> linesThatCanBeSelected;
        List<KolliRowModel> selectedLines;

        private TextView totalKolliTxt;
        private TextView arInfoMoveToKolliTxt;
        private TextView kolliHeadTextHeader;
        private TextView kolliHeadKolliNrTxt;
        private TextView totalNotPickedArticles;

        private EditText chooseKolliBtnTxt;

        private Button MergeKolliBtnOk;
        private Button MergeKOlliBtnsCancel;
        private Button moveartOkBtn;
        private Button moveartCancelBtn;
        private Button kolliHeadBtn;
        private Button cancelKolliHeadBtn;

        private Spinner spinnerMoveArtToKolli;

        /// <summary>
        /// Tells HandleDateSet which field the shared date picker is filling. The click handler
        /// sets it just before opening the picker.
        /// </summary>
        bool bestforeActive;
        bool SendingDateActivi;

        /// <summary>
        /// Entries for packageType: an empty entry followed by each package text, so entry i + 1 is
        /// package i.
        /// </summary>
        List<string> array_spinnerPackages;

        private IMenuItem showHeadMenuItem;

        /// <summary>
        /// Shared by the leave-confirmation, add-parcel, options and split dialogs. Each opener
        /// replaces it, so a handler dismisses whichever of these dialogs was opened last.
        /// </summary>
        Android.App.Dialog myDialog;

        /// <summary>
        /// Views inside the add-parcel dialog, looked up again each time AddKolliDialogInitialize
        /// builds it.
        /// </summary>
        private Spinner spinner;
        private TextView kollinrTxt;
        private TextView artnrTxt;
        private TextView artNameTxt;
        private TextView artQtyOrdered;

        private Button btn1;
        private EditText addkolliartQty;
        /// <summary>
        /// Copy of the row most recently checked in the add dialog. The quantity field writes into
        /// the matching entry of selectedLines.
        /// </summary>
        private KolliRowModel lastItemSelected;
        /// <summary>
        /// Colour shown on the add dialog's preview button.
        /// </summary>
        private Color currentColor;
        /// <summary>
        /// Article chosen for moving; it is cleared when the move bar closes.
        /// </summary>
        private ArticleButton articleToMove;

        private ProgressDialog progressDialog;
        #endregion

        /// <summary>
        /// Builds the screen in an order the later steps depend on. Views and handlers come first,
        /// then screen metrics, which every column size needs. Next come the spinners and their
        /// defaults; array_spinnerPackages must exist before a default package is selected. Last,
        /// the global parcel list is emptied, reloaded and drawn.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.SetContentView(Resource.Layout.KolliActivity);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            listOfKolli = new List<KolliButton>();
            listOfArticleBtns = new List<ArticleButton>();

            myorders = new List<OrderModel>();

            // The extra holds the orders as a JSON array of OrderModel.
            var myOrdersParsed = Intent.GetStringExtra("orders");

            myorders = JsonConvert.DeserializeObject<List<OrderModel>>(myOrdersParsed);

            horizontalScrollViewMain = FindViewById<HorizontalScrollView>(Resource.Id.horizontalScrollView1);

            layout = FindViewById<LinearLayout>(Resource.Id.linear_layout);
            linearLayoutchooseKolli = FindViewById<LinearLayout>(Resource.Id.linearLayoutchooseKolli);

            kolliHeadLayout = FindViewById<RelativeLayout>(Resource.Id.kolliHeadLayout);
            linearlayoutMoveArtToKolli = FindViewById<LinearLayout>(Resource.Id.linearlayoutMoveArtToKolli);
            spinnerMoveArtToKolli = FindViewById<Spinner>(Resource.Id.spinnerMoveArtToKolli);

            moveartOkBtn = FindViewById<Button>(Resource.Id.moveartOkBtn);
            moveartCancelBtn = FindViewById<Button>(Resource.Id.moveartCancelBtn);
            arInfoMoveToKolliTxt = FindViewById<TextView>(Resource.Id.arInfoMoveToKolliTxt);

            linearlayoutTotalKolli = FindViewById<LinearLayout>(Resource.Id.linearlayoutTotalKolli);
            totalKolliTxt = FindViewById<TextView>(Resource.Id.totalkolliLayout);
            totalNotPickedArticles = FindViewById<TextView>(Resource.Id.totalKollinotpickedarticles);

            MergeKolliBtnOk = FindViewById<Button>(Resource.Id.MergeKolliBtnOk);
            MergeKOlliBtnsCancel = FindViewById<Button>(Resource.Id.MergeKolliBtnCancel);
            chooseKolliBtnTxt = FindViewById<EditText>(Resource.Id.chooseKolliBtnTxt);
            horizontalLayout = FindViewById<LinearLayout>(Resource.Id.linearLayoutKolli);
            // Removing a parcel column from this layout is what makes ResetButtons renumber the
            // parcels.
            horizontalLayout.ChildViewRemoved += HorizontalLayout_ChildViewRemoved;

            packageQty = FindViewById<EditText>(Resource.Id.packageQty);
            packageType = FindViewById<Spinner>(Resource.Id.packageType);
            dispatchers = FindViewById<Spinner>(Resource.Id.dispatchers);
            wayOfDelivery = FindViewById<Spinner>(Resource.Id.wayOfDelivery);
            bWeight = FindViewById<EditText>(Resource.Id.bWeight);
            bVolume = FindViewById<EditText>(Resource.Id.bVolume);
            nWeight = FindViewById<EditText>(Resource.Id.nWeight);
            nVolume = FindViewById<EditText>(Resource.Id.nVolume);
            packageIdentity = FindViewById<EditText>(Resource.Id.packageIdentity);
            batchNr = FindViewById<EditText>(Resource.Id.batchNr);
            bestBefore = FindViewById<EditText>(Resource.Id.bestBefore);
            flakmeter = FindViewById<EditText>(Resource.Id.flakmeter);
            lenght = FindViewById<EditText>(Resource.Id.lenght);
            width = FindViewById<EditText>(Resource.Id.width);
            height = FindViewById<EditText>(Resource.Id.height);
            sendingDate = FindViewById<EditText>(Resource.Id.SendingDate);

            sendingDateRowLayout = FindViewById<TableRow>(Resource.Id.sendingDateRowLayout);
            deliveryWayRowLayout = FindViewById<TableRow>(Resource.Id.deliveryWayRowLayout);
            dispatcherRowLayout = FindViewById<TableRow>(Resource.Id.dispatcherRowLayout);

            kolliHeadTextHeader = FindViewById<TextView>(Resource.Id.kolliHeadTextHeader);
            kolliHeadKolliNrTxt = FindViewById<TextView>(Resource.Id.kolliHeadKolliNrTxt);
            kolliHeadBtn = FindViewById<Button>(Resource.Id.kolliHeadBtn);
            sendingDate.Click += SendingDate_Click;
            bestBefore.Click += BestBefore_Click;
            cancelKolliHeadBtn = FindViewById<Button>(Resource.Id.cancelKolliHeadBtn);

            MergeKolliBtnOk.Click += MergeKolliBtn;
            MergeKOlliBtnsCancel.Click += MergeKolliBtnCancel;
            moveartOkBtn.Click += MoveartOkBtn_Click;
            moveartCancelBtn.Click += MoveartCancelBtn_Click;

            cancelKolliHeadBtn.Click += CancelKolliHeadBtn_Click;

            dispatchers.ItemSelected += ChangeDispachers_ItemSelected;
            wayOfDelivery.ItemSelected += WayOfDelivery_ItemSelected;

            // At start only the totals bar is visible. The merge, move and header panels open on
            // demand.
            linearLayoutchooseKolli.Visibility = ViewStates.Gone;
            linearlayoutMoveArtToKolli.Visibility = ViewStates.Gone;
            kolliHeadLayout.Visibility = ViewStates.Gone;
            linearlayoutTotalKolli.Visibility = ViewStates.Visible;

            GetPaddingForScreen();
            PopulateDefaultKolliValues();
            ShowOrHide_UIControllers_FromSettings();
            // Both global lists are emptied so parcels from an earlier visit are not reused.
            // GetKolliFromDB fills Kolli again before CreateKolliWithArticlesInScroll draws it.
            Globals.Instance.KolliRowsPreview = new List<KolliRowModel>();
            Globals.Instance.Kolli = new List<KolliModel>();
            GetKolliFromDB();
            CreateKolliWithArticlesInScroll();
        }

        private void BestBefore_Click(object sender, EventArgs e)
        {
            // Routes the date chosen in the shared picker to the best-before field.
            bestforeActive = true;
            // Dialog id 0 is the date picker built by OnCreateDialog. The managed-dialog mechanism
            // creates it once and shows the same instance on later calls.
            ShowDialog(0);
        }
        private void SendingDate_Click(object sender, EventArgs e)
        {
            // Routes the date chosen in the shared picker to the sending-date field.
            SendingDateActivi = true;
            ShowDialog(0);
        }

        protected override Android.App.Dialog OnCreateDialog(int id)
        {
            // DatePickerDialog months run from 0 to 11, hence Month - 1. The picker opens on
            // today's date.
            return new DatePickerDialog(this, HandleDateSet, DateTime.Now.Year, DateTime.Now.Month - 1, DateTime.Now.Day);
        }
        private void HandleDateSet(object sender, Android.App.DatePickerDialog.DateSetEventArgs e)
        {
            // The chosen date is written as yyyy-MM-dd, the format SaveKolliHeadFromView parses
            // back for the sending date.
            var _date = e.Date;
            // If both flags are set, best-before wins. Each flag is cleared once it has been used.
            if (bestforeActive)
            {
                bestforeActive = false;
                bestBefore.Text = _date.ToString("yyyy-MM-dd");
                return;
            }
            if (SendingDateActivi)
            {
                sendingDate.Text = _date.ToString("yyyy-MM-dd");
                SendingDateActivi = false;
            }
        }
        protected override void OnResume()
        {
            base.OnResume();
        }
        /// <summary>
        /// The packages spinner must be filled before PopulateDefaultKolli, which looks up the
        /// default package in array_spinnerPackages.
        /// </summary>
        private void PopulateDefaultKolliValues()
        {
            PopulatePackagesSpinner();
            PopulateDispatcherSpinner();
            PopulateWayOfDeliverySpinner();
            PopulateDefaultKolli();

        }

        /// <summary>
        /// Fills the way-of-delivery spinner with names. It selects the entry whose code matches
        /// the first order's WayOfDelivery, ignoring case, or entry 0 when nothing matches.
        /// </summary>
        private void PopulateWayOfDeliverySpinner()
        {
            try
            {
                var list = new List<string>();

                if (Globals.Instance.ServerGeneralSettings.WayOfDeliveryItems != null)
                {
                    var linelist = new List<string>();
                    var adapterlist = Globals.Instance.ServerGeneralSettings.WayOfDeliveryItems.Select(x => x.Name).ToList();
                    if (adapterlist != null)
                    {
                        linelist = adapterlist;
                    }
                    var adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, linelist.ToArray());

                    adapter.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
                    this.wayOfDelivery.Adapter = adapter;
                    // set default the picked picklist
                    var match = Globals.Instance.ServerGeneralSettings.WayOfDeliveryItems.Where(w => w.Code.ToUpper() == myorders.Select(x => x.WayOfDelivery.ToUpper()).FirstOrDefault()).FirstOrDefault();

                    // The adapter was built from the same list in the same order, so the list
                    // index is the spinner position. Setting the selection can raise
                    // WayOfDelivery_ItemSelected, which sends that way of delivery for the first
                    // order.
                    var index = Globals.Instance.ServerGeneralSettings.WayOfDeliveryItems.IndexOf(match);
                    if (-1 == index)
                    {
                        index = 0;
                    }
                    wayOfDelivery.SetSelection(index);
                }
                else
                {
                    RunOnUiThread(() => {
                        Toast.MakeText(this, "Fick ingen leveranssätt från tjänsten", ToastLength.Short).Show();
                    });
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() => {
                    Toast.MakeText(this, string.Format("Leveranssätt spinner fel:{0}", ex.Message), ToastLength.Short).Show();
                });
            }

        }
        /// <summary>
        /// Fills the header form with the server's default parcel values, today's date as sending
        /// date and an empty package identity and batch. It then selects the default package type
        /// in the spinner.
        /// </summary>
        private void PopulateDefaultKolli()
        {
            try
            {
                #region set default settings for Packages

                var kolliSettings = Globals.Instance.ServerGeneralSettings.TKolliSettings;

                packageQty.Text = kolliSettings.quantity;
                bWeight.Text = kolliSettings.grossweight;
                bVolume.Text = kolliSettings.grossvolume;
                nWeight.Text = kolliSettings.netweight;
                nVolume.Text = kolliSettings.netvolume;
                lenght.Text = kolliSettings.default_length;
                width.Text = kolliSettings.default_width;
                height.Text = kolliSettings.default_height;
                packageIdentity.Text = string.Empty;
                batchNr.Text = string.Empty;
                flakmeter.Text = kolliSettings.m2;
                sendingDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");

                #endregion

                var package = kolliSettings.packagecode;
                if (Globals.Instance.ServerGeneralSettings.PackagesGalbemex != null)
                {
                    // The default package code is matched against package codes, ignoring case and
                    // treating null as empty. That package's text is then looked up in
                    // array_spinnerPackages, because the spinner shows texts after an empty first
                    // entry. Example: packages [A, B] give entries ['', A, B], so default B
                    // selects index 2.
                    var match = Globals.Instance.ServerGeneralSettings.PackagesGalbemex
                        .Where(x => (x.code ?? string.Empty).ToUpper() == (package ?? string.Empty).ToUpper()).FirstOrDefault();

                    var matchFromArrayList = array_spinnerPackages.Where(x => (x ?? string.Empty).ToUpper() == match.text.ToUpper()).FirstOrDefault();


                    int index = array_spinnerPackages.IndexOf(matchFromArrayList);
                    packageType.SetSelection(index, true);
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Fick ingen förpakningstyper från tjänsten", ToastLength.Short).Show();
                    });
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, string.Format("Standard kolliinformation fel {0}", ex.Message), ToastLength.Short).Show();
                });

            }

        }

        /// <summary>
        /// Builds array_spinnerPackages and the packageType adapter. The adapter is set even when
        /// the server sent no packages, and then holds only the empty entry.
        /// </summary>
        private void PopulatePackagesSpinner()
        {
            try
            {
                #region Packages        
                // The leading empty entry lets a parcel have no package type, and shifts every
                // spinner index by one compared with PackagesGalbemex.
                array_spinnerPackages = new List<string> { string.Empty };

                if (Globals.Instance.ServerGeneralSettings.PackagesGalbemex != null)
                {
                    var adapterlist = Globals.Instance.ServerGeneralSettings.PackagesGalbemex.Select(x => x.text).ToList();

                    if (adapterlist != null)
                    {
                        array_spinnerPackages.AddRange(adapterlist);
                    }
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Fick ingen förpakningstyper från tjänsten", ToastLength.Short).Show();
                    });
                }

                var adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, array_spinnerPackages.ToArray());
                adapter.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
                this.packageType.Adapter = adapter;

                #endregion
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, string.Format("Förpackningstyper fel:{0}", ex.Message), ToastLength.Short).Show();
                });
            }
        }

        /// <summary>
        /// Fills the dispatcher spinner with names and selects the one whose code matches the first
        /// order's Dispatcher, ignoring case, or entry 0 when nothing matches.
        /// </summary>
        private void PopulateDispatcherSpinner()
        {
            try
            {

                var list = new List<string>();


                if (Globals.Instance.ServerGeneralSettings.Dispatchers != null)
                {

                    var linelist = new List<string>();
                    var adapterlist = Globals.Instance.ServerGeneralSettings.Dispatchers.Select(x => x.name).ToList();

                    if (adapterlist != null)
                    {
                        linelist = adapterlist;
                    }

                    var adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, linelist.ToArray());

                    adapter.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
                    this.dispatchers.Adapter = adapter;
                    var match = Globals.Instance.ServerGeneralSettings.Dispatchers.
                        Where(w => (w.code ?? string.Empty).ToUpper() == myorders.Select(x => x.Dispatcher.ToUpper()).FirstOrDefault())
                        .FirstOrDefault();
                    // Same position mapping as the way-of-delivery spinner. Setting the selection
                    // can raise ChangeDispachers_ItemSelected, which sends the dispatcher to the
                    // server.
                    var index = Globals.Instance.ServerGeneralSettings.Dispatchers.IndexOf(match);
                    if (-1 == index)
                    {
                        index = 0;
                    }
                    dispatchers.SetSelection(index);
                }

                else
                {
                    RunOnUiThread(() => {
                        Toast.MakeText(this, "Fick ingen speditörs lista från tjänsten", ToastLength.Short).Show();
                    });
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, string.Format("Speditörer fel: {0}", ex.Message), ToastLength.Short).Show();
                });
            }
        }

        /// <summary>
        /// Each of the three rows is visible only when its setting is Always; any other mode hides
        /// it. Without ServerSettings the rows keep the visibility the layout gives them.
        /// </summary>
        private void ShowOrHide_UIControllers_FromSettings()
        {
            #region populate settings
            if (Globals.Instance.ServerGeneralSettings.ServerSettings != null)
            {
                if (Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DisplayShipDateMode == TOrderDisplayShipDateModes.Always)
                {
                    sendingDateRowLayout.Visibility = ViewStates.Visible;
                }
                else
                {
                    sendingDateRowLayout.Visibility = ViewStates.Gone;
                }

                if (Globals.Instance.ServerGeneralSettings.ServerSettings.kollidefaultvalues.ShowChangeDispatcher == TShowChangeDispatcherModes.Always)
                {
                    dispatcherRowLayout.Visibility = ViewStates.Visible;
                }
                else
                {
                    dispatcherRowLayout.Visibility = ViewStates.Gone;
                }

                if (Globals.Instance.ServerGeneralSettings.ServerSettings.kollidefaultvalues.ShowChangeWayOfDelivery == TShowChangeWayOfDeliveryModes.Always)
                {
                    deliveryWayRowLayout.Visibility = ViewStates.Visible;
                }
                else
                {
                    deliveryWayRowLayout.Visibility = ViewStates.Gone;
                }
            }
            #endregion
        }

        /// <summary>
        /// In WriteToKolliRows mode, rebuilds parcels from the order sub-modules stored in SQLite
        /// for every order row, one parcel per distinct SSCC. Any other mode starts with one empty
        /// parcel. Errors are only logged, and parcels added before the error stay.
        /// </summary>
        private void GetKolliFromDB()
        {
            try
            {
                if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.WriteToKolliRows)
                {
                    // OnCreate empties Kolli just before calling this, so on that path this early
                    // return does not fire.
                    if (Globals.Instance.Kolli != null && Globals.Instance.Kolli.Any())
                    {
                        return;
                    }

                    if (myorders != null && myorders.Any())
                    {
                        var ordersSubModules = new List<OrderSubModule>();
                        foreach (var order in myorders)
                        {
                            foreach (var orderrow in order.OrderRows)
                            {
                                ordersSubModules.AddRange(SQLiteController.GetOrderSubModule(orderrow.OrderNo, orderrow.OrderLineNo.ToString()));
                            }
                        }

                        if (ordersSubModules != null && ordersSubModules.Count > 0)
                        {
                            OrderHelper.PopulateFromSettings(ordersSubModules);

                            // Rows that share an SSCC form one parcel. Batch, best-before, serial
                            // and order number come from the group's first row. Example: rows with
                            // SSCC A, A, B give two parcels, the first holding two rows. Rows with
                            // a null SSCC form one group of their own.
                            var groupSSCC = from t in ordersSubModules
                                            group t by t.SSCC into grp

                                            select new
                                            {
                                                grp.Key,
                                                BatchNr = grp.FirstOrDefault().BatchNumber,
                                                Bestbefore = grp.FirstOrDefault().BestBefore,
                                                Serial = grp.FirstOrDefault().SerialNumber,
                                                OrderNo = grp.FirstOrDefault().Ordernr,
                                                ArticlesInKOlli = grp
                                            };
                            foreach (var item in groupSSCC.ToList())
                            {
                                Globals.Instance.Kolli.Add(new KolliModel
                                {
                                    PackageIdentity = item.Key,
                                    BatchNumber = item.BatchNr,
                                    BestBefore = item.Bestbefore,
                                    OrderNo = item.OrderNo,
                                    SerialNumber = item.Serial,
                                    KolliRows = GetKolliContentFromGrouped(item.ArticlesInKOlli)
                                });
                            }
                        }
                    }
                }

                else
                {
                    Globals.Instance.Kolli = new List<KolliModel> { new KolliModel() };
                }
            }
            catch (Exception ex)
            {
                Log.Error("GetKolliFromDB", ex.Message);
            }
        }
        /// <summary>
        /// Maps one SSCC group to parcel rows. Order and line numbers are strings converted with
        /// Convert.ToInt32. Because the catch sits outside the loop, a failed conversion returns
        /// the rows converted before it and drops the rest.
        /// </summary>
        private List<KolliRowModel> GetKolliContentFromGrouped(IGrouping<string, OrderSubModule> articlesInKOlli)
        {
            List<KolliRowModel> result = new List<KolliRowModel>();
            try
            {
                foreach (var item in articlesInKOlli)
                {

                    result.Add(new KolliRowModel
                    {
                        OrderNo = System.Convert.ToInt32(item.Ordernr),
                        GalbemexRowNumber = System.Convert.ToInt32(item.OrderLineNr),
                        Articlenr = item.ArtNr,
                        Articlename = item.ArtName,
                        Batchnr = item.BatchNumber,
                        DueDate = item.BestBefore,
                        Quantity = item.PickedItems,
                        Serial = item.SerialNumber
                    });
                }

            }
            catch (Exception ex)
            {
                Log.Error("GetKolliContent", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Asks for confirmation before leaving. Leaving releases every order not yet finished, one
        /// after another, waiting for each release call to return, and then finishes the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                myDialog = new Android.App.Dialog(this);
                var builder = new Android.App.AlertDialog.Builder(this);
                builder.SetTitle("Info");
                builder.SetMessage("Vill du lämna kolli aktiviteten?");
                builder.SetPositiveButton("Stanna kvar", (senderAlert, args) =>
                {
                    myDialog.Dismiss();
                });
                builder.SetNegativeButton("Lämna", (senderAlert, args) =>
                {

                    base.OnBackPressed();
                    // release the picked orders that are not finished

                    foreach (var item in myorders)
                    {
                        if (!item.IsFinished)
                        {
                            // Task.Run(...).Wait() waits for each release in turn. A failed
                            // release only shows a toast, and the loop goes on.
                            Task.Run(async () =>
                            {

                                var relOrder = await ApplicationController.ReleaseOrder(item, this);
                                if (!relOrder)
                                {
                                    RunOnUiThread(() =>
                                    {
                                        Toast.MakeText(this, "Misslyckades att släppa ordernr: " + item.OrderNo, ToastLength.Short).Show();
                                    });
                                }

                            }).Wait();
                        }
                    }

                    OOApplication.OOApplicationData.Instance.OrderPickData.AutoUpdateOrderList = true;
                    Finish();
                });

                myDialog = builder.Create();
                myDialog.Show();
            }
            catch (Exception ex)
            {
                Log.Error("ReleaseOrder", ex.Message);
            }
        }
        /// <summary>
        /// Saves the header form, then rebuilds Globals.Instance.Kolli from the parcel heads in
        /// column order and attaches each article button as a row of the head with the same number.
        /// It then reports the orders and waits for the result. If any parcel has an empty package
        /// count, it returns false without reporting.
        /// </summary>
        private bool SaveKolli()
        {
            try
            {
                RunOnUiThread(() =>
                {
                    StartProgressDialog("Återrapporterar order till Galbemex...");
                });
                var tcs = new TaskCompletionSource<bool>();


                // The form must be saved first, or edits to the parcel shown in the header would
                // be missing from its head.
                SaveKolliHeadFromView();
                Globals.Instance.Kolli = new List<KolliModel>();

                foreach (var item in listOfKolli)
                {
                    // Rows are rebuilt from the article buttons below, so whatever rows a head
                    // held before are dropped.
                    item.kolliHead.KolliRows = new List<KolliRowModel>();
                    if (string.IsNullOrEmpty(item.kolliHead.NrOfPackages))
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, string.Format("Antal kolli är tomt för kollinr:{0}", item.kolliHead.KolliNr), ToastLength.Short).Show();
                        });
                        // Returning here skips the report. The finally block still closes the
                        // progress dialog, and the heads added so far stay in the global list.
                        return false;
                    }
                    Globals.Instance.Kolli.Add(item.kolliHead);
                }


                // Article buttons are grouped by parcel number and matched to heads by KolliNr.
                // SetQuantityOnKolliText keeps each head's KolliNr equal to its button's number
                // after every renumbering. Example: buttons in parcels 1, 1 and 2 give head 1 two
                // rows and head 2 one row.
                var groupToList = (from t in listOfArticleBtns
                                   group t by t.Kollinr into grp
                                   select new
                                   {
                                       Key = grp.Key,
                                       ArticlesInKolli = grp
                                   }).ToList();

                if (groupToList != null && groupToList.Any())
                {
                    foreach (var im in groupToList)
                    {
                        // A group whose number matches no head adds no rows.
                        var kolliSetRow = Globals.Instance.Kolli.Where(x => x.KolliNr == im.Key).FirstOrDefault();
                        if (kolliSetRow != null)
                        {
                            foreach (var item in im.ArticlesInKolli)
                            {
                                if (kolliSetRow.KolliRows == null)
                                {
                                    kolliSetRow.KolliRows = new List<KolliRowModel>();
                                }
                                kolliSetRow.KolliRows.Add(new KolliRowModel
                                {
                                    Articlename = item.ArticleName,
                                    Articlenr = item.ArticleNr,
                                    Quantity = item.Quantity,
                                    GalbemexRowNumber = item.GalbemexRowNumber,
                                    OrderNo = item.OrderNo
                                });
                            }
                        }
                    }
                }
                bool respo = false;
                // Blocks the calling thread until the report finishes; its result becomes the
                // return value.
                Task.Run(async () =>
                {
                    respo = await ReportOrderWithKolliToGalbemex(this);
                }).Wait();

                return respo;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every path, including the early return for a missing package count.
                RunOnUiThread(() =>
                {
                    DismissProgressDialog();
                });
            }
            // Reached only after an exception, which is swallowed; the activity then finishes and
            // returns false.
            Finish();
            return false;

        }

        /// <summary>
        /// Closes the move bar without moving anything.
        /// </summary>
        private void MoveartCancelBtn_Click(object sender, EventArgs e)
        {
            linearlayoutMoveArtToKolli.Visibility = ViewStates.Gone;
            linearlayoutTotalKolli.Visibility = ViewStates.Visible;
            articleToMove = null;
        }

        /// <summary>
        /// Moves articleToMove to the parcel chosen in the spinner. For an existing parcel, the
        /// copy in selectedLines is added to the target first and the original removed afterwards.
        /// Removing the last article deletes its parcel and renumbers the rest, which could
        /// otherwise change the target's number. For a new parcel, the original view is detached
        /// first, because a view that has a parent cannot be added to another layout.
        /// </summary>
        private void MoveartOkBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Entries are parcel numbers as text, plus the 'Nytt kolli' entry that
                // PopulateSpinnerWithKolliNr adds last.
                var selectedOption = spinnerMoveArtToKolli.SelectedItem.ToString();
                if (!string.IsNullOrEmpty(selectedOption))
                {
                    if (selectedOption.Equals("Nytt kolli"))
                    {
                        if (articleToMove != null)
                        {
                            ViewGroup parent = (ViewGroup)articleToMove.Parent;
                            if (parent != null)
                            {
                                parent.RemoveView(articleToMove);
                                listOfArticleBtns.Remove(articleToMove);
                                DeleteKolliifNoArticle(articleToMove.Kollinr);
                            }
                        }
                        // Passes the detached button itself, so the new parcel gets that view
                        // rather than a copy. Its number is computed after any renumbering the
                        // removal caused.
                        CreateNewKolliFromSelectedOrderLines(null, articleToMove);
                    }
                    else
                    {
                        // selectedLines holds the single row built when Move was chosen; its
                        // placeholder parcel number of -1 is replaced here.
                        AddArticlesToKolliLayoutByKolliNr(System.Convert.ToInt32(selectedOption));

                        if (articleToMove != null)
                        {
                            ViewGroup parent = (ViewGroup)articleToMove.Parent;
                            if (parent != null)
                            {
                                parent.RemoveView(articleToMove);
                                listOfArticleBtns.Remove(articleToMove);
                                DeleteKolliifNoArticle(articleToMove.Kollinr);
                            }
                        }
                    }
                }
                linearlayoutMoveArtToKolli.Visibility = ViewStates.Gone;
                linearlayoutTotalKolli.Visibility = ViewStates.Visible;
                articleToMove = null;
                // Totals and parcel captions are refreshed after every structural change, here and
                // in each of the other editing handlers.
                totalKolliTxt.Text = listOfKolli.Count.ToString();

                var notpickedArticles = GetArticlesLeftToPick();
                totalNotPickedArticles.Text = GetArticlesLeftToPick().Sum(x => x.Quantity).ToStringCultureInfo();
                SetQuantityOnKolliText();
            }
            catch (Exception ex)
            {
                Log.Error("MoveartOKBtn", ex.Message);
            }
        }


        /// <summary>
        /// Leaves merge-selection mode without merging.
        /// </summary>
        private void MergeKolliBtnCancel(object sender, EventArgs e)
        {
            linearLayoutchooseKolli.Visibility = ViewStates.Gone;
            linearlayoutTotalKolli.Visibility = ViewStates.Visible;
            markKolli = false;
        }

        /// <summary>
        /// Merges the parcels listed in chooseKolliBtnTxt into the one that comes first in column
        /// order. Example: text '3,1,' splits into '3', '1' and an empty entry that matches
        /// nothing, and parcel 1 becomes the master because the join walks listOfKolli in order.
        /// The other parcels are deleted, and their rows are then re-added to the master as new
        /// buttons. The master comes before every deleted column, so renumbering leaves its number
        /// unchanged.
        /// </summary>
        private void MergeKolliBtn(object sender, EventArgs e)
        {
            var textSplit = chooseKolliBtnTxt.Text;

            string[] result = textSplit.Split(new char[] { ',' });

            var KolliList = (from t in listOfKolli
                             from y in result
                             where t.KolliNr.ToString() == y
                             select t).ToList();

            // Captured before any deletion. Deleting the columns takes these buttons out of
            // listOfArticleBtns, but they still carry their article data.
            var articleBtns = (from t in listOfArticleBtns
                               from f in KolliList
                               where t.Kollinr == f.KolliNr
                               select t).ToList();


            selectedLines = new List<KolliRowModel>();
            var MasterKolli = new KolliButton(this);
            MasterKolli = KolliList.FirstOrDefault();
            // If no listed number matches a parcel, nothing is merged and the merge bar stays
            // open.
            if (MasterKolli == null)
            {
                return;
            }
            KolliList.Remove(MasterKolli);



            foreach (var item in KolliList)
            {
                DeleteKollliByNr(item.KolliNr);
            }
            foreach (var item in articleBtns)
            {
                // The master's own articles are already in place and are skipped.
                if (item.Kollinr != MasterKolli.KolliNr)
                {
                    selectedLines.Add(new KolliRowModel
                    {
                        KolliNr = MasterKolli.KolliNr,
                        Articlenr = item.ArticleNr,
                        isSelected = true,
                        Articlename = item.ArticleName,
                        Weight = item.Weight,
                        Quantity = item.Quantity,
                        OrderNo = item.OrderNo,
                        GalbemexRowNumber = item.GalbemexRowNumber
                    });
                }
            }
            AddArticlesToKolliLayoutByKolliNr(MasterKolli.KolliNr);

            // ResetButtons normally re-adds the master while rebuilding the list; this check
            // covers the case where no rebuild put it there.
            if (!listOfKolli.Contains(MasterKolli))
            {
                listOfKolli.Add(MasterKolli);
            }
            totalKolliTxt.Text = listOfKolli.Count.ToString();
            var notpickedArticles = GetArticlesLeftToPick();
            totalNotPickedArticles.Text = GetArticlesLeftToPick().Sum(x => x.Quantity).ToStringCultureInfo();
            SetQuantityOnKolliText();
            linearLayoutchooseKolli.Visibility = ViewStates.Gone;
            linearlayoutTotalKolli.Visibility = ViewStates.Visible;
            markKolli = false;
        }


        /// <summary>
        /// Fires when a parcel column is removed from horizontalLayout, as DeleteKollliByNr does.
        /// </summary>
        void HorizontalLayout_ChildViewRemoved(object sender, ViewGroup.ChildViewRemovedEventArgs e)
        {
            var view = e.Child;
            ResetButtons();
        }

        /// <summary>
        /// Rebuilds listOfKolli and listOfArticleBtns from the view tree and renumbers parcels 1,
        /// 2, 3 in column order. It updates the column, scroll, content layout, parcel button and
        /// each article button, and reassigns colours from the start of the cycle. Example:
        /// deleting parcel 2 of 1, 2, 3 makes the old parcel 3 number 2. Each column must hold its
        /// scroll at child 0 and its button at child 1, as SetKolliWithChildrenLayoutInParent
        /// builds it.
        /// </summary>
        private void ResetButtons()
        {
            listOfKolli = new List<KolliButton>();
            listOfArticleBtns = new List<ArticleButton>();

            ColorHelper.colorIndex = 0;
            int x = 0;
            int childs = horizontalLayout.ChildCount;
            for (int i = 0; i < childs; i++)
            {
                var kolliLayout = (KolliLayout)horizontalLayout.GetChildAt(i);
                var scrollLayout = (KolliScroll)kolliLayout.GetChildAt(0);
                var current_btn = (KolliButton)kolliLayout.GetChildAt(1);

                // A column whose parcel button was already removed gets no number and adds nothing
                // to the lists.
                if (current_btn == null) continue;
                else x++;
                kolliLayout.KolliNr = x;
                current_btn.KolliNr = x;
                scrollLayout.KolliNr = x;
                current_btn.btnColor = ColorHelper.GetSetNextColor();
                listOfKolli.Add(current_btn);

                var artInKolliLayout = (KolliArticlesContentLayout)scrollLayout.GetChildAt(0);
                artInKolliLayout.KolliNr = x;
                var artChilds = artInKolliLayout.ChildCount;

                for (int j = 0; j < artChilds; j++)
                {
                    var artbtn = (ArticleButton)artInKolliLayout.GetChildAt(j);
                    artbtn.Kollinr = x; ;
                    listOfArticleBtns.Add(artbtn);
                }
            }
            totalKolliTxt.Text = listOfKolli.Count.ToString();
            var notpickedArticles = GetArticlesLeftToPick();
            totalNotPickedArticles.Text = GetArticlesLeftToPick().Sum(w => w.Quantity).ToStringCultureInfo();
            SetQuantityOnKolliText();
            // New parcels then continue from the last number.
            kolliIndex = x;
        }
        /// <summary>
        /// Draws one column per parcel in Globals.Instance.Kolli, numbered from 1 in list order,
        /// and writes each number into the parcel model and its rows. Rows with neither name nor
        /// article number get no button. In RaportWithoutRow mode the header opens right away.
        /// </summary>
        private void CreateKolliWithArticlesInScroll()
        {
            // Restarts the colour cycle so that parcel colours follow list order.
            ColorHelper.colorIndex = 0;
            if (Globals.Instance.Kolli != null && Globals.Instance.Kolli.Any())
            {
                foreach (var item in Globals.Instance.Kolli)
                {
                    kolliIndex++;
                    var KolliLayout = GetSetKolliLayout();
                    KolliLayout.KolliNr = kolliIndex;

                    var scroll = GetSetScrollView();
                    scroll.KolliNr = kolliIndex;

                    var newLayout = GetSetInneLayout();
                    item.KolliNr = kolliIndex;

                    // The button's head is the parcel model itself, with empty values filled from
                    // the server defaults.
                    newbtn = GetKolliButtonFromKolliModel(item);

                    foreach (var articles in item.KolliRows)
                    {
                        if (!string.IsNullOrEmpty(articles.Articlename) || !string.IsNullOrEmpty(articles.Articlenr))
                        {
                            articles.KolliNr = item.KolliNr;
                            articleBtn = GetArticleBtn(articles);
                            newLayout.AddView(articleBtn);
                            listOfArticleBtns.Add(articleBtn);
                        }
                    }
                    SetKolliWithChildrenLayoutInParent(KolliLayout, scroll, newLayout);


                    listOfKolli.Add(newbtn);
                    totalKolliTxt.Text = listOfKolli.Count.ToString();
                    var notpickedArticles = GetArticlesLeftToPick();

                    totalNotPickedArticles.Text = GetArticlesLeftToPick().Sum(x => x.Quantity).ToStringCultureInfo();
                    SetQuantityOnKolliText();
                }
            }
            if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.RaportWithoutRow)
            {
                KolliHeadVisible = true;
                ShowKolliHead();
            }
        }
        /// <summary>
        /// Builds the column as scroll (child 0) above parcel button (child 1). ResetButtons,
        /// ExpandKolliView, ShrinkKolliView and AddArticlesToKolliLayoutByKolliNr read the children
        /// at these positions. The button comes from the newbtn field, so it must be built before
        /// this call.
        /// </summary>
        private void SetKolliWithChildrenLayoutInParent(LinearLayout KolliLayout, ScrollView scroll, LinearLayout newLayout)
        {
            scroll.AddView(newLayout);
            KolliLayout.AddView(scroll);
            KolliLayout.AddView(newbtn);
            horizontalLayout.AddView(KolliLayout);
            horizontalLayout.BaselineAligned = false;
        }

        /// <summary>
        /// Vertical stack of article buttons inside a column's scroll, with bottom gravity.
        /// </summary>
        private KolliArticlesContentLayout GetSetInneLayout()
        {
            var newLayout = new KolliArticlesContentLayout(this);
            newLayout.Orientation = Orientation.Vertical;
            var mPlainLayoutParams = new ViewGroup.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
            newLayout.LayoutParameters = mPlainLayoutParams;
            newLayout.SetGravity(GravityFlags.Bottom);
            newLayout.BaselineAligned = false;
            return newLayout;
        }

        /// <summary>
        /// Scroll height depends on the diagonal: 330 dp over 6.5 inches, 220 dp over 4 inches, 180
        /// dp under 4 inches. A diagonal of exactly 4 matches no branch and keeps 330 raw pixels.
        /// Example: density 2 on a 5-inch screen gives (int)(220 * 2 + 0.5) = 440.
        /// </summary>
        private KolliScroll GetSetScrollView()
        {
            var scroll = new KolliScroll(this);
            var height = 330;

            if (diagonalInches > 6.5)
            {
                height = (int)(330 * padding + 0.5f);
            }
            else if (diagonalInches > 4)
            {
                height = (int)(220 * padding + 0.5f);
            }
            else if (diagonalInches < 4)
            {
                height = (int)(180 * padding + 0.5f);
            }
            scroll.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, height);
            // FillViewport stretches the article layout to the scroll's height, so its bottom
            // gravity keeps a few articles next to the parcel button.
            scroll.FillViewport = true;
            return scroll;
        }

        /// <summary>
        /// Reads the display density and derives the dp paddings and the physical diagonal that all
        /// size choices use. Example: 1080 × 1920 pixels at 420 dpi on both axes gives 2.57 by 4.57
        /// inches, a diagonal of about 5.24. That selects kolliwidth 150 dp, which at density 2.625
        /// is (int)(393.75 + 0.5) = 394 pixels.
        /// </summary>
        private void GetPaddingForScreen()
        {
            padding = Resources.DisplayMetrics.Density;
            // Adding 0.5 before truncating rounds to the nearest pixel. Example: density 1.5 gives
            // padding10 = 15 and padding5 = (int)8.0 = 8.
            padding10 = (int)(10 * padding + 0.5f);
            padding5 = (int)(5 * padding + 0.5f);

            // Pixels divided by dots per inch on each axis give inches. These use the reported
            // xdpi and ydpi, not the density.
            YInches = Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Ydpi;
            XInches = Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Xdpi;

            // Use Pythagorean theorem (C*C = X*X + Y*Y) to calculate the diagonal size
            diagonalInches = Math.Sqrt((XInches * XInches) + (YInches * YInches));

            if (diagonalInches > 6.5)
            {
                kolliwidth = (int)(210f * padding + 0.5f);
            }
            else
            {
                kolliwidth = (int)(150f * padding + 0.5f);
            }
        }


        /// <summary>
        /// Creates an empty column with the screen-dependent width and height.
        /// SetKolliWithChildrenLayoutInParent adds the article scroll and the parcel button later.
        /// </summary>
        private KolliLayout GetSetKolliLayout()
        {

            var KolliLayout = new KolliLayout(this);
            KolliLayout.Orientation = Orientation.Vertical;
            KolliLayout.SetPadding(padding5, padding5, padding5, padding5);
            KolliLayout.SetBackgroundResource(Resource.Layout.card_border_white);

            int height = GetKolliLayoutHeight();
            GetKolliLayoutParameters(KolliLayout, height);
            KolliLayout.SetGravity(GravityFlags.Bottom);
            KolliLayout.BaselineAligned = false;
            return KolliLayout;
        }

        /// <summary>
        /// Applies kolliwidth and the given height as LinearLayout parameters, with a 5 dp right
        /// margin between columns.
        /// </summary>
        private void GetKolliLayoutParameters(KolliLayout KolliLayout, int height)
        {
            var mPlainLayoutParams = new LinearLayout.LayoutParams(kolliwidth, height);
            mPlainLayoutParams.Gravity = GravityFlags.Bottom;
            mPlainLayoutParams.SetMargins(0, 0, (int)(5 * padding + 0.5f), 0);
            KolliLayout.LayoutParameters = mPlainLayoutParams;
        }

        /// <summary>
        /// Same parameters with wrap-content height. These are used while the header is open and
        /// the article scrolls are hidden, so each column shrinks to its parcel button.
        /// </summary>
        private void GetKolliLayoutParametersForShrink(KolliLayout KolliLayout)
        {
            var mPlainLayoutParams = new LinearLayout.LayoutParams(kolliwidth, ViewGroup.LayoutParams.WrapContent);
            mPlainLayoutParams.Gravity = GravityFlags.Bottom;
            mPlainLayoutParams.SetMargins(0, 0, (int)(5 * padding + 0.5f), 0);
            KolliLayout.LayoutParameters = mPlainLayoutParams;
        }

        /// <summary>
        /// Column height: match parent over 6.5 inches, 300 dp between 4 and 6.5 inches, 260 dp
        /// under 4 inches. A diagonal of exactly 4 or exactly 6.5 matches no branch and returns 0.
        /// </summary>
        private int GetKolliLayoutHeight()
        {
            int height = 0;

            if (diagonalInches > 6.5)
            {
                height = ViewGroup.LayoutParams.MatchParent;
            }
            else if (diagonalInches < 6.5 && diagonalInches > 4)
            {
                height = (int)(300 * padding + 0.5f);
            }
            else if (diagonalInches < 4)
            {
                height = (int)(260 * padding + 0.5f);
            }

            return height;
        }

        /// <summary>
        /// Builds a parcel button numbered kolliIndex. Given a row, it takes the next colour and
        /// the row's order number. Given null, it calls GetSetCurrectColor and gets an empty head.
        /// Each caller here replaces the head with server defaults afterwards.
        /// </summary>
        private KolliButton GetKolliButton(KolliRowModel item)
        {
            newbtn = new KolliButton(this);
            newbtn.KolliNr = kolliIndex;
            newbtn.Text = "Kolli " + newbtn.KolliNr;
            newbtn.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Mipmap.kolli_icon_small, 0);

            if (item != null)
            {
                newbtn.btnColor = ColorHelper.GetSetNextColor();
                newbtn.orderNo = item.OrderNo;
            }
            else
            {
                newbtn.btnColor = ColorHelper.GetSetCurrectColor();
                newbtn.kolliHead = new KolliModel();
            }
            newbtn.Click += KolliBtn_Click;

            newbtn.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            return newbtn;
        }

        /// <summary>
        /// Builds a button for a loaded parcel. When server defaults exist, its head is the model
        /// with empty values filled from them; otherwise it is the model unchanged.
        /// </summary>
        private KolliButton GetKolliButtonFromKolliModel(KolliModel item)
        {
            newbtn = new KolliButton(this);
            newbtn.KolliNr = kolliIndex;
            newbtn.Text = "Kolli " + newbtn.KolliNr;
            newbtn.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Mipmap.kolli_icon_small, 0);

            if (item != null)
            {
                newbtn.btnColor = ColorHelper.GetSetNextColor();

            }
            else
            {
                newbtn.btnColor = ColorHelper.GetSetCurrectColor();
            }
            newbtn.Click += KolliBtn_Click;

            if (Globals.Instance.ServerGeneralSettings != null && Globals.Instance.ServerGeneralSettings.TKolliSettings != null)
            {
                newbtn.kolliHead = PopulateValuesFromDefaultKolli(Globals.Instance.ServerGeneralSettings.TKolliSettings, item);
            }
            else
            {
                newbtn.kolliHead = item;
            }
            return newbtn;
        }

        /// <summary>
        /// Fills each null or empty value of item from the server defaults and keeps values already
        /// set. The item is changed in place and returned. With a null item it returns a new model
        /// holding all the defaults.
        /// </summary>
        private KolliModel PopulateValuesFromDefaultKolli(TKolliSettings kolliSettings, KolliModel item)
        {
            if (item != null)
            {

                if (string.IsNullOrEmpty(item.BruttoVolume))
                {
                    item.BruttoVolume = kolliSettings.grossvolume;
                }
                if (string.IsNullOrEmpty(item.BruttoWeight))
                {
                    item.BruttoWeight = kolliSettings.grossweight;
                }
                if (string.IsNullOrEmpty(item.NettoVolume))
                {
                    item.NettoVolume = kolliSettings.netvolume;
                }
                if (string.IsNullOrEmpty(item.NettoWeight))
                {
                    item.NettoWeight = kolliSettings.netweight;
                }
                if (string.IsNullOrEmpty(item.NrOfPackages))
                {
                    item.NrOfPackages = kolliSettings.quantity;
                }
                if (string.IsNullOrEmpty(item.Length))
                {
                    item.Length = kolliSettings.default_length;
                }
                if (string.IsNullOrEmpty(item.Width))
                {
                    item.Width = kolliSettings.default_width;
                }
                if (string.IsNullOrEmpty(item.Height))
                {
                    item.Height = kolliSettings.default_height;
                }
                if (string.IsNullOrEmpty(item.PackageType))
                {
                    item.PackageType = kolliSettings.packagecode;
                }
                if (string.IsNullOrEmpty(item.flakmeter))
                {
                    item.flakmeter = kolliSettings.m2;
                }
            }
            else
            {
                item = new KolliModel();
                item.BruttoVolume = kolliSettings.grossvolume;
                item.BruttoWeight = kolliSettings.grossweight;
                item.NettoVolume = kolliSettings.netvolume;
                item.NettoWeight = kolliSettings.netweight;
                item.NrOfPackages = kolliSettings.quantity;
                item.Length = kolliSettings.default_length;
                item.Width = kolliSettings.default_width;
                item.Height = kolliSettings.default_height;
                item.PackageType = kolliSettings.packagecode;
                item.flakmeter = kolliSettings.m2;
            }
            return item;
        }

        /// <summary>
        /// Builds an article button from a row. Height depends on the diagonal: 85 dp between 4 and
        /// 6.5 inches, 70 dp at 4 inches or less, 78 dp otherwise. The caption is the name, or the
        /// article number when there is no name, followed by the quantity on a second line. Text
        /// longer than 13 characters is cut to 11 plus '..'; for example, a 20-character name shows
        /// its first 11 characters.
        /// </summary>
        private ArticleButton GetArticleBtn(KolliRowModel item)
        {
            articleBtn = new ArticleButton(this);

            articleBtn.Kollinr = item.KolliNr;
            articleBtn.ArticleNr = item.Articlenr;
            articleBtn.ArticleName = item.Articlename;
            articleBtn.Quantity = item.Quantity;
            articleBtn.Weight = item.Weight;
            // A null transformation method keeps the caption's case as written instead of any
            // all-caps transformation the button style applies.
            articleBtn.TransformationMethod = null;
            articleBtn.OrderNo = item.OrderNo;
            articleBtn.GalbemexRowNumber = item.GalbemexRowNumber;

            int height;

            if (diagonalInches < 6.5 && diagonalInches > 4)
            {
                height = (int)(85f * padding + 0.5f);
            }
            else if (diagonalInches <= 4)
            {
                height = (int)(70 * padding + 0.5f);
            }
            else
            {
                height = (int)(78 * padding + 0.5f);
            }
            var mPlainLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, height);
            mPlainLayoutParams.SetMargins(0, 0, 0, (int)(5 * padding + 0.5f));
            articleBtn.LayoutParameters = mPlainLayoutParams;
            articleBtn.btnColor = Color.ParseColor("#5a87a1");

            var text = articleBtn.ArticleName;

            if (!string.IsNullOrEmpty(text))
            {
                if (articleBtn.ArticleName.Length > 13)
                {
                    text = text.Substring(0, 11) + "..";
                }
                articleBtn.Text = text + "\nAntal: " + articleBtn.Quantity.ToStringCultureInfo();
            }
            else if (!string.IsNullOrEmpty(articleBtn.ArticleNr))
            {
                text = articleBtn.ArticleNr;
                if (articleBtn.ArticleNr.Length > 13)
                {
                    text = text.Substring(0, 11) + "..";
                }

                articleBtn.Text = text + "\nAntal: " + articleBtn.Quantity.ToStringCultureInfo();
            }

            articleBtn.SetTextSize(ComplexUnitType.Dip, 15f);

            articleBtn.Click += ArticleBtn_Click;
            return articleBtn;
        }

        /// <summary>
        /// Outside merge mode a tap opens the options dialog. In merge mode it selects the
        /// article's parcel by appending that parcel's number.
        /// </summary>
        private void ArticleBtn_Click(object sender, EventArgs e)
        {
            var clickedArtBtn = sender as ArticleButton;

            if (!markKolli)
            {
                DialogOptions(sender);
            }
            else
            {
                chooseKolliBtnTxt.Text += clickedArtBtn.Kollinr.ToString() + ",";
                // Keeps the cursor after the appended text.
                chooseKolliBtnTxt.SetSelection(chooseKolliBtnTxt.Text.Length);
            }
        }

        /// <summary>
        /// Merge mode comes first. Next, an open header saves the current form into its parcel
        /// before loading the tapped one. Otherwise the options dialog opens.
        /// </summary>
        private void KolliBtn_Click(object sender, EventArgs e)
        {

            var clickedKolliBtn = sender as KolliButton;

            if (markKolli)
            {
                chooseKolliBtnTxt.Text += clickedKolliBtn.KolliNr.ToString() + ",";
                chooseKolliBtnTxt.SetSelection(chooseKolliBtnTxt.Text.Length);
            }
            else if (KolliHeadVisible)
            {
                SaveKolliHeadFromView();
                PopulateKolli_HeadInfo_FromKolliBtn(clickedKolliBtn);
            }

            else
            {
                DialogOptions(sender);
            }
        }

        /// <summary>
        /// Loads a parcel's head into the header and form. The sending date is reset to today
        /// rather than read from the head. The stored package type may be a text or a code and is
        /// matched against both, ignoring case; with no match, the spinner keeps its previous
        /// selection.
        /// </summary>
        private void PopulateKolli_HeadInfo_FromKolliBtn(KolliButton button)
        {
            try
            {

                kolliHeadBtn.SetBackgroundDrawable(ColorHelper.SetColorandOvalBtn(button.btnColor));
                kolliHeadTextHeader.Text = "Kollinr: ";
                kolliHeadKolliNrTxt.Text = button.KolliNr.ToString();

                packageIdentity.Text = button.kolliHead.PackageIdentity;
                packageQty.Text = button.kolliHead.NrOfPackages;
                bWeight.Text = button.kolliHead.BruttoWeight;
                bVolume.Text = button.kolliHead.BruttoVolume;
                nWeight.Text = button.kolliHead.NettoWeight;
                nVolume.Text = button.kolliHead.NettoVolume;
                lenght.Text = button.kolliHead.Length;
                width.Text = button.kolliHead.Width;
                height.Text = button.kolliHead.Height;
                flakmeter.Text = button.kolliHead.flakmeter;
                batchNr.Text = button.kolliHead.BatchNumber;
                sendingDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
                bestBefore.Text = button.kolliHead.BestBefore;
                var package = button.kolliHead.PackageType;

                var match = Globals.Instance.ServerGeneralSettings.PackagesGalbemex.Where(x => x.text.ToUpper() == package.ToUpper() || x.code.ToUpper() == package.ToUpper()).FirstOrDefault();
                if (match != null)
                {
                    // Spinner entries are display texts with an empty first entry, so the index is
                    // looked up in array_spinnerPackages and not in PackagesGalbemex.
                    var matchFromArrayList = array_spinnerPackages.Where(x => x.ToUpper() == match.text.ToUpper()).FirstOrDefault();
                    int index = array_spinnerPackages.IndexOf(matchFromArrayList);
                    packageType.SetSelection(index, true);
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, string.Format("Populate kolli head error {0}", ex.Message), ToastLength.Long).Show();
                });

            }
        }
        /// <summary>
        /// In RaportWithoutRow mode, with the button reading 'Ta bort kolli', deletes the shown
        /// parcel. It then shows the last remaining parcel, or hides the header when none is left.
        /// In WriteToKolliRows mode it closes the header and expands the columns.
        /// </summary>
        private void CancelKolliHeadBtn_Click(object sender, EventArgs e)
        {
            if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.RaportWithoutRow
                && cancelKolliHeadBtn.Text.Equals("Ta bort kolli"))
            {
                int _btnKolliNr = 0;
                if (int.TryParse(kolliHeadKolliNrTxt.Text, out _btnKolliNr))
                {
                    // Deleting renumbers the remaining parcels through ResetButtons before the
                    // last one is loaded.
                    DeleteKollliByNr(_btnKolliNr);
                }

                if (listOfKolli != null && listOfKolli.Count > 0)
                {
                    PopulateKolli_HeadInfo_FromKolliBtn(listOfKolli.LastOrDefault());
                    return;
                }
                else if (listOfKolli.Count == 0)
                {
                    kolliHeadLayout.Visibility = ViewStates.Gone;
                    return;
                }
            }

            else if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.WriteToKolliRows)
            {
                kolliHeadLayout.Visibility = ViewStates.Gone;
                linearlayoutTotalKolli.Visibility = ViewStates.Visible;
                ExpandKolliView();
                KolliHeadVisible = false;
                scrollToEnd = null;
            }
        }

        /// <summary>
        /// Writes the form into the head of the parcel whose number the header shows, and sets that
        /// button's caption from the number and the package identity. Nothing is written when the
        /// header holds no number or no parcel has it. The package type saved is the selected
        /// display text, or null for the empty entry.
        /// </summary>
        private void SaveKolliHeadFromView()
        {
            try
            {
                var KolliNr = kolliHeadKolliNrTxt.Text;
                int _btnKolliNr = 0;
                if (int.TryParse(KolliNr, out _btnKolliNr) && listOfKolli != null)
                {
                    RunOnUiThread(() =>
                    {
                        var button = listOfKolli.FirstOrDefault(x => x.KolliNr == _btnKolliNr);
                        if (button != null)
                        {
                            button.kolliHead.NrOfPackages = packageQty.Text;
                            button.kolliHead.PackageType = Globals.Instance.ServerGeneralSettings.PackagesGalbemex.Where(x => x.text == packageType.SelectedItem.ToString())
                                .Select(x => x.text)
                                .FirstOrDefault();
                            button.kolliHead.BruttoWeight = bWeight.Text;
                            button.kolliHead.BruttoVolume = bVolume.Text;
                            button.kolliHead.NettoVolume = nVolume.Text;
                            button.kolliHead.NettoWeight = nWeight.Text;
                            button.kolliHead.BatchNumber = batchNr.Text;
                            button.kolliHead.BestBefore = bestBefore.Text;
                            button.kolliHead.Length = lenght.Text;
                            button.kolliHead.Width = width.Text;
                            button.kolliHead.Height = height.Text;
                            button.kolliHead.flakmeter = flakmeter.Text;
                            button.kolliHead.PackageIdentity = packageIdentity.Text;
                            // The sending date text must be yyyy-MM-dd, the format that the picker
                            // and PopulateDefaultKolli write.
                            button.kolliHead.SendingDate = System.DateTime.ParseExact(sendingDate.Text, "yyyy-MM-dd", CultureInfo.InvariantCulture);

                            var name = button.kolliHead.PackageIdentity;
                            // Only the last four characters are shown: identity 00012345678 gives
                            // '5678'. An identity shorter than four characters is shown whole.
                            if (!string.IsNullOrEmpty(name) && name.Length >= 4)
                            {
                                name = name.Substring(name.Length - 4);
                            }
                            button.Text = "Kolli " + button.KolliNr + "\nSSCC: \n.." + name;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, string.Format("Save Kolli Head From View error {0}", ex.Message), ToastLength.Long).Show();
                });

            }
        }

        /// <summary>
        /// Maps the selected name back to its dispatcher code and sends it for the first order
        /// only. A name without a code does nothing. A response State other than 0 is turned into
        /// an exception so that the catch shows its message.
        /// </summary>
        private async void ChangeDispachers_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var spinners = sender as Spinner;
            var spinnerValue = spinners.Adapter as ArrayAdapter<string>;

            var item = spinnerValue.GetItem(e.Position); // Name!

            // Returns first where allows for null in lambada - but return null if can't find :)
            var dispatcher = Globals.Instance.ServerGeneralSettings
                                       .Dispatchers
                                       .Where(x => x.name == item)
                                       .Select(x => x.code)
                                       .FirstOrDefault();

            if (dispatcher == null)
            {
                return;
            }
            try
            {
                var res = await OrderHelper2.SetOrderDispatcher(
                                                System.Convert.ToInt64(myorders
                                                                        .Select(w => w.OrderNo)
                                                                        .FirstOrDefault()), dispatcher);
                if (res.State != 0)
                {
                    throw new Exception(res.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Misslyckades att sätta speditör: " + ex.Message, ToastLength.Long).Show();
                });
            }
        }

        /// <summary>
        /// Works like the dispatcher handler, for way-of-delivery codes.
        /// </summary>
        private async void WayOfDelivery_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var spinners = sender as Spinner;
            var spinnerValue = spinners.Adapter as ArrayAdapter<string>;

            var item = spinnerValue.GetItem(e.Position); // Name!

            // Returns first where allows for null in lambada - but return null if can't find :)
            var wayOfDelivery = Globals.Instance.ServerGeneralSettings
                                       .WayOfDeliveryItems
                                       .Where(x => x.Name == item)
                                       .Select(x => x.Code)
                                       .FirstOrDefault();

            if (wayOfDelivery == null)
            {
                return;
            }
            try
            {
                var res = await OrderHelper2.SetOrderWayOfDelivery(
                                                System.Convert.ToInt64(myorders
                                                                        .Select(w => w.OrderNo)
                                                                        .FirstOrDefault()), wayOfDelivery);
                if (res.State != 0)
                {
                    throw new Exception(res.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Misslyckades att sätta leveranssätt: " + ex.Message, ToastLength.Long).Show();
                });
            }
        }


        public override bool OnCreateOptionsMenu(IMenu menu)
        {

            base.OnCreateOptionsMenu(menu);
            this.MenuInflater.Inflate(Resource.Menu.menuKolliDetails, menu);
            return true;
        }
        /// <summary>
        /// The header toggle is hidden in RaportWithoutRow mode, where the header opens at start.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            showHeadMenuItem = menu.FindItem(Resource.Id.showHead);
            if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.RaportWithoutRow)
            {
                showHeadMenuItem.SetVisible(false);
            }
            return base.OnPrepareOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Home acts like the back button and shows the leave confirmation.
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
                case Resource.Id.dialogKolliAdd:
                    AddKolliDialogInitialize();
                    break;
                case Resource.Id.save_kolli:
                    SaveKolli();
                    break;
                case Resource.Id.showHead:
                    if (!KolliHeadVisible)
                    {
                        ShowKolliHead();
                    }
                    else
                    {
                        HideKolliHead();
                    }
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Closes the header and restores full-height columns with their article lists.
        /// </summary>
        private void HideKolliHead()
        {
            kolliHeadLayout.Visibility = ViewStates.Gone;
            linearlayoutTotalKolli.Visibility = ViewStates.Visible;
            ExpandKolliView();
            KolliHeadVisible = false;
            scrollToEnd = null;
        }
        /// <summary>
        /// Opens the header on the first parcel and shrinks all columns to their buttons, scrolled
        /// to the start. In RaportWithoutRow mode the cancel button reads 'Ta bort kolli', and
        /// CancelKolliHeadBtn_Click checks that text to decide whether to delete.
        /// </summary>
        private void ShowKolliHead()
        {
            kolliHeadLayout.Visibility = ViewStates.Visible;

            if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.RaportWithoutRow)
            {
                cancelKolliHeadBtn.Text = "Ta bort kolli";
            }
            else
            {
                cancelKolliHeadBtn.Text = "Stäng";
            }
            ShrinkKolliView();

            if (listOfKolli != null)
            {
                PopulateKolli_HeadInfo_FromKolliBtn(listOfKolli.FirstOrDefault());
            }
            KolliHeadVisible = true;
            scrollToEnd = null;
            horizontalScrollViewMain.ScrollTo(0, 0);
            linearlayoutTotalKolli.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Makes each column's scroll and article layout visible again and reapplies the full
        /// column height.
        /// </summary>
        private void ExpandKolliView()
        {
            int childs = horizontalLayout.ChildCount;
            for (int i = 0; i < childs; i++)
            {
                var kolliLayout = (KolliLayout)horizontalLayout.GetChildAt(i);
                if (kolliLayout != null)
                {
                    var scroll = (KolliScroll)kolliLayout.GetChildAt(0);
                    if (scroll != null)
                    {
                        var stackLayout = (KolliArticlesContentLayout)scroll.GetChildAt(0);
                        if (stackLayout != null)
                        {
                            stackLayout.Visibility = ViewStates.Visible;
                        }
                        scroll.Visibility = ViewStates.Visible;
                    }
                    var height = GetKolliLayoutHeight();
                    GetKolliLayoutParameters(kolliLayout, height);
                }
            }

        }

        /// <summary>
        /// Hides each column's scroll and article layout and gives each column wrap-content height.
        /// </summary>
        private void ShrinkKolliView()
        {
            int childs = horizontalLayout.ChildCount;
            for (int i = 0; i < childs; i++)
            {
                var kolliLayout = (KolliLayout)horizontalLayout.GetChildAt(i);
                if (kolliLayout != null)
                {
                    var scroll = (KolliScroll)kolliLayout.GetChildAt(0);
                    if (scroll != null)
                    {
                        var stackLayout = (KolliArticlesContentLayout)scroll.GetChildAt(0);
                        if (stackLayout != null)
                        {
                            stackLayout.Visibility = ViewStates.Gone;
                        }
                        scroll.Visibility = ViewStates.Gone;
                    }
                }
                GetKolliLayoutParametersForShrink(kolliLayout);
            }

        }


        /// <summary>
        /// Reports each order in turn with the parcels that belong to it. Only the first order is
        /// sent with sendOriginalValues true. An order answered with State 0 is marked finished,
        /// and its parcels, parcel rows, items and sub-modules are deleted from SQLite. If all
        /// orders succeed, it lists them in a toast, finishes and returns true. Otherwise it
        /// releases every unfinished order, finishes and returns false.
        /// </summary>
        async Task<bool> ReportOrderWithKolliToGalbemex(Context context)
        {
            var currentOrderTreated = new OrderModel();

            var success = true;
            var isFirst = true;
            bool sendOriginalValues = true;

            try
            {
                foreach (var ord in myorders)
                {

                    try
                    {
                        #region send order
                        currentOrderTreated = ord;
                        var orderrows = ord.OrderRows;
                        // Each parcel that holds rows of the order goes with those rows; parcels
                        // without rows go with the first order.
                        var kollidata = Globals.Instance.Kolli.Where(x => x.KolliRows.Any(r => r.OrderNo.ToString() == ord.OrderNo) || !x.KolliRows.Any() && ord == myorders.First())
                            .Select(x => JsonConvert.DeserializeObject<KolliModel>(JsonConvert.SerializeObject(x))).ToList();
                        kollidata.ForEach(x => x.KolliRows.RemoveAll(r => r.OrderNo.ToString() != ord.OrderNo));
                        var applicationController = new ApplicationController();
                        if (isFirst)
                        {
                            sendOriginalValues = true;
                            isFirst = false;
                        }
                        else
                        {
                            sendOriginalValues = false;
                        }
                        // The response's State decides the outcome: 0 counts as success, and any
                        // other value or a null response counts as a failure.
                        var response = await applicationController.ReportPicklist(orderrows, ord, kollidata, context, sendOriginalValues);

                        if (response != null && response.State == 0)
                        {
                            ord.IsFinished = true;

                            // update orders auto list
                            OOApplication.OOApplicationData.Instance.OrderPickData.AutoUpdateOrderList = true;

                            SQLiteController.DeleteKolliForOrder(ord.OrderNo);
                            SQLiteController.DeleteAllKolliRowsByOrderNo(System.Convert.ToInt32(ord.OrderNo));
                            SQLiteController.DeleteOrderItemsForOrder(ord.OrderNo);
                            SQLiteController.DeleteOrderSubModules(ord.OrderNo);
                        }
                        else
                        {
                            if (response != null)
                            {
                                success = false;
                                RunOnUiThread(() =>
                                {
                                    Toast.MakeText(this, string.Format("Misslyckades att återrapportera order:{0} fel:{1}", ord.OrderNo, response.ErrorMessage), ToastLength.Short).Show();
                                });

                            }
                            else
                            {
                                success = false;
                                RunOnUiThread(() =>
                                {
                                    Toast.MakeText(this, string.Format("Misslyckades att återrapportera order:{0}", ord.OrderNo), ToastLength.Short).Show();
                                });
                            }
                        }
                    }
                    #endregion  

                    catch
                    {
                        // A failing order does not stop the remaining ones from being reported.
                        success = false;
                        // Mark as failed but do not remove order

                    }
                }
                if (success)
                {
                    RunOnUiThread(() =>
                    {
                        // OrderBy compares the order numbers as text, so '100' sorts before '99'.
                        Toast.MakeText(this, string.Format("Återrapporterade order {0}", string.Join(",", myorders.Select(x => x.OrderNo).OrderBy(q => q).ToArray())), ToastLength.Short).Show();
                    });
                    Finish();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("ErrorReportingOrder", ex.Message);
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Misslyckades att återrapportera order: " + ex.Message, ToastLength.Short).Show();
                });
            }

            // On any failure, every order that is not finished is released back.
            try
            {
                Task.Run(async () =>
                {
                    foreach (var unfinished in myorders.Where(o => !o.IsFinished))
                    {
                        if (!await ApplicationController.ReleaseOrder(unfinished, this))
                        {
                            RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, "Misslyckades att släppa ordernr: " + unfinished.OrderNo, ToastLength.Short).Show();
                            });
                        }
                    }

                }).Wait();
            }
            catch (Exception ex)
            {
                Log.Error("RaportOrderWithKolliToGalbemex", ex.Message);
            }

            Finish();
            return false;
        }
        /// <summary>
        /// Opens the dialog for a new parcel (kollibtn null) or for adding articles to kollibtn's
        /// parcel. The grid lists the rows with quantity left to pack. Checked rows go into
        /// selectedLines as copies, and the last one checked can get a new quantity in the text
        /// field. OK passes them to CreateNewKolliFromSelectedOrderLines.
        /// </summary>
        private void AddKolliDialogInitialize(KolliButton kollibtn = null)
        {
            if (myDialog != null)
            {
                myDialog = null;
            }
            myDialog = new Android.App.Dialog(this);
            myDialog.SetContentView(Resource.Layout.kolli_addKolliDialog);
            myDialog.Window.SetBackgroundDrawableResource(Resource.Layout.dialogBackground);

            kollinrTxt = myDialog.FindViewById<TextView>(Resource.Id.kollinrTxt);
            var OkBtn = myDialog.FindViewById<Button>(Resource.Id.addkolliBtnOk);
            var cancelBtn = myDialog.FindViewById<Button>(Resource.Id.addkolliBtnCancel);
            var gridview = myDialog.FindViewById<GridView>(Resource.Id.gridViewAddKolli);
            var txtId = myDialog.FindViewById<TextView>(Resource.Id.txtId);
            var horizontalscroll = myDialog.FindViewById<HorizontalScrollView>(Resource.Id.horizontalscroll);
            var linearLayout1 = myDialog.FindViewById<LinearLayout>(Resource.Id.lay1);
            var linearLayout2 = myDialog.FindViewById<LinearLayout>(Resource.Id.lay2);
            artQtyOrdered = myDialog.FindViewById<TextView>(Resource.Id.artQtyOrdered);
            artnrTxt = myDialog.FindViewById<TextView>(Resource.Id.artnrTxt);
            addkolliartQty = myDialog.FindViewById<EditText>(Resource.Id.addkolliartQty);
            artNameTxt = myDialog.FindViewById<TextView>(Resource.Id.artNameTxt);
            linesThatCanBeSelected = new List<KolliRowModel>();

            var listArticlesWithoutKolliBtn = GetArticlesLeftToPick();

            // Number of rows still holding a quantity. When it is zero, or in RaportWithoutRow
            // mode, the grid scroll and the article rows are hidden.
            var left = listArticlesWithoutKolliBtn.Where(x => x.Quantity > 0).Count();

            var adapter = new GridViewWithKolliMarks(this, Android.Resource.Layout.SimpleListItem1, listArticlesWithoutKolliBtn.Where(x => x.Quantity > 0).ToList());
            gridview.Adapter = adapter;
            (gridview.Adapter as GridViewWithKolliMarks).SetCheckboxVisibile(true);
            if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.RaportWithoutRow)
            {
                horizontalscroll.Visibility = ViewStates.Gone;
                linearLayout1.Visibility = ViewStates.Gone;
                linearLayout2.Visibility = ViewStates.Gone;
            }
            else if (left == 0)
            {
                horizontalscroll.Visibility = ViewStates.Gone;
                linearLayout1.Visibility = ViewStates.Gone;
                linearLayout2.Visibility = ViewStates.Gone;
            }
            btn1 = myDialog.FindViewById<Button>(Resource.Id.btnDialog);

            SetValuesIfNewKOlliOrExisting(kollibtn, OkBtn);

            OkBtn.Click += delegate {
                CreateNewKolliFromSelectedOrderLines(kollibtn);
            };

            cancelBtn.Click += CancelAddKolli_Click;
            addkolliartQty.AfterTextChanged += AddkolliartQty_AfterTextChanged;
            // Starts empty each time, and every grid row is unchecked, so a reopened dialog
            // carries no earlier choices.
            selectedLines = new List<KolliRowModel>();
            (gridview.Adapter as GridViewWithKolliMarks).DataSource.ToList().ForEach(c =>
            {
                c.isSelected = false;
            });
            gridview.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {

                if (e.View != null)
                {
                    var selectedItem = (gridview.Adapter as GridViewWithKolliMarks).DataSource[e.Position];

                    if (selectedItem.Quantity > 0)
                    {
                        var currentChechbox = (CheckBox)e.View.FindViewById(Resource.Id.CheckboxKolli);
                        currentChechbox.Checked = !currentChechbox.Checked;

                        selectedItem.isSelected = currentChechbox.Checked;

                        if (selectedItem.isSelected)
                        {
                            // A copy is stored, so editing its quantity leaves the grid row's
                            // remaining quantity unchanged.
                            var newSelectedRow = new KolliRowModel(selectedItem);

                            selectedLines.Add(newSelectedRow);
                            lastItemSelected = newSelectedRow;

                            artnrTxt.Text = "Artnr:  " + selectedItem.Articlenr;
                            artNameTxt.Text = selectedItem.Articlename + " | ";
                            artQtyOrdered.Text = selectedItem.Quantity.ToStringCultureInfo();

                            // The quantity field starts at the full remaining quantity, and a
                            // change updates the copy through AddkolliartQty_AfterTextChanged.
                            // Example: with 10 left, typing 4 packs 4, and 6 remain the next time
                            // the dialog opens.
                            addkolliartQty.Text = selectedItem.Quantity.ToStringCultureInfo();
                            addkolliartQty.SetSelection(addkolliartQty.Text.Length);

                            (gridview.Adapter as GridViewWithKolliMarks).SetGridViewOnSelect(currentColor);
                        }
                        else
                        {
                            var selectedItemSimple = new KolliRowModel(selectedItem);
                            // Unchecking removes the first selected copy with the same order
                            // number and article number.
                            var found = selectedLines.Where(x => x.OrderNo == selectedItem.OrderNo).Where(x => x.Articlenr == selectedItem.Articlenr).FirstOrDefault();
                            if (found != null)
                            {
                                selectedLines.Remove(found);
                            }

                            lastItemSelected = null;
                            artnrTxt.Text = string.Empty;
                            artNameTxt.Text = string.Empty;
                            addkolliartQty.Text = string.Empty;

                            (gridview.Adapter as GridViewWithKolliMarks).SetActiveBackground();
                        }
                    }
                    else
                    {
                        Toast.MakeText(this, "Artikel är redan färdigt plockat i kolli", ToastLength.Long).Show();
                    }

                    adapter.NotifyDataSetChanged();
                }
            };
            myDialog.Show();

        }

        /// <summary>
        /// For each order row with picked items above zero, lists the quantity still to be placed
        /// in parcels. The totals bar sums these quantities, and the add dialog shows the rows
        /// above zero. With nothing picked the list is empty. When buttons hold more than was
        /// picked, the quantity goes negative and the add dialog leaves that row out.
        /// </summary>
        private List<KolliRowModel> GetArticlesLeftToPick()
        {
            var allArticles = new List<OrderLineModel>();
            foreach (var item in myorders)
            {
                allArticles.AddRange(item.OrderRows.Where(x => x.PickedItems > 0));
            }

            if (allArticles != null && allArticles.Any())
            {
                // Quantity left to pack for each picked order row is the picked quantity minus
                // everything already on article buttons for the same order row, in any parcel.
                // Example: 10 picked, with buttons of 4 and 3, leaves 3.
                var articlelist = allArticles.GroupJoin(
               listOfArticleBtns,
               // Outer Sequence
               s => new { OrderNo = Convert.ToInt32(s.OrderNo), Row = s.OrderLineNo },
               // Inner Sequences
               ss => new { ss.OrderNo, Row = ss.GalbemexRowNumber },
               // Result Selector
               (x, newGroup) => new KolliRowModel
               {
                   Articlenr = x.ProductNo,
                   Quantity = Convert.ToDecimal(x.PickedItems) - newGroup.Sum(z => z.Quantity),
                   Articlename = x.ProductName,
                   OrderNo = Convert.ToInt32(x.OrderNo),
                   GalbemexRowNumber = x.OrderLineNo

               }).ToList();

                return articlelist.ToList();
            }
            return new List<KolliRowModel>();

        }

        /// <summary>
        /// Resets kolliIndex to the parcel count, then sets the dialog title, the shown number and
        /// the preview colour. A new parcel shows count + 1 and takes the next colour. An existing
        /// parcel shows its own number and colour.
        /// </summary>
        private void SetValuesIfNewKOlliOrExisting(KolliButton kollibtn, Button OkBtn)
        {
            Color btncolor = new Color();

            if (listOfKolli != null)
            {
                kolliIndex = listOfKolli.Count;
            }

            if (kollibtn == null)
            {
                btncolor = ColorHelper.GetSetNextColor();
                myDialog.SetTitle("Skapa kolli");

                currentColor = btncolor;
                kollinrTxt.Text = (kolliIndex + 1).ToString();
            }
            else
            {
                myDialog.SetTitle("Lägg till artiklar i kolli");
                OkBtn.Text = "OK";

                btncolor = kollibtn.btnColor;
                currentColor = btncolor;
                kollinrTxt.Text = kollibtn.KolliNr.ToString();
            }

            btn1.SetBackgroundDrawable(ColorHelper.SetColorandOvalBtn(btncolor));
            btn1.Text = String.Empty;
        }


        /// <summary>
        /// Writes the typed quantity into the selected copy that matches the last checked row by
        /// article number and order number.
        /// </summary>
        private void AddkolliartQty_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (selectedLines.Count > 0 && lastItemSelected != null)
            {
                var found = selectedLines.Where(x => x.Articlenr == lastItemSelected.Articlenr)
                           .Where(x => x.OrderNo == lastItemSelected.OrderNo)
                           .FirstOrDefault();
                if (found != null)
                {
                    found.Quantity = ((TextView)addkolliartQty).Text.ConvertToDecimalCultureInfo();
                }
            }
        }
        private void CancelAddKolli_Click(object sender, EventArgs e)
        {
            myDialog.Dismiss();
        }
        private void AddKolliOK_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// With kollibtn null, builds a new column numbered count + 1 and gives it a head of server
        /// defaults. The column holds article buttons for selectedLines, or artbtn itself when a
        /// moved article is given. With kollibtn set, the lines are added to that parcel instead.
        /// The dialog is dismissed in both cases.
        /// </summary>
        private void CreateNewKolliFromSelectedOrderLines(KolliButton kollibtn, ArticleButton artbtn = null)
        {
            if (listOfKolli != null)
            {
                kolliIndex = listOfKolli.Count;
            }
            if (kollibtn == null)
            {

                kolliIndex++;
                var KolliLayout = GetSetKolliLayout();
                KolliLayout.KolliNr = kolliIndex;
                var scroll = GetSetScrollView();
                scroll.KolliNr = kolliIndex;
                var newLayout = GetSetInneLayout();
                newLayout.KolliNr = kolliIndex;

                if (artbtn == null)
                {
                    newbtn = GetKolliButton(null);

                    foreach (var item in selectedLines)
                    {
                        item.KolliNr = newbtn.KolliNr;
                        // Each line sets the parcel's order number, so the last line's order wins.
                        newbtn.orderNo = item.OrderNo;
                        articleBtn = GetArticleBtn(item);
                        listOfArticleBtns.Add(articleBtn);
                        newLayout.AddView(articleBtn);
                    }
                }
                else
                {
                    newbtn = GetKolliButton(new KolliRowModel { OrderNo = artbtn.OrderNo, GalbemexRowNumber = artbtn.GalbemexRowNumber });
                    artbtn.Kollinr = newbtn.KolliNr;
                    listOfArticleBtns.Add(artbtn);
                    newLayout.AddView(artbtn);
                }
                newbtn.kolliHead = PopulateValuesFromDefaultKolli(Globals.Instance.ServerGeneralSettings.TKolliSettings, null);

                SetKolliWithChildrenLayoutInParent(KolliLayout, scroll, newLayout);

                listOfKolli.Add(newbtn);

                // In RaportWithoutRow mode, and in WriteToKolliRows mode while the header is open,
                // the new parcel opens in the header at once with the columns shrunk.
                if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.RaportWithoutRow)
                {
                    ShrinkKolliView();
                    KolliBtn_Click(newbtn, new EventArgs());
                    kolliHeadLayout.Visibility = ViewStates.Visible;
                }

                else if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.WriteToKolliRows)
                {
                    if (KolliHeadVisible)
                    {
                        ShrinkKolliView();
                        KolliBtn_Click(newbtn, new EventArgs());
                    }
                }
                totalKolliTxt.Text = listOfKolli.Count.ToString();
                var notpickedArticles = GetArticlesLeftToPick();
                totalNotPickedArticles.Text = GetArticlesLeftToPick().Sum(x => x.Quantity).ToStringCultureInfo();

                SetQuantityOnKolliText();
            }
            else
            {
                AddArticlesToKolliLayoutByKolliNr(kollibtn.KolliNr);
            }
            myDialog.Dismiss();
        }

        /// <summary>
        /// Adds a button for each row of selectedLines to the column with the given number, then
        /// scrolls to the right. If no column has that number, nothing is added.
        /// </summary>
        private void AddArticlesToKolliLayoutByKolliNr(int kolliNr)
        {
            int childs = horizontalLayout.ChildCount;
            for (int i = 0; i < childs; i++)
            {
                var kolliLayout = (KolliLayout)horizontalLayout.GetChildAt(i);
                if (kolliLayout.KolliNr == kolliNr)
                {
                    var scroll = (KolliScroll)kolliLayout.GetChildAt(0);
                    var newLayout = (KolliArticlesContentLayout)scroll.GetChildAt(0);

                    foreach (var item in selectedLines)
                    {
                        item.KolliNr = kolliNr;
                        articleBtn = GetArticleBtn(item);
                        listOfArticleBtns.Add(articleBtn);
                        newLayout.AddView(articleBtn);
                    }
                    scrollToEnd = true;
                    // HorizontalScrollView clamps the offset, so scrolling to the layout's full
                    // width shows the right end.
                    horizontalScrollViewMain.ScrollTo(horizontalLayout.Width, 0);
                    horizontalLayout.Invalidate();

                    totalKolliTxt.Text = listOfKolli.Count.ToString();
                    var notpickedArticles = GetArticlesLeftToPick();
                    totalNotPickedArticles.Text = GetArticlesLeftToPick().Sum(x => x.Quantity).ToStringCultureInfo();

                    SetQuantityOnKolliText();
                    break;
                }
            }
        }
        /// <summary>
        /// One dialog layout serves both button kinds: the article section is hidden for parcel
        /// buttons and the parcel section for article buttons. Each handler casts the sender to the
        /// kind its section serves.
        /// </summary>
        private void DialogOptions(object buttonsender)
        {
            if (myDialog != null)
            {
                myDialog = null;
            }
            myDialog = new Android.App.Dialog(this);
            myDialog.SetTitle("Vad vill du göra?");
            myDialog.SetContentView(Resource.Layout.kolli_buttonDialog);
            myDialog.Window.SetBackgroundDrawableResource(Resource.Layout.dialogBackground);

            var deleteBtn = myDialog.FindViewById<Button>(Resource.Id.deleteArticleBtn);
            var splitBtn = myDialog.FindViewById<Button>(Resource.Id.splitArticleBtn);
            var splitByWeightBtn = myDialog.FindViewById<Button>(Resource.Id.splitByWeightBtn);
            var moveBtn = myDialog.FindViewById<Button>(Resource.Id.moveArticleBtn);
            var linearLayout2 = myDialog.FindViewById<LinearLayout>(Resource.Id.lay2);
            var editBtn = myDialog.FindViewById<Button>(Resource.Id.editKolliBtn);
            var mergeBtn = myDialog.FindViewById<Button>(Resource.Id.mergeKollisBtn);
            var delBtn = myDialog.FindViewById<Button>(Resource.Id.deleteKollBtn);
            var closeBtn = myDialog.FindViewById<Button>(Resource.Id.closeDialog);
            var closeArtBtn = myDialog.FindViewById<Button>(Resource.Id.closeArticleDialog);
            var whatDoYouWantLayout = myDialog.FindViewById<LinearLayout>(Resource.Id.kolliDidYouWantLayout);
            var whatDoYouWantLayoutArticle = myDialog.FindViewById<LinearLayout>(Resource.Id.artDidYouWantLayout);


            linearLayout2.Visibility = ViewStates.Gone;

            if (buttonsender is KolliButton)
            {
                whatDoYouWantLayoutArticle.Visibility = ViewStates.Gone;
            }

            else if (buttonsender is ArticleButton)
            {
                whatDoYouWantLayout.Visibility = ViewStates.Gone;
            }

            // Removes the article. If its parcel still has articles, this handler scrolls and
            // refreshes the totals. If it was the last one, DeleteKolliifNoArticle deletes the
            // parcel, which refreshes the totals itself.
            deleteBtn.Click += delegate
            {
                var btn = buttonsender as ArticleButton;

                ViewGroup parent = (ViewGroup)btn.Parent;
                if (parent != null)
                {
                    parent.RemoveView(btn);
                    listOfArticleBtns.Remove(btn);

                    if (DeleteKolliifNoArticle(btn.Kollinr) > 0)
                    {
                        // Goes up from the article layout to its scroll and then to the column.
                        var inner = (ViewGroup)parent.Parent.Parent;
                        if (inner != null)
                        {
                            scrollToEnd = true;
                            horizontalScrollViewMain.ScrollTo(inner.Width, 0);
                        }

                        totalKolliTxt.Text = listOfKolli.Count.ToString();
                        var notpickedArticles = GetArticlesLeftToPick();
                        totalNotPickedArticles.Text = GetArticlesLeftToPick()
                            .Sum(x => x.Quantity).ToStringCultureInfo();
                        SetQuantityOnKolliText();
                    }
                }
                myDialog.Dismiss();
            };


            // Both split buttons close the options dialog before opening the split dialog, which
            // then takes over myDialog.
            splitBtn.Click += delegate
            {
                var btn = buttonsender as ArticleButton;
                myDialog.Dismiss();
                ArticlesActionDialog(btn, Defs.SplitArticlesBy.Quantity);

            };


            splitByWeightBtn.Click += delegate
            {
                var btn = buttonsender as ArticleButton;
                myDialog.Dismiss();
                ArticlesActionDialog(btn, Defs.SplitArticlesBy.Weight);

            };

            // Reopens the add dialog for this parcel, so OK appends the checked rows to it.
            editBtn.Click += delegate
            {


                var btn = buttonsender as KolliButton;

                myDialog.Dismiss();
                AddKolliDialogInitialize(btn);

            };

            delBtn.Click += delegate
            {
                var btn = buttonsender as KolliButton;

                myDialog.Dismiss();

                DeleteKollliByNr(btn.KolliNr);
            };

            closeBtn.Click += (object sender, EventArgs e) =>
            {
                myDialog.Dismiss();
            };

            closeArtBtn.Click += (object sender, EventArgs e) =>
            {
                myDialog.Dismiss();
            };

            // Enters merge mode with this parcel's number filled in. Further taps append numbers
            // until OK or cancel is pressed on the merge bar.
            mergeBtn.Click += (object sender, EventArgs e) =>
            {

                var btn = buttonsender as KolliButton;
                chooseKolliBtnTxt.Text = btn.KolliNr.ToString() + ",";
                chooseKolliBtnTxt.SetSelection(chooseKolliBtnTxt.Text.Length);
                linearLayoutchooseKolli.Visibility = ViewStates.Visible;
                linearlayoutTotalKolli.Visibility = ViewStates.Gone;
                markKolli = true;
                myDialog.Dismiss();

            };

            // Shows the move bar and stores the article as the single selected row with parcel
            // number -1. MoveartOkBtn_Click sets the real number.
            moveBtn.Click += (object sender, EventArgs e) =>
            {
                var btn = buttonsender as ArticleButton;

                articleToMove = btn;

                linearlayoutMoveArtToKolli.Visibility = ViewStates.Visible;
                linearlayoutTotalKolli.Visibility = ViewStates.Gone;
                PopulateSpinnerWithKolliNr(articleToMove);

                arInfoMoveToKolliTxt.Text = string.Format("Artnamn: {0} | Artnr: {1} | Kollinr: {2} ", btn.ArticleName, btn.ArticleNr, btn.Kollinr.ToString());

                selectedLines = new List<KolliRowModel>
                {
                    new KolliRowModel{
                      KolliNr = -1,
                     Articlenr = btn.ArticleNr,
                     isSelected = true,
                    Articlename = btn.ArticleName,
                     Weight = btn.Weight,
                     Quantity = btn.Quantity,
                     OrderNo = btn.OrderNo,
                        GalbemexRowNumber = btn.GalbemexRowNumber
                    }
                };
                myDialog.Dismiss();
            };

            myDialog.Show();
        }

        /// <summary>
        /// The choices are the other parcels' numbers in column order, with 'Nytt kolli' last.
        /// </summary>
        private void PopulateSpinnerWithKolliNr(ArticleButton artbtn)
        {
            var adapterlist = listOfKolli.Where(x => x.KolliNr != artbtn.Kollinr).Select(x => x.KolliNr.ToString()).ToList();
            adapterlist.Add("Nytt kolli");
            var adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, adapterlist);

            adapter.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            this.spinnerMoveArtToKolli.Adapter = adapter;
        }

        /// <summary>
        /// Returns how many article buttons the parcel still has. At zero it deletes the parcel and
        /// returns 0.
        /// </summary>
        private int DeleteKolliifNoArticle(int kollinr)
        {
            var countIfArticles = listOfArticleBtns.Where(x => x.Kollinr == kollinr).ToList();
            if (countIfArticles.Any())
            {
                return countIfArticles.Count;
            }

            DeleteKollliByNr(kollinr);
            return 0;
        }

        /// <summary>
        /// Removes the parcel button from its column and then the column from horizontalLayout. The
        /// second removal fires ResetButtons, which renumbers the rest and rebuilds both lists
        /// before the totals are computed. An unknown number only refreshes the totals.
        /// </summary>
        private void DeleteKollliByNr(int kollinr)
        {
            try
            {
                var kolliToDelete = listOfKolli.Where(x => x.KolliNr == kollinr).FirstOrDefault();

                if (kolliToDelete != null)
                {
                    ViewGroup parent = (ViewGroup)kolliToDelete.Parent;
                    if (parent != null)
                    {
                        parent.RemoveView(kolliToDelete);
                        // This still shows the old count; the assignment after both removals shows
                        // the rebuilt one.
                        totalKolliTxt.Text = listOfKolli.Count.ToString();

                        ViewGroup inner = (ViewGroup)parent.Parent;
                        if (inner != null)
                        {
                            inner.RemoveView(parent);
                        }

                    }
                }
                totalKolliTxt.Text = listOfKolli.Count.ToString();
                var notpickedArticles = GetArticlesLeftToPick();
                totalNotPickedArticles.Text = GetArticlesLeftToPick().Sum(x => x.Quantity).ToStringCultureInfo();
                SetQuantityOnKolliText();
            }
            catch (Exception e)
            {
                Toast.MakeText(this, e.Message, ToastLength.Short).Show();
            }
        }

        private void DeleteArticleBtn_Click(object sender, EventArgs e)
        {

            if (sender is ArticleButton)
            {
                var art = sender as ArticleButton;
                Toast.MakeText(this, "delete art " + art.ArticleNr + " from Kolli" + art.Kollinr, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Opens the split dialog for one article and shows either the quantity field or the weight
        /// field, depending on split. The total weight is shown only when the article's weight is
        /// above zero.
        /// </summary>
        private void ArticlesActionDialog(object buttonsender, Defs.SplitArticlesBy split)
        {
            try
            {
                var artButton = buttonsender as ArticleButton;

                if (myDialog != null)
                {
                    myDialog = null;
                }

                myDialog = new Android.App.Dialog(this);
                myDialog.SetTitle("Dela artikel i flera kolli");
                myDialog.SetContentView(Resource.Layout.kolli_splitArticles);
                myDialog.Window.SetBackgroundDrawableResource(Resource.Layout.dialogBackground);

                var txtViewArtnr = myDialog.FindViewById<TextView>(Resource.Id.artnrTxtSplitByQty);
                var txtViewTotalArtQty = myDialog.FindViewById<TextView>(Resource.Id.totalArtAllQty);
                var txtViewArtweight = myDialog.FindViewById<TextView>(Resource.Id.artTotalWeightTxt);
                var totalWeightWithArtTxt = myDialog.FindViewById<TextView>(Resource.Id.totalWeightWithArtTxt);
                var totalArtnrByWeight = myDialog.FindViewById<TextView>(Resource.Id.artnrTxtSplitByQtyWeight);
                var linearLayoutSplitByQty = myDialog.FindViewById<LinearLayout>(Resource.Id.linearLayoutSplitByQty);
                var linearLayoutSplitByWeight = myDialog.FindViewById<LinearLayout>(Resource.Id.linearLayoutSplitByWeight);
                var OkBtn = myDialog.FindViewById<Button>(Resource.Id.splitByQtyBtnOk);
                var cancelBtn = myDialog.FindViewById<Button>(Resource.Id.splitByQtyBtnCancel);
                var artQtyPerKolliTxt = myDialog.FindViewById<EditText>(Resource.Id.qtyPerKolli);
                var artWeightPerKollixt = myDialog.FindViewById<EditText>(Resource.Id.artWeightPerKolli);

                txtViewArtnr.Text = artButton.ArticleName + " | " + artButton.ArticleNr;
                totalArtnrByWeight.Text = artButton.ArticleName + " | " + artButton.ArticleNr;
                totalWeightWithArtTxt.Text = artButton.Quantity.ToStringCultureInfo();
                txtViewTotalArtQty.Text = artButton.Quantity.ToStringCultureInfo();
                if (artButton.Weight > 0)
                {
                    // Example: 4 items of weight 2.5 show a total of 10.
                    txtViewArtweight.Text = (artButton.Quantity * artButton.Weight).ToStringCultureInfo();
                }

                switch (split)
                {
                    case Defs.SplitArticlesBy.Quantity:
                        linearLayoutSplitByWeight.Visibility = ViewStates.Gone;
                        artQtyPerKolliTxt.RequestFocus();
                        ShowHideKeyboard.ShowKeyboard(artQtyPerKolliTxt, this);
                        break;
                    case Defs.SplitArticlesBy.Weight:
                        linearLayoutSplitByQty.Visibility = ViewStates.Gone;

                        artWeightPerKollixt.RequestFocus();
                        ShowHideKeyboard.ShowKeyboard(artWeightPerKollixt, this);
                        break;
                }

                // Both split modes end in the quantity split, each with the text of its own field;
                // by weight, the quantity is the weight, as the total above shows.
                OkBtn.Click += delegate
                    {
                        CreateKolliByQtyPerKolli(artButton, split == Defs.SplitArticlesBy.Weight ? artWeightPerKollixt.Text : artQtyPerKolliTxt.Text);
                    };

                cancelBtn.Click += delegate
                {

                };

                myDialog.Show();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("OrderSplitKolliBy", e.Message);
            }
        }
        private void CreateKolliByWeight(ArticleButton artButton, string artWeightPerKollixt)
        {
            myDialog.Dismiss();
        }
        /// <summary>
        /// Splits an article into parcels that each hold the given quantity, plus one parcel for
        /// any remainder. Only an article alone in its parcel is split: that parcel is deleted, and
        /// the new parcels are numbered after the last remaining one. Quantities are handled in
        /// hundredths, so two decimals survive the modulo. Example: 11 per 3 gives 1100 / 300 =
        /// 3.67, rounded to 4 and lowered to 3, with remainder 200: three parcels of 3 and one of
        /// 2.
        /// </summary>
        private void CreateKolliByQtyPerKolli(ArticleButton artButton, string artQtyPerKolliTxt)
        {
            var _newQty = (artButton.Quantity * 100);
            var _oldQty = (artQtyPerKolliTxt.ConvertToDecimalCultureInfo() * 100);

            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even one,
            // rather than truncating. A per-parcel value of zero makes this decimal division throw
            // DivideByZeroException.
            int x = System.Convert.ToInt32(_newQty / _oldQty);
            decimal x_last = (decimal)System.Convert.ToInt32(_newQty % _oldQty) / 100;
            // When the ratio was rounded up, one full parcel is taken away again, so the full
            // parcels never exceed the quantity and the remainder is packed in its own parcel.
            if (x * _oldQty > _newQty)
                x--;
            _oldQty = _oldQty / 100;

            var articleInKolliNr = listOfArticleBtns.Where(a => a.Kollinr == artButton.Kollinr).ToList();

            if (articleInKolliNr.Count == 1)
            {

                // If the per-parcel quantity exceeds the article's quantity, x is 0 and nothing
                // changes. An equal quantity, such as 5 per 5, gives x = 1 and no remainder, so
                // the parcel is replaced by one new parcel of 5.
                if (x > 0)
                {
                    DeleteKollliByNr(artButton.Kollinr);
                    if (listOfKolli != null && listOfKolli.Any())
                    {
                        // Deletion renumbered the parcels, so the last number equals the count.
                        kolliIndex = listOfKolli.LastOrDefault().KolliNr;
                    }

                    for (int i = 0; i < x; ++i)
                    {

                        kolliIndex++;
                        var KolliLayout = GetSetKolliLayout();
                        KolliLayout.KolliNr = kolliIndex;
                        var scroll = GetSetScrollView();
                        scroll.KolliNr = kolliIndex;
                        var newLayout = GetSetInneLayout();
                        newLayout.KolliNr = kolliIndex;

                        var rowItem = new KolliRowModel
                        {
                            Articlenr = artButton.ArticleNr,
                            Quantity = _oldQty,
                            Articlename = artButton.ArticleName,
                            KolliNr = kolliIndex,
                            OrderNo = artButton.OrderNo,
                            GalbemexRowNumber = artButton.GalbemexRowNumber

                        };
                        newbtn = GetKolliButton(rowItem);

                        articleBtn = GetArticleBtn(rowItem);
                        // The head is replaced with server defaults, so the new parcels keep none
                        // of the deleted parcel's header values.
                        newbtn.kolliHead = PopulateValuesFromDefaultKolli(Globals.Instance.ServerGeneralSettings.TKolliSettings, null);

                        listOfArticleBtns.Add(articleBtn);
                        newLayout.AddView(articleBtn);
                        SetKolliWithChildrenLayoutInParent(KolliLayout, scroll, newLayout);

                        listOfKolli.Add(newbtn);
                    }
                }


                // The remainder parcel is created only for a positive remainder after the source
                // parcel was split. An exact division such as 9 by 3 yields just the x full parcels.
                if (x > 0 && x_last > 0)
                {

                    kolliIndex++;
                    var KolliLayout = GetSetKolliLayout();
                    KolliLayout.KolliNr = kolliIndex;
                    var scroll = GetSetScrollView();
                    scroll.KolliNr = kolliIndex;
                    var newLayout = GetSetInneLayout();
                    newLayout.KolliNr = kolliIndex;

                    var rowItem = new KolliRowModel
                    {
                        Articlenr = artButton.ArticleNr,
                        Quantity = x_last,
                        Articlename = artButton.ArticleName,
                        KolliNr = kolliIndex,
                        OrderNo = artButton.OrderNo,
                        GalbemexRowNumber = artButton.GalbemexRowNumber
                    };
                    newbtn = GetKolliButton(rowItem);

                    articleBtn = GetArticleBtn(rowItem);
                    listOfArticleBtns.Add(articleBtn);
                    newbtn.kolliHead = PopulateValuesFromDefaultKolli(Globals.Instance.ServerGeneralSettings.TKolliSettings, null);

                    newLayout.AddView(articleBtn);
                    SetKolliWithChildrenLayoutInParent(KolliLayout, scroll, newLayout);
                    listOfKolli.Add(newbtn);
                }
            }
            else if (articleInKolliNr.Count > 1)
            {
                Toast.MakeText(this, "Det går inte att dela när kolli har flera artiklar", ToastLength.Short).Show();
            }

            totalKolliTxt.Text = listOfKolli.Count.ToString();
            var notpickedArticles = GetArticlesLeftToPick();
            totalNotPickedArticles.Text = GetArticlesLeftToPick().Sum(x => x.Quantity).ToStringCultureInfo();
            SetQuantityOnKolliText();
            myDialog.Dismiss();
        }

        /// <summary>
        /// Refreshes each parcel caption from its number and the last four characters of its
        /// package identity. It also copies the button's number and order number into its head,
        /// which SaveKolli relies on to match rows to heads. A parcel without a head gets an empty
        /// one.
        /// </summary>
        private void SetQuantityOnKolliText()
        {
            foreach (var kolli in listOfKolli)
            {
                if (kolli.kolliHead == null)
                {
                    kolli.kolliHead = new KolliModel();
                }
                var SSCC = kolli.kolliHead.PackageIdentity;
                if (SSCC.Length >= 4)
                {
                    SSCC = SSCC.Substring(SSCC.Length - 4);
                }
                kolli.Text = "Kolli " + kolli.KolliNr + "\nSSCC: \n.." + SSCC;
                kolli.kolliHead.KolliNr = kolli.KolliNr;
                kolli.kolliHead.OrderNo = kolli.orderNo.ToString();
                kolli.SetTextSize(ComplexUnitType.Dip, 15f);

            }
        }
        /// <summary>
        /// Dismisses the progress dialog only while it is showing.
        /// </summary>
        private void DismissProgressDialog()
        {
            if (progressDialog != null && progressDialog.IsShowing)
            {
                RunOnUiThread(() =>
                {
                    progressDialog.Dismiss();
                });
            }
        }

        /// <summary>
        /// Shows an indeterminate progress dialog. The back key closes it through
        /// progressDialog_KeyPress.
        /// </summary>
        private void StartProgressDialog(string message)
        {
            if (progressDialog != null)
            {
                progressDialog = null;
            }

            progressDialog = new Android.App.ProgressDialog(this, Android.App.AlertDialog.ThemeTraditional);
            progressDialog = Android.App.ProgressDialog.Show(this, "Vänligen vänta...", message, true);
            progressDialog.KeyPress += progressDialog_KeyPress;
        }

        /// <summary>
        /// On the back key, the dismissal is posted to the UI thread from a new thread.
        /// </summary>
        private void progressDialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            if (e.KeyCode == Keycode.Back)
            {
                if (progressDialog != null)
                {
                    var myThread = new Thread(() =>
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                        });
                    });
                    myThread.Start();
                }
            }
        }
    }
}
