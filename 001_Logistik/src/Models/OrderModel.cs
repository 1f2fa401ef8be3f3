/*
 * Order record with header and footer text, rows and a delivery date; members marked [Ignore] are
 * left out of the sqlite-net mapping. The constructor starts OrderRows as an empty list, while
 * OrderHeader and OrderFooter stay null until set.
 */
using System;
using System.Collections.Generic;
using System.Json;
using Logistik.Helpers;
using Logistik.Models;
using Newtonsoft.Json;
using SQLite;

namespace Logistik.Models
{
	public sealed class OrderModel
	{
		public string OrderNo { get; set; }
		public string CustomerNo { get; set; }
		public string CustomerName { get; set; }
		public string CustomerEmail { get; set; }
		public string Dispatcher { get; set; }
		public string Info { get; set; }
		public bool IsFinished { get; set; }
		public string serverResponse { get; set; }
		public DateTime DeliveryDate { get; set; }

		[Ignore]
		public bool IsSelected { get; set; }

		[Ignore]
		public string[] OrderHeader { get; set; }
		[Ignore]
		public string[] OrderFooter { get; set; }

		[Ignore]
		public List<OrderLineModel> OrderRows { get; set; }

		public string WayOfDelivery { get; set; }

		public OrderModel()
		{

			OrderRows = new List<OrderLineModel>();

		}
	}
}
