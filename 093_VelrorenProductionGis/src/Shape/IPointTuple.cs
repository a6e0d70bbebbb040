/*
 * Internal pair of points named Source and Target, both replaceable.
 */
namespace Velroren.Production.Gis.Shape
{
   internal interface IPointTuple
   {
      IPoint Source
      {
         get;
         set;
      }
      IPoint Target
      {
         get;
         set;
      }
   }
}
