/*
 * Builds the advanced-well branch list for one well and turns it into simulator input text. The
 * constructor asks a flow-path provider for the well's flow paths and derives the following from
 * them: deduplicated flow control valves, gas lift injections, active packers, and perforation
 * nodes split at the bottom of the longer tubing. When there are no flow paths, it stops after
 * storing the flow status. ValidateBranches prunes invalid branches, updates branches whose
 * direction depends on others, prunes again and sorts by name. GenerateProfileLines writes one
 * profile data block per branch and fills the data provider's shared equipment and topology maps,
 * which non-network runs then pass on to result helpers. GenerateBoundaryLines writes one
 * UID-tagged line per distinct boundary line.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows;
using System.Text;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance {

    /// <summary>
    /// The collection is itself the branch list: LINQ calls on this enumerate AdvancedWellBranch
    /// items, and Remove and Sort change it in place.
    /// </summary>
    internal class AdvancedWellBranchCollection : BranchList, IAdvancedWellBranchProvider {
        #region Fields

        private readonly EngineUIDGenerator uidGenerator;
        private readonly ISysPerformanceDataProvider provider;
        private readonly WellHead.FlowStatus flowStatus;
        private List<FlowPath> flowPaths;
        private readonly IDualStringGlvInfo dualStringGlvInfo;
        private IWellTubingInfo wellTubingInfo;
        /// <summary>
        /// Keeps the first path node seen for each parent object id, including parents that are not
        /// FlowControlValve, so this list can be longer than flowControlValves.
        /// </summary>
        private readonly List<SlidingSleevePathNode> flowControlValveNodes = new List<SlidingSleevePathNode>();
        private readonly List<GasLiftInjectionValvePathNode> gasLiftInjectionNodes = new List<GasLiftInjectionValvePathNode>();
        private List<FlowControlValve> flowControlValves = new List<FlowControlValve>();
        private List<GasLiftInjection> gasLiftInjections = new List<GasLiftInjection>();
        /// <summary>
        /// All three perforation lists start empty, so their properties return empty sequences when
        /// the constructor returns early for a well without flow paths.
        /// </summary>
        private IEnumerable<PerforationFlowPathNode> perforationNodesBelow = new List<PerforationFlowPathNode>();
        private IEnumerable<PerforationFlowPathNode> perforationNodesAbove = new List<PerforationFlowPathNode>();
        private IEnumerable<PerforationFlowPathNode> perforationNodes = new List<PerforationFlowPathNode>();
        /// <summary>
        /// Maps a Perforation id to its ordered split nodes. SplitPerfsNodes fills it lazily and
        /// nothing clears it, so a split list stays fixed for the collection's lifetime.
        /// </summary>
        private readonly Dictionary<int, IEnumerable<PerforationFlowPathNode>> splitPerfsCache = new Dictionary<int, IEnumerable<PerforationFlowPathNode>>();
        private List<Packer> packers = new List<Packer>();
        /// <summary>
        /// Collects keyword entries keyed by UID from boundary lines and from each branch's profile
        /// writer. GenerateBranchProfileLines uses Add, which throws on a UID that is already
        /// present.
        /// </summary>
        private readonly Dictionary<int, KeywordInfo> keywordInfoMap = new Dictionary<int, KeywordInfo>();

        #endregion

        private EngineUIDGenerator UidGenerator {
            get {
                return uidGenerator;
            }
        }

        /// <summary>
        /// The three map properties below return the data provider's own dictionaries, so entries
        /// written here are visible to every holder of the same provider.
        /// </summary>
        private Dictionary<string, IList<INamedExtension>> BranchEquipmentMap {
            get {
                return DataProvider.BranchEquipmentMap;
            }
        }

        private Dictionary<string, Tuple<INamedExtension, INamedExtension>> BranchTopologyMap {
            get {
                return DataProvider.BranchTopologyMap;
            }
        }

        private Dictionary<string, NetworkBranchInfoForResults> BranchInfoForResultsMap {
            get {
                return DataProvider.BranchInfoForResultsMap;
            }
        }

        public IEnumerable<BoundaryPair> BoundaryConditions {
            get {
                return DataProvider.BoundaryConditions;
            }
        }

        public ISysPerformanceDataProvider DataProvider {
            get {
                return provider;
            }
        }

        public bool IsNetworkSimulation {
            get {
                return DataProvider.IsNetworkSimulation;
            }
        }

        public bool IsSurfaceEquipment(string nodeName) {
            return DataProvider.IsSurfaceEquipment(nodeName);
        }

        #region Constructor

        /// <summary>
        /// The flow status is read before any flow path exists. If the provider yields no flow
        /// paths, WellTubingInfo and DualStringGlvInfo stay null and the equipment lists stay
        /// empty. WellTubingInfo must be set before the initializers run, because packers and
        /// perforations read it and DualStringGlInfoImpl receives this already partly built.
        /// </summary>
        public AdvancedWellBranchCollection(ISysPerformanceDataProvider dataProvider, EngineUIDGenerator generator) {
            uidGenerator = generator;
            provider = dataProvider;
            flowStatus = this.WellHead.FlowStatusType();
            ISysPerformanceFlowPathProvider a = SysPerformanceFlowPathProvider.CreateNewInstance(DataProvider);
            FlowPaths = a.FlowPaths.ToList();
            if (FlowPaths.Count <= 0) {
                return;
            }
            WellTubingInfo = FlowPaths[0].WellStringTopBottomHelper;
            dualStringGlvInfo = new DualStringGlInfoImpl(this);
            InitializeFlowControlValves();
            InitializeGasLiftInjections();
            InitializePackers();
            InitializePerforationNodes();
        }

        /// <summary>
        /// Keeps the first node per perforation name across all flow paths, then orders by top
        /// depth. With a longer-tubing bottom of 2500, a perforation topping at 2500 goes to the
        /// below list and one topping at 2400 goes to the above list.
        /// </summary>
        private void InitializePerforationNodes() {
            double bottom = WellTubingInfo.BottomLongerTubing;
            IEnumerable<PerforationFlowPathNode> a = FlowPaths.SelectMany(f=>f.OfType<PerforationFlowPathNode>());
            List<PerforationFlowPathNode> b = new List<PerforationFlowPathNode>();
            foreach (PerforationFlowPathNode perfNode in a) {
                if (!b.Any(p => p.PerforationName.Equals(perfNode.PerforationName))) {
                    b.Add(perfNode);
                }
            }
            perforationNodes = b.OrderBy(p => p.TopPerf).ToList();
            perforationNodesBelow = perforationNodes.Where(p=> p.TopPerf.AlmostGreaterThanOrEqualTo(bottom)).ToList<PerforationFlowPathNode>();
            perforationNodesAbove = perforationNodes.Where(p=> p.TopPerf.AlmostLessThan(bottom)).ToList<PerforationFlowPathNode>();
        }

        private void InitializeFlowControlValves() {
            // Only non-virtual sliding sleeves typed as FCV count; virtual nodes would otherwise
            // repeat the same physical valve.
            var a = FlowPaths.SelectMany(f => f.OfType<SlidingSleevePathNode>().Where(s => s.FlowPathNodeType == FlowPathNodeType.Fcv && !s.IsVirtualNode));
            Dictionary<int, FlowControlValve> b = new Dictionary<int, FlowControlValve>();
            foreach (SlidingSleevePathNode node in a) {
                // Deduplicates by parent id across flow paths. A parent that is not a
                // FlowControlValve is stored as null by the cast and dropped when the values are
                // filtered.
                int id = node.ParentObject.Id;
                if (!b.ContainsKey(id)) {
                    b[id] = node.ParentObject as FlowControlValve;
                    flowControlValveNodes.Add(node);
                }
            }
            flowControlValves = b.Values.Where(f => f != null).ToList();
        }

        private void InitializeGasLiftInjections() {
            // When the wellhead does not use gas lift valves, both gas lift lists stay empty.
            if (!this.WellHead.UseGasliftValve) {
                return;
            }
            IEnumerable<GasLiftInjectionValvePathNode> a = FlowPaths.SelectMany(f => f.OfType<GasLiftInjectionValvePathNode>().Where(s => !s.IsVirtualNode));
            Dictionary<int, GasLiftInjection> b = new Dictionary<int, GasLiftInjection>();
            foreach (GasLiftInjectionValvePathNode node in a) {
                int id = node.ParentObject.Id;
                if (!b.ContainsKey(id)) {
                    b[id] = node.ParentObject as GasLiftInjection;
                    gasLiftInjectionNodes.Add(node);
                }
            }
            gasLiftInjections = b.Values.Where(f => f != null).ToList();
        }

        private void InitializePackers() {
            // Packers whose location depth is NaN are excluded, so every listed packer has a
            // numeric depth.
            packers = WellTubingInfo.Casing.ActivePackers.Where(p => p.Location.Depth.IsNotNaN()).ToList();
        }

        /// <summary>
        /// The invalid branches are collected into a list first, because removing items while
        /// enumerating the collection itself would break the enumerator.
        /// </summary>
        private void RemoveInvalidBranches() {
            List<AdvancedWellBranch> a = this.Where(IsInvalidBranch).ToList();
            foreach (AdvancedWellBranch m in a) {
                Remove(m);
            }
        }

        /// <summary>
        /// Builds a fresh profile writer for one branch, feeds it the user-defined nodes, the
        /// perforation boundary pairs and the gas lift local fluid line, and writes the branch's
        /// flow path. The writer's keyword entries are then copied into KeywordInfoMap, tagged with
        /// the branch name. localFluids is shared by all branches in a single GenerateProfileLines
        /// call.
        /// </summary>
        private string GenerateBranchProfileLines(AdvancedWellBranch branch, HashSet<Fluid> localFluids, Dictionary<ModelItem, bool> writtenItems, ref HashSet<Fluid> usedFluids) {
            AdvancedWellProfileWriter a = new AdvancedWellProfileWriter(this.Operation, Enumerable.Empty<IOutputVariable>(), UidGenerator, false) {
                IsBranchInjection = branch.FlowDirection == FlowDirectionType.Injection,
                NeedToWritePipesimBuildLine = false
            };
            a.SetAdvancedWellWriterInfo(branch);
            a.PerforationLayerLineFunc = branch.GetLayerLineMethod;
            List<FlowPathNode> b = branch.ExtraNodes.ToList();
            foreach (UserDefinedFlowPathNode node in b.OfType<UserDefinedFlowPathNode>()) {
                a.AddUserDefinedEquipmentNode(node);
            }
            Dictionary<NamedItem, IBoundaryPairExtension> c = GetPerforationBoundaryPairs();
            a.SetBoundaryConditions(c);
            // Stays empty when the branch has no non-null fluid or no Perforation in its equipment
            // list.
            string d = string.Empty;
            foreach (Fluid f in branch.Fluids.Where(f => f != null)) {
                usedFluids.Add(f);
                Perforation perf = branch.EquipmentList.OfType<Perforation>().FirstOrDefault();
                if (perf != null) {
                    d = a.GasliftLocalFluidLine(perf.WellString.Borehole.WellHead, ref localFluids);
                }
            }
            FlowPath e = branch.GetFlowPath(this);
            // The flow path is sorted, where the branch requires it, before the writer walks it,
            // so the profile lines follow the branch's node order.
            branch.SortNodesIfRequired(e);
            var g = a.GenerateProfileLines(this.WellHead, new[] {
                e
            }, localFluids, Enumerable.Empty<MeasuredDataPoint>(), writtenItems);
            AdvancedWellProfileLineProvider h = new AdvancedWellProfileLineProvider(g, d, branch.InletLine());
            string i = a.GenerateSingleBranchInputLines(c, GetBranchEquipment(branch), branch.BranchName
                , false, null, false, true, null, ref usedFluids, h);
            // KeywordInfo objects are shared with the writer, so setting BranchName here also
            // changes them in the writer's map.
            foreach (KeyValuePair<int, KeywordInfo> k in a.KeywordInfoMap) {
                k.Value.BranchName = branch.BranchName;
                KeywordInfoMap.Add(k.Key, k.Value);
            }
            return i;
        }

        /// <summary>
        /// Maps each perforation branch's Perforation to its boundary pair. A later branch for the
        /// same perforation overwrites an earlier one, and the cast throws if a pair does not
        /// implement IBoundaryPairExtension.
        /// </summary>
        private Dictionary<NamedItem, IBoundaryPairExtension> GetPerforationBoundaryPairs() {
            Dictionary<NamedItem, IBoundaryPairExtension> a = new Dictionary<NamedItem, IBoundaryPairExtension>();
            foreach (PerforationBranch branch in this.OfType<PerforationBranch>()) {
                a[branch.Perforation] = (IBoundaryPairExtension)branch.BoundaryPair;
            }
            return a;
        }

        /// <summary>
        /// Drops equipment attached to a well string and keeps every other item. It then places the
        /// wellhead last for injection and first otherwise. For example, in production, [choke
        /// without a well string, valve on tubing] becomes [WellHead, choke].
        /// </summary>
        private IEnumerable<NamedItem> GetBranchEquipment(AdvancedWellBranch branch) {
            List<NamedItem> a = new List<NamedItem>();
            foreach (NamedItem item in branch.EquipmentList) {
                Equipment b = item as Equipment;
                if (b == null || b.WellString == null) {
                    a.Add(item);
                }
            }
            if (branch.FlowDirection == FlowDirectionType.Injection) {
                a.Add(this.WellHead);
            } else {
                a.Insert(0, this.WellHead);
            }
            return a;
        }

        /// <summary>
        /// The second removal is needed because updating flow directions can make branches invalid.
        /// The ordinal sort by name gives a culture-independent branch order for the output.
        /// </summary>
        public void ValidateBranches() {
            RemoveInvalidBranches();
            foreach (AdvancedWellBranch branch in this.Where(b => b.FlowDirectionDependsOnOtherBranches)) {
                branch.UpdateFlowDirection(this);
            }
            RemoveInvalidBranches();
            Sort((x, y) => string.CompareOrdinal(x.BranchName, y.BranchName));
        }

        #endregion

        #region Public Properties

        public Dictionary<int, KeywordInfo> KeywordInfoMap {
            get {
                return keywordInfoMap;
            }
        }

        /// <summary>
        /// Recomputed on each access as the set union of every branch's boundary lines, with
        /// duplicates merged by BoundaryLineBase equality. If some branch has a bottom tubing
        /// junction but no line carries that junction's name, an injection JunctionBoundaryLine
        /// named from the casing well string is added. The result is ordered by name.
        /// </summary>
        public IEnumerable<BoundaryLineBase> BoundaryLines {
            get {
                IEnumerable<BoundaryLineBase> a = this.SelectMany(b => b.BoundaryLines());
                HashSet<BoundaryLineBase> bla = new HashSet<BoundaryLineBase>(a);
                bool d = this.Any(BranchJunctionHelper.BranchHasBottomTubingJunction);
                if (!d) {
                    return bla.OrderBy(b => b.Name);
                }
                var e = bla.FirstOrDefault(IsBottomTubingJunctionLine);
                if (e == null) {
                    string junctionName = BranchJunctionHelper.GetTubingJunctionName(this, DataProvider.WellHead.DefaultBorehole.CasingWellString);
                    bla.Add(new JunctionBoundaryLine(junctionName, null, FlowDirectionType.Injection));
                }
                return bla.OrderBy(b => b.Name);
            }
        }

        /// <summary>
        /// Writes one line per boundary line with non-empty text. Each line gets a UID from the
        /// generator keyed on its durable id, and that UID is recorded in KeywordInfoMap and
        /// appended as the profile reference. For UID 17, the line ends with ".PROFILE 17" in any
        /// culture.
        /// </summary>
        public string GenerateBoundaryLines() {
            StringBuilder a = new StringBuilder();
            List<BoundaryLineBase> b = BoundaryLines.ToList();
            foreach (BoundaryLineBase line in b) {
                string d = line.GenerateBoundaryLine();
                if (!string.IsNullOrEmpty(d)) {
                    int e = UidGenerator.GetNextUID(line.DurableId.Instance);
                    KeywordInfoMap[e] = new KeywordInfo(line.DurableId) { Keyword = line.MainCode, Uid = e, Label = line.Name };
                    d += string.Format(CultureInfo.InvariantCulture, ".PROFILE {0}", e);
                    a.AppendLine(d);
                }
            }
            return a.ToString();
        }

        /// <summary>
        /// In network runs, NetworkBranchValidator prunes branches before anything is written.
        /// usedFluidSet collects the fluids of every branch, the fixed gas lift injection fluid and
        /// the fluids of active injectors. Each branch's writer may add to it further through the
        /// ref parameter.
        /// </summary>
        public string GenerateProfileLines(ref HashSet<Fluid> usedFluidSet) {
            if (IsNetworkSimulation) {
                NetworkBranchValidator a = new NetworkBranchValidator(this);
                a.RemoveInvalidBranches();
            }

            StringBuilder b = new StringBuilder();
            HashSet<Fluid> c = new HashSet<Fluid>();
            foreach (AdvancedWellBranch branch in this) {
                foreach (Fluid branchFluid in branch.Fluids) {
                    usedFluidSet.Add(branchFluid);
                }
            }

            if (this.WellHead.UseGasLiftFixedInjectionInAdvancedWell) {
                // Fixed gas lift injection takes its fluid from the outer well string outlet when
                // injecting through the outer string of concentric tubing, and from the casing
                // outlet otherwise.
                usedFluidSet.Add(this.WellHead.IsInjectionThroughOuterTubingInConcentricTubing
                    ? this.WellHead.DefaultBorehole.OuterWellString.StreamOutlet.GetAssociatedFluid(this.Operation.Model)
                    : this.WellHead.CasingWellStringStreamOutlet.GetAssociatedFluid(this.Operation.Model));
            }

            IEnumerable<Fluid> d = this.WellHead.AllEquipments<Injector>().Where(x => x.IsActive).Select(GetInjectorFluid);
            foreach (Fluid fluid in d) {
                usedFluidSet.Add(fluid);
            }
            foreach (AdvancedWellBranch branch in this) {
                try {
                    // A new written-items map per branch means each branch block can write the
                    // same model items again.
                    Dictionary<ModelItem, bool> e = new Dictionary<ModelItem, bool>();
                    b.AppendFormat(".DATA REG:{0} -name {1} -type {2}", "profile", branch.BranchName, BranchTypes.Profile);
                    b.Append(GenerateBranchProfileLines(branch, c, e, ref usedFluidSet));
                    b.AppendLine().AppendLine(".DATAEND").AppendLine();
                    var f = branch.EquipmentMapForResults.ToList();
                    // A branch with no result equipment still gets its profile block but no
                    // entries in the equipment and topology maps.
                    if (!f.Any()) continue;
                    // Map keys use the trimmed branch name, so result lookups must trim names the
                    // same way.
                    BranchEquipmentMap[branch.BranchName.Trim()] = f;
                    // The topology records the branch ends as virtual junctions built from its
                    // from and to labels.
                    VirtualJunction g = new VirtualJunction(branch.FromLabel);
                    VirtualJunction h = new VirtualJunction(branch.ToLabel);
                    BranchTopologyMap[branch.BranchName.Trim()] = new Tuple<INamedExtension, INamedExtension>(g, h);
                } catch (Exception ex) {
                    Console.WriteLine(ex);
                    throw;
                }
            }

            // The collection is registered for the operation before the maps are passed to result
            // consumers.
            BranchCollectionRegistry.RegisterNewInstance(this.Operation, this);
            // Only non-network runs publish the maps here. The sensitivity value provider receives
            // them only when it implements IBranchEquipmentAndTopology, while ResultsHelper always
            // receives them.
            if (!IsNetworkSimulation) {
                SystemPerformanceOperation a = this.Operation as SystemPerformanceOperation;
                if (a != null) {
                    IBranchEquipmentAndTopology s = a.CurrentKeywordSensitivityValueProvider as IBranchEquipmentAndTopology;
                    s ?.SetBranchEquipmentMap(this.Operation.Id, BranchEquipmentMap, BranchTopologyMap, BranchInfoForResultsMap);
                }

                ResultsHelper.SetBranchEquipmentMap(this.Operation.Id, BranchEquipmentMap, BranchTopologyMap, BranchInfoForResultsMap);
            }
            return b.ToString();
        }

        public IEnumerable<IAdvancedWellBranch> GetConnectedBranches(string junctionName) {
            return this.Where(branch => branch.IsConnectedTo(junctionName));
        }

        /// <summary>
        /// The source is excluded by reference, and a branch counts as connected when it touches
        /// either end label of the source.
        /// </summary>
        public IEnumerable<IAdvancedWellBranch> GetConnectedBranches(IAdvancedWellBranch source) {
            List<AdvancedWellBranch> a = this.Where(branch => source != branch).ToList();
            return a.Where(branch => branch.IsConnectedTo(source.FromLabel) || branch.IsConnectedTo(source.ToLabel));
        }

        public IEnumerable<T> BranchesOfType<T>() where T : AdvancedWellBranch {
            return this.OfType<T>();
        }

        /// <summary>
        /// isValidMethod may be null; it is handed unchanged to ConnectedBranchesInfo.
        /// </summary>
        public IConnectedBranchesInfo GetConnectedBranchesInfo(AdvancedWellBranch sourceBranch, string startOrEndNodeName, Func<AdvancedWellBranch, bool> isValidMethod = null) {
            return new ConnectedBranchesInfo(this, sourceBranch, startOrEndNodeName, isValidMethod);
        }

        public Velroren.Production.Engineering.Model.StandardDomain.Operation Operation {
            get {
                return DataProvider.Operation;
            }
        }

        public WellHead.FlowStatus FlowStatus {
            get {
                return flowStatus;
            }
        }

        public List<FlowPath> FlowPaths {
            get {
                return flowPaths;
            }
            private set {
                flowPaths = value;
            }
        }

        public IDualStringGlvInfo DualStringGlvInfo {
            get {
                return dualStringGlvInfo;
            }
        }

        public IWellTubingInfo WellTubingInfo {
            get {
                return wellTubingInfo;
            }
            private set {
                wellTubingInfo = value;
            }
        }

        /// <summary>
        /// Each of these three flags checks the flow status against a fixed set of values.
        /// CasingAndBothTubings sets all three flags, while MainTubingOnly sets only
        /// WellHasMainFlow.
        /// </summary>
        public bool WellHasSecondaryFlow {
            get {
                return FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.CasingAndSecondaryTubingOnly ||
                       FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.CasingAndBothTubings ||
                       FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.SecondaryTubingOnly ||
                       FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.MainAndSecondaryTubingOnly;
            }
        }

        public bool WellHasMainFlow {
            get {
                return FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.CasingAndMainTubingOnly ||
                       FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.CasingAndBothTubings ||
                       FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.MainTubingOnly ||
                       FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.MainAndSecondaryTubingOnly;
            }
        }

        public bool WellHasCasingFlow {
            get {
                return FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.CasingAndMainTubingOnly ||
                       FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.CasingAndSecondaryTubingOnly ||
                       FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.CasingAndBothTubings ||
                       FlowStatus == Velroren.Production.Engineering.Model.StandardDomain.WellHead.FlowStatus.CasingOnly;
            }
        }

        public IEnumerable<FlowControlValve> FlowControlValves {
            get {
                return flowControlValves;
            }
        }

        public IEnumerable<GasLiftInjection> GasLiftInjections {
            get {
                return gasLiftInjections;
            }
        }

        public IEnumerable<SlidingSleevePathNode> FlowControlValveNodes {
            get {
                return flowControlValveNodes;
            }
        }

        public IEnumerable<GasLiftInjectionValvePathNode> GasLiftInjectionNodes {
            get {
                return gasLiftInjectionNodes;
            }
        }

        public IEnumerable<PerforationFlowPathNode> PerforationNodesBelowBottomLongerTubing {
            get {
                return perforationNodesBelow;
            }
        }

        public IEnumerable<PerforationFlowPathNode> PerforationNodesAboveBottomLongerTubing {
            get {
                return perforationNodesAbove;
            }
        }

        public IEnumerable<PerforationFlowPathNode> PerforationNodes {
            get {
                return perforationNodes;
            }
        }

        public IEnumerable<Packer> Packers {
            get {
                return packers;
            }
        }

        public WellHead WellHead {
            get {
                return DataProvider.WellHead;
            }
        }

        /// <summary>
        /// The first call for a perforation computes its ordered split nodes and caches them by
        /// perforation id. Later calls for any node of that perforation return the same cached
        /// sequence.
        /// </summary>
        public IEnumerable<PerforationFlowPathNode> SplitPerfsNodes(PerforationFlowPathNode perfNode) {
            IEnumerable<PerforationFlowPathNode> result;
            if (splitPerfsCache.TryGetValue(perfNode.Perforation.Id, out result)) {
                return result;
            }
            result = perfNode.Perforation.GetOrderedSplitPerforationFlowPathNodes();
            splitPerfsCache[perfNode.Perforation.Id] = result;
            return result;
        }

        /// <summary>
        /// Throws when the tubing info has no short-long range. It keeps the split nodes whose top
        /// and bottom depths the range accepts, and reports whether perfNode's split index matches
        /// the deepest-topped of them. With splits 0, 1 and 2 where only 0 and 1 fall inside the
        /// range, only split 1 returns true. It returns false when no split qualifies.
        /// </summary>
        public bool IsLastSplitInShortLongRange(PerforationFlowPathNode perfNode) {
            DoubleRange range = WellTubingInfo.ShortLongRange;
            if (range == null) {
                throw new ArgumentNullException(JetBrains.Annotations.EncodedStrings.Decode("", 46131));
            }

            IEnumerable<PerforationFlowPathNode> pesp = SplitPerfsNodes(perfNode);
            pesp = pesp.Where(p => range.IsWithin(new[] { p.TopPerf, p.BottomPerf })).OrderBy(p => p.TopPerf);
            if (!pesp.Any())
                return false;

            bool isLast = perfNode.IndexSplit == pesp.Last().IndexSplit;
            return isLast;
        }

        /// <summary>
        /// Searches the operation's boundary conditions, not the data provider's, for the first one
        /// whose node is the same object as the perforation's parent. It throws
        /// NullReferenceException with a message when there is none.
        /// </summary>
        public BoundaryPair GetPerforationBoundaryCondition(PerforationFlowPathNode perfNode) {
            BoundaryPair bp = (from b in this.Operation.BoundaryConditions
                               where perfNode.ParentObject == b.BoundaryNode
                               select b).FirstOrDefault() ?? throw new NullReferenceException("Boundary condition not found for perforation");

            return bp;
        }

        #endregion

        /// <summary>
        /// Used by RemoveInvalidBranches; validity is judged against this collection, so it can
        /// depend on the other branches present.
        /// </summary>
        private bool IsInvalidBranch(AdvancedWellBranch m) {
            return !m.IsBranchValid(this);
        }

        /// <summary>
        /// Used by BoundaryLines to detect whether the bottom tubing junction already has a line.
        /// </summary>
        private bool IsBottomTubingJunctionLine(BoundaryLineBase n) {
            return BranchJunctionHelper.IsBottomTubingJunction(this, n.Name);
        }

        /// <summary>
        /// Resolves an injector's fluid through the operation's model, for the used-fluid set in
        /// GenerateProfileLines.
        /// </summary>
        private Fluid GetInjectorFluid(Injector l) {
            return l.GetAssociatedFluid(this.Operation.Model);
        }
    }
}
