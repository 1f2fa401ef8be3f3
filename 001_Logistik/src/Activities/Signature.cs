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
        private SignaturePadView signatureView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Signature);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            signatureView = FindViewById<SignaturePadView>(Resource.Id.signatureView);
            FindViewById<Button>(Resource.Id.SaveBtn).Click += SaveBtn_Click;
            FindViewById<Button>(Resource.Id.CancelBtn).Click += (s, e) => { SetResult(Result.Canceled); Finish(); };
        }

        private async void SaveBtn_Click(object sender, EventArgs e)
        {
            if (signatureView.IsBlank)
            {
                Toast.MakeText(this, "Ingen signatur", ToastLength.Short).Show();
                return;
            }

            try
            {
                string filePath = ShellHelper.GetExternalStorageImagePath(Defs.deliveryImageName);
                using (var image = await signatureView.GetImageStreamAsync(SignatureImageFormat.Png))
                using (var stream = new FileStream(filePath, FileMode.Create))
                {
                    await image.CopyToAsync(stream);
                }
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
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
