/*
 * Holds a replaceable list of renderers stored as untyped objects; the interface is marked
 * invisible to COM.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Renderer
{
   [ComVisible(false)]
   public interface IMultipleRenderer
   {
      List<object>Renderers
      {
         get;
         set;
      }
   }
}
