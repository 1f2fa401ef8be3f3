/*
 * Plain data holder for one ScannerBuffer field: its type, value, flags and input hint.
 */
namespace Logistik
{
    public class ScannerBufferItem
    {
        public DataType DataType { get; set; }
        public BCType BCType { get; set; }
        public string Value { get; set; }
        public bool Required { get; set; }
        public bool Visibility { get; set; }
        public object HintValue { get; set; }
    }
}
