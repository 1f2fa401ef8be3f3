/*
 * Lists configured servers, each row showing a name and an address assembled from protocol, host,
 * port and suffix. DataSource keeps the base items and the objects list read by GetView in step,
 * and its getter never returns null.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Logistik.Helpers;
using Logistik.Models;

namespace Logistik.Adapters
{
	public class ServerRowAdapter : ArrayAdapter<SettingsServerModel> {
		Activity context = null;
		private List<SettingsServerModel> objects;
		public List<SettingsServerModel> DataSource {
			get 
			{
				if(objects == null)
					objects = new List<SettingsServerModel>();
				return objects;
			}
			set
			{ 
				Clear();
				objects = value;
				if(value != null)
					foreach(var item in value)
					{
						Add(item);
					}
				NotifyDataSetInvalidated();
			}
		}
		
		public ServerRowAdapter(Activity context, List<SettingsServerModel> objects)
			: base(context, Android.Resource.Id.Text1, objects)
		{
			this.context = context;
			this.objects = objects;
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{

			// A new view is inflated for every position; convertView is not reused.
			View serverView = context.LayoutInflater.Inflate(Resource.Layout.serverujallowserver_row, parent, false);

			SettingsServerModel obj = objects[position];

			var sb = new System.Text.StringBuilder();
			sb.Append(obj.Protocol);
			sb.Append("://");
			sb.Append(obj.ServerAddress);
			sb.Append(":");
			sb.Append(obj.Port);
			sb.Append("/");
			sb.Append(obj.Suffix);

			serverView
				.FindViewById<TextView>(Resource.Id.serverAdress)
				.Text = sb.ToString();

			serverView
				.FindViewById<TextView>(Resource.Id.serverName)
				.Text = obj.Name;

			return serverView;
		}
	}
}
