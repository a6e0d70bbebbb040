/*
 * Corrects the orientation and flow type of a branch after it has been connected at three nodes,
 * given the two nodes at its ends. FixBranchDirection dispatches on the branch type.
 * Perforation-to-perforation branches are checked by the flow types of both nodes. Tail-pipe
 * branches take their direction from the boundary condition of the shallowest perforation at or
 * below the tail-pipe top. All other branches go to the production or injection rule only when
 * both nodes share that flow type. The stored flow path supplies perforation nodes and the data
 * provider supplies boundary pairs.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers
{
    using Branch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
    using System;
    using System.Linq;
    using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;

    /// <summary>
    /// This helper is used to update the direction of the nodes and branch when connectiing at 3 nodes for reverse well 
    /// (production or injection well with reverse injection).
    /// </summary>
    internal class ConxnAt3NodesHelper
    {
        private readonly FlowPath flowPath;

        private readonly ISysPerformanceDataProvider dataProvider;

        public FlowPath FlowPath
        {
            get
            {
                return this.flowPath;
            }
        }

        private ISysPerformanceDataProvider DataProvider
        {
            get
            {
                return this.dataProvider;
            }
        }

        public ConxnAt3NodesHelper(WellHead well, FlowPath flowPath, ISysPerformanceDataProvider dataProvider)
        {
            this.flowPath = flowPath;
            this.dataProvider = dataProvider;
        }

        /// <summary>
        /// The caller, not this method, deals with a null pair.
        /// </summary>
        private BoundaryPair GetPerforationBoundaryCondition(Perforation perf)
        {
            return this.DataProvider.GetBoundaryPairFromPerf(perf);
        }

        /// <summary>
        /// Check direction of the 3-node conxn branch after connexion.
        /// </summary>
        /// <param name="branch">The branch.</param>
        /// <param name="firstNode">The first node.</param>
        /// <param name="secondNode">The second node.</param>
        public void FixBranchDirection(Branch branch, IFlowPathNode firstNode, IFlowPathNode secondNode)
        {
            // Changes the branch only through FlowDirection and ReverseNodes.
            double tailPipeTopDepth;

            switch (branch.SystemBranchType)
            {
                case WellBoreBranchType.JunctionPerfToJunctionPerf:

                    // Case of the branch connected at the seconde non-source perf
                    CheckBranchDirection(branch, firstNode, secondNode);
                    break;

                // tailPipeTopDepth is the shallower end of a tail-pipe-to-tail-pipe branch but the
                // deeper end of a tubing-bottom-to-tail-pipe branch. For example, a branch
                // spanning 2000 to 2100 gives 2000 in the first case and 2100 in the second.
                case WellBoreBranchType.TailPipeToTailPipe:
                case WellBoreBranchType.TubingBottomToTailPipe:
                    // Define the depth of the tailpipe following branch type
                    tailPipeTopDepth = branch.SystemBranchType == WellBoreBranchType.TailPipeToTailPipe
                                           ? Math.Min(branch.FromMd, branch.ToMd)
                                           : Math.Max(branch.FromMd, branch.ToMd);

                    // Get the perforations located below the tailpipe.Attention, it needs to be under or next to the tailpipe and not slide in the tubing
                    var perforationNodes = FlowPath.Where(
                            n =>
                            n.FlowPathNodeType == FlowPathNodeType.Perforation && n.ParentObject != null
                            &&
                            DataHelper.AlmostGreaterThanOrEqualTo(n.MD, tailPipeTopDepth)).OrderBy(n => n.MD);

                    // If none, don't look for new boundary
                    if (!perforationNodes.Any())
                    {
                        // Only perforation nodes with a parent object at or below that depth
                        // count, ordered shallowest first; with none, the branch keeps its
                        // direction and flow type.
                        return;
                    }

                    // If some are found, update the flow direction
                    var boundaryPair = GetPerforationBoundaryCondition(perforationNodes.First().ParentObject as Perforation);
                    // Only the shallowest matching perforation's boundary pair is used, and a
                    // missing pair throws.
                    if (boundaryPair == null)
                    {
                        throw new ArgumentException(Language.PerforationGotNoBoundary);
                    }

                    branch.FlowDirection = boundaryPair.FlowDirectionType;
                    // An injection branch is kept only if FromMd is shallower than ToMd, and a
                    // production branch only if FromMd is deeper; otherwise ReverseNodes is
                    // called. Equal depths count as wrong for both. For example, injection from
                    // 2300 to 2100 is reversed, as is production from 2100 to 2300.
                    if (boundaryPair.FlowDirectionType == FlowDirectionType.Injection)
                    {
                        if (DataHelper.AlmostGreaterThanOrEqualTo(branch.FromMd, branch.ToMd))
                        {
                            branch.ReverseNodes();
                        }
                    }
                    else
                    {
                        if (DataHelper.AlmostLessThanOrEqualTo(branch.FromMd, branch.ToMd))
                        {
                            branch.ReverseNodes();
                        }
                    }

                    break;
                default:
                    // Only production-production and injection-injection pairs are updated; mixed
                    // pairs and other flow types leave the branch unchanged.
                    switch (firstNode.FlowDirectionType)
                    {
                        case FlowDirectionType.Production:
                            if (secondNode.FlowDirectionType == FlowDirectionType.Production)
                            {
                                UpdateProductionBranchDirectionInReverseInjection(branch, firstNode, secondNode);
                            }

                            break;

                        case FlowDirectionType.Injection:
                            if (secondNode.FlowDirectionType == FlowDirectionType.Injection)
                            {
                                UpdateInjectionBranchDirectionInReverseInjection(branch, firstNode, secondNode);
                            }

                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Checks the branch direction.
        /// </summary>
        /// <param name="branch">The flow branch.</param>
        /// <param name="firstNode">The first node.</param>
        /// <param name="secondNode">The second node.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// </exception>
        private static void CheckBranchDirection(Branch branch, IFlowPathNode firstNode, IFlowPathNode secondNode)
        {
            // A production-to-injection pair is kept and injection-to-production is always
            // reversed. Two production nodes are reversed when the first is shallower, for example
            // 2100 and 2200; two injection nodes are reversed when the first is deeper. Any other
            // flow type on either node throws ArgumentOutOfRangeException.
            switch (firstNode.FlowDirectionType)
            {
                case FlowDirectionType.Production:
                    switch (secondNode.FlowDirectionType)
                    {
                        case FlowDirectionType.Injection:
                            //// Orientation is coherent
                            break;

                        case FlowDirectionType.Production:
                            if (DataHelper.AlmostLessThan(firstNode.MD, secondNode.MD))
                            {
                                branch.ReverseNodes();
                            }

                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;

                case FlowDirectionType.Injection:
                    switch (secondNode.FlowDirectionType)
                    {
                        case FlowDirectionType.Production:
                            // The direction need to be reversed
                            branch.ReverseNodes();
                            return;

                        case FlowDirectionType.Injection:
                            // Orientation is incoherent, the directionof the flow between the 2 nodes need to be defined
                            if (DataHelper.AlmostGreaterThan(firstNode.MD, secondNode.MD))
                            {
                                branch.ReverseNodes();
                            }

                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Updates the injection branch direction.
        /// </summary>
        /// <param name="sysPerformanceBranch">The branch.</param>
        /// <param name="firstNode">The first node.</param>
        /// <param name="secondNode">The second node.</param>
        private static void UpdateInjectionBranchDirectionInReverseInjection(Branch sysPerformanceBranch, IFlowPathNode firstNode, IFlowPathNode secondNode)
        {
            // The branch is first marked as injection, and its orientation is then settled by
            // which ends are source nodes. When the first node is a source, the method returns
            // after that block through the source check further down.
            sysPerformanceBranch.FlowDirection = FlowDirectionType.Injection;

            //// If the branch is connected AT the source perfs
            if (firstNode.IsSource)
            {
                // Source to plain node: the branch is reversed and stays injection, unless after
                // reversal ToMd is shallower than FromMd, in which case it becomes production.
                if (!secondNode.IsSource && !secondNode.IsTubingBottomNode)
                {
                    //// Direction is From TBG to PERF
                    sysPerformanceBranch.ReverseNodes();
                    sysPerformanceBranch.FlowDirection = FlowDirectionType.Injection;

                    if (DataHelper.AlmostLessThan(sysPerformanceBranch.ToMd, sysPerformanceBranch.FromMd))
                    {
                        sysPerformanceBranch.FlowDirection = FlowDirectionType.Production;
                    }
                }
                else if (!secondNode.IsSource && secondNode.IsTubingBottomNode)
                {
                    // Source to tubing bottom: the branch is always reversed when the two nodes
                    // belong to different strings; on the same string it is reversed only when
                    // FromMd is deeper than ToMd.
                    if (secondNode.ParentString.Id != firstNode.ParentString.Id)
                    {
                        sysPerformanceBranch.ReverseNodes();
                    }
                    else
                    {
                        if (DataHelper.AlmostGreaterThan(sysPerformanceBranch.FromMd, sysPerformanceBranch.ToMd))
                        {
                            sysPerformanceBranch.ReverseNodes();
                        }
                    }
                }
                else if (secondNode.IsSource && DataHelper.AlmostLessThan(sysPerformanceBranch.ToMd, sysPerformanceBranch.FromMd))
                {
                    // Two source nodes: the branch is reversed when ToMd is shallower than FromMd.
                    sysPerformanceBranch.ReverseNodes();
                }
            }
            else if (secondNode.IsSource && firstNode.IsTubingBottomNode)
            {
                // A tubing-bottom first node feeding a source keeps its orientation.
                return;
            }

            // Any remaining pair that touches a source is left as it was set above.
            if (firstNode.IsSource || secondNode.IsSource)
            {
                return;
            }

            // Neither end is a source: the branch is reversed when FromMd is deeper than ToMd, for
            // example from 2300 to 2100.
            if (DataHelper.AlmostGreaterThan(sysPerformanceBranch.FromMd, sysPerformanceBranch.ToMd))
            {
                sysPerformanceBranch.ReverseNodes();
            }
        }

        /// <summary>
        /// Updates the production branch direction.
        /// </summary>
        /// <param name="sysPerformanceBranch">The branch.</param>
        /// <param name="firstNode">The first node.</param>
        /// <param name="secondNode">The second node.</param>
        private static void UpdateProductionBranchDirectionInReverseInjection(Branch sysPerformanceBranch, IFlowPathNode firstNode, IFlowPathNode secondNode)
        {
            // Mirrors the injection rule for production, testing the second node for a source
            // first. Every path through the source checks ends in a return, so only pairs with no
            // source reach the final depth test.
            sysPerformanceBranch.FlowDirection = FlowDirectionType.Production;

            //// If the branch is connected AT the source perfs
            if (secondNode.IsSource)
            {
                // Plain node to source: the branch is reversed, then switched to injection if
                // after reversal FromMd is no deeper than ToMd.
                if (!firstNode.IsSource && !secondNode.IsTubingBottomNode)
                {
                    //// Direction is From PERF to TBG
                    sysPerformanceBranch.ReverseNodes();
                    if (DataHelper.AlmostLessThanOrEqualTo(sysPerformanceBranch.FromMd, sysPerformanceBranch.ToMd))
                    {
                        sysPerformanceBranch.FlowDirection = FlowDirectionType.Injection;
                    }
                }
                else if (!firstNode.IsSource && secondNode.IsTubingBottomNode)
                {
                    // Different parent strings always reverse; on the same string the branch
                    // reverses only when FromMd is deeper.
                    if (secondNode.ParentString.Id != firstNode.ParentString.Id)
                    {
                        sysPerformanceBranch.ReverseNodes();
                    }
                    else
                    {
                        if (DataHelper.AlmostGreaterThan(sysPerformanceBranch.FromMd, sysPerformanceBranch.ToMd))
                        {
                            sysPerformanceBranch.ReverseNodes();
                        }
                    }
                }
                else if (firstNode.IsSource)
                {
                    // Two source nodes: the branch is reversed when FromMd is no deeper than ToMd.
                    if (DataHelper.AlmostLessThanOrEqualTo(sysPerformanceBranch.FromMd, sysPerformanceBranch.ToMd))
                    {
                        sysPerformanceBranch.ReverseNodes();
                    }
                }

                return;
            }
            else if (firstNode.IsSource && secondNode.IsTubingBottomNode)
            {
                // A source first node paired with a tubing bottom keeps its orientation.
                return;
            }

            if (firstNode.IsSource)
            {
                return;
            }

            //// Casing or TBG
            if (DataHelper.AlmostLessThanOrEqualTo(sysPerformanceBranch.FromMd, sysPerformanceBranch.ToMd))
            {
                // Casing or tubing branch with no source end: reversed when FromMd is no deeper
                // than ToMd, for example 2100 to 2300; equal depths also reverse.
                sysPerformanceBranch.ReverseNodes();
            }
        }
    }
}
