using System;

namespace Velroren.Production.Gis.Symbol
{
   using System.Drawing;

   /// <summary>
   /// Symbol drawn from an image given either directly or by a path.
   /// </summary>
   public interface IBitmapSymbol : ISymbol, ICloneable, ISymbolOverlays
   {
      /// <summary>
      /// Gets or sets the bitmap to be used.
      /// The bitmap can either be set using a URL/file path, or directly using a Bitmap. At least one of BitMap and BitMapPath must be set.
      /// The bitmap can be set using this property or by assigning a valid path to BitMapPath. One and only one will return the loaded bitmap, while the other will return null.
      /// </summary>
      Bitmap BitMap
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the url or file path of the bitmap/image to display.
      /// The bitmap can either be set using a URL/file path, or directly using a Bitmap. At least one of BitMap and BitMapPath must be set.
      /// The bitmap can be set using this property or BitMap. One and only one will return the loaded bitmap, while the other will return null.
      /// </summary>
      string BitMapPath
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the color to use as transparency setting. The value Color.Empty is used to signal that the color is not set.
      /// </summary>
      Color TransparentColor
      {
         get;
         set;
      }
      /// <summary>
      /// Overall transparency of the drawn image.
      /// </summary>
      double Transparency
      {
         get;
         set;
      }
      /// <summary>
      /// Opaque source object that is stored but not read here.
      /// </summary>
      object Source
      {
         get;
         set;
      }
   }
}
