/*
 * Holds integer pairs as ranges, a map from such a pair to a renderer object, and a default
 * renderer, all stored untyped; the interface is marked invisible to COM.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Renderer
{
   [ComVisible(false)]
   public interface IExtentCountDependentRenderer
   {
      List<KeyValuePair<int, int>> Ranges
      {
         get;
         set;
      }
      Dictionary<KeyValuePair<int, int>, object> RangeRenderers
      {
         get;
         set;
      }
      object DefaultRenderer
      {
         get;
         set;
      }
   }
}
