/*
 * An Android screen that lists the settings categories and opens the matching settings activity
 * when a row is tapped. OnCreate fills the Values array and binds it to the ListView through an
 * ArrayAdapter. OnItemClick reads the tapped label back from that same array by position and
 * compares it with the label constants to choose the target activity. The action bar's home button
 * acts as back, and its refresh item opens a main screen chosen from server status flags held in
 * Globals.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Logistik.Controllers;

namespace Logistik
{
    [Activity(Label = "Inställningar", Icon = "@drawable/icon")]
	public class UserSettings : Activity
	{
        /// <summary>
        /// Each constant serves as both the row text shown to the user and the key OnItemClick
        /// matches on, so editing one string changes the display and the routing together.
        /// </summary>
        private const string MAGIC_STRING_OOSETTINGS = "OrderOnline";
        private const string MAGIC_STRING_SERVER_SETTINGS = "Server";
        private const string MAGIC_STRING_PICKLIST_SETTINGS = "Plocklista";
        private const string MAGIC_STRING_DELIVERY_SETTINGS = "Leverans";
        private const string MAGIC_STRING_ABOUT = "Om oss";
        private const string MAGIC_STRING_INVENTORY_SETTINGS = "Inventering";

        private const string MAGIC_STRING_MANUAL_IN_OUT_SETTINGS = "In/utleverans";

        private ArrayAdapter adapter;
        string[] Values;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Window features must be requested before SetContentView, or Android rejects the
            // request.
            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.settings);

            ActionBar.NavigationMode = Android.App.ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            var theListView = FindViewById<ListView>(Resource.Id.listView1);

            // The array order sets the row order, and OnItemClick indexes this same array by click
            // position. For example, tapping the third row gives Position 2, which maps to
            // "OrderOnline" and opens OrderEntrySettings.
            Values = new string[] {
                MAGIC_STRING_SERVER_SETTINGS,
                MAGIC_STRING_INVENTORY_SETTINGS,
                MAGIC_STRING_OOSETTINGS,
                MAGIC_STRING_PICKLIST_SETTINGS,
                MAGIC_STRING_DELIVERY_SETTINGS,
                MAGIC_STRING_MANUAL_IN_OUT_SETTINGS,
                MAGIC_STRING_ABOUT};

            adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, Values);
            theListView.Adapter = adapter;

            theListView.ItemClick += OnItemClick;
        }

        protected void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Equals is an ordinal, case-sensitive comparison, so a label matches only the exact
            // constant it came from. A row with no matching branch does nothing.
            string pickedVal = Values[e.Position];
            Intent intent;
            if (pickedVal.Equals(MAGIC_STRING_SERVER_SETTINGS))
            {
                intent = new Intent(this, typeof(GalbemexServerSettings));
                StartActivity(intent);
                // Only this branch finishes the list screen, so going back from server settings
                // does not return to this list.
                Finish();
            }
            else if (pickedVal.Equals(MAGIC_STRING_OOSETTINGS))
            {
                intent = new Intent(this, typeof(Logistik.Activities.Settings.OrderEntrySettings));
                StartActivity(intent);
            }
            else if (pickedVal.Equals(MAGIC_STRING_INVENTORY_SETTINGS))
            {
                intent = new Intent(this, typeof(Logistik.Activities.SettingsInventoryModes));
                StartActivity(intent);
            }
            else if (pickedVal.Equals(MAGIC_STRING_PICKLIST_SETTINGS))
            {
                intent = new Intent(this, typeof(Logistik.Activities.Settings.PicklistSettings));
                StartActivity(intent);
            }
            else if (pickedVal.Equals(MAGIC_STRING_ABOUT))
            {
                intent = new Intent(this, typeof(Logistik.Activities.About));
                StartActivity(intent);
            }
            else if (pickedVal.Equals(MAGIC_STRING_DELIVERY_SETTINGS))
            {
                intent = new Intent(this, typeof(Logistik.Activities.Settings.PrinterSettings));
                StartActivity(intent);
            }
            else if (pickedVal.Equals(MAGIC_STRING_MANUAL_IN_OUT_SETTINGS))
            {
                intent = new Intent(this, typeof(Logistik.Activities.Settings.ManualInOutSettings));
                StartActivity(intent);
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            // Returning true makes the inflated shared menu visible.
            this.MenuInflater.Inflate(Resource.Menu.logistik_options_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Handles the up arrow enabled in OnCreate as an ordinary back press.
                    OnBackPressed();
                    break;
                case Resource.Id.LogistikMenuRefresh:
                    // The Logistik flag is checked first and wins when both flags are set. If
                    // neither flag is set, refresh opens nothing.
                    if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus)
                    {
                        var intent = new Intent(this, typeof(MainActivity));
                        StartActivity(intent);
                    }
                    else if (Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus)
                    {
                        var intent = new Intent(this, typeof(OrderEntryMainView));
                        StartActivity(intent);
                    }
                    break;
                case Resource.Id.LogistikMenuOO:
                    break;

            }
            // True is returned for every item, including unrecognized ids, so every selection is
            // reported as handled.
            return true;
        }
    }
}
