/*
 * Holds a purchase order header shown in a selectable list: order number, supplier, date and
 * delivery note. It is passed between Android screens as a Parcelable and has no SQLite
 * attributes.
 */
using System;
using Android.OS;
using Java.Interop;
using Java.Lang;
using Android.Runtime;
using Java.IO;

namespace Logistik.Models
{
    public class PurchaseModel : Java.Lang.Object, IParcelable
    {
        #region properties

        /// <summary>
        /// Order No
        /// </summary>
        public string Bestnr { get; set; }

        /// <summary>
        /// Supplier number
        /// </summary>
        public string SupplierNr { get; set; }

        /// <summary>
        /// Name of supplier
        /// </summary>
        public string SupplierName { get; set; }

        /// <summary>
        /// Purchase date
        /// </summary>
        public string Bestdate { get; set; }

        /// <summary>
        /// Shows if this order has been clicked
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Deliverynote No
        /// </summary>
        public string DeliveryNoteNr { get; set; }

        #endregion

        public int DescribeContents()
        {
            return 0;
        }

        #region parcelable

        [ExportField("CREATOR")]
        public static GenericParcelableCreator<PurchaseModel> GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// Android calls this through the exported CREATOR field to rebuild a header from a parcel.
        /// </summary>
        private static readonly GenericParcelableCreator<PurchaseModel> _creator = new GenericParcelableCreator<PurchaseModel>((parcel) =>
        {
            return new PurchaseModel(parcel);
        });

        /// <summary>
        /// Starts every string empty and IsSelected false, so a new header never holds null text.
        /// </summary>
        public PurchaseModel()
        {
            this.Bestnr = string.Empty;
            this.SupplierNr = string.Empty;
            this.SupplierName = string.Empty;
            this.Bestdate = string.Empty;
            this.IsSelected = false;
            this.DeliveryNoteNr = string.Empty;
        }

        /// <summary>
        /// Reads five strings in WriteToParcel order. IsSelected is not carried, so a rebuilt
        /// header is always unselected, and a string written as null comes back null, not empty.
        /// </summary>
        public PurchaseModel(Parcel parcel)
        {
            this.Bestnr = parcel.ReadString();
            this.SupplierNr = parcel.ReadString();
            this.SupplierName = parcel.ReadString();
            this.Bestdate = parcel.ReadString();
            this.DeliveryNoteNr = parcel.ReadString();
        }

        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            dest.WriteString(this.Bestnr);
            dest.WriteString(this.SupplierNr);
            dest.WriteString(this.SupplierName);
            dest.WriteString(this.Bestdate);
            dest.WriteString(this.DeliveryNoteNr);
        }

        #endregion
    }
}
