namespace Logistik
{
    /// <summary>
    /// One row in a TKolli: an int row number, Artnr, Name, a double Quantity, and Batchnr, Serial
    /// and DueDate as strings.
    /// </summary>
    public class TKolliRad
    {
        public int GalbemexRowNumber { get; set; }
        public string Artnr { get; set; }
        public string Name { get; set; }
        public double Quantity { get; set; }
        public string Batchnr { get; set; }
        public string Serial { get; set; }
        public string DueDate { get; set; }
    }
}
