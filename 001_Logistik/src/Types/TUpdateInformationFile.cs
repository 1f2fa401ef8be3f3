namespace Logistik
{
    /// <summary>
    /// A file's name, description and long size.
    /// </summary>
    public class TUpdateInformationFile
    {
        public string filename { get; set; }
        public string description { get; set; }
        public long size { get; set; }
    }
}
