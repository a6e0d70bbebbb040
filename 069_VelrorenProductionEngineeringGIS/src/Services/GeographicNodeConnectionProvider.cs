using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Provides connection mechanism for GeographicNodes.
    /// </summary>
    public class GeographicNodeConnectionProvider : IGeographicConnectionProvider<IGeographicNode>
    {
        private readonly IReadOnlyDictionary<DurableId, IGeographicNode> nodeTable;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeographicNodeConnectionProvider"/> class.
        /// </summary>
        /// <param name="nodeTable">The node table, indexing nodes by DurableId.</param>
        public GeographicNodeConnectionProvider(IReadOnlyDictionary<DurableId, IGeographicNode> nodeTable)
        {
            this.nodeTable = nodeTable;
        }

        /// <summary>
        /// Get the nodes connected to the supplied node.
        /// </summary>
        /// <param name="node">Node to find connections for.</param>
        /// <returns>Sequence of connected nodes.</returns>
        public IEnumerable<IGeographicNode> GetConnectedNodes(IGeographicNode node)
        {
            var allConnections = node.Presentation.GetConnections();

            // filter for flowline connections.
            var flowlineConnections = allConnections.Where(x => x.LinkItemType == Common.Primitives.ModelItemType.Flowline);

            // select the connected nodes.
            var connectedNodes = flowlineConnections.Select(x => GetNodeEndpoint(x, node));

            foreach (var connectedNode in connectedNodes)
            {
                IGeographicNode candidateNode;
                if (connectedNode != null && nodeTable.TryGetValue(connectedNode, out candidateNode))
                {
                    yield return candidateNode;
                }
            }
        }

        DurableId GetNodeEndpoint(ModelItemConnection connection, IGeographicNode sourceNode)
        {
            if (connection.StartItemDroid == null)
            {
                return null;
            }
            if (!connection.StartItemDroid.Equals(sourceNode.Key))
            {
                return connection.StartItemDroid;
            }
            
            return connection.EndItemDroid;
        }
    }
}
