/*
 * Read-only polygon visual built from a list of point lines in model coordinates and drawn by
 * style, color and dash; a separate polygon layer refers to one polygon by identifier.
 */
using System.Collections.Immutable;
using System.Drawing;

using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public interface IReadOnlyPolygon : IReadOnlyVisual
    {
        #region Properties

        IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> Lines { get; }

        PolygonStyle Style { get; }

        bool IsVisible { get; }

        Color Color { get; }

        bool IsDashed { get; }

        object Root { get; }
        #endregion
    }

    public interface IReadonlyPolygonLayer : IReadOnlyLayer, IReadOnlyVisual
    {
        /// <summary>
        /// Polygon identifier attached to layer.
        /// </summary>
        Id PolygonId { get; }
    }
}
