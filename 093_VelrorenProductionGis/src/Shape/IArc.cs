/*
 * Internal arc description made of two points, a radius, start and sweep angles, and an ArcType;
 * every member is read-write.
 */
namespace Velroren.Production.Gis.Shape
{
   using Data;
   internal interface IArc
   {
      Point Point1
      {
         get;
         set;
      }
      Point Point2
      {
         get;
         set;
      }
      double Radius
      {
         get;
         set;
      }
      double StartAngle
      {
         get;
         set;
      }
      double SweepAngle
      {
         get;
         set;
      }
      ArcType ArcType
      {
         get;
         set;
      }
   }
}
