using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Logistik.Helpers;
using Logistik.Models;

namespace Logistik.Adapters
{
    /// <summary>
    /// Adapter for the grid of order lines that can be packed into a parcel: a tick box, article
    /// number, name and the quantity left to pack. Ticked lines get the colour of the parcel
    /// being filled.
    /// </summary>
    public class GridViewWithKolliMarks : BaseAdapter<KolliRowModel>
    {
        private Activity context;
        private bool checkboxVisible;
        private Color selectedColor = Color.Gray;

        public List<KolliRowModel> DataSource { get; private set; }

        public GridViewWithKolliMarks(Activity context, int resource, List<KolliRowModel> objects)
        {
            this.context = context;
            DataSource = objects ?? new List<KolliRowModel>();
        }

        public void SetCheckboxVisibile(bool visible)
        {
            checkboxVisible = visible;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// The colour ticked lines are shown in.
        /// </summary>
        public void SetGridViewOnSelect(Color color)
        {
            selectedColor = color;
        }

        /// <summary>
        /// Shows every line in the background of its state again, ticked or not.
        /// </summary>
        public void SetActiveBackground()
        {
            NotifyDataSetChanged();
        }

        public override KolliRowModel this[int position] => DataSource[position];

        public override int Count => DataSource.Count;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View item = context.LayoutInflater.Inflate(Resource.Layout.ProductLayoutGridViewWithKolliMarks, null);
            var line = DataSource[position];
            var checkbox = item.FindViewById<CheckBox>(Resource.Id.CheckboxKolli);
            checkbox.Checked = line.isSelected;
            checkbox.Visibility = checkboxVisible ? ViewStates.Visible : ViewStates.Gone;
            item.FindViewById<TextView>(Resource.Id.artNrKolliTxt).Text = line.Articlenr;
            item.FindViewById<TextView>(Resource.Id.articleName).Text = line.Articlename;
            item.FindViewById<TextView>(Resource.Id.ArtLeftToPickKolliTxt).Text = line.Quantity.ToStringCultureInfo();
            item.SetBackgroundColor(line.isSelected ? selectedColor : Color.White);
            return item;
        }
    }
}
