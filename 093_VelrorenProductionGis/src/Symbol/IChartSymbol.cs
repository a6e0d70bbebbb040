using System;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Symbol
{
   using Data;
   using System.Drawing;
   /// <summary>
   /// Excluded from COM through its inherited generic event.
   /// </summary>
   [ComVisible(false)]
   public interface IChartSymbol : I3DSymbol, ISymbol, ICloneable
	{
      ChartSymbolType Type
      {
         get;
         set;
      }
      /// <summary>
      /// Outline turns on the border drawn with OutlineColor and OutlineSize.
      /// </summary>
      bool Outline
      {
         get;
         set;
      }
      double Transparency
      {
         get;
         set;
      }
      Color OutlineColor
      {
         get;
         set;
      }
      int OutlineSize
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
