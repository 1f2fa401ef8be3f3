namespace Logistik
{
    /// <summary>
    /// PrinterEnabled flag, PrintCopies count and a TPrintMode; exposed as
    /// orderdelivery_printersettings.
    /// </summary>
    public class TLogPrinterSettings
    {
        public bool PrinterEnabled { get; set; }
        public int PrintCopies { get; set; }
        public TPrintMode PrinterMode { get; set; }
    }
}
