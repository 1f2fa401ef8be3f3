/*
 * Shows one article's stock figures and price for an order, lets the user enter a quantity and an
 * optional discount, and writes the result as an order line before closing the screen. OnCreate
 * reads the order id, the article, an optional existing order line and a scanner buffer from JSON
 * intent extras, fills the views and wires the handlers. The Enter key, the IME Done action and
 * the done button all lead to SaveArticleToOrderLine, which builds an OrderLine, derives its
 * calculated price and row total, and then adds or updates it through OrderEntryController.
 * Scanning the article's own barcode raises the entered quantity by a step taken from the
 * settings, and the options menu opens other screens, including a fuller article view.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Logistik.Barcode;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Models.OrderEntry.View;
using static Logistik.Models.OrderEntry.View.Order;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Logistik
{
    [Activity(Label = "Artikelinformation")]
    public class OrderEntryArticleInfoQuantity : BarcodeActivity
    {
        /// <summary>
        /// Used both for saving the favorite flag as soon as it is clicked and for adding or
        /// updating the order line on save.
        /// </summary>
        private OrderEntryController oController;

        /// <summary>
        /// Taken from the "orderId" extra, or 0 when the extra is absent, and always written onto
        /// the saved line, even over an existing line's OrderId.
        /// </summary>
        private int orderId;

        private EditText quantityOrdered;

        private EditText discountTxt;

        /// <summary>
        /// Hidden in OnCreate, but its Checked state is still copied to the article's SetAsRest on
        /// every save.
        /// </summary>
        private CheckBox setRest;

        private Spinner discountSpinner;

        /// <summary>
        /// Deserialized once in OnCreate from the "articleInfo" extra and then read by the save,
        /// barcode, favorite and menu handlers.
        /// </summary>
        private Logistik.Models.OrderEntry.View.Article article;

        private RelativeLayout relativiLayoutEditPrices;

        /// <summary>
        /// Set only when the "orderLine" extra is non-empty; whether it is set decides how the
        /// price is shown in OnCreate and which ids and prices SaveArticleToOrderLine copies.
        /// </summary>
        private Logistik.Models.OrderEntry.View.Order.OrderLine orderLine;

        private TextView priceText;

        /// <summary>
        /// Shows the quantity the article already had; on save this value is added to the newly
        /// entered quantity.
        /// </summary>
        private TextView quantitySelectedBefore;

        /// <summary>
        /// Captured in OnPrepareOptionsMenu so its title can be set.
        /// </summary>
        private IMenuItem artInfo;

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Views below are looked up by numeric resource id, so the layout set here has to
            // contain each of them.
            this.SetContentView(2130903083);
            base.ActionBar.SetHomeButtonEnabled(true);
            base.ActionBar.SetDisplayHomeAsUpEnabled(true);
            TextView txtArticleNumber = base.FindViewById<TextView>(2131427382);
            TextView txtArticleDescription = base.FindViewById<TextView>(2131427384);
            TextView txtQtyInStock = base.FindViewById<TextView>(2131427680);
            TextView txtQtyAvailable = base.FindViewById<TextView>(2131427679);
            TextView txtQtyOrdered = base.FindViewById<TextView>(2131427681);
            this.quantitySelectedBefore = base.FindViewById<TextView>(2131427692);
            TextView txtSalesUnit = base.FindViewById<TextView>(2131427687);
            base.FindViewById<TextView>(2131427686);
            TextView txtGalbemexPrice = base.FindViewById<TextView>(2131427685);
            this.setRest = base.FindViewById<CheckBox>(2131427691);
            this.discountSpinner = base.FindViewById<Spinner>(2131427690);
            CheckBox favoriteCheckBox = base.FindViewById<CheckBox>(2131427678);
            this.quantityOrdered = base.FindViewById<EditText>(2131427695);
            this.priceText = base.FindViewById<TextView>(2131427684);
            this.discountTxt = base.FindViewById<EditText>(2131427636);
            Button btnDone = base.FindViewById<Button>(2131427696);
            Button btnEditPrices = base.FindViewById<Button>(2131427688);
            ImageButton btnScanner = base.FindViewById<ImageButton>(2131427626);
            this.relativiLayoutEditPrices = base.FindViewById<RelativeLayout>(2131427689);
            // The discount panel starts hidden and is shown or hidden by btnEditPrices.
            this.relativiLayoutEditPrices.Visibility = ViewStates.Gone;
            this.oController = new OrderEntryController();
            this.setRest.Visibility = ViewStates.Gone;
            this.priceText.ImeOptions = ImeAction.Next;
            // The price field is display-only; price changes go through the discount field and the
            // spinner instead.
            this.priceText.Enabled = false;
            this.quantityOrdered.RequestFocus();
            this.orderId = base.Intent.GetIntExtra("orderId", 0);
            string articleInfoString = base.Intent.GetStringExtra("articleInfo");
            string orderlineString = base.Intent.GetStringExtra("orderLine");
            if (!string.IsNullOrEmpty(orderlineString))
            {
                this.orderLine = JsonConvert.DeserializeObject<Logistik.Models.OrderEntry.View.Order.OrderLine>(orderlineString);
            }
            // The scanner buffer's QUANTITY item is what prefills the quantity field further down.
            ScannerBuffer scannerBuffert = JsonConvert.DeserializeObject<ScannerBuffer>(base.Intent.GetStringExtra("ScannerBuffer"));
            this.article = JsonConvert.DeserializeObject<Logistik.Models.OrderEntry.View.Article>(articleInfoString);
            // Has to run before the switch below, because SetSelection indexes into the adapter
            // that this call installs.
            this.PopulateSpinner();
            if (this.article != null)
            {
                txtArticleNumber.Text = this.article.ArtNr;
                txtArticleDescription.Text = this.article.Description;
                txtQtyInStock.Text = SVCultureInvaraint.ToStringCultureInfo(new decimal?(this.article.QuantityInStock));
                txtQtyAvailable.Text = SVCultureInvaraint.ToStringCultureInfo(new decimal?(this.article.QuantityAvailable));
                txtQtyOrdered.Text = SVCultureInvaraint.ToStringCultureInfo(new decimal?(this.article.QuantityOrderedInStock));
                // The entry field starts from the scanned quantity, while the article's earlier
                // quantity goes into quantitySelectedBefore.
                this.quantityOrdered.Text = scannerBuffert.Items[DataType.QUANTITY].Value;
                this.quantitySelectedBefore.Text = SVCultureInvaraint.ToStringCultureInfo(new decimal?(this.article.Quantity));
                if (!string.IsNullOrEmpty(this.article.Unit))
                {
                    // Shown as a per-unit suffix next to the price, e.g. a unit "st" is displayed
                    // as "/st".
                    txtSalesUnit.Text = "/" + this.article.Unit;
                }
                favoriteCheckBox.Checked = this.article.Favorite;
                if (this.orderLine != null)
                {
                    decimal? calculatedPrice = this.orderLine.CalculatedPrice;
                    decimal? galbemexPrice = this.orderLine.GalbemexPrice;
                    // True when CalculatedPrice and GalbemexPrice differ in value or in whether
                    // they have one; e.g. 90 vs 100 gives true, both null gives false, and null vs
                    // 0 gives true because HasValue differs.
                    if ((calculatedPrice.GetValueOrDefault() == galbemexPrice.GetValueOrDefault() && calculatedPrice.HasValue == galbemexPrice.HasValue) ? false : true)
                    {
                        // The local is reused here to hold the line's Discount.
                        galbemexPrice = this.orderLine.Discount;
                        // The asterisk marks a price that has a discount applied, but not for
                        // NewPrice, where the entered value is the price itself; e.g. Price 90
                        // with a Percent discount is shown as "90 *".
                        if (galbemexPrice.HasValue && this.orderLine.DiscountType != Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.NewPrice)
                        {
                            this.priceText.Text = SVCultureInvaraint.ToStringCultureInfo(this.orderLine.Price) + " *";
                        }
                        else
                        {
                            this.priceText.Text = SVCultureInvaraint.ToStringCultureInfo(this.orderLine.Price);
                        }
                        txtGalbemexPrice.Text = SVCultureInvaraint.ToStringCultureInfo(this.orderLine.GalbemexPrice);
                        // The base price stays visible but struck through, so the user sees what
                        // the discount replaced.
                        txtGalbemexPrice.PaintFlags = Android.Graphics.PaintFlags.StrikeThruText;
                        this.discountTxt.Text = SVCultureInvaraint.ToStringCultureInfo(this.orderLine.Discount);
                        // Spinner positions 0 to 3 stand for None, Percent, Currency and NewPrice,
                        // so the order of the spinner's items has to match this mapping.
                        switch (this.orderLine.DiscountType)
                        {
                            case Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.None:
                                this.discountSpinner.SetSelection(0);
                                break;
                            case Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.Percent:
                                this.discountSpinner.SetSelection(1);
                                break;
                            case Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.Currency:
                                this.discountSpinner.SetSelection(2);
                                break;
                            case Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.NewPrice:
                                this.discountSpinner.SetSelection(3);
                                break;
                        }
                    }
                    else
                    {
                        // When the two prices match there is no discount to show, so the base
                        // price is hidden and the line's own price is shown, falling back to the
                        // article's price when the line has none.
                        galbemexPrice = this.orderLine.Price;
                        if (galbemexPrice.HasValue)
                        {
                            txtGalbemexPrice.Visibility = ViewStates.Gone;
                            this.priceText.Text = SVCultureInvaraint.ToStringCultureInfo(this.orderLine.Price);
                        }
                        else
                        {
                            txtGalbemexPrice.Visibility = ViewStates.Gone;
                            this.priceText.Text = SVCultureInvaraint.ToStringCultureInfo(this.article.Price);
                        }
                    }
                }
                else
                {
                    // For a new line, focus and the keyboard go straight to the quantity field.
                    this.quantityOrdered.RequestFocus();
                    ShowHideKeyboard.ShowKeyboard(this.quantityOrdered, this);
                    txtGalbemexPrice.Visibility = ViewStates.Gone;
                    this.priceText.Text = SVCultureInvaraint.ToStringCultureInfo(this.article.Price);
                }
            }
            // The IME action, the Enter key and the done button are the three routes that save and
            // close.
            this.quantityOrdered.EditorAction += new System.EventHandler<TextView.EditorActionEventArgs>(this.QuantityOrdered_EditorAction);
            this.quantityOrdered.KeyPress += delegate (object sender, View.KeyEventArgs e)
            {
                // Leaving Handled false lets the key still reach the text field; only the key-down
                // of Enter triggers a save.
                e.Handled = false;
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    this.SaveArticleToOrderLine(this.article);
                }
            };
            btnDone.Click += delegate (object c, System.EventArgs d)
            {
                this.SaveArticleToOrderLine(this.article);
            };
            favoriteCheckBox.Click += delegate (object c, System.EventArgs d)
            {
                // The favorite flag is written to SQLite right away, independent of whether the
                // order line is later saved.
                this.article.Favorite = favoriteCheckBox.Checked;
                this.oController.AddorUpdateFavoriteToSqlite(this.article);
            };
            btnEditPrices.Click += delegate (object c, System.EventArgs d)
            {
                // Toggles the discount panel and moves focus to the discount field when it opens,
                // or back to the quantity field when it closes.
                if (this.relativiLayoutEditPrices.Visibility == ViewStates.Gone)
                {
                    this.relativiLayoutEditPrices.Visibility = ViewStates.Visible;
                    this.discountTxt.RequestFocus();
                }
                else
                {
                    this.relativiLayoutEditPrices.Visibility = ViewStates.Gone;
                    this.quantityOrdered.RequestFocus();
                }
            };
            // Scanned barcodes arrive through the base activity's event.
            base.OnBarcode += new BarcodeActivity.OnBarcodeHandler(this.OrderEntryArticleInfoQuantity_OnBarcode);
        }

        private void QuantityOrdered_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == ImeAction.Done)
            {
                this.SaveArticleToOrderLine(this.article);
            }
        }

        private void PopulateSpinner()
        {
            // The spinner items come from a string-array resource, with separate layouts for the
            // closed item and the dropdown rows.
            ArrayAdapter adapterSpinner = ArrayAdapter.CreateFromResource(this, 2131230724, 2130903075);
            adapterSpinner.SetDropDownViewResource(2130903074);
            this.discountSpinner.Adapter = adapterSpinner;
        }

        private void OrderEntryArticleInfoQuantity_OnBarcode(object sender, BarcodeEventArgs e)
        {
            // A barcode that differs from the article's own only shows a warning toast and changes
            // nothing.
            if (e.Barcode != this.article.Barcode)
            {
                Toast.MakeText(this, "Det är inte samma streckkod som är på artikeln", ToastLength.Long).Show();
                return;
            }
            // The step comes from the increase-mode setting; a null, zero or negative step leaves
            // the quantity unchanged.
            decimal? quantity = OrderHelper.GetQuantity_Settings_IncreaseMode();
            if (quantity.HasValue)
            {
                if (quantity.GetValueOrDefault() > 0m)
                {
                    // Posted to the UI thread because the handler writes to a view.
                    this.RunOnUiThread(delegate
                    {
                        this.IncreaseQuantityFromServer(quantity.GetValueOrDefault(default(decimal)));
                    });
                }
            }
        }

        public void IncreaseQuantityFromServer(decimal d)
        {
            // Adds the step to whatever is currently typed; e.g. a field showing "3" with a step
            // of 1 becomes 4.
            decimal newQty = SVCultureInvaraint.ConvertToDecimalCultureInfo(this.quantityOrdered.Text) + d;
            this.quantityOrdered.Text = SVCultureInvaraint.ToStringCultureInfoNonZero(newQty);
        }

        private void SaveArticleToOrderLine(Logistik.Models.OrderEntry.View.Article art)
        {
            string quantity = this.quantityOrdered.Text;
            string quantityBefore = this.quantitySelectedBefore.Text;
            decimal qty = SVCultureInvaraint.ConvertToDecimalCultureInfo(quantity);
            decimal qtyCurrent = SVCultureInvaraint.ConvertToDecimalCultureInfo(quantityBefore);
            // The stored quantity is the entered amount plus the earlier one; e.g. entering 2 with
            // 3 selected before gives 5, which becomes QuantityOrdered and the multiplier for the
            // row total.
            art.Quantity = qty + qtyCurrent;
            art.SetAsRest = this.setRest.Checked;
            Logistik.Models.OrderEntry.View.Order.OrderLine ol = new Logistik.Models.OrderEntry.View.Order.OrderLine();
            // An existing line keeps its ids, three prices and group data, while a new line takes
            // the article's Id and uses the article's price for all three prices.
            if (this.orderLine != null)
            {
                ol.Id = this.orderLine.Id;
                ol.OrderId = this.orderLine.OrderId;
                ol.Price = this.orderLine.Price;
                ol.GalbemexPrice = this.orderLine.GalbemexPrice;
                ol.CalculatedPrice = this.orderLine.CalculatedPrice;
                ol.GroupNr = this.orderLine.GroupNr;
                ol.GroupName = this.orderLine.GroupName;
                ol.GalbemexRowNumber = this.orderLine.GalbemexRowNumber;
            }
            else
            {
                ol.Id = art.Id;
                ol.Price = art.Price;
                ol.CalculatedPrice = art.Price;
                ol.GalbemexPrice = art.Price;
            }
            // Overwrites whatever OrderId was copied above with the id passed to this activity.
            ol.OrderId = this.orderId;
            ol.ArtNr = art.ArtNr;
            ol.Description = art.Description;
            ol.TextRow = art.TextRow;
            ol.QuantityOrdered = new decimal?(art.Quantity);
            ol.Currency = art.Currency;
            ol.Unit = art.Unit;
            ol.Weight = art.Weight;
            // The discount type is read back from the text of the selected spinner item.
            ol.DiscountType = OrderHelper.DiscountModel.getDiscountTypeByString(this.discountSpinner.SelectedItem.ToString());
            // With an empty discount field, Discount stays unset and CalculatedPrice keeps the
            // value copied above.
            if (!string.IsNullOrEmpty(this.discountTxt.Text))
            {
                ol.Discount = new decimal?(SVCultureInvaraint.ConvertToDecimalCultureInfo(this.discountTxt.Text));
                OrderHelper.DiscountModel.DiscountType discountType = ol.DiscountType;
                if (discountType != Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.None)
                {
                    if (discountType != Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.Currency)
                    {
                        if (discountType != Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.NewPrice)
                        {
                            if (discountType == Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.Percent)
                            {
                                ol.DiscountType = Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.Percent;
                                // Percent off the price; e.g. Price 200 and Discount 10 give 200 -
                                // 200 * 0.10 = 180.
                                ol.CalculatedPrice = new decimal?(ol.Price.GetValueOrDefault(0m) - ol.Price.GetValueOrDefault(0m) * (ol.Discount.GetValueOrDefault(0m) / 100m));
                            }
                        }
                        else
                        {
                            ol.DiscountType = Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.NewPrice;
                            // For NewPrice the discount field holds the new price itself, which
                            // replaces both Price and CalculatedPrice; e.g. "150" makes both 150.
                            ol.Price = new decimal?(SVCultureInvaraint.ConvertToDecimalCultureInfo(this.discountTxt.Text));
                            ol.CalculatedPrice = ol.Price;
                        }
                    }
                    else
                    {
                        ol.DiscountType = Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.Currency;
                        // A fixed amount off; e.g. Price 200 and Discount 25 give 175, and with
                        // nullable arithmetic the result is null if either value is null.
                        ol.CalculatedPrice = ol.Price - ol.Discount;
                    }
                }
                else
                {
                    ol.DiscountType = Logistik.Helpers.OrderHelper.DiscountModel.DiscountType.None;
                    // No discount applies, so the calculated price equals the price even though
                    // the typed value is still stored in Discount.
                    ol.CalculatedPrice = ol.Price;
                }
            }
            // The row total is computed from the finished line and the combined quantity.
            ol.TotalSumma = new decimal?(OrderHelper.CalcRowTotalAfterChanged(ol, art.Quantity));
            // An Id of -1 marks a line that is not yet in the database, so it is added; any other
            // Id updates the existing row.
            if (art.Id == -1)
            {
                this.oController.AddOrderLineToOrderInDatabase(ol);
            }
            else
            {
                this.oController.UpdateOrderLineInDatabase(ol);
            }
            // Closing right after the write returns the user to the previous screen.
            base.Finish();
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Runs each time the menu is prepared, so the item's title is reset every time.
            this.artInfo = menu.FindItem(2131428106);
            this.artInfo.SetTitle("Mer artikel info");
            return base.OnPrepareOptionsMenu(menu);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Inflates the menu resource that holds the items handled in OnOptionsItemSelected.
            this.MenuInflater.Inflate(2131361799, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int itemId = item.ItemId;
            // Two items open the start page and the settings, one opens the fuller article view,
            // and the action-bar home button acts like Back.
            switch (itemId)
            {
                case 2131428099:
                {
                    Intent Startpage = new Intent(this, typeof(MainActivity));
                    this.StartActivity(Startpage);
                    break;
                }
                case 2131428095:
                {
                    Intent Settings = new Intent(this, typeof(UserSettings));
                    this.StartActivity(Settings);
                    break;
                }
                case 2131428106:
                    this.GetMoreArticleInfo();
                    break;
                case global::Android.Resource.Id.Home:
                    base.OnBackPressed();
                    break;
            }
            // The base handler is still called for every item, including the ones handled above.
            return base.OnOptionsItemSelected(item);
        }

        private void GetMoreArticleInfo()
        {
            // Copies the article's fields into a ProductInfoModel, turning the two stock
            // quantities into culture-formatted strings.
            ProductInfoModel product = new ProductInfoModel
            {
                ProdName = this.article.Description,
                ProdNo = this.article.ArtNr,
                Unit = this.article.Unit,
                Barcode = this.article.Barcode,
                ExtraDescription = this.article.ExtraDescription,
                Note1 = this.article.Remark1,
                Note2 = this.article.Remark2,
                StockPlace = this.article.StockPlace,
                AvailableInStock = SVCultureInvaraint.ToStringCultureInfo(new decimal?(this.article.QuantityAvailable)),
                QuantityInStock = SVCultureInvaraint.ToStringCultureInfo(new decimal?(this.article.QuantityInStock))
            };
            Intent intent = new Intent(this, typeof(Logistik.Activities.ArticleInformation));
            // The model and an "Application" value of "OrderOnline" are passed as extras to the
            // article information screen.
            intent.PutExtra("Product", product);
            intent.PutExtra("Application", "OrderOnline");
            base.StartActivity(intent);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
