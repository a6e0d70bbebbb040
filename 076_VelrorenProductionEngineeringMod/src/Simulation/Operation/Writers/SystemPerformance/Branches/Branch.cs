/*
 * Describes one branch of a well's flow network between two labelled measured depths, and works
 * out from the shared flow path the nodes, equipment, junctions and fluid lines that fall inside
 * that depth span. Labels are stored with the well name added through the owning
 * GeneratedBranchCollection and compared with it removed, so that collection must be set before
 * any label is written. Derived classes supply BoundaryLines and may override validity,
 * flow-direction updates, node filtering and fluid output; here the defaults accept everything or
 * return nothing. Equality and hashing look only at the two labels, not at which end is which.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using static Velroren.Production.Engineering.Model.StandardDomain.Network;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal abstract class Branch : IComparable<Branch>, ISystemPerformanceBranch, IAdvancedWellWriterInfo
    {
        //// ReSharper disable once InconsistentNaming
        protected readonly FlowPath flowPath;

        private string _toLabel;
        private string _fromLabel;

        /// <summary>
        /// Owning collection; every label setter and the label-stripping getters call into it, so
        /// it must be non-null before any of them run.
        /// </summary>
        private readonly GeneratedBranchCollection generatedBranches;

        /// <summary>
        /// Callback that appends a layer line to a StringBuilder; only derived classes can assign
        /// it.
        /// </summary>
        private Action<StringBuilder> getLayerLineMethod;

        private bool isBranchPartOfCircularDependency;
        private bool isUpdatingFlowDirection;
        private SystemBranchType systemBranchType;
        private BoundaryPair boundaryPair;
        private FlowDirectionType flowDirection;
        private double fromMd;
        private double toMd;
        private string branchName = string.Empty;
        /// <summary>
        /// Backs JunctionNames; as a set it holds each junction once.
        /// </summary>
        private HashSet<VirtualJunction> junctionNames = new HashSet<VirtualJunction>();
        /// <summary>
        /// Insertion order matters: EquipmentMapForResults and ReverseEquipments use this order as
        /// it stands.
        /// </summary>
        private readonly List<NamedItem> equipments = new List<NamedItem>();
        private CheckValveOptions checktValveOptions;
        private TubingSectionsType tubingSectionsType;


        public abstract IEnumerable<BoundaryLine.BoundaryLine> BoundaryLines();

        /// <summary>
        /// Initializes a new instance of the <see cref="Branch" /> class.
        /// </summary>
        /// <param name="flowPath">The flow path.</param>
        /// <exception cref="System.ArgumentNullException">flowPath</exception>
        protected Branch(FlowPath flowPath, SystemBranchType systemBranchType, GeneratedBranchCollection branches)
        {
            // Assigned first because label and name setters rely on Branches; no null check is
            // made on it.
            generatedBranches = branches;
            this.flowPath = flowPath ?? throw new ArgumentNullException(nameof(flowPath));
            // Without a non-empty flow path whose last node has a parent string, the constructor
            // stops here and TubingSectionsType keeps its default value.
            SystemBranchType = systemBranchType;

            if (!flowPath.Any() || flowPath.Last().ParentString == null)
            {
                return;
            }

            // The branch takes its tubing-or-casing side from the parent string of the path's last
            // node, and node filters later compare against it.
            TubingSectionsType = flowPath.Last().ParentString.TubingSectionsType;
        }

        public GeneratedBranchCollection Branches
        {
            get { return generatedBranches; }
        }



        public void SetFromNode(string name, double md)
        {
            FromLabel = name;
            FromMd = md;
        }

        /// <summary>
        /// Copies both ends from branch nodes; the labels get the well name added by the setters.
        /// </summary>
        public void SetFromTo(BranchFlowPathNode fromNode, BranchFlowPathNode toNode)
        {
            SetFromNode(fromNode.Name, fromNode.MD);
            SetToNode(toNode.Name, toNode.MD);
        }

        public void SetToNode(string name, double md)
        {
            ToLabel = name;
            ToMd = md;
        }

        public bool IsConnectedTo(string junctionName)
        {
            // The argument may carry the well name or not; stripping it lets it match the stored
            // labels, which are compared without it.
            var compareName = this.Branches.GetNameMinusWellName(junctionName);

            // An empty label on either end, or an empty query, counts as not connected rather than
            // matching an empty name.
            if (string.IsNullOrEmpty(FromLabelWithoutWellLabel) || string.IsNullOrEmpty(ToLabelWithoutWellLabel) || string.IsNullOrEmpty(compareName))
            {
                return false;
            }
            return FromLabelWithoutWellLabel.Equals(compareName) || ToLabelWithoutWellLabel.Equals(compareName);
        }

        public double? OppositeNodeDepth(string junctionName)
        {
            // Gives the depth of the end that does not match. Example: From "J1" at 1000 and To
            // "J2" at 1500; asking for J1 gives 1500, J2 gives 1000, any other name gives null.
            var compareName = this.Branches.GetNameMinusWellName(junctionName);
            if (!IsConnectedTo(compareName))
            {
                return null;
            }

            return compareName.Equals(FromLabelWithoutWellLabel) ? ToMd : FromMd;
        }

        public virtual bool IsBranchValid(GeneratedBranchCollection sysPerformanceBranchCollection)
        {
            return true;
        }

        public WellStringTopBottomHelper WellStringTopBottomHelper
        {
            get { return flowPath.WellStringTopBottomHelper; }
        }

        /// <summary>Set when one end of the branch is an ESP node.</summary>
        public bool HasEsp { get; set; }

        public virtual bool IsDistributedPerfBranch
        {
            get { return false; }
        }

        public virtual bool FlowDirectionDependsOnOtherBranches
        {
            get { return false; }
        }

        public Action<StringBuilder> GetLayerLineMethod
        {
            get { return getLayerLineMethod; }
            protected set { getLayerLineMethod = value; }
        }

        protected IEnumerable<FlowPathNode> AllNodesInAllFlowPaths
        {
            get { return flowPath.CasingString.Borehole.FlowPaths.SelectMany(n => n); }
        }

        public bool HasCircularDependencyOnOtherBranches
        {
            get { return isBranchPartOfCircularDependency; }
            set { isBranchPartOfCircularDependency = value; }
        }

        public bool IsUpdatingFlowDirection
        {
            get { return isUpdatingFlowDirection; }
            set { isUpdatingFlowDirection = value; }
        }

        /// <summary>
        /// Each read builds a new token that pairs setting IsUpdatingFlowDirection with clearing
        /// it, so read it once per using block and dispose that same token.
        /// </summary>
        protected IDisposable UpdatingFlowDirection
        {
            get
            {
                return new DisposableToken
                    (
                    () => { IsUpdatingFlowDirection = true; },
                    () => { IsUpdatingFlowDirection = false; },
                    true);
            }
        }

        public virtual void UpdateFlowDirection(GeneratedBranchCollection branches)
        {
        }

        /// <summary>
        /// Keeps the flow path's own type and settings by cloning it, then empties the clone and
        /// refills it with only the valid nodes whose MD lies in the From–To range.
        /// </summary>
        public virtual FlowPath GetFlowPath(GeneratedBranchCollection sysPerformanceBranchCollection)
        {
            var copyFlowPath = flowPath.Clone();
            copyFlowPath.Clear();
            var range = new DoubleRange(FromMd, ToMd);
            copyFlowPath.AddRange(flowPath.ValidNodes.Where(f => range.IsWithin(f.MD)));
            return copyFlowPath;
        }

        public virtual void SortNodesIfRequired(FlowPath path)
        {
            // Only empty casing-tubing paths with at least two nodes are reordered; every other
            // path is left untouched.
            if (path.FlowType != FlowPathType.EmptyCasingTubingFlow || path.Count < 2)
            {
                return;
            }
            // A path whose first node is shallower than its last is flipped, so these paths start
            // at the deeper end.
            if (path[0].MD < path.Last().MD && path.FlowType == FlowPathType.EmptyCasingTubingFlow)
            {
                path.Reverse();
            }
            else if (path[0].MD < path.Last().MD && FlowDirection == FlowDirectionType.Injection)
            {
                path.Reverse();
            }
        }

        /// <summary>
        /// Swaps both labels and both depths together so that each label keeps its depth; the
        /// equipment order is reversed separately by ReverseEquipments.
        /// </summary>
        public void ReverseNodes()
        {
            var temp = FromLabel;
            var tempTo = ToLabel;
            ToLabel = temp;
            FromLabel = tempTo;
            var tempFrom = FromMd;
            var tempToMd = ToMd;
            ToMd = tempFrom;
            FromMd = tempToMd;
        }


        protected IEnumerable<FlowPathNodeType> NotAcceptedForFlowPath
        {
            get
            {
                // A new array is built on every read; these node types are left out when the flow
                // path is built.
                return new[]
                    {
                        FlowPathNodeType.Fcv,
                        FlowPathNodeType.Esp,
                        FlowPathNodeType.Perforation,
                        FlowPathNodeType.SlidingSleeve,
                        FlowPathNodeType.GasLiftValve
                    };
            }
        }

        protected bool CanNodeBeInTheFlowPath(FlowPathNode node)
        {
            return !NotAcceptedForFlowPath.Contains(node.FlowPathNodeType);
        }

        protected BranchFlowPathNode GetEspAtTubingBottom(WellString tubing)
        {
            // Casing-side strings never return an ESP node here.
            if (tubing.TubingSectionsType == TubingSectionsType.Casing)
            {
                return null;
            }

            var range = new DoubleRange(FromMd, ToMd);
            var tubingBottomDepth = tubing.CalcTotalLengthTubingOnly();
            // Looks for an ESP equipment node lying at the tubing's total length (compared with
            // tolerance) and inside the branch range. Example: tubing length 2500, ESP node at
            // 2500, range 2000–3000 gives a match; an ESP at 2400 gives null.
            var flowPathNode = flowPath.Find(n => n.FlowPathNodeType == FlowPathNodeType.OtherEquipment && n.ParentObject is ESP && DataHelper.AlmostEqual(n.MD, tubingBottomDepth) && range.IsWithin(n.MD));
            if (flowPathNode == null)
            {
                return null;
            }

            // The returned node is new and virtual, placed at the depth the ESP node reports for
            // its extra tubing node, not at the ESP node itself.
            var espNode = new BranchFlowPathNode(null,
                flowPathNode.GetExtraTubingNodeMdWhenAtTubingDepth(),
                "BranchVirtualNode", tubing, this.Branches);

            return espNode;
        }

        public virtual string InletLine()
        {
            return string.Empty;
        }

        protected IEnumerable<FlowPathNode> CloneNodes(IEnumerable<FlowPathNode> nodes)
        {
            // Lazy: each enumeration clones the nodes again, so callers that enumerate twice get
            // two sets of copies.
            foreach (var node in nodes)
            {
                yield return node.Clone();
            }
        }

        protected virtual bool CanWriteFluidLines
        {
            get { return false; }
        }

        public virtual IEnumerable<INamedExtension> JunctionNames
        {
            get { return junctionNames; }
        }

        public virtual IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                // Injection lists equipment before junctions; any other direction lists junctions
                // first, so the result order follows the flow.
                return FlowDirection == FlowDirectionType.Injection
                    ? EquipmentList.Concat(JunctionNames)
                    : JunctionNames.Concat(EquipmentList);
            }
        }

        public virtual IEnumerable<NamedItem> EquipmentList
        {
            get { return equipments; }
        }

        public virtual IEnumerable<Fluid> Fluids
        {
            get { return Enumerable.Empty<Fluid>(); }
        }


        public SystemBranchType SystemBranchType
        {
            get { return systemBranchType; }
            set { systemBranchType = value; }
        }

        public BoundaryPair BoundaryPair
        {
            get { return boundaryPair; }
            set { boundaryPair = value; }
        }

        public FlowDirectionType FlowDirection
        {
            get { return flowDirection; }
            set { flowDirection = value; }
        }

        public string FromLabel
        {
            get { return _fromLabel; }
            private set { _fromLabel = this.Branches.GetNamePlusWellName(value); }
        }

        public double FromMd
        {
            get { return fromMd; }
            private set { fromMd = value; }
        }

        public string ToLabel
        {
            get { return _toLabel; }
            private set { _toLabel = this.Branches.GetNamePlusWellName(value); }
        }

        public string FromLabelWithoutWellLabel
        {
            get { return this.Branches.GetNameMinusWellName(FromLabel); }
        }

        public string ToLabelWithoutWellLabel
        {
            get { return this.Branches.GetNameMinusWellName(ToLabel); }
        }


        public double ToMd
        {
            get { return toMd; }
            private set { toMd = value; }
        }

        public string BranchName
        {
            get
            {
                var brachName = string.IsNullOrEmpty(this.branchName) ? FromLabel + " to " + ToLabel : this.branchName;
                return brachName;
            }
            set { this.branchName = this.Branches.GetNamePlusWellName(value); }
        }


        public CheckValveOptions CheckValveSettings
        {
            get { return checktValveOptions; }
            set { checktValveOptions = value; }
        }

        public virtual IEnumerable<FlowPathNode> ExtraNodes
        {
            get { return Enumerable.Empty<FlowPathNode>(); }
        }

        public void AddEquipment(NamedItem equipment)
        {
            // Null and already-listed items are skipped, which keeps the list free of duplicates
            // as judged by Equals.
            if (equipment != null && !equipments.Contains(equipment))
            {
                equipments.Add(equipment);
            }
        }

        //// ReSharper disable once SuggestBaseTypeForParameter
        protected virtual bool UseTubingSectionInsteadOfNode(FlowPathNode flowPathNode)
        {
            // True means the node is reported as the tubing section at its depth rather than as
            // its own object.
            switch (flowPathNode.FlowPathNodeType)
            {
                case FlowPathNodeType.Fcv:
                case FlowPathNodeType.Perforation:
                case FlowPathNodeType.SlidingSleeve:
                case FlowPathNodeType.GasLiftValve:
                    return true;

                case FlowPathNodeType.Esp:
                    var espParent = flowPathNode.ParentObject as ESP;
                    // An ESP counts as a tubing section only when it has a gas separator; an ESP
                    // node without an ESP parent gives false.
                    return espParent != null && espParent.HasGasSeparator;
                default:
                    // Any other node type uses a tubing section only when it has no parent object
                    // to report.
                    return flowPathNode.ParentObject == null;
            }
        }

        protected INamedExtension FlowPathNodeToNamedExtension(FlowPathNode flowPathNode)
        {
            if (!UseTubingSectionInsteadOfNode(flowPathNode))
            {
                return flowPathNode.ParentObject;
            }

            //Find for tubing section as there is no parent object.
            var str = this.TubingSectionsType == TubingSectionsType.Casing ? flowPath.ParentString.Borehole.CasingWellString : flowPath.TubingWellString;
            return str.GetTubingAtDepth(flowPathNode.MD, true, false);
        }

        protected void ClearEquipments()
        {
            equipments.Clear();
        }

        protected void ReverseEquipments()
        {
            equipments.Reverse();
        }

        public override string ToString()
        {
            return BranchName;
        }

        protected IEnumerable<NamedItem> GetDownholeEquipmentsInRange(WellString wellString)
        {

            // The range runs from FromMd to ToMd as the branch holds them, so it follows any
            // earlier ReverseNodes call.
            DoubleRange range = new DoubleRange(FromMd, ToMd);

            // Keeps equipment that appears as a parent object (matched by Id) of some node in this
            // flow path and whose depth lies in the range.
            List<Equipment> validNamedItem = wellString.DownholeEquipment.
                Where(equipment => flowPath.Any(f => f.ParentObject != null && f.ParentObject.Id == equipment.Id)).
                Where(equipment => range.IsWithin(equipment.Location.Depth)).ToList();

            // The deepest equipment comes first.
            return validNamedItem.OrderByDescending(e => e.Location.Depth);
        }

        protected virtual IEnumerable<FlowPathNode> FilterBranchNodes(IList<FlowPathNode> nodes, IEnumerable<FlowPathNodeType> filter)
        {
            var range = new DoubleRange(FromMd, ToMd);

            // Index-based loop because the step below can move past the next node.
            for (int i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                if (CanAcceptNode(node, filter, range))
                {
                    var nextNode = i == nodes.Count - 1 ? null : nodes[i + 1];
                    // A virtual sliding-sleeve node is replaced by a copy moved back to the
                    // sleeve's original depth; the input node is not changed.
                    if (node.IsVirtualNode && node is SlidingSleevePathNode slidingSleevePathNode)
                    {
                        var sleeve = new BranchFlowPathNode(node, this.Branches);
                        sleeve.MD = slidingSleevePathNode.OriginalDepth;
                        yield return sleeve;
                    }
                    else
                    {
                        yield return node;
                    }

                    // When the next node is missing, has no string, or lies on another string, it
                    // is passed over. Example: accepted tubing node a, then casing node b, then
                    // tubing node c: b is skipped and c is tested next.
                    if (nextNode == null || nextNode.ParentString == null || node.ParentString != nextNode.ParentString)
                    {
                        i++;
                    }
                }
            }
        }


        protected virtual IEnumerable<JunctionFlowPathNode> PerfNodesToJunctionNodes
        {
            get
            {
                foreach (var fpNode in flowPath.ValidNodes)
                {
                    // Only perforations inside the branch range and on the same tubing-or-casing
                    // side as this branch become junctions.
                    if (fpNode.FlowPathNodeType == FlowPathNodeType.Perforation
                        && new DoubleRange(FromMd,ToMd).IsWithin (fpNode.MD)
                        && fpNode.ParentString.TubingSectionsType == TubingSectionsType)
                    {
                        // Each one turns into a source junction at the perforation depth, with no
                        // wellhead and an empty name.
                        yield return new JunctionFlowPathNode((WellHead)null, fpNode.MD, "", fpNode.ParentString, Branches) { IsSource = true };
                    }

                }
            }
        }

        /// <summary>
        /// Filters the nodes, dropping the node types given (the params form of FilterBranchNodes).
        /// </summary>
        protected IEnumerable<FlowPathNode> FilterBranchNodes(IList<FlowPathNode> nodes, params FlowPathNodeType[] filter)
        {
            return FilterBranchNodes(nodes, (IEnumerable<FlowPathNodeType>)filter);
        }

        public bool HasFromToLabel(string name)
        {
            // Unlike IsConnectedTo, this compares full labels that still carry the well name, so
            // the argument must include it to match.
            if (string.IsNullOrEmpty(FromLabel) || string.IsNullOrEmpty(ToLabel))
            {
                return false;
            }
            return FromLabel == name || ToLabel == name;
        }

        public TubingSectionsType TubingSectionsType
        {
            get { return tubingSectionsType; }
            set { tubingSectionsType = value; }
        }

        protected virtual bool CanAcceptNode(FlowPathNode node, IEnumerable<FlowPathNodeType> filter, DoubleRange range)
        {
            // Checks run from cheapest to most specific; the parent-string null test must come
            // before the side comparison, which reads through it.
            if (!node.IsWithinRange(range))
            {
                return false;
            }

            // Nodes whose virtual status is Drawing are always rejected.
            if (node.VirtualStatus == NodeVirtualStatus.Drawing)
                return false;

            if (filter.Contains(node.FlowPathNodeType) || node.ParentString == null)
            {
                return false;
            }

            if (node.ParentString.TubingSectionsType != TubingSectionsType)
            {
                return false;
            }

            // Among virtual nodes only sliding sleeves get through; FilterBranchNodes then moves
            // them back to their original depth.
            if (node.IsVirtualNode && node.FlowPathNodeType != FlowPathNodeType.SlidingSleeve)
            {
                return false;
            }
            return true;
        }


        //// ReSharper disable once SuggestBaseTypeForParameter
        protected string GetFluidLines(IOverrideFluidSource fluidSource)
        {
            // Branch types that do not enable fluid lines write nothing, and BoundaryPair is not
            // read.
            if (!CanWriteFluidLines)
            {
                return string.Empty;
            }

            var operation = BoundaryPair.Operation;
            var model = operation.Model;

            Fluid fluid = fluidSource.GetAssociatedFluid(model);

            // A fluid on the boundary pair's linked zone takes the place of the source's own
            // fluid.
            if (BoundaryPair.GetLinkedZone() != null && BoundaryPair.GetLinkedZone().GetAssociatedFluid(model) != null)
            {
                fluid = BoundaryPair.GetLinkedZone().GetAssociatedFluid(model);
            }

            // With no fluid from either place, no lines are written.
            if (fluid == null)
                return string.Empty;

            FluidPhaseRatios operationGasLiquidRatios = null;

            
            // Phase ratios from the operation take precedence over the source's overrides; with
            // neither, null is passed and the writer gets no ratios.
            if (operation.UsePhaseRatio)
                operationGasLiquidRatios = new FluidPhaseRatios(this.BoundaryPair);
            else if (fluidSource.UseFluidOverrides)
                operationGasLiquidRatios = new FluidPhaseRatios(fluidSource);

            return new SysPerformanceFluidWriter(GetUseFluidName(fluid), true).GetFluidLines(boundaryPair.Operation, operationGasLiquidRatios, fluid, fluidSource);
        }

        protected string GetUseFluidName(Fluid fluid)
        {
            // The fluid name is unique per branch, e.g. branch "A to B" with fluid "Oil" gives "A
            // to B - Oil".
            return BranchName + " - " + fluid.Name;
        }


        public int CompareTo(Branch other)
        {
            // Gives 0 for the same or an equal branch and 1 otherwise, null included; it does not
            // order branches by any key.
            if (other == null)
                return 1;

            if (System.Object.ReferenceEquals(this, other))
                return 0;

            return Equals(this, other) ? 0 : 1;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Branch;
            if (other == null)
                return false;

            return Equals(this, other);
        }

        public override int GetHashCode()
        {

            // Branches missing either label all hash to 0.
            if (string.IsNullOrEmpty(this.FromLabel) || string.IsNullOrEmpty(this.ToLabel))
            {
                return 0;
            }

            // Adding the two hashes makes the result the same for A→B and B→A, which matches
            // Equals ignoring direction.
            return FromLabel.GetHashCode() + ToLabel.GetHashCode();
        }


        private bool Equals(Branch d, Branch y)
        {
            if (d == null || y == null)
                return false;

            if (System.Object.ReferenceEquals(d, y))
                return true;

            // Equal when both of y's labels are among d's labels, so a branch from A to B equals
            // one from B to A.
            var list = new List<string> { d.FromLabel, d.ToLabel };

            return list.Contains(y.FromLabel) && list.Contains(y.ToLabel);
        }
    }
}
