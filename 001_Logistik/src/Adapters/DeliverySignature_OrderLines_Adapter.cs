/*
 * Adapter for the order lines on the delivery signature screen. Each GetView inflates a new row,
 * fills in article number, ordered quantity and name, blanks the pick count and factor columns,
 * and then styles the row. A row whose ArtNo is exactly "Artnr." gets a colored header background,
 * a row with TextRows shows the marking panel, and a row with a name but no article number shows
 * gray text with no ordered quantity. listItems is a separate list used for these checks and is
 * kept in step with the ArrayAdapter contents by the DataSource setter.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Logistik.Adapters;
using Android.Graphics;


namespace Logistik.Adapters
{
    public class DeliverySignature_OrderLines_Adapter : ArrayAdapter<ProductsListAdapterModel>
    {
        private Activity context;

        /// <summary>
        /// A separate List built with ToList, so later changes to the caller's list do not reach
        /// it.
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
                if (value != null) AddAll(value.ToArray());
                // Null becomes an empty list, so listItems is never null after a set.
                listItems = value != null ? value.ToList() : new List<ProductsListAdapterModel>();
                NotifyDataSetInvalidated();
            }
        }

        public DeliverySignature_OrderLines_Adapter(Activity context, IList<ProductsListAdapterModel> objects)
            : base(context, Android.Resource.Layout.SimpleListItem1, objects)
        {
            this.context = context;
            listItems = objects.ToList();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            // A row is inflated on every call and convertView is not reused; with no parent, the
            // layout's root layout parameters are not applied.
            View item = context.LayoutInflater.Inflate(Resource.Layout.Deliverysignatureordercontentlistrow_Liveo, null);
            // The bound item comes from GetItem, while the styling checks below use
            // listItems[position]; both hold the same items once set through the constructor or
            // DataSource.
            ProductsListAdapterModel product = GetItem(position);

            TextView artNo = item.FindViewById<TextView>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_artno);
            TextView status = item.FindViewById<TextView>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_qtypickcount);
            TextView ActiveFactor = item.FindViewById<TextView>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_conventionalfactor);
            TextView ordered = item.FindViewById<TextView>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_qtyorderd);
            TextView Descr = item.FindViewById<TextView>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_text);

            artNo.Text = product.ArtNo;
            status.Text = string.Empty;
            ActiveFactor.Text = string.Empty;
            ordered.Text = product.Ordered;
            Descr.Text = product.Name;
            item.FindViewById<TextView>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_QtyPickCountCol).Text = string.Empty;
            // The marking panel starts hidden on each new row and is shown only when the line has
            // text rows.
            item.FindViewById<RelativeLayout>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_MarkRow).Visibility = ViewStates.Gone;

            // A line whose ArtNo is exactly "Artnr." (case-sensitive) is styled as a header, with
            // the same fixed color on all three row layouts.
            if ("Artnr.".Equals(listItems[position].ArtNo))
            {
                item.FindViewById<RelativeLayout>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_Descrow).SetBackgroundColor(Color.ParseColor("#5a87a1"));
                item.FindViewById<LinearLayout>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_LLROW).SetBackgroundColor(Color.ParseColor("#5a87a1"));
                item.FindViewById<RelativeLayout>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_MarkRow).SetBackgroundColor(Color.ParseColor("#5a87a1"));
            }

            if (!string.IsNullOrEmpty(listItems[position].TextRows))
            {
                item.FindViewById<RelativeLayout>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_MarkRow).Visibility = ViewStates.Visible;
                item.FindViewById<TextView>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_ProductMarkingTextView).Text = listItems[position].TextRows;

            }

            // A line with a name but no article number is a text-only line: its name is grayed and
            // its ordered column is cleared.
            if (string.IsNullOrEmpty(listItems[position].ArtNo) && !string.IsNullOrEmpty(listItems[position].Name))
            {
                item.FindViewById<TextView>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_text).SetTextColor(Color.Gray);
                item.FindViewById<TextView>(Resource.Id.Deliverysignatureordercontentlistrow_liveo_qtyorderd).Text = string.Empty;
            }
            

            

            return item;
        }

    }


}
