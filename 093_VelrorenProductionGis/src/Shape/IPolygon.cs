/*
 * A clonable, identified polygon with an extent. It holds one main point collection plus a list of
 * donut point collections, has Z, M, ConvexHull and ValidZ members, and the interface is marked
 * invisible to COM.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Shape
{
   using Data;

   [ComVisible(false)]
   public interface IPolygon : IIdentifiedShape, IIdentifier, IExtent, ICloneable
   {
      /// <summary>
      /// Unlike IPolyLine.AddPoint, this returns nothing.
      /// </summary>
      void AddPoint(IPoint point);
      void RemovePoint(IPoint point);
      IPointCollection GetPoints();
      void ClearPoints();
      void AddDonutPointCollection(IPointCollection pointCollection);
      void RemoveDonutPointCollection(IPointCollection pointCollection);
      List<IPointCollection> GetDonutPointCollections();
      bool HasZ();
      bool HasM();
      bool ConvexHull
      {
         get;
         set;
      }
      bool ValidZ
      {
         get;
         set;
      }
   }
}
