/*
 * Shows one article that arrives as JSON and lets the user enter a quantity for it, then returns
 * the article with the new quantity to the calling activity. OnCreate reads the "articleInfo" and
 * "ScannerBuffer" extras into fields, wires the save button, the keyboard Done action and barcode
 * events, and then fills the views. SaveChanges writes the parsed quantity onto the shared article
 * field, puts it back on the starting intent and finishes with Result.Ok, while back or home
 * finishes with Result.Canceled. Barcode scans either warn about a different code or, when no
 * scanner buffer was passed, add one to the quantity field. The options menu opens other screens,
 * including an article detail screen built from the same article.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Lang;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Models.OrderEntry.View;
using Newtonsoft.Json;
using System.Collections.Generic;
using Android.Views;




namespace Logistik.Activities
{
    [Activity(Label = "Artikel detalj")]
    public class SearchArticleInfoQuantityLogistik : BarcodeActivity
    {
        OrderEntryController oController;
        private int orderId;
        EditText quantityOrdered;
        EditText discountTxt;
        CheckBox setRest;
        Spinner discountSpinner;
        /// <summary>
        /// Deserialized once in OnCreate; PopulateView, SaveChanges and GetMoreArticleInfo all read
        /// it, and SaveChanges overwrites its Quantity before sending it back.
        /// </summary>
        Article article;
        private TextView priceText;
        TextView quantitySelectedBefore;
        RelativeLayout relativeLayoutPrices;
        RelativeLayout relativiLayoutEditPrices;
        /// <summary>
        /// When this is null, a scan adds one to the quantity; when it is set, a scan is only
        /// checked against OriginalBarcode.
        /// </summary>
        private ScannerBuffer scannerBuffer;
        /// <summary>
        /// The intent that started this activity, reused as the result intent so the caller gets
        /// its own extras back with "articleInfo" replaced.
        /// </summary>
        private Intent prevIntent;
        private IMenuItem artInfo;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SearchInfoQuant); 
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            prevIntent = Intent;

            TextView artnr = FindViewById<TextView>(Resource.Id.artNrOrderInfo);
            TextView artname = FindViewById<TextView>(Resource.Id.artNameOrderInfo);
            TextView quantityInStock = FindViewById<TextView>(Resource.Id.quantityInStockSearchInfo);
            TextView availableInStock = FindViewById<TextView>(Resource.Id.quantityAvailableSearchInfo);
            TextView orderedInStock = FindViewById<TextView>(Resource.Id.quantityOrderedSearchInfo);
            quantitySelectedBefore = FindViewById<TextView>(Resource.Id.quantityToOrderBeforeTxt);
            TextView unitTxt = FindViewById<TextView>(Resource.Id.priceUnitOrderInfo);
            TextView discountTxt1 = FindViewById<TextView>(Resource.Id.discountTxt);
            TextView deliverDateTxt = FindViewById<TextView>(Resource.Id.deliverDateTxt); 
            setRest = FindViewById<CheckBox>(Resource.Id.checkBoxSetRestQuantity);
            discountSpinner = FindViewById<Spinner>(Resource.Id.discountSpinner);
            CheckBox setDeliver = FindViewById<CheckBox>(Resource.Id.checkBoxSetDeliverDate);
            quantityOrdered = FindViewById<EditText>(Resource.Id.quantityOrdered);
            priceText = FindViewById<TextView>(Resource.Id.priceOrder);
            discountTxt = FindViewById<EditText>(Resource.Id.discountEditTxt);
            Button saveBtn = FindViewById<Button>(Resource.Id.saveQuantityBtn);
            Button addBtn = FindViewById<Button>(Resource.Id.addBtn);
            ImageButton quantityToOrderMinusBtn = FindViewById<ImageButton>(Resource.Id.quantityOrderedMinusBtn);
            relativeLayoutPrices = FindViewById<RelativeLayout>(Resource.Id.priceRelativeLayout);
            relativiLayoutEditPrices = FindViewById<RelativeLayout>(Resource.Id.priceRelativeLayoutEdit);
            // Both price layouts start hidden, so the price rows do not show.
            relativiLayoutEditPrices.Visibility = ViewStates.Gone;
            relativeLayoutPrices.Visibility = ViewStates.Gone;
            
            oController = new OrderEntryController();

            setRest.Visibility = ViewStates.Gone;
            setDeliver.Visibility = ViewStates.Gone;

            priceText.ImeOptions = ImeAction.Next;
            // The price is display only; the user can change nothing but the quantity.
            priceText.Enabled = false;

            ShowHideKeyboard.ShowKeyboard(quantityOrdered, this);
            string articleInfo = Intent.GetStringExtra("articleInfo");

            scannerBuffer = JsonConvert.DeserializeObject<ScannerBuffer>(Intent.GetStringExtra("ScannerBuffer"));

            article = JsonConvert.DeserializeObject<Article>(articleInfo);




            // Handled is set to false so every key still reaches the EditText; the Enter case
            // takes no action, leaving saving to EditorAction and the save button.
            quantityOrdered.KeyPress += (sender, e) =>
            {
                e.Handled = false;
                if (e.Event.Action == KeyEventActions.Down)
                {
                    switch (e.KeyCode)
                    {
                        case Keycode.Enter:

                            break;
                    }
                }
            };


            saveBtn.Click += delegate
            {
                SaveChanges();
            };
            quantityOrdered.EditorAction += QuantityOrdered_EditorAction;
            // Subscribed before PopulateView fills the field, so a scan that arrives early adds to
            // whatever text the field holds.
            OnBarcode += OrderEntryArticleInfoQuantity_OnBarcode;
            PopulateSpinner();
            PopulateView(artnr, artname, quantityInStock, availableInStock, orderedInStock, unitTxt, discountTxt1);       
        }

        /// <summary>
        /// Nothing is filled when article is null, so the views keep their layout defaults. The
        /// quantity field starts from the scanner buffer's QUANTITY item, while the quantity chosen
        /// earlier (article.Quantity) appears in its own text view. The last parameter receives the
        /// discount text view from OnCreate and is hidden.
        /// </summary>
        private void PopulateView(TextView artnr, TextView artname, TextView quantityInStock, TextView availableInStock, TextView orderedInStock, TextView unitTxt, TextView origPriceTxt)
        {


            if (article != null)
            {
                artnr.Text = article.ArtNr;
                artname.Text = article.Description;
                quantityInStock.Text = SVCultureInvaraint.ToStringCultureInfo(this.article.QuantityInStock);
                availableInStock.Text = SVCultureInvaraint.ToStringCultureInfo(this.article.QuantityAvailable);
                orderedInStock.Text = SVCultureInvaraint.ToStringCultureInfo(this.article.QuantityOrderedInStock);
                quantityOrdered.Text = scannerBuffer.Items[DataType.QUANTITY].Value;
                quantitySelectedBefore.Text = SVCultureInvaraint.ToStringCultureInfo(this.article.Quantity);
                
                if (!string.IsNullOrEmpty(article.Unit))
                {
                    // A unit of "kg" shows as "/kg" after the price; an empty unit leaves the
                    // layout text.
                    unitTxt.Text = "/" + article.Unit;
                }

                ShowHideKeyboard.ShowKeyboard(quantityOrdered, this);
                quantityOrdered.RequestFocus();
                origPriceTxt.Visibility = ViewStates.Gone;
         
                priceText.Text = article.Price.ToStringCultureInfo();
                
            }
        }

        /// <summary>
        /// The result intent carries no extras, so the caller gets only Result.Canceled and the
        /// article is left unchanged; the home button also comes here.
        /// </summary>
        public override void OnBackPressed()
        {
            Intent intent = new Intent(this, typeof(SearchArticleLogistik));
            SetResult(Result.Canceled, intent);
            base.OnBackPressed();

        }

        #region Input Parameter

        /// <summary>
        /// Only the Done action saves; other IME actions such as Next are ignored.
        /// </summary>
        void QuantityOrdered_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == ImeAction.Done)
            {
                SaveChanges();
            }
        }


        /// <summary>
        /// An empty field does nothing and the activity stays open. Otherwise the text is parsed to
        /// a decimal and the article goes back as a list holding that one article.
        /// </summary>
        private void SaveChanges()
        {

            if (!string.IsNullOrEmpty(quantityOrdered.Text))
            {

                List<Article> returArticles = new List<Article>();

                article.Quantity =quantityOrdered.Text.ConvertToDecimalCultureInfo();

      
                returArticles.Add(article);


                // The key is the same one the article arrived under, but the value is now a JSON
                // list, so the caller must deserialize a List of Article.
                prevIntent.PutExtra("articleInfo", JsonConvert.SerializeObject(returArticles));
                SetResult(Result.Ok, prevIntent);

                Finish();

            }
        }

        
        #endregion
        private void PopulateSpinner()
        {
            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.discounts_array, Resource.Layout.spinner_textview);
            adapter.SetDropDownViewResource(Resource.Layout.spinner_dropdown_textview);
            discountSpinner.Adapter = adapter;
        }


        #region Barcode
        /// <summary>
        /// With a buffer, a matching barcode does nothing and a different one shows a toast.
        /// Without one, the field text is parsed and one is added, so "3" becomes 4. The field is
        /// written through RunOnUiThread because the event may come off the UI thread.
        /// </summary>
        void OrderEntryArticleInfoQuantity_OnBarcode(object sender, BarcodeEventArgs e)
        {
            if (scannerBuffer != null)
            {
                if (e.Barcode != scannerBuffer.OriginalBarcode)
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Det är inte samma streckkod som är på artikeln", ToastLength.Long).Show();
                    });
                }
            }
            else
            {
                decimal currentCount = quantityOrdered.Text.ConvertToDecimalCultureInfo();
                currentCount += 1;
                RunOnUiThread(() =>
                {
                    quantityOrdered.Text = SVCultureInvaraint.ToStringCultureInfo(currentCount);
                });
            }
        }
        #endregion


        /// <summary>
        /// Adds d to the parsed field value, so "2" plus 3 gives 5. The field is set directly,
        /// without RunOnUiThread, so callers must already be on the UI thread.
        /// </summary>
        public void IncreaseQuantityFromServer(decimal d)
        {
            decimal currentCount = quantityOrdered.Text.ConvertToDecimalCultureInfo();
            currentCount += d;

            quantityOrdered.Text = currentCount.ToStringCultureInfoNonZero();

        }


        public override bool OnPrepareOptionsMenu(IMenu menu)
        {

            // The menu item is looked up again on each prepare and its title set, overriding the
            // title in the menu resource.
            artInfo = menu.FindItem(Resource.Id.action_articleinfo);
            artInfo.SetTitle("Mer artikel info");

            return base.OnPrepareOptionsMenu(menu);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.MenuWithUsernameAndArtInfo, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Every case, and any unmatched item, ends by returning the base class result. Home calls
        /// OnBackPressed, so it also returns Result.Canceled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int itemId = item.ItemId;
            switch (itemId)
            {

                case Resource.Id.action_inventoryCount:
                    Intent intent = new Intent(this, typeof(MainActivity));
                    this.StartActivity(intent);
                    break;


                case Resource.Id.action_settings:
                    Intent settingsIntent = new Intent(this, typeof(UserSettings));
                    this.StartActivity(settingsIntent);

                    break;

                case Resource.Id.action_articleinfo:
                    GetMoreArticleInfo();

                    break;
                case global::Android.Resource.Id.Home:
                    this.OnBackPressed();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }


        /// <summary>
        /// Copies the article's descriptive fields into a ProductInfoModel, with the stock
        /// quantities formatted as strings, and opens the detail screen without waiting for a
        /// result, so this activity stays open underneath.
        /// </summary>
        private void GetMoreArticleInfo()
        {
            ProductInfoModel productInfoModel = new ProductInfoModel()
            {
                ProdName = article.Description,
                ProdNo = article.ArtNr,
                Unit = article.Unit,
                Barcode = article.Barcode,
                ExtraDescription = article.ExtraDescription,
                Note1 = article.Remark1,
                Note2 = article.Remark2,
                StockPlace = article.StockPlace,
                AvailableInStock = SVCultureInvaraint.ToStringCultureInfo(article.QuantityAvailable),
                QuantityInStock = SVCultureInvaraint.ToStringCultureInfo(article.QuantityInStock)
                

        };

            Intent intent = new Intent(this, typeof(ArticleInformation));
            intent.PutExtra("Product", productInfoModel);
            // A fixed application tag is sent with the product to the detail screen.
            intent.PutExtra("Application", "OrderOnline");
            this.StartActivity(intent);
    
        }
    }
}
