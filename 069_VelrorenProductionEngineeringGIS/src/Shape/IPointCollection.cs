/*
 * Declares an identified, index-addressable set of points that is also an extent and enumerable,
 * with add, insert, lookup and removal by index or by point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.GISNetwork.Shape
{
    /// <summary>
    /// Inheriting both IEnumerable and IEnumerator makes each collection its own cursor, exposing
    /// Current, MoveNext and Reset directly.
    /// </summary>
    public interface IPointCollection : IIdentifiedShape, IShape, ICloneable, IIdentifier, IEnumerable, IEnumerator, IExtent
    {
        int Count { get; }

        IPoint FirstPoint { get; }

        IPoint LastPoint { get; }

        List<IPoint> PointList { get; }

        bool ValidZ { get; set; }

        IExtent Extent { get; }

        /// <summary>
        /// Returns a DisposableToken, so callers can hold the scope in a using block.
        /// </summary>
        DisposableToken NewSuspendUpdateExtentScope();

        void AddPoint(IPoint point);

        void ClearPoints();

        int GetIndex(IPoint point);

        IPoint GetPoint(int index);

        bool HasM();

        bool HasZ();

        void Insert(int index, IPoint point);

        void RemoveIndex(int index);

        void RemovePoint(IPoint point);
    }
}
