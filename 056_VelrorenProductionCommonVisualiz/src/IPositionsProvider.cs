using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Immutable;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Exposes the necessary positions that is needed to be be able to visualize a connection.
    /// </summary>
    public interface IPositionsProvider
    {
        /// <summary>
        /// Both methods resolve positions against the given model rather than any stored state.
        /// </summary>
        Coordinates2D<ModelCT> GetNodePosition(IReadOnlyNode node, IReadOnlyModel queryable);
        /// <summary>
        /// Also returns the connection's two endpoints through out parameters.
        /// </summary>
        IImmutableList<Coordinates2D<ModelCT>> GetConnectionPoints(IReadOnlyConnection connection, IReadOnlyModel queryable, out IConnectionEndpoint start, out IConnectionEndpoint end);
    }
}
