using Android.Content;
using Android.Widget;

namespace Logistik.Models.Button
{
    /// <summary>
    /// One parcel on the parcel screen: its article scroll above its parcel button. KolliNr is the parcel it belongs to.
    /// </summary>
    public class KolliLayout : LinearLayout
    {
        public KolliLayout(Context context) : base(context) { }

        public int KolliNr { get; set; }
    }
}
