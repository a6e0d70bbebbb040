/*
 * Describes a rectangle both by four corner points and by minimum and maximum X and Y, with a
 * validity check and a read-only ValidExtent, and is itself a shape.
 */
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Shape
{
   public interface IExtent : IShape
   {
      IPoint LowerLeft
      {
         get;
         set;
      }
      IPoint LowerRight
      {
         get;
         set;
      }
      IPoint UpperRight
      {
         get;
         set;
      }
      IPoint UpperLeft
      {
         get;
         set;
      }
      double Minx
      {
         get;
         set;
      }
      double Miny
      {
         get;
         set;
      }
      double Maxx
      {
         get;
         set;
      }
      double Maxy
      {
         get;
         set;
      }
      bool IsValid();
      IExtent ValidExtent
      {
         get;
      }
   }
}
