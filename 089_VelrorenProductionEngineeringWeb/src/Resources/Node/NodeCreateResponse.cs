/*
 * Immutable result of a node-creating request: it only carries the WebApiNode built from the
 * server reply, set once in the constructor.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
    internal class NodeCreateResponse:INodeCreateResponse
    {
        public NodeCreateResponse(IWebApiNode node)
        {
            WebApiNode = node;
        }

        public IWebApiNode WebApiNode { get; private set; }
    }
}
