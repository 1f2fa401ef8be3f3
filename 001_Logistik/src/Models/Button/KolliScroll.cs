using Android.Content;
using Android.Widget;

namespace Logistik.Models.Button
{
    /// <summary>
    /// The scroll holding a parcel's article buttons. KolliNr is the parcel it belongs to.
    /// </summary>
    public class KolliScroll : ScrollView
    {
        public KolliScroll(Context context) : base(context) { }

        public int KolliNr { get; set; }
    }
}
