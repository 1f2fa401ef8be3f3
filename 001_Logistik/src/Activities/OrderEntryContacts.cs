/*
 * Lets the user edit the contact, invoice-address and delivery-address fields of an order head
 * stored in the local SQLite database, plus a flag for updating the customer when the order is
 * saved. OnCreate uses the intent to pick the in-memory order data for the new or the loaded
 * order. It then takes that data's active order id and fills the fields from the stored head. The
 * OK button writes every field back through SaveContacts and closes the screen. The back button,
 * the up arrow and the system back key close it without saving.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Logistik.Controllers;
using Logistik.Helpers;
using static Logistik.OOApplication;

namespace Logistik
{
    /// <summary>
    /// Edits the contact and address fields of the local order's head, which the save to the ERP
    /// sends with the order; optionally the customer is updated with them when the order is saved.
    /// "OrderActionState" tells whether the new order or the loaded ERP order is meant.
    /// </summary>
    [Activity(Label = "Kontaktuppgifter")]
    public class OrderEntryContacts : Activity
    {
        /// <summary>
        /// Set once in OnCreate; OrderData() reads it each time it is called.
        /// </summary>
        private Defs.OrderEntryActivities actionState;
        /// <summary>
        /// Id of the stored order, set only when both the active order id and the stored order
        /// exist.
        /// </summary>
        private int orderId;
        private TextView orderNrTxt, customerTxt;
        private EditText email, telephone, telephone2, mobile, fax, orgNr;
        private EditText address, address2, zipCode, city, countryCode, country;
        private EditText deliveryName, deliveryAddress, deliveryAddress2, deliveryZipCode, deliveryCity, deliveryCountryCode, deliveryCountry;
        private CheckBox updateCustomerChk;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.OrderEntryContacts);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            orderNrTxt = FindViewById<TextView>(Resource.Id.OrderNrOrderContacts);
            customerTxt = FindViewById<TextView>(Resource.Id.CustomerOrderContacts);
            email = FindViewById<EditText>(Resource.Id.emailOrderContacts);
            telephone = FindViewById<EditText>(Resource.Id.telefon1OrderContacts);
            telephone2 = FindViewById<EditText>(Resource.Id.telefon2OrderContacts);
            mobile = FindViewById<EditText>(Resource.Id.mobilOrderContacts);
            fax = FindViewById<EditText>(Resource.Id.faxOrderContacts);
            orgNr = FindViewById<EditText>(Resource.Id.orgNrOrderContacts);
            address = FindViewById<EditText>(Resource.Id.factaddressOrderContacts);
            address2 = FindViewById<EditText>(Resource.Id.facaddress2OrderContacts);
            zipCode = FindViewById<EditText>(Resource.Id.facZipcodeOrderContacts);
            city = FindViewById<EditText>(Resource.Id.facCityOrderContacts);
            countryCode = FindViewById<EditText>(Resource.Id.facCountrycodeOrderContacts);
            country = FindViewById<EditText>(Resource.Id.facCountryOrderContacts);
            deliveryName = FindViewById<EditText>(Resource.Id.levNamnOrderContacts);
            deliveryAddress = FindViewById<EditText>(Resource.Id.levtaddressOrderContacts);
            deliveryAddress2 = FindViewById<EditText>(Resource.Id.levaddress2OrderContacts);
            deliveryZipCode = FindViewById<EditText>(Resource.Id.levZipcodeOrderContacts);
            deliveryCity = FindViewById<EditText>(Resource.Id.levCityOrderContacts);
            deliveryCountryCode = FindViewById<EditText>(Resource.Id.levCountrycodeOrderContacts);
            deliveryCountry = FindViewById<EditText>(Resource.Id.levCountryOrderContacts);
            updateCustomerChk = FindViewById<CheckBox>(Resource.Id.updateCustomerToGalbemexChk);

            FindViewById<Button>(Resource.Id.okBtnContacts).Click += (s, e) => { SaveContacts(); Finish(); };
            FindViewById<Button>(Resource.Id.backContactsBtn).Click += (s, e) => Finish();

            // As in OrderEntryOrderHeadInfo: a new order lives in OrderData, a loaded ERP order in
            // LoadedGalbemexOrderData.
            actionState = OrderHelper.GetStateFromIntent(Intent.GetStringExtra("OrderActionState"));
            // No active order id means there is nothing to edit, so the screen closes right away.
            var data = OrderData();
            if (!data.ActiveOrderId.HasValue)
            {
                Toast.MakeText(this, "Ingen orderdata.", ToastLength.Long).Show();
                Finish();
                return;
            }
            orderId = data.ActiveOrderId.Value;
            // The checkbox starts from the flag kept in memory for the order, not from the stored
            // order.
            updateCustomerChk.Checked = data.UpdateCustomerWithOrderSave;

            var order = SQLiteController.Get_Loaded_Order(orderId);
            // An id whose order is missing from the database also closes the screen.
            if (order == null)
            {
                Toast.MakeText(this, "Ingen orderdata.", ToastLength.Long).Show();
                Finish();
                return;
            }
            var head = order.orderHead;
            // The order number field stays empty when ordernr has no value.
            orderNrTxt.Text = head.ordernr.HasValue ? head.ordernr.ToString() : string.Empty;
            customerTxt.Text = head.kundnr + " " + head.kundnamn;
            email.Text = head.epost;
            telephone.Text = head.telefon1;
            telephone2.Text = head.telefon2;
            mobile.Text = head.mobil;
            fax.Text = head.fax;
            orgNr.Text = head.orgNr;
            address.Text = head.adress;
            address2.Text = head.adress2;
            zipCode.Text = head.postnr;
            city.Text = head.ort;
            countryCode.Text = head.landkod;
            country.Text = head.land;
            deliveryName.Text = head.levnamn;
            deliveryAddress.Text = head.levadress;
            deliveryAddress2.Text = head.levadress2;
            deliveryZipCode.Text = head.levpostnr;
            deliveryCity.Text = head.levort;
            deliveryCountryCode.Text = head.levlandkod;
            deliveryCountry.Text = head.levland;
        }

        /// <summary>
        /// Maps the action state to order data: LoadOrder gets the loaded ERP order, and every
        /// other state gets the new order.
        /// </summary>
        private OOApplicationData.OrderEntryData OrderData()
        {
            return actionState == Defs.OrderEntryActivities.LoadOrder
                ? OOApplicationData.Instance.LoadedGalbemexOrderData
                : OOApplicationData.Instance.OrderData;
        }

        /// <summary>
        /// Reads the stored order again and overwrites only its contact and address fields with the
        /// text boxes' current values. It then stores the customer-update flag in the chosen order
        /// data. A failure is logged and shown in a toast, and since the OK handler calls Finish
        /// right after, the screen closes either way.
        /// </summary>
        private void SaveContacts()
        {
            try
            {
                // The order is loaded anew rather than kept from OnCreate, so the head fields not
                // edited here keep their stored values.
                var order = SQLiteController.Get_Loaded_Order(orderId);
                var head = order.orderHead;
                head.epost = email.Text;
                head.telefon1 = telephone.Text;
                head.telefon2 = telephone2.Text;
                head.mobil = mobile.Text;
                head.fax = fax.Text;
                head.orgNr = orgNr.Text;
                head.adress = address.Text;
                head.adress2 = address2.Text;
                head.postnr = zipCode.Text;
                head.ort = city.Text;
                head.landkod = countryCode.Text;
                head.land = country.Text;
                head.levnamn = deliveryName.Text;
                head.levadress = deliveryAddress.Text;
                head.levadress2 = deliveryAddress2.Text;
                head.levpostnr = deliveryZipCode.Text;
                head.levort = deliveryCity.Text;
                head.levlandkod = deliveryCountryCode.Text;
                head.levland = deliveryCountry.Text;
                SQLiteController.Update_Loaded_Order(order);

                // The flag is set only after the database update succeeds; an exception above
                // skips it.
                OrderData().UpdateCustomerWithOrderSave = updateCustomerChk.Checked;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("OrderEntryContacts", ex.Message);
                Toast.MakeText(this, "Kunde inte spara kontaktuppgifter", ToastLength.Short).Show();
            }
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
