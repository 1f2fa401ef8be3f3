/*
 * Holds one package of an order as a SQLite row, with its sizes, weights and identifiers kept as
 * strings, plus an in-memory list of the package's content rows. CreateKolliFromSubModule turns
 * one picked order sub-line into a package that holds a single row.
 */
using System;
using SQLite;
using System.Collections.Generic;

namespace Logistik.Models
{
    public class KolliModel
    {
        [AutoIncrement, PrimaryKey, NotNull]
        public int Id { get; set; }

        [MaxLength(30)]
        public string NrOfPackages { get; set; }

        [MaxLength(50)]
        public string PackageType { get; set; }

        [MaxLength(30)]
        public string NettoWeight { get; set; }

        [MaxLength(30)]
        public string NettoVolume { get; set; }

        [MaxLength(30)]
        public string flakmeter { get; set; }

        [MaxLength(30)]
        public string Length { get; set; }

        [MaxLength(30)]
        public string Width { get; set; }

        [MaxLength(30)]
        public string Height { get; set; }

        [MaxLength(30)]
        public string BruttoWeight { get; set; }

        [MaxLength(30)]
        public string BruttoVolume { get; set; }

        [MaxLength(50)]
        public string PackageIdentity { get; set; }

        [MaxLength(30)]
        public string BatchNumber { get; set; }

        [MaxLength(30)]
        public string BestBefore { get; set; }

        [MaxLength(50)]
        [Indexed]
        public string OrderNo { get; set; }

        [NotNull]
        public DateTime SendingDate { get; set; }

        public int OrderId { get; set; }

        public int KolliNr { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Marked Ignore, so SQLite does not store the list. The rows need their own table, and a
        /// package read from the database has only the empty list set by the constructor.
        /// </summary>
        [Ignore]
        public List<KolliRowModel> KolliRows { get; set; }
        /// <summary>
        /// Strings start empty rather than null, OrderId starts at -1, and SendingDate starts at
        /// DateTime.MinValue, so the NotNull column always has a value.
        /// </summary>
        public KolliModel()
        {
            this.PackageType = string.Empty;
            this.BatchNumber = string.Empty;
            this.BestBefore = string.Empty;
            this.BruttoVolume = string.Empty;
            this.BruttoWeight = string.Empty;
            this.flakmeter = string.Empty;
            this.Height = string.Empty;
            this.KolliNr = 0;
            this.KolliRows = new List<KolliRowModel>();
            this.Length = string.Empty;
            this.NettoVolume = string.Empty;
            this.NettoWeight = string.Empty;
            this.NrOfPackages = string.Empty;
            this.OrderNo = string.Empty;
            this.OrderId = -1;
            this.PackageIdentity = string.Empty;
            this.SendingDate = DateTime.MinValue;
            this.Width = string.Empty;
        }

        internal static KolliModel CreateKolliFromSubModule(OrderSubModule item)
        {
            // PackageIdentity comes from the sub-line's SSCC. The initializer replaces the list
            // the constructor set with a new one.
            KolliModel collimodel = new KolliModel() { PackageIdentity = item.SSCC, BatchNumber = item.BatchNumber, BestBefore = item.BestBefore, OrderNo = item.Ordernr, KolliRows = new List<KolliRowModel>() };
            // Convert.ToInt32 parses the order number: "1042" gives row OrderNo 1042 while the
            // package keeps the string. A non-numeric value throws FormatException, and a null one
            // gives 0.
            collimodel.KolliRows.Add(new KolliRowModel() { OrderNo = Convert.ToInt32(item.Ordernr), GalbemexRowNumber = Convert.ToInt32(item.OrderLineNr), Articlenr = item.ArtNr, Articlename = item.ArtName, Batchnr = item.BatchNumber, DueDate = item.BestBefore, Quantity = item.PickedItems, Serial = item.SerialNumber });
            return collimodel;
        }
    }
}
