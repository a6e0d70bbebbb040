using System.Collections.Generic;
using Velroren.Ocean.Units;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>A coordinate reference system.</summary>
    public interface ICoordinateReferenceSystem
    {
        string Name { get; }
        string Description { get; }
        AuthorityCode AuthorityCode { get; }
        /// <summary>One of <see cref="CoordinateReferenceSystemTypes"/>.</summary>
        string CoordinateReferenceSystemType { get; }
        string WellKnownText { get; }
        IUnit NativeSurfaceUnit { get; }
        IUnit NativeVerticalUnit { get; }
        /// <summary>The geographic system this one is based on.</summary>
        ICoordinateReferenceSystem ReferenceCoordSys { get; }
        bool UserDefined { get; }
        /// <summary>Whether both systems convert coordinates the same way, whatever their names.</summary>
        bool EqualsInBehavior(ICoordinateReferenceSystem other);
    }

    /// <summary>A system whose datum shift is chosen when an operation is made.</summary>
    public interface ILateBoundCoordinateReferenceSystem : ICoordinateReferenceSystem
    {
    }

    /// <summary>A late-bound system tied to the transform that takes it to its reference.</summary>
    public interface IEarlyBoundCoordinateReferenceSystem : ICoordinateReferenceSystem
    {
        ILateBoundCoordinateReferenceSystem LateBoundCoordinateReferenceSystem { get; }
        ICartographicTransform CartographicTransform { get; }
    }

    /// <summary>A horizontal system joined with a vertical one.</summary>
    public interface ICompoundCoordinateReferenceSystem : ICoordinateReferenceSystem
    {
        ICoordinateReferenceSystem HorizontalCoordinateReferenceSystem { get; }
        ICoordinateReferenceSystem VerticalCoordinateReferenceSystem { get; }
    }
}
