/*
 * Lets the user pick between normal and offline inventory mode. The choice is stored in shared
 * preferences as 1 (normal) or 2 (offline) and mirrored into the static
 * Inventory.inventoryModeState that the inventory screens read. Saving also asks SQLiteController
 * to clear history tied to the mode being left.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using static Logistik.Defs;
using Android.Preferences;

using Logistik.Controllers;

namespace Logistik.Activities
{
    [Activity (Label = "Inventering")]			
	public class SettingsInventoryModes : Activity
	{
        RadioButton normalmodeRadio;
        RadioButton offlinemodeRadio;

        ISharedPreferences _prefs;
        ISharedPreferencesEditor _editor;

        protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

            SetContentView (Resource.Layout.settings_inventory_modes);
           
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            normalmodeRadio = FindViewById<RadioButton>(Resource.Id.normalmode_Radio);
            offlinemodeRadio = FindViewById<RadioButton>(Resource.Id.offlinemode_radio);

            Button savemodesBtn = FindViewById<Button>(Resource.Id.savemodesBtn);
            Button cancelmodelBtn = FindViewById<Button>(Resource.Id.cancelmodesBtn);

            savemodesBtn.Click += savemodesBtn_Click;
            cancelmodelBtn.Click += cancelmodelBtn_Click;

            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // A setting that was never saved reads as 1, so normal mode is the default.
            int activeState = _prefs.GetInt(SharedPrefs.InventoryModes, 1);

            // This also sets the static mode, so just opening this screen brings it in line with
            // the stored preference.
            PopulateDefaultRadioByState(activeState);
        }

        private void cancelmodelBtn_Click(object sender, EventArgs e)
        {
            Finish();
        }

        private void savemodesBtn_Click(object sender, EventArgs e)
        {
            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            _editor = _prefs.Edit();

            // Anything other than a checked normal radio is saved as offline mode.
            if( normalmodeRadio.Checked == true)
            {
                //State 1 == NormalState
                _editor.PutInt(Defs.SharedPrefs.InventoryModes, 1);
                Inventory.inventoryModeState = Defs.InventoryModeStates.NormalState;
                //Save note, get info on what mode was previously used: State 2 == OfflineState
                //If it's offline state then we want to delete all history, otherwise do nothing
                SQLiteController.DeleteHistoryWhenInventoryModesChanged(Defs.InventoryModeStates.OfflineState);
            }
            else
            {
                //State 2 == OfflineState
                _editor.PutInt(Defs.SharedPrefs.InventoryModes, 2);
                Inventory.inventoryModeState = Defs.InventoryModeStates.OfflineState;
                //Save note, get info on what mode was previously used: State 1 == NormalState
                //If it's normal state then we want to delete all history, otherwise do nothing
                SQLiteController.DeleteHistoryWhenInventoryModesChanged(Defs.InventoryModeStates.NormalState);
            }

            // Commit writes the preference synchronously, before the screen closes.
            _editor.Commit();
            Finish();
        }

        /// <summary>
        /// Values other than 1 or 2 leave both radios unchecked and the static mode unchanged.
        /// </summary>
        private void PopulateDefaultRadioByState(int state)
        {
            //State 1 == NormalState
            if (state == 1)
            {
                normalmodeRadio.Checked = true;
                Inventory.inventoryModeState = Defs.InventoryModeStates.NormalState;
            }
            //State 2 == OfflineState
            else if (state == 2)
            {
                offlinemodeRadio.Checked = true;
                Inventory.inventoryModeState = Defs.InventoryModeStates.OfflineState;
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            
            // Home acts as back; base is called on both paths and its result is returned.
            if (id == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            else
            {
                return base.OnOptionsItemSelected(item);
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
