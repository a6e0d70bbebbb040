using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Velroren.Production.Gis.ArcGisWpf.Utilities
{
    /// <summary>
    /// Renders a WPF visual into a bitmap.
    /// </summary>
    internal class ScreenShot
    {
        /// <summary>
        /// The visual at its rendered size, as a System.Drawing bitmap; null when it has no size.
        /// </summary>
        public object CaptureControl(Visual visual)
        {
            FrameworkElement element = visual as FrameworkElement;
            int width = element == null ? 0 : (int)element.ActualWidth;
            int height = element == null ? 0 : (int)element.ActualHeight;
            if (width <= 0 || height <= 0)
                return null;
            RenderTargetBitmap target = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            target.Render(visual);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(target));
            using (MemoryStream stream = new MemoryStream())
            {
                encoder.Save(stream);
                stream.Position = 0;
                return new Bitmap(new Bitmap(stream));
            }
        }
    }
}
