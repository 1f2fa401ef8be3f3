using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Logistik.Models;

namespace Logistik.Adapters
{
    /// <summary>
    /// Adapter for the purchase orders to receive: a checkbox, order number, supplier number and
    /// name. Orders can be received for one supplier at a time, so while a supplier is active the
    /// other suppliers' orders are greyed.
    /// </summary>
    public class PurchaseAdapter : BaseAdapter<PurchaseModel>
    {
        private Activity context;
        private int resource;
        private List<PurchaseModel> objects;
        private string activeSupplier;

        public List<PurchaseModel> DataSource
        {
            get { return objects; }
            set
            {
                objects = value ?? new List<PurchaseModel>();
                NotifyDataSetChanged();
            }
        }

        public PurchaseAdapter(Activity context, int resource, List<PurchaseModel> objects)
        {
            this.context = context;
            this.resource = resource;
            this.objects = objects ?? new List<PurchaseModel>();
        }

        /// <summary>
        /// Null or empty means no supplier is active and no order is greyed.
        /// </summary>
        public void SetActiveSupplier(string supplierNr)
        {
            activeSupplier = supplierNr;
        }

        public override PurchaseModel this[int position] => objects[position];

        public override int Count => objects.Count;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View item = context.LayoutInflater.Inflate(resource, null);
            var purchase = objects[position];
            item.FindViewById<CheckBox>(Resource.Id.purchase_item_checkbox).Checked = purchase.IsSelected;
            item.FindViewById<TextView>(Resource.Id.purchaseNrTxt).Text = purchase.Bestnr;
            item.FindViewById<TextView>(Resource.Id.SuppliernrTxt).Text = purchase.SupplierNr;
            item.FindViewById<TextView>(Resource.Id.SuppliernameTxt).Text = purchase.SupplierName;
            if (!string.IsNullOrEmpty(activeSupplier) && purchase.SupplierNr != activeSupplier)
                item.SetBackgroundColor(Color.Gray);
            return item;
        }
    }
}
