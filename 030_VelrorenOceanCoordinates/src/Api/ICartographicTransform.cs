using System.Collections.Generic;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>A datum shift between two coordinate reference systems.</summary>
    public interface ICartographicTransform
    {
        string Name { get; }
        string Description { get; }
        AuthorityCode AuthorityCode { get; }
        string WellKnownText { get; }
        bool UserDefined { get; }
        bool Reversible { get; }
        ICoordinateReferenceSystem From { get; }
        ICoordinateReferenceSystem To { get; }
        bool EqualsInBehavior(ICartographicTransform other);
    }

    /// <summary>One transform of the projection engine.</summary>
    public interface ISimpleTransform : ICartographicTransform
    {
    }

    /// <summary>Several transforms conflated under a policy.</summary>
    public interface ICompoundTransform : ICartographicTransform
    {
        ConflationPolicy Policy { get; }
        IList<ICartographicTransform> CartographicTransforms { get; }
        bool UsesReverseTransform(int i);
        IArea AreaOfTransform(int i);
    }
}
