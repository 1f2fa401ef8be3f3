using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using Android.Util;

namespace Logistik.Adapters
{
    /// <summary>
    /// Shows purchase lines stored as five-value tuples, filling four text columns from the first
    /// four strings. For RegistreraLDahroUt the row is coloured by comparing Item2 with Item3, and
    /// a header row whose Item1 is "Artnr." gets its own colour. For DispatchNote and NewPurchase
    /// two columns are blanked. Colour checks read objects by position while the text comes from
    /// GetItem, so both must hold the same items in the same order.
    /// </summary>
    public class PurchaseItemsListAdapter : ArrayAdapter<Tuple<string, string, string, string,bool>>
    {
        private Activity context;
        private IList<Tuple<string, string, string, string,bool>> objects;
        /// <summary>
        /// Fixed at construction; it selects between the colouring rules and the column blanking in
        /// GetView.
        /// </summary>
        private Defs.PurchaseTypes purchaseType;

        public IList<Tuple<string, string, string, string, bool>> DataSource
        {
            set
            {
                Clear();
                // objects takes the caller's list itself, while the base adapter gets a copy of
                // its items through AddAll.
                objects = value;
                if (value != null)
                    AddAll(value.ToArray());

                NotifyDataSetInvalidated();
            }
        }

        public PurchaseItemsListAdapter(Activity context, IList<Tuple<string, string, string, string,bool>> objects, Defs.PurchaseTypes type)
            : base(context, Android.Resource.Layout.SimpleListItem1, objects)
        {
            this.context = context;
            this.objects = objects;
            this.purchaseType = type;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // convertView is not reused; the row is inflated before the try block so it can still
            // be returned if filling it fails.
            View item = context.LayoutInflater.Inflate(Resource.Layout.PurchaseItemDetails, null);

            try
            {
                Tuple<string, string, string, string, bool> searchItem = GetItem(position);

                item.FindViewById<TextView>(Resource.Id.artikelOrNr2).Text = searchItem.Item1;
                item.FindViewById<TextView>(Resource.Id.artikelOrQty2).Text = searchItem.Item2;
                item.FindViewById<TextView>(Resource.Id.ansForQty2).Text = searchItem.Item3;
                item.FindViewById<TextView>(Resource.Id.ansForVol2).Text = searchItem.Item4;

                // For example, Item2 "4" with Item3 "4" takes the first colour, Item2 "2" with
                // Item3 "4" turns gray, and Item2 "5" with Item3 "4" takes the third colour with
                // white text. Item2 "0" is coloured only when Item5 is true.
                if (purchaseType == Defs.PurchaseTypes.RegistreraLDahroUt)
                {
                    if (objects[position].Item1.Equals("Artnr."))
                    {
                        item.FindViewById<LinearLayout>(Resource.Id.item).SetBackgroundColor(Color.ParseColor("#5a87a1"));
                        item.FindViewById<LinearLayout>(Resource.Id.parent_item).SetBackgroundColor(Color.ParseColor("#5a87a1"));
                    }
                    else
                        if (Convert.ToDouble(objects[position].Item2) > 0 && Convert.ToDouble(objects[position].Item3) == Convert.ToDouble(objects[position].Item2))
                        {
                            item.FindViewById<LinearLayout>(Resource.Id.item).SetBackgroundColor(Color.ParseColor("#66A30D"));
                            item.FindViewById<LinearLayout>(Resource.Id.parent_item).SetBackgroundColor(Color.ParseColor("#66A30D"));
                        }
                        else if (Convert.ToDouble(objects[position].Item2) > 0 && Convert.ToDouble(objects[position].Item2) < Convert.ToDouble(objects[position].Item3))
                        {
                            item.FindViewById<LinearLayout>(Resource.Id.item).SetBackgroundColor(Color.Gray);
                            item.FindViewById<LinearLayout>(Resource.Id.parent_item).SetBackgroundColor(Color.Gray);
                        }
                        else if (Convert.ToDouble(objects[position].Item2) > 0 && Convert.ToDouble(objects[position].Item2) > Convert.ToDouble(objects[position].Item3))
                        {
                            item.FindViewById<LinearLayout>(Resource.Id.item).SetBackgroundColor(Color.ParseColor("#FF4040"));
                            item.FindViewById<LinearLayout>(Resource.Id.parent_item).SetBackgroundColor(Color.ParseColor("#FF4040"));
                            item.FindViewById<TextView>(Resource.Id.artikelOrNr2).SetTextColor(Color.White);
                        }
                        else if (Convert.ToDouble(objects[position].Item2) == 0 && searchItem.Item5)
                        {
                            item.FindViewById<LinearLayout>(Resource.Id.item).SetBackgroundColor(Color.ParseColor("#34cbbfbf"));
                            item.FindViewById<LinearLayout>(Resource.Id.parent_item).SetBackgroundColor(Color.ParseColor("#34cbbfbf"));
                        }
                }
                else if (purchaseType == Defs.PurchaseTypes.DispatchNote || purchaseType == Defs.PurchaseTypes.NewPurchase)
                {
                    // For these types the stock-place and volume columns are cleared, whatever the
                    // tuple holds.
                    item.FindViewById<TextView>(Resource.Id.lagerplatsRLNewPurchase).Text = string.Empty;
                    item.FindViewById<TextView>(Resource.Id.ansForVol2).Text = string.Empty;
                }
                return item;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the row is returned with whatever was
                // filled in before the failure.
                Log.Error("Getview", ex.Message);
            }
            return item;
        }
    }
}
