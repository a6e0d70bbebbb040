/*
 * A clonable symbol chosen by font name and an index within that font. It has a transparency, can
 * carry overlaid symbols, and is marked invisible to COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Symbol
{
   [ComVisible(false)]
   public interface IFontSymbol : ISymbol, ICloneable, ISymbolOverlays
   {
      string FontName
      {
         get;
         set;
      }
      int FontIndex
      {
         get;
         set;
      }
      double Transparency
      {
         get;
         set;
      }
   }
}
