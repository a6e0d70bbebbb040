/*
 * Pairs an identified shape with a symbol and an untyped custom object, and raises OnClick with
 * plain EventArgs; the interface is marked invisible to COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Shape
{
   using Data;
   using Symbol;

   [ComVisible(false)]
   public interface IGraphicShape
   {
      IIdentifiedShape Shape
      {
         get;
         set;
      }
      ISymbol Symbol
      {
         get;
         set;
      }
      object Custom
      {
         get;
         set;
      }
      event EventHandler<EventArgs> OnClick;
   }
}
