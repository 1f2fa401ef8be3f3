namespace Logistik
{
    /// <summary>
    /// Pairs one TBestHuvud with an array of TBestRad rows.
    /// </summary>
    public class TBest
    {
        public TBestHuvud BestHuvud { get; set; }
        public TBestRad[] BestRader { get; set; }
    }
}
