/*
 * Wraps a GDI+ bitmap as a width, a height and a 32-bit pixel byte array, swapping the first and
 * third byte of every four-byte pixel, or wraps bytes that are given directly. The bitmap is held
 * only through a weak reference, and Equals uses it to tell whether two wrappers came from the
 * same live bitmap object.
 */
using System;
using System.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public sealed class BitmapImageWrapper : IImageWrapper, IEquatable<IImageWrapper>
    {
        private const int PixelSize = 4;
        private const System.Drawing.Imaging.PixelFormat PixelFormat = System.Drawing.Imaging.PixelFormat.Format32bppArgb;
        /// <summary>
        /// Null for wrappers built from raw bytes, and it does not keep the bitmap alive.
        /// </summary>
        private readonly WeakReference<Bitmap> _bitmap;

        public byte[] Image { get; private set; }

        public int Height { get; private set; }

        public int Width { get; private set; }

        public BitmapImageWrapper(Bitmap image)
        {
            _bitmap = new WeakReference<Bitmap>(image);
            Height = image.Height;
            Width = image.Width;
            Image = ConvertBitmapToByteArray(image);
        }

        /// <summary>
        /// Takes the bytes as given, with no conversion and no size check against width and height.
        /// </summary>
        public BitmapImageWrapper(int width, int height, byte[] image)
        {
            Width = width;
            Height = height;
            Image = image;
        }

        
        /// <summary>
        /// Relies on Width and Height being set before the call, because the loop bounds below read
        /// those properties rather than the image.
        /// </summary>
        private byte[] ConvertBitmapToByteArray(Bitmap image)
        {
            if (image == null)
                return null;

            // Create a BitmapData object to lock the bitmap bits
            System.Drawing.Imaging.BitmapData bitmapData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height),
                                                    System.Drawing.Imaging.ImageLockMode.ReadOnly, PixelFormat);

            // Calculate the size of the byte array based on the bitmap data
            int bytes = bitmapData.Width * bitmapData.Height * PixelSize;
            // At 32 bits per pixel each row is exactly Width times four bytes, so a 3 by 2 bitmap
            // gives 24 bytes.
            var rgbValues = new byte[bytes];

            // Copy the locked pixel bytes into the array
            System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, rgbValues, 0, bytes);
            image.UnlockBits(bitmapData);

            // Swap Red to blue channel , RGB will become BGR
            var newRGBValues = new byte[bytes];
            int index = 0; 

            // index advances by four per pixel, so bytes 0 and 2 of each pixel trade places while
            // bytes 1 and 3 stay where they are.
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

            return newRGBValues;
        }

        public bool Equals(IImageWrapper other)
        {
            var that = other as BitmapImageWrapper;

            if (that == null)
            {
                return false;
            }
            else if (_bitmap != null && _bitmap == that._bitmap)
            {
                // Each constructor makes its own weak reference, so this branch matches only a
                // wrapper compared with itself.
                return true;
            }
            else if (_bitmap == null || that._bitmap == null || !_bitmap.TryGetTarget(out Bitmap thisBitmap) || !that._bitmap.TryGetTarget(out Bitmap thatBitmap))
            {
                // Reached when either wrapper was built from raw bytes or either bitmap has been
                // collected, so such wrappers are unequal to every other wrapper.
                return false;
            }
            else return thisBitmap == thatBitmap;
        }
    }
}
