/*
 * Renders order lines in a grid, inflating one item per position and reading it from the lines
 * list. Article rows show a shortened description, article number, quantity and sum, with a
 * background chosen from the highlighted position and the line's KolliNr. Other row types show
 * only the description across the whole item. Selection is kept on the lines themselves: each
 * row's checkbox writes isSelected back into lines and refreshes the grid. SetActiveBackground and
 * SetBackgroundByItem move the highlight, and SetCheckboxVisibile affects rows drawn after the
 * next refresh.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using Android;
using Android.Views;
using static Logistik.Models.OrderEntry.View.Order;
using Logistik.Models.OrderEntry.View;
using Android.Util;
using Android.Content.Res;
using Android.Graphics;
using Logistik.Helpers;
using System;
using Android.Text.Method;
using Java.Lang;
using Android.Text;
using System.Timers;
using Android.Graphics.Drawables;

using OrderLine = Logistik.Models.OrderEntry.View.Order.OrderLine;

namespace Logistik.Adapters
{

    public class OOrderEntryGridViewAdapter : ArrayAdapter<OrderLine>
    {
        /// <summary>
        /// Null means no row is highlighted; otherwise GetView compares this value with each row's
        /// position.
        /// </summary>
        private int? selectedpos = null;
        private int listtype;
        /// <summary>
        /// GetView and the checkbox handler index this list by position, while the base adapter
        /// keeps its own items filled by AddAll. DataSource replaces both together so the positions
        /// stay aligned.
        /// </summary>
        private List<OrderLine> lines;
        private Activity context;
        /// <summary>
        /// False by default, which hides each row's checkbox. True shows the checkbox and turns the
        /// description text white.
        /// </summary>
        private bool CheckBoxOnItem;
        /// <summary>
        /// Holds the drawable most recently built by any of the SetGridView methods.
        /// </summary>
        private Android.Graphics.Drawables.GradientDrawable drawable;
        public List<OrderLine> DataSource
        {
            get
            {
                return lines;
            }
            set
            {
                // With a null value the base adapter stays empty, so the grid asks for no rows
                // even though lines is null.
                Clear();
                lines = value;
                if (value != null)
                    AddAll(value.ToArray());

                NotifyDataSetInvalidated();
            }
        }

        public OOrderEntryGridViewAdapter(Activity context, int id, List<OrderLine> lines)
            : base(context, id, lines)
        {
            this.context = context;
            this.lines = lines;
        }

        /// <summary>
        /// Rows come from lines, not from GetItem, so lines must match the base adapter's items by
        /// position. Any exception is logged with its message and null is returned for that row.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            try
            {
                var item = lines[position];
                View item2 = null;
                item2 = context.LayoutInflater.Inflate(Resource.Layout.OrderEntryItem, parent, false);

                OrderLine line = item;

                TextView description = item2.FindViewById<TextView>(Resource.Id.description);
                TextView articlenr = item2.FindViewById<TextView>(Resource.Id.item_ArtNr);
                TextView bruttoSum = item2.FindViewById<TextView>(Resource.Id.bruttoSum);
                TextView QtyOrdered = item2.FindViewById<TextView>(Resource.Id.ordered_qty);
                CheckBox isSelected = item2.FindViewById<CheckBox>(Resource.Id.itemCheckbox);
                // Stops the checkbox from taking focus away from its row.
                isSelected.Focusable = false;
                isSelected.FocusableInTouchMode = false;
                LinearLayout Artnr = item2.FindViewById<LinearLayout>(Resource.Id.linearLayoutCustomerInfo);
                LinearLayout bruttoLayout = item2.FindViewById<LinearLayout>(Resource.Id.item);
                LinearLayout qty = item2.FindViewById<LinearLayout>(Resource.Id.parent_item);

                if (!CheckBoxOnItem)
                    isSelected.Visibility = ViewStates.Gone;
                else
                    description.SetTextColor(Color.White);

                // Default background. Non-article rows keep it, and so do unselected article rows
                // whose QuantityOrdered is zero or below.
                item2.SetBackgroundResource(Resource.Layout.stroked_shape_normal);
                isSelected.Checked = line.isSelected;
                // A new view is inflated on each call, so each handler belongs to a single view.
                // The Tag holds the row position, which the cast in this handler reads back.
                isSelected.Tag = position;
                isSelected.Click += delegate (object sender, EventArgs e)
                {
                    var index = (int)((CheckBox)sender).Tag;
                    lines[index].isSelected = isSelected.Checked;
                    NotifyDataSetChanged();
                };
                if (line.RowType == Defs.TypeOfRow.art)
                {
                    // Descriptions of 15 or more characters are cut to their first 12 plus "...".
                    // For example, a 20-character text shows 12 characters, while a 14-character
                    // text is shown whole. A null or empty description shows "N/A".
                    if (!string.IsNullOrEmpty(line.Description) && line.Description.Length >= 15)
                        description.Text = line.Description.Substring(0, 12) + "...";
                    else if (string.IsNullOrEmpty(line.Description)) 
                    {
                        description.Text = "N/A";
                    }
                    else
                    {
                        description.Text = line.Description;
                    }



                    articlenr.Text = line.ArtNr;
                    string qty2 = SVCultureInvaraint.ToStringCultureInfo(line.QuantityOrdered);
                    QtyOrdered.Text = qty2;

                    // kommentarraden har inget pris eller belopp
                    if (line.Price != null && line.Price == 0) 
                    {
                        // Only a price of exactly zero hides the sum. Invisible keeps the layout's
                        // space, and a null Price falls through to show TotalSumma.
                        bruttoLayout.Visibility = ViewStates.Invisible;
                    }
                    else
                    {
                        bruttoSum.Text = SVCultureInvaraint.ToStringCultureInfo(line.TotalSumma);
                    }

                    // The highlighted row gets the clicked shape in both branches, whatever its
                    // quantity or KolliNr.
                    if (selectedpos != null && position == selectedpos)
                    {
                        if (line.QuantityOrdered > 0 && line.KolliNr > 0)
                        {
                            item2.SetBackgroundResource(Resource.Layout.stroked_shape_clicked);
                        }
                        else
                        {
                            item2.SetBackgroundResource(Resource.Layout.stroked_shape_clicked);
                        }
                    }
                    else
                    {
                        // Unselected rows with a positive quantity and a positive KolliNr get a
                        // fill colour taken from the KolliNr. Rows with only a positive quantity
                        // get the normal shape.
                        if (line.QuantityOrdered > 0 && line.KolliNr > 0)
                        {
                            item2.SetBackgroundDrawable(SetGridViewByKolliNr(line.KolliNr));
                        }
                        else if (line.QuantityOrdered > 0)
                        {
                            item2.SetBackgroundResource(Resource.Layout.stroked_shape_normal);
                        }
                    }

                }
                else
                {
                    // Non-article rows: the description fills the item in grey at 16 dip (-1 is
                    // MATCH_PARENT), and the article number, sum and quantity layouts are removed.
                    description.Text = line.Description;
                    description.SetTextColor(Color.Gray);
                    description.SetTextSize(ComplexUnitType.Dip, 16);
                    ViewGroup.LayoutParams param = description.LayoutParameters;
                    param.Width = -1;
                    param.Height = -1;
                    description.LayoutParameters = param;
                    Artnr.Visibility = ViewStates.Gone;
                    bruttoLayout.Visibility = ViewStates.Gone;
                    qty.Visibility = ViewStates.Gone;
                }

                return item2;
            }
            catch (System.Exception ex)
            {
                Log.Error("GetView GridViewOrderEntry", ex.Message);
            }
            return null;

        }



        /// <summary>
        /// Looks up the colour for kollinr through ColorHelper and returns a rectangle with
        /// 12-pixel rounded corners filled with it. The result is also stored in drawable.
        /// </summary>
        public GradientDrawable SetGridViewByKolliNr(int kollinr)
        {
            var col = new Android.Graphics.Color((int)ColorHelper.GetColorByKolliNr(kollinr));
            var sd = new GradientDrawable();
            sd.SetColor(col);
            sd.SetCornerRadius(12f);
            sd.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);
            drawable = sd;
            return sd;
        }

        /// <summary>
        /// Builds the same rounded rectangle but sets no fill colour on it, and stores it in
        /// drawable.
        /// </summary>
        public GradientDrawable SetGridViewColorClean(int kollinr)
        {
            var col = new Android.Graphics.Color((int)ColorHelper.GetColorByKolliNr(kollinr));
            var sd = new GradientDrawable();
            sd.SetCornerRadius(12f);
            sd.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);
            drawable = sd;
            return sd;
        }

        /// <summary>
        /// Fills the rectangle with the KolliNr colour passed through ColorHelper.darker with 4,
        /// then stores it in drawable.
        /// </summary>
        public GradientDrawable SetGridViewClickedByKolliNr(int kollinr)
        {
            var col = new Android.Graphics.Color((int)ColorHelper.GetColorByKolliNr(kollinr));
            var sd = new GradientDrawable();
            sd.SetColor(ColorHelper.darker(col, 4));
            sd.SetCornerRadius(12f);
            sd.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);
            drawable = sd;
            return sd;
        }

        /// <summary>
        /// Stores the highlighted position and redraws; passing null removes the highlight.
        /// </summary>
        public void SetActiveBackground(int? pos)
        {
            selectedpos = pos;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Only sets the flag, so rows already on screen change at the next redraw.
        /// </summary>
        public void SetCheckboxVisibile(bool isvisible)
        {
            CheckBoxOnItem = isvisible;
        }

        public void SetAdapterViewType(int type)
        {
            listtype = type;
        }

        /// <summary>
        /// Only pos is used, so this has the same effect as SetActiveBackground(pos).
        /// </summary>
        internal void SetBackgroundByItem(OrderLine item, int pos)
        {
            selectedpos = pos;
            NotifyDataSetChanged();
        }
    }
}
