/*
 * Pairs a TAiCodeField with a string value; TAiCodeSettings holds an array of these.
 */
namespace Logistik
{
    public class TAiCodeMapping
    {
        public TAiCodeField field { get; set; }
        public string value { get; set; }
    }
}
