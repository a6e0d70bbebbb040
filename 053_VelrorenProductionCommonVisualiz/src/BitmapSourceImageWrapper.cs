/*
 * Wraps a WPF Bgra32 bitmap source as a width, a height and a copied pixel byte array with red and
 * blue swapped, holding the source only through a weak reference. Equals treats two wrappers as
 * equal only while both sources are still alive and are the same object.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public sealed class BitmapSourceImageWrapper : IImageWrapper, IEquatable<IImageWrapper>
    {
        /// <summary>
        /// Does not keep the source alive.
        /// </summary>
        private readonly WeakReference<BitmapSource> _bitmapSource;

        /// <summary>
        /// Gets the pixel bytes with the red and blue channels swapped.
        /// </summary>
        public byte[] Image { get; private set; }

        public int Height { get; private set; }

        public int Width { get; private set; }

        public BitmapSourceImageWrapper(BitmapSource bitmap)
        {
            // Other formats are rejected up front, so the four-byte pixel loop always matches the
            // pixel layout.
            if (bitmap.Format != PixelFormats.Bgra32)
            {
                throw new ArgumentException("Bitmap format must be Bgra32", nameof(bitmap));
            }

            _bitmapSource = new WeakReference<BitmapSource>(bitmap);
            Height = bitmap.PixelHeight;
            Width = bitmap.PixelWidth;
            Image = ConvertBitmapSourceToByteArray(bitmap);
        }

        /// <summary>
        /// Convert a Bitmap to a byte array.
        /// </summary>
        /// <param name="bitmapSource">The Bgra32 format bitmap.</param>
        /// <returns>The converted byte array of the input Bitmap.</returns>
        private byte[] ConvertBitmapSourceToByteArray(BitmapSource bitmapSource)
        {
            if (bitmapSource == null)
                return null;

            int width = bitmapSource.PixelWidth;
            int height = bitmapSource.PixelHeight;
            // Bits per pixel are rounded up to whole bytes and multiplied by the width. For Bgra32
            // that is (32 + 7) / 8 = 4 bytes, so a 10-pixel row takes 40 bytes.
            int stride = width * ((bitmapSource.Format.BitsPerPixel + 7) / 8); // Calculate stride

            // Copy pixel data to byte array
            byte[] rgbValues = new byte[height * stride];
            // Copies the whole image from offset zero, with rows packed at that stride.
            bitmapSource.CopyPixels(rgbValues, stride, 0);

            // Swap Red to blue channel , RGB will become BGR
            var newRGBValues = new byte[rgbValues.Length];
            int index = 0;

            // The loop bounds come from the Width and Height properties, which the constructor
            // sets before calling this method.
            for (int row = 0; row < Height; row++)
            {
                for (int wc = 0; wc < Width; wc++)
                {
                    byte r = rgbValues[index];
                    byte g = rgbValues[index + 1];
                    byte b = rgbValues[index + 2];
                    byte a = rgbValues[index + 3];

                    newRGBValues[index++] = b;
                    newRGBValues[index++] = g;
                    newRGBValues[index++] = r;
                    newRGBValues[index++] = a;
                }
            }

            
            // Return the converted byte array
            return newRGBValues;
        }

        public bool Equals(IImageWrapper other)
        {
            var that = other as BitmapSourceImageWrapper;

            if (that == null)
            {
                return false;
            }
            else if (!_bitmapSource.TryGetTarget(out BitmapSource thisBitmapSource) || !that._bitmapSource.TryGetTarget(out BitmapSource thatBitmapSource))
            {
                return false;
            }
            else return thisBitmapSource == thatBitmapSource;
        }
    }
}
