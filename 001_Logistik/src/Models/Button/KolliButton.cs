using Android.Content;
using Android.Graphics;

namespace Logistik.Models.Button
{
    /// <summary>
    /// The button under a parcel on the parcel screen. It holds the parcel's number, its colour
    /// and its head (package type, weights, measures, batch).
    /// </summary>
    public class KolliButton : Android.Widget.Button
    {
        private Color color;

        public KolliButton(Context context) : base(context) { }

        public int KolliNr { get; set; }
        public int orderNo { get; set; }
        public KolliModel kolliHead { get; set; }

        /// <summary>
        /// The parcel's colour; setting it paints the background.
        /// </summary>
        public Color btnColor
        {
            get { return color; }
            set
            {
                color = value;
                SetBackgroundColor(value);
            }
        }
    }
}
