/*
 * Shows the picking overview as a list whose adapter is rebuilt from the submodules held by the
 * hosting ProductPickingMainView. OnCreateView inflates the layout and stores the ListView in a
 * static field that both rebuild methods reuse, so those methods must only run after the view
 * exists. Item taps are only logged.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;

using Logistik.Activities;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Dialogs;
using Logistik.Helpers;
using Logistik.Models;
using System.Collections.Generic;

namespace Logistik.Fragments
{
    public class ArticlePickingOverviewFragment : Fragment
    {
        /// <summary>
        /// Static, so one adapter and one list are shared by every instance of this fragment, and
        /// each rebuild replaces them.
        /// </summary>
        public static SubModuleListAdapter adapter;
        public static ListView list;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.articlepicking_overview_fragment, container, false);

            list = view.FindViewById<ListView>(Resource.Id.listView);

            list.ItemClick += List_ItemClick;

            return view;
        }

        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Log.Debug("pressitemList", e.Position.ToString());
        }

        /// <summary>
        /// Binds the list to the unique combinations that OrderHelper computes from the activity's
        /// submodules, not to the raw list that Refresh uses. A host that is not a
        /// ProductPickingMainView makes the cast throw InvalidCastException.
        /// </summary>
        internal void SetListViewWithNewData()
        {
            var submodules = new List<OrderSubModule>();

            var lol = OrderHelper.GetUniqueCombinationsForOrderLine(((ProductPickingMainView)Activity).GetOrderSubModules());

            adapter = new SubModuleListAdapter((ProductPickingMainView)Context, lol);
            adapter.NotifyDataSetChanged();

            list.Adapter = adapter;
        }

        /// <summary>
        /// Rebinds the list to the activity's submodules as returned, with no grouping into unique
        /// combinations.
        /// </summary>
        public void Refresh()
        {
            adapter = new SubModuleListAdapter((ProductPickingMainView)Context, ((ProductPickingMainView)Activity).GetOrderSubModules());
            adapter.NotifyDataSetChanged();

            list.Adapter = adapter;
        }
    }
}
