using Android.Graphics;
using Android.Graphics.Drawables;

namespace Logistik.Helpers
{
    /// <summary>
    /// Kolli colours: kolli n gets the n-th colour of a fixed palette, repeating after the last.
    /// </summary>
    public static class ColorHelper
    {
        static readonly string[] palette = { "#E53935", "#1E88E5", "#43A047", "#FB8C00", "#8E24AA", "#00ACC1", "#FDD835", "#6D4C41", "#D81B60", "#546E7A" };

        /// <summary>How many colours have been handed out since the last reset to 0.</summary>
        public static int colorIndex;

        public static Color GetColorByKolliNr(int kolliNr) => Color.ParseColor(palette[((kolliNr - 1) % palette.Length + palette.Length) % palette.Length]);

        public static Color GetSetNextColor() => GetColorByKolliNr(++colorIndex);

        /// <summary>The colour handed out last (the first colour before any).</summary>
        public static Color GetSetCurrectColor() => GetColorByKolliNr(colorIndex == 0 ? 1 : colorIndex);

        public static Drawable SetColorandOvalBtn(Color color)
        {
            var oval = new GradientDrawable();
            oval.SetShape(ShapeType.Oval);
            oval.SetColor(color);
            return oval;
        }

        /// <summary>The colour with each channel lowered by steps tenths, e.g. 4 keeps 60 %.</summary>
        public static Color darker(Color color, int steps)
        {
            double f = System.Math.Max(0, 10 - steps) / 10.0;
            return new Color((byte)(color.R * f), (byte)(color.G * f), (byte)(color.B * f), color.A);
        }
    }
}
