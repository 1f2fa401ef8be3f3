// Part of the Android host stand-in: Color, paint flags, drawables, and opaque Bitmap/Rect peers.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public Color(byte r, byte g, byte b, byte a) { argb = a << 24 | r << 16 | g << 8 | b; }

        public int ToArgb() => argb;
        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public static Color Black => new(unchecked((int)0xFF000000));
        public static Color White => new(unchecked((int)0xFFFFFFFF));
        public static Color Gray => new(unchecked((int)0xFF888888));
        public static Color Red => new(unchecked((int)0xFFFF0000));
        public static Color Green => new(unchecked((int)0xFF00FF00));
        public static Color Transparent => new(0);

        public static Color ParseColor(string colorString)
        {
            var s = colorString?.Trim() ?? throw new ArgumentException("Unknown color");
            // Only #RRGGBB and #AARRGGBB are accepted; Android's ParseColor also takes color
            // names, such as red, which throw here.
            if (!s.StartsWith("#") || (s.Length != 7 && s.Length != 9)) throw new ArgumentException("Unknown color");
            uint v = uint.Parse(s.Substring(1), NumberStyles.HexNumber);
            return new Color(unchecked((int)(s.Length == 7 ? 0xFF000000 | v : v)));
        }

        public static implicit operator int(Color c) => c.argb;
        public override string ToString() => "#" + argb.ToString("X8");
    }

    [Flags]
    public enum PaintFlags { StrikeThruText = 16 }

    public sealed class Bitmap : Java.Lang.Object, Android.OS.IParcelable
    {
        public int DescribeContents() => 0;
        public void WriteToParcel(Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) => throw Android.Runtime.JNIEnv.NoJvm();
    }

    public sealed class Rect : Java.Lang.Object, Android.OS.IParcelable
    {
        public int DescribeContents() => 0;
        public void WriteToParcel(Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) => throw Android.Runtime.JNIEnv.NoJvm();
    }
}

namespace Android.Graphics.Drawables
{
    public enum ShapeType { Rectangle = 0, Oval = 1 }

    public abstract class Drawable : Java.Lang.Object { }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable() { }
        /// <summary>
        /// These setters keep nothing, unlike Android's GradientDrawable, which stores radius,
        /// shape and color for drawing.
        /// </summary>
        public virtual void SetCornerRadius(float radius) { }
        public virtual void SetShape(ShapeType shape) { }
        public virtual void SetColor(int argb) { }
    }
}
