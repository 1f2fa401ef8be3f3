/*
 * Shows and edits three OrderOnline settings held in Globals: the order mode, the parcel (kolli)
 * mode and whether the delivery module opens afterwards. OnCreate sets the radio buttons and the
 * checkbox from Globals. SaveBtn_Click reads them back and stores them in the default shared
 * preferences as enum names and a boolean. It then updates Globals so the running app uses the new
 * values. Cancel and the up arrow leave without writing anything.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;

namespace Logistik.Activities.Settings
{
    /// <summary>
    /// OrderOnline settings: order mode (simple or grouped articles), how parcels are used, and
    /// whether the delivery module opens after an order is created. Stored in the preferences
    /// OOApplication.InitApplicationData reads, and applied at once.
    /// </summary>
    [Activity(Label = "OrderOnline - inställningar")]
    public class OrderEntrySettings : Activity
    {
        /// <summary>
        /// OnCreate checks one button in the order-mode group and one in the parcel group, based on
        /// Globals.
        /// </summary>
        RadioButton simpleModeRadio, groupedModeRadio;
        RadioButton kolliNoneRadio, kolliManuallyRadio, kolliManuallyCreateOneRadio, kolliAutomaticallyRadio;
        CheckBox openDeliveryModuleChk;

        ISharedPreferences _prefs;
        ISharedPreferencesEditor _editor;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.OrderEntrySettings);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            simpleModeRadio = FindViewById<RadioButton>(Resource.Id.OrderNormalModeRadioBtn);
            groupedModeRadio = FindViewById<RadioButton>(Resource.Id.GroupedOrderRadioBtn);
            kolliNoneRadio = FindViewById<RadioButton>(Resource.Id.DontUseKolliRBtn);
            kolliManuallyRadio = FindViewById<RadioButton>(Resource.Id.DontCreateKolliAutomaticallyRBtn);
            kolliManuallyCreateOneRadio = FindViewById<RadioButton>(Resource.Id.CreateOneKolliAtBeggining);
            kolliAutomaticallyRadio = FindViewById<RadioButton>(Resource.Id.CreateAutomaticallyKolliRBtn);
            openDeliveryModuleChk = FindViewById<CheckBox>(Resource.Id.OpenDeliveryModuleSettingChk);

            FindViewById<Button>(Resource.Id.SaveBtn).Click += SaveBtn_Click;
            FindViewById<Button>(Resource.Id.CancelBtn).Click += (s, e) => Finish();

            // Any mode other than GroupedMode shows as simple.
            groupedModeRadio.Checked = Globals.Instance.OrderOnline_OrderMode == Defs.OrderOnlineOrderMode.GroupedMode;
            simpleModeRadio.Checked = !groupedModeRadio.Checked;
            // A None or unlisted parcel mode falls to the default branch and shows as not using
            // parcels.
            switch (Globals.Instance.CreateKolliMode)
            {
                case Defs.OrderOnlineUseKolliMode.UseManually:
                    kolliManuallyRadio.Checked = true;
                    break;
                case Defs.OrderOnlineUseKolliMode.UseManuallyCreateOne:
                    kolliManuallyCreateOneRadio.Checked = true;
                    break;
                case Defs.OrderOnlineUseKolliMode.CreateAutomatically:
                    kolliAutomaticallyRadio.Checked = true;
                    break;
                default:
                    kolliNoneRadio.Checked = true;
                    break;
            }
            openDeliveryModuleChk.Checked = Globals.Instance.OpenDeliveryModule;
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // Only the grouped radio is read; anything else saves SimpleMode.
            var orderMode = groupedModeRadio.Checked ? Defs.OrderOnlineOrderMode.GroupedMode : Defs.OrderOnlineOrderMode.SimpleMode;

            // Starts at None, so if no parcel radio is checked, None is saved. If several were
            // checked, the first in this order wins.
            var kolliMode = Defs.OrderOnlineUseKolliMode.None;
            if (kolliManuallyRadio.Checked)
                kolliMode = Defs.OrderOnlineUseKolliMode.UseManually;
            else if (kolliManuallyCreateOneRadio.Checked)
                kolliMode = Defs.OrderOnlineUseKolliMode.UseManuallyCreateOne;
            else if (kolliAutomaticallyRadio.Checked)
                kolliMode = Defs.OrderOnlineUseKolliMode.CreateAutomatically;

            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            _editor = _prefs.Edit();
            // Both modes are stored by enum member name, such as "GroupedMode", not by number.
            _editor.PutString(Defs.SharedPrefs.OrderOnlineOrderMode, orderMode.ToString());
            _editor.PutString(Defs.SharedPrefs.OrderOnlineUseKolliMode, kolliMode.ToString());
            // The key is written here as a literal, unlike the two Defs.SharedPrefs keys above.
            _editor.PutBoolean("OpenDeliveryModule", openDeliveryModuleChk.Checked);
            // Commit is synchronous, so the values are on disk before Globals change and the
            // screen closes.
            _editor.Commit();

            // Globals are set as well, so the rest of the app uses the new values at once without
            // reading the preferences again.
            Globals.Instance.OrderOnline_OrderMode = orderMode;
            Globals.Instance.CreateKolliMode = kolliMode;
            Globals.Instance.OpenDeliveryModule = openDeliveryModuleChk.Checked;

            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The up arrow behaves like Back and discards any unsaved choices.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
