/*
 * A clonable symbol for text that adds a font name, a LabelFontStyle, and a halo switch with its
 * size.
 */
using System;

namespace Velroren.Production.Gis.Symbol
{
   using Data;
   public interface ITextSymbol : ISymbol, ICloneable
   {
      string FontName
      {
         get;
         set;
      }
      LabelFontStyle FontStyle
      {
         get;
         set;
      }
      bool Halo
      {
         get;
         set;
      }
      double HaloSize
      {
         get;
         set;
      }
   }
}
