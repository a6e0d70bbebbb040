/*
 * Read-only view of a drawn connection between two endpoints, exposing its routed points in model
 * coordinates, a separate list of elevation points, selection and validity flags, styling, profile
 * segments and flow marking.
 */
using System.Drawing;

using System.Collections.Immutable;

using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public interface IReadOnlyConnection : IReadOnlyVisual
    {
        #region Properties

        string Label { get; }

        IConnectionEndpoint Start { get; }

        IConnectionEndpoint End { get; }

        IImmutableList<Coordinates2D<ModelCT>> Points { get; }

        IImmutableList<Coordinates2D<ModelCT>> ElevationPoints { get; }

        bool IsSelected { get; }

        bool IsValid { get; }

        bool AreElevationPointsValid { get; }

        /// <summary>
        /// IsFlipped is the only member here with a setter, so implementers must accept writes
        /// through this otherwise read-only view.
        /// </summary>
        bool IsFlipped { get; set; }

        Color Color { get; }

        bool IsDashed { get; }

        bool IsCut { get; }

        IImmutableList<IProfileSegment> Profile { get; }

        Id ProfileLegend { get; }

        EndPointPosition EndPointMarkerPosition { get; }

        FlowDirection FlowDirection { get; }

        IFluidMarker FluidMarker { get; }

        #endregion
    }
}
