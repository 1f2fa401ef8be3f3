/*
 * Describes one purchase order line being received: product, ordered and expected amounts, rest,
 * picked counts and row number. It is stored through SQLite and passed as a Parcelable. The parcel
 * carries every field except id, RestFlagIsSet and ChangesMade, so an instance rebuilt from a
 * parcel has 0, false and false for those.
 */
using System;
using SQLite;
using Android.OS;
using Java.Interop;
using Java.Lang;
using Android.Runtime;
using Java.IO;
using Newtonsoft.Json;

namespace Logistik.Models
{
    public class PurchaseLineModel : Java.Lang.Object, IParcelable
    {
        [AutoIncrement, PrimaryKey, NotNull]
        public int id { get; set; }

        [MaxLength(30)]
        public string ProductNo { get; set; }

        [MaxLength(50)]
        public string ProductName { get; set; }

        public double PurchaseNo { get; set; }

        public double ExpectedNo { get; set; }

        [MaxLength(50)]
        public string Barcode { get; set; }

        [MaxLength(50)]
        public string ExtraName { get; set; }

        public double Rest { get; set; }

        public bool RestFlagIsSet { get; set; }

        /// <summary>
        /// Antalet artiklar som har plockats i denna session
        /// </summary>
        public double QuantityPicked { get; set; }

        public double QuantityAlreadyPicked { get; set; }

        /// <summary>
        /// Har ändringar gjorts på objektet
        /// </summary>
        public bool ChangesMade { get; set; }

        public int RowNr { get; set; }

        public string PurchaseDate { get; set; }

        public string Unit { get; set; }

        public string MainSupplierNr { get; set; }

        /// <summary>
        /// Android finds this through the exported CREATOR field and uses the Parcel constructor to
        /// rebuild instances.
        /// </summary>
        [ExportField("CREATOR")]
        public static GenericParcelableCreator<PurchaseLineModel> GetCreator()
        {
            return _creator4;
        }

        private static readonly GenericParcelableCreator<PurchaseLineModel> _creator4 = new GenericParcelableCreator<PurchaseLineModel>((parcel4) =>
        {
            return new PurchaseLineModel(parcel4);
        });

        /// <summary>
        /// Reads in WriteToParcel order: two strings, two doubles, two strings, three doubles, one
        /// int, then three strings. A mismatch in count or type shifts every later read instead of
        /// failing at the wrong field.
        /// </summary>
        public PurchaseLineModel(Parcel parcel4)
        {
            this.ProductNo = parcel4.ReadString();
            this.ProductName = parcel4.ReadString();
            this.PurchaseNo = parcel4.ReadDouble();
            this.ExpectedNo = parcel4.ReadDouble();
            this.Barcode = parcel4.ReadString();
            this.ExtraName = parcel4.ReadString();
            this.Rest = parcel4.ReadDouble();
            this.QuantityPicked = parcel4.ReadDouble();
            this.QuantityAlreadyPicked = parcel4.ReadDouble();
            this.RowNr = parcel4.ReadInt();
            this.PurchaseDate = parcel4.ReadString();
            this.Unit = parcel4.ReadString();
            this.MainSupplierNr = parcel4.ReadString();
        }

        /// <summary>
        /// Leaves strings null and numbers zero, and lets SQLite create rows.
        /// </summary>
        public PurchaseLineModel() { }

        /// <summary>
        /// RowNr is the only int and sits between the doubles and the trailing strings. Changing
        /// its type here needs the matching ReadInt changed too.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            dest.WriteString(this.ProductNo);
            dest.WriteString(this.ProductName);
            dest.WriteDouble(this.PurchaseNo);
            dest.WriteDouble(this.ExpectedNo);
            dest.WriteString(this.Barcode);
            dest.WriteString(this.ExtraName);
            dest.WriteDouble(this.Rest);
            dest.WriteDouble(this.QuantityPicked);
            dest.WriteDouble(this.QuantityAlreadyPicked);
            dest.WriteInt(this.RowNr);
            dest.WriteString(this.PurchaseDate);
            dest.WriteString(this.Unit);
            dest.WriteString(this.MainSupplierNr);
        }

        public int DescribeContents()
        {
            return 0;
        }
    }
}
