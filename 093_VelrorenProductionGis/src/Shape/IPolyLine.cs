/*
 * A clonable, identified line with an extent, built by adding, inserting and removing points,
 * which can be closed and tested for closure; AddPoint returns a bool.
 */
using System;

namespace Velroren.Production.Gis.Shape
{
   using Data;
   public interface IPolyLine : IIdentifiedShape, IIdentifier, IExtent, ICloneable
   {
      bool AddPoint(IPoint point);
      void RemovePoint(IPoint point);
      IPointCollection GetPoints();
      void ClearPoints();
      void Close();
      bool IsClosed();
      bool HasZ();
      bool HasM();
      int GetIndex(IPoint point);
      void Insert(int index, IPoint point);
      bool ValidZ
      {
         get;
         set;
      }
   }
}
