namespace Logistik
{
    /// <summary>
    /// The same four int parts as TVersion, in a separate type.
    /// </summary>
    public class TVersionInfo
    {
        public int major { get; set; }
        public int minor { get; set; }
        public int build { get; set; }
        public int revision { get; set; }
    }
}
