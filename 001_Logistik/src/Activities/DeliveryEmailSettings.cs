/*
 * Lets the user edit email and print choices for a delivery report and returns them to the calling
 * screen. It receives a JSON PrintDeliveryClaimRequest in the "DeliverySettings" extra and two
 * print flags as boolean extras, shows them in checkboxes and text fields, and on leaving returns
 * a newly built request serialized under "DeliveryClaimRequest", with "PrintReceipt" and
 * "PrintOnServer" as separate boolean extras. Back, Home and Save all go through SaveAndFinish and
 * return Ok; only Cancel returns Canceled.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;


namespace Logistik.Activities
{
    [Activity(Label = "Utskrift inställningar")]

    public class DeliveryEmailSettings : Activity
    {
        public Android.Widget.CheckBox sendEmailAfterRepporting;
        public Android.Widget.CheckBox printChk;
        public Android.Widget.CheckBox printOnServerChk;
        public Android.Widget.EditText userEmail;
        public Android.Widget.EditText Bcc;
        public Android.Widget.EditText defaultPrinter;
        String customerEmail;
        /// <summary>
        /// Request deserialized from the incoming extra; it is used only to seed the email fields.
        /// </summary>
        private OO4Service.PrintDeliveryClaimRequest data;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Delivery_EmailSettings);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            sendEmailAfterRepporting = FindViewById<Android.Widget.CheckBox>(Resource.Id.Deliverysignatureordredetails_liveo_SendEmailCheckbox);
            printChk = FindViewById<Android.Widget.CheckBox>(Resource.Id.Deliverysignatureordredetails_liveo_printChk);
            printOnServerChk = FindViewById<Android.Widget.CheckBox>(Resource.Id.Deliverysignatureordredetails_liveo_printOnServerChk);

            userEmail = FindViewById<Android.Widget.EditText>(Resource.Id.Deliverysignatureordredetails_liveo_SendEmailTo);
            Bcc = FindViewById<Android.Widget.EditText>(Resource.Id.Deliverysignatureordredetails_liveo_SendEmailSalesman);

            Android.Widget.Button saveBtn = FindViewById<Android.Widget.Button>(Resource.Id.Deliverysignatureordredetails_liveo_CreateEmailOKBtn);
            Android.Widget.Button cancelBtn = FindViewById<Android.Widget.Button>(Resource.Id.Deliverysignatureordredetails_liveo_CreateEmailCancelBtn);

            string parameters = Intent.GetStringExtra("DeliverySettings");
            customerEmail = Intent.GetStringExtra("DeliveryCustomerEmail");

            // JSON members with no matching property in PrintDeliveryClaimRequest are skipped
            // instead of causing an error.
            var microsoftDateFormatSettings = new Newtonsoft.Json.JsonSerializerSettings
            {
                MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Ignore
            };

            data = Newtonsoft.Json.JsonConvert.DeserializeObject<OO4Service.PrintDeliveryClaimRequest>(parameters, microsoftDateFormatSettings);

            InitUIFromData(data);

            saveBtn.Click += SaveBtn_Click;
            cancelBtn.Click += CancelBtn_Click;

        }

        /// <summary>
        /// Back saves rather than cancels, so leaving this way returns Ok with the values currently
        /// on screen.
        /// </summary>
        public override void OnBackPressed()
        {
            SaveAndFinish();
        }

        protected override void OnResume()
        {
            // Both print checkboxes are reset from the launching intent on every resume, so a
            // change made before the activity is paused is replaced by the passed-in value; a
            // missing extra gives false.
            InitPrinterSettings();
            base.OnResume();
        }

        private void InitPrinterSettings()
        {
            //print on local device
            printChk.Checked = Intent.GetBooleanExtra("PrintReceipt", false);
            printOnServerChk.Checked = Intent.GetBooleanExtra("PrintOnServer", false);
        }

        void CancelBtn_Click(object sender, EventArgs e)
        {
            // The Canceled result still carries an intent, but it has no extras.
            Intent intent = new Intent(this, typeof(DeliverySignatureOrderDetails));
            SetResult(Result.Canceled, intent);
            Finish();
        }

        void SaveBtn_Click(object sender, EventArgs e)
        {
            SaveAndFinish();
        }

        void SaveAndFinish()
        {
            //save response to intent
            OO4Service.PrintDeliveryClaimRequest printSettings = new OO4Service.PrintDeliveryClaimRequest();
            // The request is built from scratch: only the active server's access key and the three
            // email fields are set, so no other values from the incoming request are carried over.
            printSettings.AccessKey = Helpers.ServiceHelper.GetActiveOO4Server().AccessKey;
            printSettings.SendEmail = sendEmailAfterRepporting.Checked;
            printSettings.MailTo = userEmail.Text;
            printSettings.Bcc = Bcc.Text;


            //prepare the intent result
            Intent intent = new Intent(this, typeof(DeliverySignatureOrderDetails));
            // The reply key "DeliveryClaimRequest" differs from the incoming key
            // "DeliverySettings"; the caller reads the reply under this key.
            var parameters = Newtonsoft.Json.JsonConvert.SerializeObject(printSettings);
            intent.PutExtra("DeliveryClaimRequest", parameters);
            //print on local device
            intent.PutExtra("PrintReceipt", printChk.Checked);
            // The print choices travel as separate boolean extras, not inside the serialized
            // request.
            intent.PutExtra("PrintOnServer", printOnServerChk.Checked);

            //return the intent
            SetResult(Result.Ok, intent);
            Finish();
        }

        /// <summary>
        /// Copies only SendEmail, MailTo and Bcc; the print checkboxes are set separately in
        /// InitPrinterSettings.
        /// </summary>
        void InitUIFromData(OO4Service.PrintDeliveryClaimRequest data)
        {
            //Custmore data
            sendEmailAfterRepporting.Checked = data.SendEmail;
            userEmail.Text = data.MailTo;
            Bcc.Text = data.Bcc;
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            var i = item.ItemId;

            // Home calls OnBackPressed, which saves and finishes; the base handler still runs
            // after that.
            if (i == Android.Resource.Id.Home)
                OnBackPressed();
            else
                return base.OnOptionsItemSelected(item);

            return base.OnOptionsItemSelected(item);
        }

    }
}
