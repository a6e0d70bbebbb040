/*
 * An identified shape carrying a replaceable list of field values; the interface is marked
 * invisible to COM.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Shape
{
   using Data;

   [ComVisible(false)]
   public interface IShapeFeature : IIdentifiedShape, IShape, IIdentifier
   {
      List<FieldValue> FieldValues
      {
         get;
         set;
      }
   }
}
