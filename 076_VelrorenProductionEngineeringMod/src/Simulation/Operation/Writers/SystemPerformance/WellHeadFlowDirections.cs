using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Written for the build (from its callers SystemPerformanceOperation,
    /// AdvancedWellBoundaryConditionsManager and PerforationBranch): the flow directions a
    /// perforation can take, those of the well strings whose flow paths reach it.
    /// </summary>
    public static class WellHeadFlowDirections
    {
        public static IEnumerable<FlowDirectionType> GetPossiblePerforationFlowDirectionTypes(this WellHead wellHead, Perforation perforation)
        {
            if (wellHead == null || perforation == null)
            {
                return Enumerable.Empty<FlowDirectionType>();
            }

            return wellHead.FlowPaths
                .Where(path => path.ParentString != null && path.OfType<PerforationFlowPathNode>().Any(node => ReferenceEquals(node.ParentObject, perforation)))
                .Select(path => path.ParentString.FlowDirectionType)
                .Distinct()
                .ToList();
        }
    }
}
