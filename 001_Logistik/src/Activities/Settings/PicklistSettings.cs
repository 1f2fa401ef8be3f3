/*
 * Shows a two-choice screen for where picked data is written, preselected from the mode held in
 * Globals. On Save it stores the chosen mode in the default shared preferences and then copies it
 * into Globals, so the running app uses it without a restart. Cancel and the action-bar home
 * button leave without writing anything.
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
    /// Where picked batch, serial and SSCC data is written: on the order rows or on the parcel
    /// rows. Stored in "PicklistSettingsWriteMode", as OOApplication.InitApplicationData reads it,
    /// and applied at once.
    /// </summary>
    [Activity(Label = "Plocklista - inställningar")]
    public class PicklistSettings : Activity
    {
        RadioButton orderRowsRadio, kolliRowsRadio;

        ISharedPreferences _prefs;
        ISharedPreferencesEditor _editor;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.PicklistSettings);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            orderRowsRadio = FindViewById<RadioButton>(Resource.Id.OrderSplitOrderRowRadioBtn);
            kolliRowsRadio = FindViewById<RadioButton>(Resource.Id.OrderRowSplitiKolliRadioBtn);

            FindViewById<Button>(Resource.Id.SaveBtn).Click += SaveBtn_Click;
            FindViewById<Button>(Resource.Id.CancelBtn).Click += (s, e) => Finish();

            // Only the kolli-rows mode checks the kolli radio. Any other value, including an unset
            // default, falls to the order-rows radio, so exactly one of the two is checked when
            // the screen opens.
            kolliRowsRadio.Checked = Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.WriteToKolliRows;
            orderRowsRadio.Checked = !kolliRowsRadio.Checked;
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // The mode is decided by the kolli radio alone, so anything but a checked kolli radio
            // saves order rows.
            var mode = kolliRowsRadio.Checked ? Defs.PickListSettingsWritMode.WriteToKolliRows : Defs.PickListSettingsWritMode.WriteToOrderRows;

            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            _editor = _prefs.Edit();
            // The enum member's name is stored, not its number, so renaming a member changes the
            // text that is written.
            _editor.PutString(Defs.SharedPrefs.PicklistSettingsWriteMode, mode.ToString());
            _editor.Commit();

            Globals.Instance.PicklistSettingsWriteOrderRowMode = mode;
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
