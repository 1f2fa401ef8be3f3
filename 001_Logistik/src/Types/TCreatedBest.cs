namespace Logistik
{
    /// <summary>
    /// Two strings, bestnr and lev, with no behaviour of their own.
    /// </summary>
    public class TCreatedBest
    {
        public string bestnr { get; set; }
        public string lev { get; set; }
    }
}
