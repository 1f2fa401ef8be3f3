/*
 * Collects the fields for a new customer and sends them to the server through
 * ApplicationController.CreateCustomer. A name and a network connection are checked before
 * anything is sent; every other field goes as typed, empty ones included. On success the screen
 * shows the customer number from the response and closes. On failure it stays open with the input
 * intact, so the user can try again.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models.OrderEntry.View;

namespace Logistik.Activities
{
    /// <summary>
    /// Enters a new customer and creates it in the ERP (CreateCustomer).
    /// </summary>
    [Activity(Label = "Ny kund")]
    public class OrderEntryCreateNewCustomer : Activity
    {
        private EditText nr, name, orgNr, email, telephone, telephone2, mobile, fax;
        private EditText address, address2, zipCode, city, countryCode, country;
        private EditText deliveryName, deliveryAddress, deliveryAddress2, deliveryZipCode, deliveryCity, deliveryCountryCode, deliveryCountry;
        private ProgressDialog progressDialog;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.OrderEntryCreateCustomer);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            nr = FindViewById<EditText>(Resource.Id.CustomerNrContacts);
            name = FindViewById<EditText>(Resource.Id.customerNameContacts);
            orgNr = FindViewById<EditText>(Resource.Id.OrgnrContacts);
            email = FindViewById<EditText>(Resource.Id.emailContacts);
            telephone = FindViewById<EditText>(Resource.Id.telefon1Contacts);
            telephone2 = FindViewById<EditText>(Resource.Id.telefon2Contacts);
            mobile = FindViewById<EditText>(Resource.Id.mobilContacts);
            fax = FindViewById<EditText>(Resource.Id.faxContacts);
            address = FindViewById<EditText>(Resource.Id.factaddressContacts);
            address2 = FindViewById<EditText>(Resource.Id.facaddress2Contacts);
            zipCode = FindViewById<EditText>(Resource.Id.facZipcodeContacts);
            city = FindViewById<EditText>(Resource.Id.facCityContacts);
            countryCode = FindViewById<EditText>(Resource.Id.facCountrycodeContacts);
            country = FindViewById<EditText>(Resource.Id.facCountryContacts);
            deliveryName = FindViewById<EditText>(Resource.Id.levNamnContacts);
            deliveryAddress = FindViewById<EditText>(Resource.Id.levaddressContacts);
            deliveryAddress2 = FindViewById<EditText>(Resource.Id.levaddress2Contacts);
            deliveryZipCode = FindViewById<EditText>(Resource.Id.levZipcodeContacts);
            deliveryCity = FindViewById<EditText>(Resource.Id.levCityContacts);
            deliveryCountryCode = FindViewById<EditText>(Resource.Id.levCountrycodeContacts);
            deliveryCountry = FindViewById<EditText>(Resource.Id.levCountryContacts);

            FindViewById<Button>(Resource.Id.SaveCustomerBtn).Click += SaveCustomerBtn_Click;
            FindViewById<Button>(Resource.Id.cancelCustomerBtn).Click += (s, e) => Finish();
        }

        /// <summary>
        /// Handles the save button; it is async void, so failures of the create call are caught
        /// here and shown as toasts.
        /// </summary>
        private async void SaveCustomerBtn_Click(object sender, EventArgs e)
        {
            // Whitespace-only names are rejected like empty ones, and this is the only field
            // checked.
            if (string.IsNullOrWhiteSpace(name.Text))
            {
                Toast.MakeText(this, "Ange kundens namn", ToastLength.Short).Show();
                return;
            }
            if (!WifiHelper.VerifyConnectionState(this))
            {
                Toast.MakeText(this, "Ingen nätverksanslutning", ToastLength.Short).Show();
                return;
            }

            // The texts are copied unchanged, without trimming, and the customer number may be
            // left empty.
            var customer = new Customer
            {
                Nr = nr.Text,
                Name = name.Text,
                OrgNr = orgNr.Text,
                EmailAddress = email.Text,
                Telephone = telephone.Text,
                Telephone2 = telephone2.Text,
                MobileTelephone = mobile.Text,
                Fax = fax.Text,
                Address = address.Text,
                Address2 = address2.Text,
                ZipCode = zipCode.Text,
                City = city.Text,
                CountryCode = countryCode.Text,
                Country = country.Text,
                DeliveryName = deliveryName.Text,
                DeliveryAddress = deliveryAddress.Text,
                DeliveryAddress2 = deliveryAddress2.Text,
                DeliveryZipCode = deliveryZipCode.Text,
                DeliveryCity = deliveryCity.Text,
                DeliveryCountryCode = deliveryCountryCode.Text,
                DeliveryCountry = deliveryCountry.Text
            };

            progressDialog = ProgressDialog.Show(this, "Vänligen vänta...", "Skapar kund...", true);
            try
            {
                var response = await ApplicationController.CreateCustomer(customer);
                // Success needs a response whose State is not -1; a null response counts as a
                // failure.
                if (response != null && response.State != -1)
                {
                    // Shows response.Nr, the number the server returned, not the one typed.
                    Toast.MakeText(this, "Kunden " + response.Nr + " " + customer.Name + " är skapad", ToastLength.Long).Show();
                    Finish();
                }
                else
                {
                    // With a null response the message ends after the colon, because
                    // response?.ErrorMessage yields null and concatenates as an empty string.
                    Toast.MakeText(this, "Kunde inte skapa kund: " + response?.ErrorMessage, ToastLength.Long).Show();
                }
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, "Kunde inte skapa kund: " + ex.Message, ToastLength.Long).Show();
            }
            finally
            {
                // The dialog is dismissed on every path, including after Finish on success.
                progressDialog.Dismiss();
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
