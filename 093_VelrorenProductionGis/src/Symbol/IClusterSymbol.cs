/*
 * A clonable symbol made of an inner symbol and a text symbol.
 */
using System;

namespace Velroren.Production.Gis.Symbol
{
   public interface IClusterSymbol : ISymbol, ICloneable
   {
      ISymbol Symbol
      {
         get;
         set;
      }
      ITextSymbol TextSymbol
      {
         get;
         set;
      }
   }
}
