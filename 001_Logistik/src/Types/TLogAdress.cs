namespace Logistik
{
    /// <summary>
    /// An address of eight strings, from namn to eanlok. TBestHuvud uses it for both leveransadress
    /// and fakturaadress.
    /// </summary>
    public class TLogAdress
    {
        public string namn { get; set; }
        public string adress { get; set; }
        public string adress2 { get; set; }
        public string postnr { get; set; }
        public string ort { get; set; }
        public string landskod { get; set; }
        public string land { get; set; }
        public string eanlok { get; set; }
    }
}
