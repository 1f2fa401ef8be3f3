namespace Logistik
{
    /// <summary>
    /// A Code and Name pair.
    /// </summary>
    public class TProfitCentre
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
