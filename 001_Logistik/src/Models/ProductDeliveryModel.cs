/*
 * Carries one product delivery line as both a SQLite row and an Android Parcelable: product, date,
 * unit, quantity, prices, booking fields, and flags for the in and out directions. The parcel is a
 * bare positional sequence. Any field added, removed or retyped in WriteToParcel needs the same
 * change at the same place in the private Parcel constructor, or every later value is read into
 * the wrong property.
 */
using Android.Runtime;
using Android.OS;
using Java.Interop;
using Java.Lang;
using Java.IO;
using SQLite;
using System;
using System.Linq;

namespace Logistik.Models
{
    public class ProductDeliveryModel : Java.Lang.Object, IParcelable
    {
        [AutoIncrement, PrimaryKey, NotNull]
        public int Id { get; set; } //Is only required for local storage for reporting from mobile units/offline mode

        [MaxLength(50)]
        public string ProdNo { get; set; }

        [MaxLength(50)]
        public string ProdName { get; set; }

        [MaxLength(50)]
        public string DateDelivery { get; set; }

        [MaxLength(30)]
        public string Unit { get; set; }

        public double Quantity { get; set; }

        public double Price { get; set; }

        public double ShippingPrice { get; set; }

        [MaxLength(30)]
        public string Comment { get; set; }

        [MaxLength(30)]
        public string Account { get; set; }

        [MaxLength(30)]
        public string Resenh { get; set; }

        [MaxLength(30)]
        public string Project { get; set; }

        /// <summary>
        /// DeliveryIn and DeliveryOut are separate flags. Nothing in this class stops both from
        /// being true or both from being false.
        /// </summary>
        public bool DeliveryIn { get; set; }

        public bool DeliveryOut { get; set; }

        public ProductDeliveryModel() { }

        /// <summary>
        /// Android finds this through the exported CREATOR field and uses it to turn a parcel back
        /// into an instance through the private constructor.
        /// </summary>
        [ExportField("CREATOR")]
        public static GenericParcelableCreator<ProductDeliveryModel> GetCreator()
        {
            return _creator1;
        }

        private static readonly GenericParcelableCreator<ProductDeliveryModel> _creator1 = new GenericParcelableCreator<ProductDeliveryModel>((parcel1) =>
        {
            return new ProductDeliveryModel(parcel1);
        });


        /// <summary>
        /// Reads follow the WriteToParcel order: four strings, three doubles, four strings, then
        /// DeliveryIn and DeliveryOut as ints. Id is not carried.
        /// </summary>
        private ProductDeliveryModel(Parcel parcel1)
        {
            this.ProdNo = parcel1.ReadString();
            this.ProdName = parcel1.ReadString();
            this.DateDelivery = parcel1.ReadString();
            this.Unit = parcel1.ReadString();
            this.Quantity = parcel1.ReadDouble();
            this.Price = parcel1.ReadDouble();
            this.ShippingPrice = parcel1.ReadDouble();
            this.Comment = parcel1.ReadString();
            this.Account = parcel1.ReadString();
            this.Resenh = parcel1.ReadString();
            this.Project = parcel1.ReadString();
            // Each flag travels as an int, and any non-zero value reads as true. For example, 1
            // gives true and 0 gives false.
            this.DeliveryIn = parcel1.ReadInt() != 0;
            this.DeliveryOut = parcel1.ReadInt() != 0;
        }

        /// <summary>
        /// Returns 0 because the parcel holds no file descriptors or other special objects.
        /// </summary>
        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            dest.WriteString(this.ProdNo);
            dest.WriteString(this.ProdName);
            dest.WriteString(this.DateDelivery);
            dest.WriteString(this.Unit);
            dest.WriteDouble(this.Quantity);
            dest.WriteDouble(this.Price);
            dest.WriteDouble(this.ShippingPrice);
            dest.WriteString(this.Comment);
            dest.WriteString(this.Account);
            dest.WriteString(this.Resenh);
            dest.WriteString(this.Project);
            // Writes 1 for true and 0 for false, which the constructor's non-zero test turns back
            // into the same flags.
            dest.WriteInt(this.DeliveryIn ? 1 : 0);
            dest.WriteInt(this.DeliveryOut ? 1 : 0);
        }
    }
}
