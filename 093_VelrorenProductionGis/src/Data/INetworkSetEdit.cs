using System.Collections;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Defines the interface for a set of edges and junctions that forms a network
    /// </summary>
    public interface INetworkSetEdit
    {

        /// <summary>
        /// The same edits as on INetworkSet, kept apart so callers that only read cannot change the
        /// network.
        /// </summary>
        void AddEdge(IEdge edge);

        void AddJunction(IJunction junction);

        void RemoveEdge(IEdge edge);

        void RemoveJunction(IJunction junction);

        ArrayList Edges { get; }

        ArrayList Junctions { get; }
    }
}
