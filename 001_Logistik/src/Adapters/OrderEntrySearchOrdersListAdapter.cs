/*
 * Lists order search results with order number, customer number, customer name and delivery date,
 * reusing row views through an OrderListHolder kept in the view's Tag. DataSource keeps the base
 * items and the lines list read by GetView in step, and its getter never returns null.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Logistik.Helpers;
using Logistik.Models.OrderEntry.View;

namespace Logistik.Adapters
{

	public class OrderEntrySearchOrdersListAdapter : ArrayAdapter<SearchOrderModelResponse>
	{
		Activity context = null;

		private List<SearchOrderModelResponse> lines;

		public List<SearchOrderModelResponse> DataSource
		{
			get 
			{ 
				if(lines == null)
					lines = new List<SearchOrderModelResponse>();
				return lines; 
			}
			set
			{
				this.Clear();
				lines = value;
				if(value != null)
					foreach(var item in value)
					{
						this.Add(item);

					}
				this.NotifyDataSetInvalidated();
			}
		}

		private string aux = string.Empty;

		public OrderEntrySearchOrdersListAdapter(Activity context, List<SearchOrderModelResponse> lines)
			: base(context, Android.Resource.Id.Text1, lines)
		{
			this.context = context;
			this.lines = lines;
		}


		/// <summary>
		/// Drops the activity reference before the base adapter is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			context = null;
			base.Dispose(disposing);
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{

			OrderListHolder holder;
			// Reads from lines rather than the base items, so the list must have been set through
			// the constructor or DataSource.
			var item = lines[position];

			if(convertView == null)
			{
				holder = new OrderListHolder();
				convertView = context.LayoutInflater.Inflate(Resource.Layout.searchOrderRow, parent, false);

				holder.Ordernr = convertView.FindViewById<TextView>(Resource.Id.order_no);
				holder.Customernr = convertView.FindViewById<TextView>(Resource.Id.customer_no);
				holder.Customername = convertView.FindViewById<TextView>(Resource.Id.customer_name);
				holder.DeliveryDate = convertView.FindViewById<TextView>(Resource.Id.delivery_date);

				convertView.Tag = holder;
			}
			else
			{
				// A recycled row reuses its cached views; every field is overwritten below, so
				// nothing from the previous row remains.
				holder = (OrderListHolder)convertView.Tag;
			}


			holder.Ordernr.Text = item.Ordernr.ToString();
			holder.Customernr.Text = item.Custnr;
			holder.Customername.Text = item.CustName;
			// DateTime.MinValue is treated as no delivery date and shown blank; any other date
			// appears as year-month-day with dashes.
			if(item.Deliverydate != DateTime.MinValue)
			{
				holder.DeliveryDate.Text = item.Deliverydate.ToString("yyyy-MM-dd");
			}
			else
			{
				holder.DeliveryDate.Text = string.Empty;
			}
			return convertView;
		}
	}
}
