/*
 * Declares holder classes for list rows and two Article list adapters that share ViewHolder. The
 * sorting adapter tints both the current and the previous position; the buttons adapter lets the
 * user change each article's Quantity with plus and minus buttons or by typing, writing into the
 * shared lines list. Handlers are attached once per inflated view and read holder.position, which
 * GetView rewrites on every bind, so a recycled view always edits the article it currently shows.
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
using Logistik.Models.OrderEntry.View;

namespace Logistik.Adapters
{
	/// <summary>
	/// Row views plus the identifiers of the bound article; position is the list index the row is
	/// bound to and is read by the quantity handlers.
	/// </summary>
	public class ViewHolder : Java.Lang.Object
	{
		public TextView artNameTxtHolder;
		public TextView artNrTxtHolder;
		public ImageButton AddQtyBtnHolder;
		public ImageButton RemoveQtyBtnHolder;
		public EditText artQtyEditText;
		public int artId;
        public int sortId;
		public int position;
	}

	public class articleSearchHolder : Java.Lang.Object
	{
		public TextView artNameTxt;
		public TextView artNrTxt;
		public CheckBox SelectedCheckBox;
	}

	public class SubModuleListHolder : Java.Lang.Object
	{
		public TextView artNrTxt;
		public TextView pickedItemsTxt;
		public TextView batchNrTxt;
		public TextView serialNrTxt;
		public TextView bestBeforeTxt;
		public TextView SSCCTxt;
		public Button deleteItemBtn;
		public LinearLayout linearLayoutBatch;
		public LinearLayout linearLayoutSerial;
		public LinearLayout linearLayoutBestBefore;
		public LinearLayout linearLayoutSSCC;
	}

	public class OOrderEntryListViewSorting_old : ArrayAdapter<Article> {
		private int? selectedpos;
		/// <summary>
		/// Second highlighted position, tinted the same as the selected one.
		/// </summary>
		private int? previouspos;
		private List<Article> lines;
		private Android.App.Activity context;
		public List<Article> DataSource {
			get {return lines;}
			set
			{ 
				this.Clear();
				this.lines = value;
				if(value != null)
					foreach(var item in value)
					{
						this.Add(item);
					}
				this.NotifyDataSetInvalidated();
			}
		}
		public OOrderEntryListViewSorting_old(Android.App.Activity context, int id, List<Article> lines) : base(context, id, lines)
		{
			this.context = context;
			this.lines = lines;
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			try
			{
				Article c = lines[position];

				ViewHolder holder;
				if (convertView == null)
				{
					convertView = context.LayoutInflater.Inflate(Resource.Layout.ListItemSortOrder, parent, false);
					holder = new ViewHolder();
					holder.artNameTxtHolder = convertView.FindViewById<TextView>(Resource.Id.Art_name);
					holder.artNrTxtHolder = convertView.FindViewById<TextView>(Resource.Id.Art_nr);
					convertView.Tag = holder;
				}
				else
				{
					holder = (ViewHolder)convertView.Tag;
				}

				if(string.IsNullOrEmpty(c.Description))
				{
					holder.artNameTxtHolder.Text = "N/A";
				}
				else
				{
					holder.artNameTxtHolder.Text = c.Description;
				}

				holder.artNrTxtHolder.Text = c.ArtNr;
				holder.artId = c.Id;
                holder.sortId = c.SortId;

				// Both positions get the tint, so a selection moved from 3 to 4 leaves rows 3 and
				// 4 tinted until the pair is changed again.
				if(selectedpos == position || previouspos == position)
				{
					convertView.SetBackgroundColor(Android.Graphics.Color.ParseColor("#34cbbfbf"));
				}
				else
				{
					convertView.SetBackgroundColor(Android.Graphics.Color.Transparent);
				}

				return convertView;
			}
			catch(Exception ex)
			{
				Log.Error("OrderEntryListViewSortingAdapter ", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Either argument may be null to clear that highlight; the redraw repaints visible rows.
		/// </summary>
		public void SetActiveBackground(int? currpos , int? previous)
		{
			selectedpos = currpos;
			previouspos = previous;
			NotifyDataSetChanged();
		}
	}

	public class OOrderEntryRowWithButtonsAdapter : ArrayAdapter<Article> {
		private int? selectedpos;
		private List<Article> lines;
		private Android.App.Activity context;
		public List<Article> DataSource {
			get {return lines;}
			set
			{ 
				this.Clear();
				this.lines = value;
				if(value != null)
					foreach(var item in value)
					{
						this.Add(item);
					}
				this.NotifyDataSetInvalidated();
			}
		}

		/// <summary>
		/// Unlike the DataSource setter, setting this only swaps the list GetView indexes and
		/// leaves the base adapter's items unchanged.
		/// </summary>
		public List<Article> Lines { get => lines; set => lines = value; }

		public OOrderEntryRowWithButtonsAdapter(Android.App.Activity context, int id, List<Article> lines) : base(context, id,lines)
		{
			this.context = context;
			this.lines = lines;
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			try
			{
				Article c = lines[position];

				ViewHolder holder;
				if (convertView == null)
				{
					convertView = context.LayoutInflater.Inflate(Resource.Layout.orderAndCountListRow, parent, false);
					holder = new ViewHolder();
					holder.artNameTxtHolder = convertView.FindViewById<TextView>(Resource.Id.Art_name);
					holder.artNrTxtHolder = convertView.FindViewById<TextView>(Resource.Id.Art_nr);

					holder.AddQtyBtnHolder = convertView.FindViewById<ImageButton>(Resource.Id.Art_qty_add);
					holder.RemoveQtyBtnHolder = convertView.FindViewById<ImageButton>(Resource.Id.Art_qty_remove);
					holder.artQtyEditText = convertView.FindViewById<EditText>(Resource.Id.Art_qty);
					// The quantity field is enabled and asked for focus only when the view is
					// first inflated, not on later binds.
					holder.artQtyEditText.Enabled = true;
					holder.artQtyEditText.RequestFocus();
					holder.artQtyEditText.RequestFocusFromTouch();

					// The handlers are attached only when a view is first inflated, so they read the
					// position stored on the holder at each bind.
					holder.AddQtyBtnHolder.Click += (object sender, EventArgs e) =>
					{
						var pos = holder.position;
						var item = lines[pos];
						var qty = item.Quantity;
						// Adds exactly one, so 2.5 becomes 3.5.
						qty = qty + 1m;
						item.Quantity = qty;
						lines[pos] = item;

						// Redraw so the row shows the new quantity in its text field.
						NotifyDataSetChanged();

					};

					holder.RemoveQtyBtnHolder.Click += (object sender, EventArgs e) =>
					{
						var pos = holder.position;
						var item = lines[pos];
						var qty = item.Quantity;
						qty = qty - 1m;

						// Quantity is clamped at zero, so 0.5 minus one becomes 0, not -0.5.
						if(qty < 0)
							qty = 0m;

						item.Quantity = qty;
						lines[pos] = item;
						NotifyDataSetChanged();
					};

					holder.artQtyEditText.AfterTextChanged += (object sender, Android.Text.AfterTextChangedEventArgs e) =>
					{
						decimal typed;
						// Text that does not parse, such as an empty field, is ignored and the
						// stored Quantity stays as it was; no redraw is requested here, so typing
						// is not interrupted.
						if(decimal.TryParse(holder.artQtyEditText.Text, out typed))
						{
							var pos = holder.position;
							var item = lines[pos];
							item.Quantity = typed;
							lines[pos] = item;
						}
					};

					convertView.Tag = holder;
				}
				else
				{
					holder = (ViewHolder)convertView.Tag;
				}

				// Must be set before the quantity text is written below, because that write raises
				// AfterTextChanged, which stores the parsed value into lines at holder.position.
				holder.position = position;
				holder.artNameTxtHolder.Text = c.Description;
				holder.artNrTxtHolder.Text = c.ArtNr;

				// Rewritten on every bind from Quantity, which the text handler keeps up to date
				// with typed values.
				holder.artQtyEditText.Text = c.Quantity.ToString();

				// Only the selected position gets the tint; all other rows are reset to
				// transparent because the view may be recycled.
				if(selectedpos == position)
				{
					convertView.SetBackgroundColor(Android.Graphics.Color.ParseColor("#34cbbfbf"));
				}
				else
				{
					convertView.SetBackgroundColor(Android.Graphics.Color.Transparent);
				}

				return convertView;
			}
			catch(Exception ex)
			{
				Log.Error("OrderEntryListViewSortingAdapter ", ex.Message);
				return null;
			}
		}

		public void SetActiveBackground(int? currpos)
		{
			selectedpos = currpos;
			NotifyDataSetChanged();
		}
	}
}
