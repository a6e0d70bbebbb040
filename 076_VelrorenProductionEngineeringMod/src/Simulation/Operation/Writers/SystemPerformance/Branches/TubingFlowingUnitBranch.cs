/*
 * Decides whether a tubing branch between a flowing-unit junction node and a tubing-bottom
 * junction node takes part in the system performance network, which nodes it carries, and which
 * way fluid flows along it. The constructor fixes the active well string once: the flowing unit
 * node's parent string, or the outer tubing in a concentric well where that node lies between the
 * long and short tubing bottoms. BranchNodes builds the ordered node list that both GetFlowPath
 * and EquipmentMapForResults read. UpdateFlowDirection sends each well layout to its own rule, and
 * several rules first update a connected branch and copy its direction. A re-entry flag records
 * when such chains loop back to this branch.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    using System;
    using Velroren.Production.Engineering.CommonInterfaces;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators;

    /// <summary>
    /// TubingFlowingUnitBranch
    /// </summary>
    internal partial class TubingFlowingUnitBranch : FlowingUnitBranch
    {
        /// <inheritdoc/>
        public TubingFlowingUnitBranch(Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.FlowPath flowPath, FlowDirectionType flowDirection, JunctionFlowPathNode flowingUnitJunctionNode, JunctionFlowPathNode tubingBottomJunctionNode, SystemPerformanceBranchCollection branches)
            : base(flowPath, flowDirection, branches)
        {
            this.FlowingUnitJunctionNode = flowingUnitJunctionNode;
            this.TubingBottomJunctionNode = tubingBottomJunctionNode;
            // The sections type comes from the flowing unit node's own parent string, not from the
            // active string, so the later Casing checks follow that node even after the outer
            // tubing is chosen.
            TubingSectionsType = FlowingUnitJunctionNode.ParentString.TubingSectionsType;
            //Default setting just in case the FlowingUnitNode is in the same string being analyzed.
            this.activeString = FlowingUnitJunctionNode.ParentString;
            //Added for concentric cases.
            if (ActiveString.IsCasingString)
            {
                // For casing strings the parent string stays active and GlobalOuterStringIsActive
                // keeps its default false, so OuterStringIsActive is false for the rest of the
                // branch's life.
                return;
            }

            // Without an original node, outside a concentric completion, or when the inner tubing
            // is not shorter, the parent string stays active and the outer-string flag stays
            // false.
            if (FlowingUnitJunctionNode.OriginalNode == null || !WellStringTopBottomHelper.IsConcentricString || !WellStringTopBottomHelper.InnerIsShorterThanOuter)
            {
                return;
            }

            // The guard above already returned unless the inner tubing is shorter, so this flag
            // comes down to whether the flowing unit MD lies between the long and short tubing
            // bottoms.
            this.GlobalOuterStringIsActive = WellStringTopBottomHelper.IsWithinLongAndShort(FlowingUnitJunctionNode.MD) && WellStringTopBottomHelper.InnerIsShorterThanOuter;

            if (this.OuterStringIsActive)
            {
                this.activeString = WellStringTopBottomHelper.OuterTubing;
            }
        }

        #region Definitions
        /// <summary>
        /// Set only in the constructor. GetFlowPath stamps it onto every branch node, and
        /// EquipmentMapForResults uses it to find tubing sections by depth.
        /// </summary>
        private readonly WellString activeString;
        private readonly bool GlobalOuterStringIsActive;

        #region Special Branch-Specific Unknowns
        /// <summary>
        /// When set, UpdateFlowDirection takes its direction from a connected perforation branch
        /// before any other rule is tried.
        /// </summary>
        public bool IsSpecialBranch { get; set; }
        #endregion
        private WellString ActiveString
        {
            get { return activeString; }
        }

        private bool OuterStringIsActive
        {
            get { return GlobalOuterStringIsActive; }
        }

        /// <summary>
        /// Null means not yet computed. After the first read the answer is fixed for this branch,
        /// even if the well's string directions change later.
        /// </summary>
        private bool? Wellhas3Strings;
        private bool WellHasThreeInjectingStrings
        {
            get
            {
                if (Wellhas3Strings.HasValue)
                {
                    return Wellhas3Strings.Value;
                }

                WellHead.FlowStatus flowStatus = WellStringTopBottomHelper.Well.FlowStatusType();
                // This is true only when all three strings inject, the wellhead flows through the
                // casing and both tubings, the inner tubing is longer, and the flowing unit lies
                // between the long and short bottoms.
                this.Wellhas3Strings = (WellStringTopBottomHelper.IsWithinLongAndShort(FlowingUnitJunctionNode.MD) &&
                                        flowStatus == WellHead.FlowStatus.CasingAndBothTubings &&
                                        WellStringTopBottomHelper.Casing.FlowDirectionType == FlowDirectionType.Injection &&
                                        WellStringTopBottomHelper.OuterTubing.FlowDirectionType == FlowDirectionType.Injection &&
                                        WellStringTopBottomHelper.InnerTubing.FlowDirectionType == FlowDirectionType.Injection &&
                                        WellStringTopBottomHelper.InnerIsLongerThanOuter);
                return Wellhas3Strings.Value;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the FlowingUnitJunctionNode
        /// </summary>
        public JunctionFlowPathNode FlowingUnitJunctionNode
        {
            get;
        }

        /// <summary>
        /// Gets the TubingBottomJunctionNode
        /// </summary>
        internal JunctionFlowPathNode TubingBottomJunctionNode
        {
            get;
        }
        #endregion
        #region Public Methods

        /// <inheritdoc/>
        public override bool IsBranchValid(SystemPerformanceBranchCollection branches)
        {
            // -Not a valid branch if the FlowingUnitJunctionNode comes from a higher perforation and the FlowPath has an outermost TubingBottomJunctionNode.
            if (WellStringTopBottomHelper.IsConcentricString
                && this.WellHasThreeInjectingStrings
                && FlowPathCasingsCreator.IsUpstream(this.FlowingUnitJunctionNode.OriginalNode, this.flowPath, branches)
                && this.TubingBottomJunctionNode.IsOuterTubingBottomNode)
            {
                // In a concentric well with three injecting strings, a flowing unit that sits
                // upstream on this path cannot connect to the outer tubing's bottom.
                return false;
            }

            //- Not a valid branch either if the FlowingUnitJunctionNode is above the Casing-Tubing crossover and the TubingBottomJunctionNode is an inner tubing bottom node.
            if (this.OuterStringIsActive)
            {
                // The checks below run only when the flowing unit node's name marks it as the
                // upstream side of its junction.
                bool isCasingUpstream = JunctionNodeNaming.IsUpstreamName(FlowingUnitJunctionNode.Name);

                if (isCasingUpstream)
                {
                    // A missing casing counts as not producing, because the null-conditional
                    // comparison with Production is then false.
                    bool casingProduction = WellStringTopBottomHelper.Casing?.FlowDirectionType == FlowDirectionType.Production;
                    // An inner tubing bottom is refused when a packer lies at or above the flowing
                    // unit. This applies unless the active string is the outer string and the
                    // casing produces.
                    if (this.TubingBottomJunctionNode.IsInnerTubingBottomNode && !(ActiveString.IsOuterString && casingProduction))
                    {
                        if (branches.Packers.Any(IsPackerAboveFlowingUnit))
                        {
                            return false;
                        }
                    }

                    // When the well has both casing flow and secondary flow, the branch is kept
                    // only if the outer tubing and the casing both produce. It must also end at
                    // the last flowing tubing bottom: the outer bottom, or the inner bottom
                    // reached through the outer string.
                    if (branches.WellHasCasingFlow && branches.WellHasSecondaryFlow)
                    {
                        var outerTubingProduction = WellStringTopBottomHelper.OuterTubing?.FlowDirectionType == FlowDirectionType.Production;
                        var lastFlowTubingBottomNode = this.TubingBottomJunctionNode.IsOuterTubingBottomNode ||
                                                       (this.TubingBottomJunctionNode.IsInnerTubingBottomNode && ActiveString.IsOuterString) & casingProduction;
                        if (!lastFlowTubingBottomNode || !outerTubingProduction || !casingProduction)
                        {
                            return false;
                        }
                    }
                }

                // With the outer string active, an inner tubing bottom reached through an inner
                // active string is never valid.
                if (this.TubingBottomJunctionNode.IsInnerTubingBottomNode && ActiveString.IsInnerString)
                {
                    return false;
                }
            }

            // Concentric wells that pass the checks above are always valid. The tail-top rule
            // below applies only to other layouts.
            if (WellStringTopBottomHelper.IsConcentricString)
            {
                return true;
            }

            // A tail-top bottom node is refused only when the path's last node belongs to a casing
            // string. A null last node or a null parent string keeps the branch.
            return !this.TubingBottomJunctionNode.IsTailTopNode ||
                   this.flowPath.LastNode == null ||
                   this.flowPath.LastNode.ParentString == null ||
                   !this.flowPath.LastNode.ParentString.IsCasingString;
        }

        /// <inheritdoc/>
        public override FlowPath GetFlowPath(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // The cloned path is emptied so that it holds only this branch's nodes, in the order
            // BranchNodes returns them.
            FlowPath flowPath = this.flowPath.Clone();
            flowPath.Clear();
            IEnumerable<FlowPathNode> branchNodes = this.BranchNodes;
            List<FlowPathNode> nodes = new List<FlowPathNode>();
            foreach (FlowPathNode node in branchNodes)
            {
                // Every node is reassigned to the active string, so in the outer-tubing case the
                // nodes report the outer tubing rather than their original string.
                node.ParentString = ActiveString;
                nodes.Add(node);
            }

            flowPath.AddRange(nodes);

            return flowPath;
        }

        /// <inheritdoc/>
        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                // A set is used so that several nodes on the same equipment or the same tubing
                // section give one result entry.
                HashSet<INamedExtension> elements = new HashSet<INamedExtension>();
                var nodes = this.BranchNodes;
                var wellString = this.ActiveString;
                foreach (FlowPathNode node in nodes)
                {
                    if (node.ParentObject != null)
                    {
                        elements.Add(node.ParentObject);
                    }
                    else
                    {
                        // Nodes without a parent object, such as the two junction nodes, are
                        // mapped to the active string's tubing section at their MD. Depths with no
                        // section add nothing.
                        var depth = node.MD;
                        TubingSection tubingWithNode = wellString.GetTubingAtDepth(depth, true, false);

                        if (tubingWithNode != null)
                        {
                            elements.Add(tubingWithNode);
                        }
                    }
                }

                return elements;
            }
        }

        private IEnumerable<FlowPathNode> BranchNodes
        {
            get
            {
                // The starting set holds the flow path's perforation, ESP, gas lift valve and flow
                // control valve nodes that FilterBranchNodes keeps for this branch.
                var nodes = this.FilterBranchNodes(flowPath,
                                                   FlowPathNodeType.Perforation,
                                                   FlowPathNodeType.Esp,
                                                   FlowPathNodeType.GasLiftValve,
                                                   FlowPathNodeType.Fcv).ToList();
                if (this.FlowingUnitJunctionNode.ParentString.TubingSectionsType == TubingSectionsType.Casing)
                {
                    // Delete the perforations because we are in a Single string
                    // This is necessary because the FlowingUnitNode can have its MD lower than
                    // one perforation because it pops up from the bottom of a casing.
                    nodes.Clear();
                }

                // Both junction ends are added as new node objects built with this branch's
                // collection, so they are never the instances held in the original path.
                nodes.Add(new JunctionFlowPathNode(this.FlowingUnitJunctionNode, Branches));
                nodes.Add(new JunctionFlowPathNode(this.TubingBottomJunctionNode, Branches));

                // When the Flow is from TubingBottomJunctionNode to FlowingUnitJunctionNode or vice versa,
                // It is possible that there are equipment between the segment FlowingUnitJunctionNode and
                // TubingBottomJunction nodes. We need to include those nodes into a flowing branch.

                if (DataHelper.AlmostLessThan(this.FlowingUnitJunctionNode.MD, this.TubingBottomJunctionNode.MD) && this.FlowingUnitJunctionNode.OriginalNode != null)
                {
                    // An ESP is added only when the flowing unit is shallower than the tubing
                    // bottom and its original node belongs to equipment. The ESP is looked up at
                    // the bottom of that equipment's string.
                    Equipment equipment = this.FlowingUnitJunctionNode.OriginalNode.ParentObject as Equipment;

                    if (equipment != null)
                    {
                        var espNode = this.GetEspAtTubingBottom(equipment.WellString);
                        if (espNode != null)
                        {
                            nodes.Add(espNode);
                        }
                    }
                }

                // Injection with FromMd ≤ ToMd sorts by ascending MD, and production with FromMd ≤
                // ToMd sorts by descending MD. The opposite FromMd/ToMd order flips each case. For
                // example, injection from 1000 to 1500 lists 1000 before 1500, while production
                // from 1000 to 1500 lists 1500 first.
                nodes = this.FlowDirection == FlowDirectionType.Injection
                            ? this.FromMd <= this.ToMd
                              ? nodes.OrderBy(n => n.MD).ToList()
                              : nodes.OrderByDescending(n => n.MD).ToList()
                            : this.FromMd <= this.ToMd
                              ? nodes.OrderByDescending(n => n.MD).ToList()
                              : nodes.OrderBy(n => n.MD).ToList();

                // The sorted nodes go through CloneNodes before they are returned, and callers
                // work on that result.
                return this.CloneNodes(nodes);
            }
        }
        /// <inheritdoc/>
        public override bool FlowDirectionDependsOnOtherBranches
        {
            // Always true here, so the early return in UpdateFlowDirection matters only for a
            // derived class that overrides this.
            get { return true; }
        }

        protected virtual bool CanGetDirectionFromGlv(SystemPerformanceBranchCollection branches)
        {
            // With this base result the gas-lift-valve rule never fires. A derived class can
            // override it to force flow from the tubing bottom.
            return false;
        }
        /// <inheritdoc/>
        public override void UpdateFlowDirection(SystemPerformanceBranchCollection branches)
        {
            // Re-entry happens when a connected branch, while updating, calls back into this
            // branch. The flag is set and this call returns, and each caller checks the flag after
            // updating its neighbour.
            if (this.IsUpdatingFlowDirection)
            {
                this.HasCircularDependencyOnOtherBranches = true;
                return;
            }

            // The scope returned by UpdatingFlowDirection is disposed on every exit, including
            // each early return below.
            using (UpdatingFlowDirection)
            {
                if (FlowDirectionDependsOnOtherBranches == false)
                {
                    return;
                }

                // Rules are tried in this order: special branch, gas-lift valve, concentric
                // layout, then the kind of tubing-bottom node.
                if (IsSpecialBranch)
                {
                    UpdateSpecialBranchFlowDirection(branches);
                    return;
                }

                if (CanGetDirectionFromGlv(branches))
                {
                    SetFlowFromTubingBottom();
                    return;
                }

                if (branches.WellTubingInfo.IsConcentricString)
                {
                    UpdateConcentricFlowDirection(branches);
                    return;
                }

                // Outside concentric wells only tail-bottom, short-tubing-bottom and tail-top
                // nodes set a direction. Any other bottom node leaves the From and To nodes as
                // they were.
                if (this.TubingBottomJunctionNode.IsTailBottomNode || this.TubingBottomJunctionNode.IsShortTubingBottomNode)
                {
                    if (this.TubingSectionsType == TubingSectionsType.Casing)
                    {
                        UpdateSingleSectionFlowDirection(branches);
                    }
                    else
                    {
                        UpdateMultipleSectionFlowDirection(branches);
                    }
                }
                else if (this.TubingBottomJunctionNode.IsTailTopNode)
                {
                    UpdateTailTopFlowDirection(branches);
                }
            }
        }

        private void SetFlowFromTubingBottom()
        {
            // Makes the tubing bottom the start and the flowing unit the end. Elsewhere in this
            // class this ordering goes with injection.
            this.SetFromNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
            this.SetToNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
        }

        private void SetFlowFromFlowingUnit()
        {
            // Makes the flowing unit the start and the tubing bottom the end. Elsewhere in this
            // class this ordering goes with production.
            this.SetFromNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
            this.SetToNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
        }

        #endregion

        private void UpdateConcentricFlowDirection(SystemPerformanceBranchCollection branches)
        {
            // When the flowing unit's original node does not belong to equipment, the direction is
            // left unchanged.
            Equipment equipment = FlowingUnitJunctionNode.OriginalNode.ParentObject as Equipment;
            if (equipment == null)
            {
                return;
            }

            // Tail-bottom nodes follow the same single- or multiple-section rules as in
            // non-concentric wells.
            if (this.TubingBottomJunctionNode.IsTailBottomNode)
            {
                if (this.TubingSectionsType == TubingSectionsType.Casing)
                {
                    UpdateSingleSectionFlowDirection(branches);
                }
                else
                {
                    UpdateMultipleSectionFlowDirection(branches);
                }
            }
            else
            {
                // The equipment's own string, not the active string, is what the single-string
                // rule compares against.
                WellString wellString = equipment.WellString;

                if (this.TubingBottomJunctionNode.IsTailTopNode)
                {
                    UpdateTailTopFlowDirection(branches);
                }
                else if (this.TubingBottomJunctionNode.IsTailBottomNode)
                {
                    UpdateSingleSectionFlowDirection(branches);
                }
                else
                {
                    IWellTubingInfo wellTubingInfo = branches.WellTubingInfo;

                    if (this.TubingSectionsType == TubingSectionsType.Casing)
                    {
                        // One part Single: The direction depends on Casing
                        UpdateSingleStringFlowDirection(branches, wellTubingInfo, wellString);
                        return;
                    }

                    // In a multi-section string, the direction is set only when the outer string
                    // is active. Otherwise it is left unchanged.
                    if (!this.GlobalOuterStringIsActive)
                    {
                        return;
                    }

                    if (this.ActiveString.IsOuterString)
                    {
                        WellString secondaryTubeWellString = this.ActiveString;
                        // if the inner string bottom is higher than the flowing unit node and the flowing unit node comes from a perforation is above
                        // the outer string bottom then the string to check the flow direction from is the parent string of the flowing unit node otherwise check
                        // from the opposite string to decide whether the first node should be the FlowingUnitNode or the TubingBottomJunctionNode.

                        if (wellTubingInfo.InnerIsShorterThanOuter &&
                            TubingBottomJunctionNode.IsInnerTubingBottomNode &&
                            DataHelper.AlmostGreaterThanOrEqualTo(TubingBottomJunctionNode.MD, wellTubingInfo.BottomInnerTubing))
                        {
                            secondaryTubeWellString = branches.WellHasSecondaryFlow ? wellTubingInfo.OuterTubing : wellTubingInfo.InnerTubing;
                        }
                        else if (branches.WellHasCasingFlow &&
                                 wellTubingInfo.InnerIsShorterThanOuter &&
                                 TubingBottomJunctionNode.IsOuterTubingBottomNode &&
                                 DataHelper.AlmostLessThan(FlowingUnitJunctionNode.MD, wellTubingInfo.BottomOuterTubing))
                        {
                            secondaryTubeWellString = branches.WellHasSecondaryFlow ? wellTubingInfo.OuterTubing : wellTubingInfo.InnerTubing;
                        }

                        // That string's flow direction, together with node depths, picks which
                        // junction comes first.
                        SetDirectionFromString(branches, secondaryTubeWellString);
                    }
                }
            }
        }

        private void UpdateSingleStringFlowDirection(SystemPerformanceBranchCollection branches, IWellTubingInfo wellTubingInfo, WellString equipmentString)
        {
            IWellTubingInfo tubingInfo = wellTubingInfo;

            // When the inner tubing is longer, the rule depends on which tubing bottom this is.
            // Otherwise only main-tubing-only wells get a direction, and only below the inner
            // bottom.
            if (tubingInfo.InnerIsLongerThanOuter)
            {
                // A flowing unit above the outer tubing bottom leaves the direction unchanged.
                if (DataHelper.AlmostLessThan(this.FlowingUnitJunctionNode.MD, tubingInfo.BottomOuterTubing))
                {
                    return;
                }

                // In a casing-type section the casing's direction is read. Otherwise the
                // equipment's string is read, and with secondary flow a casing is replaced by the
                // outer tubing.
                WellString wellString = this.TubingSectionsType == TubingSectionsType.Casing ? tubingInfo.Casing : equipmentString;

                if (branches.WellHasSecondaryFlow && wellString.IsCasingString)
                {
                    wellString = tubingInfo.OuterTubing;
                }

                if (this.TubingBottomJunctionNode.IsOuterTubingBottomNode)
                {
                    // Injection starts from the flowing unit and switches to the tubing bottom
                    // when every perforation ends at or above the outer tubing bottom. The
                    // emptiness check matters because All returns true for an empty list.
                    if (wellString.FlowDirectionType == FlowDirectionType.Injection || this.WellHasThreeInjectingStrings)
                    {
                        // For injection wells, from outer tubing shoe to outer tubing bottom
                        this.SetFlowFromFlowingUnit();
                        if (branches.PerforationNodes.Any() && branches.PerforationNodes.All(p => DataHelper.AlmostLessThanOrEqualTo(p.BottomPerf, tubingInfo.BottomOuterTubing)))
                        {
                            this.SetFlowFromTubingBottom();
                        }

                        // Only wells flowing through the main and secondary tubing alone can
                        // switch once more, to start from the tubing bottom when the outer tubing
                        // injects.
                        if (branches.FlowStatus != WellHead.FlowStatus.MainAndSecondaryTubingOnly)
                        {
                            return;
                        }

                        if (tubingInfo.OuterTubing.FlowDirectionType == FlowDirectionType.Injection)
                        {
                            this.SetFlowFromTubingBottom();
                            return;
                        }
                    }
                    else
                    {
                        // For production wells, from outer tubing shoe to casing shoe
                        if (equipmentString.IsOuterString)
                        {
                            // For production, an equipment string that is the outer string flows
                            // from the tubing bottom, and any other string flows from the flowing
                            // unit.
                            this.SetFlowFromTubingBottom();
                        }
                        else
                        {
                            this.SetFlowFromFlowingUnit();
                        }

                        // When only the casing and main tubing flow and both inject, flow starts
                        // from the flowing unit. This overrides the choice above.
                        if (branches.FlowStatus == WellHead.FlowStatus.CasingAndMainTubingOnly
                            && tubingInfo.Casing.FlowDirectionType == tubingInfo.InnerTubing.FlowDirectionType
                            && tubingInfo.InnerTubing.FlowDirectionType == FlowDirectionType.Injection)
                        {
                            this.SetFlowFromFlowingUnit();
                            return;
                        }
                    }
                }
                else
                {
                    // For the inner tubing shoe
                    var perfNodeBelowBottom = branches.PerforationNodesBelowBottomLongerTubing.FirstOrDefault();
                    bool flowIntoPerfBelowOuterTubingBottom = false;
                    if (perfNodeBelowBottom != null)
                    {
                        BoundaryPair boundaryNodeBelow = branches.DataProvider.Operation.BoundaryConditions
                            .FirstOrDefault(b => perfNodeBelowBottom.ParentObject == b.BoundaryNode);
                        if (boundaryNodeBelow == null)
                        {
                            throw new NullReferenceException(JetBrains.Annotations.StringResolver.Resolve("Bo›¦ae«­¯¡'£''¦¨ˆ¬°—\u0082‘\u0082†", 51834));
                        }

                        flowIntoPerfBelowOuterTubingBottom = boundaryNodeBelow.FlowDirectionType == FlowDirectionType.Injection;
                    }
                    else
                    {
                        // Without such a perforation, a producing string or perforations that all
                        // end at or above the outer tubing bottom send flow from the flowing unit.
                        flowIntoPerfBelowOuterTubingBottom = wellString.FlowDirectionType == FlowDirectionType.Production;
                        if (branches.PerforationNodes.Any() && branches.PerforationNodes.All(p => DataHelper.AlmostLessThanOrEqualTo(p.BottomPerf, tubingInfo.BottomOuterTubing)))
                        {
                            flowIntoPerfBelowOuterTubingBottom = true;
                        }
                    }

                    // Flow direction from Perforation node below outer tubing boundary
                    if (flowIntoPerfBelowOuterTubingBottom == true)
                    {
                        this.SetFlowFromFlowingUnit();
                    }
                    else
                    {
                        this.SetFlowFromTubingBottom();
                    }

                    return;
                }
            }
            else
            {
                // With the inner tubing not longer, a flowing unit above the inner bottom, or any
                // flow status other than main tubing only, leaves the direction unchanged.
                if (DataHelper.AlmostLessThan(this.FlowingUnitJunctionNode.MD, tubingInfo.BottomInnerTubing))
                {
                    return;
                }

                if (branches.FlowStatus != WellHead.FlowStatus.MainTubingOnly)
                {
                    return;
                }

                // Here, the flow direction is the same because of (MondC20675).
                if (tubingInfo.InnerTubing.FlowDirectionType == FlowDirectionType.Injection)
                {
                    // Injection in the inner tubing starts the flow at the tubing bottom, and
                    // production starts it at the flowing unit.
                    this.SetFlowFromTubingBottom();
                }
                else
                {
                    this.SetFlowFromFlowingUnit();
                }
            }
        }

        private void SetDirectionFromString(SystemPerformanceBranchCollection branches, WellString wellString)
        {
            // With the tubing bottom at MD 2000 and the flowing unit at 1500, an injecting string
            // gives From 1500 and To 2000. A producing string gives From 2000 and To 1500.
            IEnumerable<JunctionFlowPathNode> nodes = (new JunctionFlowPathNode[] { this.TubingBottomJunctionNode, this.FlowingUnitJunctionNode }).OrderBy(n => n.MD);

            bool isProductionProfile = wellString.FlowDirectionType == FlowDirectionType.Production;
            if (isProductionProfile)
            {
                nodes = nodes.OrderByDescending(n => n.MD);
            }

            // Without casing flow, an inner-string path ending at an outer tubing bottom of a
            // shorter inner tubing takes the order opposite to the one above.
            if (!branches.WellHasCasingFlow &&
                WellStringTopBottomHelper.InnerIsShorterThanOuter &&
                this.TubingBottomJunctionNode.IsOuterTubingBottomNode &&
                this.flowPath.ParentString.IsInnerString)
            {
                nodes = nodes.Reverse();
            }

            JunctionFlowPathNode fromNode = nodes.First();
            JunctionFlowPathNode lastNode = nodes.Last();
            this.SetFromNode(fromNode.Name, fromNode.MD);
            this.SetToNode(lastNode.Name, lastNode.MD);
        }
        private void UpdateSingleSectionFlowDirection(SystemPerformanceBranchCollection branches)
        {
            // Only the first connected tubing branch outside casing sections is used. With none,
            // the direction is left unchanged.
            IEnumerable<TubingFlowingUnitBranch> connectedBranches = branches.GetConnectedBranches(this).OfType<TubingFlowingUnitBranch>().Where(b => b.TubingSectionsType != TubingSectionsType.Casing);
            if (!connectedBranches.Any())
            {
                return;
            }

            TubingFlowingUnitBranch branch = connectedBranches.First();

            // That branch is updated first. If doing so re-entered this branch, the direction is
            // left as it was.
            branch.UpdateFlowDirection(branches);
            if (this.HasCircularDependencyOnOtherBranches)
            {
                return;
            }

            // Any direction other than Injection is treated as Production.
            this.FlowDirection = branch.FlowDirection == FlowDirectionType.Injection
                                    ? FlowDirectionType.Injection
                                    : FlowDirectionType.Production;

            if (this.FlowDirection == FlowDirectionType.Injection)
            {
                this.SetFromNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                this.SetToNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
            }
            else
            {
                this.SetFromNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                this.SetToNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
            }
        }

        private void UpdateMultipleSectionFlowDirection(SystemPerformanceBranchCollection branches)
        {
            List<TubingFlowingUnitBranch> connectedBranches = branches.GetConnectedBranches(this).OfType<TubingFlowingUnitBranch>().Where(b => b.TubingSectionsType != TubingSectionsType.Casing).ToList();

            if (!connectedBranches.Any())
            {
                // With no connected tubing branch, the direction comes from a perforation or
                // perforation junction branch sharing the tubing bottom node.
                Type[] acceptableTypes = { typeof(PerforationBranch), typeof(PerforationJunctionBranch) };

                IntraBranchesCommonNodeInfo connectedInfo = branches.GetConnectedBranchesInfo(this, this.TubingBottomJunctionNode.Name, b => acceptableTypes.Contains(b.GetType()));

                if (connectedInfo.IsInvalid)
                {
                    return;
                }

                var branch = connectedInfo.OtherBranch;

                branch.UpdateFlowDirection(branches);
                if (this.HasCircularDependencyOnOtherBranches)
                {
                    return;
                }

                // A perforation branch that does not start at the tubing bottom makes this branch
                // injecting. A perforation branch that starts at the tubing bottom makes it
                // producing.
                this.FlowDirection = branch.FromLabel != this.TubingBottomJunctionNode.Name ? FlowDirectionType.Injection : FlowDirectionType.Production;
                if (this.FlowDirection == FlowDirectionType.Injection)
                {
                    this.SetFromNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                    this.SetToNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                }
                else
                {
                    this.SetFromNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                    this.SetToNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                }
            }
            else
            {
                // The first connected tubing branch is updated, then its direction is copied
                // unchanged.
                TubingFlowingUnitBranch dualSegBranch = connectedBranches.First();
                dualSegBranch.UpdateFlowDirection(branches);
                if (this.HasCircularDependencyOnOtherBranches)
                {
                    return;
                }

                this.FlowDirection = dualSegBranch.FlowDirection;
                if (this.FlowDirection == FlowDirectionType.Injection)
                {
                    this.SetFromNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                    this.SetToNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                }
                else
                {
                    this.SetFromNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                    this.SetToNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                }
            }
        }

        private void UpdateTailTopFlowDirection(SystemPerformanceBranchCollection branches)
        {
            // (Mon-9248) Based on the work done for 9195 (Concentric TIF),
            // the FlowDirection of this branch is equal to the FlowDirection of the Branch below it.
            if (this.flowPath.IsDualOrConcentric && this.flowPath.WellStringTopBottomHelper.TailPipeRange != null && this.flowPath.WellStringTopBottomHelper.TailPipeRange.IsWithin(this.FlowingUnitJunctionNode.MD))
            {
                // Inside the tail pipe range of a dual or concentric path, a downstream-named
                // flowing unit node means injection. Any other name means production.
                this.FlowDirection = JunctionNodeNaming.IsDownstreamName(this.FlowingUnitJunctionNode.Name) ? FlowDirectionType.Injection : FlowDirectionType.Production;

                if (this.FlowDirection == FlowDirectionType.Injection)
                {
                    this.SetFromNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                    this.SetToNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                }
                else
                {
                    this.SetFromNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                    this.SetToNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                }
            }
            else
            {
                // Outside that range, the direction is copied from the branch sharing the tubing
                // bottom node without updating it first, so it reflects that branch's current
                // state.
                IntraBranchesCommonNodeInfo connectedInfo = branches.GetConnectedBranchesInfo(this, this.TubingBottomJunctionNode.Name, null);
                if (connectedInfo.IsInvalid)
                {
                    return;
                }

                var branch = connectedInfo.OtherBranch;
                this.FlowDirection = branch.FlowDirection;

                if (this.FlowDirection == FlowDirectionType.Injection)
                {
                    this.SetFromNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                    this.SetToNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                }
                else
                {
                    this.SetFromNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                    this.SetToNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                }
            }
        }

        private void UpdateSpecialBranchFlowDirection(SystemPerformanceBranchCollection branches)
        {
            // Only plain perforation branches at the tubing bottom count. The first one whose top
            // perforation is shallower than the tubing bottom decides the direction, and if none
            // is, nothing changes.
            IntraBranchesCommonNodeInfo connectedInfo = branches.GetConnectedBranchesInfo(this, this.TubingBottomJunctionNode.Name, b => b.GetType() == typeof(PerforationBranch));
            if (connectedInfo.IsInvalid)
            {
                return;
            }

            foreach (PerforationBranch perforationBranch in connectedInfo.ConnectedBranches.OfType<PerforationBranch>())
            {
                if (DataHelper.AlmostLessThan(perforationBranch.PerforationNode.TopPerf, this.TubingBottomJunctionNode.MD))
                {
                    perforationBranch.UpdateFlowDirection(branches);
                    this.FlowDirection = perforationBranch.FlowDirection == FlowDirectionType.Injection ? FlowDirectionType.Injection : FlowDirectionType.Production;

                    // The endpoints follow the perforation branch's start label rather than the
                    // copied direction: starting at the tubing bottom means flow runs from the
                    // tubing bottom.
                    if (perforationBranch.FromLabel == this.TubingBottomJunctionNode.Name)
                    {
                        this.SetFromNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                        this.SetToNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                    }
                    else
                    {
                        this.SetFromNode(this.FlowingUnitJunctionNode.Name, this.FlowingUnitJunctionNode.MD);
                        this.SetToNode(this.TubingBottomJunctionNode.Name, this.TubingBottomJunctionNode.MD);
                    }

                    break;
                }
            }
        }
        /// <summary>
        /// True when the packer's depth is at or above the flowing unit's MD, within the DataHelper
        /// tolerance.
        /// </summary>
        private bool IsPackerAboveFlowingUnit(Packer e) => DataHelper.AlmostLessThanOrEqualTo(e.Location.Depth, this.FlowingUnitJunctionNode.MD);
    }
}
