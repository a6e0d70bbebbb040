/*
 * Models a branch between two perforation nodes that lie in the casing of a well string, and
 * decides which of the two is the inflow and which is the outflow end. The constructor copies both
 * nodes and runs DetermineDualStringType once, so later calls read a fixed split classification.
 * UpdateFlowDirection uses boundary conditions, packers, valves and tubing flows to set the from
 * and to nodes. It also moves each copied node's MD to its perforation top or bottom. GetFlowPath
 * and EquipmentMapForResults then read those moved depths through GetFlowPathNodes, so they
 * reflect the last direction update.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
	internal class WSJPerformanceBranch : WellStringPerformanceBranch
	{
		/// <summary>
		/// Built as new node objects from the constructor arguments, so the MD changes made by the
		/// flow-direction methods touch only this branch's copies.
		/// </summary>
		private readonly WSJPerforationNode _perfNode1;
		private readonly WSJPerforationNode _perfNode2;

		/// <summary>
		/// Assigned only by DetermineDualStringType during construction. When it is not None, it
		/// changes node ordering, the validity check and the final flow direction.
		/// </summary>
		private DualWithExtraSplitTypes _dualWithExtraSplitType;

		/// <summary>
		/// BothInjection and BothProduction are chosen only when both tubings flow in that same
		/// direction; every other combination yields None.
		/// </summary>
		internal enum DualWithExtraSplitTypes { None = 0, BothInjection = 1, BothProduction = 2 }

		internal WSJPerforationNode PerfNode1
		{
			get { return _perfNode1; }
		}

		private WSJPerforationNode PerfNode2
		{
			get { return _perfNode2; }
		}

		internal DualWithExtraSplitTypes DualWithExtraSplitType
		{
			get { return _dualWithExtraSplitType; }
			set { _dualWithExtraSplitType = value; }
		}

		public WSJPerformanceBranch(FlowPath flowPath, FlowDirectionType flowDirection, WSJPerforationNode node1, WSJPerforationNode node2,
			SystemPerformanceBranchCollection branches)
			: base(flowPath, flowDirection, branches)
		{
			_perfNode1 = new WSJPerforationNode(null, node1.MD, node1.Name, node1.ParentString, node1.PerforationNode, Branches);
			_perfNode2 = new WSJPerforationNode(null, node2.MD, node2.Name, node2.ParentString, node2.PerforationNode, Branches);
			SystemBranchType = SystemBranchType.JunctionPerfToJunctionPerf;
			TubingSectionsType = TubingSectionsType.Casing;

			// Must follow the node assignments, because the classification reads both nodes' MD
			// and perforation names.
			DetermineDualStringType();
		}

		/// <summary>
		/// Starts from None and keeps a non-None type only if every check passes. The parent must
		/// be a Perforation split for short/long same-direction flow in a dual or concentric well.
		/// It must not be a concentric string with the inner tubing shorter. Both tubings must
		/// share a direction, a short/long range must exist and contain both node depths. The
		/// perforation needs at least two ordered split nodes that include both nodes' perforation
		/// names.
		/// </summary>
		private void DetermineDualStringType()
		{
			DualWithExtraSplitType = DualWithExtraSplitTypes.None;
			var pf = PerfNode1.OriginalNode.ParentObject as Perforation;

			if (pf == null)
			{
				return;
			}

			if (!flowPath.WellStringTopBottomHelper.IsDualOrConcentric
				|| !flowPath.WellStringTopBottomHelper.PerforationIsSplitDueToShortLongSameDirection(pf))
			{
				return;
			}

			if (flowPath.WellStringTopBottomHelper.IsConcentricString && flowPath.WellStringTopBottomHelper.InnerIsShorterThanOuter)
			{
				return;
			}

			var mainFlowDirection = flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType;
			var secondFlowDirection = flowPath.WellStringTopBottomHelper.SecondTubing.FlowDirectionType;

			// Opposite tubing directions in either order end as None, here and in the final else
			// branch.
			if (mainFlowDirection == FlowDirectionType.Production && secondFlowDirection == FlowDirectionType.Injection)
			{
				DualWithExtraSplitType = DualWithExtraSplitTypes.None;
				return;
			}

			if (mainFlowDirection == FlowDirectionType.Production && secondFlowDirection == FlowDirectionType.Production)
			{
				DualWithExtraSplitType = DualWithExtraSplitTypes.BothProduction;
			}
			else if (mainFlowDirection == FlowDirectionType.Injection && secondFlowDirection == FlowDirectionType.Injection)
			{
				DualWithExtraSplitType = DualWithExtraSplitTypes.BothInjection;
			}
			else
			{
				DualWithExtraSplitType = DualWithExtraSplitTypes.None;
				return;
			}

			var shortLongPerforationRange = flowPath.WellStringTopBottomHelper.ShortLongRange;

			if (shortLongPerforationRange == null)
			{
				DualWithExtraSplitType = DualWithExtraSplitTypes.None;
				return;
			}

			//Check if perforation nodes are within the short/long perforation range
			if (!shortLongPerforationRange.IsWithin(PerfNode1.MD) || !shortLongPerforationRange.IsWithin(PerfNode2.MD))
			{
				DualWithExtraSplitType = DualWithExtraSplitTypes.None;
				return;
			}

			var allSplitPerforations = pf.GetOrderedSplitPerforationFlowPathNodes().ToList();

			if (allSplitPerforations.Count < 2)
			{
				DualWithExtraSplitType = DualWithExtraSplitTypes.None;
				return;
			}

			// Both nodes' perforation names must be among the split nodes, checked one after the
			// other, or the classification is cleared.
			var atLeastOnePerforationIsProducing = allSplitPerforations.Exists(d => d.PerforationName.Equals(PerfNode1.PerforationNode.PerforationName));

			if (!atLeastOnePerforationIsProducing)
			{
				DualWithExtraSplitType = DualWithExtraSplitTypes.None;
				return;
			}

			var atLeastOnePerforationIsReceiving = allSplitPerforations.Exists(n => n.PerforationName.Equals(PerfNode2.PerforationNode.PerforationName));

			if (!atLeastOnePerforationIsReceiving)
			{
				DualWithExtraSplitType = DualWithExtraSplitTypes.None;
			}
		}

		/// <summary>
		/// Ordered by MD, or by perforation TopPerf when a split type is set; TopPerf does not move
		/// when the flow setters rewrite MD. The sequence is lazy, so each First or Last call sorts
		/// again using the current values.
		/// </summary>
		private IEnumerable<WSJPerforationNode> OrderedPerforationNodes
		{
			get
			{
				var nodes = new WSJPerforationNode[] { PerfNode1, PerfNode2 }.OrderBy(n => n.MD);

				if (DualWithExtraSplitType != DualWithExtraSplitTypes.None)
				{
					nodes = new WSJPerforationNode[] { PerfNode1, PerfNode2 }.OrderBy(n => n.PerforationNode.TopPerf);
				}

				return nodes;
			}
		}

		/// <summary>
		/// Only a pair of split nodes from the same parent perforation can be rejected. With no
		/// split type it is invalid. Otherwise it is invalid only when a flow control valve lies
		/// inside the combined perforation span and no short/long crossover is found.
		/// </summary>
		public override bool IsBranchValid(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
		{
			//Branches without perforation nodes are valid by default
			if (PerfNode1.PerforationNode == null || PerfNode2.PerforationNode == null)
			{
				return base.IsBranchValid(sysPerformanceBranchCollection);
			}

			//Branches where Both Perforation nodes are different Or don't split points are valid by default
			if (!PerfNode1.PerforationNode.IsSplit || !PerfNode2.PerforationNode.IsSplit
				|| PerfNode1.OriginalNode.ParentObject != PerfNode2.OriginalNode.ParentObject)
			{
				return true;
			}

			if (DualWithExtraSplitType == DualWithExtraSplitTypes.None)
			{
				return false;
			}

			//Perf nodes are split in central perforation
			var orderedPerforationNodes = OrderedPerforationNodes;
			// Spans from the upper node's TopPerf to the lower node's BottomPerf; for nodes at
			// 1000–1010 and 1020–1030 the range is 1000 to 1030, so a valve at 1015 counts.
			var perforationRange = new DoubleRange(orderedPerforationNodes.First().PerforationNode.TopPerf, orderedPerforationNodes.Last().PerforationNode.BottomPerf);

			var fccvOrSlidingSleeveInsideRange = sysPerformanceBranchCollection.FlowControlValveNodes.Where(n => perforationRange.IsWithin(n.MD));

			var valid = !fccvOrSlidingSleeveInsideRange.Any();

			if (!valid)
			{
				valid = CheckIfShortLongCrossoverIsPresent(sysPerformanceBranchCollection);
			}

			return valid;
		}

		/// <summary>
		/// Returns true only if all hold: a split type is set and the collection has a short/long
		/// range. Flow must go through both tubings, with or without the casing. A connected
		/// WsjWsa2Branch must end on the short tubing's bottom node, and no packer depth may fall
		/// in the short/long range.
		/// </summary>
		private bool CheckIfShortLongCrossoverIsPresent(SystemPerformanceBranchCollection branches)
		{
			var grandparentBranch = branches;

			if (DualWithExtraSplitType == DualWithExtraSplitTypes.None)
			{
				return false;
			}

			if (grandparentBranch.WellTubingInfo.ShortLongRange == null)
			{
				return false;
			}

			// All other flow statuses, including those where only one tubing flows, rule out the
			// crossover.
			var conditionsOk = grandparentBranch.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings
				|| grandparentBranch.FlowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly;

			if (!conditionsOk)
			{
				return false;
			}

			var connectedBranches = grandparentBranch.GetConnectedBranches(this).ToList();

			var isTopNodeOnGrandparentBranch = connectedBranches.OfType<WsjWsa2Branch>().Any(b => b.TubingBottomJunctionNode.IsShortTubingBottomNode);

			if (!isTopNodeOnGrandparentBranch)
			{
				return false;
			}

			//Check no Packers are between crossover
			var existsPackersInBetweenCrossover = grandparentBranch.Packers.Any(p => grandparentBranch.WellTubingInfo.ShortLongRange.IsWithin(p.Location.Depth));

			if (existsPackersInBetweenCrossover)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The clone is emptied and refilled, so the returned path holds only this branch's two
		/// nodes in the order GetFlowPathNodes gives.
		/// </summary>
		public override FlowPath GetFlowPath(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
		{
			var newPath = flowPath.Clone();

			newPath.Clear();

			var flowPathNodes = GetFlowPathNodes();
			newPath.AddRange(flowPathNodes);

			return newPath;
		}

		public override IEnumerable<INamedExtension> EquipmentMapForResults
		{
			get
			{
				//The casing may contain the flowing nodes of the two tubing so we force to take only the casing sections at the branch nodes
				var casingString = flowPath.CasingString;
				foreach (var node in GetFlowPathNodes())
				{
					// Yields one casing section per branch node at that node's current MD; nodes
					// with no section are skipped and no de-duplication is applied.
					var section = casingString.GetTubingAtDepth(node.MD, true, false);
					if (section != null)
					{
						yield return section;
					}
				}
			}
		}

		/// <summary>
		/// A split type overrides the branch's own FlowDirection; with None the current
		/// FlowDirection is returned unchanged.
		/// </summary>
		private FlowDirectionType GetJunctionToJunctionFlowDirection()
		{
			switch (DualWithExtraSplitType)
			{
				case DualWithExtraSplitTypes.BothInjection:
					return FlowDirectionType.Injection;

				case DualWithExtraSplitTypes.BothProduction:
					return FlowDirectionType.Production;

				case DualWithExtraSplitTypes.None:
				default:
					return FlowDirection;
			}
		}

		/// <summary>
		/// Orders the two nodes by MD using the effective direction and the base FromMd and ToMd.
		/// For production with FromMd 1030 and ToMd 1000 the result is 1030 then 1000. Injection
		/// with the same values gives 1000 then 1030.
		/// </summary>
		private IEnumerable<FlowPathNode> GetFlowPathNodes()
		{
			var nodes = new List<FlowPathNode> { PerfNode1, PerfNode2 };

			if (GetJunctionToJunctionFlowDirection() == FlowDirectionType.Production)
			{
				nodes = FromMd > ToMd ? nodes.OrderByDescending(n => n.MD).ToList() : nodes.OrderBy(n => n.MD).ToList();
			}
			else
			{
				nodes = FromMd > ToMd ? nodes.OrderBy(n => n.MD).ToList() : nodes.OrderByDescending(n => n.MD).ToList();
			}

			return nodes;
		}

		/// <summary>
		/// Always true: UpdateFlowDirection needs the collection's boundary conditions, flow status
		/// and packers to pick a direction.
		/// </summary>
		public override bool FlowDirectionDependsOnOtherBranches
		{
			get { return true; }
		}

		/// <summary>
		/// True only in a dual or concentric well with both nodes' TopPerf inside the range between
		/// the first and second tubing bottoms. Distributed completion nodes also need their
		/// BottomPerf inside it.
		/// </summary>
		private bool DetermineFlowDirectionIfInTheAnnulus()
		{
			if (!WellStringTopBottomHelper.IsDualOrConcentric)
			{
				return false;
			}

			var range = new DoubleRange(flowPath.WellStringTopBottomHelper.BottomFirstTubing, flowPath.WellStringTopBottomHelper.BottomSecondTubing);

			if (flowPath.WellStringTopBottomHelper.IsSingleString)
			{
				range = new DoubleRange(flowPath.WellStringTopBottomHelper.BottomFirstTubing, flowPath.WellStringTopBottomHelper.TopCasing);
			}

			if (!range.IsWithin(PerfNode1.PerforationNode.TopPerf))
			{
				return false;
			}

			if (!range.IsWithin(PerfNode2.PerforationNode.TopPerf))
			{
				return false;
			}

			if (PerfNode1.IsDistributedCompletionNode && !range.IsWithin(PerfNode1.PerforationNode.BottomPerf))
			{
				return false;
			}

			if (PerfNode2.IsDistributedCompletionNode && !range.IsWithin(PerfNode2.PerforationNode.BottomPerf))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true once it has set the from and to nodes; false sends the caller to the
		/// position-based rule. A packer between the two tubing bottoms settles the direction from
		/// the first tubing: when that tubing injects, the pair is set as producing. A matching
		/// concentric short/long case also settles it; otherwise the pair of flowing strings comes
		/// from the wellhead flow status.
		/// </summary>
		private bool DetermineFlowDirectionIfInTheAnnulusOrIfAnyOnTopPackerIsClosed(SystemPerformanceBranchCollection branches)
		{
			if (!DetermineFlowDirectionIfInTheAnnulus())
			{
				return false;
			}

			var orderedPerforationNodes = OrderedPerforationNodes;
			var perfTop = orderedPerforationNodes.First();
			var perfBottom = orderedPerforationNodes.Last();

			var range = new DoubleRange(flowPath.WellStringTopBottomHelper.BottomFirstTubing, flowPath.WellStringTopBottomHelper.BottomSecondTubing);

			var packer = flowPath.CasingString.ActivePackers.Where(p => range.IsWithin(p.Location.Depth));

			if (packer.Any())
			{
				var firstIsInjection = flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType == FlowDirectionType.Injection;
				SetFlowBetweenNodesIntoPackers(firstIsInjection, perfBottom, perfTop);
				return true;
			}

			if (CheckAndSetFlowIfConcentricShortLongAndOpenMainCrossover(branches))
			{
				return true;
			}

			WellString casingFlow;
			WellString outerTubingFlow;

			var flowStatus = branches.FlowStatus;

			switch (flowStatus)
			{
				case WellHead.FlowStatus.None:
				case WellHead.FlowStatus.CasingOnly:
				case WellHead.FlowStatus.MainTubingOnly:
				case WellHead.FlowStatus.SecondaryTubingOnly:
					// Statuses with one or no flowing string give no reference, so the caller
					// decides instead.
					return false;

				case WellHead.FlowStatus.MainAndSecondaryTubingOnly:
				case WellHead.FlowStatus.CasingAndBothTubings:
					outerTubingFlow = flowPath.WellStringTopBottomHelper.FirstTubing;
					casingFlow = flowPath.WellStringTopBottomHelper.SecondTubing;
					break;

				case WellHead.FlowStatus.CasingAndMainTubingOnly:
					outerTubingFlow = flowPath.WellStringTopBottomHelper.FirstTubing;
					casingFlow = flowPath.WellStringTopBottomHelper.Casing;
					break;

				case WellHead.FlowStatus.CasingAndSecondaryTubingOnly:
					outerTubingFlow = flowPath.WellStringTopBottomHelper.SecondTubing;
					casingFlow = flowPath.WellStringTopBottomHelper.Casing;
					break;

				default:
					return false;
			}

			// When the outer tubing and casing flows agree, their shared direction is used;
			// otherwise the casing flow decides. Outer production with casing injection therefore
			// gives injection.
			var flowIsProduction = outerTubingFlow.FlowDirectionType == casingFlow.FlowDirectionType ? outerTubingFlow.FlowDirectionType == FlowDirectionType.Production : casingFlow.FlowDirectionType == FlowDirectionType.Production;

			// Item1 of the helper's result is used as the depth for each end before the
			// adjustments below.
			var topPerforationOfNodeTop = DualFlowBranchHelper.GetFlowDirectionForOpenAnnulus(casingFlow, perfTop.PerforationNode, branches.DataProvider).Item1;
			var bottomPerforationOfNodeBottom = DualFlowBranchHelper.GetFlowDirectionForOpenAnnulus(casingFlow, perfBottom.PerforationNode, branches.DataProvider).Item1;

			if (DualWithExtraSplitType != DualWithExtraSplitTypes.None)
			{
				//U-Tube up & down what matters is the perforation extremes
				topPerforationOfNodeTop = perfTop.PerforationNode.TopPerf;
				bottomPerforationOfNodeBottom = perfBottom.PerforationNode.BottomPerf;
			}
			else if (DataHelper.AlmostEqual(perfBottom.PerforationNode.BottomPerf, WellStringTopBottomHelper.BottomFirstTubing))
			{
				bottomPerforationOfNodeBottom = perfBottom.PerforationNode.BottomPerf;
				//if flow is production the top perf will be on the bottom of the top perforation
				if (flowIsProduction)
				{
					topPerforationOfNodeTop = perfTop.PerforationNode.BottomPerf;
				}
			}
			else //flow start is not on bottom of 1st tubing
			{
				//if flow is production the bottom perf will be on the bottom of the bottom perforation
				if (flowIsProduction)
				{
					bottomPerforationOfNodeBottom = perfBottom.PerforationNode.BottomPerf;
				}
			}

			//we need to change the perf node even if previous flow direction was not production, because it defines perforation entrance
			if (flowIsProduction)
			{
				SetFromNode(perfBottom.Name, bottomPerforationOfNodeBottom);
				SetToNode(perfTop.Name, topPerforationOfNodeTop);
			}
			else
			{
				SetFromNode(perfTop.Name, topPerforationOfNodeTop);
				SetToNode(perfBottom.Name, bottomPerforationOfNodeBottom);
			}

			// Set only after the from and to nodes, so a split type can still override the
			// branch's direction here.
			FlowDirection = GetJunctionToJunctionFlowDirection();

			// Writing the chosen depths back to the copied nodes makes GetFlowPathNodes and
			// EquipmentMapForResults use them.
			perfTop.MD = topPerforationOfNodeTop;
			perfBottom.MD = bottomPerforationOfNodeBottom;

			FlowingNodePositionHelper.UpdateFlowingNodePosition(branches, this, perfTop.Name, topPerforationOfNodeTop);
			FlowingNodePositionHelper.UpdateFlowingNodePosition(branches, this, perfBottom.Name, bottomPerforationOfNodeBottom);

			return true;
		}

		/// <summary>
		/// A node whose MD lies between the two tubing bottoms in a dual or concentric well counts
		/// as InAnnulus whatever its own position. Only pairs where both are in the tail pipe or
		/// both are in the annulus go on; any mixed pair returns with FlowDirection unchanged.
		/// PerfNode1's perforation must have a boundary condition, or a NullReferenceException is
		/// thrown.
		/// </summary>
		public override void UpdateFlowDirection(SystemPerformanceBranchCollection branches)
		{
			var perfNode1Position = PerfNode1.PerforationNode.PositionType;
			var perfNode2Position = PerfNode2.PerforationNode.PositionType;

			if (flowPath.IsDualOrConcentric)
			{
				var typeRange = new DoubleRange(flowPath.WellStringTopBottomHelper.BottomFirstTubing, flowPath.WellStringTopBottomHelper.BottomSecondTubing);
				if (typeRange.IsWithin(PerfNode1.MD))
				{
					perfNode1Position = PerforationFlowPathNode.PerforationPositionType.InAnnulus;
				}

				if (typeRange.IsWithin(PerfNode2.MD))
				{
					perfNode2Position = PerforationFlowPathNode.PerforationPositionType.InAnnulus;
				}
			}

			// For example, one node InAnnulus and the other InTailPipe makes both tests true and
			// the method returns.
			if (perfNode1Position != PerforationFlowPathNode.PerforationPositionType.InTailPipe || perfNode2Position != PerforationFlowPathNode.PerforationPositionType.InTailPipe)
			{
				if (perfNode1Position != PerforationFlowPathNode.PerforationPositionType.InAnnulus || perfNode2Position != PerforationFlowPathNode.PerforationPositionType.InAnnulus)
				{
					return;
				}
			}
			var boundaryCondition = branches.DataProvider.BoundaryConditions.FirstOrDefault(v => PerfNode1.PerforationNode.ParentObject == v.BoundaryNode);

			if (boundaryCondition == null)
			{
				throw new NullReferenceException("Junction branch was not found");
			}

			var isInBothDual = perfNode1Position == PerforationFlowPathNode.PerforationPositionType.InAnnulus && perfNode2Position == PerforationFlowPathNode.PerforationPositionType.InAnnulus;

			var isInBothTails = perfNode1Position == PerforationFlowPathNode.PerforationPositionType.InTailPipe && perfNode2Position == PerforationFlowPathNode.PerforationPositionType.InTailPipe;

			// If in annulus try to determine flow direction by reference to tubing flows.
			FlowDirection = boundaryCondition.FlowDirectionType;
			var production = boundaryCondition.FlowDirectionType == FlowDirectionType.Production;

			if (isInBothDual && DetermineFlowDirectionIfInTheAnnulusOrIfAnyOnTopPackerIsClosed(branches))
			{
				return;
			}

			// Continue with no reference - use perforation position
			// Determine flow direction based on top vs Bottom perf
			var orderedNodes = new[] { PerfNode1, PerfNode2 }.OrderBy(n => n.MD);

			var topNode = orderedNodes.First();
			var bottomNode = orderedNodes.Last();

			// Tail-pipe pairs measure from the first tail pipe's top and total tail-pipe length;
			// other pairs use the first valid casing section's top and total casing length. Only
			// PerfNode1's position picks between them.
			var lastOuterTubingMd = perfNode1Position == PerforationFlowPathNode.PerforationPositionType.InTailPipe ? flowPath.TubingOneString.FirstTailPipe.TopMeasuredDepth : flowPath.CasingString.ValidOrderedSections.First().TopMeasuredDepth;
			var lastOuterTubingTotalLength = perfNode1Position == PerforationFlowPathNode.PerforationPositionType.InTailPipe ? flowPath.TubingOneString.CalcTotalLengthTailPipeString() : flowPath.CasingString.CalcTotalLengthCasingString(false);

			// Production is kept only if something can flow between the outer tubing start and the
			// upper perforation top. For annulus pairs with packers in that range, or tail-pipe
			// pairs, that means a non-virtual valve or sliding sleeve. Otherwise any valve, sleeve
			// or perforation node will do; an empty range also flips to injection.
			if (production)
			{
				var topRange = new DoubleRange(lastOuterTubingMd, topNode.PerforationNode.TopPerf);

				if (topRange.StartEqualsEnd)
				{
					production = false;
				}

				var packers = flowPath.CasingString.ActivePackers.Where(p => topRange.IsWithin(p.Location.Depth));

				FlowPathNodeType[] flowThroughTypes = { FlowPathNodeType.Fcv, FlowPathNodeType.SlidingSleeve };

				// Virtual nodes are excluded here, unlike in PossibleNodesInBetweenArePresent.
				var hasFccv = flowPath.Exists(n => !n.IsVirtualNode && flowThroughTypes.Contains(n.FlowPathNodeType) && topRange.IsWithin(n.MD));

				if ((isInBothDual && packers.Any()) || isInBothTails)
				{
					if (!hasFccv)
					{
						//The fccv will determine the flowing perforation
						production = false;
					}
				}
				else
				{
					var hasNodesInBetween = PossibleNodesInBetweenArePresent(topRange);

					if (!hasNodesInBetween)
					{
						production = false;
					}
				}
			}
			else
			{
				// Injection flips to production when the range from the total length to the lower
				// node's BottomPerf is empty or has no valve, sleeve or perforation node.
				var bottomRange = new DoubleRange(lastOuterTubingTotalLength, bottomNode.PerforationNode.BottomPerf);

				if (bottomRange.StartEqualsEnd)
				{
					production = true;
				}
				else
				{
					var hasNodesInBetween = PossibleNodesInBetweenArePresent(bottomRange);

					if (!hasNodesInBetween)
					{
						production = true;
					}
				}
			}

			// A split type replaces whatever the position rule decided.
			switch (DualWithExtraSplitType)
			{
				case DualWithExtraSplitTypes.BothProduction:
					production = true;
					break;

				case DualWithExtraSplitTypes.BothInjection:
					production = false;
					break;
			}

			SetFlowBetweenNodesIntoPackers(production, bottomNode, topNode);
		}

		/// <summary>
		/// Production runs from the lower node to the upper one with both ends at their TopPerf;
		/// injection runs from the upper node to the lower one at their BottomPerf. With nodes at
		/// 1000–1010 and 1020–1030, production gives 1020 to 1000 and injection gives 1010 to 1030.
		/// </summary>
		private void SetFlowBetweenNodesIntoPackers(bool productionDetermined, WSJPerforationNode bottomNode, WSJPerforationNode topNode)
		{
			if (productionDetermined)
			{
				SetFromNode(bottomNode.Name, bottomNode.PerforationNode.TopPerf);
				SetToNode(topNode.Name, topNode.PerforationNode.TopPerf);
				bottomNode.MD = bottomNode.PerforationNode.TopPerf;
				topNode.MD = topNode.PerforationNode.TopPerf;
			}
			else
			{
				SetFromNode(topNode.Name, topNode.PerforationNode.BottomPerf);
				SetToNode(bottomNode.Name, bottomNode.PerforationNode.BottomPerf);
				bottomNode.MD = bottomNode.PerforationNode.BottomPerf;
				topNode.MD = topNode.PerforationNode.BottomPerf;
			}
		}

		/// <summary>
		/// Counts any path node of the listed types whose MD lies in the range, virtual nodes
		/// included.
		/// </summary>
		private bool PossibleNodesInBetweenArePresent(DoubleRange range)
		{
			FlowPathNodeType[] flowThroughTypes = { FlowPathNodeType.Fcv, FlowPathNodeType.SlidingSleeve, FlowPathNodeType.Perforation };

			var noss = flowPath.Exists(n => flowThroughTypes.Contains(n.FlowPathNodeType) && range.IsWithin(n.MD));

			return noss;
		}

		/// <summary>
		/// Applies only to a concentric string whose inner tubing is shorter, with the casing
		/// either not flowing or injecting. Both perforation extremes must lie between the long and
		/// short tubing bottoms, with at least three perforation nodes above the longer tubing
		/// bottom. Flow is always set from the upper node to the lower one, and FlowDirection is
		/// left as the caller set it.
		/// </summary>
		private bool CheckAndSetFlowIfConcentricShortLongAndOpenMainCrossover(SystemPerformanceBranchCollection branches)
		{
			var orderedPerforationNodes = OrderedPerforationNodes;
			var perfTop = orderedPerforationNodes.First();
			var perfBottom = orderedPerforationNodes.Last();

			if (!WellStringTopBottomHelper.IsConcentricString || !WellStringTopBottomHelper.InnerIsShorterThanOuter)
			{
				return false;
			}

			if (branches.WellHasCasingFlow && WellStringTopBottomHelper.Casing.FlowDirectionType != FlowDirectionType.Injection)
			{
				return false;
			}

			if (!WellStringTopBottomHelper.IsWithinLongAndShort(perfTop.PerforationNode.TopPerf) || !WellStringTopBottomHelper.IsWithinLongAndShort(perfBottom.PerforationNode.BottomPerf))
			{
				return false;
			}

			//there must be at least 3 perforation nodes above the longer tubing
			if (branches.PerforationNodesAboveBottomLongerTubing.Count() < 3)
			{
				return false;
			}

			var topFlow = branches.GetPerforationBoundaryCondition(perfTop.PerforationNode);
			var bottomFlow = branches.GetPerforationBoundaryCondition(perfBottom.PerforationNode);

			var topFlowDirection = topFlow.FlowDirectionType;
			var bottomFlowDirection = bottomFlow.FlowDirectionType;

			// Upper injecting and lower producing spans TopPerf to BottomPerf; both injecting uses
			// both TopPerf. Every other pairing, such as the upper one producing, uses both
			// BottomPerf.
			switch (topFlowDirection)
			{
				case FlowDirectionType.Injection when bottomFlowDirection == FlowDirectionType.Production:
					SetFromNode(perfTop.Name, perfTop.PerforationNode.TopPerf);
					SetToNode(perfBottom.Name, perfBottom.PerforationNode.BottomPerf);
					perfTop.MD = perfTop.PerforationNode.TopPerf;
					perfBottom.MD = perfBottom.PerforationNode.BottomPerf;
					break;

				case FlowDirectionType.Injection when bottomFlowDirection == FlowDirectionType.Injection:
					SetFromNode(perfTop.Name, perfTop.PerforationNode.TopPerf);
					SetToNode(perfBottom.Name, perfBottom.PerforationNode.TopPerf);
					perfTop.MD = perfTop.PerforationNode.TopPerf;
					perfBottom.MD = perfBottom.PerforationNode.TopPerf;
					break;

				default:
					SetFromNode(perfTop.Name, perfTop.PerforationNode.BottomPerf);
					SetToNode(perfBottom.Name, perfBottom.PerforationNode.BottomPerf);
					perfTop.MD = perfTop.PerforationNode.BottomPerf;
					perfBottom.MD = perfBottom.PerforationNode.BottomPerf;
					break;
			}

			return true;
		}
	}
}
