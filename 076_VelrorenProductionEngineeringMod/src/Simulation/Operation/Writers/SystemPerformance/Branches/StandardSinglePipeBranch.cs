/*
 * Describes a single-pipe branch of the system performance network between two labelled ends,
 * FromLabel and ToLabel. Callers read its pressure boundary lines, check whether it is valid, and
 * take its ordered flow path, its two end junctions and the equipment to report results against.
 * Both the flow path and the equipment list draw nodes from the shared flowPath field through
 * FilterBranchNodes, then sort them by measured depth according to FlowDirection. FromMd, ToMd and
 * flowPath must therefore be set before these members are read.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;
using System.Collections.Generic;
using Velroren.Production.Common;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal partial class StandardSinglePipeBranch : StandardBranch
    {
        #region Counstructor
        /// <summary>
        /// Passes Junction as the branch type to the base; the stored FlowDirection drives the
        /// boundary lines and every depth sort below.
        /// </summary>
        public StandardSinglePipeBranch(FlowPath flowPath, FlowDirectionType flowDirection , SysPerformanceBranchCollection branches) : base(flowPath, SystemBranchType.Junction,branches )
        {
            FlowDirection = flowDirection;
        }

        #endregion

        #region Methods

        #region Boundary Condition
        public override IEnumerable<BoundaryLineWriter> BoundaryLines()
        {
            // A branch carrying an ESP yields no pressure boundaries of its own.
            if (HasEsp) yield break;

            //Pressure boundary condition
            if (!Branches.IsEspSeparatorNode(FromLabel))
            {
                yield return new PressureBoundaryLine(FromLabel, null, FlowDirection);
            }
            // Each end is checked on its own, so a branch with one separator end still gets a
            // pressure line at the other end, giving zero, one or two lines in all.
            if (!Branches.IsEspSeparatorNode(ToLabel))
                yield return new PressureBoundaryLine(ToLabel, null, FlowDirection);
        }
        #endregion

        #region Setters & Validation



        /// <summary>
        /// Validation for Simple Pipe Branch
        /// </summary>
        public override bool IsBranchValid(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // A branch touching an ESP separator node is accepted without looking at its nodes.
            if (Branches.IsEspSeparatorNode(FromLabel)
                || Branches.IsEspSeparatorNode(ToLabel))
                return true;

            FlowPath path = GetFlowPath(sysPerformanceBranchCollection);
            if (!path.Any()) return false;

            // Distinct depths count positions, not nodes: two nodes both at 1500 give one depth,
            // so a default branch needs nodes at two or more different depths, such as 1500 and
            // 1520.
            IEnumerable<double> nodesMd = path.Select(n => n.MD).Distinct();
            switch (SystemBranchType)
            {
                case SystemBranchType.Perforation:
                    return nodesMd.Any();
                case SystemBranchType.TubingBottomToPerf:
                    return true;
                default:
                    return nodesMd.Count() > 1;
            }
        }

        public override FlowPath GetFlowPath(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            FlowPath path = flowPath.Clone();
            path.Clear();
            // Perforation and Esp node types are passed to FilterBranchNodes, and the nodes in
            // PerfNodesToJunctionNodes are appended afterwards.
            List<FlowPathNode> branchNodes = FilterBranchNodes(flowPath, new[] { FlowPathNodeType.Perforation, FlowPathNodeType.Esp }).ToList();

            branchNodes.AddRange(PerfNodesToJunctionNodes);
            // Production from FromMd 2000 to ToMd 1000 sorts descending, 2000 down to 1000, while
            // injection over the same ends sorts ascending, so production lists nodes from the
            // From end to the To end and injection the reverse.
            if (FlowDirection == FlowDirectionType.Production)
            {
                if (FromMd <= ToMd)
                    branchNodes = branchNodes.OrderBy(n => n.MD).ToList();
                else
                    branchNodes = branchNodes.OrderByDescending(n => n.MD).ToList();
            }
            else
            {
                if (FromMd <= ToMd)
                    branchNodes = branchNodes.OrderByDescending(n => n.MD).ToList();
                else
                    branchNodes = branchNodes.OrderBy(n => n.MD).ToList();
            }

            path.AddRange(branchNodes);
            return path;
        }

        public override IEnumerable<INamedExtension> JunctionNames
        {
            get
            {
                // The two ends become virtual junctions named by their labels.
                return new[] { new VirtualJunction(FromLabel), new VirtualJunction(ToLabel) };
            }
        }


        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get

            {
                // A set, so several nodes sharing one parent or tubing produce a single entry.
                HashSet<INamedExtension> result = new HashSet<INamedExtension>();
                DoubleRange range = new DoubleRange(FromMd, ToMd);

                List<FlowPathNode> nodes = FilterBranchNodes(flowPath, NotAcceptedForFlowPath).ToList();
                // Perforations are added only when their MD lies within the FromMd to ToMd range.
                var perfsForPlots = flowPath.ValidNodes.Where(f => f.FlowPathNodeType == FlowPathNodeType.Perforation && range.IsWithin(f.MD));
                
                nodes.AddRange(perfsForPlots);
                // Unlike GetFlowPath, production here sorts deepest first and injection shallowest
                // first, whichever end is deeper.
                nodes  = FlowDirection == FlowDirectionType.Production ? nodes.OrderByDescending(n => n.MD).ToList() : nodes.OrderBy(n => n.MD).ToList().ToList();
                switch (SystemBranchType)
                {
                    case SystemBranchType.JunctionPerfToJunctionPerf:
                    case SystemBranchType.TubingBottomToPerf:
                    case SystemBranchType.EspSeparator:
                        // Nodes that map to null are dropped.
                        foreach (var namedItem in nodes.Select(FlowPathNodeToNamedExtension).Where(namedItem => namedItem != null))
                            result.Add(namedItem);

                        break;
                    default:
                        // Casing branches look up tubing in the borehole's casing string; all
                        // other branches use the flow path's tubing string.
                        var parent = TubingSectionsType == TubingSectionsType.Casing
                            ? flowPath.ParentString.Borehole.CasingWellString
                            : flowPath.TubingWellString;
                        // A node's own parent object is used when present, and the cast requires
                        // it to implement INamedExtension; otherwise the tubing at the node's MD
                        // is used, and a depth with no tubing adds nothing.
                        foreach (var node in nodes)
                            if (node.ParentObject != null)
                                result.Add((INamedExtension)node.ParentObject);
                            else
                            {
                                var t = parent.GetTubingAtDepth(node.MD, true, false);
                                if (t != null)
                                    result.Add(t);
                            }
                        break;
                }
                return result;

            }
        }
        #endregion
        #endregion
    }
}
