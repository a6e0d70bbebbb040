/*
 * Read-only view of a node that has both a physical and a schematic location in model coordinates,
 * while its dimensions are in screen coordinates, plus cluster, port, selection, cut and
 * interaction state, a rotation and flip status, and an annotation identifier.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Immutable;

namespace Velroren.Production.Common.Visualization.Model
{
    public interface IReadOnlyNode : IReadOnlyVisual
    {
        #region Properties

        string Label { get; }

        IImageWrapper Image { get; }

        Coordinates2D<ModelCT> PhysicalLocation { get; }

        Coordinates2D<ModelCT> SchematicLocation { get; }

        Coordinates2D<ScreenCT> Dimensions { get; }

        Id ClusterAnchorId { get; }

        int ClusterCount { get; }

        IImmutableList<Port> Ports { get; }

        bool IsInteracting { get; }

        bool IsSelected { get; }

        bool IsCut { get; }

        NodeRotationFlipStatus RFStatus { get; }

        Id AnnotationId { get; }

        IImmutableList<PortPosition> PortMarkerPositions { get; }

        #endregion
    }
}
