// Part of the Android host stand-in: Log (to stderr), Base64, display metrics and attribute sets.
using System;

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    [Flags]
    public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8 }

    public sealed class Base64 : Java.Lang.Object
    {
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            var s = Convert.ToBase64String(input);
            if (flags.HasFlag(Base64Flags.UrlSafe)) s = s.Replace('+', '-').Replace('/', '_');
            if (flags.HasFlag(Base64Flags.NoPadding)) s = s.TrimEnd('=');
            if (!flags.HasFlag(Base64Flags.NoWrap))
            {
                var sb = new System.Text.StringBuilder();
                for (int i = 0; i < s.Length; i += 76) sb.Append(s, i, Math.Min(76, s.Length - i)).Append(flags.HasFlag(Base64Flags.Crlf) ? "\r\n" : "\n");
                s = sb.ToString();
            }
            return s;
        }
        public static byte[] Decode(string str, Base64Flags flags) => Convert.FromBase64String(str.Replace('-', '+').Replace('_', '/').Replace("\n", "").Replace("\r", ""));
    }

    public sealed class Log : Java.Lang.Object
    {
        public static bool Enabled = true;
        static int Write(string level, string tag, string msg) { if (Enabled) Console.Error.WriteLine($"{level}/{tag}: {msg}"); return 0; }
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Warn(string tag, string msg) => Write("W", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Verbose(string tag, string msg) => Write("V", tag, msg);
    }

    public class DisplayMetrics : Java.Lang.Object
    {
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
