namespace Logistik
{
    /// <summary>
    /// A code and a name, both strings.
    /// </summary>
    public class TDispatcher
    {
        public string code { get; set; }
        public string name { get; set; }
    }
}
