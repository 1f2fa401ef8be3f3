using Android.Runtime;
using Android.OS;
using Java.Interop;
using Java.Lang;
using Java.IO;
using SQLite;
using System;

namespace Logistik.Models
{
    /// <summary>
    /// Stock count for one product, stored in SQLite for offline reporting and passed between
    /// screens as a Parcelable.
    /// </summary>
    public class InventoryModel : Java.Lang.Object, IParcelable
    {
        [AutoIncrement, PrimaryKey, NotNull]
        public int Id { get; set; } //Is only required for local storage for reporting from mobile units/offline mode

        [MaxLength(50)]
        public string ProdNo { get; set; }

        [MaxLength(50)]
        public string ProdName { get; set; }

        /// <summary>
        /// Quantities are text, so callers parse them before any arithmetic.
        /// </summary>
        [MaxLength(50)]
        public string QuantityToReport { get; set; }

        [MaxLength(50)]
        public string QuantityAlreadyReported { get; set; }

        [MaxLength(50)]
        public string Barcode { get; set; }

        [MaxLength(50)]
        public string StockPlace { get; set; }

        [MaxLength(50)]
        public string ModeInventory { get; set; }

        [MaxLength(50)]
        public string DateInventory { get; set; }

        [MaxLength(30)]
        public string OfflineAlreadyInventoried { get; set; }

        /// <summary>
        /// The internal setter still lets the parcel constructor and other code in this assembly
        /// set Unit.
        /// </summary>
        [MaxLength(30)]
        public string Unit { get; internal set; }

        /// <summary>
        /// If the item is reported the CheckInventoryExists returns qty, this flag is set to true
        /// </summary>
        public bool ReportedToGalbemex { get; set; }

        public bool IsStockGoods { get; set; }

        /// <summary>
        /// This indicates that an inventory has been reported offline and we now try to report the inventory again served online.
        /// </summary>
        public bool FailedToReport { get; set; }

        /// <summary>
        /// Fetch from Admin under Lagerinventeringsfil
        /// </summary>
        public DateTime? LastInventoryDate { get; set; }

        public InventoryModel() { }

        [ExportField("CREATOR")]
        public static GenericParcelableCreator<InventoryModel> GetCreator()
        {
            return _creator1;
        }

        private static readonly GenericParcelableCreator<InventoryModel> _creator1 = new GenericParcelableCreator<InventoryModel>((parcel1) =>
        {
            return new InventoryModel(parcel1);
        });


        /// <summary>
        /// Reads follow the WriteToParcel order. Only the nine strings travel, so Id,
        /// ModeInventory, ReportedToGalbemex, IsStockGoods, FailedToReport and LastInventoryDate
        /// arrive as defaults: 0, null, false, false, false, null.
        /// </summary>
        private InventoryModel(Parcel parcel1)
        {
            this.ProdNo = parcel1.ReadString();
            this.ProdName = parcel1.ReadString();
            this.QuantityToReport = parcel1.ReadString();
            this.QuantityAlreadyReported = parcel1.ReadString();
            this.Barcode = parcel1.ReadString();
            this.StockPlace = parcel1.ReadString();
            this.DateInventory = parcel1.ReadString();
            this.OfflineAlreadyInventoried = parcel1.ReadString();
            this.Unit = parcel1.ReadString();
        }

        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            dest.WriteString(this.ProdNo);
            dest.WriteString(this.ProdName);
            dest.WriteString(this.QuantityToReport);
            dest.WriteString(this.QuantityAlreadyReported);
            dest.WriteString(this.Barcode);
            dest.WriteString(this.StockPlace);
            dest.WriteString(this.DateInventory);
            dest.WriteString(this.OfflineAlreadyInventoried);
            dest.WriteString(this.Unit);
        }
    }
}
