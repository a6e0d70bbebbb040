/*
 * Keeps a 32-bit premultiplied BGRA WriteableBitmap, shown through an Image, together with four
 * int arrays holding one entry per bitmap pixel. Init must run before Complete: it rebuilds the
 * bitmap only when the viewport size changes and zeroes every array. Callers then fill Colors, and
 * Complete copies Colors into Pixels and writes Pixels to the bitmap in one call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Utility;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap
{
    public class BitmapData
    {
        /// <summary>
        /// The image type is fixed at construction, and Init later assigns the bitmap as its
        /// Source.
        /// </summary>
        public BitmapData(bool isClickable)
        {
            if (!isClickable)
            {
                Image = new NonClickableImage();
            }
            else
            {
                Image = new ClickableImage();
            }
        }

        public WriteableBitmap Bitmap { get; set; }
        public Image Image { get; set; }

        public int ImageHeight { get; set; }

        public int ImageWidth { get; set; }

        public int TotalPixels { get; set; }

        public int[] Pixels { get; set; }
        public int[] Values { get; set; }

        [DontObfuscate]
        public int[] ItemIndexes { get; set; }

        public int[] Colors { get; set; }

        private int LastWidth { get; set; }
        private int LastHeight { get; set; }

        public void Init(int viewportWidth, int viewportHeight)
        {
            // Initialize bitmap
            if (Bitmap == null || LastWidth != viewportWidth || LastHeight != viewportHeight)
            {
                LastWidth = viewportWidth;
                LastHeight = viewportHeight;
                Bitmap = new WriteableBitmap(viewportWidth, viewportHeight, 96, 96, PixelFormats.Pbgra32, null);
                TotalPixels = Bitmap.PixelHeight*Bitmap.PixelWidth;
                ImageWidth = Bitmap.PixelWidth;
                ImageHeight = Bitmap.PixelHeight;
                Image.Source = Bitmap;
            }
            // The arrays are reallocated only when the pixel count changes, so a new size that
            // keeps the same width × height product reuses them.
            if (Values == null || (Values.Length != TotalPixels))
            {
                Values = new int[TotalPixels];
                Colors = new int[TotalPixels];
                ItemIndexes = new int[TotalPixels];
                Pixels = new int[TotalPixels];
            }
            Array.Clear(Values, 0, Values.Length);
            // Values was just zeroed, so these byte copies clear the other arrays. The length is
            // multiplied by 4 because BlockCopy counts bytes and each int is 4 bytes.
            Buffer.BlockCopy(Values, 0, Colors, 0, Values.Length*4);
            Buffer.BlockCopy(Values, 0, Pixels, 0, Values.Length*4);
            Buffer.BlockCopy(Values, 0, ItemIndexes, 0, Values.Length*4);
        }

        public void Complete()
        {
            Buffer.BlockCopy(Colors, 0, Pixels, 0, Values.Length*4);
            // The stride is 4 × width because every Pbgra32 pixel takes 4 bytes, so a 200 px row
            // is 800 bytes.
            Bitmap.WritePixels(new System.Windows.Int32Rect(0, 0, Bitmap.PixelWidth, Bitmap.PixelHeight), Pixels,
                4*Bitmap.PixelWidth, 0);
        }
    }
}
