/*
 * Shows product rows with article, stock place, picked and ordered quantities, colouring each row
 * by comparing picked with ordered. Items are held twice: in the base ArrayAdapter, read with
 * GetItem, and in listItems, a list copy read by position for TextRows. DataSource replaces both,
 * and they must stay aligned by index. A header row whose ArtNo is "Artnr." gets its own colour,
 * rows with non-numeric quantities keep the default colours, and any TextRows text is shown below
 * the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Logistik.Adapters
{
    public class ProductsListAdapter : ArrayAdapter<ProductsListAdapterModel>
    {
        private Activity context;
        /// <summary>
        /// Public and settable, so assigning it directly bypasses the base adapter's items and can
        /// break their alignment by position.
        /// </summary>
        public IList<ProductsListAdapterModel> listItems { get; set; }

        public IList<ProductsListAdapterModel> DataSource
        {
            get
            {
                return listItems;
            }
            set
            {
                Clear();
                if (value != null)
                    AddAll(value.ToArray());

                // ToList makes a new list, so later additions to or removals from the caller's
                // list are not seen; the item objects are still shared. A null value gives a null
                // listItems and an empty base adapter.
                listItems = value != null ? value.ToList() : null;

                NotifyDataSetInvalidated();
            }
        }

        public ProductsListAdapter(Activity context, IList<ProductsListAdapterModel> objects)
            : base(context, Android.Resource.Layout.SimpleListItem1, objects)
        {
            this.context = context;
            // objects must not be null, because ToList is called on it.
            listItems = objects.ToList();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // convertView is not reused, so every call inflates a fresh row.
            View item = context.LayoutInflater.Inflate(Resource.Layout.ProductListItem, null);

            ProductsListAdapterModel searchItem = GetItem(position);
            
            item.FindViewById<TextView>(Resource.Id.artNamn).Text = searchItem.ArtNo;
            item.FindViewById<TextView>(Resource.Id.saldoplatts).Text = searchItem.StockPlace; 
            item.FindViewById<TextView>(Resource.Id.plockat).Text = searchItem.Picked;
            item.FindViewById<TextView>(Resource.Id.bestallt).Text = searchItem.Ordered;
            item.FindViewById<TextView>(Resource.Id.artnrList).Text = searchItem.Name;
            // The text row starts hidden and is shown at the end only when TextRows is non-empty.
            item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).Visibility = ViewStates.Gone;
            // Copies OrderNo, OrderLineNo and Barcode from the base adapter's item at this
            // position into the listItems entry at the same index.
            listItems[position].OrderNo = searchItem.OrderNo;
            listItems[position].OrderLineNo = searchItem.OrderLineNo;
            listItems[position].Barcode = searchItem.Barcode;
            if ("Artnr.".Equals(listItems[position].ArtNo))
            {
                item.FindViewById<RelativeLayout>(Resource.Id.item).SetBackgroundColor(Color.ParseColor("#5a87a1"));
                item.FindViewById<LinearLayout>(Resource.Id.parent_item).SetBackgroundColor(Color.ParseColor("#5a87a1"));
                item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).SetBackgroundColor(Color.ParseColor("#5a87a1"));
            }
            else if ((searchItem.Picked != null && !double.TryParse(searchItem.Picked, out _)) || (searchItem.Ordered != null && !double.TryParse(searchItem.Ordered, out _)))
            {
                // A row whose Picked or Ordered is not a number keeps the default colours.
            }
            else if (Convert.ToDouble(searchItem.Picked) > 0 && Convert.ToDouble(searchItem.Picked) == Convert.ToDouble(searchItem.Ordered))
            {
                if (!string.IsNullOrEmpty(listItems[position].TextRows))
                {
                    item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).Visibility = ViewStates.Visible;
                    item.FindViewById<TextView>(Resource.Id.textrow).Text = listItems[position].TextRows;
                }
                item.FindViewById<RelativeLayout>(Resource.Id.item).SetBackgroundColor(Color.ParseColor("#66A30D"));
                item.FindViewById<LinearLayout>(Resource.Id.parent_item).SetBackgroundColor(Color.ParseColor("#66A30D"));
                item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).SetBackgroundColor(Color.ParseColor("#66A30D"));
            }
            else if (Convert.ToDouble(searchItem.Picked) > 0 && Convert.ToDouble(searchItem.Ordered) > Convert.ToDouble(searchItem.Picked))
            {
                if (!string.IsNullOrEmpty(listItems[position].TextRows))
                {
                    item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).Visibility = ViewStates.Visible;
                    item.FindViewById<TextView>(Resource.Id.textrow).Text = listItems[position].TextRows;
                }
                item.FindViewById<RelativeLayout>(Resource.Id.item).SetBackgroundColor(Color.Gray);
                item.FindViewById<LinearLayout>(Resource.Id.parent_item).SetBackgroundColor(Color.Gray);
                item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).SetBackgroundResource(Resource.Drawable.textrowShadow);
                item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).SetBackgroundColor(Color.Gray);
            }
            else if (Convert.ToDouble(searchItem.Picked) > 0 && Convert.ToDouble(searchItem.Ordered) < Convert.ToDouble(searchItem.Picked))
            {
                if (!string.IsNullOrEmpty(listItems[position].TextRows))
                {
                    item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).Visibility = ViewStates.Visible;
                    item.FindViewById<TextView>(Resource.Id.textrow).Text = listItems[position].TextRows;
                }
                item.FindViewById<RelativeLayout>(Resource.Id.item).SetBackgroundColor(Color.ParseColor("#FF4040"));
                item.FindViewById<LinearLayout>(Resource.Id.parent_item).SetBackgroundColor(Color.ParseColor("#FF4040"));
                item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).SetBackgroundResource(Resource.Drawable.textrowShadow);
                item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).SetBackgroundColor(Color.ParseColor("#FF4040"));
                item.FindViewById<TextView>(Resource.Id.plockat).SetTextColor(Color.White);
                item.FindViewById<TextView>(Resource.Id.artNamn).SetTextColor(Color.White);
            }
            else if (Convert.ToDouble(searchItem.Picked) == 0 && searchItem.ChangesMade)
            {
                if (!string.IsNullOrEmpty(listItems[position].TextRows))
                {
                    item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).Visibility = ViewStates.Visible;
                    item.FindViewById<TextView>(Resource.Id.textrow).Text = listItems[position].TextRows;
                }
                item.FindViewById<RelativeLayout>(Resource.Id.item).SetBackgroundColor(Color.ParseColor("#34cbbfbf"));
                item.FindViewById<LinearLayout>(Resource.Id.parent_item).SetBackgroundColor(Color.ParseColor("#34cbbfbf"));
                item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).SetBackgroundResource(Resource.Drawable.textrowShadow);
                item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).SetBackgroundColor(Color.ParseColor("#34cbbfbf"));

            }
            // Because the if statement above can change the value of Visibility, this has to be last. 
            if (!string.IsNullOrEmpty(listItems[position].TextRows))
            {
                item.FindViewById<RelativeLayout>(Resource.Id.textrow_layout).Visibility = ViewStates.Visible;
                item.FindViewById<TextView>(Resource.Id.textrow).Text = listItems[position].TextRows;
            }



            return item;
        }
    }

}
