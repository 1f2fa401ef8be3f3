/*
 * Purchase menu screen with four buttons. New purchase and dispatch note both open the supplier
 * search and pass the chosen purchase type as a string in the "CreateType" extra. Search purchases
 * opens the purchase search only when the server license reports the Inleverans module as 1, and
 * shows a message otherwise.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Logistik.Helpers;
using Android.Views;
using Logistik.Barcode;
using Logistik.Activities;
using Android.Content;
using Android.Widget;



namespace Logistik.Activities
{
    [Activity(Label = "Inköp")]
    public class PurchaseMainView : Activity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.Purchase_Main);

            Button createNewPurchase = FindViewById<Button>(Resource.Id.Purchase_Main_CreateBtn);
            Button searchPurchase = FindViewById<Button>(Resource.Id.Purchase_Main_SearchBtn);
            Button createDispatchNote = FindViewById<Button>(Resource.Id.Purchase_Main_CreateDispatchBtn);
            Button searchArticleInfo = FindViewById<Button>(Resource.Id.Purchase_Main_SearchArticleBtnSearch);

            createNewPurchase.Click += CreateNewPurchaseBtn_Click;
            searchPurchase.Click += SearchPurchasesBtn_Click;
            createDispatchNote.Click += CreateDeliveryNoteBtn_Click;
            searchArticleInfo.Click += SearchArticleInfoBtn_Click1;
        }


        void SearchArticleInfoBtn_Click1(object sender, EventArgs e)
        {
        }

        void CreateDeliveryNoteBtn_Click(object sender, EventArgs e)
        {
            Android.Content.Intent searchSuppliers = new Android.Content.Intent(this, typeof(Logistik.Activities.SearchSupliers));
            // The supplier search tells the two flows apart only by this "CreateType" string.
            searchSuppliers.PutExtra("CreateType", Defs.PurchaseTypes.DispatchNote.ToString());
            StartActivity(searchSuppliers);
        }

        void SearchPurchasesBtn_Click(object sender, EventArgs e)
        {
            //Check Inleverans iserialnr licence
            if (Globals.Instance.ServerGeneralSettings != null && Globals.Instance.ServerGeneralSettings.licenseResponse.Inleverans == 1)
            {
                Android.Content.Intent searchPurchaseIntent = new Android.Content.Intent(this, typeof(Purchase));
                StartActivity(searchPurchaseIntent);
            }
            else
            {
                Toast.MakeText(this, "Inleverans modulen är inte tillgänglig", ToastLength.Short).Show();
            }
           
        }

        void CreateNewPurchaseBtn_Click(object sender, EventArgs e)
        {
            Android.Content.Intent searchSuppliers = new Android.Content.Intent(this, typeof(Logistik.Activities.SearchSupliers));
            searchSuppliers.PutExtra("CreateType", Defs.PurchaseTypes.NewPurchase.ToString());
            StartActivity(searchSuppliers);
           
        }

        /// <summary>
        /// Home is handled here and the base handler still runs after it.
        /// </summary>
        public override bool OnMenuItemSelected(int featureId, Android.Views.IMenuItem item)
        {

            var i = item.ItemId;
            switch (i)
            {
                case Android.Resource.Id.Home:
                    this.OnBackPressed();
                    break;
            }

            return base.OnMenuItemSelected(featureId, item);
        }
    }
}
