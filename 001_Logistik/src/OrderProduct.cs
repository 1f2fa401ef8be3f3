/*
 * Shows one order line, passed in as JSON, and lets the user record how many items were picked by
 * typing an amount, pressing Enter or scanning barcodes that each add one. OnCreate reads the line
 * into prod, fills the views through PopulateViewControllers and attaches the handlers. Every
 * later handler reads prod. SavePicked adds the typed amount to the count already picked, replaces
 * the matching local SQLite row and finishes the activity. DeletePicked_Clicked sets the shown
 * count to zero and has UpdateSqlite store a row with nothing picked. The barcode handler attached
 * in OnCreate is detached in Finish.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Logistik.Barcode;
using Logistik.Models;
using Newtonsoft.Json;
using Logistik.Controllers;

namespace Logistik
{
    [Activity(Label = "Artikelplockning", ScreenOrientation = ScreenOrientation.Portrait)]
    public class OrderProduct : BarcodeActivity
    {
        /// <summary>
        /// Order line being picked. Its OrderNo, OrderLineNo and ProductNo select the SQLite row
        /// that every save deletes and writes again.
        /// </summary>
        private OrderLineModel prod;
        private OrderModel order;
        /// <summary>
        /// Amount picked during this visit. Scans increment it, and a save adds it to the earlier
        /// count.
        /// </summary>
        private EditText pickTxt;
        /// <summary>
        /// Count picked before this visit, shown from prod.PickedItems. Saves compare its text with
        /// the stored row's count.
        /// </summary>
        private TextView qtyPicked;
        /// <summary>
        /// Text row and button row. The plus and minus buttons switch between them.
        /// </summary>
        private RelativeLayout textRowLayout;
        private LinearLayout hideTextRowLayout;

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                RequestWindowFeature(WindowFeatures.ActionBar);
                SetContentView(Resource.Layout.orderproduct);
                ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
                ActionBar.SetHomeButtonEnabled(true);
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                this.prod = new OrderLineModel();

                // The caller must pass the line as JSON under "currentProduct". Any failure here
                // lands in the catch below, which only shows a toast and leaves the screen partly
                // set up.
                string tempCurrentProduct = Intent.GetStringExtra("currentProduct");
                this.prod = JsonConvert.DeserializeObject<OrderLineModel>(tempCurrentProduct);

                var ordNo = FindViewById<TextView>(Resource.Id.orderNoOP);
                var artTxt = FindViewById<TextView>(Resource.Id.artTxt);
                var NameTxt = FindViewById<TextView>(Resource.Id.NameTxt);
                var QtyTxt = FindViewById<TextView>(Resource.Id.qtyTxt);
                var QtyLabel = FindViewById<TextView>(Resource.Id.qtyLabel);
                var plusBtn = FindViewById<Button>(Resource.Id.orderPickingQuantityIncrease);
                var textRowTxt = FindViewById<TextView>(Resource.Id.textRowTxt);
                var minusBtn = FindViewById<Button>(Resource.Id.orderPickingQuantityDecrease);
                var saveBtn = FindViewById<Button>(Resource.Id.saveBtn);
                var deleteBtn = FindViewById<Button>(Resource.Id.deleteTxt);

                qtyPicked = FindViewById<TextView>(Resource.Id.qtyPicked);
                pickTxt = FindViewById<EditText>(Resource.Id.pickTxt);
                textRowLayout = FindViewById<RelativeLayout>(Resource.Id.orderLineTextRow);
                hideTextRowLayout = FindViewById<LinearLayout>(Resource.Id.orderLineButtonRow);

                // hides control in setup-phase so it does not flicker on the screen
                textRowLayout.Visibility = ViewStates.Gone;
                hideTextRowLayout.Visibility = ViewStates.Gone;

                // Runs after both rows are hidden, so the text row reappears only when the line
                // has text.
                PopulateViewControllers(ordNo, artTxt, NameTxt, QtyLabel, QtyTxt, textRowTxt);

                // Each scan adds one to the amount field.
                OnBarcode += OrderProduct_OnBarcode;
                saveBtn.Click += SaveButton_Clicked;
                deleteBtn.Click += DeletePicked_Clicked;

                // Enter on key-down saves just like the save button. Other keys stay unhandled so
                // the field still receives them.
                this.pickTxt.KeyPress += (object sender, View.KeyEventArgs e) =>
                {
                    e.Handled = false;

                    if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                    {
                        SavePicked();

                        e.Handled = true;
                    }
                };

                // Plus shows the button row and hides the text row, and minus does the reverse, so
                // a tap leaves only one of the two rows visible.
                plusBtn.Click += (c, d) =>
                {
                    textRowLayout.Visibility = ViewStates.Gone;
                    hideTextRowLayout.Visibility = ViewStates.Visible;
                };

                minusBtn.Click += (c, d) =>
                {
                    textRowLayout.Visibility = ViewStates.Visible;
                    hideTextRowLayout.Visibility = ViewStates.Gone;
                };

            }
            catch (Exception err)
            {
                Toast.MakeText(this, "Misslyckades visa dialog:" + err.Message, ToastLength.Long).Show();
            }
            // This runs even when setup failed and the error toast was shown; a setup that failed
            // before the field was found leaves nothing to focus.
            this.pickTxt?.RequestFocus();
        }

        private void PopulateViewControllers(TextView ordNo, TextView artTxt, TextView NameTxt, TextView qtyLabel, TextView qtyTxt, TextView textRowTxt)
        {
            artTxt.Text = prod.ProductNo;
            NameTxt.Text = prod.ProductName;
            // Example: delivered 5 and ordered null in mode Always give "5/(0) " with the label
            // "Lev/(Best)". In any other mode the text is just "5" and the layout's own label
            // stays.
            string tempSetQtyTxt = prod.QtyDeliveredOriginal.ToString();
            if (Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DisplayOrderedAmount == TDisplayOrderedAmountModes.Always)
            {
                tempSetQtyTxt = string.Format("{0}/({1}) ", tempSetQtyTxt, prod.QtyOrderedOriginal ?? 0);
            }
            qtyTxt.Text = tempSetQtyTxt;
            if (Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DisplayOrderedAmount == TDisplayOrderedAmountModes.Always)
            {
                qtyLabel.Text = "Lev/(Best)";
            }
            ordNo.Text = prod.OrderNo;
            qtyPicked.Text = prod.PickedItems.ToString();

            // populate text row
            if (!string.IsNullOrEmpty(prod.MyTexts))
            {
                textRowLayout.Visibility = ViewStates.Visible;
                textRowTxt.Text = prod.MyTexts;
            }

            // A non-blank start value from server settings prefills the amount field. Otherwise
            // the layout's text is kept.
            string tempQtyStartValue = Globals.Instance.ServerGeneralSettings.ServerSettings.order_settings.DialogStartValue;

            if (!string.IsNullOrWhiteSpace(tempQtyStartValue))
            {
                this.pickTxt.Text = tempQtyStartValue;
            }
        }

        private void OrderProduct_OnBarcode(object sender, BarcodeEventArgs e)
        {
            try
            {
                // View changes must run on the UI thread, so the increment is posted there.
                RunOnUiThread(() =>
                {
                    IncreaseQuantityByOne();
                });
            }
            catch (Exception err)
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Misslyckades öka antal: " + err.Message, ToastLength.Short).Show();
                });
            }
        }

        /// <summary>
        /// Both dot and comma are turned into the current culture's decimal separator before
        /// parsing and after formatting. Example: with a comma culture, "2.5" becomes "2,5", parses
        /// as 2.5 and is written back as "3,5".
        /// </summary>
        public void IncreaseQuantityByOne()
        {
            double sumQty = 0;

            double tempQuantity;

            // Empty or unparsable text counts as 0, so the first scan on an empty field shows 1.
            if (Double.TryParse(this.pickTxt.Text.Replace(".", ",").Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out tempQuantity))
            {
                sumQty = tempQuantity;
            }

            this.pickTxt.Text = ((sumQty + 1)).ToString().Replace(".", ",").Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        /// <summary>
        /// Adds the typed amount to the count already picked, replaces the local row for this line
        /// and finishes. Bad input or a database error only shows a toast and leaves the screen
        /// open.
        /// </summary>
        private void SavePicked()
        {
            try
            {
                double pickedAlready = 0;
                double mypickedNow = 0;
                double totPickedNow = 0;

                try
                {
                    // A blank shown count counts as zero. Unparsable text becomes a
                    // FormatException with a user message, which the outer catch shows as a toast.
                    mypickedNow = string.IsNullOrWhiteSpace(qtyPicked.Text)
                        ? 0
                        : Convert.ToDouble(qtyPicked.Text.Replace(".", ",").Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                }
                catch (Exception err)
                {
                    throw new FormatException("Ogiltligt antal angivet", err);
                }

                try
                {
                    // An empty amount only shows a toast and returns, so nothing is written and
                    // the screen stays open.
                    if (string.IsNullOrEmpty(this.pickTxt.Text))
                    {
                        Toast.MakeText(this, "Tomt plockat antal", ToastLength.Short).Show();
                        return;
                    }
                    totPickedNow = Convert.ToDouble(this.pickTxt.Text.Replace(".", ",").Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                }
                catch (Exception err)
                {
                    throw new FormatException("Ogiltligt antal",err);
                }

                // The order-list refresh flag is raised before any database work, so it stays set
                // even if the write below fails.
                OOApplication.OOApplicationData.Instance.OrderPickData.AutoUpdateOrderList = true;
                using (SQLite.SQLiteConnection conn = SQLiteController.GetLogistikDbConn())
                {
                    // Looks up the row by order, line and product number. Only the first match is
                    // used.
                    OrderLineModel tempLine = conn.Table<OrderLineModel>()
                        .Where(v => v.OrderNo == prod.OrderNo)
                        .Where(v => v.OrderLineNo == prod.OrderLineNo)
                        .Where(v => v.ProductNo == prod.ProductNo)
                        .FirstOrDefault();

                    //Beräkna enbart om det matchar mot lokal plockdata
                    if (tempLine != null)
                    {
                        // When the stored count's text equals the shown count, the stored value is
                        // used; otherwise the shown count wins. With no stored row, pickedAlready
                        // stays 0, so a count shown on screen is not added.
                        if (tempLine.PickedItems.ToString() == qtyPicked.Text)
                        {
                            pickedAlready = Convert.ToDouble(tempLine.PickedItems);
                        }
                        else
                        {
                            pickedAlready = mypickedNow;
                        }
                        // The old row is deleted and a new one inserted below, rather than updated
                        // in place.
                        conn.Delete<OrderLineModel>(tempLine.Id);

                    }


                    // Picking more than ordered only warns; the row is still written and the
                    // screen finishes. Example: ordered 4, already 3, now 2 shows the toast and
                    // stores PickedItems 5 with QuantityLeftToPick -1.
                    if (pickedAlready + totPickedNow > prod.QuantityOrdered)
                    {
                        Toast.MakeText(this, "Plockat är mer än beställt.", ToastLength.Short).Show();
                    }

                    conn.Insert(new OrderLineModel
                    {
                        OrderNo = prod.OrderNo,
                        OrderLineNo = prod.OrderLineNo,
                        ProductNo = prod.ProductNo,
                        ProductName = prod.ProductName,
                        PickedItems = Convert.ToDecimal(totPickedNow + pickedAlready),
                        QuantityLeftToPick = Convert.ToDouble(prod.QuantityOrdered) - (totPickedNow + pickedAlready),
                        QuantityOrdered = Convert.ToDouble(prod.QuantityOrdered),
                        BarCode = prod.BarCode,
                        ChangesMade = true,
                        StockPlace = prod.StockPlace,
                        QtyOrderedOriginal = prod.QtyOrderedOriginal,
                        QtyDeliveredOriginal = prod.QtyDeliveredOriginal,
                        MyTexts = prod.MyTexts,
                        Unit = prod.Unit
                    });
                }

                // Reached only after the insert succeeds.
                Finish();
            }
            catch (Exception err)
            {
                Toast.MakeText(this, err.Message, ToastLength.Short).Show();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            this.MenuInflater.Inflate(Resource.Menu.orderproductmenu, menu);
            return true;
        }
        /// <summary>
        /// Returns true for every item, including unmatched ones. The Home (up) arrow behaves like
        /// Back.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            switch (item.ItemId)
            {
                case Resource.Id.settings:
                    var intent = new Intent(this, typeof(UserSettings));
                    StartActivity(intent);
                    break;
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
                case Resource.Id.homeMenu:
                    var homeIntent = new Intent(this, typeof(MainActivity));
                    StartActivity(homeIntent);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Called from a click on the UI thread, so RunOnUiThread runs the action at once and
        /// qtyPicked already reads "0" when UpdateSqlite compares it.
        /// </summary>
        private void DeletePicked_Clicked(object sender, EventArgs e)
        {

            RunOnUiThread(() =>
            {
                qtyPicked.Text = "0";
            });

            this.UpdateSqlite();
        }

        private void SaveButton_Clicked(object sender, EventArgs e)
        {
            SavePicked();
        }

        /// <summary>
        /// Stores this line with nothing picked and the full ordered quantity left to pick. If the
        /// stored count's text already equals the shown count, it writes nothing. Errors are only
        /// logged.
        /// </summary>
        private void UpdateSqlite()
        {
            double picked = 0;
            try
            {
                using (var conn = SQLiteController.GetLogistikDbConn())
                {
                    OrderLineModel tempLine = conn.Table<OrderLineModel>()
                        .Where(suc => suc.OrderNo == prod.OrderNo)
                        .Where(suc => suc.OrderLineNo == prod.OrderLineNo)
                        .Where(suc => suc.ProductNo == prod.ProductNo)
                        .FirstOrDefault();
                    if (tempLine != null)
                    {
                        // Example: a stored 0 prints as "0" and matches the cleared display, so
                        // nothing changes; a stored 3 does not match, so the row is deleted and
                        // written again with 0.
                        if (tempLine.PickedItems.ToString() == qtyPicked.Text)
                        {
                            return;
                        }
                        conn.Delete<OrderLineModel>(tempLine.Id);
                    }

                    conn.Insert(new OrderLineModel
                    {
                        OrderNo = prod.OrderNo,
                        OrderLineNo = prod.OrderLineNo,
                        ProductNo = prod.ProductNo,
                        ProductName = prod.ProductName,
                        PickedItems = Convert.ToDecimal(picked),
                        QuantityLeftToPick = Convert.ToDouble(prod.QuantityOrdered) - picked,
                        QuantityOrdered = Convert.ToDouble(prod.QuantityOrdered),
                        BarCode = prod.BarCode,
                        ChangesMade = true,
                        StockPlace = prod.StockPlace,
                        QtyOrderedOriginal = prod.QtyOrderedOriginal,
                        QtyDeliveredOriginal = prod.QtyDeliveredOriginal,
                        MyTexts = prod.MyTexts,
                        Unit = prod.Unit
                    });
                }
            }
            catch (Exception c)
            {
                Android.Util.Log.Error("ResetQtyforOrderpicking SQLite", c.Message);
            }
        }

        /// <summary>
        /// Detaching here stops scans from changing the amount field once the screen is finishing.
        /// </summary>
        public override void Finish()
        {
            OnBarcode -= OrderProduct_OnBarcode;
            base.Finish();
        }

        protected override void OnResume()
        {
            base.OnResume();

        }

        protected override void OnPause()
        {
            base.OnPause();

        }
    }
}
