/*
 * Turns one well string's stream into a simulation branch for the system-performance keyword
 * writer. It builds the branch's ordered flow-path nodes, its boundary lines and junction names,
 * the equipment list that runs from the downhole tubing up to the topside equipment, the fluids in
 * use and the STREAM inlet line. Most members read FromMd, ToMd, FromLabel, ToLabel and
 * FlowDirection, and many ask the shared data provider whether a network simulation is running and
 * what the branch nodes are. Injection branches are handled by reversing node and equipment orders
 * built for production. EquipmentList clears and rebuilds the base equipment store each time it is
 * read, so every read reflects the current model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal partial class StreamBranch : SimulationBranch
    {
        /// <summary>
        /// Well string whose stream this branch writes; equipment, fluids, tubing sections and
        /// outlet are all read from it.
        /// </summary>
        private readonly WellString wellString;
        /// <summary>
        /// Junction where another flowing branch joins this one. When it is set, GetFlowPath puts
        /// it in place of the deepest tubing node.
        /// </summary>
        private FlowJunctionNode connectedFlowingJunctionNode;
        /// <summary>
        /// Label of the stream's inlet or outlet. Whichever of FromLabel and ToLabel does not match
        /// it is taken as the branch's inner end.
        /// </summary>
        protected readonly string inletOutletName;
        private FlowJunctionNode ConnectedFlowingJunctionNode
        {
            get
            {
                return connectedFlowingJunctionNode;
            }
            set
            {
                connectedFlowingJunctionNode = value;
            }
        }
        private ISysPerformanceDataProvider SysPerformanceDataProvider
        {
            get
            {
                // Comes from the shared branch collection, so every branch in it sees the same
                // network-simulation flag and branch nodes.
                return Branches.DataProvider;
            }
        }

        private readonly FlowJunctionNode otherNode;
        public FlowJunctionNode OtherNode
        {
            get
            {
                return otherNode;
            }
        }
       
        public StreamBranch(FlowPath flowPath, FlowDirectionType flowDirection, BoundaryPair bc,
            string streamInletOutletName, WellString ws, FlowJunctionNode otherNode, SimulationBranchCollection branches)
            : base(flowPath, BranchType.Stream, branches)
        {
            // Stored before the next line, because CheckValveSettings is read through the
            // WellString property, which returns this field.
            wellString = ws;
            CheckValveSettings = WellString.CheckValveSetting;
            FlowDirection = flowDirection;
            BoundaryPair = bc;
            inletOutletName = streamInletOutletName;
            TubingSectionsType = ws.TubingSectionsType;
            this.otherNode = otherNode;
        }

        public override bool IsBranchValid(SimulationBranchCollection sysPerformanceBranchCollection)
        {
            // Only dual-string boreholes need the extra rejection below; every other configuration
            // defers straight to the base check.
            if (flowPath.CasingString.Borehole.TubingConfig != TubingConfigType.DualString)
                return base.IsBranchValid(sysPerformanceBranchCollection);

            WellString cs = flowPath.CasingString;
            // The extra rule only covers streams whose name starts with the casing string's stream
            // name.
            if (!inletOutletName.StartsWith(cs.StreamNameForKeywordWriter))
                return base.IsBranchValid(sysPerformanceBranchCollection);

            //Type is stream, casing is dual string only one tubing
            string junctionName = FlowBranchHelper.GetTubingJunctionName(sysPerformanceBranchCollection,
                flowPath.TubingWellString);
            // A casing stream that ends on the tubing's junction is not written as a separate
            // branch.
            if (FromLabel == junctionName || ToLabel == junctionName)
                return false;

            return base.IsBranchValid(sysPerformanceBranchCollection);
        }

        public FlowDirectionType? ConnectedPerforationFlowDirection { get; set; }

        public bool HasEspConnection { get; set; }

        public void FixBranchName()
        {
            // Renaming happens only in network simulations. Otherwise the existing BranchName
            // stays.
            if (!SysPerformanceDataProvider.IsNetworkSimulation)
                return;
            IEnumerable<Equipment> equipments = SysPerformanceDataProvider.BranchNodes(WellString);
            // The first sink or source among the well string's branch nodes gives the branch its
            // name. If there is none, the name is left unchanged.
            Equipment sinkOrSource =
                equipments.FirstOrDefault(n => n is Sink || n is Source);
            if (sinkOrSource != null)
            {
                BranchName = sinkOrSource.Name;
            }
        }

        #region Get Flow Path MDs

        public FlowJunctionNode BottomNode { get; set; }

        #region BoundaryLines

        public override IEnumerable<SimulationBranchComponentBase> BoundaryLines()
        {
            // The standard boundary line at the inlet or outlet is always written, even when the
            // code below stops early.
            yield return new StandardBoundaryLine(inletOutletName, BoundaryPair, FlowDirection, WellString.DurableId);

            // The flowline starts at the end of the branch that is not the inlet or outlet.
            string startIdentifier = FromLabel == inletOutletName ? ToLabel : FromLabel;
            if (HasEspConnection)
            {
                // If this is a flow path containing an ESP, we don't want to put the ESP BoundaryLine
            }
            else
            {
                IEnumerable<Equipment> equipments = SysPerformanceDataProvider.BranchNodes(WellString);
                // When the branch nodes already hold a sink or source, that equipment supplies the
                // boundary, so no flowline is yielded.
                bool containsSinkOrSource = equipments.Any(n => n is Sink || n is Source);
                if (containsSinkOrSource)
                {
                    //Do not write boundary line;
                    yield break;
                }
                yield return new BoundaryLine.Flowline(startIdentifier, null, FlowDirection);
            }
        }

        public override IEnumerable<INamedExtension> JunctionNames
        {
            get
            {
                // Exactly one virtual junction is yielded: the label at the end opposite the inlet
                // or outlet.
                if (FromLabel == inletOutletName)
                {
                    yield return new VirtualJunction(ToLabel);
                }
                else
                {
                    yield return new VirtualJunction(FromLabel);
                }
            }
        }

        protected IEnumerable<FlowPathNodeType> NotAcceptableNodeTypes
        {
            get
            {
                // These node types are left out of the main path by GetFlowPath and returned by
                // ExtraNodes instead.
                return new[]
                {
                    FlowPathNodeType.Perforation,
                    FlowPathNodeType.Fcv,
                    FlowPathNodeType.GasLiftValve
                };
            }
        }

        public override FlowPath GetFlowPath(SimulationBranchCollection sysPerformanceBranchCollection)
        {
            // The clone keeps the original path's settings, and Clear empties it so only the
            // filtered and ordered nodes below are added.
            FlowPath path = flowPath.Clone();
            path.Clear();
            WellString ws = flowPath[0].ParentString;
            List<FlowPathNode> allBranchNodes =
                flowPath.Where(IsOnWellString)
                    .ToList();
            List<FlowPathNode> acceptableBranchNodes =
                FilterBranchNodes(allBranchNodes, NotAcceptableNodeTypes).ToList();

            if (ConnectedFlowingJunctionNode != null)
            {
                // The deepest tubing node is swapped for the connected junction when it lies at or
                // below the junction. For example, a tubing node at 2500 and a junction at 2500
                // leave only the junction at that depth.
                TubingFlowPathNode lastNode =
                    acceptableBranchNodes.OfType<TubingFlowPathNode>().OrderBy(n => n.MD).LastOrDefault();
                if (lastNode != null && DataHelper.AlmostGreaterThanOrEqualTo(lastNode.MD, ConnectedFlowingJunctionNode.MD))
                {
                    acceptableBranchNodes.Remove(lastNode);
                }
                acceptableBranchNodes.Add(ConnectedFlowingJunctionNode);

                // The flowing node positions of both branch ends are updated in the shared
                // collection once the junction is part of the path.
                SimulationBranchNodeHelper.UpdateFlowingNodePosition(sysPerformanceBranchCollection, this, FromLabel,
                    FromMd);
                SimulationBranchNodeHelper.UpdateFlowingNodePosition(sysPerformanceBranchCollection, this, ToLabel, ToMd);
            }

            var ts = TubingSectionsType.Casing;
            // this is a SharedDigHole stream, two strings with concentric
            if (WellStringTopBottomHelper.IsConcentricString && WellStringTopBottomHelper.InnerIsShorterThanOuter && WellString.IsOuterString)
            {
                ws = WellString;
                ts = TubingSectionsType.SecondTubing;
            }
            if (ws.TubingSectionsType == ts)
            {
                // Check if there is an ESP attached in this branch
                if (HasEspConnection)
                {
                    // Add an artificial node at the point of connection of the artificial lift
                    // Doing this is required for the artificial lift to be printed at all
                    // Usually, the node is coming from the perforations via the getFlowPathDownholeNodes
                    // but this does not apply for flow path drilling wells for example
                    string flowLabel = DataHelper.AlmostGreaterThan(ToMd, FromMd) ? ToLabel : FromLabel;
                    // The artificial lift node goes at the deeper branch end, labelled with that
                    // end's label.
                    double deepestNodeMd = Math.Max(FromMd, ToMd);
                    
                    // Check if there already is a node at the right depth
                    bool artificialLiftConnectionNodeExists = !acceptableBranchNodes.Exists(n => DataHelper.AlmostEqual(n.MD, deepestNodeMd));
                    if (artificialLiftConnectionNodeExists)
                    {
                        var junction = new FlowJunctionNode(null, deepestNodeMd,
                            flowLabel, ws, Branches);
                        acceptableBranchNodes.Add(junction);
                    }
                }
            }

            // A bottom node from the other tubing is added only if no accepted node already lies
            // at its MD.
            if (BottomNode != null && BottomNode.IsNodeFromOtherTubing &&
                !acceptableBranchNodes.Any(IsAtBottomNodeDepth))
            {
                acceptableBranchNodes.Add(BottomNode);
            }

            //This is the flow path's junction at tubing bottom for injection branches
            var startJunction = GetEspAtTubingBottom(WellString);
            if (startJunction != null)
            {
                acceptableBranchNodes.Add(startJunction);
            }

            // Nodes are sorted so the path runs in the direction of flow. For example, with FromMd
            // 3000 and ToMd 1000, production gives 3000 first and injection gives 1000 first.
            if (FlowDirection == FlowDirectionType.Production)
            {
                acceptableBranchNodes = FromMd > ToMd
                    ? acceptableBranchNodes.OrderByDescending(n => n.MD).ToList()
                    : acceptableBranchNodes.OrderBy(n => n.MD).ToList();
            }
            else
            {
                acceptableBranchNodes = FromMd > ToMd
                    ? acceptableBranchNodes.OrderBy(n => n.MD).ToList()
                    : acceptableBranchNodes.OrderByDescending(n => n.MD).ToList();
            }
            path.AddRange(acceptableBranchNodes);
            return path;
        }


        /// <summary>
        /// This is the only place ConnectedFlowingJunctionNode is assigned in this class.
        /// </summary>
        public void SetConnectedFlowingJunctionNode(FlowJunctionNode node)
        {
            ConnectedFlowingJunctionNode = node;
        }

        public override IEnumerable<FlowPathNode> ExtraNodes
        {
            get
            {
                // Selects the nodes GetFlowPath excludes: nodes on this well string, of a type in
                // NotAcceptableNodeTypes, with an MD in the From–To range.
                foreach (FlowPathNode f in flowPath.ValidNodes.Where(f =>
                    WellString.Equals(f.ParentString)
                    && NotAcceptableNodeTypes.Contains(f.FlowPathNodeType)
                    && new DoubleRange(FromMd, ToMd).IsWithin(f.MD)))
                {
                    double orderedDepth = f.MD;
                    PerforationFlowPathNode perf = f as PerforationFlowPathNode;
                    if (perf != null && perf.IsDistributedCompletionNode)
                    {
                        // For a distributed completion with a known connected direction, TopPerf
                        // is used when the perforation and branch directions match, and BottomPerf
                        // when they differ. Without a known direction, the node's own MD is kept.
                        if (ConnectedPerforationFlowDirection != null)
                        {
                            if (FlowDirection == FlowDirectionType.Injection)
                                orderedDepth = ConnectedPerforationFlowDirection == FlowDirectionType.Injection
                                    ? perf.TopPerf
                                    : perf.BottomPerf;
                            else
                                orderedDepth = ConnectedPerforationFlowDirection == FlowDirectionType.Injection
                                    ? perf.BottomPerf
                                    : perf.TopPerf;
                        }
                    }

                    // Each extra node is sent back as an unlabelled junction at the chosen depth
                    // on the node's own string.
                    yield return new FlowJunctionNode(null, orderedDepth, string.Empty, f.ParentString, Branches);
                }
            }
        }
        #endregion
        #endregion


        #region Get Equipment List
        /// <summary>
        /// Return a list of the equipments that are in the main Well String.
        /// Those are attached ports to flow nodes that are x.y.0 where x.y is the tubing id and is equal to the well string id.x.y
        /// Also, testers (all downhole tools in the well string) are usually included since under the main well string.
        /// Some overhead (e.g., y tools) are attached to other tubings, specifically they are labeled 0.0.z and should not be inluded
        /// from the main tubing.
        /// They are included during the flow peat processing in a specific downhole branch taking into account their vertical order.
        /// In addition, we need to always include all equipment in the main tubing (i.e., under the well string) that have non 0.0 MDs
        /// because they might not have been connected or updated to flow path nodes.
        /// </summary>
        public override IEnumerable<NamedItem> EquipmentList
        {
            get
            {
                // The base store is cleared before it is refilled, so reading this property
                // repeatedly does not pile up entries.
                ClearEquipments();
                AddDownholeEquipments();
                return base.EquipmentList;
            }
        }

        protected virtual bool CanAddEquipmentToEquipmentMapForResults(INamedItem item)
        {
            // Perforations, sliding sleeves, flow control valves and ESPs with a gas separator are
            // kept out of the results map.
            return
                !((item is Perforation) || (item is SlidingSleeve) ||
                  (item is FlowControlValve) || (item is ESP && (item as ESP).HasGasSeparator));
        }
        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                List<INamedExtension> namedItemList = new List<INamedExtension>();
                // The results variant also includes tubing section boundaries that lie in the
                // branch range.
                var list = GetDownholeEquipments(true);
                foreach (var namedItem in list)
                {
                    if (CanAddEquipmentToEquipmentMapForResults(namedItem))
                    {
                        namedItemList.Add((INamedExtension)namedItem);
                    }
                }

                return namedItemList;
            }
        }

        protected override bool CanAcceptNode(FlowPathNode node, IEnumerable<FlowPathNodeType> filter, DoubleRange range)
        {
            bool canAcceptNode = base.CanAcceptNode(node, filter, range);
            if (!canAcceptNode)
                return false;
            //exclude virtual nodes
            //We dont want the equipment to printed at the topmost MD even though top node is equipment
            if (node.IsVirtualNode &&
                (node is SlidingSleevePathNode || node is GasLiftInjectionValvePathNode))
            {
                SlidingSleevePathNode sspn = node as SlidingSleevePathNode;
                //We want the Artificial Lifts like ESP or GLV to be added to downhole equipment List 
                if (sspn != null && sspn.VirtualNodeType == SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.Esp &&
                    node.ParentString.IsValidTubing)
                {
                    canAcceptNode = false;
                }
            }

            return canAcceptNode;
        }

        public override IEnumerable<Fluid> Fluids
        {
            get
            {
                // Reading EquipmentList here rebuilds the equipment store as a side effect.
                IEnumerable<IFluidSource> fluidSources = EquipmentList.OfType<IFluidSource>();
                // The HashSet ensures a fluid shared by several sources is returned once.
                HashSet<Fluid> usedFluids = new HashSet<Fluid>();
                foreach (IFluidSource fluidSource in fluidSources)
                {
                    Fluid fluid = fluidSource.GetAssociatedFluid(WellString.Model);
                    if (fluid != null)
                        usedFluids.Add(fluid);
                }

                // The stream outlet's fluid is added as well as the equipment fluids, when it has
                // one.
                Fluid inletFluid = this.WellString.StreamOutlet.GetAssociatedFluid(this.WellString.Model);
                if (inletFluid != null)
                {
                    usedFluids.Add(inletFluid);
                }

                return usedFluids;
            }
        }

        public override string InletLine()
        {
            // Only injection streams outside network simulations get a STREAM line.
            if (FlowDirection == FlowDirectionType.Production || SysPerformanceDataProvider.IsNetworkSimulation)
                return string.Empty;
            const string indentation = "";
            double temperature = BoundaryPair.Temperature;
            double pressure = BoundaryPair.Pressure;
            const string temperatureUnit = "";
            string temperatureString = EngineHelper.Format("DEGF", temperatureUnit, temperature, String.Empty);
            const string pressureUnit = "";
            string pressureString = EngineHelper.Format("PSI", pressureUnit, pressure, String.Empty);
            // The line is made up of the STREAM keyword, the formatted boundary temperature and
            // pressure, the stream name and then a slash with its options. The fluid lines follow
            // on the next lines.
            string line = indentation + "STREAM " + temperatureString + " " + pressureString + " "+ WellString.StreamName + " /" + EngineKeyWord.SLASH_OPTS;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(line);
            sb.AppendLine(FluidLines());
            return sb.ToString();
        }

        protected override bool CanWriteFluidLines
        {
            get { return WellString.FlowDirectionType != FlowDirectionType.Production && BoundaryPair != null; }
        }

        protected WellString WellString { get { return wellString; } }

        private string FluidLines()
        {
            // Uses the same condition as CanWriteFluidLines, so both agree on when fluid lines
            // exist.
            if (WellString.FlowDirectionType == FlowDirectionType.Production || BoundaryPair == null)
                return string.Empty;
            return GetFluidLines(WellString.StreamOutlet);
        }

        private int WellHeadPort
        {
            get
            {
                // The port number depends on the string kind, and IsWellHeadConnection matches
                // wellhead connections on it.
                if (!WellString.IsValidTubing)
                {
                    return 3;
                }
                if ((WellString.IsShortString || WellString.IsOuterString))
                {
                    return 2;
                }
                return 1;
            }
        }

        private void AddDownholeEquipments()
        {
            IEnumerable<NamedItem> downholeItems = GetDownholeEquipments(false);
            foreach (var item in downholeItems)
                AddEquipment(item);
        }

        /// <summary>
        /// A list that skips duplicates, so a piece of equipment reached both downhole and topside
        /// appears once. Add also ignores null.
        /// </summary>
        private class UniqueList : List<NamedItem>
        {
            public new void Add(NamedItem item)
            {
                if (item == null || Contains(item))
                    return;
                base.Add(item);
            }
            public new void AddRange(IEnumerable<NamedItem> collection)
            {
                base.AddRange(from item in collection where !Contains(item) select item);
            }
        }

        private IEnumerable<NamedItem> GetDownholeEquipments(bool forResults)
        {
            // Keyed by depth, so every depth holds at most one item. Collisions are settled by
            // AddEquipmentAtSameDepth.
            var downholeItems = new Dictionary<double, NamedItem>();

            TubingSection fromTubing = WellString.GetTubingAtDepth(FromMd, true, false);
            TubingSection toTubing = WellString.GetTubingAtDepth(ToMd, true, false);

            // The tubing at FromMd is added first. Equipment at exactly FromMd collides with it.
            downholeItems.TryAdd(FromMd, fromTubing);

            foreach (Equipment downholeEquipment in GetDownholeEquipmentsInRange(WellString).OfType<Equipment>())
            {
                double depth = downholeEquipment.Location.Depth;
                // When the depth is taken, the collision handler decides whether the new equipment
                // displaces the item already there.
                if (!downholeItems.TryAdd(depth, downholeEquipment))
                    AddEquipmentAtSameDepth(downholeItems, depth, downholeEquipment);
            }

            if (forResults)
            {
                //add a bottom upload segment equipment
                var range = new DoubleRange(FromMd, ToMd);
                List<TubingSection> tubingSections = WellString.ValidOrderedSections.OrderByDescending(t => t.BottomMeasuredDepth).ToList();
                // TryAdd keeps any equipment already at a section's bottom depth ahead of the
                // section itself.
                foreach (var ts in tubingSections.Where(ts => range.IsWithin(ts.BottomMeasuredDepth)))
                {
                    downholeItems.TryAdd(ts.BottomMeasuredDepth, ts);
                }
                
                //Find out a top upload segment and add it before
                foreach (TubingSection ts in tubingSections.Where(ts => range.IsWithin(ts.TopMeasuredDepth)))

                {
                    // Looks for an item that lies almost exactly at the section's top MD.
                    var wellStringDownHolePart = downholeItems.SingleOrDefault(d => DataHelper.AlmostEqual(d.Key, ts.TopMeasuredDepth));
                    if (wellStringDownHolePart.Value != null && wellStringDownHolePart.Value.Id!=ts.Id)
                    {
                        //Its occupied by another obj just move it 1m above
                        downholeItems.TryAdd(ts.TopMeasuredDepth + 1, ts);
                    }
                }
            }

            // Added last, so equipment already at ToMd keeps its place over the tubing.
            downholeItems.TryAdd(ToMd, toTubing);
            // Items are listed from the deepest depth to the shallowest, which puts the production
            // order first. Injection reverses the list at the end.
            var orderedDepths = downholeItems.Keys.OrderByDescending(d => d);

            UniqueList downholeEquipmentList = new UniqueList();
            
            downholeEquipmentList.AddRange(orderedDepths.Select(orderedDepth => downholeItems[orderedDepth]));

            var lastEquipment = WellString.OutletEquipment;
            if (SysPerformanceDataProvider.IsNetworkSimulation)
            {
                // The exact runtime type is compared, so wellheads and junctions are dropped here
                // but subclasses of them are kept.
                List<Type> notSupportedTypes = new[] {typeof (WellHead), typeof (Junction)}.ToList();
                var equipments = SysPerformanceDataProvider.BranchNodes(WellString);
                List<Equipment> validEquipments = equipments.Where(n => !notSupportedTypes.Contains(n.GetType())).ToList();
                if (validEquipments.Any())
                {
                    // After reversal, Last gives the first supported node in the original order
                    // for injection.
                    if (WellString.FlowDirectionType == FlowDirectionType.Injection)
                        validEquipments.Reverse();
                    lastEquipment = validEquipments.Last();
                }
            }

            // Topside equipment is added only when the branch ends beyond the wellhead.
            if (lastEquipment != null && !(lastEquipment is WellHead))
            {
                if (SysPerformanceDataProvider.IsNetworkSimulation)
                {
                    var nodes=SysPerformanceDataProvider.BranchNodes(WellString).ToList();
                    downholeEquipmentList.AddRange(
                        GetTopSideEquipments(nodes));
                }
                else
                {
                    List<StandardDomain.Branch> branches = WellString.Borehole.WellHead.Network.GetWellBranch(WellString.Borehole.WellHead).ToList();
                    foreach (StandardDomain.Branch branch in branches)
                    {
                        // A wellhead branch counts when it has a connection on this string's
                        // wellhead port and its nodes contain the last equipment.
                        if (branch.Connections.Any(connection =>(IsWellHeadConnection(connection) && branch.Nodes.Contains(lastEquipment))))
                        {
                            IEnumerable<NamedItem> equipment = (GetTopSideEquipments(branch.Nodes.ToList()));
                            foreach (NamedItem e in equipment)
                            {
                                downholeEquipmentList.Add(e);
                            }                            
                        }
                    }
                }
            }

            // Reverses the whole list, both downhole and topside, into injection order.
            if (FlowDirection == FlowDirectionType.Injection)
                downholeEquipmentList.Reverse();
            return downholeEquipmentList;
        }

        protected virtual void AddEquipmentAtSameDepth(Dictionary<double, NamedItem> downholeItems, double depth,
            Equipment equ)
        {
            // Only an ESP displaces the item at its depth. Any other equipment at an occupied
            // depth is dropped.
            ESP esp = equ as ESP;
            if (esp == null)
                return;

            //send the junction down a little
            NamedItem junction = downholeItems[depth];
            downholeItems.Remove(depth);
            // The displaced item moves to depth minus one. In the descending order it then comes
            // right after the ESP, so an ESP at 2000 is followed by the item moved to 1999.
            downholeItems.TryAdd(depth - 1, junction);
            //put the ESP back inline with the rest of the equipment
            downholeItems[equ.Location.Depth] = equ;
        }

        private IEnumerable<NamedItem> GetTopSideEquipments(List<Equipment> nodes)
        {
            // Reverses the caller's list in place. Both callers pass a newly built list.
            if (FlowDirection == FlowDirectionType.Injection)
                nodes.Reverse();

            foreach (Equipment node in nodes)
            {
                if (node is WellHead)
                    continue;
                yield return node;
                // Outside network simulations, the walk stops at the well string's outlet
                // equipment, so equipment beyond it is not included.
                if (!SysPerformanceDataProvider.IsNetworkSimulation && ReferenceEquals(node, WellString.OutletEquipment))
                    break;
            }
        }

        private bool IsWellHeadConnection(Connection connection)
        {
            // A connection matches when either end is a wellhead on the port from WellHeadPort.
            if (connection.StartEquipment is WellHead && connection.StartPort == WellHeadPort)
            {
                return true;
            }
            return (connection.EndEquipment is WellHead && connection.EndPort == WellHeadPort);
        }
        #endregion

        private bool IsOnWellString(FlowPathNode p)
        {
            return WellString.Equals(p.ParentString);
        }

        private bool IsAtBottomNodeDepth(FlowPathNode j)
        {
            // Uses an approximate comparison, so floating-point MDs that differ slightly still
            // count as the same depth.
            return DataHelper.AlmostEqual(j.MD, BottomNode.MD);
        }
    }
}
