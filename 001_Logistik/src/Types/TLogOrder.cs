namespace Logistik
{
    /// <summary>
    /// Pairs one TLogOrderhuvud with an Orderrader array, plus Header and Footer string arrays.
    /// </summary>
    public class TLogOrder
    {
        public TLogOrderhuvud Orderhuvud { get; set; }
        public TLogOrderrad[] Orderrader { get; set; }
        public string[] Header { get; set; }
        public string[] Footer { get; set; }
    }
}
