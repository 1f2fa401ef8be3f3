/*
 * Describes one Kolli entry: an integer count, a package code and text, an identity, weights,
 * volumes and square metres as strings, dimensions as doubles, batch and best-before strings, and
 * the lines it holds.
 */
namespace LogistikService
{
    public class ReportPicklistRequestKolliItem
    {
        public int Quantity { get; set; }
        public string PackageCode { get; set; }
        public string Packagetext { get; set; }
        public string Identity { get; set; }
        public string GrossWeight { get; set; }
        public string GrossVolume { get; set; }
        public string NetWeight { get; set; }
        public string NetVolume { get; set; }
        public string SquareMeter { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public string BatchNo { get; set; }
        public string BestBefore { get; set; }
        /// <summary>
        /// Each line names an order row and an article with its own quantity, batch, serial and due
        /// date.
        /// </summary>
        public ReportPicklistRequestKolliItemLine[] Lines { get; set; }
    }
}
