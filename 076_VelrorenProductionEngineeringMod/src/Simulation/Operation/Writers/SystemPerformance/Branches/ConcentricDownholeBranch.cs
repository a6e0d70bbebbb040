/*
 * Models a downhole branch that links a short and a long junction node of a two-tubing well for
 * system performance output. The constructor sets from and to as short then long and orders the
 * nodes long then short, calling ReverseNodes for production. IsBranchValid rejects layouts with
 * blocking equipment or perforations in the gap between the two tubing bottoms.
 * UpdateFlowDirection later resets from, to and direction, and may replace orderedNodes, using
 * tubing, casing and neighbouring branch directions. MetricNodes reads orderedNodes to feed
 * GetFlowPath and EquipmentMapForResults, so both reflect the last direction update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
	internal class ConcentricDownholeBranch : h4wns8qkkpzpjzog9nogjeezha9t
	{
		/// <summary>
		/// The two junction nodes fixed at construction; every direction update restarts from
		/// short-to-long before deciding.
		/// </summary>
		private readonly tjtfz4ceq_2hedte08ku shortNode;
		private readonly tjtfz4ceq_2hedte08ku longNode;
		/// <summary>
		/// Not readonly because UpdateFlowDirection_TopFirstTubingIsShorterThanTopSecondTubing
		/// replaces it with a new two-element list whenever it returns true.
		/// </summary>
		private List<tjtfz4ceq_2hedte08ku> orderedNodes;
		private tjtfz4ceq_2hedte08ku ShortNode { get { return shortNode; } }
		private tjtfz4ceq_2hedte08ku LongNode { get { return longNode; } }
		private IEnumerable<tjtfz4ceq_2hedte08ku> OrderedNodes { get { return orderedNodes; } }

		public ConcentricDownholeBranch(Extension.FlowPathNodes.FlowPath flowPath
			, FlowDirectionType flowDirection
			, tjtfz4ceq_2hedte08ku shortNode
			, tjtfz4ceq_2hedte08ku longNode
			, tsmf3sjr9ythhe6j8pnc2rp3ulalbaz branches
			) : base(flowPath, flowDirection, branches)
		{
			this.shortNode = shortNode;
			this.longNode = longNode;
			SetFromNode(ShortNode.Name, ShortNode.MD);
			SetToNode(LongNode.Name, LongNode.MD);
			// Starts long before short; for production ReverseNodes is called on this order, while
			// from and to were already set short to long above.
			orderedNodes = new List<tjtfz4ceq_2hedte08ku>() { LongNode, ShortNode };
			if (flowDirection == FlowDirectionType.Production)
			{
				ReverseNodes();
			}
		}

		/// <summary>
		/// Collects active equipment of type T on the outer tubing between the inner and outer
		/// tubing bottoms. The out sequence is a lazy query, so Any here and any later enumeration
		/// by the caller each re-run it.
		/// </summary>
		private bool HasEquipmentWithinInnerOuter<T>(tsmf3sjr9ythhe6j8pnc2rp3ulalbaz branches, out IEnumerable<T> equipments) where T : Equipment
		{
			var tubingInfo = branches.WellTubingInfo;
			var range = new DoubleRange(tubingInfo.BottomInnerTubing, tubingInfo.BottomOuterTubing);
			equipments = tubingInfo.OuterTubing.ActiveEquipmentsInRange(range, true).OfType<T>();
			return equipments.Any();
		}

		public override bool IsBranchValid(tsmf3sjr9ythhe6j8pnc2rp3ulalbaz branches)
		{
			return IsBranchValidInternal(branches);
		}

		/// <summary>
		/// Each early return false means the branch is not built for this well; a true inside the
		/// inner-shorter block skips the base check, while other paths end in the base class check.
		/// </summary>
		private bool IsBranchValidInternal(tsmf3sjr9ythhe6j8pnc2rp3ulalbaz wellAttributes)
		{
			// In a network simulation each tubing the wellhead configuration uses must have branch
			// nodes: one tubing for a single string and both for dual or concentric; any other
			// configuration is rejected.
			if (wellAttributes.DataProvider.IsNetworkSimulation)
			{
				if (wellAttributes.WellHead.TubingConfig == TubingConfigType.SingleString)
				{
					if (!wellAttributes.DataProvider.BranchNodes(wellAttributes.WellTubingInfo.FirstTubing).Any())
						return false;
				}
				else if (wellAttributes.WellHead.TubingConfig == TubingConfigType.DualString
					|| wellAttributes.WellHead.TubingConfig == TubingConfigType.ConcentricTubing)
				{
					if (!wellAttributes.DataProvider.BranchNodes(wellAttributes.WellTubingInfo.FirstTubing).Any())
						return false;
					if (!wellAttributes.DataProvider.BranchNodes(wellAttributes.WellTubingInfo.SecondTubing).Any())
						return false;
				}
				else
				{
					return false;
				}
			}
			var tubingInfo = wellAttributes.WellTubingInfo;
			// Without a range between the short and long tubing bottoms there is no gap for this
			// branch to span.
			if (tubingInfo.ShortLongRange == null)
				return false;
			// The inner tubing ends above the outer one, so the branch runs through the outer
			// tubing below the inner bottom. Any plug or flow control valve there, an ESP with a
			// gas separator, or gas lift injection when gas lift valves are in use rejects it. An
			// ESP node strictly inside the range also rejects it.
			if (tubingInfo.IsConcentricString && tubingInfo.InnerIsShorterThanOuter)
			{
				if (HasEquipmentWithinInnerOuter(wellAttributes, out IEnumerable<TubingPlug> tubingPlugs))
					return false;
				if (HasEquipmentWithinInnerOuter(wellAttributes, out IEnumerable<FlowControlValve> fcvs))
					return false;
				if (HasEquipmentWithinInnerOuter(wellAttributes, out IEnumerable<ESP> espEquipments))
				{
					if (espEquipments.Any(p => p.HasGasSeparator))
						return false;
				}
				// Uses the exclusive check, so an ESP node exactly at either end of the short-long
				// range does not reject the branch.
				if (this.flowPath.OfType<EspFlowPathNode>()
					.Any(e => tubingInfo.ShortLongRange.IsWithinExcludingStartEnd(e.MD)))
					return false;
				if (wellAttributes.WellHead.UseGasliftValve && HasEquipmentWithinInnerOuter(wellAttributes, out IEnumerable<GasLiftInjection> glvs))
					return false;
				// With casing flow present the branch is accepted without looking at perforations
				// or packers.
				if (wellAttributes.WellHasCasingFlow)
					return true;
				var casingPerfNodes = wellAttributes.FlowPaths.SelectMany(f => f.OfType<PerforationFlowPathNode>()).ToList();
				if (casingPerfNodes.Count == 0)
					return false;
				List<Packer> packers = wellAttributes.Packers.ToList();
				// Only the first perforation that is not skipped decides the result. An in-gap
				// perforation is skipped when a packer lies between the outer tubing bottom and
				// its bottom perforation, and otherwise accepts. Annulus, tail pipe and
				// below-tail-pipe positions accept, and any other position rejects. If every
				// perforation is skipped, the loop ends and the branch is rejected.
				foreach (var p in casingPerfNodes)
				{
					switch (p.PositionType)
					{
						case PerforationFlowPathNode.PerforationPositionType.InGap:
							{
								bool isDepthLocatedInAnyPackers = false;
								foreach (var packer in packers)
								{
									// Example: an outer tubing bottom at 2000 and a bottom
									// perforation at 2100 give a range of 2000 to 2100. A packer
									// at 2050 falls inside it, so this perforation is skipped.
									var range = new DoubleRange(wellAttributes.WellTubingInfo.BottomOuterTubing, p.BottomPerf);
									if (range.IsWithin(packer.Location.Depth))
										isDepthLocatedInAnyPackers = true;
								}

								if (isDepthLocatedInAnyPackers)
									continue;
								return true;
							}

						case PerforationFlowPathNode.PerforationPositionType.InAnnulus:
						case PerforationFlowPathNode.PerforationPositionType.InTailPipe:
						case PerforationFlowPathNode.PerforationPositionType.BelowTailPipe:
							return true;

						default:
							return false;
					}
				}
				return false;
			}
			// The inner tubing ends below the outer one, so flow control valves or gas lift
			// injection between the two bottoms rule the branch out. The shared perforation checks
			// below still apply.
			if (tubingInfo.IsConcentricString && tubingInfo.InnerIsLongerThanOuter)
			{
				if (wellAttributes.FlowControlValveNodes.Any(f => tubingInfo.IsWithinLongAndShort(f.MD)))
					return false;
				if (wellAttributes.GasLiftInjectionNodes.Any(f => tubingInfo.IsWithinLongAndShort(f.MD)))
					return false;
			}
			var flowPaths = flowPath.WellStringTopBottomHelper.Well.FlowPaths;
			// Gap between the first and second tubing bottoms, taken from the flow path's helper
			// and used by the perforation checks below.
			DoubleRange range_2 = new DoubleRange(flowPath.WellStringTopBottomHelper.BottomFirstTubing, flowPath.WellStringTopBottomHelper.BottomSecondTubing);
			var perfNodes = wellAttributes.PerforationNodes;
			// A point perforation inside the gap rejects the branch. So does a non-split
			// perforation whose interval crosses the second tubing bottom. Distributed completions
			// are rejected only when both their top and bottom lie in the gap.
			if (perfNodes.Any(p => !p.IsDistributedCompletionNode && range_2.IsWithin(p.MD)))
				return false;
			if (perfNodes.Any(n => !n.IsSplit && DataHelper.AlmostLessThan(n.TopPerf, tubingInfo.BottomSecondTubing) && DataHelper.AlmostGreaterThan(n.BottomPerf, tubingInfo.BottomSecondTubing)))
				return false;
			foreach (var pathNode in perfNodes.Where(p => p.IsDistributedCompletionNode))
			{
				if (range_2.IsWithin(pathNode.TopPerf) && range_2.IsWithin(pathNode.BottomPerf))
					return false;
			}
			return base.IsBranchValid(wellAttributes);
		}

		/// <summary>
		/// Starts from flowPath.Clone(), clears it and fills it with MetricNodes. The result
		/// therefore follows the current node order and, for a shorter inner tubing, includes outer
		/// tubing equipment nodes.
		/// </summary>
		public override FlowPath GetFlowPath(tsmf3sjr9ythhe6j8pnc2rp3ulalbaz sysPerformanceBranchCollection)
		{
			var ret = flowPath.Clone();
			ret.Clear();
			var nodes = MetricNodes.ToList();
			ret.AddRange(nodes);
			return ret;
		}

		public override void SortNodesIfRequired(FlowPath path)
		{
			// Concentric strings keep the order MetricNodes produced; only other strings fall back
			// to the base sorting.
			if (path.WellStringTopBottomHelper.IsConcentricString)
			{
				return;
			}
			base.SortNodesIfRequired(path);
		}

		public override bool FlowDirectionDependsOnOtherBranches { get { return true; } }

		public override void UpdateFlowDirection(tsmf3sjr9ythhe6j8pnc2rp3ulalbaz branches)
		{
			if (!FlowDirectionDependsOnOtherBranches)
				return;
			// Each update starts from short-to-long injection, so the decisions below apply to a
			// known state regardless of earlier calls.
			SetFromNode(ShortNode.Name, ShortNode.MD);
			SetToNode(LongNode.Name, LongNode.MD);
			this.FlowDirection = FlowDirectionType.Injection;
			// For concentric strings with both tubing-bottom junction nodes found, the helper sets
			// direction, from, to and node order itself.
			if (UpdateFlowDirection_TopFirstTubingIsShorterThanTopSecondTubing(branches))
			{
				return;
			}
			// When both ends of the path sit on tubing strings, only the second tubing's direction
			// decides.
			if (flowPath[0].ParentString.IsTubingString
				&& flowPath[flowPath.Count - 1].ParentString.IsTubingString)
			{
				if (this.flowPath.TubingTwoString.FlowDirectionType == FlowDirectionType.Production)
				{
					UpdateFlowDirectionToProduction();
				}
				return;
			}
			// Otherwise a neighbour at the short node decides. A connected branch of type
			// x9u6zbaud73hu_e3vi85ekys_3 is preferred, else the first connected branch is used.
			// Production on that side turns this branch to production.
			var connectedBranchesInfo = branches.GetConnectedBranchesInfo(this, ShortNode.Name);
			if (!connectedBranchesInfo.IsInvalid)
			{
				var connectedTubings = connectedBranchesInfo.ConnectedBranches;
				var connectedTubing = connectedTubings.OfType<x9u6zbaud73hu_e3vi85ekys_3>().FirstOrDefault();
				var connectedTubingFlowDirectionType = connectedTubing?.FlowDirection ?? connectedTubings.First().FlowDirection;
				if (connectedTubingFlowDirectionType == FlowDirectionType.Production)
				{
					UpdateFlowDirectionToProduction();
				}
				return;
			}
			// The branch on the long-node side is checked last; only injection there makes this
			// branch produce.
			connectedBranchesInfo = branches.GetConnectedBranchesInfo(this, LongNode.Name);
			if (connectedBranchesInfo.IsInvalid)
				return;
			var otherBranch = connectedBranchesInfo.OtherBranch;
			if (otherBranch.FlowDirection != FlowDirectionType.Injection)
				return;
			UpdateFlowDirectionToProduction();
		}

		/// <summary>
		/// Returns false, leaving the caller's defaults, unless the string is concentric and both
		/// junction nodes are matched among the short and long nodes. Otherwise it sets production
		/// and resolves isSecondaryTubingInjFluid from tubing, casing, flow status and perforation
		/// data. It then orders outer-then-inner when that flag is true, or inner-then-outer when
		/// false; a few cases set the order directly and return early.
		/// </summary>
		private bool UpdateFlowDirection_TopFirstTubingIsShorterThanTopSecondTubing(tsmf3sjr9ythhe6j8pnc2rp3ulalbaz sysPerformanceBranchCollection)
		{
			bool isSecondaryTubingInjFluid = false;
			if (!sysPerformanceBranchCollection.WellTubingInfo.IsConcentricString)
				return false;

			var possibleNodes = new[] { ShortNode, LongNode };
			var innerNode = possibleNodes.FirstOrDefault(n => Branches.IsOuterBottomTubingJunction(n.Name));
			var outerNode = possibleNodes.FirstOrDefault(n => Branches.IsInnerBottomTubingJunction(n.Name));
			if (outerNode == null || innerNode == null)
				return false;

			var tubingInfo = sysPerformanceBranchCollection.WellTubingInfo;

			// Both flags derive only from the casing direction and are always opposite: casing
			// injection sets isOuterTubingProdFluid, while any other casing direction sets
			// isCasingInjFluid.
			bool isOuterTubingProdFluid = tubingInfo.Casing.FlowDirectionType == FlowDirectionType.Injection;
			bool isCasingInjFluid = !isOuterTubingProdFluid;

			// Every path that returns true leaves the branch in production; only from, to and node
			// order differ.
			this.FlowDirection = FlowDirectionType.Production;

			if (tubingInfo.InnerIsLongerThanOuter)
			{
				var innerDirection = tubingInfo.InnerTubing.FlowDirectionType;
				var outerDirection = tubingInfo.OuterTubing.FlowDirectionType;
				var perfNodes = flowPath.OfType<PerforationFlowPathNode>();

				// A direction that is neither production nor injection matches no case, so the
				// flag stays false and the order ends inner then outer.
				switch (innerDirection)
				{
					case FlowDirectionType.Production:
						isSecondaryTubingInjFluid = true;

						// Example: both tubings produce with secondary flow, this path has no
						// perforations and the casing injects. The flag becomes false, so the
						// order ends inner then outer.
						if (outerDirection == FlowDirectionType.Production && sysPerformanceBranchCollection.WellHasSecondaryFlow)
						{
							if (!perfNodes.Any() && isOuterTubingProdFluid)
							{
								isSecondaryTubingInjFluid = false;
							}
							else if (sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.CasingAndSecondaryTubingOnly && perfNodes.Any())
							{
								isSecondaryTubingInjFluid = isCasingInjFluid;
							}
							else if (sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly || isCasingInjFluid)
							{
								SetFromNode(outerNode.Name, outerNode.MD);
								SetToNode(innerNode.Name, innerNode.MD);
								orderedNodes = new List<tjtfz4ceq_2hedte08ku>() { outerNode, innerNode };
								return true;
							}
						}
						else
						{
							// Without secondary flow the casing direction decides. It is
							// overridden to true when casing and both tubings flow, the casing
							// produces, perforations exist and none is reported above the longer
							// tubing bottom.
							isSecondaryTubingInjFluid = !sysPerformanceBranchCollection.WellHasSecondaryFlow && isCasingInjFluid;
							if (!sysPerformanceBranchCollection.PerforationNodesAboveBottomLongerTubing.Any()
								&& sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings
								&& tubingInfo.Casing.FlowDirectionType == FlowDirectionType.Production
								&& sysPerformanceBranchCollection.PerforationNodes.Any())
							{
								isSecondaryTubingInjFluid = true;
							}
						}
						break;

					case FlowDirectionType.Injection:
						if (outerDirection == FlowDirectionType.Injection)
						{
							if (sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.SecondaryTubingOnly)
							{
								SetFromNode(innerNode.Name, innerNode.MD);
								SetToNode(outerNode.Name, outerNode.MD);
								orderedNodes = new List<tjtfz4ceq_2hedte08ku>() { innerNode, outerNode };
								return true;
							}
							else if (sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.CasingAndSecondaryTubingOnly && perfNodes.Any())
							{
								// With casing and secondary tubing flowing, the boundary paired
								// with the first perforation on this path decides the flag.
								var boundaryInvolved = sysPerformanceBranchCollection.DataProvider.GetBoundaryPairFromPerf(perfNodes.First().Perforation);
								isSecondaryTubingInjFluid = boundaryInvolved.FlowDirectionType == FlowDirectionType.Production;
							}
							else if (sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly ||
								isOuterTubingProdFluid)
							{
								SetFromNode(innerNode.Name, innerNode.MD);
								SetToNode(outerNode.Name, outerNode.MD);
								orderedNodes = new List<tjtfz4ceq_2hedte08ku>() { innerNode, outerNode };
								return true;
							}
							else
							{
								isSecondaryTubingInjFluid = true;
								// Example: casing and both tubings are flowing, and every
								// perforation bottom is no deeper than the outer tubing bottom.
								// The flag is false, so the order ends inner then outer.
								if (sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings &&
									sysPerformanceBranchCollection.PerforationNodes.Any() && sysPerformanceBranchCollection.PerforationNodes.All(p => DataHelper.AlmostLessThanOrEqualTo(p.BottomPerf, tubingInfo.BottomOuterTubing)))
								{
									isSecondaryTubingInjFluid = false;
								}
							}
						}
						else
						{
							if (outerDirection == FlowDirectionType.Production)
							{
								isSecondaryTubingInjFluid = true;

								if (!sysPerformanceBranchCollection.PerforationNodesAboveBottomLongerTubing.Any()
									&& sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings
									&& tubingInfo.Casing.FlowDirectionType == FlowDirectionType.Injection)
								{
									isSecondaryTubingInjFluid = false;
								}
							}
						}
						break;
				}
			}
			else
			{
				// The inner tubing is not the longer one. The flag defaults to true, and sec picks
				// which tubing's direction drives the choice below.
				isSecondaryTubingInjFluid = true;

				var sec = tubingInfo.OuterTubing;
				if (sysPerformanceBranchCollection.WellHasSecondaryFlow)
				{
					// If there are tubing plugs between branch out of two tubings (bottom node) to bottom inner tubing (top node), then we need to consider flow from inner tubing
					// to this branch.
					var plugsUpToTheBottomInnerTubing = sec.EquipmentsInRangeNotTailPipeOrderedByDepth<TubingPlug>()
						.Where(t => DataHelper.AlmostLessThanOrEqualTo(t.Location.Depth, tubingInfo.BottomInnerTubing));

					if (plugsUpToTheBottomInnerTubing.Any())
					{
						sec = tubingInfo.InnerTubing;
					}
				}
				else
				{
					// Without secondary flow the inner tubing direction is used.
					sec = tubingInfo.InnerTubing;
				}

				if (sec.FlowDirectionType == FlowDirectionType.Injection)
				{
					bool hasPerfsInScope = flowPath.OfType<PerforationFlowPathNode>().Any();
					if (!hasPerfsInScope
						&& sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings
						&& isOuterTubingProdFluid)
					{
						isSecondaryTubingInjFluid = tubingInfo.InnerTubing.FlowDirectionType == FlowDirectionType.Injection;
					}
					else if (hasPerfsInScope && sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly)
					{
						// The first qualifying branch connected at innerNode decides, using its
						// perforation's boundary direction. It must not be this branch, must be a
						// krcvn4r2mrreal6_uu_kqdp_kdhb686e9671yocsaw, and must have a
						// non-distributed perforation junction node. If none qualifies, the
						// default true stays.
						var conBranches = sysPerformanceBranchCollection.GetConnectedBranches(innerNode.Name);
						foreach (var pathNode in conBranches)
						{
							if (this == pathNode)
								continue;
							var subbranch = pathNode as krcvn4r2mrreal6_uu_kqdp_kdhb686e9671yocsaw;
							if (subbranch == null)
								continue;
							var perfNode = subbranch.FlowingUnitJunctionNode.OriginalNode as PerforationFlowPathNode;
							if (perfNode == null || perfNode.IsDistributedCompletionNode)
								continue;
							var boundary = sysPerformanceBranchCollection.GetPerforationBoundaryCondition(perfNode);
							isSecondaryTubingInjFluid = boundary.FlowDirectionType == FlowDirectionType.Injection;
							break;
						}
					}
				}
				else
				{
					// Any perforation anywhere in the well's flow paths gives false; with none,
					// the inner tubing direction decides.
					var perfNodes = sysPerformanceBranchCollection.FlowPaths.SelectMany(f => f.OfType<PerforationFlowPathNode>());
					if (perfNodes.Any())
					{
						isSecondaryTubingInjFluid = false;
					}
					else
					{
						isSecondaryTubingInjFluid = tubingInfo.InnerTubing.FlowDirectionType == FlowDirectionType.Injection;
					}
				}
			}

			if (isSecondaryTubingInjFluid)
			{
				SetFromNode(outerNode.Name, outerNode.MD);
				SetToNode(innerNode.Name, innerNode.MD);
				orderedNodes = new List<tjtfz4ceq_2hedte08ku>() { outerNode, innerNode };
			}
			else
			{
				SetFromNode(innerNode.Name, innerNode.MD);
				SetToNode(outerNode.Name, outerNode.MD);
				orderedNodes = new List<tjtfz4ceq_2hedte08ku>() { innerNode, outerNode };
			}
			return true;
		}

		private void UpdateFlowDirectionToProduction()
		{
			this.FlowDirection = FlowDirectionType.Production;
			ReverseNodes();
		}

		/// <summary>
		/// Maps each metric node to a result object. An inserted equipment node yields its parent.
		/// Other nodes yield the tubing found at their depth on the casing, or on the outer tubing
		/// when the inner tubing is shorter, and are skipped when none is found. The iterator is
		/// lazy, so it uses the node order current at enumeration.
		/// </summary>
		public override IEnumerable<INamedExtension> EquipmentMapForResults
		{
			get
			{
				var metricNodes = MetricNodes;
				foreach (var metricNode in metricNodes)
				{
					if (metricNode is OtherEquipmentFlowPathNode)
					{
						yield return metricNode.ParentObject;
					}
					else
					{
						var wellString = flowPath.WellStringTopBottomHelper.Casing;
						if (IsConcentricInnerShorter)
						{
							wellString = flowPath.WellStringTopBottomHelper.OuterTubing;
						}
						var md = metricNode.MD;
						var matchedWell = wellString.GetTubingAtDepth(md, true, false);
						if (matchedWell != null)
							yield return matchedWell;
					}
				}
			}
		}

		private bool IsConcentricInnerShorter { get { return WellStringTopBottomHelper.IsConcentricString && WellStringTopBottomHelper.InnerIsShorterThanOuter; } }

		private IEnumerable<FlowPathNode> MetricNodes
		{
			get
			{
				// With fewer than two nodes, a non-concentric or inner-longer string, or no
				// short-long range, the ordered nodes are returned unchanged.
				var nodes = OrderedNodes.ToList();
				if (nodes.Count < 2)
					return nodes;
				if (!IsConcentricInnerShorter)
					return nodes;
				var outerWell = WellStringTopBottomHelper.OuterTubing;
				// Example: ordered nodes at 2100 then 2000 make innerSmaller true, so the merged
				// list is sorted deepest first to keep the branch's direction. Otherwise it is
				// sorted shallowest first.
				var innerSmaller = DataHelper.AlmostLessThanOrEqualTo(nodes.Last().MD, nodes.First().MD);
				var range = WellStringTopBottomHelper.ShortLongRange;
				if (range == null)
					return nodes;

				var results = new List<FlowPathNode>(nodes);
				var equipments = WellStringTopBottomHelper.OuterTubing.ActiveEquipmentsInRange(range, true);
				// Gas lift injection equipment is left out only when the well uses gas lift
				// valves. Every other active equipment in the range is added as an
				// OtherEquipmentFlowPathNode on the outer tubing.
				var allowGlvs = !WellStringTopBottomHelper.Well.UseGasliftValve;
				foreach (var equipment in equipments)
				{
					if (!allowGlvs && equipment is GasLiftInjection)
						continue;
					var node = new OtherEquipmentFlowPathNode(equipment, outerWell, null);
					results.Add(node);
				}
				if (innerSmaller)
				{
					return results.OrderByDescending(n => n.MD);
				}
				else
				{
					return results.OrderBy(n => n.MD);
				}
			}
		}

	}
}
