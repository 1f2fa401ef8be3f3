// Part of the Android host stand-in: Log (to stderr), Base64, display metrics and attribute sets.
using System;

namespace Android.Util
{
    public enum ComplexUnitType { Dip = 1, Sp = 2 }

    public enum Base64Flags { Default = 0 }

    public sealed class Base64 : Java.Lang.Object
    {
        // Default flags: lines of 76 characters, each ended by a newline.
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            var s = Convert.ToBase64String(input);
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i += 76) sb.Append(s, i, Math.Min(76, s.Length - i)).Append('\n');
            return sb.ToString();
        }
    }

    public sealed class Log : Java.Lang.Object
    {
        /// <summary>
        /// Returns 0, where Android's Log returns the number of bytes written.
        /// </summary>
        static int Write(string level, string tag, string msg) { Console.Error.WriteLine($"{level}/{tag}: {msg}"); return 0; }
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Fixed values for a 720 by 1280 screen at density 2, not read from any display.
        /// </summary>
        public float Density { get; set; } = 2f;
        public float Xdpi { get; set; } = 320f;
        public float Ydpi { get; set; } = 320f;
        public int WidthPixels { get; set; } = 720;
        public int HeightPixels { get; set; } = 1280;
    }

    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceURI, string name);
    }
}
