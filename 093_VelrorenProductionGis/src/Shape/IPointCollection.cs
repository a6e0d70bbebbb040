/*
 * An indexed, identified list of points that is also an extent and is itself both enumerable and
 * an enumerator. It supports adding, inserting, setting, removing and clearing points and looking
 * up their index, and exposes the first and last points and Z, M and ValidZ checks.
 */
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Shape
{
   using System.Collections.Generic;
   
   
   public interface IPointCollection : IIdentifiedShape, IIdentifier, System.Collections.IEnumerable, System.Collections.IEnumerator, IExtent
   {
      IPoint FirstPoint
      {
         get;
         set;
      }
      IPoint LastPoint
      {
         get;
         set;
      }
      int Count
      {
         get;
      }
      void AddPoint(IPoint point);
      void RemovePoint(IPoint point);
      void ClearPoints();
      bool HasZ();
      bool HasM();
      int GetIndex(IPoint point);
      void Insert(int index, IPoint point);
      void Set(int index, IPoint point);
      IPoint GetPoint(int index);
      bool ValidZ
      {
         get;
         set;
      }
   }
}
