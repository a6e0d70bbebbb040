/*
 * Declares the rules behind building a connection. It styles the connection, checks whether a
 * connection may start or end at an endpoint, with separate checks for ports, and performs the
 * start and end steps. The end step receives the drawn model-coordinate points and a finished
 * marker.
 */
using System;
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public interface IConnectionBuilderStrategy
    {
        void StyleConnection(IConnection connection);

        bool CanStart(IConnectionEndpoint start);

        bool CanStartWithPort(IConnectionEndpoint start);

        void Start(IConnectionEndpoint start);

        bool CanEnd(IImmutableList<Coordinates2D<ModelCT>> points, IConnectionEndpoint start, IConnectionEndpoint end);

        bool CanEndWithPort(IImmutableList<Coordinates2D<ModelCT>> points, IConnectionEndpoint start, IConnectionEndpoint end);

        void End(IImmutableList<Coordinates2D<ModelCT>> points, IConnectionEndpoint start, IConnectionEndpoint end, IDisposable finishedMarker);
    }
}
