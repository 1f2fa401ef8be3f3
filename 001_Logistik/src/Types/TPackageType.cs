namespace Logistik
{
    /// <summary>
    /// Three strings: code, text and descr.
    /// </summary>
    public class TPackageType
    {
        public string code { get; set; }
        public string text { get; set; }
        public string descr { get; set; }
    }
}
