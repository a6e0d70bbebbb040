/*
 * Clustering rules for geographic nodes: the key is the instance part of the node's durable id,
 * and the priority comes from the presentation type.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Primitives;


namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public class GeographicNodeClusterRules : GeographicClusterRules<IGeographicNode>
    {
        static readonly Dictionary<ModelItemType, int> displayPriority = new Dictionary<ModelItemType, int>(4)
        {
            { ModelItemType.Flowstation, 4 },
            { ModelItemType.WellPad, 3 },
            { ModelItemType.Well, 2 },
            { ModelItemType.Completion, 1 },
        };

        protected override string GetKey(IGeographicNode node)
        {
            return node.Key.Instance;
        }

        protected override int GetPriority(IGeographicNode node)
        {
            // Any type not in the table gets priority 0, below all four listed types.
            if (!displayPriority.TryGetValue(node.Presentation.Type, out int k))
            {
                return 0;
            }

            return k;
        }
    }
}
