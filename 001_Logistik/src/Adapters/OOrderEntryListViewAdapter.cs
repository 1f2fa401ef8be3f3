/*
 * Shows order lines in a list, reusing row views through a holder kept in each view's Tag. Text
 * rows show only a grey description with every other field blanked, while article rows show
 * description, an optional text row, article number, ordered quantity and total, with a background
 * chosen from selection and quantity. Because recycled views keep whatever the previous row set,
 * every bind first restores the article-row styling and hides the text row before filling fields.
 * DataSource keeps the base items and lines in step, and SetActiveBackground sets the highlighted
 * position and redraws.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Logistik.Helpers;
using static Logistik.Models.OrderEntry.View.Order;

namespace Logistik.Adapters
{
	public class OOrderEntryListViewAdapter : ArrayAdapter<OrderLine> {
		private int? selectedpos;
		private List<OrderLine> lines;
		private Android.App.Activity context;

		public List<OrderLine> DataSource {
			// Creates an empty list on demand so callers never get null; the base adapter's items
			// are not touched by this.
			get  { 
				if(lines == null)
					this.lines = new List<OrderLine>();
				return lines; 
			}
			set { 
				this.Clear();
				this.lines = value;
				if(value != null)
					foreach(var item in value)
					{
						this.Add(item);
					}
				this.NotifyDataSetInvalidated();
				// Both notifications are raised, so observers see the data as invalidated and then
				// as changed.
				this.NotifyDataSetChanged();
			}
		}
		/// <summary>
		/// Caches the child views found once per inflated row so a recycled row is rebound without
		/// looking them up again.
		/// </summary>
		public class OrderEntryListHolder: Java.Lang.Object
		{
			public LinearLayout layoutTextRows;
			public RelativeLayout relativeLayoutMain;
			public TextView Art_textRow;
			public TextView Art_name;
			public TextView Art_nr;
			public TextView Art_nr_label;
			public TextView Art_price;
			public TextView Art_price_text;
			public TextView Art_qty;
			public TextView Art_qty_label;
		}

		public OOrderEntryListViewAdapter(Android.App.Activity context, int id, List<OrderLine> lines) : base(context, id, lines)
		{
			this.context = context;
			this.lines = lines;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			try
			{
				// Captured before convertView is replaced below, so it records whether the view
				// came from recycling.
				bool convert = convertView != null;

				OrderLine c = lines[position];
				var data = c;

				OrderEntryListHolder holder = null;

				if (convertView == null)
				{
					holder = new OrderEntryListHolder();
					convertView = context.LayoutInflater.Inflate(Resource.Layout.orderListRow2, parent, false);

					holder.layoutTextRows = convertView.FindViewById<LinearLayout>(Resource.Id.layoutTextRows);
					holder.relativeLayoutMain = convertView.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutMain);

					holder.Art_textRow = convertView.FindViewById<TextView>(Resource.Id.Art_textRow);
					holder.Art_name = convertView.FindViewById<TextView>(Resource.Id.Art_name);
					holder.Art_nr = convertView.FindViewById<TextView>(Resource.Id.Art_nr);
					holder.Art_nr_label = convertView.FindViewById<TextView>(Resource.Id.Art_nr_label);
					holder.Art_price = convertView.FindViewById<TextView>(Resource.Id.Art_price);
					holder.Art_qty = convertView.FindViewById<TextView>(Resource.Id.Art_qty);
					holder.Art_qty_label = convertView.FindViewById<TextView>(Resource.Id.Art_qty_label);
					holder.Art_price_text = convertView.FindViewById<TextView>(Resource.Id.Art_price_text);

					convertView.Tag = holder;
				}
				else
				{
					holder = (OrderEntryListHolder)convertView.Tag;
				}

				// A recycled view may still carry the grey text-row styling or a coloured
				// background, so the orange text, size, full-width layout and transparent
				// background are restored before binding.
				if(convert)
				{
					holder.Art_name.SetTextColor(Android.Graphics.Color.ParseColor("#F5630E"));
					holder.Art_name.SetTextSize(Android.Util.ComplexUnitType.Dip, 16);

					/* MATCHA PARENT Width and Height */
					var param = holder.Art_name.LayoutParameters;
					param.Width = ViewGroup.LayoutParams.MatchParent;
					param.Height = ViewGroup.LayoutParams.WrapContent;
					holder.Art_name.LayoutParameters = param;
					/* END MATCHA PARENT Width and Height */

					convertView.SetBackgroundColor(Color.Transparent);
				}

				/* HIDE  TEXTROW */
				holder.layoutTextRows.Visibility = ViewStates.Gone;
				/* END HIDE  TEXTROW */

				if(c.RowType != Defs.TypeOfRow.Text)
				{

					// An empty or null description shows the fixed placeholder instead.
					if(string.IsNullOrEmpty(data.Description))
					{
						holder.Art_name.Text = "N/A";
					}
					else
					{
						holder.Art_name.Text = data.Description ?? string.Empty;
					}

					// TEXTRADER
					if(!string.IsNullOrEmpty(data.TextRow))
					{
						holder.Art_textRow.Text = data.TextRow ?? string.Empty;
						/* SHOW  TEXTROW */
						holder.layoutTextRows.Visibility = ViewStates.Visible;
						/* END SHOW  TEXTROW */
					}

					holder.Art_nr.Text = data.ArtNr;
					holder.Art_qty.Text = data.QuantityOrdered.ToStringCultureInfo();

					// Selection wins over quantity: the selected row gets the same colour whether
					// or not anything is ordered, an unselected row with a quantity above zero
					// gets a tint, and all others are transparent.
					if(selectedpos == position && data.QuantityOrdered > 0)
					{
						convertView.SetBackgroundColor(Android.Graphics.Color.ParseColor("#5a87a1"));
					}
					else if(selectedpos == position)
					{
						convertView.SetBackgroundColor(Android.Graphics.Color.ParseColor("#5a87a1"));
					}
					else if(data.QuantityOrdered > 0)
					{
						convertView.SetBackgroundColor(Android.Graphics.Color.ParseColor("#34cbbfbf"));
					}
					else
					{
						convertView.SetBackgroundColor(Android.Graphics.Color.Transparent);
					}

					if (data.Price == null && data.Price > decimal.Zero)
					{
						holder.Art_price_text.Visibility = ViewStates.Invisible;
						holder.Art_price.Visibility = ViewStates.Invisible;
					}
					else
					{
						holder.Art_price.Text = data.TotalSumma.ToStringCultureInfo();
						holder.Art_price_text.Text = "Summa";
					}

					holder = (OrderEntryListHolder)convertView.Tag;
				}
				else
				{
					// Text rows show only the description in grey; every other field is set to
					// empty so values from an article row bound to this view earlier do not
					// linger, and the text-row block stays hidden.
					holder.Art_name.Text = data.Description;

					holder.Art_name.SetTextColor(Android.Graphics.Color.Gray);
					holder.Art_name.SetTextSize(Android.Util.ComplexUnitType.Dip, 16);

					/* MATCHA PARENT Width and Height */
					var param = holder.Art_name.LayoutParameters;
					param.Width = ViewGroup.LayoutParams.MatchParent;
					param.Height = ViewGroup.LayoutParams.WrapContent;
					holder.Art_name.LayoutParameters = param;

					/* END MATCHA PARENT Width and Height */

					holder.Art_nr.Text = string.Empty;
					holder.Art_nr_label.Text = string.Empty;
					holder.Art_price.Text = string.Empty;
					holder.Art_qty.Text = string.Empty;
					holder.Art_price_text.Text = string.Empty;
                    holder.Art_textRow.Text = string.Empty;
                    holder.Art_qty_label.Text = string.Empty;

					holder = (OrderEntryListHolder)convertView.Tag;
				}

				return convertView;

			}
			catch(Exception ex)
			{
				// Any failure is logged and null is returned instead of a view.
				Log.Error("OrderEntryListViewSortingAdapter ", ex.Message);
				return null;
			}
		}

		public void SetActiveBackground(int? pos)
		{
			// The redraw rebinds visible rows so the old and new selected rows change colour.
			selectedpos = pos;
			NotifyDataSetChanged();
		}
	}
}
