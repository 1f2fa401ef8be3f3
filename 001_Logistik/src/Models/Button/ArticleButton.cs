using Android.Content;
using Android.Graphics;

namespace Logistik.Models.Button
{
    /// <summary>
    /// An article line placed in a parcel on the parcel screen. It carries the line's data, which
    /// the parcel screen reads back when it saves the parcels.
    /// </summary>
    public class ArticleButton : Android.Widget.Button
    {
        private Color color;

        public ArticleButton(Context context) : base(context) { }

        public int Kollinr { get; set; }
        public string ArticleNr { get; set; }
        public string ArticleName { get; set; }
        public decimal Quantity { get; set; }
        public decimal Weight { get; set; }
        public int OrderNo { get; set; }
        public int GalbemexRowNumber { get; set; }

        /// <summary>
        /// The button's colour; setting it paints the background.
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
