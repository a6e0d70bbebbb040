/*
 * A clonable symbol extended with a transparency value and a LineSymbolType.
 */
using System;

namespace Velroren.Production.Gis.Symbol
{
   using Data;
   public interface ILineSymbol : ISymbol, ICloneable
   {
      double Transparency
      {
         get;
         set;
      }
      LineSymbolType Type
      {
         get;
         set;
      }
   }
}
