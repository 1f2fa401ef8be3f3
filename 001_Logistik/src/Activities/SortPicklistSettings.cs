/*
 * Reads the stored sort order and list return mode from the default shared preferences as enum
 * integers, and checks the matching radio button in each group. On Save it maps the checked
 * buttons back to enum values and commits both. It then copies them into OrderController so the
 * singleton uses them without reading preferences again. _prefs is set in OnCreate and reused by
 * Save. Cancel and home leave without writing.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using Logistik.Controllers;

namespace Logistik.Activities
{
    /// <summary>
    /// How OrderDetails sorts the order rows and where its list returns after picking a row.
    /// Stored in the preferences OrderDetails reads ("Order Items Sort", "OrderRowListReturnMode")
    /// and applied at once, so OrderDetails shows them when it resumes.
    /// </summary>
    [Activity(Label = "Sortering")]
    public class SortPicklistSettings : Activity
    {
        RadioButton sortArtnrRadio, sortArtnrDescRadio, sortStockPlaceRadio, sortPickedRadio, sortNoneRadio;
        RadioButton returnTopRadio, returnLastPickedRadio, returnNoneRadio;

        ISharedPreferences _prefs;
        ISharedPreferencesEditor _editor;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortingSettingsPicklist);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            sortArtnrRadio = FindViewById<RadioButton>(Resource.Id.sortByArtnrChkBox);
            sortArtnrDescRadio = FindViewById<RadioButton>(Resource.Id.sortByArtnrDescendingChkBox);
            sortStockPlaceRadio = FindViewById<RadioButton>(Resource.Id.sortbyStockPlaceChkBox);
            sortPickedRadio = FindViewById<RadioButton>(Resource.Id.sortbyLastPickedChkBox);
            sortNoneRadio = FindViewById<RadioButton>(Resource.Id.sortNoneChkBox);
            returnTopRadio = FindViewById<RadioButton>(Resource.Id.OrderListReturnModeToTopOfList);
            returnLastPickedRadio = FindViewById<RadioButton>(Resource.Id.OrderListReturnModeToLastPickedLine);
            returnNoneRadio = FindViewById<RadioButton>(Resource.Id.OrderListReturnModeNone);

            FindViewById<Button>(Resource.Id.SaveBtn).Click += SaveBtn_Click;
            FindViewById<Button>(Resource.Id.CancelBtn).Click += (s, e) => Finish();

            _prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // An unset key reads as None, and any stored number that no case lists also lands on
            // the none radio through default.
            switch ((OrderSorting)_prefs.GetInt(Defs.SharedPrefs.OrderItemsSort, (int)OrderSorting.None))
            {
                case OrderSorting.ProductNo:
                    sortArtnrRadio.Checked = true;
                    break;
                case OrderSorting.ProductNoReverse:
                    sortArtnrDescRadio.Checked = true;
                    break;
                case OrderSorting.StockPlace:
                    sortStockPlaceRadio.Checked = true;
                    break;
                case OrderSorting.PickedItems:
                    sortPickedRadio.Checked = true;
                    break;
                default:
                    sortNoneRadio.Checked = true;
                    break;
            }
            // This key comes from Defs directly, not from Defs.SharedPrefs like the sort key. Both
            // the read and the write use the same constant, so they stay paired.
            switch ((OrderListReturnMode)_prefs.GetInt(Defs.OrderRowListReturnMode, (int)OrderListReturnMode.None))
            {
                case OrderListReturnMode.ToTopOfList:
                    returnTopRadio.Checked = true;
                    break;
                case OrderListReturnMode.ToLastPickedLine:
                    returnLastPickedRadio.Checked = true;
                    break;
                default:
                    returnNoneRadio.Checked = true;
                    break;
            }
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // None is the fallback when the none radio, or no radio in the group, is checked. This
            // matches the default case used when loading.
            var sorting = OrderSorting.None;
            if (sortArtnrRadio.Checked)
                sorting = OrderSorting.ProductNo;
            else if (sortArtnrDescRadio.Checked)
                sorting = OrderSorting.ProductNoReverse;
            else if (sortStockPlaceRadio.Checked)
                sorting = OrderSorting.StockPlace;
            else if (sortPickedRadio.Checked)
                sorting = OrderSorting.PickedItems;

            var returnMode = OrderListReturnMode.None;
            if (returnTopRadio.Checked)
                returnMode = OrderListReturnMode.ToTopOfList;
            else if (returnLastPickedRadio.Checked)
                returnMode = OrderListReturnMode.ToLastPickedLine;

            // Both values go through one editor and one Commit, so they are written together.
            _editor = _prefs.Edit();
            _editor.PutInt(Defs.SharedPrefs.OrderItemsSort, (int)sorting);
            _editor.PutInt(Defs.OrderRowListReturnMode, (int)returnMode);
            _editor.Commit();

            // SortOrderBy takes the plain int while OrderRowsReturnToMode takes the enum. The int
            // must be the same number stored above.
            OrderController.Instance.SortOrderBy = (int)sorting;
            OrderController.Instance.OrderRowsReturnToMode = returnMode;
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
