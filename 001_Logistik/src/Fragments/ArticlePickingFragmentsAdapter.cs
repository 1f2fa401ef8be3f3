/*
 * Builds a three-page article-picking pager from the extras in a Bundle. The constructor
 * deserializes the order line, its sub-modules and the scanner buffer from JSON strings into the
 * shared Globals singleton, and copies the original barcode there. GetItem creates the page for a
 * position and records it in a position-keyed dictionary that is mirrored into Globals.
 * GetFragment and IsFragmentVisible then look pages up in that dictionary, so they depend on
 * GetItem having run first.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Logistik;
using Logistik.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text;

namespace Logistik.Fragments
{
    public class ArticlePickingFragmentsAdapter : FragmentStatePagerAdapter
    {
        /// <summary>
        /// Static, so each new adapter overwrites the raw order-line JSON that every instance sees.
        /// </summary>
        public static string dataparse;
        public Dictionary<int, Android.Support.V4.App.Fragment> data;

        private int PAGE_COUNT = 3;
        private Context context;
        public ArticlePickingFragmentsAdapter(FragmentManager fm, Bundle bundle, Context context) : base(fm)
        {
            dataparse = bundle.GetString("OrderLine");
            this.context = context;
            string sub_modules_serialized = bundle.GetString("SubModule");
            Globals.Instance.Current_Picklist_OrderLine_Logistik = JsonConvert.DeserializeObject<OrderLineModel>(dataparse);
            Globals.Instance.Current_Picklist_OrderLine_Logistik.SubModules = new List<OrderSubModule>();
            Globals.Instance.Current_Picklist_OrderLine_Logistik.SubModules = JsonConvert.DeserializeObject<List<OrderSubModule>>(sub_modules_serialized);
            Globals.Instance.CurrentOriginalBarcode = bundle.GetString("OriginalBarcode");
            Globals.Instance.Current_ScannerBuffer = JsonConvert.DeserializeObject<ScannerBuffer>(bundle.GetString("ScannerBuffer"));

            data = new Dictionary<int, Android.Support.V4.App.Fragment>();
            // Globals receives the same dictionary instance, so pages that GetItem adds later are
            // visible through Globals as well.
            Globals.Instance.CurrentFragmetsDictionary = data;

        }

        public override int Count
        {
            get
            {
                return PAGE_COUNT;
            }
        }


        public Dictionary<int, Android.Support.V4.App.Fragment> GetFragmentList()
        {
            return data;
        }
        public void SetFragmentDictionary(Dictionary<int, Android.Support.V4.App.Fragment> value)
        {
            data = value;
        }
        /// <summary>
        /// Positions 0, 1 and 2 map to the main page (flag true), the batch/serial page and the
        /// overview page. Any other position stores and returns null.
        /// </summary>
        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            Android.Support.V4.App.Fragment fragment = null;
            switch (position)
            {
                case 0:
                    fragment = ArticlePickingMainFragment.newInstance(true, context);
                    break;
                case 1:
                    fragment = ArticlePickingBatchAndSerialFragment.newInstance(context);
                    break;
                case 2:
                    fragment = new ArticlePickingOverviewFragment();
                    break;
                default:
                    break;
            }

            // The pager may recreate a page, so the entry is overwritten with the newest instance.
            // A plain Add would throw on the duplicate key.
            if (data.ContainsKey(position))
            {
                data[position] = fragment;
            }
            else
            {
                data.Add(position, fragment);
            }
            // Reassigned after every creation, which keeps Globals pointing at data even after
            // SetFragmentDictionary has replaced it.
            Globals.Instance.CurrentFragmetsDictionary = data;
            return fragment;
        }

        /// <summary>
        /// Prefers the local dictionary; if it is non-empty but lacks v, a new empty Fragment is
        /// returned. If it is empty, the Globals dictionary is adopted. For example, with data
        /// empty and Globals holding keys 0 and 1, GetFragment(1) makes data that dictionary and
        /// returns its page 1.
        /// </summary>
        internal Android.Support.V4.App.Fragment GetFragment(int v)
        {
            if (data != null && data.Count > 0)
            {
                if (data.ContainsKey(v))
                {
                    return data[v];
                }
            }
            else if (Globals.Instance.CurrentFragmetsDictionary != null && Globals.Instance.CurrentFragmetsDictionary.Count > 0)
            {
                data = Globals.Instance.CurrentFragmetsDictionary;
                return data[v];
            }
            return new Android.Support.V4.App.Fragment();
        }

        /// <summary>
        /// Reports the stored page's IsVisible flag; v must already have been created by GetItem.
        /// </summary>
        internal bool IsFragmentVisible(int v)
        {
            if (data[v].IsVisible)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
