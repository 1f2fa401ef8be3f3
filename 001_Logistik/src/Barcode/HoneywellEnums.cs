/*
 * Enums for Honeywell scanner sound events, scanner library and barcode symbologies. Each has zero
 * as its Disabled or Unknown value.
 */
namespace Logistik.Barcode
{
    public enum ScanSoundHoneywell
    {
        Disabled = 0,
        Start = 1,
        Complete = 2,
        Failed = 3,
    }

    public enum ScannerLibHoneywell
    {
        Unknown = 0,
        Honeywell = 1,
    }

    public enum SymbologyHoneywell
    {
        Unknown = 0,
        EAN8 = 1,
        EAN13 = 2,
        GS1128 = 3,
        Cod39 = 4,
        QRCode = 5,
    }
}
