/*
 * Models one perforation as a branch of the system-performance network writer. It writes the fluid
 * and temperature layer text, the inlet line and a fluid source boundary for the perforation, and
 * lists the equipment and junction names used for results. GetFlowPath builds a flow path that
 * holds only perforation nodes between FromMd and ToMd. For distributed completions it then picks
 * IsFlowUp through a chain of checks: an explicit IsFlowUp value, split-perforation rules
 * (sleeves, valves, casing top), packer and FCV rules, and finally a depth comparison with the
 * next node. TuneFlowPathNodeFlowFlag may then flip that flag, but only if SetFlowingNodePosition
 * was called first with a depth equal to the perforation's top or bottom.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    /// <summary>
    /// The branch type is fixed to Perforation and the tubing sections type to Casing. Many checks
    /// read the FlowStatus of the SysPerformanceBranchCollection and whether the flow path is
    /// dual-string.
    /// </summary>
    internal sealed class PerforationBranch : Branch
    {
        #region members

        /// <summary>
        /// Supplies the perforation name, top and bottom perforation depths, split index and
        /// distributed-completion flag used throughout. The constructor does not null-check it, yet
        /// most members dereference it.
        /// </summary>
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode _perforationNode;
        /// <summary>
        /// Depth given by SetFlowingNodePosition. While it is null, TuneFlowPathNodeFlowFlag leaves
        /// the direction as GetFlowPathWithinPerforationRange set it.
        /// </summary>
        private double? _flowingNodePosition;
        private readonly Perforation _perforation;
        /// <summary>
        /// Externally set direction. When it has a value and IsInvolvedBySleeve is false,
        /// GetFlowPathWithinPerforationRange uses it directly and skips the depth-based rules.
        /// </summary>
        private bool? _isFlowUp;
        
        #endregion

        #region constructors

        public PerforationBranch(Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.FlowPath flowPath, Perforation perforation, FlowDirectionType flowDirection, BoundaryPair bc, Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode perforationNode, SysPerformanceBranchCollection branches)
            : base(flowPath, BranchType.Perforation, branches)
        {
            // The perforation is the only required argument; the node, boundary pair and direction
            // are stored as given.
            _perforation = perforation ?? throw new ArgumentNullException(nameof(perforation));

            _perforationNode = perforationNode;
            FlowDirection = flowDirection;
            BoundaryPair = bc;
            AddEquipment(Perforation);
            TubingSectionsType = TubingSectionsType.Casing;

            // Runs later against the caller's StringBuilder. The fluid starts as the perforation's
            // fluid and the temperature as the boundary pair's temperature, falling back to the
            // reservoir temperature when that is NaN. A linked zone then overrides the fluid if it
            // has one and the temperature if it is a number.
            GetLayerLineMethod = delegate (StringBuilder sb)
            {
                Model m = BoundaryPair.Operation.Model;
                Fluid f = Perforation.GetAssociatedFluid(m);
                double t = BoundaryPair != null && !double.IsNaN(BoundaryPair.Temperature) ? BoundaryPair.Temperature : Perforation.ReservoirTemperature;

                Zone z = BoundaryPairHelper.GetLinkedZone(BoundaryPair);
                if (z != null)
                {
                    Fluid linkedFluid = z.GetAssociatedFluid(m);
                    f = linkedFluid != null ? z.GetAssociatedFluid(m) : f;
                    t = DataHelper.IsNotNaN(z.Temperature) ? z.Temperature : t;
                }

                // Nothing is appended when no fluid was found or no temperature is known, so the
                // layer line is silently omitted.
                if (f == null || DataHelper.IsNaN(t))
                    return;

                // A temperature line supplied by the operation for this perforation takes
                // precedence. Otherwise one is built from the TEMPERATURE tag, the equals sign,
                // the formatted value and the line end.
                string tempLine = BoundaryPair.Operation.GetTemperatureLine(Perforation);
                if (String.IsNullOrEmpty(tempLine))
                {
                    string t1 = EngineHelper.Format(EngineConstants.TEMPERATURE, DataConvertConstants.Temperature, t);
                    tempLine = KeywordTags.TEMPERATURE + KeywordConverter.KeywordConstants.Equal + t1 + KeywordConverter.KeywordConstants.LineEnd;
                }

                // Phase-ratio naming is requested by the operation flag, by the perforation's
                // fluid overrides or by a fluid-property sensitivity on a system performance
                // operation. The model must still allow override ratios; otherwise the plain fluid
                // name is used.
                bool hasRatioFlag = m.AllowOverrideRatios();
                bool usePhaseRatio = BoundaryPair.Operation.UsePhaseRatio || Perforation.UseFluidOverrides;
                SystemPerformanceOperation op = BoundaryPair.Operation as SystemPerformanceOperation;
                if (op != null)
                {
                    usePhaseRatio = usePhaseRatio || op.HasSensitivityOnFluidProperty(Perforation);
                }
                if (!hasRatioFlag)
                    usePhaseRatio = false;
                string fluidName = usePhaseRatio ? GetUseFluidName(f) : f.Name;
                string mainSeparator = KeywordConverter.KeywordConstants.MainCodeSeparator;
                string quote = KeywordConverter.KeywordConstants.Quote;
                // Layout: fluid group tag, two main separators, NAME equal to the quoted fluid
                // name and a line end, then the temperature line, then NAME equal to the quoted
                // perforation node name and a line end.
                string fluid0Line = KeywordTags.FLUID_GROUP + mainSeparator + mainSeparator + KeywordTags.NAME + KeywordConverter.KeywordConstants.Equal + quote + fluidName + quote + KeywordConverter.KeywordConstants.LineEnd +
                                    tempLine + KeywordTags.NAME + KeywordConverter.KeywordConstants.Equal + quote + _perforationNode.PerforationName + quote + KeywordConverter.KeywordConstants.LineEnd;
                sb.AppendLine(fluid0Line);
            };
        }

        #endregion

        /// <summary>
        /// True only for a split perforation that has more than one split node, on a path of at
        /// least two nodes. One end of the path must be a tubing-type node in a tubing string at
        /// the casing top MD. The other end must be a perforation node with the same name. Example:
        /// first node is tubing at MD 1000, casing top is 1000, and the last node is a perforation
        /// node named like perforationNode, so the result is true.
        /// </summary>
        public static bool IsSplitPerforationToCasingTop(FlowPath flowPath, Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode perforationNode)
        {
            if (perforationNode == null || !perforationNode.IsSplit)
            {
                return false;
            }

            // A single-node path has no distinct first and last node to pair.
            if (flowPath.Count <= 1)
            {
                return false;
            }

            // One ordered split node means the perforation is not actually divided, so there is
            // nothing to join to the casing top.
            int count = perforationNode.Perforation.GetOrderedSplitPerforationFlowPathNodes().Count();
            if (count == 1)
            {
                return false;
            }
            Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.FlowPathNode first = flowPath.First();
            Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.FlowPathNode lastNode = flowPath.Last();
            // The casing top is the top MD of the first valid ordered casing section. AlmostEqual
            // tolerates floating-point drift in the end-node depths.
            double casingTop = flowPath.CasingString.ValidOrderedSections.First().TopMeasuredDepth;

            var firstIsPerf = (first.FlowPathNodeType == Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.FlowPathNodeType.Tubing && first.ParentString.TubingSectionsType == TubingSectionsType.Tubing) && DataHelper.AlmostEqual(first.MD, casingTop);
            bool firstHasTopNodePerf = first is Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode firstPerfNode && firstPerfNode.PerforationName == perforationNode.PerforationName;

            var lastIsPerf = (lastNode.FlowPathNodeType == Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.FlowPathNodeType.Tubing && lastNode.ParentString.TubingSectionsType == TubingSectionsType.Tubing) && DataHelper.AlmostEqual(lastNode.MD, casingTop);
            bool lastHasLastNodePerf = lastNode is Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode lastPerfNode && lastPerfNode.PerforationName == perforationNode.PerforationName;

            return (firstIsPerf && lastHasLastNodePerf) || (firstHasTopNodePerf && lastIsPerf);
        }

        public Perforation Perforation
        {
            get { return _perforation; }
        }

        /// <summary>
        /// Reads the node directly, so it requires a non-null perforation node.
        /// </summary>
        public bool IsSplit => _perforationNode.IsSplit;

        public Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode PerforationNode => _perforationNode;

        public bool? IsFlowUp { get => _isFlowUp; set => _isFlowUp = value; }

        /// <summary>
        /// Yields a single fluid source boundary, named by the collection from the perforation name
        /// plus the well name, using this branch's boundary pair and direction.
        /// </summary>
        public override IEnumerable<SystemPerformance.BoundaryLine.BoundaryLine> BoundaryLines()
        {
            var branchName = Branches.GetNamePlusWellName(_perforationNode.PerforationName);
            yield return new FluidSourceBoundary(branchName, this.BoundaryPair, FlowDirection);
        }

        /// <summary>
        /// Distributed completion nodes map only their equipment. Other branches add the virtual
        /// junction after the equipment when producing and before it otherwise.
        /// </summary>
        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                if (_perforationNode.IsDistributedCompletionNode)
                {
                    return EquipmentList;
                }

                if (FlowDirection == FlowDirectionType.Production)
                {
                    return EquipmentList.Concat(JunctionNames);
                }

                return JunctionNames.Concat(EquipmentList);
            }
        }

        public override bool IsDistributedPerfBranch
        {
            get => _perforationNode != null && _perforationNode.IsDistributedCompletionNode;
        }

        public override IEnumerable<INamedExtension> JunctionNames
        {
            // Exactly one virtual junction, named by the branch's From label without the well
            // label.
            get { yield return new VirtualJunction(FromLabelWithoutWellLabel); }
        }

        public override FlowPath GetFlowPath(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // Direction selection must run first, because the tuning step returns early when
            // IsFlowUp has no value.
            FlowPath fp = GetFlowPathWithinPerforationRange(sysPerformanceBranchCollection);
            TuneFlowPathNodeFlowFlag(fp);
            return fp;
        }

        private FlowPath GetFlowPathWithinPerforationRange(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // Starts from a clone emptied of nodes. It then adds only the valid perforation nodes
            // whose MD lies within the FromMd to ToMd range.
            var fpWithRangeOnly = flowPath.Clone();
            fpWithRangeOnly.Clear();
            var range = new DoubleRange(FromMd, ToMd);
            fpWithRangeOnly.AddRange(flowPath.ValidNodes.OfType<Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode>().Where(f => range.IsWithin(f.MD)));
            // For a non-distributed completion the path is returned with IsFlowUp left as the
            // clone holds it.
            if (!Perforation.IsDistributedCompletion())
            {
                return fpWithRangeOnly;
            }
            var splitVariableLength = _perforationNode.TopPerf;

            // Default direction: up when the parent string produces. Each later step may overwrite
            // it.
            fpWithRangeOnly.IsFlowUp = flowPath.ParentString.FlowDirectionType == FlowDirectionType.Production;

            var bottomNodeBranches = GetConnectedBranches(sysPerformanceBranchCollection);
            // Without connected bottom-node branches, there is no opposite depth to compare
            // against, so the default stands.
            if (!bottomNodeBranches.Any())
            {
                return fpWithRangeOnly;
            }

            WellHead.FlowStatus flowStatus = sysPerformanceBranchCollection.FlowStatus;
            var isInvolvedBySleeve = IsInvolvedBySleeve();
            // An explicit IsFlowUp wins unless the perforation is involved by a sleeve, in which
            // case the split rules below decide instead.
            if (IsFlowUp.HasValue && !isInvolvedBySleeve)
            {
                fpWithRangeOnly.IsFlowUp = IsFlowUp.Value;
                return fpWithRangeOnly;
            }

            // Depth of the node opposite OtherName on the first connected branch. A null result
            // stops here with the default direction.
            var otherDepth = GetOtherDepth(bottomNodeBranches.FirstOrDefault());
            if (!otherDepth.HasValue)
            {
                return fpWithRangeOnly;
            }

            if (TryToSetFlowForSplitPerforation(fpWithRangeOnly, bottomNodeBranches, flowStatus, isInvolvedBySleeve, otherDepth.Value))
            {
                return fpWithRangeOnly;
            }

            // Fallback for a node found before the last position: flow is up when the next node is
            // shallower than the bottom perforation. Example: next node MD 2500 and bottom
            // perforation 2600 give true. If the next node's string injects and the perforation is
            // not in the tail pipe, the result flips to false.
            var thePerforationIndex = flowPath.GetNodePosition(_perforationNode);
            if (thePerforationIndex >= 0 && thePerforationIndex < flowPath.Count - 1)
            {
                var nextNode = GetTheNextNode(thePerforationIndex, flowStatus);
                var theOtherPerfNode = nextNode as Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode;
                // When the packer and FCV rule applies, it has already set IsFlowUp and its result
                // is returned unchanged.
                if (SetFlowDirectionAroundPackerAndFcv(sysPerformanceBranchCollection, fpWithRangeOnly, _perforationNode, theOtherPerfNode))
                {
                    return fpWithRangeOnly;
                }

                var nextFlowDirection = nextNode.ParentString.FlowDirectionType;

                fpWithRangeOnly.IsFlowUp = DataHelper.AlmostLessThan(nextNode.MD, _perforationNode.BottomPerf);
                if (_perforationNode.PositionType != Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode.PerforationPositionType.InTailPipe &&
                    nextFlowDirection == FlowDirectionType.Injection)
                {
                    fpWithRangeOnly.IsFlowUp = !fpWithRangeOnly.IsFlowUp;
                }

                return fpWithRangeOnly;
            }
            else if (DataHelper.AlmostLessThan(otherDepth.Value, splitVariableLength))
            {
                // Reached when the node is last in the path or not found. An opposite depth
                // shallower than the top perforation means flow is up exactly when this branch
                // produces.
                fpWithRangeOnly.IsFlowUp = FlowDirection == FlowDirectionType.Production;
            }
            else
            {
                // Otherwise the last node's string decides. A casing string is up when it
                // produces; any other string is up when it does not produce.
                if (flowPath[flowPath.Count - 1].ParentString.TubingSectionsType == TubingSectionsType.Casing)
                {
                    fpWithRangeOnly.IsFlowUp = flowPath[flowPath.Count - 1].ParentString.FlowDirectionType == FlowDirectionType.Production;
                }
                else
                {
                    fpWithRangeOnly.IsFlowUp = flowPath[flowPath.Count - 1].ParentString.FlowDirectionType != FlowDirectionType.Production;
                }
            }

            return fpWithRangeOnly;
        }

        public override IEnumerable<Fluid> Fluids
        {
            // Yields at most one fluid. An inactive boundary pair yields none. The linked zone's
            // fluid is preferred, and the perforation's own fluid is the fallback.
            get
            {
                if (!BoundaryPair.IsActive)
                    yield break;

                Model m = Perforation.WellString.Model;
                if (BoundaryPair != null)
                {
                    if (BoundaryPairHelper.GetLinkedZone(BoundaryPair) != null &&
                        BoundaryPairHelper.GetLinkedZone(BoundaryPair).GetAssociatedFluid(m) != null)
                    {
                        yield return BoundaryPairHelper.GetLinkedZone(BoundaryPair).GetAssociatedFluid(m);
                        yield break;
                    }
                }

                if (Perforation.GetAssociatedFluid(m) != null)
                {
                    yield return Perforation.GetAssociatedFluid(m);
                }
            }
        }

        protected override bool CanWriteFluidLines
        {
            // Fluid lines need the boundary pair, so a branch without one writes none.
            get { return BoundaryPair != null; }
        }

        /// <summary>
        /// The inlet line, built from temperature, pressure and perforation name, is written only
        /// for production. Fluid lines are appended in both directions.
        /// </summary>
        public override string InletLine()
        {
            StringBuilder sb = new StringBuilder();

            if (FlowDirection == FlowDirectionType.Production)
            {
                string inletLine = InletWriter.GetLine(GetTemperatureValue(), GetPressureValue(), _perforationNode.PerforationName);
                sb.AppendLine(inletLine);
            }

            sb.AppendLine(GetFluidLines(Perforation));

            return sb.ToString();
        }

        /// <summary>
        /// A TEMPERATURE keyword value set on the operation for this perforation wins. A boxed
        /// double is returned as a double; any other object is returned as it is. Otherwise the
        /// linked zone's temperature is used, or the boundary pair's when no zone is linked.
        /// </summary>
        private object GetTemperatureValue()
        {
            var globalTemperatureValue = BoundaryPair.Operation.GetKeywordValue(
                Perforation,
                KeywordTags.TEMPERATURE);
            if (globalTemperatureValue != null)
            {
                if (globalTemperatureValue is double)
                    return Convert.ToDouble(globalTemperatureValue);
                else
                    return globalTemperatureValue;
            }
            else
            {
                Zone z = BoundaryPairHelper.GetLinkedZone(BoundaryPair);
                return z == null ? BoundaryPair.Temperature : z.Temperature;
            }
        }

        /// <summary>
        /// Same lookup order as GetTemperatureValue but for pressure: a keyword value on the
        /// operation first, then the linked zone's pressure, then the boundary pair's.
        /// </summary>
        private object GetPressureValue()
        {
            var globalTemperatureValue = BoundaryPair.Operation.GetKeywordValue(
                Perforation,
                NetTopTags.GLOBAL.egau(2883));
            if (globalTemperatureValue != null)
            {
                if (globalTemperatureValue is double)
                    return Convert.ToDouble(globalTemperatureValue);
                else
                    return globalTemperatureValue;
            }
            else
            {
                Zone z = BoundaryPairHelper.GetLinkedZone(BoundaryPair);
                return z == null ? BoundaryPair.Pressure : z.Pressure;
            }
        }

        private string OtherName
        {
            get
            {
                // The label at the other end of the branch. If the From label is the perforation
                // name, the To label is returned; otherwise the From label.
                return FromLabelWithoutWellLabel == _perforationNode.PerforationName ? ToLabelWithoutWellLabel : FromLabelWithoutWellLabel;
            }
        }

        /// <summary>
        /// Acts only when both nodes exist and the well head reports exactly one possible direction
        /// for the perforation. It returns true once it has set IsFlowUp.
        /// </summary>
        private bool SetFlowDirectionAroundPackerAndFcv(SysPerformanceBranchCollection sysPerformanceBranchCollection, FlowPath theFlowPathWithinPerforationRange, Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode perforationNode, Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode theOtherPerforationInSameJointNode)
        {
            if (perforationNode == null || theOtherPerforationInSameJointNode == null)
            {
                return false;
            }

            var flowDirections = theFlowPathWithinPerforationRange.ParentString.Borehole.WellHead.GetPossiblePerforationFlowDirectionTypes(perforationNode.ParentObject as Perforation);
            if (flowDirections.Count() != 1)
            {
                return false;
            }

            // In a dual-string path where both tubings flow in the same direction, the depth order
            // of the two perforations decides. The upper perforation is up unless the second
            // tubing injects. The lower one is up only if the first tubing injects.
            var shortAndLongStringsSameDirections =
                flowPath.IsDualString
                && (sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings || sysPerformanceBranchCollection.FlowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly)
                && flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType == flowPath.WellStringTopBottomHelper.SecondTubing.FlowDirectionType;

            if (shortAndLongStringsSameDirections)
            {
                if (DataHelper.AlmostLessThanOrEqualTo(perforationNode.BottomPerf, theOtherPerforationInSameJointNode.TopPerf))
                {
                    theFlowPathWithinPerforationRange.IsFlowUp = flowPath.WellStringTopBottomHelper.SecondTubing.FlowDirectionType != FlowDirectionType.Injection;
                }
                else
                {
                    theFlowPathWithinPerforationRange.IsFlowUp = flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType == FlowDirectionType.Injection;
                }
                return true;
            }

            // Otherwise flow is up when the other perforation is shallower than this bottom
            // perforation, inverted for injection. Example: other MD 3000 and bottom 2900 give
            // false, and injection turns it to true.
            var direction = flowDirections.First();
            theFlowPathWithinPerforationRange.IsFlowUp =
                DataHelper.AlmostLessThan(theOtherPerforationInSameJointNode.MD, _perforationNode.BottomPerf);
            if (direction == FlowDirectionType.Injection)
            {
                theFlowPathWithinPerforationRange.IsFlowUp = !theFlowPathWithinPerforationRange.IsFlowUp;
            }
            return true;
        }

        /// <summary>
        /// Applies only when a flowing position was set, a direction is already chosen and the node
        /// is a distributed completion node. For production, an up flag turns down when the flowing
        /// position equals the bottom perforation, and a down flag turns up at the top perforation.
        /// Injection swaps top and bottom.
        /// </summary>
        private void TuneFlowPathNodeFlowFlag(FlowPath cx)
        {
            if (!_flowingNodePosition.HasValue)
                return;
            var theFlowingPosition = _flowingNodePosition.Value;
            if (!cx.IsFlowUp.HasValue)
                return;

            if (!_perforationNode.IsDistributedCompletionNode)
                return;
            var direction = BoundaryPair != null
                                ? BoundaryPair.FlowDirectionType
                                : FlowDirection;
            if (direction == FlowDirectionType.Production)
            {
                if (cx.IsFlowUp.Value)
                {
                    if (DataHelper.AlmostEqual(_perforationNode.BottomPerf, theFlowingPosition))
                        cx.IsFlowUp = false;
                }
                else
                {
                    if (DataHelper.AlmostEqual(_perforationNode.TopPerf, theFlowingPosition))
                        cx.IsFlowUp = true;
                }
            }
            else
            {
                if (cx.IsFlowUp.Value)
                {
                    if (DataHelper.AlmostEqual(_perforationNode.TopPerf, theFlowingPosition))
                        cx.IsFlowUp = false;
                }
                else
                {
                    if (DataHelper.AlmostEqual(_perforationNode.BottomPerf, theFlowingPosition))
                        cx.IsFlowUp = true;
                }
            }
        }

        /// <summary>
        /// Must be called before GetFlowPath to have any effect on the tuned direction.
        /// </summary>
        public void SetFlowingNodePosition(double depth)
        {
            _flowingNodePosition = depth;
        }

        /// <summary>
        /// Returns the connected bottom-node branches, preferring the ones that are not
        /// FusionBranch. When every connected branch is a fusion branch, only the last of them is
        /// kept. The list is empty when nothing is connected.
        /// </summary>
        private List<PerforationBottomNodeBranch> GetConnectedBranches(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            var connectedBranches = sysPerformanceBranchCollection.GetConnectedBranches(this).OfType<PerforationBottomNodeBranch>().ToList();

            if (!connectedBranches.Any())
            {
                return new List<PerforationBottomNodeBranch>();
            }

            var realFusionBranches = new List<PerforationBottomNodeBranch>();
            foreach (var branch in connectedBranches)
            {
                if (!(branch is FusionBranch))
                {
                    realFusionBranches.Add(branch);
                }
            }

            if (!realFusionBranches.Any())
            {
                // Every connected branch is a FusionBranch here and the list is non-empty, so Last
                // always finds one.
                return new List<PerforationBottomNodeBranch>
                {
                    connectedBranches.OfType<FusionBranch>().Last()
                };
            }

            return realFusionBranches;
        }

        /// <summary>
        /// Null for a missing branch. Otherwise the opposite node depth as seen from OtherName,
        /// which may itself be null.
        /// </summary>
        private double? GetOtherDepth(PerforationBottomNodeBranch connectedPerforationBottomNodeBranch)
        {
            if (connectedPerforationBottomNodeBranch == null)
            {
                return null;
            }

            var nextNodeMd = connectedPerforationBottomNodeBranch.OppositeNodeDepth(OtherName);
            return nextNodeMd;
        }

        /// <summary>
        /// Starts at the node after the given index and advances through following nodes at almost
        /// the same MD, returning the last of that coincident group. Example: MDs 2000, 2000, 2100
        /// after the index yield the second node.
        /// </summary>
        private FlowPathNode GetTheNextNode(int theLongTubingNodeIndex, WellHead.FlowStatus flowStatus)
        {
            var nextNode = flowPath[theLongTubingNodeIndex + 1];
            for (int i = theLongTubingNodeIndex + 2; i < flowPath.Count; ++i)
            {
                if (!DataHelper.AlmostEqual(flowPath[i].MD, flowPath[i-1].MD))
                {
                    break;
                }

                nextNode = flowPath[i];
            }

            if (!flowPath.IsDualString)
            {
                return nextNode;
            }

            // Returned as found unless it is a tubing node and the perforation sits between the
            // short and long strings without a packer.
            if (nextNode.ParentString.TubingSectionsType != TubingSectionsType.Tubing || !_perforationNode.IsBetweenShortAndLongStringsWithoutPacker())
            {
                return nextNode;
            }

            // When none of the casing-flowing statuses apply and the node lies at the second
            // tubing's tubing-only length, a clone re-parented to TubingTwoString is returned.
            // Callers then read that string's direction, and the node held in flowPath is not
            // changed.
            if (flowStatus != WellHead.FlowStatus.CasingAndBothTubings && flowStatus != WellHead.FlowStatus.CasingOnly && flowStatus != WellHead.FlowStatus.CasingAndSecondaryTubingOnly && flowStatus != WellHead.FlowStatus.CasingAndMainTubingOnly && flowPath.IsDualString && DataHelper.AlmostEqual(nextNode.MD, flowPath.TubingTwoString.CalcTotalLengthTubingOnly()))
            {
                nextNode = nextNode.Clone();
                nextNode.ParentString = flowPath.TubingTwoString;
            }

            return nextNode;
        }

        private bool IsSplitForShortLongWithSameDirection
        {
            get
            {
                // True for a dual-string path with matching tubing directions where the helper
                // reports the perforation as split for that reason.
                return flowPath.IsDualString && flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType == flowPath.WellStringTopBottomHelper.SecondTubing.FlowDirectionType && flowPath.WellStringTopBottomHelper.PerforationIsSplitDueToShortLongSameDirection(Perforation);
            }
        }

        private static bool IsAllFlows(WellHead.FlowStatus flowStatus)
        {
            // The six flow statuses listed here; any other status makes the valve rule decline.
            return flowStatus == WellHead.FlowStatus.CasingAndBothTubings
                   || flowStatus == WellHead.FlowStatus.CasingOnly
                   || flowStatus == WellHead.FlowStatus.CasingAndSecondaryTubingOnly
                   || flowStatus == WellHead.FlowStatus.CasingAndMainTubingOnly
                   || flowStatus == WellHead.FlowStatus.SecondaryTubingOnly
                   || flowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly;
        }

        private static bool IsAllFlowContainingCasing(WellHead.FlowStatus flowStatus)
        {
            // Only these three casing-flowing statuses allow the casing direction to replace the
            // branch direction.
            return flowStatus == WellHead.FlowStatus.CasingAndBothTubings
                   || flowStatus == WellHead.FlowStatus.CasingOnly
                   || flowStatus == WellHead.FlowStatus.CasingAndSecondaryTubingOnly;
        }

        private bool HasTailPipeDeeperThanTheBottomOfSplitPerforation
        {
            get
            {
                // False when no tail pipe range exists. Otherwise true when the tail pipe starts
                // shallower than the bottom perforation.
                return WellStringTopBottomHelper.TailPipeRange != null && DataHelper.AlmostLessThan(WellStringTopBottomHelper.TailPipeRange.Start, _perforationNode.BottomPerf);
            }
        }

        /// <summary>
        /// Applies only to sleeve-involved perforations while both tubings flow, and throws when
        /// the short/long range is missing. In the same-direction split case, the last split node
        /// whose bottom lies in the range is up when the first tubing injects. The others are up
        /// when the second tubing produces.
        /// </summary>
        private bool TryToSetDirectionForSplitPerforationBelowShortLongSplitOrAboveTopPacker(FlowPath cx, WellHead.FlowStatus flowStatus, bool isInvolvedBySleeve)
        {
            if (!isInvolvedBySleeve)
            {
                return false;
            }

            if (flowStatus != WellHead.FlowStatus.CasingAndBothTubings && flowStatus != WellHead.FlowStatus.MainAndSecondaryTubingOnly)
            {
                return false;
            }

            var shortLongRange = flowPath.WellStringTopBottomHelper.ShortLongRange;
            if (shortLongRange == null)
            {
                throw new ArgumentNullException("shortLongRange");
            }

            if (IsSplitForShortLongWithSameDirection)
            {
                var realSplitNodeList = Perforation.GetOrderedSplitPerforationFlowPathNodes().Where(p => shortLongRange.IsWithin(p.BottomPerf)).ToList();
                var isLastPerforation = _perforationNode.IndexSplit == realSplitNodeList.Count - 1;

                cx.IsFlowUp = isLastPerforation ? flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType == FlowDirectionType.Injection : flowPath.WellStringTopBottomHelper.SecondTubing.FlowDirectionType == FlowDirectionType.Production;
            }
            else
            {
                // Otherwise the second tubing's direction decides, except that the last
                // perforation node inside the range follows the first tubing. That exception
                // applies only when more than one node is in range and both tubings share a
                // direction.
                cx.IsFlowUp = flowPath.WellStringTopBottomHelper.SecondTubing.FlowDirectionType == FlowDirectionType.Production;

                var realSplitNodeList2 = Perforation.GetOrderedPerforationFlowPathNodes().ToList().Where(p => shortLongRange.IsWithin(p.BottomPerf)).ToList();

                if (realSplitNodeList2.Count > 1 && WellStringTopBottomHelper.FirstTubing.FlowDirectionType == WellStringTopBottomHelper.SecondTubing.FlowDirectionType)
                {
                    if (_perforationNode.PerforationName.Equals(realSplitNodeList2[realSplitNodeList2.Count - 1].PerforationName))
                    {
                        cx.IsFlowUp = WellStringTopBottomHelper.FirstTubing.FlowDirectionType == FlowDirectionType.Injection;
                    }
                }
            }

            return true;
        }

        private bool TryToSetDirectionForSplitPerforationAboveTopHalfOfWellOrNodelessValve(FlowPath cx, IEnumerable<PerforationBottomNodeBranch> connectedPerforationBottomNodeBranches, WellHead.FlowStatus flowStatus)
        {
            // Requires a connected sliding sleeve branch whose original node is FCV-type, and one
            // of the IsAllFlows statuses.
            var sleeveBranch = connectedPerforationBottomNodeBranches.OfType<SlidingSleeveBranch>().FirstOrDefault();
            if (sleeveBranch == null)
            {
                return false;
            }

            Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.SlidingSleevePathNode fcvNode = sleeveBranch.SlidingSleeveJunctionNode.OriginalNode as Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.SlidingSleevePathNode;
            if (fcvNode == null ||
                fcvNode.FlowPathNodeType != Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.FlowPathNodeType.Fcv ||
                !IsAllFlows(flowStatus))
            {
                return false;
            }

            var direction = BoundaryPair != null
                                ? BoundaryPair.FlowDirectionType
                                : FlowDirection;

            // For injection, flow is up when the valve lies deeper than the top or bottom
            // perforation. For production, it is up when the valve is shallower than the node's
            // calculated MD or the bottom perforation.
            if (direction == FlowDirectionType.Injection)
            {
                cx.IsFlowUp = DataHelper.AlmostGreaterThan(fcvNode.CalculatedMd(), _perforationNode.TopPerf) || DataHelper.AlmostGreaterThan(fcvNode.CalculatedMd(), _perforationNode.BottomPerf);
            }
            else
            {
                cx.IsFlowUp = DataHelper.AlmostLessThan(fcvNode.CalculatedMd(), _perforationNode.CalculatedMd()) || DataHelper.AlmostLessThan(fcvNode.CalculatedMd(), _perforationNode.BottomPerf);
            }

            return true;
        }

        /// <summary>
        /// Returns false only for non-split nodes; otherwise it always sets IsFlowUp and returns
        /// true. The sleeve rule is tried first, then the valve rule, then a comparison of the
        /// opposite depth against the top perforation.
        /// </summary>
        private bool TryToSetFlowForSplitPerforation(FlowPath cx, List<PerforationBottomNodeBranch> connectedPerforationBottomNodeBranch, WellHead.FlowStatus flowStatus, bool isInvolvedBySleeve, double otherDepth)
        {
            if (!_perforationNode.IsSplit)
            {
                return false;
            }

            var splitVariableLength = _perforationNode.TopPerf;

            if (TryToSetDirectionForSplitPerforationBelowShortLongSplitOrAboveTopPacker(cx, flowStatus, isInvolvedBySleeve))
            {
                return true;
            }

            if (TryToSetDirectionForSplitPerforationAboveTopHalfOfWellOrNodelessValve(cx, connectedPerforationBottomNodeBranch, flowStatus))
            {
                return true;
            }

            if (IsSplitPerforationToCasingTop(flowPath, _perforationNode) && IsAllFlowContainingCasing(flowStatus) && !HasTailPipeDeeperThanTheBottomOfSplitPerforation)
            {
                // This permanently changes the branch's own FlowDirection, which later InletLine,
                // EquipmentMapForResults and the comparison below read.
                FlowDirection = flowPath.CasingString.FlowDirectionType;
            }

            // Example: production, other depth 1800 and top perforation 2000 give up. An injection
            // branch gets down for the same depths.
            if (FlowDirection == FlowDirectionType.Production)
            {
                cx.IsFlowUp = DataHelper.AlmostLessThanOrEqualTo(otherDepth, splitVariableLength);
            }
            else
            {
                cx.IsFlowUp = !DataHelper.AlmostLessThanOrEqualTo(otherDepth, splitVariableLength);
            }

            return true;
        }

        /// <summary>
        /// True when the perforation sits between the short and long strings without a packer. It
        /// is also true when there is a packer below the perforation and the parent node is either
        /// an FCV deeper than the top perforation or a casing-string node shallower than it.
        /// </summary>
        private bool IsInvolvedBySleeve()
        {
            var hasNextNode = _perforationNode.IsBetweenShortAndLongStringsWithoutPacker();

            var splitBottom = _perforationNode.TopPerf;
            FlowPathNode parentNode = _perforationNode.ParentNode;

            if (parentNode != null && parentNode.FlowPathNodeType == Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.FlowPathNodeType.Fcv && _perforationNode.IsBetweenShortAndLongStringsWithPackerBelowPerforation() && DataHelper.AlmostGreaterThan(parentNode.CalculatedMd(), splitBottom))
            {
                hasNextNode = true;
            }

            if (parentNode != null && parentNode.ParentString.IsCasingString && _perforationNode.IsBetweenShortAndLongStringsWithPackerBelowPerforation() && DataHelper.AlmostLessThan(parentNode.CalculatedMd(), splitBottom))
            {
                hasNextNode = true;
            }

            return hasNextNode;
        }
    }
}
