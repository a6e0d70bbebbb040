/*
 * Holds a replaceable list of overlaid symbols; bitmap and font symbols include this contract.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Symbol
{
   [ComVisible(false)]
   public interface ISymbolOverlays
   {
      List<ISymbol> OverlayedSymbols
      {
         get;
         set;
      }
   }
}
