namespace Logistik
{
    /// <summary>
    /// Four independent on/off flags; several settings classes embed this type, and TOrderSettings
    /// holds two.
    /// </summary>
    public class TBarcodeTypesAllowed
    {
        public bool AiCodeEnabled { get; set; }
        public bool Code38 { get; set; }
        public bool Delimited { get; set; }
        public bool EANEnabled { get; set; }
    }
}
