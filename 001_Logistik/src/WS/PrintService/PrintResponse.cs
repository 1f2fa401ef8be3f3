/*
 * Print reply holding only an error message string.
 */
namespace PrintService
{
    public class PrintResponse
    {
        public string ErrorMessage { get; set; }
    }
}
