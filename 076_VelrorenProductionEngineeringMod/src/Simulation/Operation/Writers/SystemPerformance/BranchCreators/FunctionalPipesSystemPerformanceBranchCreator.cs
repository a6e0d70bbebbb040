/*
 * Builds system-performance branches for the part of a flow path at and below a tubing string's
 * tail-pipe top, and adds them to a shared branch collection. The constructor finds the tail-top
 * marker node and wraps it in a generic node, but only when the path reaches deeper than that
 * marker. CreateBranches then fills two sections in turn: junction, equipment and perforation
 * nodes from the tail top down, and equipment and perforation nodes within the tail-pipe range.
 * Each section's node list may be reversed for injection, is passed to BranchBranchCreator, and
 * only non-null branches that pass IsBranchValid are added.
 */
using JetBrains.Annotations;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators
{
    using Branch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
	internal class FunctionalPipesSystemPerformanceBranchCreator
	{
		private readonly FlowPath _path;
		private readonly IBranchCollection _collection;
		private ISysPerformanceDataProvider DataProvider => _dataProvider;
		private TubingSection TailPipe => _tailPipe;
		private GenericPathNode GenericTailTop => _genericTailTop;
		private WellStringTopBottomHelper _topBottomHelper;
		private WellStringTopBottomHelper TopBottomHelper
		{
			get => _topBottomHelper;
			set => _topBottomHelper = value;
		}

		private readonly GenericPathNode _topDeepestJunction;
		private readonly ITubingBottomProvider _tubingBottomProvider;

		private readonly ISysPerformanceDataProvider _dataProvider;
		private readonly TubingSection _tailPipe;
		private readonly GenericPathNode _genericTailTop;

		public FunctionalPipesSystemPerformanceBranchCreator(FlowPath path, IBranchCollection collection, ISysPerformanceDataProvider dataProvider, GenericPathNode deepestJunction, ITubingBottomProvider tubingBottomProvider)
		{
			_dataProvider = dataProvider;

			TopBottomHelper = new WellStringTopBottomHelper(dataProvider.WellHead.DefaultBorehole);
			_path = path;
			_collection = collection;
			_topDeepestJunction = deepestJunction;
			_tubingBottomProvider = tubingBottomProvider;
			_tailPipe = dataProvider.WellHead.DefaultBorehole.TubingWellString.FirstTailPipe;
			// The tail top is the first virtual sliding-sleeve node of type TailTop whose parent
			// string is not casing.
			SlidingSleevePathNode tailTopNode = _path.OfType<SlidingSleevePathNode>().FirstOrDefault(n => n.IsVirtualNode && n.VirtualNodeType == SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop && n.ParentString.TubingSectionsType != TubingSectionsType.Casing);
			// The generic tail top is created only when some path node lies deeper than the
			// marker, using the tolerant comparison; otherwise _genericTailTop stays null and
			// CreateBranches returns false.
			if (tailTopNode != null &&  _path.Exists(n => DataHelper.AlmostGreaterThan(n.MD, tailTopNode.MD)))
			{
				// OriginalNode keeps the link back to the sliding-sleeve marker, whose MD and
				// parent string the generic node copies.
				_genericTailTop = new GenericPathNode(null, tailTopNode.MD, "GENERIC_TT_", tailTopNode.ParentString, collection) { OriginalNode = tailTopNode };
			}
		}

		/// <summary>
		/// Creates the JUNCTION-TUBING_BOTTOM, JUNCTION-TAIL_TOP, TAIL_BOTTOM-TAIL_TOP branches to the collection provided
		/// </summary>
		public bool CreateBranches()
		{
			// Without a first tail pipe or a usable tail-top node, nothing is added and the caller
			// gets false.
			if (_tailPipe == null || _genericTailTop == null)
			{
				return false;
			}
			CreateJunctionToTubingBottomTailTopBranches();
			// This runs after the junction branches have been added, so its IsBranchValid checks
			// see a collection that already holds them.
			CreateTailTopToTailBottomBranches();
			return true;
		}

		/// <summary>
		/// Checks every flow path of the borehole, not just this one, for a perforation whose top
		/// or bottom lies strictly between the tail-top MD and the tubing-bottom MD; with a tail
		/// top of 2000 and a tubing bottom of 2500, a perforation top at 2300 counts, one at 2500
		/// does not.
		/// </summary>
		private bool DoesFlowPathHaveIntermediatePerforation()
		{
			double tubingBottomMD = _tubingBottomProvider.GetTubingAtBottomDepth(_path).Item2;

			DoubleRange range = new DoubleRange(_genericTailTop.MD, tubingBottomMD);

			foreach (FlowPath p in _path.ParentString.Borehole.FlowPaths)
			{
				if (p.OfType<PerforationFlowPathNode>().Any(n => range.IsWithinExcludingStartEnd(n.TopPerf) || range.IsWithinExcludingStartEnd(n.BottomPerf)))
				{
					return true;
				}
			}

			return false;
		}

		[SuppressMessage("ReSharper", "PossibleMultipleEnumeration")]
		private void CreateJunctionToTubingBottomTailTopBranches()
		{
			IEnumerable<FlowPathNode> FlowPathNodesForJunctionToTailTopSection()
			{
				FlowPathNodeType[] acceptableTypes = {
					FlowPathNodeType.Junction,
					FlowPathNodeType.OtherEquipment,
					FlowPathNodeType.OtherEquipment,
					FlowPathNodeType.OtherEquipment,
					FlowPathNodeType.OtherEquipment,
					FlowPathNodeType.Perforation
				};

				// Keeps the path order and includes nodes at the tail-top MD, within the
				// comparison tolerance.
				return _path.Where(n => acceptableTypes.Contains(n.FlowPathNodeType) && DataHelper.AlmostGreaterThanOrEqualTo(n.MD, _genericTailTop.MD));
			}

			// Distinct drops repeated nodes, and ToList is needed so Reverse below can reorder the
			// list in place.
			List<FlowPathNode> flowPathNodesForJunctionToTailTopSection = FlowPathNodesForJunctionToTailTopSection().Distinct().ToList();

			if (flowPathNodesForJunctionToTailTopSection.Count <= 1)
			{
				return; //Not enough nodes to make a branch
			}

			if (DoesFlowPathHaveIntermediatePerforation())
			{
				// When perforations exist between tail top and tubing bottom, a section with no
				// perforation of its own is skipped.
				if (flowPathNodesForJunctionToTailTopSection.All(n => n.FlowPathNodeType != FlowPathNodeType.Perforation))
				{
					return; //wrong branch, will be handled by other pipe string branch
				}
			}

			//branches need to be ordered deepest to shallowest for transient
			bool isInjection = _path.Last().ParentString.FlowDirectionType == FlowDirectionType.Injection;
			if (isInjection)
			{
				flowPathNodesForJunctionToTailTopSection.Reverse();
			}

			bool isTrueInjection = _path.Last().ParentString.FlowDirectionType == FlowDirectionType.Injection;
			var creator = new BranchBranchCreator(_collection, _path, new List<DoubleRange>(), isTrueInjection, _dataProvider, _tubingBottomProvider);
			var branches = creator.CreateBranchesForSection(flowPathNodesForJunctionToTailTopSection, isTrueInjection ? FlowDirectionType.Injection : FlowDirectionType.Production, BranchTypesEnum.TubingJunctionToTailTop);
			
			// Null entries from the creator are skipped before validation.
			foreach (var branch in branches.Where(b => b != null))
			{
				if (branch.IsBranchValid(_collection))
				{
					_collection.Add(branch);
				}
			}
		}

		[SuppressMessage("ReSharper", "PossibleMultipleEnumeration")]
		private void CreateTailTopToTailBottomBranches()
		{
			IEnumerable<FlowPathNode> FlowPathNodesForRoutingTubingToTailBottom()
			{
				FlowPathNodeType[] acceptableTypes = {
					FlowPathNodeType.OtherEquipment,
					FlowPathNodeType.OtherEquipment,
					FlowPathNodeType.OtherEquipment,
					FlowPathNodeType.OtherEquipment,
					FlowPathNodeType.Perforation
				};

				// The upper bound is the value from CalcTotalLengthTailPipeString, compared
				// against node MDs.
				var range = new DoubleRange(_genericTailTop.MD, _genericTailTop.ParentString.CalcTotalLengthTailPipeString());

				return _path.Where(n => acceptableTypes.Contains(n.FlowPathNodeType) && range.IsWithin(n.MD));
			}

			List<FlowPathNode> flowPathNodesForRoutingTubingToTailBottom = FlowPathNodesForRoutingTubingToTailBottom().Distinct().ToList();

			if (flowPathNodesForRoutingTubingToTailBottom.Count <= 1)
			{
				return; //Not enough nodes to make a branch
			}

			//branches need to be ordered deepest to shallowest for transient
			FlowPathNode firstNode = _path.First();
			// When the path starts at a perforation, the reversal follows the boundary condition
			// attached to that perforation's parent object; if no boundary matches, the order is
			// left unchanged.
			if (firstNode is PerforationFlowPathNode perfNode)
			{
				var boundary = DataProvider.BoundaryConditions.FirstOrDefault(b => perfNode.ParentObject == b.BoundaryNode);
				if (boundary?.FlowDirectionType == FlowDirectionType.Injection)
				{
					flowPathNodesForRoutingTubingToTailBottom.Reverse();
				}
			}
			else
			{
				// Otherwise the direction of the last node's parent string decides, as in the
				// junction section.
				if (_path.Last().ParentString.FlowDirectionType == FlowDirectionType.Injection)
				{
					flowPathNodesForRoutingTubingToTailBottom.Reverse();
				}
			}

			bool isTrueInjection = _path.Last().ParentString.FlowDirectionType == FlowDirectionType.Injection;
			var creator = new BranchBranchCreator(_collection, _path, new List<DoubleRange>(), isTrueInjection, _dataProvider, _tubingBottomProvider);
			// The branch type differs from the junction section, but the flow direction passed
			// here is still taken from the last node's parent string, not from the boundary
			// condition used for the ordering.
			List<Branch> branches = creator.CreateBranchesForSection(flowPathNodesForRoutingTubingToTailBottom, isTrueInjection ? FlowDirectionType.Injection : FlowDirectionType.Production, BranchTypesEnum.TailTopToTailBottom).ToList();
			foreach (var branch in branches.Where(b => b != null))
			{
				if (branch.IsBranchValid(_collection))
				{
					_collection.Add(branch);
				}
			}
		}
	}
}
