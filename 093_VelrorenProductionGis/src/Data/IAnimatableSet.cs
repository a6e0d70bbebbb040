using System;
using System.Runtime.InteropServices;

using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A spatial set made of historical sets that can be animated.
    /// </summary>
    [ComVisible(false)]
    public interface IAnimatableSet : ISpatialSet, ISet, IIdentifier, IExtent, IShape
    {
        void Add(IHistoricalSpatialSet set);

        int Count { get; }

        string FirstKey { get; }

        string LastKey { get; }

        /// <summary>
        /// GetKey and GetIndex map between a position and a key, and Get accepts either form.
        /// </summary>
        string GetKey(int index);

        int GetIndex(string key);

        IHistoricalSpatialSet Get(int index);

        IHistoricalSpatialSet Get(string key);

        /// <summary>
        /// Event that is raised when the current position changes.
        /// </summary>
        event EventHandler<IdentifierEventArgs> PositionChangedEvent;

        bool HistoricalByDate { get; }

        void MoveFirst();

        /// <summary>
        /// MovePrevious and MoveNext return a bool, while MoveFirst and MoveLast return nothing.
        /// </summary>
        bool MovePrevious();

        void MoveLast();

        bool MoveNext();

        object Current { get; }

        int CurrentIndex { get; }

        void Reset();

        void MoveKey(string key);

        bool IsPositioned();
    }
}
