/*
 * Hosts the picking screens for one order line in a ViewPager. OnCreate reads the order line,
 * sub-modules, original barcode and scanner buffer from intent extras and passes them in a bundle
 * to a fragment adapter. It uses a three-tab adapter (pick, batch/serial, overview) when batch
 * number, best-before or serial number support is enabled on the server or the picklist write mode
 * is kolli rows, and a single-fragment adapter otherwise. Tabs and pages stay in step in both
 * directions. The current order line and scanner buffer live in Globals.Instance; the accessor
 * methods here read and write them, and they are saved to and restored from the instance state as
 * JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.IO;
using Logistik.Barcode;
using Logistik.Fragments;
using Logistik.Helpers;
using Logistik.Models;
using Newtonsoft.Json;
using OO4Service;
using LogistikService;


namespace Logistik.Activities
{
    [Activity(Label = "Plocka artikel")]
    public class ProductPickingMainView : BarcodeActivity
    {
        /// <summary>
        /// Static and shared by every instance: -1 until an instance runs OnCreate, which sets it
        /// to 0.
        /// </summary>
        public static int OnFirstTime = -1;

        /// <summary>
        /// Both are static, so each OnCreate replaces them and the most recently created instance's
        /// pager and adapter are the ones other code sees.
        /// </summary>
        public static ViewPager mPager;
        public static PagerAdapter mPagerAdapter;

        /// <summary>
        /// orderLine and suborderLine are local copies that the setter methods keep in step with
        /// the global order line.
        /// </summary>
        OrderLineModel orderLine;

        List<OrderSubModule> suborderLine;

        OrderLineModel prod;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                OrderModel order = new OrderModel();

                ActionBar.SetHomeButtonEnabled(true);
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                base.OnCreate(savedInstanceState);

                OnFirstTime = 0;

                orderLine = new OrderLineModel();
                suborderLine = new List<OrderSubModule>();

                string orderline = this.Intent.GetStringExtra("currentProduct");
                string submodules = this.Intent.GetStringExtra("subModules");
                string barcode = this.Intent.GetStringExtra("OriginalBarcode");
                string buffer = this.Intent.GetStringExtra("ScannerBuffer");

                // The line is deserialized from "currentProduct", while the raw JSON strings are
                // what the fragments receive in the bundle.
                orderLine = JsonConvert.DeserializeObject<OrderLineModel>(orderline);

                // Sub-modules are optional: when the extra is missing or empty, suborderLine stays
                // an empty list, and the bundle receives the same null or empty string.
                if (!string.IsNullOrEmpty(submodules))
                {
                    suborderLine = JsonConvert.DeserializeObject<List<OrderSubModule>>(submodules);
                }

                // Any one of these four settings selects the tabbed layout; for example, with only
                // serial numbers enabled the three tabs still appear.
                if (Globals.Instance.ServerGeneralSettings.ServerSettings.orderbatchnrenabled == TGenericFeatureMode.Enabled
                    || Globals.Instance.ServerGeneralSettings.ServerSettings.orderbastforeenabled == TGenericFeatureMode.Enabled
                    || Globals.Instance.ServerGeneralSettings.ServerSettings.orderserienrenabled == TGenericFeatureMode.Enabled
                    || Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.WriteToKolliRows)
                {
                    ActionBar.NavigationMode = ActionBarNavigationMode.Tabs;
                    SetContentView(Resource.Layout.ArticlePickingMainContainer);

                    mPager = FindViewById<ViewPager>(Resource.Id.ArticlePickingPager0);

                    var tabBackgroundColor = new ColorDrawable(Color.Black);
                    this.ActionBar.SetStackedBackgroundDrawable(tabBackgroundColor);

                    //Tab Artnr, order quantity etc.

                    ActionBar.Tab tab = ActionBar.NewTab();
                    tab.SetText(Resources.GetString(Resource.String.ArticlePickingTab));
                    tab.SetIcon(Resource.Drawable.tab_icon_pick);
                    // Selecting a tab moves the pager to the matching page without animation and
                    // then refreshes that page's fragment. The adapter check matters because the
                    // tabs are added before mPager.Adapter is assigned further down.
                    tab.TabSelected += delegate (object sender, ActionBar.TabEventArgs args)
                    {
                        mPager.SetCurrentItem(0, false);
                        if (mPager.Adapter != null)
                        {
                            var adapter = mPager.Adapter as ArticlePickingFragmentsAdapter;
                            var fragment = adapter.GetFragment(0) as ArticlePickingMainFragment;
                            fragment.UpdateQuantity();
                        }
                    };
                    this.ActionBar.AddTab(tab);

                    tab = ActionBar.NewTab();
                    tab.SetText(Resources.GetString(Resource.String.ArticlePickingBatchNrTab));
                    tab.SetIcon(Resource.Drawable.icon_batchandserialnr);
                    // The second tab maps to page 1 and refreshes the batch and serial number
                    // view.
                    tab.TabSelected += delegate (object sender, ActionBar.TabEventArgs args)
                    {
                        mPager.SetCurrentItem(1, false);
                        if (mPager.Adapter != null)
                        {
                            var adapter = mPager.Adapter as ArticlePickingFragmentsAdapter;
                            var fragment = adapter.GetFragment(1) as ArticlePickingBatchAndSerialFragment;
                            fragment.UpdateBatchSerialView();
                        }

                    };
                    this.ActionBar.AddTab(tab);

                    tab = ActionBar.NewTab();
                    tab.SetText(Resources.GetString(Resource.String.ArticlePickingCollording));
                    tab.SetIcon(Resource.Drawable.ic_stop_white_24dp);
                    // The third tab maps to page 2 and reloads the overview list.
                    tab.TabSelected += delegate (object sender, ActionBar.TabEventArgs args)
                    {
                        mPager.SetCurrentItem(2, false);
                        if (mPager != null)
                        {
                            var adapter = mPager.Adapter as ArticlePickingFragmentsAdapter;
                            var fragment = adapter.GetFragment(2) as ArticlePickingOverviewFragment;
                            fragment.SetListViewWithNewData();

                        }
                    };
                    this.ActionBar.AddTab(tab);

                    // The fragments read these bundle keys, which differ from the intent extras:
                    // "currentProduct" becomes "OrderLine" and "subModules" becomes "SubModule".
                    Bundle bundle = new Bundle();
                    bundle.PutString("OrderLine", orderline);
                    bundle.PutString("SubModule", submodules);
                    bundle.PutString("OriginalBarcode", barcode);
                    bundle.PutString("ScannerBuffer", buffer);

                    mPagerAdapter = new ArticlePickingFragmentsAdapter(SupportFragmentManager, bundle, this);

                    //Set adapter
                    mPager.Adapter = mPagerAdapter;
                    //Set Listener
                    mPager.PageSelected += delegate (object sender, ViewPager.PageSelectedEventArgs e)
                    {
                        // Swiping selects the matching tab, which works because tab index and page
                        // position are the same.
                        this.ActionBar.SetSelectedNavigationItem(e.Position);
                    };
                }

                else
                {
                    // Without tabs, the same layout and the same bundle keys are used, and the
                    // navigation mode is left at its default.
                    SetContentView(Resource.Layout.ArticlePickingMainContainer);
                    Bundle bundle = new Bundle();
                    bundle.PutString("OrderLine", orderline);
                    bundle.PutString("SubModule", submodules);
                    bundle.PutString("OriginalBarcode", barcode);
                    bundle.PutString("ScannerBuffer", buffer);

                    //Set adapter
                    mPager = FindViewById<ViewPager>(Resource.Id.ArticlePickingPager0);
                    mPagerAdapter = new ArticlePickingSingleFragmentAdapter(SupportFragmentManager, bundle, this);
                    mPager.Adapter = mPagerAdapter;
                }
            }
            catch (Exception ex)
            {
                // Any exception during setup is shown as a short toast and logged; the activity
                // stays open with whatever was set up before the failure.
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
                Log.Error("ProductPickingMainView", ex.Message);
            }

        }

        public override void OnBackPressed()
        {
            if (mPager.CurrentItem == 0)
            {
                // If the user is currently looking at the first step, allow the system to handle the
                // Back button. This calls finish() on this activity and pops the back stack.
                base.OnBackPressed();
            }
            else
            {
                // Otherwise, select the previous step.
                mPager.SetCurrentItem(mPager.CurrentItem - 1, true);

            }

        }

        /// <summary>
        /// The shared globals are saved as JSON so they can be restored if the process is
        /// recreated. The fragments are not: live fragments do not survive JSON, and the
        /// fragment manager restores them itself.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("GlobalScannerBuffer", Newtonsoft.Json.JsonConvert.SerializeObject(Globals.Instance.Current_ScannerBuffer));
            outState.PutString("GlobalCurrentLine", Newtonsoft.Json.JsonConvert.SerializeObject(Globals.Instance.Current_Picklist_OrderLine_Logistik));
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            // Reads back the two keys written by OnSaveInstanceState and replaces the globals
            // before the base restore runs.
            var buffer = savedInstanceState.GetString("GlobalScannerBuffer");
            var currentLine = savedInstanceState.GetString("GlobalCurrentLine");


            Globals.Instance.Current_ScannerBuffer = Newtonsoft.Json.JsonConvert.DeserializeObject<ScannerBuffer>(buffer);
            Globals.Instance.Current_Picklist_OrderLine_Logistik = Newtonsoft.Json.JsonConvert.DeserializeObject<OrderLineModel>(currentLine);

            base.OnRestoreInstanceState(savedInstanceState);
        }

        public OrderLineModel GetOrderLine()
        {
            // Returns the global line, not the orderLine field, so fragments see whatever was last
            // stored globally.
            return Globals.Instance.Current_Picklist_OrderLine_Logistik;
        }

        public List<OrderSubModule> GetOrderSubModules()
        {
            return Globals.Instance.Current_Picklist_OrderLine_Logistik.SubModules;
        }

        /// <summary>
        /// The model becomes the global line before its SubModules is set, so the caller's model
        /// object also ends up holding the list.
        /// </summary>
        public void SetOrderLineModelwithSubModule(OrderLineModel model, List<OrderSubModule> list)
        {
            Globals.Instance.Current_Picklist_OrderLine_Logistik = model;
            Globals.Instance.Current_Picklist_OrderLine_Logistik.SubModules = list;
            orderLine = model;
            suborderLine = list;
        }

        /// <summary>
        /// Replaces the sub-modules on both the local and the global line, then recomputes picked
        /// items only on the global line as the sum over sub-modules; sub-modules with 2, 3 and 5
        /// picked give 10.
        /// </summary>
        public void SetOrderLineSubModuleList(List<OrderSubModule> list)
        {
            suborderLine = list;
            orderLine.SubModules = list;

            Globals.Instance.Current_Picklist_OrderLine_Logistik.SubModules = list;
            Globals.Instance.Current_Picklist_OrderLine_Logistik.PickedItems = list.Sum(q => q.PickedItems);
        }

        public void Set_ScannerBuffer(ScannerBuffer buffer)
        {
            // The scanner buffer is kept only in the globals, so it outlives this activity
            // instance.
            Globals.Instance.Current_ScannerBuffer = buffer;
        }

        public ScannerBuffer Get_ScannerBuffer()
        {
            return Globals.Instance.Current_ScannerBuffer;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            // Uses the same menu resource as the other screens; returning true shows it.
            this.MenuInflater.Inflate(Resource.Menu.customer_order_entry, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The base result is not used; true is returned for every item.
            base.OnOptionsItemSelected(item);
            var i = item.ItemId;
            switch (i)
            {
                case Resource.Id.generalMenuItem_Settings:
                    Intent intentUserSettings = new Intent(this, typeof(UserSettings));
                    StartActivity(intentUserSettings);
                    break;
                case Resource.Id.generalMenuItem_Logistik:
                    // Unlike the about screen, this item always opens MainActivity without
                    // checking the app status flags.
                    Intent intentOrderMenu = new Intent(this, typeof(MainActivity));
                    StartActivity(intentOrderMenu);
                    break;

                // Home goes through OnBackPressed, so it moves back one page and leaves the
                // activity only from page 0.
                case Android.Resource.Id.Home:
                    this.OnBackPressed();
                    break;
            }
            return true;
        }
    }
}
