/*
 * A clonable, identified point with X, Y, Z and M coordinates. It offers presence checks for Z and
 * M, an equality test against another point, and a ValidZ flag.
 */
using System;

namespace Velroren.Production.Gis.Shape
{
   using Data;

   public interface IPoint : IIdentifiedShape, IShape, IIdentifier, ICloneable
   {
      double X
      {
         get;
         set;
      }
      double Y
      {
         get;
         set;
      }
      double Z
      {
         get;
         set;
      }
      double M
      {
         get;
         set;
      }
      bool HasZ();
      bool HasM();
      bool IsEqual(IPoint p);
      bool ValidZ
      {
         get;
         set;
      }
   }
}
