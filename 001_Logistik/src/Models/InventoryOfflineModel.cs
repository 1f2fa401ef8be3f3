/*
 * Describes one product row counted during offline inventory, stored as a SQLite table through the
 * attribute-marked properties and passed between Android components as a Parcelable. The private
 * Parcel constructor and WriteToParcel must keep the same field order, because the parcel holds
 * only a bare sequence of strings with no field names.
 */
using Android.Runtime;
using Android.OS;
using Java.Interop;
using Java.Lang;
using Java.IO;
using SQLite;

namespace Logistik.Models
{
    public class InventoryOfflineModel : Java.Lang.Object, IParcelable
    {
        [AutoIncrement, PrimaryKey, NotNull]
        public int Id { get; set; }

        [MaxLength(50)]
        public string ProdNo { get; set; }

        [MaxLength(50)]
        public string ProdName { get; set; }

        [MaxLength(50)]
        public string QuantityToReport { get; set; }

        [MaxLength(50)]
        public string QuantityAlreadyInventoried { get; set; }

        [MaxLength(50)]
        public string Barcode { get; set; }

        [MaxLength(50)]
        public string UnitCode { get; set; }

        [MaxLength(30)]
        public string DateInventory { get; set; }

        [MaxLength(30)]
        public string SyncDate { get; set; }

        public bool IsStockGoods { get; set; }

        /// <summary>
        /// Lets SQLite and callers create an empty row, with every string null and IsStockGoods
        /// false.
        /// </summary>
        public InventoryOfflineModel() { }

        /// <summary>
        /// Android reaches this through the exported CREATOR field and uses it to rebuild an
        /// instance from a parcel through the private constructor.
        /// </summary>
        [ExportField("CREATOR")]
        public static GenericParcelableCreator<InventoryOfflineModel> GetCreator()
        {
            return _creator1;
        }

        private static readonly GenericParcelableCreator<InventoryOfflineModel> _creator1 = new GenericParcelableCreator<InventoryOfflineModel>((parcel1) =>
        {
            return new InventoryOfflineModel(parcel1);
        });


        /// <summary>
        /// Reads back the eight strings in WriteToParcel order; Id and IsStockGoods are not
        /// carried, so they arrive as 0 and false.
        /// </summary>
        private InventoryOfflineModel(Parcel parcel1)
        {
            this.ProdNo = parcel1.ReadString();
            this.ProdName = parcel1.ReadString();
            this.QuantityToReport = parcel1.ReadString();
            this.QuantityAlreadyInventoried = parcel1.ReadString();
            this.Barcode = parcel1.ReadString();
            this.UnitCode = parcel1.ReadString();
            this.DateInventory = parcel1.ReadString();
            this.SyncDate = parcel1.ReadString();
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
            dest.WriteString(this.QuantityAlreadyInventoried);
            dest.WriteString(this.Barcode);
            dest.WriteString(this.UnitCode);
            dest.WriteString(this.DateInventory);
            dest.WriteString(this.SyncDate);
        }
    }
}
