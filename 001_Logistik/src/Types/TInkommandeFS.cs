namespace Logistik
{
    /// <summary>
    /// Pairs one TInkommandeFSHuvud, huvud, with a rader array of TInkommandeFSRad.
    /// </summary>
    public class TInkommandeFS
    {
        public TInkommandeFSHuvud huvud { get; set; }
        public TInkommandeFSRad[] rader { get; set; }
    }
}
