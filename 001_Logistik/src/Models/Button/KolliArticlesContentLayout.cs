using Android.Content;
using Android.Widget;

namespace Logistik.Models.Button
{
    /// <summary>
    /// The column of article buttons inside a parcel's scroll. KolliNr is the parcel it belongs to.
    /// </summary>
    public class KolliArticlesContentLayout : LinearLayout
    {
        public KolliArticlesContentLayout(Context context) : base(context) { }

        public int KolliNr { get; set; }
    }
}
