/*
 * Holds a replaceable list of data fields; the interface is marked invisible to COM.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Renderer
{
   using Data;
   [ComVisible(false)]
   public interface IRendererFields
   {
      List<IField> Fields
      {
         get;
         set;
      }
   }
}
