/*
 * Creates a dialog builder with the title and message already set; the caller adds buttons and
 * shows it.
 */
using Android.App;
using Android.Content;

namespace Logistik.Helpers
{
    public class AlertDialogHelper
    {
        public AlertDialog.Builder CreateSearchDialog(Context context, string title, string message)
        {
            var builder = new AlertDialog.Builder(context);
            builder.SetTitle(title);
            builder.SetMessage(message);
            return builder;
        }

    }
}
