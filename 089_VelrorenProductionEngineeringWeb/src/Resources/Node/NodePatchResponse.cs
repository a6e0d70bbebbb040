/*
 * Reply type for a node patch; it carries no data.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
    internal class NodePatchResponse : INodePatchResponse
    {
    }
}
