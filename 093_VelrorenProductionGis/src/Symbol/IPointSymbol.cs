using System;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Symbol
{
   using Data;
   using System.Drawing;

   /// <summary>
   /// Simple point symbol, excluded from COM through its inherited generic event.
   /// </summary>
   [ComVisible(false)]
	public interface IPointSymbol : ISymbol, ICloneable
   {
      bool Outline
      {
         get;
         set;
      }
      Color OutlineColor
      {
         get;
         set;
      }
      double Transparency
      {
         get;
         set;
      }
      PointSymbolType Type
      {
         get;
         set;
      }

      /// <summary>
      /// Offset in X direction given in percentage (length of symbol).
      /// </summary>
      double XOffset
      {
         get;
         set;
      }

      /// <summary>
      /// Offset in Y direction given in percentage (length of symbol).
      /// </summary>
      double YOffset
      {
         get;
         set;
      }
   }
}
