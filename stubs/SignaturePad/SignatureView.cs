// Stand-in for the signature pad view the customer signs on: each host `sign` command draws one pen stroke; the image comes out as PNG bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;

namespace SignaturePad
{
    /// <summary>
    /// Each `sign` adds a stroke (a wave across the pad, a little lower each time) to the pad of a
    /// screen not finished.
    /// </summary>
    public class SignatureView : View
    {
        const int W = 300, H = 150;
        readonly List<(int X, int Y)[]> strokes = new List<(int X, int Y)[]>();

        public SignatureView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            HostHooks.Sign += OnSign;
        }

        public bool IsEmpty => strokes.Count == 0;

        void OnSign()
        {
            if ((Context as Activity)?.IsFinishing == true)
            {
                HostHooks.Sign -= OnSign;
                return;
            }
            var k = strokes.Count;
            var points = new (int X, int Y)[(W - 40) / 4 + 1];
            for (int i = 0; i < points.Length; i++)
                points[i] = (20 + 4 * i, 40 + 12 * (k % 6) + (int)(20 * Math.Sin(i / 5.0 + k)));
            strokes.Add(points);
        }

        /// <summary>The pad as an 8-bit greyscale PNG: the strokes black, two pixels wide, on white.</summary>
        public byte[] ToPng()
        {
            var rows = new byte[H * (W + 1)];
            for (int y = 0; y < H; y++)
                for (int x = 0; x < W; x++)
                    rows[y * (W + 1) + 1 + x] = 255;
            foreach (var s in strokes)
                for (int i = 1; i < s.Length; i++)
                    for (int t = 0; t <= 16; t++)
                    {
                        int x = s[i - 1].X + (s[i].X - s[i - 1].X) * t / 16, y = s[i - 1].Y + (s[i].Y - s[i - 1].Y) * t / 16;
                        for (int d = 0; d < 4; d++)
                            if (x + d % 2 < W && y + d / 2 < H)
                                rows[(y + d / 2) * (W + 1) + 1 + x + d % 2] = 0;
                    }
            var zipped = new MemoryStream();
            using (var z = new ZLibStream(zipped, CompressionLevel.Optimal, true))
                z.Write(rows, 0, rows.Length);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            Chunk(png, "IHDR", new byte[] { 0, 0, W >> 8, W & 255, 0, 0, H >> 8, H & 255, 8, 0, 0, 0, 0 });
            Chunk(png, "IDAT", zipped.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++)
                body[i] = (byte)type[i];
            data.CopyTo(body, 4);
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
            }
            crc = ~crc;
            png.Write(new[] { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length }, 0, 4);
            png.Write(body, 0, body.Length);
            png.Write(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc }, 0, 4);
        }
    }
}
