/*
 * An event payload with a connection's rendering state as of its creation: label, colour, rendered
 * points, flags, end-point marker, flow direction, fluid marker, profile and legend. Every value
 * is set through the constructor.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using System.Collections.Immutable;
    using System.Drawing;
    using Velroren.Production.Common.Visualization.Model;
    using Velroren.Production.Common.Visualization.Primitives;

    /// <summary>	An event to signify that a Connection has been updated. </summary>
    internal class ConnectionUpdated : IConnectionUpdated
	{
		public Id Id { get; private set; }
		public string Label { get; private set; }
		public Color Color { get; private set; }
		/// <summary>
		/// These points are the rendered geometry passed in by ConnectionChangeFactory, not taken
		/// from the connection itself.
		/// </summary>
		public IImmutableList<Coordinates2D<ModelCT>> Points { get; private set; }
		public bool IsSelected { get; private set; }
		public bool IsDashed { get; private set; }
		public bool IsCut { get; private set; }
		/// <summary>
		/// IsValid and IsFlipped have public setters, unlike the rest, so any holder of the event
		/// can change them after it is built.
		/// </summary>
		public bool IsValid { get; set; }
		public bool IsFlipped { get; set; }
		public IImmutableList<IProfileSegment> Profile { get; private set; }
		public IReadOnlyLegend Legend { get; private set; }
		public EndPointPosition EndPointMarkerPosition { get; private set; }
		public FlowDirection FlowDirection { get; private set; }
		public IFluidMarker FluidMarker { get; private set; }


		/// <summary>
		/// The parameter order differs from the property order: isValid and isFlipped come before
		/// color.
		/// </summary>
		public ConnectionUpdated(Id id, string label, IImmutableList<Coordinates2D<ModelCT>> points, bool isSelected, bool isValid, bool isFlipped, Color color, bool isDashed, 
			bool isCut, EndPointPosition endPointMarkerPosition, FlowDirection flowDirection, IFluidMarker fluidMarker, IImmutableList<IProfileSegment> profile, IReadOnlyLegend legend)
		{
			this.Id = id;
			this.Label = label;
			this.Points = points;
			this.IsSelected = isSelected;
			this.IsValid = isValid;
			this.IsFlipped = isFlipped;
			this.Color = color;
			this.IsDashed = isDashed;
			this.IsCut = isCut;
			this.EndPointMarkerPosition = endPointMarkerPosition;
			this.FlowDirection = flowDirection;
			this.FluidMarker = fluidMarker;
			this.Profile = profile;
			this.Legend = legend;
		}
	}
}
