using System;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Symbol
{
   using System.Drawing;
   using Data;



   /// <summary>
   /// A ISymbol is an object used to determine how a single shape is displayed using a Renderer.
   /// </summary>
   [ComVisible(false)]
   public interface ISymbol : ICloneable
   {
      /// <summary>
      /// The size of the ISymbol.
      /// </summary>
      int Size
      {
         get;
         set;
      }

      /// <summary>
      /// The color of the ISymbol.
      /// </summary>
      System.Drawing.Color Color
      {
         get;
         set;
      }



      /// <summary>
      /// Occurs every time the ISymbol is changed.
      /// </summary>
      event EventHandler<Velroren.Production.Gis.Data.ValueEventArgs<Velroren.Production.Gis.Data.SymbolPropertyType>> OnSymbolChanged;
   }
}
