/*
 * Lets the user choose whether project, profit centre and comments are remembered for manual
 * deliveries in and out. The choices are stored as six booleans in the app's default
 * SharedPreferences. OnCreate loads each checkbox from its key. When nothing has been saved yet,
 * project and profit centre default to checked and comments to unchecked. Save writes all six keys
 * and commits before closing. Cancel or Back closes without writing, so any toggles made are lost.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;

using Logistik;
using Logistik.Barcode;
using Logistik.Helpers;

using Logistik.Models;
using Logistik.Controllers;
using Newtonsoft.Json;
using Android.Graphics;

namespace Logistik.Activities.Settings
{
    [Activity(Label = "Manuell In/ut - inställningar")]
    public class ManualInOutSettings : Activity
    {
        CheckBox prefsRemInProjectCB;
        CheckBox prefsInRemProfitCentreCB;
        CheckBox prefsInRemCommentCB;

        CheckBox prefsOutRemProjectCB;
        CheckBox prefsOutRemProfitCentreCB;
        CheckBox prefsOutRemCommentCB;

        /// <summary>
        /// The editor is created only in SavemodesBtn_Click, which also fetches the preferences
        /// again.
        /// </summary>
        ISharedPreferences _prefs;
        ISharedPreferencesEditor _editor;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ManualInSettingsLayout);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);


            prefsRemInProjectCB = FindViewById<CheckBox>(Resource.Id.prefsRemInProject);
            prefsInRemProfitCentreCB = FindViewById<CheckBox>(Resource.Id.prefsInRemProfitCentre);
            prefsInRemCommentCB = FindViewById<CheckBox>(Resource.Id.prefsInRemComment);

            prefsOutRemProjectCB = FindViewById<CheckBox>(Resource.Id.prefsOutRemProject);
            prefsOutRemProfitCentreCB = FindViewById<CheckBox>(Resource.Id.prefsOutRemProfitCentre);
            prefsOutRemCommentCB = FindViewById<CheckBox>(Resource.Id.prefsOutRemComment);

            Button savemodesBtn = FindViewById<Button>(Resource.Id.saveModesBtn);
            Button cancelmodesBtn = FindViewById<Button>(Resource.Id.cancelModesBtn);

            savemodesBtn.Click += SavemodesBtn_Click;
            cancelmodesBtn.Click += CancelmodelBtn_Click;

            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);


            // These key strings have to match the ones written in SavemodesBtn_Click, or saved
            // choices would come back as the defaults given here.
            prefsRemInProjectCB.Checked = _prefs.GetBoolean("ManualDeliveryIn_RememberProject", true);
            prefsInRemProfitCentreCB.Checked = _prefs.GetBoolean("ManualDeliveryIn_RememberProfitCentre", true);
            prefsInRemCommentCB.Checked = _prefs.GetBoolean("ManualDeliveryIn_RememberComments", false);
            prefsOutRemProjectCB.Checked = _prefs.GetBoolean("ManualDeliveryOut_RememberProject", true);
            prefsOutRemProfitCentreCB.Checked = _prefs.GetBoolean("ManualDeliveryOut_RememberProfitCentre", true);
            prefsOutRemCommentCB.Checked = _prefs.GetBoolean("ManualDeliveryOut_RememberComments", false);

        }

        void CancelmodelBtn_Click(object sender, EventArgs e)
        {
            Finish();
        }

        void SavemodesBtn_Click(object sender, EventArgs e)
        {

            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            _editor = _prefs.Edit();

            // All six keys are written, unchanged ones included, so after the first save the
            // defaults in OnCreate no longer take effect.
            _editor.PutBoolean("ManualDeliveryIn_RememberProject", prefsRemInProjectCB.Checked);
            _editor.PutBoolean("ManualDeliveryIn_RememberProfitCentre", prefsInRemProfitCentreCB.Checked);
            _editor.PutBoolean("ManualDeliveryIn_RememberComments", prefsInRemCommentCB.Checked);

            _editor.PutBoolean("ManualDeliveryOut_RememberProject", prefsOutRemProjectCB.Checked);
            _editor.PutBoolean("ManualDeliveryOut_RememberProfitCentre", prefsOutRemProfitCentreCB.Checked);
            _editor.PutBoolean("ManualDeliveryOut_RememberComments", prefsOutRemCommentCB.Checked);

            // Commit writes synchronously before Finish runs, so the values are already stored
            // when the previous screen resumes.
            _editor.Commit();

            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            // The toolbar Up arrow behaves like Back and saves nothing. Both branches end in the
            // base call.
            if (id == Android.Resource.Id.Home)
            {
                this.OnBackPressed();
            }
            else
            {
                return base.OnOptionsItemSelected(item);
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
