namespace Logistik
{
    /// <summary>
    /// A Code and Name pair, both strings.
    /// </summary>
    public class TWayOfDeliveryItem
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
