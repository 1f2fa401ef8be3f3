/*
 * Loads the default printer row from SQLite, or builds a fresh one marked default when none is
 * found, and fills the form from it. The server-printer checkbox is filled from the flag in
 * Globals. On Save it writes the printer back to the database and the flag to shared preferences
 * and Globals. The printer object is kept from OnCreate until Save, so a loaded row keeps its Id
 * and is updated rather than stored twice. Cancel and home leave without writing.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using Logistik.Controllers;
using Logistik.Models;

namespace Logistik.Activities.Settings
{
    /// <summary>
    /// Delivery printing: the receipt printer (name and address of the default printer in SQLite)
    /// and whether the delivery module prints a receipt on it, and whether delivery notes go to the
    /// server's printer ("PrintWithServersPrinter").
    /// </summary>
    [Activity(Label = "Leverans - inställningar")]
    public class PrinterSettings : Activity
    {
        EditText printerNameTxt, printerAddressTxt;
        CheckBox printReceiptChk, printServerPrinterChk;
        PrintersModel printer;

        ISharedPreferences _prefs;
        ISharedPreferencesEditor _editor;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.PrinterSettings);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            printerNameTxt = FindViewById<EditText>(Resource.Id.printerNameTxt);
            printerAddressTxt = FindViewById<EditText>(Resource.Id.printerMacAddressTxt);
            printReceiptChk = FindViewById<CheckBox>(Resource.Id.PrintReceiptDeliveryModuleChk);
            printServerPrinterChk = FindViewById<CheckBox>(Resource.Id.PrintServerPrinterChk);

            FindViewById<Button>(Resource.Id.SaveBtn).Click += SaveBtn_Click;
            FindViewById<Button>(Resource.Id.CancelBtn).Click += (s, e) => Finish();

            // A printer built here has Id 0, which Save uses to choose Insert over Update.
            printer = SQLiteController.GetDefaultPrinter() ?? new PrintersModel { DefaultPrinter = true };
            printerNameTxt.Text = printer.PrinterName;
            printerAddressTxt.Text = printer.MacAddress;
            printReceiptChk.Checked = printer.PrintInDeliveryModule;
            printServerPrinterChk.Checked = Globals.Instance.PrintWithServersPrinter_DeliveryModule;
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            printer.PrinterName = printerNameTxt.Text.Trim();
            printer.MacAddress = printerAddressTxt.Text.Trim();
            printer.PrintInDeliveryModule = printReceiptChk.Checked;
            // Set again on save so the stored row stays flagged as the default printer.
            printer.DefaultPrinter = true;
            // The using block disposes the connection even if Insert or Update throws. Such an
            // exception is not caught here, so the preferences below are then not written.
            using (var db = SQLiteController.GetLogistikDbConn())
            {
                // Id 0 marks a printer built in OnCreate because none was found, so it is
                // inserted; a loaded printer is updated in place.
                if (printer.Id == 0)
                    db.Insert(printer);
                else
                    db.Update(printer);
            }

            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            _editor = _prefs.Edit();
            _editor.PutBoolean(Defs.SharedPrefs.PrintWithServersPrinter, printServerPrinterChk.Checked);
            _editor.Commit();
            // Globals is updated after the commit, so code running in the delivery module sees the
            // new choice without reading preferences again.
            Globals.Instance.PrintWithServersPrinter_DeliveryModule = printServerPrinterChk.Checked;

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
