/*
 * Converts images between GDI+ bitmaps, Base64 PNG text, embedded resources and WPF BitmapFrame
 * objects, using PNG as the shared encoding.
 */
namespace Velroren.Production.Ofm.Utilities
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public class ImageUtilities
    {
        public static string BitmapToString(Bitmap bmp)
        {
            MemoryStream stream = new MemoryStream();
            bmp.Save(stream, ImageFormat.Png);
            return Convert.ToBase64String(stream.ToArray());
        }

        public static Bitmap StringToBitmap(string sImageData)
        {
            MemoryStream stream = new MemoryStream(Convert.FromBase64String(sImageData));
            // The stream stays open because GDI+ reads from it for the whole life of the image.
            // The as-cast returns null for images that are not bitmaps, such as metafiles, and
            // invalid Base64 throws FormatException.
            return (System.Drawing.Image.FromStream(stream) as Bitmap);
        }

        public static Bitmap BitmapFromResource(string resourceName)
        {
            // GetObject returns null for an unknown name, and the cast passes that null through.
            return (Bitmap) Velroren.Production.Ofm.Utilities.Properties.Resources.ResourceManager.GetObject(resourceName, Velroren.Production.Ofm.Utilities.Properties.Resources.Culture);
        }

        public static BitmapFrame BitmapFrameFromResource(string resourcePath)
        {
            return BitmapFrameFromImage(BitmapFromResource(resourcePath));
        }

        private static BitmapFrame BitmapFrameFromImage(System.Drawing.Image image)
        {
            MemoryStream stream = new MemoryStream();
            // Saving to PNG and decoding with WPF's PNG decoder turns the GDI+ image into a WPF
            // frame. A PNG holds a single frame, so the first frame is taken.
            image.Save(stream, ImageFormat.Png);
            PngBitmapDecoder decoder = new PngBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
            return decoder.Frames[0];
        }
    }
}
