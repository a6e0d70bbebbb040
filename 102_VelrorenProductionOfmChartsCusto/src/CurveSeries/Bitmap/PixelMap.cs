using System.Windows.Media.Imaging;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap
{
    /// <summary>
    /// Holds a rendered bitmap as premultiplied BGRA ints, row-major, Width * Height entries.
    /// </summary>
    public class PixelMap
    {
        /// <summary>
        /// Gets with of the bitmap
        /// </summary>
        public int Width { get; }

        /// <summary>
        /// Gets height of the bitmap
        /// </summary>
        public int Height { get; }

        /// <summary>
        /// Gets the array with the pixel values
        /// </summary>
        public int[] Pixels { get; private set; }

        /// <summary>
        /// Gets whether the color change is blocked
        /// </summary>
        public bool LockColor { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="width">Bitmap width</param>
        /// <param name="height">Bitmap height</param>
        /// <param name="lockColor">Whether the color will change</param>
        public PixelMap(int width, int height, bool lockColor)
        {
            Width = width;
            Height = height;
            LockColor = lockColor;
        }

        /// <summary>
        /// Get the pixel values from a RenderTargetBitmap
        /// </summary>
        /// <param name="renderBitmap">Bitmap from shape rendering</param>
        public void CopyPixels(RenderTargetBitmap renderBitmap)
        {
            Pixels = new int[Width * Height];
            // Stride is Width * 4 bytes since each Pbgra32 pixel is four bytes.
            renderBitmap.CopyPixels(Pixels, Width * 4, 0);
        }
    }
}
