namespace Logistik
{
    /// <summary>
    /// Names an application with a TVersion and a files array of TUpdateInformationFile.
    /// </summary>
    public class TUpdateInformation
    {
        public string application { get; set; }
        public TVersion version { get; set; }
        public TUpdateInformationFile[] files { get; set; }
    }
}
