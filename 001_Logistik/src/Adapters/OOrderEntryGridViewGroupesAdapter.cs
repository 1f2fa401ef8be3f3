/*
 * Renders article groups as tiles, inflating a fresh view for every position and showing the group
 * name, or the group number when there is no name, with the selected position drawn on a different
 * background. DataSource keeps the ArrayAdapter's own items and the local lines list that GetView
 * indexes in step, and SetActiveBackground stores the highlighted position and forces a redraw.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Logistik.Helpers;
using Logistik.Models.OrderEntry.View;
using Logistik.Models.ArticleRegistry;
using Android.Util;

namespace Logistik.Adapters
{
	public class OOrderEntryGridViewGroupesAdapter : ArrayAdapter<ArticleGroups> {
		/// <summary>
		/// Position drawn with the selected background; while null, no row matches, because
		/// comparing a null int? with an int is false.
		/// </summary>
		private int? selectedpos;
		private int listtype;
		private List<ArticleGroups> lines;
		private Android.App.Activity context;
		public List<ArticleGroups> DataSource {
			get {return lines;}
			// Clears the base items, swaps lines and re-adds every item so Count matches the list
			// GetView reads; a null value leaves both empty and lines null.
			set {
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

		public OOrderEntryGridViewGroupesAdapter(Android.App.Activity context, int id, List<ArticleGroups> lines) : base(context, id, lines)
		{
			this.context = context;
			this.lines = lines;
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			try
			{
				ArticleGroups c = lines[position];

				View orderView = null;
				// A new view is inflated on every call and convertView is ignored, so no styling
				// from another row can carry over.
				orderView = context.LayoutInflater.Inflate(Resource.Layout.orderGroupGridRow, parent, false);

				ArticleGroups content = c;
				orderView.SetBackgroundResource(Resource.Layout.greyRound);

				TextView TxtViewTop = orderView.FindViewById<TextView>(Resource.Id.groupName);
				TextView TxtViewBot = orderView.FindViewById<TextView>(Resource.Id.groupNr);
				// The bottom text stays hidden even though it is still filled in below.
				TxtViewBot.Visibility = ViewStates.Gone;
				// Names of 11 or more characters are cut to their first 9 plus two dots, so a
				// 14-character name shows as 11 characters; a 10-character name is shown whole.
				if(!string.IsNullOrEmpty(content.GroupName) && content.GroupName.Length >= 11)
				{
					TxtViewTop.Text = content.GroupName.Substring(0, 9) + "..";
				}
				else if(string.IsNullOrEmpty(content.GroupName))
				{
					if(!string.IsNullOrEmpty(content.GroupNr))
					{
						TxtViewTop.Text = content.GroupNr;
					}
					else
					{
						TxtViewTop.Text = "Ej grupp";
					}
				}
				else
				{
					TxtViewTop.Text = content.GroupName;
				}
				if(string.IsNullOrEmpty(content.GroupNr))
				{
					TxtViewBot.Text = "Ej grupp";
				}
				else
				{
					TxtViewBot.Text = content.GroupNr;
				}

				if(selectedpos == position)
				{
					orderView.SetBackgroundResource(Resource.Layout.blueRound);
				}

				return orderView;
			}
			catch (Exception ex)
			{
				// Any failure while binding is logged and the method returns null instead of a
				// view.
				Log.Error("GetView GridViewGroupedOrderEntry", ex.Message);
			}
			return null;
		}

		public void SetActiveBackground(int? pos)
		{
			selectedpos = pos;
			NotifyDataSetChanged();
		}

		public void SetAdapterViewType(int type)
		{
			listtype = type;
		}

	}
}
