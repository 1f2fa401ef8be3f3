/*
 * Holds a product's details for display and stock handling: numbers, names, place, barcode, unit,
 * notes, stock figures and main supplier. It is stored as a SQLite row and passed as an Android
 * Parcelable. Every value the parcel carries is a string, so stock quantities stay text and
 * callers must parse them.
 */
using Android.Runtime;
using Android.OS;
using Java.Interop;
using Java.Lang;
using Java.IO;
using SQLite;
using System;

namespace Logistik.Models
{
    public class ProductInfoModel : Java.Lang.Object, IParcelable
    {
        /// <summary>
        /// Id is not written to the parcel, so an instance rebuilt from a parcel has Id 0 until it
        /// is set again.
        /// </summary>
        [AutoIncrement, PrimaryKey, NotNull]
        public int Id { get; set; }

        [MaxLength(60)]
        public string ProdNo { get; set; }

        [MaxLength(60)]
        public string ProdName { get; set; }

        [MaxLength(60)]
        public string ExtraDescription { get; set; }

        [MaxLength(50)]
        public string StockPlace { get; set; }

        [MaxLength(50)]
        public string Barcode { get; set; }

        [MaxLength(30)]
        public string Unit { get; set; }

        [MaxLength(50)]
        public string Note1 { get; set; }

        [MaxLength(50)]
        public string Note2 { get; set; }

        /// <summary>
        /// to check if required when an article is going to be removed or updated the stock qty
        /// </summary>
        [MaxLength(50)]
        public string AvailableInStock { get; set; }

        /// <summary>
        /// QuantityInStock and MainSupplier carry no MaxLength, unlike the other strings, so SQLite
        /// maps them without a length limit.
        /// </summary>
        public string QuantityInStock { get; set; }

        public string MainSupplier { get; set; }

        public ProductInfoModel() { }

        /// <summary>
        /// Android finds this through the exported CREATOR field and rebuilds instances with the
        /// private constructor.
        /// </summary>
        [ExportField("CREATOR")]
        public static GenericParcelableCreator<ProductInfoModel> GetCreator()
        {
            return _creator1;
        }

        private static readonly GenericParcelableCreator<ProductInfoModel> _creator1 = new GenericParcelableCreator<ProductInfoModel>((parcel1) =>
        {
            return new ProductInfoModel(parcel1);
        });


        /// <summary>
        /// Reads the eleven strings in WriteToParcel order. Because all the values share one type,
        /// swapping two reads raises no error and puts, for example, Note2 into Note1.
        /// </summary>
        private ProductInfoModel(Parcel parcel1)
        {
            this.ProdNo = parcel1.ReadString();
            this.ProdName = parcel1.ReadString();
            this.ExtraDescription = parcel1.ReadString();
            this.StockPlace = parcel1.ReadString();
            this.Barcode = parcel1.ReadString();
            this.Unit = parcel1.ReadString();
            this.Note1 = parcel1.ReadString();
            this.Note2 = parcel1.ReadString();
            this.AvailableInStock = parcel1.ReadString();
            this.QuantityInStock = parcel1.ReadString();
            this.MainSupplier = parcel1.ReadString();
        }

        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            dest.WriteString(this.ProdNo);
            dest.WriteString(this.ProdName);
            dest.WriteString(this.ExtraDescription);
            dest.WriteString(this.StockPlace);
            dest.WriteString(this.Barcode);
            dest.WriteString(this.Unit);
            dest.WriteString(this.Note1);
            dest.WriteString(this.Note2);
            dest.WriteString(this.AvailableInStock);
            dest.WriteString(this.QuantityInStock);
            dest.WriteString(this.MainSupplier);
        }
    }
}
