using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// Draws the application's images, found by key among the application's resources, at a size
    /// with their overlays on top; a key that no resource holds gives no image.
    /// </summary>
    public class ResourceService : IResourceService
    {
        public Bitmap GetBitmap(string key, string[] overlayKeys, int size)
        {
            var source = GetBitmapSource(key, overlayKeys, size) as BitmapSource;
            return source == null ? null : GetBitmap(source);
        }

        public Bitmap GetBitmap(BitmapSource source)
        {
            var stream = new MemoryStream(EncodePng(source));
            return new Bitmap(stream);
        }

        public ImageSource GetBitmapSource(string key, string[] overlayKeys, int size)
        {
            var image = FindImage(key);
            if (image == null)
            {
                return null;
            }

            var visual = new DrawingVisual();
            using (var context = visual.RenderOpen())
            {
                var area = new Rect(0, 0, size, size);
                context.DrawImage(image, area);
                foreach (var overlayKey in overlayKeys ?? new string[0])
                {
                    var overlay = FindImage(overlayKey);
                    if (overlay != null)
                    {
                        context.DrawImage(overlay, area);
                    }
                }
            }

            var bitmap = new RenderTargetBitmap(size, size, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            bitmap.Freeze();
            return bitmap;
        }

        public Cursor CreateCursor(string key, bool isHotSpotTopLeft)
        {
            const int size = 32;
            var source = GetBitmapSource(key, null, size) as BitmapSource;
            if (source == null)
            {
                return null;
            }

            // A cursor file holding one PNG image, with the hot spot at the top left or the centre.
            var png = EncodePng(source);
            var hotSpot = (ushort)(isHotSpotTopLeft ? 0 : size / 2);
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write((ushort)0);
            writer.Write((ushort)2);
            writer.Write((ushort)1);
            writer.Write((byte)size);
            writer.Write((byte)size);
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write(hotSpot);
            writer.Write(hotSpot);
            writer.Write(png.Length);
            writer.Write(22);
            writer.Write(png);
            stream.Position = 0;
            return new Cursor(stream);
        }

        private static ImageSource FindImage(string key)
        {
            return string.IsNullOrEmpty(key) ? null : Application.Current?.TryFindResource(key) as ImageSource;
        }

        private static byte[] EncodePng(BitmapSource source)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
