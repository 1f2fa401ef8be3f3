/*
 * Shows or hides the soft keyboard for a given view.
 */
using Android.Views.InputMethods;
using Android.Widget;
using Android.Views;
using Android.App;
using Android.Content;


namespace Logistik.Helpers
{
    public class ShowHideKeyboard
    {       
        public static void ShowKeyboard(View pView, Activity activity)
        {
            pView.RequestFocus();
            InputMethodManager imm = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
            // ToggleSoftInput toggles, so if the keyboard is already showing, this call may hide
            // it.
            imm.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
        }

        public static void HideKeyboard(View pview, Activity activity)
        {


            pview.ClearFocus();
            var inputMethodManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
            // The view's WindowToken identifies which window's keyboard is hidden, and a view not
            // attached to a window has no token.
            inputMethodManager.HideSoftInputFromWindow(pview.WindowToken, HideSoftInputFlags.None);
        }
    }
}
