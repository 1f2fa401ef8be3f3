/*
 * Single-page variant of the picking pager. Its constructor loads the order line, its sub-modules
 * and the scanner buffer into Globals. GetItem always creates the main picking page with the flag
 * false. Pages are kept in a private dictionary that is not shared through Globals.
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
    public class ArticlePickingSingleFragmentAdapter : FragmentStatePagerAdapter
    {
        private Context context;
        /// <summary>
        /// Static, so each new adapter overwrites this raw order-line JSON for every instance.
        /// </summary>
        public static string dataparse;
        private Dictionary<int, Android.Support.V4.App.Fragment> data;
        public ArticlePickingSingleFragmentAdapter(FragmentManager fm, Bundle bundle, Context context) : base(fm)
        {
            dataparse = bundle.GetString("OrderLine");
            this.context = context;
            string sub_modules_serialized = bundle.GetString("SubModule");
            Globals.Instance.Current_Picklist_OrderLine_Logistik = JsonConvert.DeserializeObject<OrderLineModel>(dataparse);
            Globals.Instance.Current_Picklist_OrderLine_Logistik.SubModules = new List<OrderSubModule>();
            Globals.Instance.Current_Picklist_OrderLine_Logistik.SubModules = JsonConvert.DeserializeObject<List<OrderSubModule>>(sub_modules_serialized);
            // No OriginalBarcode is read here, so Globals.CurrentOriginalBarcode keeps whatever
            // value it already held.
            Globals.Instance.Current_ScannerBuffer = JsonConvert.DeserializeObject<ScannerBuffer>(bundle.GetString("ScannerBuffer"));

            // GetItem records each page it creates in this dictionary for GetFragment.
            data = new Dictionary<int, Android.Support.V4.App.Fragment>();
        }
        public override int Count
        {
            get
            {
                return 1;
            }
        }


        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            Android.Support.V4.App.Fragment fragment = ArticlePickingMainFragment.newInstance(false, context);
            // Index assignment replaces an earlier page at the same position instead of throwing.
            data[position] = fragment;
            return fragment;
        }

        internal Android.Support.V4.App.Fragment GetFragment(int v)
        {
            // Throws KeyNotFoundException unless GetItem has already created page v.
            return data[v];

        }
    }
}
