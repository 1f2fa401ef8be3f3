/*
 * Loads the print and e-mail choices stored on a locally saved order's head into three matching
 * groups of controls: order acknowledgement, delivery note and pick list. Each group has a print
 * checkbox, a printer spinner, an e-mail checkbox, and recipient and Bcc fields. OnCreate parses
 * the order id from the intent, reads the order through SQLiteController.Get_Loaded_Order and
 * fills the controls. SavePrinting reads the same order again by the stored orderId, copies every
 * control value onto its head and passes it to SQLiteController.Update_Loaded_Order. Saving
 * therefore depends on OnCreate having parsed orderId first.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Logistik.Controllers;
using static Logistik.OOApplication;

namespace Logistik
{
    /// <summary>
    /// Edits the print and e-mail choices of the local order's head (order acknowledgement,
    /// delivery note, pick list) that are carried out after the order is saved to the ERP. The
    /// order is given by the "orderId" extra.
    /// </summary>
    [Activity(Label = "Utskrifter")]
    public class OrderEntryPrinting : Activity
    {
        /// <summary>
        /// Parsed from the "orderId" string extra in OnCreate and used again by SavePrinting to
        /// re-read the order; if parsing fails the activity finishes before anything uses it.
        /// </summary>
        private int orderId;
        /// <summary>
        /// Each document type has one control of each kind. The name prefixes orderAck,
        /// deliveryNote and pickList match the head's ordererkannande, foljesedel and plocklista
        /// columns.
        /// </summary>
        private CheckBox orderAckPrintChk, orderAckEmailChk, deliveryNotePrintChk, deliveryNoteEmailChk, pickListPrintChk, pickListEmailChk;
        private Spinner orderAckPrinter, deliveryNotePrinter, pickListPrinter;
        private EditText orderAckMailTo, orderAckBcc, deliveryNoteMailTo, deliveryNoteBcc, pickListMailTo, pickListBcc;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.OrderEntryPrinting);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            orderAckPrintChk = FindViewById<CheckBox>(Resource.Id.orderkannandePrintChk);
            orderAckPrinter = FindViewById<Spinner>(Resource.Id.orderAckPrinterSpinner);
            orderAckEmailChk = FindViewById<CheckBox>(Resource.Id.orderkannandeSendEmailChk);
            orderAckMailTo = FindViewById<EditText>(Resource.Id.orderKannandeEmailAddress);
            orderAckBcc = FindViewById<EditText>(Resource.Id.orderKannandeEmailBcc);
            deliveryNotePrintChk = FindViewById<CheckBox>(Resource.Id.foljesedelPrinterChk);
            deliveryNotePrinter = FindViewById<Spinner>(Resource.Id.foljesedelPrinterSpinner);
            deliveryNoteEmailChk = FindViewById<CheckBox>(Resource.Id.foljesedelSendEmailChk);
            deliveryNoteMailTo = FindViewById<EditText>(Resource.Id.foljesedelEmailAddress);
            deliveryNoteBcc = FindViewById<EditText>(Resource.Id.foljesedelEmailAddressBcc);
            pickListPrintChk = FindViewById<CheckBox>(Resource.Id.plocklistaPrintChkBox);
            pickListPrinter = FindViewById<Spinner>(Resource.Id.plocklistaPrinterSpinner);
            pickListEmailChk = FindViewById<CheckBox>(Resource.Id.plocklistaSendEmailChk);
            pickListMailTo = FindViewById<EditText>(Resource.Id.plocklistaEmailAddress);
            pickListBcc = FindViewById<EditText>(Resource.Id.plocklistaEmailBcc);

            // OK saves and then closes. SavePrinting catches its own failures and shows a toast,
            // so the activity still finishes after a failed save.
            FindViewById<Button>(Resource.Id.OkPrintingBtn).Click += (s, e) => { SavePrinting(); Finish(); };
            FindViewById<Button>(Resource.Id.backPrintingBtn).Click += (s, e) => Finish();

            // The extra is a string, so a missing or non-numeric value fails TryParse and closes
            // the screen with a toast before any lookup is made.
            if (!int.TryParse(Intent.GetStringExtra("orderId"), out orderId))
            {
                Toast.MakeText(this, "Ingen orderdata.", ToastLength.Long).Show();
                Finish();
                return;
            }

            // A null result means no order with this id is stored locally; the screen then closes
            // the same way as for a bad id.
            var order = SQLiteController.Get_Loaded_Order(orderId);
            if (order == null)
            {
                Toast.MakeText(this, "Ingen orderdata.", ToastLength.Long).Show();
                Finish();
                return;
            }
            var head = order.orderHead;
            // The head's flags are nullable. A null flag shows as unchecked and is written back as
            // false if the user saves.
            orderAckPrintChk.Checked = head.ordererkannande_skriv_ut.GetValueOrDefault(false);
            // PopulatePrinterSpinner both fills the spinner and selects the head's printer, since
            // the selection is only known once the list is built.
            PopulatePrinterSpinner(orderAckPrinter, head.ordererkannande_skrivare);
            orderAckEmailChk.Checked = head.ordererkannande_skicka_epost.GetValueOrDefault(false);
            orderAckMailTo.Text = head.ordererkannande_epost_adress;
            orderAckBcc.Text = head.ordererkannande_bcc;
            deliveryNotePrintChk.Checked = head.foljesedel_skriv_ut.GetValueOrDefault(false);
            PopulatePrinterSpinner(deliveryNotePrinter, head.foljesedel_skrivare);
            deliveryNoteEmailChk.Checked = head.foljesedel_skicka_epost.GetValueOrDefault(false);
            deliveryNoteMailTo.Text = head.foljesedel_epost_adress;
            deliveryNoteBcc.Text = head.foljesedel_bcc;
            pickListPrintChk.Checked = head.plocklista_skriv_ut.GetValueOrDefault(false);
            PopulatePrinterSpinner(pickListPrinter, head.plocklista_skrivare);
            pickListEmailChk.Checked = head.plocklista_skicka_epost.GetValueOrDefault(false);
            pickListMailTo.Text = head.plocklista_epost_adress;
            pickListBcc.Text = head.plocklista_bcc;
        }

        /// <summary>
        /// The choices are the printers the ERP settings know, plus the order's own printer if it
        /// is not among them.
        /// </summary>
        private void PopulatePrinterSpinner(Spinner spinner, string current)
        {
            // Starts empty, so a missing settings object or printer list still gives a spinner
            // holding at least the current value.
            var printers = new List<string>();
            if (OOApplicationData.Instance.SettingsOO4 != null && OOApplicationData.Instance.SettingsOO4.Printers != null)
                printers.AddRange(OOApplicationData.Instance.SettingsOO4.Printers);
            // A null printer becomes an empty string so it can be inserted and selected. For
            // example, with printers A and B and a null current value, the list becomes "", A, B
            // with position 0 selected, and saving then writes "" rather than null.
            current = current ?? string.Empty;
            // Inserting at position 0 keeps a printer that the settings no longer list selectable,
            // so an unchanged save writes the same name back. Contains compares case-sensitively,
            // so a differently cased name is added as a separate entry.
            if (!printers.Contains(current))
                printers.Insert(0, current);

            var adapter = new ArrayAdapter<string>(this, Resource.Layout.SpinnerItem, printers);
            adapter.SetDropDownViewResource(Resource.Layout.SpinnerDropDownItem);
            spinner.Adapter = adapter;
            // IndexOf finds current because it was added above when missing. If the settings list
            // holds duplicates, the first match is selected.
            spinner.SetSelection(printers.IndexOf(current));
        }

        private void SavePrinting()
        {
            try
            {
                // The order is read again rather than kept from OnCreate, so the save works on the
                // stored copy at the moment OK is tapped. If that order is no longer stored, the
                // resulting exception is caught below.
                var order = SQLiteController.Get_Loaded_Order(orderId);
                var head = order.orderHead;
                head.ordererkannande_skriv_ut = orderAckPrintChk.Checked;
                // SelectedItem is the adapter's Java-wrapped string, so ToString yields the
                // printer name; the ?. stores null for a spinner with no selection.
                head.ordererkannande_skrivare = orderAckPrinter.SelectedItem?.ToString();
                head.ordererkannande_skicka_epost = orderAckEmailChk.Checked;
                head.ordererkannande_epost_adress = orderAckMailTo.Text;
                head.ordererkannande_bcc = orderAckBcc.Text;
                head.foljesedel_skriv_ut = deliveryNotePrintChk.Checked;
                head.foljesedel_skrivare = deliveryNotePrinter.SelectedItem?.ToString();
                head.foljesedel_skicka_epost = deliveryNoteEmailChk.Checked;
                head.foljesedel_epost_adress = deliveryNoteMailTo.Text;
                head.foljesedel_bcc = deliveryNoteBcc.Text;
                head.plocklista_skriv_ut = pickListPrintChk.Checked;
                head.plocklista_skrivare = pickListPrinter.SelectedItem?.ToString();
                head.plocklista_skicka_epost = pickListEmailChk.Checked;
                head.plocklista_epost_adress = pickListMailTo.Text;
                head.plocklista_bcc = pickListBcc.Text;
                // Only this call persists the edits; every line above changes the in-memory head
                // alone.
                SQLiteController.Update_Loaded_Order(order);
            }
            catch (Exception ex)
            {
                // Any failure in reading, copying or updating is logged and shown briefly. The
                // caller still calls Finish, so the unsaved choices are lost.
                Android.Util.Log.Error("OrderEntryPrinting", ex.Message);
                Toast.MakeText(this, "Kunde inte spara utskriftsval", ToastLength.Short).Show();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The action bar's up arrow, enabled in OnCreate, acts as Back and leaves without
            // saving.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
