using System;
using System.Threading.Tasks;
using Logistik.Activities;
using Logistik.Helpers;

namespace Logistik.Controllers
{
    /// <summary>
    /// Reports the counts made in offline inventory mode.
    /// </summary>
    public class InventoryOfflineController
    {
        /// <summary>
        /// Reports every queued offline count and marks each reported or failed in SQLite.
        /// Returns how many failed, or -1 when reporting could not run.
        /// </summary>
        public static async Task<int> ReportToGalbemexOfflineInventoriedProducts(Inventory activity)
        {
            try
            {
                int failed = 0;
                foreach (var count in new SQLiteController().GetAllProductsOfflineInventoryToReport())
                {
                    bool success;
                    try
                    {
                        success = (await InventoryController.InventoryArticle(count.ProdNo, SVCultureInvaraint.ConvertToDouble(count.QuantityToReport))).Success;
                    }
                    catch (Exception ex)
                    {
                        Android.Util.Log.Error("ReportOfflineInventory", ex.Message);
                        success = false;
                    }
                    SQLiteController.MarkOfflineInventoryReported(count, success);
                    if (!success)
                        failed++;
                }
                return failed;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("ReportOfflineInventory", ex.Message);
                return -1;
            }
        }
    }
}
