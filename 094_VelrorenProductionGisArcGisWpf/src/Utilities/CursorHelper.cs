using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Input;

namespace Velroren.Production.Gis.ArcGisWpf.Utilities
{
    /// <summary>
    /// Makes mouse cursors from bitmaps, with the hot spot at the center, and resizes bitmaps.
    /// </summary>
    public static class CursorHelper
    {
        public static Cursor CreateCursor(Bitmap bitmap)
        {
            return CreateCursor(bitmap, Math.Max(bitmap.Width, bitmap.Height));
        }

        /// <summary>
        /// A cursor of size by size pixels drawn from the bitmap, written as a .cur file holding a
        /// PNG image.
        /// </summary>
        public static Cursor CreateCursor(Bitmap bitmap, int size)
        {
            byte[] png;
            using (Bitmap resized = ResizeBitmap(bitmap, size, size))
            using (MemoryStream pngStream = new MemoryStream())
            {
                resized.Save(pngStream, System.Drawing.Imaging.ImageFormat.Png);
                png = pngStream.ToArray();
            }
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((short)0);
            writer.Write((short)2);
            writer.Write((short)1);
            writer.Write((byte)(size >= 256 ? 0 : size));
            writer.Write((byte)(size >= 256 ? 0 : size));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)(size / 2));
            writer.Write((short)(size / 2));
            writer.Write(png.Length);
            writer.Write(22);
            writer.Write(png);
            writer.Flush();
            stream.Position = 0;
            return new Cursor(stream);
        }

        public static Bitmap ResizeBitmap(this Bitmap bitmap, int width, int height)
        {
            Bitmap resized = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(resized))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(bitmap, 0, 0, width, height);
            }
            return resized;
        }
    }
}
