/*
 * Base shape contract: a read-only shape type, a coordinate system, a validity check and a Z
 * level.
 */
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Shape
{
   public interface IShape
   {
      ShapeType ShapeType
      {
         get;
      }
      ICoordinateSystem Crs
      {
         get;
         set;
      }
      bool IsValid();
      int ZLevel
      {
         get;
         set;
      }
   }
}
