/*
 * Shows picking lines with article number, stock place, picked and ordered quantities and name,
 * colouring each row by its pick status and showing its text note when present. DataSource adds
 * items to the base adapter and keeps a separate copy in listItems; GetView takes the item from
 * the base adapter but reads notes and ProductNo from listItems at the same index, so both must
 * hold the same order. Every call inflates a new view, so no state survives between rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Logistik.Models;
using Java.Lang;
using Android.Media;
using Android.Util;
using Android.Content.Res;
using Newtonsoft.Json;
using System.Net.Http;
using Logistik.Helpers;

namespace Logistik.Adapters
{
	public class OrderLineModelAdapter : ArrayAdapter<OrderLineModel> {
		public List<OrderLineModel> listItems { get; set; }
		Android.App.Activity context;
		public List<OrderLineModel> DataSource
		{
			get { return listItems; }
			set
			{
				this.Clear();

				if(value != null)
					this.AddAll(value);
				// ToList makes a separate list, so later changes to the caller's list do not reach
				// listItems; a null value becomes an empty list.
				listItems = value != null ? value.ToList() : new List<OrderLineModel>();
				this.NotifyDataSetInvalidated();
			}
		}

		public OrderLineModelAdapter(Android.App.Activity context, List<OrderLineModel> objects)
			: base(context, Android.Resource.Id.Text1, objects)
		{
			this.context = context;
			// The constructor also copies, and a null objects list would throw here.
			this.listItems = objects.ToList();
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{

			// Inflated with a null root, so the row's own layout parameters are not resolved
			// against the list.
			View orderView = context.LayoutInflater.Inflate(Resource.Layout.list_order_row, null);
			var item = base.GetItem(position);

			orderView.FindViewById<TextView>(Resource.Id.artNr).Text = item.ProductNo;
			orderView.FindViewById<TextView>(Resource.Id.location).Text = item.StockPlace;
			orderView.FindViewById<TextView>(Resource.Id.pickedQty).Text = item.PickedItems.ToString();
			orderView.FindViewById<TextView>(Resource.Id.orderQty).Text = item.QuantityOrdered.ToString();
			orderView.FindViewById<TextView>(Resource.Id.artName).Text = item.ProductName;
			orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).Visibility = Android.Views.ViewStates.Gone;
			// Copies OrderNo from the base item onto the listItems entry at the same index.
			listItems[position].OrderNo = item.OrderNo;
			// A row whose ProductNo is exactly this literal gets the first colour on all three
			// areas and skips the status checks; a null ProductNo would throw here.
			if (listItems[position].ProductNo.Equals("artnr."))
			{
				orderView.FindViewById<RelativeLayout>(Resource.Id.shipmentNolayout).SetBackgroundColor(Android.Graphics.Color.ParseColor("#5a87a1"));
				orderView.FindViewById<LinearLayout>(Resource.Id.artnoLayout).SetBackgroundColor(Android.Graphics.Color.ParseColor("#5a87a1"));
				orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).SetBackgroundColor(Android.Graphics.Color.ParseColor("#5a87a1"));
			}
			else if (Convert.ToDouble(item.PickedItems) > 0 && Convert.ToDouble(item.PickedItems) == Convert.ToDouble(item.QuantityOrdered))
			{
				// The status checks compare as doubles: with ordered 5, picked 5 takes this
				// branch, picked 3 the grey branch, picked 7 the last branch, and picked 0 keeps
				// the layout's default colours.
				if (!string.IsNullOrEmpty(listItems[position].MyTexts))
				{
					orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).Visibility = Android.Views.ViewStates.Visible;
					orderView.FindViewById<TextView>(Resource.Id.textOfOrderId).Text = listItems[position].MyTexts;
				}
				orderView.FindViewById<RelativeLayout>(Resource.Id.shipmentNolayout).SetBackgroundColor(Android.Graphics.Color.ParseColor("#66A30D"));
				orderView.FindViewById<LinearLayout>(Resource.Id.artnoLayout).SetBackgroundColor(Android.Graphics.Color.ParseColor("#66A30D"));
				orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).SetBackgroundColor(Android.Graphics.Color.ParseColor("#66A30D"));
			}
			else if (Convert.ToDouble(item.PickedItems) > 0 && Convert.ToDouble(item.QuantityOrdered) > Convert.ToDouble(item.PickedItems))
			{
				if (!string.IsNullOrEmpty(listItems[position].MyTexts))
				{
					orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).Visibility = Android.Views.ViewStates.Visible;
					orderView.FindViewById<TextView>(Resource.Id.textOfOrderId).Text = listItems[position].MyTexts;
				}
				orderView.FindViewById<RelativeLayout>(Resource.Id.shipmentNolayout).SetBackgroundColor(Android.Graphics.Color.Gray);
				orderView.FindViewById<LinearLayout>(Resource.Id.artnoLayout).SetBackgroundColor(Android.Graphics.Color.Gray);
				orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).SetBackgroundResource(Resource.Drawable.textborder);
				orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).SetBackgroundColor(Android.Graphics.Color.Gray);
			}
			else if (Convert.ToDouble(item.PickedItems) > 0 && Convert.ToDouble(item.QuantityOrdered) < Convert.ToDouble(item.PickedItems))
			{
				if (!string.IsNullOrEmpty(listItems[position].MyTexts))
				{
					orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).Visibility = Android.Views.ViewStates.Visible;
					orderView.FindViewById<TextView>(Resource.Id.textOfOrderId).Text = listItems[position].MyTexts;
				}

				orderView.FindViewById<RelativeLayout>(Resource.Id.shipmentNolayout).SetBackgroundColor(Android.Graphics.Color.ParseColor("#FF4040"));
				orderView.FindViewById<LinearLayout>(Resource.Id.artnoLayout).SetBackgroundColor(Android.Graphics.Color.ParseColor("#FF4040"));
				orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).SetBackgroundResource(Resource.Drawable.textborder);
				orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).SetBackgroundColor(Android.Graphics.Color.ParseColor("#FF4040"));
				// Over-picked rows also switch the picked quantity and article number to white
				// text.
				orderView.FindViewById<TextView>(Resource.Id.pickedQty).SetTextColor(Android.Graphics.Color.White);
				orderView.FindViewById<TextView>(Resource.Id.artNr).SetTextColor(Android.Graphics.Color.White);
			}
			// Shows the note for any row with MyTexts, including rows with nothing picked and the
			// literal row, which the branches above skip.
			if (!string.IsNullOrEmpty(listItems[position].MyTexts))
			{
				orderView.FindViewById<RelativeLayout>(Resource.Id.editTxtLayout).Visibility = Android.Views.ViewStates.Visible;
				orderView.FindViewById<TextView>(Resource.Id.textOfOrderId).Text = listItems[position].MyTexts;
			}

			return orderView;
		}
	}
}
