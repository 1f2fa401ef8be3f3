/*
 * Holds purchase-receiving state in a lazily created shared instance and converts purchase rows to
 * per-product totals and back. GetGroupedPuchaseRowsGalbemex fetches the rows for the chosen
 * purchase numbers. It clears the stored purchase items, saves each product group and returns one
 * summed line per product. ApplyLogicalStuffForQuantityAndRest later spreads the picked and rest
 * quantities from those summary lines back over the individual purchase rows. Errors are logged
 * and produce null or an empty list instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Widget;
using Logistik.Helpers;
using Logistik.Models;
using Newtonsoft.Json.Linq;

namespace Logistik.Controllers
{
    public class PurchaseController
    {
        /// <summary>
        /// Backing field for Instance; the getter creates it on first access, and setting it to
        /// null makes the next get build a fresh controller.
        /// </summary>
        static PurchaseController instance;
        public enum PurchaseSort
        {
            PurchaseNo,
            PuchaseDate
        }
        public List<PurchaseLineModel> PurchaseItems { get; set; }
        public PurchaseLineModel PurchaseProduct { get; set; }
        public List<string> SelectedPurchasesInList { get; set; }
        public TBookingSettings PurchaseSettings { get; set; }
        public bool AskRestIsSet { get; set; }
        public SaveRestOption RestIsSavedAs { get; set; }
        /// <summary>
        /// The members are numbered 1 and 2, so the default value 0 of this enum matches neither.
        /// </summary>
        public enum SaveRestOption
        {
            AlwaysRest = 1, NeverRest = 2
        }

        /// <summary>
        /// Starts with empty collections and objects so callers can read the properties without
        /// null checks.
        /// </summary>
        public PurchaseController()
        {
            PurchaseItems = new List<PurchaseLineModel>();
            PurchaseProduct = new PurchaseLineModel();
            SelectedPurchasesInList = new List<string>();
            PurchaseSettings = new TBookingSettings();
        }
        public static PurchaseController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PurchaseController();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        #region PURCHASEBOOKING
        /// <summary>
        /// USED WHEN WE ARE INITIALIZING THE PURCHASE LIST 
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<PurchaseLineModel> GetDefaultSavedItemsFromGalbemex(List<PurchaseLineModel> list)
        {
            try
            {
                SQLiteController sqlite = new SQLiteController();
                // Whatever the SQLite controller returns is passed through; this method adds null
                // only when the call throws.
                List<PurchaseLineModel> vismalist = sqlite.GetOriginalSavedPurchaseSQLite(list);
                return vismalist;
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("GetDefaultDataPurchase", e.Message);
            }
            return null;
        }
        /// <summary>
        /// A query to get the grouped purchase rows
        /// </summary>
        /// <param name="context"></param>
        /// <param name="bestnr"></param>
        /// <returns></returns>
        public async Task<List<PurchaseLineModel>> GetGroupedPuchaseRowsGalbemex(Context context, List<string> bestnr)
        {
            var finallist = new List<PurchaseLineModel>();
            var finalrows = new List<PurchaseLineModel>();
            try
            {
                ApplicationController qe = new ApplicationController();
                // A null result from the query and an exception both lead to a null return, so
                // callers cannot tell them apart.
                finallist = await qe.GetPurchaseRowsGalbemex_RO(context, bestnr);

                if (finallist != null)
                {
                    // Groups are ordered by product number, which fixes both the save order and
                    // the order of the summary lines.
                    var sortedList = finallist.GroupBy(x => x.ProductNo)
                        .OrderBy(newGroup => newGroup.Key);

                    PurchaseLineModel pp = new PurchaseLineModel();
                    SQLiteController sql = new SQLiteController();
                    // Clearing before the loop means the store holds only the rows of this fetch.
                    sql.DeleteExistingPurchaseItems();
                    foreach (var group in sortedList)
                    {
                        sql.SavePurhaseItems(group.ToList());
                        pp = new PurchaseLineModel();
                        pp.ProductNo = group.Key;
                        // Name, barcode and extra name end up taken from the group's last row, and
                        // ExpectedNo is the group total, for example rows expecting 3 and 5 give
                        // one line expecting 8.
                        foreach (var p in group)
                        {
                            pp.ProductName = p.ProductName;
                            pp.Barcode = p.Barcode;
                            pp.ExtraName = p.ExtraName;
                            pp.ExpectedNo = group.Sum(w => w.ExpectedNo);
                        }
                        finalrows.Add(pp);
                    }
                    return finalrows;
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("PurchaserowsEx", e.Message);
            }
            return null;
        }
        /// <summary>
        /// This response will be executed when we have updated the list and we want to refresh it and apply
        /// our logic on how pickings actually work 
        /// </summary>
        /// <param name="purchaseSort"></param>
        /// <param name="galbemexInitialList"></param>
        /// <param name="groupedList"></param>
        /// <returns></returns>
        internal List<PurchaseLineModel> ApplyLogicalStuffForQuantityAndRest(PurchaseSort purchaseSort, List<PurchaseLineModel> galbemexInitialList, List<PurchaseLineModel> groupedList)
        {
            // If anything throws, this still-empty list is returned, not the partly processed
            // rows.
            var purchaselist = new List<PurchaseLineModel>();
            try
            {
                // The sort decides which purchase rows are filled first: the lowest purchase
                // number or earliest date gets quantity first. Both sorts build new lists holding
                // the caller's row objects, so changes below affect those objects.
                if (purchaseSort == PurchaseSort.PurchaseNo)
                {
                    galbemexInitialList = galbemexInitialList.OrderBy(o => o.PurchaseNo).ToList();
                }
                else  if (purchaseSort == PurchaseSort.PuchaseDate)
                {
                    galbemexInitialList = galbemexInitialList.OrderBy(o => o.PurchaseDate).ToList();

                }

                // Each summary line's QuantityPicked and Rest are consumed as they are handed out,
                // so the lines passed in are changed too.
                foreach (var groupeditem in groupedList)
                {
                    foreach (var vismaitem in galbemexInitialList)
                    {
                        if (vismaitem.ProductNo == groupeditem.ProductNo)
                        {
                            //tillbaka plockad vara
                            if (groupeditem.QuantityPicked > 0)
                            {
                                // A row takes at most what it expects from the remaining picked
                                // amount, e.g. 10 picked over rows expecting 4 then 8 gives 4,
                                // leaving 6, and then 6.
                                vismaitem.QuantityPicked = Math.Min(vismaitem.ExpectedNo, groupeditem.QuantityPicked);
                                if (vismaitem.ExpectedNo > groupeditem.QuantityPicked)
                                {
                                    // The shortfall caps the rest given to this row, e.g. a row
                                    // expecting 8 with 6 picked left can take at most 2 of the
                                    // remaining rest.
                                    var y = vismaitem.ExpectedNo - groupeditem.QuantityPicked;
                                    vismaitem.Rest = Math.Min(y, groupeditem.Rest);
                                    groupeditem.Rest -= vismaitem.Rest;
                                }
                                groupeditem.QuantityPicked -= vismaitem.QuantityPicked;
                            }
                            else
                            {
                                // With no picked amount left (zero), the row's whole expected
                                // amount caps its share of the rest.
                                var y = vismaitem.ExpectedNo - groupeditem.QuantityPicked;
                                vismaitem.Rest = Math.Min(y, groupeditem.Rest);
                                groupeditem.Rest -= vismaitem.Rest;
                            }   
                        }
                    }
                    if (groupeditem.QuantityPicked > 0)
                    {
                        // Picked quantity left after all rows are filled goes to the row with the
                        // highest purchase number, whatever sort was chosen. For example, 15
                        // picked over rows of 4 and 8 leaves 3, so the last row gets 11.
                        galbemexInitialList.OrderBy(x => x.PurchaseNo).Where(x => x.ProductNo == groupeditem.ProductNo).LastOrDefault().QuantityPicked += groupeditem.QuantityPicked;
                    }
                    if (groupeditem.Rest > 0)
                    {
                        // Leftover rest is likewise added to the row with the highest purchase
                        // number.
                        galbemexInitialList.OrderBy(x => x.PurchaseNo).Where(x => x.ProductNo == groupeditem.ProductNo).LastOrDefault().Rest += groupeditem.Rest;
                    }
                }
                purchaselist = galbemexInitialList;
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ApplyingLogisticStuffPurchase", e.Message);
            }
            return purchaselist;
        }
        #endregion

        #region PURCHASEINVENTORY
        #endregion
    }
}
