/*
 * Builds connection feed events. An update event copies the connection's own display state and
 * adds the rendered points, profile and legend the caller supplies; a delete event carries only
 * the id.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using System.Collections.Immutable;
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;

	internal class ConnectionChangeFactory : IConnectionChangeFactory
    {
        public IConnectionFeedEvent CreateConnectionUpdated(IReadOnlyConnection connection, IImmutableList<Coordinates2D<ModelCT>> renderedPoints, IImmutableList<IProfileSegment> renderedProfile, IReadOnlyLegend legend)
        {
            // The arguments are positional and follow ConnectionUpdated's constructor order.
            // Swapping two adjacent bools, such as isSelected and isValid, would still compile.
            return new ConnectionUpdated(connection.Id, connection.Label, renderedPoints, connection.IsSelected, 
                connection.IsValid, connection.IsFlipped, connection.Color, connection.IsDashed, connection.IsCut, 
                connection.EndPointMarkerPosition, connection.FlowDirection, connection.FluidMarker, renderedProfile, legend);
        }

        public IConnectionFeedEvent CreateConnectionDeleted(Id id)
        {
            return new ConnectionDeleted(id);
        }
    }
}
