using System;
using System.Collections.Generic;
using OO4Service;
using SQLite;

namespace Logistik.Models
{
    /// <summary>
    /// One article line inside a package. KolliNr ties it to its package.
    /// </summary>
    public class KolliRowModel
    {
        /// <summary>
        /// Copies everything except id and isSelected, so the copy has id 0 and is unselected.
        /// </summary>
        public KolliRowModel(KolliRowModel item)
        {
            this.Articlename = item.Articlename;
            this.Articlenr = item.Articlenr;
            this.Batchnr = item.Batchnr;
            this.KolliNr = item.KolliNr;
            this.OrderId = item.OrderId;
            this.Quantity = item.Quantity;
            this.Serial = item.Serial;
            this.GalbemexRowNumber = item.GalbemexRowNumber;
            this.Weight = item.Weight;
            this.DueDate = item.DueDate;
            this.OrderNo = item.OrderNo;
        }

        /// <summary>
        /// -1 marks OrderId, OrderNo and GalbemexRowNumber as unset. Strings start empty and amounts
        /// start at zero.
        /// </summary>
        public KolliRowModel()
        {
            this.Articlename = string.Empty;
            this.Articlenr = string.Empty;
            this.Batchnr = string.Empty;
            this.KolliNr = 0;
            this.OrderId = -1;
            this.OrderNo = -1;
            this.Quantity = decimal.Zero;
            this.Serial = string.Empty;
            this.GalbemexRowNumber = -1;
            this.Weight = decimal.Zero;
            this.DueDate = string.Empty;
        }
        [PrimaryKey, AutoIncrement, NotNull]
        public int id { get; set; }

        /// <summary>
        /// Identity of Kolli
        /// </summary>
        public int KolliNr { get; set; }

        public string Articlenr { get; set; }

        public string Articlename { get; set; }

        /// <summary>
        /// Quantity, how many Articlenr are in this kolli
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Serial number
        /// </summary>
        public string Serial { get; set; }

        /// <summary>
        /// Batchnr is marked on kolli, description of serial
        /// </summary>
        public string Batchnr { get; set; }

        /// <summary>
        /// Order Due Date
        /// </summary>
        public string DueDate { get; set; }

        /// <summary>
        /// Order rowNr
        /// </summary>
        public int GalbemexRowNumber { get; set; }

        /// <summary>
        /// Kolli weight
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// Is rows clicked or not
        /// </summary>
        public bool isSelected { get; set; }

        /// <summary>
        /// Is for Galbemex
        /// </summary>
        public int OrderId { get; set; }

        /// <summary>
        /// OrderNo
        /// </summary>
        public int OrderNo { get; set; }

        /// <summary>
        /// Every row gets the same kollinr. An empty list gives an empty result, and a null list
        /// throws. OrderNr must convert to int, or Convert.ToInt32 throws. Batchnr, Serial, DueDate
        /// and Weight keep their constructor defaults.
        /// </summary>
        public static List<KolliRowModel> CreateKolliRowsFromGalbemexResponse(List<GetPackageRowResponse> packageRows, int kollinr)
        {
            List<KolliRowModel> lst = new List<KolliRowModel>();
            foreach (var item in packageRows)
            {
                lst.Add(new KolliRowModel() { Articlename = item.ArticleName, Articlenr = item.ArticleNr, KolliNr = kollinr, Quantity = item.Quantity, GalbemexRowNumber = item.Order_Row_Nr, OrderNo = Convert.ToInt32(item.OrderNr) });
            }
            return lst;
        }
    }
}
