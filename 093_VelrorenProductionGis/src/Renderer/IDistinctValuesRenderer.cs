/*
 * Lists the values treated as no data and maps values to symbols; both collections are
 * replaceable, and the interface is marked invisible to COM.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Renderer
{
   using Symbol;

   [ComVisible(false)]
   public interface IDistinctValuesRenderer
   {
      List<object> NoDataValues
      {
         get;
         set;
      }
      Dictionary<object, ISymbol> NoDataValueSymbols
      {
         get;
         set;
      }
   }
}
