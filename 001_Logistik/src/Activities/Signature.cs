/*
 * Hosts a signature pad and, on Save, writes the drawing as PNG bytes to the image path built from
 * Defs.deliveryImageName. The caller learns the outcome only through the result code. An empty pad
 * keeps the screen open, and a write error is logged and reported as Canceled.
 */
using System;
using System.IO;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Logistik.Helpers;
using SignaturePad;

namespace Logistik.Activities
{
    /// <summary>
    /// The customer signs on the pad; Spara writes the image to the file that
    /// DeliverySignatureOrderDetails sends with the delivery and returns Ok, Avbryt returns
    /// Canceled.
    /// </summary>
    [Activity(Label = "Signatur")]
    public class Signature : Activity
    {
        private SignatureView signatureView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Signature);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            signatureView = FindViewById<SignatureView>(Resource.Id.signatureView);
            FindViewById<Button>(Resource.Id.SaveBtn).Click += SaveBtn_Click;
            FindViewById<Button>(Resource.Id.CancelBtn).Click += (s, e) => { SetResult(Result.Canceled); Finish(); };
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            if (signatureView.IsEmpty)
            {
                Toast.MakeText(this, "Ingen signatur", ToastLength.Short).Show();
                return;
            }

            try
            {
                string filePath = ShellHelper.GetExternalStorageImagePath(Defs.deliveryImageName);
                // WriteAllBytes replaces any file already at that path, so each new signature
                // overwrites the previous one.
                File.WriteAllBytes(filePath, signatureView.ToPng());
                SetResult(Result.Ok);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Signature", ex.Message);
                SetResult(Result.Canceled);
            }
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Home goes through OnBackPressed, which sets no result here, so the caller
                // receives Canceled, as for any activity finished without SetResult.
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
