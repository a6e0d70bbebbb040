namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    using System.Collections.Generic;
    using System.Linq;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

    /// <summary>
    /// provide utilities for
    /// 1. exported equipment names of a wellbore
    /// 2. convenient access to some operation objects, that are easier to find from this class rather from TubingNodeElement
    /// </summary>
    public class SysPerformanceDataProvider : ISysPerformanceDataProvider
    {
        /// <summary>
        /// list of equipments representing surface for existing well-heads and other node-objects
        /// </summary>
        private readonly HashSet<string> surfaceEquipmentNames;
        
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Operation operation;
        
        private bool isNetworkSimulation;

        /// <summary>
        /// Full operation object for which data will be provided
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Operation Operation
        {
            get
            {
                return operation;
            }
        }

        /// <summary>
        /// If true, the system performance results data (nodal dP, Z and T) has to be constructed from ORB results
        /// This path is used also for true network models with HX simulation mode
        /// </summary>
        public bool IsNetworkSimulation
        {
            get
            {
                return isNetworkSimulation;
            }
            set
            {
                isNetworkSimulation = value;
            }
        }
        
        public BoundaryPair GetBoundaryPairFromPerf(Perforation perf)
        {
            if (perf != null)
            {
                return BoundaryConditions.FirstOrDefault(b => perf == b.BoundaryNode);
            }

            return null;
        }

        /// <summary>
        /// Gets the branch equipment map - map of each branch to all equipments that are connected to it on
        /// parent to child path - this data are used for construction of data related to single well bore
        /// </summary>
        public Dictionary<string, IList<INamedExtension>> BranchEquipmentMap
        {
            get
            {
                return branchEquipmentMap;
            }
        }

        /// <summary>
        /// Gets the branch topology map - for each branch contains tuple of 'from' and 'to' element names
        /// 'from' and 'to' are defined from pvt perspective - in case of normal pipelines, from is upstream
        /// to is downstream (for not-normal pipelines differs)
        /// </summary>
        public Dictionary<string, System.Tuple<INamedExtension, INamedExtension>> BranchTopologyMap
        {
            get
            {
                return branchTopologyMap;
            }
        }

        /// <summary>
        /// Gets a map - name to branch information for results
        /// </summary>
        public Dictionary<string, NetworkBranchInfoForResults> BranchInfoForResultsMap
        {
            get
            {
                return branchInfoForResultsMap;
            }
        }

        public IEnumerable<Equipment> BranchNodes(WellString ws)
        {
            List<Equipment> eqs;
            if (!ConnectedEquipmentMap.TryGetValue(ws.Id, out eqs))
            {
                return Enumerable.Empty<Equipment>();
            }

            IEnumerable<Equipment> equipments = eqs;
            return equipments;
        }

        /// <summary>
        /// Gets the processed none well branches.
        /// IMPORTANT - this collection must not contain the In-flows - boundary pairs must have no defined end equipment
        /// - this is needed for NI - if the in-flows would be present in this collection, then in performance writing model,
        /// it would be processed as regular branch - and the exported well would be connected and also standard boundary pairs would be exported
        /// (both would be needed)
        /// </summary>
        public IEnumerable<Branch> ProcessedNoneWellBranches
        {
            get
            {
                return processedNoneWellBranches;
            }
        }

        /// <summary>
        /// End equipments - equipments that are not connected to any other Equipment on the right
        /// These equipments are used only in network simulation
        /// </summary>
        /// <param name="nodeName">The name of a node.</param>
        /// <returns>A boolean value indicating whether the nodeName exists in the surface equipment names or not</returns>
        public bool IsSurfaceEquipment(string nodeName)
        {
            return surfaceEquipmentNames.Contains(nodeName);
        }

        public WellHead WellHead
        {
            get
            {
                return wellHead;
            }
        }

        public IEnumerable<BoundaryPair> BoundaryConditions
        {
            get
            {
                return boundaryConditions;
            }
        }

        public string FixNodeNameForNetworkSimulation(WellString ws, string tubingNodeName)
        {
            if (!IsNetworkSimulation)
            {
                return tubingNodeName;
            }

            List<Equipment> eqs = BranchNodes(ws).ToList();
            if (!eqs.Any())
            {
                return tubingNodeName;
            }

            var tubingEquipment = eqs.First() is WellHead ? eqs.Last() : eqs.First();
            tubingNodeName = tubingEquipment.Name;
            return tubingNodeName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SysPerformanceDataProvider"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="well">The well head.</param>
        /// <param name="boundaryConditions">The boundary conditions.</param>
        /// <param name="branchEquipmentMap">The branch equipment map (from branch to all equipments that are connected to it).</param>
        /// <param name="branchInfoForResults">The branch information for results.</param>
        /// <param name="branchTopologyMap">The branch topology map.</param>
        public SysPerformanceDataProvider(
            Velroren.Production.Engineering.Model.StandardDomain.Operation operation, WellHead well, IEnumerable<BoundaryPair> boundaryConditions,
            Dictionary<string, IList<INamedExtension>> branchEquipmentMap,
            Dictionary<string, System.Tuple<INamedExtension, INamedExtension>> branchTopologyMap,
            Dictionary<string, NetworkBranchInfoForResults> branchInfoForResults)
        {
            this.operation = operation;
            this.boundaryConditions = boundaryConditions;
            wellHead = well;

            this.branchEquipmentMap = branchEquipmentMap;
            branchInfoForResultsMap = branchInfoForResults;
            this.branchTopologyMap = branchTopologyMap;

            var equipmentCollector = new WellBranchEquipmentCollector(well, operation);

            /* connected equipments, its needed also for boundary
             * conditions, because boundary conditions does not have such information
             * and in separators and rotating equipments we have to have also information
             * at which connector the given branch is connected to the equipment (inletsplit, outlet, gaslift gauge, heat exchanger inlet)
             * */
            connectedEquipments = equipmentCollector.FindConnectedEquipments();
            surfaceEquipmentNames = equipmentCollector.SurfaceEquipmentNames;
            /* some branches are discarded however needed in global system performance - will be processed by this collection */
            processedNoneWellBranches = equipmentCollector.ProcessedNoneWellBranches;
        }
        
        /// <summary>
        /// from branch to all equipments that are connected to it on parent to child path
        /// this data are used for construction of data related to single well bore
        /// </summary>
        private readonly Dictionary<string, IList<INamedExtension>> branchEquipmentMap;

        /// <summary>
        /// Gets a map - tube name to from label and to label
        /// IMPORTANT - this is not same as TheFromLabel and TheToLabel in Branch class, this is based on perspective of pvt
        /// - if the branch is not normal - this has reversed values
        /// </summary>
        private readonly Dictionary<string, System.Tuple<INamedExtension, INamedExtension>> branchTopologyMap;

        /// <summary>
        /// Gets a map - name to branch information for results
        /// </summary>
        private readonly Dictionary<string, NetworkBranchInfoForResults> branchInfoForResultsMap;

        /// <summary>
        /// from well-string wrapper object Id - to connected equipments
        /// </summary>
        private readonly Dictionary<int, List<Equipment>> connectedEquipments;

        /// <summary>
        /// branches that are not part of well - used for global system performance
        /// </summary>
        private readonly IEnumerable<Branch> processedNoneWellBranches;

        /// <summary>
        /// The well head
        /// </summary>
        private readonly WellHead wellHead;

        /// <summary>
        /// boundary pair conditions
        /// </summary>
        private readonly IEnumerable<BoundaryPair> boundaryConditions;
        
        private Dictionary<int, List<Equipment>> ConnectedEquipmentMap
        {
            get
            {
                return connectedEquipments;
            }
        }
    }
    
    public static class SysPerformanceDistributedOutputVariableMapper
    {
        /// <summary>
        /// The system performance distributed map.
        /// </summary>
        private static readonly Dictionary<string, string> nodeVariableMap = new Dictionary<string, string>
        {
            { StringDecryptor.Decrypt("ʐˡ˝ˢ˞", 1129), StringDecryptor.Decrypt("ȆƉǎț", 50371) },
            { StringDecryptor.Decrypt("ʾ˨˚˩˛˙", 18080), StringDecryptor.Decrypt("ʾ˨˚˩˛˙", 18080) },
            { StringDecryptor.Decrypt("˵˰˫˴˳˲ˬˬ", 61289), StringDecryptor.Decrypt("˵˰˫˴˳˲ˬˬ", 61289) },
            { StringDecryptor.Decrypt("˛˗ˠ˝˞˝˟", 9494), StringDecryptor.Decrypt("˛˗ˠ˝˞˝˟", 9494) },
            { StringDecryptor.Decrypt("˘˟˗˞ˬ", 35224), StringDecryptor.Decrypt("˘˟˗˞ˬ", 35224) },
            { StringDecryptor.Decrypt("ˤˠ˔˝˚˵ˬ", 25018), StringDecryptor.Decrypt("ˤˠ˔˝˚˵ˬ", 25018) },
            { StringDecryptor.Decrypt("˸˼˰˝˸˴˲˝˚˵ˬ", 51918), StringDecryptor.Decrypt("˸˼˰˝˸˴˲˝˚˵ˬ", 51918) },
            { StringDecryptor.Decrypt("˗˞˛˸˼", 17749), StringDecryptor.Decrypt("˗˞˛˸˼", 17749) },
            { StringDecryptor.Decrypt("ʗʟʣʜʘ", 17778), StringDecryptor.Decrypt("ʗʟʣʜʘ", 17778) },
            { StringDecryptor.Decrypt("ˁ˩˚ˇˀ", 49268), StringDecryptor.Decrypt("ˁ˩˚ˇˀ", 49268) },
            { StringDecryptor.Decrypt("ʝʝʝʞʷ", 45391), StringDecryptor.Decrypt("ʝʝʝʞʷ", 45391) },
            { StringDecryptor.Decrypt("ʝʝʝʟʰ", 20330), StringDecryptor.Decrypt("ʝʝʝʟʰ", 20330) },
            { StringDecryptor.Decrypt("ʝʝʝʜʲ", 62598), StringDecryptor.Decrypt("ʝʝʝʜʲ", 62598) },
            { StringDecryptor.Decrypt("˿̙˩˛˙˟", 39202), StringDecryptor.Decrypt("∎⍇∊⍉", 18542) },
            { StringDecryptor.Decrypt("ʕˠ˛ʘʘ", 32963), StringDecryptor.Decrypt("ʕˠ˛ʘʘ", 32963) },
            { StringDecryptor.Decrypt("ʯ˰ˠˇ˴˹˵ʜ", 46095), StringDecryptor.Decrypt("ʯ˰ˠˇ˴˹˵ʜ", 46095) },
            { StringDecryptor.Decrypt("˿̀˗˘˙˚", 14380), StringDecryptor.Decrypt("˿̀˗˘˙˚", 14380) },
            { StringDecryptor.Decrypt("˷˲˸˵˰˼ˬ", 13235), StringDecryptor.Decrypt("˷˲˸˵˰˼ˬ", 13235) },
            { StringDecryptor.Decrypt("ʜˠ˸˼ʘ", 27192), StringDecryptor.Decrypt("ʜˠ˸˼ʘ", 27192) },
            { StringDecryptor.Decrypt("ʜˠ˸˼˯˶˷ʗ", 59566), StringDecryptor.Decrypt("ʜˠ˸˼˯˶˷ʗ", 59566) },
            { StringDecryptor.Decrypt("˲ˠ˸˼˷˲˸˵˰˼ˬ", 50164), StringDecryptor.Decrypt("˲ˠ˸˼˷˲˸˵˰˼ˬ", 50164) },
            { StringDecryptor.Decrypt("˞˸˷ˁ", 28473), StringDecryptor.Decrypt("˞˸˷ˁ", 28473) },
            { StringDecryptor.Decrypt("˲ˠ˸˼˷˲˸˵ˏ˩˹˸˷˞", 33495), StringDecryptor.Decrypt("˲ˠ˸˼˷˲˸˵ˏ˩˹˸˷˞", 33495) },
            { StringDecryptor.Decrypt("˸˰˞˝˺˸˼˴˷˺˸˗˰", 12195), StringDecryptor.Decrypt("˸˰˞˝˺˸˼˴˷˺˸˗˰", 12195) },
            { StringDecryptor.Decrypt("˿̀˳˽˚˗˺ʴ˯", 49250), StringDecryptor.Decrypt("˿̀˳˽˚˗˺ʴ˯", 49250) },
            { StringDecryptor.Decrypt("˗˚˚˩˜˸˚˫˴ˊˤˠ˺ˊ˕˴ʞ", 30852), StringDecryptor.Decrypt("˗˚˚˩˜˸˚˫˴ˊˤˠ˺ˊ˕˴ʞ", 30852) }
        };
        
        public static bool HasEquivalentNodeVariable(string variableName, out string equivalentVariable)
        {
            return nodeVariableMap.TryGetValue(variableName, out equivalentVariable);
        }
    }
}
