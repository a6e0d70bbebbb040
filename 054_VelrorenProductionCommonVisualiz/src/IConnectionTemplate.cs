/*
 * Describes a connection as read-only data: a start endpoint, a list of model-coordinate points
 * and an end endpoint.
 */
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public interface IConnectionTemplate
    {
        IConnectionEndpoint Start { get; }

        IImmutableList<Coordinates2D<ModelCT>> Points { get; }

        IConnectionEndpoint End { get; }
    }
}
