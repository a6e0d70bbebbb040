using System;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Core.ImplM;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using DomainOperation = Velroren.Production.Engineering.Model.StandardDomain.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    #region Definition

    /// <summary>
    /// Base class for writing anything
    /// </summary>
    internal abstract class BaseWriter : IWriter, IBaseEquipmentWriter, ISubcodeProvider
    {
        public const string GAS_SEPARATOR_SUFFIX = " Gas Separator";

        /// <summary>
        /// generate full input cards for item by calling the specific writer for any given item and merging the result of that writer into the result of this writer
        /// </summary>
        /// <param name="item">item for which the input cards should be written</param>
        /// <returns>writtern input cards for item</returns>
        public abstract string GenerateFullInputLines(ModelItem item);

        #region Common Implementations

        protected const string BranchNameSeparator = "_";
        public const string BRANCH_NAME = "branch name='";
        public const string END_BRANCH = "end branch";
        public const string BEGIN_BRANCH = "begin branch name='";
        public const string SiLine = "UNITS\tinput = ENG output = SI";
        public const string EngLine = "UNITS\tinput = ENG output = ENG";
        public const string SepDiscard = "injfluid\tuse = *sep_discard";
        /// <summary>The character that starts a comment line of the written input.</summary>
        public const string CommentCharacter = "!";
        /// <summary>The end of a line of the written input.</summary>
        public static readonly string NewLine = Environment.NewLine;

        private static readonly Dictionary<Type, Func<DomainOperation, Perforation, IBoundaryPairExtension, double>>
            pressureFunctions = new Dictionary<Type, Func<DomainOperation, Perforation, IBoundaryPairExtension, double>>
            {
                { typeof(ESPDesignOperation), GetPressureForGL },
                { typeof(GLDiagnosticsOperation), GetPressureForGL },
                { typeof(GLDesignOperation), GetPressureForGL },
                { typeof(GLDipOperation), GetPressureForGL },
                { typeof(GLResponseOperation), GetPressureForGL },
                { typeof(SystemPerformanceOperation), GetPressureForGL }
            };

        private static readonly Dictionary<Type, Func<DomainOperation, Perforation, IBoundaryPairExtension, double>>
            temperatureFunctions = new Dictionary<Type, Func<DomainOperation, Perforation, IBoundaryPairExtension, double>>
            {
                { typeof(ESPDesignOperation), GetTemperatureForGL },
                { typeof(GLDiagnosticsOperation), GetTemperatureForGL },
                { typeof(GLDesignOperation), GetTemperatureForGL },
                { typeof(GLDipOperation), GetTemperatureForGL },
                { typeof(GLResponseOperation), GetTemperatureForGL },
                { typeof(SystemPerformanceOperation), GetTemperatureForGL }
            };

        //provides a translation between commonweb item names and those the engine expects.
        private static readonly Dictionary<string, string> customKeywordMap = new()
        {
            { CoreResourceStrings.Watercut_Name.ToLower(), JetBrains.Annotations.dh17u8.mf5ztghr("ôÿøüò", 183) }
        };

        internal static readonly HashSet<string> MetricAndSiUnitSystemNames = new HashSet<string>
        {
            PipesimUnitsM.PipesimMetricString,
            PipesimUnitsM.PipesimSIString
        };

        /// <summary>
        /// Thermal conductivity customised writer for the specific operation type
        /// </summary>
        protected Writers.ThermalConductivityWriter ConductivityWriter { get; }
        /// <summary>
        /// Well heat transfer customised writer for the specific operation type
        /// </summary>
        protected Writers.WellHeatTransferWriter WellHeatTransferWriter { get; }

        private Model _model;
        private readonly bool _ignoreInactive;

        // each writer has to hold its own list. If the Writers are initiated more than once, the previous list will
        // stay in the memory.
        protected EngineUIDGenerator _engineUIDGenerator;
        protected Dictionary<int, KeywordInfo> _keywordInfoMap;

        protected IDictionary<NamedItem, IBoundaryPairExtension> boundaryConditions;

        private DomainOperation _operation;

        // maintains a track of the files that are referenced by the operation like Accumulator EC file, Ambient Temp Profiles etc...
        // This will be used to copy all items that are referenced from the source folder to all engine instances' working directories.
        public bool IgnoreInactive => _ignoreInactive;
        private List<OperationInput.FileInfo> _refrencedFiles = new List<OperationInput.FileInfo>();

        /// <summary>
        /// The Keywords from Main Code Object
        /// </summary>
        private readonly IReadOnlyDictionary<string, string> _mainCodeItems;

        // A list of equipment types for common boundary conditions

        // Engine UIDs should all be unique for each equipment type/placement
        private readonly HashSet<Type> m_engineUIDsTypes =
            new HashSet<Type>
            {
                typeof(WellHead),
                typeof(Sink),
                typeof(Source),
                typeof(TwoPhaseSeparator),
                typeof(ThreePhaseSeparator),
            };

        /// <summary>
        /// Creates an instance of BaseWriter
        /// </summary>
        /// <param name="operation">operation for which the code is to be written</param>
        protected BaseWriter(DomainOperation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool ignoreInactive)
            : this(operation, mainCodeItems, new EngineUIDGenerator(),
                new Dictionary<int, KeywordInfo>(), ignoreInactive)
        {
        }

        /// <summary>
        /// Creates an instance of BaseWriter
        /// </summary>
        /// <param name="operation">operation for which the code is to be written</param>
        protected BaseWriter(DomainOperation operation, IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfoMap, bool ignoreInactive)
        {
            _operation = operation;
            _ignoreInactive = ignoreInactive;
            _mainCodeItems = mainCodeItems;
            _engineUIDGenerator = engineUIDGenerator;
            _keywordInfoMap = keywordInfoMap;

            ConductivityWriter = new Writers.ThermalConductivityWriter(operation);
            WellHeatTransferWriter = new WellHeatTransferWriter(operation);
        }

        public void AddSepDiscard(StringBuilder stringBuilder)
        {
            // if we already have it, skip the writing
            var currentContent = stringBuilder.ToString();
            var index = currentContent.IndexOf(JetBrains.Annotations.dh17u8.mf5ztghr("", 7988), StringComparison.InvariantCulture);
            if (index >= 0)
            {
                return;
            }

            stringBuilder.Append(JetBrains.Annotations.dh17u8.mf5ztghr("", 7988));
            // add the line break
            stringBuilder.AppendLine();
        }

        public Model Model => _model;

        public Dictionary<int, KeywordInfo> KeywordInfoMap => _keywordInfoMap;

        public List<OperationInput.FileInfo> RefrencedFiles => _refrencedFiles;
        /// <summary>
        /// Gets/Sets the operation
        /// </summary>
        public DomainOperation Operation
        {
            get => _operation;
            set
            {
                _operation = value;
                _model = _operation?.Model;
            }
        }

        /// <summary>
        /// Current Working Directory
        /// </summary>
        public string CurrentWorkingDirectory { get; set; }

        public EngineUIDGenerator EngineUIDGenerator => _engineUIDGenerator;

        public System.Collections.ObjectModel.ReadOnlyDictionary<int, string> GetUIDToDurableIdMap()
        {
            return _engineUIDGenerator.UIDToDurableIdMap;
        }

        public System.Collections.ObjectModel.ReadOnlyDictionary<string, IEnumerable<int>> GetDurableIdToUIDMap()
        {
            return _engineUIDGenerator.DurableIdToUIDMap;
        }

        protected bool IsSurfaceEquipment(Equipment equipment)
        {
            return equipment is WellHead || equipment is Source || equipment is Sink;
        }

        public Func<NamedItem, bool> IsActiveFunc { get; set; }

        public void SetBoundaryConditions(Dictionary<NamedItem, IBoundaryPairExtension> bc)
        {
            boundaryConditions = bc;
        }

        //Simlet itemOrId IS AN Equipment
        public bool IsActive(NamedItem item)
        {
            if (IsActiveFunc != null && item is Equipment)
            {
                return IsActiveFunc(item);
            }

            var isActive = this.IgnoreInactive || item.IsActive;
            if (isActive)
            {
                return true;
            }

            if (item is WellHead)
            {
                if (IsWellInNetworkSimulation())
                {
                    return false;
                }

                if (Operation is NetworkSimOperation networkOperation && !networkOperation.UseSurfaceBoundaryConditions)
                {
                    isActive = true;
                }
            }

            return isActive;
        }

        private bool IsWellInNetworkSimulation()
        {
            if (Operation is WellOptimizerOperation)
            {
                return true;
            }

            return Operation is WellCurvesOperation optimizer && optimizer.ParentOperation != null;
        }

        private bool IsCalledByWellOptimizer()
        {
            if (Operation is NetworkSimOperation || Operation is WellOptimizerOperation)
            {
                return true;
            }

            return Operation is WellCurvesOperation optimizer && optimizer.ParentOperation != null;
        }

        protected string GetBypassLine(NamedItem item)
        {
            if (item.IsActive)
            {
                return string.Empty;
            }

            if (_ignoreInactive && !m_engineUIDsTypes.Contains(item.GetType()))
            {
                return JetBrains.Annotations.dh17u8.mf5ztghr("", 13107);
            }

            return string.Empty;
        }

        public string GetUidLine(int uid, NamedItem item)
        {
            var uidLine = string.Format(CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 47509), uid, GetBypassLine(item));
            return uidLine;
        }

        /// <summary>
        /// Retrieves boundary objects for network optimiser associated with the well head.
        /// Returns the first associated boundary object.
        /// </summary>
        /// <param name="item"> Equipment.</param>
        /// <param name="op"> NetworkSimOperation or WellOptimiserOperation.</param>
        /// <returns>Boundary conditions.</returns>
        protected BoundaryPair GetOptimizerBoundaryPair(NamedItem item, IOperation op)
        {
            var optimizerOperation = op as WellOptimizerOperation;
            if (optimizerOperation == null && op is WellCurvesOperation wellCurvesOperation)
            {
                optimizerOperation = wellCurvesOperation.ParentOperation;
            }

            if (optimizerOperation == null)
            {
                return null;
            }

            if (!(item is WellHead wellHead))
            {
                return null;
            }

            var selectedBoundaryConditions = optimizerOperation.BoundaryConditions
                .FirstOrDefault(c => c.BoundaryNode.DurableId == wellHead.DurableId);

            if (selectedBoundaryConditions != null)
            {
                return selectedBoundaryConditions;
            }
            return null;
        }

        /// <returns>true if operation should be continued, ignoring this item</returns>
        protected bool CheckCondition(IBoundaryPairExtension condition, NamedItem item)
        {
            //if in sim wells that are injection sink/source or network production with no BC network producers always need to ignore item with no BC
            if (condition == null)
            {
                if (Operation is NetworkSimOperation)
                {
                    ThrowMissingConditionEx(string.Format(CoreResourceStrings.MissingCondition, item.Name, Operation.Name));
                }
                else if (Operation is NodalAnalysisOperation)
                {
                    var nodalOp = Operation as NodalAnalysisOperation;
                    if (nodalOp.Producer is WellHead && !((WellHead)nodalOp.Producer).IsInjection)
                    {
                        ThrowMissingConditionEx(string.Format(CoreResourceStrings.MissingCondition, item.Name, Operation.Name));
                    }
                }
            }
            else if (!condition.IsActive)
            {
                return false;
            }

            return true;
        }

        protected bool CheckConditionForFluidWriting(IBoundaryPairExtension condition, NamedItem item, WellHead wh)
        {
            bool boundaryConditionFound = CheckCondition(condition, item);

            // Don't check for missing condition for optimizer operation on well.
            // This condition comes from network simulator and is sink/source and doesn't have BC inside it.
            if (!boundaryConditionFound)
            {
                WellOptimizerOperation optimizerOperation = Operation as WellOptimizerOperation;
                if (optimizerOperation != null)
                {
                    return true;
                }
                else
                {
                    WellCurvesOperation wellCurvesOperation = Operation as WellCurvesOperation;
                    if (wellCurvesOperation != null && wellCurvesOperation.ParentOperation != null)
                    {
                        return true;
                    }
                }
            }

            return boundaryConditionFound;
        }

        protected virtual void SetNetworkName(Network network, string name)
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // lock the network since its name will be changed, which don't require unit conversion!
                transaction.Lock(network);

                network.Name = name;

                transaction.Commit();
            }
        }

        protected static IEnumerable<string> Split(string str, int maxLength)
        {
            for (int index = 0; index < str.Length; index += maxLength)
            {
                yield return str.Substring(index, Math.Min(maxLength, str.Length - index));
            }
        }
        public IReadOnlyDictionary<string, string> MainCodeItems => _mainCodeItems;
        /// <summary>
        /// Common Line Separator all StringBuilder Writers to convert Environment.NewLine and normalize EOL Characters
        /// </summary>
        internal static string LineSeparator =>
            stringLiteralsProvider.LineSeparator;

        protected static readonly f5x6xxi5lldve2jjxol8gn9 stringLiteralsProvider = new StringLiteralsProvider();

        // Returns Keyword from Keywords object identified by the individual equipment
        // and the subcode combination. Also handles the customized keywords which are not for StandardDomain namehelper datatable

        private string GetCustomizedKeyword(string mainCode)
        {
            // We would need to make keyword lower case to match the name-helper table for cases where the name helper table namehelper 
            // data row index contains ~ symbol
            string keywordLowerCased = mainCode.ToLower();

            if (!customKeywordMap.TryGetValue(keywordLowerCased, out var keyword))
            {
                return keywordLowerCased;
            }

            return keyword.ToLower();
        }

        /// <summary>
        /// Retrieve the keyword from main code for a subcode.
        /// </summary>
        /// <param name="equipmentId">Equipment Id</param>
        /// <param name="mainCode">Main Code</param>
        /// <param name="subCode">Sub Code</param>
        /// <returns>The keyword of the supplied main code and sub</returns>
        public string GetSubCodeKeyword(int equipmentId, string mainCode, string subCode)
        {
            // return right away if it could not find any keyword. there would be so many subcodes like Perfs with no keywords
            // but keywords need to be returned
            if (MainCodeItems == null || string.IsNullOrWhiteSpace(mainCode) || string.IsNullOrWhiteSpace(subCode))
            {
                return null;
            }

            var keywordWithoutCustomization = GetCustomizedKeyword(mainCode);

            string keyword;
            MainCodeItems.TryGetValue(equipmentId + JetBrains.Annotations.dh17u8.mf5ztghr("", 46727)
                                                  + keywordWithoutCustomization +
                                                  JetBrains.Annotations.dh17u8.mf5ztghr("", 46727) + subCode.ToLower(),
                out keyword);

            return keyword;
        }

        /// <summary>
        /// Throws a non-specific exception.
        /// </summary>
        protected static void ThrowMissingConditionEx(string exMsg)
        {
            throw new Exception(exMsg);
        }

        /// <summary>
        /// generates the line when one array value is provided
        /// </summary>
        protected static string GenerateArrayValuesLine(IEnumerable<double> array)
        {
            var arrayValues = JetBrains.Annotations.dh17u8.mf5ztghr("", 20496);
            var values = new List<string>();

            foreach (var val in array)
            {
                values.Add(EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 20919), val));
            }

            arrayValues += string.Join(JetBrains.Annotations.dh17u8.mf5ztghr("", 63455), values.ToArray());
            arrayValues += JetBrains.Annotations.dh17u8.mf5ztghr("", 60102);
            return arrayValues;
        }
   
        /// <summary>
        ///  Gets the fluid link in the deepest branch, ignoring the branch end types. If no Fluid Link is found at the
        /// end of a parent branch (or main), then this function must look at any linked tee branches to find
        /// a Fluid Link at the end of a chain of branches
        /// </summary>
        /// <returns>The fluid link, if one is found. Otherwise null</returns>
        public static FluidLink FindDeepestActiveInflowWithActiveCondition(WellHead wellHead)
        {
            var flowPath = wellHead.GetLongestFlowPath();
            if (flowPath == null || flowPath.Count == 0)
            {
                return null;
            }

            return flowPath[0].ParentObject as FluidLink;
        }

        public FluidLink FindDeepestActiveInflowWithActiveCondition_IgnoreInactive(WellHead wellHead)
        {
            FlowPath flowPath;
            if (IgnoreInactive)
            {
                var first = wellHead.DefaultBorehole.GenerateFlowPathsIgnoreInactive();
                flowPath = wellHead.GetLongestFlowPath(first);
            }
            else
            {
                flowPath = wellHead.GetLongestFlowPath();
            }

            if (flowPath == null || flowPath.Count == 0)
            {
                return null;
            }

            return flowPath[0].ParentObject as FluidLink;
        }

        /// <summary>
        /// Returns the pressure around the pair on basis of boundary condition usage.
        /// </summary>
        protected static double GetPressure(DomainOperation operation, Perforation perforation, IBoundaryPairExtension condition)
        {
            if (pressureFunctions.ContainsKey(operation.GetType()))
            {
                return pressureFunctions[operation.GetType()](operation, perforation, condition);
            }

            double pressure = perforation.ReservoirPressure;

            if (condition == null || DataHelper.IsNullObject(condition.GetLinkedZone()))
            {
                var associatedZone = perforation.GetAssociatedZone();
                if (associatedZone != null && !double.IsNaN(associatedZone.Pressure))
                {
                    pressure = associatedZone.Pressure;
                }

                if (condition != null && CanUseBoundary(operation))
                {
                    WellHead selectedWellHead = operation.Context as WellHead;

                    if ((selectedWellHead == null || selectedWellHead.IsInjection == false ||
                        !(operation is NodalAnalysisOperation)) && !double.IsNaN(condition.Pressure))
                    {
                        //For Production and Injection wells assume that the well head is open, then pressures are provided 
                        //by the user and these are the values to be provided to the engine
                        pressure = condition.Pressure;
                    }
                }
                else
                {
                    FluidLink deepestFluidLink = null;
                    WellHead wellHead = null;

                    if (operation.Context is WellHead)
                    {
                        wellHead = (WellHead)operation.Context;
                        deepestFluidLink = FindDeepestActiveInflowWithActiveCondition(wellHead);
                    }

                    if (operation is PressureTempProfileOperation
                        && deepestFluidLink != null && deepestFluidLink == perforation
                        && wellHead != null && !wellHead.IsInjection)
                    {
                        PressureTempProfileOperation ptpOp = operation as PressureTempProfileOperation;
                        if(ptpOp.CalculationVariableType != CalcVariableType.calcFlowrate && !double.IsNaN(ptpOp.InletPressure))
                        {
                            pressure = ptpOp.InletPressure;
                        }
                    }
                    else if (operation is SystemAnalysisOperation
                             && deepestFluidLink != null
                             && deepestFluidLink == perforation
                             && wellHead != null && !wellHead.IsInjection)
                    {
                        SystemAnalysisOperation systemOp = operation as SystemAnalysisOperation;
                        if (systemOp.CalculationVariableType != CalcVariableType.calcFlowrate && !double.IsNaN(systemOp.InletPressure))
                        {
                            pressure = systemOp.InletPressure;
                        }
                    }
                    else if (operation is ModelCalibrationOperation
                        && deepestFluidLink != null
                        && deepestFluidLink == perforation
                        && wellHead != null && !wellHead.IsInjection)
                    {
                        //Only Gas wells!
                        pressure = GetInletPressureForModelCalibration(operation as ModelCalibrationOperation, pressure);
                    }
                }
            }
            else if (CanUseBoundaryForNetwork(operation) && !double.IsNaN(condition.GetLinkedZone().Pressure))
            {
                pressure = condition.GetLinkedZone().Pressure;
            }

            return pressure;
        }

        /// <summary>
        /// Returns if original boundary can be used.
        /// </summary>
        public static bool CanUseBoundary(IOperation operation)
        {
            var observer = new Dictionary<Type, Func<IOperation, bool>>
            {
                { typeof(NetworkSimOperation), _ => true },
                { typeof(WellOptimizerOperation), _ => true },
                { typeof(NodalAnalysisOperation), _ => true },
                {
                    typeof(WellCurvesOperation),
                    _ =>
                    {
                        if (!(operation is WellCurvesOperation optimizer))
                        {
                            return false;
                        }

                        return optimizer.ParentOperation != null;
                    }
                }
            };
            return observer.ContainsKey(operation.GetType())
                   && observer[operation.GetType()](operation);
        }

        /// <summary>
        /// Returns if original boundary can be used for network.
        /// </summary>
        public static bool CanUseBoundaryForNetwork(IOperation operation)
        {
            var observer = new Dictionary<Type, Func<IOperation, bool>>
            {
                { typeof(NetworkSimOperation), _ => true },
                { typeof(WellOptimizerOperation), _ => true },
                {
                    typeof(WellCurvesOperation),
                    _ =>
                    {
                        if (!(operation is WellCurvesOperation optimizer))
                        {
                            return false;
                        }

                        return optimizer.ParentOperation != null;
                    }
                }
            };
            return observer.ContainsKey(operation.GetType())
                   && observer[operation.GetType()](operation);
        }

        /// <summary>
        /// Returns the temperature around the pair on basis of boundary condition usage.
        /// </summary>
        protected static double GetTemperature(DomainOperation operation, Perforation perforation, IBoundaryPairExtension condition)
        {
            if (temperatureFunctions.ContainsKey(operation.GetType()))
            {
                return temperatureFunctions[operation.GetType()](operation, perforation, condition);
            }

            double temperature = perforation.ReservoirTemperature;

            if (condition == null || DataHelper.IsNullObject(condition.GetLinkedZone()))
            {
                var associatedZone = perforation.GetAssociatedZone();
                if (associatedZone != null && !double.IsNaN(associatedZone.Temperature))
                {
                    temperature = associatedZone.Temperature;
                }

                if (condition != null && CanUseBoundary(operation))
                {
                    WellHead selectedWellHead = operation.Context as WellHead;

                    if ((selectedWellHead == null || selectedWellHead.IsInjection == false || !(operation is NodalAnalysisOperation)) &&
                        !double.IsNaN(condition.Temperature))
                    {
                        temperature = condition.Temperature;
                    }
                }
            }
            else if (CanUseBoundaryForNetwork(operation) && !double.IsNaN(condition.GetLinkedZone().Temperature))
            {
                temperature = condition.GetLinkedZone().Temperature;
            }

            return temperature;
        }

        private static double GetPressureForGL(DomainOperation operation, Perforation perforation, IBoundaryPairExtension condition)
        {
            double pressure = perforation.ReservoirPressure;

            if(condition != null)
            {
                double extensionPressure = condition.Pressure;
                if (double.IsNaN(extensionPressure))
                {
                    return pressure;
                }
                return extensionPressure;
            }		 

            return pressure;
        }

        private static double GetTemperatureForGL(DomainOperation operation, Perforation perforation, IBoundaryPairExtension condition)
        {
            double temperature = perforation.ReservoirTemperature;

            if (condition != null)
            {
                double extensionTemperature = condition.Temperature;
                if (double.IsNaN(extensionTemperature))
                {
                    return temperature;
                }
                return extensionTemperature;
            }

            return temperature;
        }

        /// <summary>
        /// Gets the inlet pressure.
        /// </summary>
        /// <returns>The inlet pressure.</returns>
        /// <param name="operation">Operation.</param>
        /// <param name="pressure">Pressure.</param>
        protected static double GetInletPressureForModelCalibration(ModelCalibrationOperation operation, double pressure)
        {
            //Only Gas wells!
            if (operation.CalculationVariableType == CalcVariableType.calcFlowrate ||
                double.IsNaN(operation.InletPressure))
            {
                return pressure;
            }

            return operation.InletPressure;
        }

        /// <summary>
        /// With given old nodes return new nodes with max distance provided.
        /// </summary>
        /// <param name="oldNodes">Set of old nodes as LinkedList.</param>
        /// <param name="segmentLength">Max distance.</param>
        /// <returns>Sorted list of new nodes.</returns>
        protected static List<double> InsertReportNodes(LinkedList<double> oldNodes, double segmentLength)
        {
            //Create List based on given nodes. 
            var oldList = new List<double>(oldNodes);
            oldList.Sort();
            var tempOldNodes = new LinkedList<double>(oldList);

            var nodesSorted = new List<double>();

            if (tempOldNodes.Any())
            {
                nodesSorted.Add(tempOldNodes.First.Value);

                while (tempOldNodes.Count > 0)
                {
                    var nextCandidate = tempOldNodes.First.Value;

                    //If candidate is not greater than the last added than just continue
                    if (nextCandidate <= nodesSorted[nodesSorted.Count - 1])
                    {
                        tempOldNodes.RemoveFirst();
                        continue;
                    }

                    var maxNodeCandidate = nodesSorted[nodesSorted.Count - 1] + segmentLength;

                    //If within required distance than just add this candidate
                    if (nextCandidate <= maxNodeCandidate)
                    {
                        nodesSorted.Add(nextCandidate);
                        tempOldNodes.RemoveFirst();
                    }
                    //If not within required distance add new candidate
                    else
                    {
                        nodesSorted.Add(maxNodeCandidate);
                    }
                }
            }

            return nodesSorted;
        }

        /// <summary>
        /// Checks if current unit system Passed is a unit system that is based on SI
        /// </summary>
        /// <param name="unitSystem">The unit system.</param>
        protected static bool IsCurrentUnitSystemBasedOnSI(ICurrentUnitSystem unitSystem)
        {
            var sourceUnitsName = unitSystem.Name;
            var referenceUnitsName = unitSystem.ReferenceUnitSystemName;

            return !String.IsNullOrEmpty(sourceUnitsName) && (UnitSystemIsNonField(sourceUnitsName) || UnitSystemIsNonField(referenceUnitsName));
        }

        /// <summary>
        /// Checks if current unit system Passed is the SI unit system
        /// </summary>
        /// <param name="unitSystem">The unit system.</param>
        protected static bool IsCurrentUnitSystemSI(ICurrentUnitSystem unitSystem)
        {
            var sourceUnitsName = unitSystem.Name;
            var referenceUnitsName = unitSystem.ReferenceUnitSystemName;

            return !String.IsNullOrEmpty(sourceUnitsName) && (UnitSystemIsSI(sourceUnitsName) || UnitSystemIsSI(referenceUnitsName));
        }

        protected string GetCommonObjectAppender(int equipmentID, string mainCode, Dictionary<string, string> commonPropertyMap)
        {
            foreach (string commonPropertyName in commonPropertyMap.Keys)
            {
                string keywordCommonObject = GetSubCodeKeyword(equipmentID, mainCode, Helper.EncodeCommonObject(commonPropertyName));
                if (!String.IsNullOrWhiteSpace(keywordCommonObject))
                {
                    String commonObjectName;
                    commonPropertyMap.TryGetValue(commonPropertyName, out commonObjectName);
                    return EngineHelper.Format(commonPropertyName + JetBrains.Annotations.dh17u8.mf5ztghr("", 26275), commonObjectName, 0d, keywordCommonObject);
                }
            }
            return string.Empty;
        }


        protected string GenerateLine(int namedItemId, string mainCode, string subCode, string measurement, double dValue)
        {
            var subCodeEqual = subCode + JetBrains.Annotations.dh17u8.mf5ztghr("", 26275);
            return string.Format(CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 41589),
                EngineHelper.Format(subCodeEqual, measurement, dValue,
                    GetSubCodeKeyword(namedItemId, mainCode, subCode)));
        }
        #endregion

        #region IWriter Members

        public string AddMainCode(string mainCode)
        {
            return mainCode + JetBrains.Annotations.dh17u8.mf5ztghr("", 12940);
        }

        public string AddSubCodeAndValue(string line, string subCode, string value)
        {
            return line + subCode + JetBrains.Annotations.dh17u8.mf5ztghr("ƸƥƸ", 408) + value + JetBrains.Annotations.dh17u8.mf5ztghr("", 30027);
        }

        public string AddSubCodeAndValue(string line, string subCode, int value)
        {
            return string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 6527), line, subCode, value);
        }

        public string AddSubCodeAndValueIfApplicable(bool isApplicable, string line, string subCode, string value)
        {
            return isApplicable ? AddSubCodeAndValue(line, subCode, value) : line;
        }

        public string AddSubCodeAndFlagValue(string line, string subCode, bool flag)
        {
            return AddSubCodeAndValue(line, subCode, GetFlagValueAsString(flag));
        }

        public string AddValue(string line, string value)
        {
            return line + value + JetBrains.Annotations.dh17u8.mf5ztghr("", 30027);
        }

        public string AddValueIfApplicable(bool isApplicable, string line, string value)
        {
            return isApplicable ? AddValue(line, value) : line;
        }

        public string AddLabel(string line, string labelName)
        {
            if (!string.IsNullOrWhiteSpace(labelName))
            {
                line += string.Format(CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 34124), labelName);
            }

            return line;
        }

        public string AddUidLine(string line, string mainCode, IDurableIdAndName durableIdAndName, bool AddBypassLine = false)
        {
            if (_engineUIDGenerator == null)
            {
                return line;
            }

            int uid = _engineUIDGenerator.GetNextUID(durableIdAndName.DurableId.Instance);

            _keywordInfoMap[uid] = new KeywordInfo(durableIdAndName.DurableId)
            {
                Keyword = mainCode,
                Uid = uid,
                Label = durableIdAndName.Name
            };

            line += string.Format(CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 51054), uid);

            if (AddBypassLine && durableIdAndName is NamedItem objectAsNamedItem)
            {
                line += GetBypassLine(objectAsNamedItem);
            }

            return line;
        }

        private string GetFlagValueAsString(bool flag)
        {
            return !flag ? JetBrains.Annotations.dh17u8.mf5ztghr("", 43434) : JetBrains.Annotations.dh17u8.mf5ztghr("", 56879);
        }

        /// <summary>
        /// Validates if the unit system name refers to a nonField unit.
        /// </summary>
        public static bool UnitSystemIsNonField(string unitSystemName)
        {
            return MetricAndSiUnitSystemNames.Contains(unitSystemName);
        }

        /// <summary>
        /// Validates if the unit system name refers to an SI unit.
        /// </summary>
        public static bool UnitSystemIsSI(string unitSystemName)
        {
            return String.Compare(unitSystemName, PipesimUnitsM.PipesimSIString, StringComparison.InvariantCulture) == 0;
        }

        /// <summary>
        /// Creates a units expression string that defines whether the unit system units are in SI Units.
        /// </summary>
        public static string GetUnitSystemLine(ICurrentUnitSystem unitSystem, bool engOnly = false)
        {
            return engOnly || !IsCurrentUnitSystemBasedOnSI(unitSystem) ? JetBrains.Annotations.dh17u8.mf5ztghr("", 39653) : JetBrains.Annotations.dh17u8.mf5ztghr("", 56314);
        }

        public static void WriteGeothermalOption(StringBuilder outFile, int opt)
        {
            switch (opt)
            {
                case 1:
                    outFile.AppendLine(JetBrains.Annotations.dh17u8.mf5ztghr("", 15297));
                    break;
                case 2:
                    outFile.AppendLine(JetBrains.Annotations.dh17u8.mf5ztghr("", 51852));
                    break;
            }
        }

        #endregion

        #region IBaseEquipmentWriter Members

        public string GetKeywordUidLine(NamedItem item, string keyword, string label)
        {
            var line = "";
            if (_engineUIDGenerator != null)
            {
                var uid = _engineUIDGenerator.GetNextUID(item.DurableId.Instance);

                _keywordInfoMap[uid] = new KeywordInfo(item.DurableId)
                {
                    Keyword = keyword,
                    Uid = uid,
                    Label = label
                };

                line = GetUidLine(uid, item);
            }

            return line;
        }

        public string AddSubCodeAndValue(NamedItem namedItem, string line, string mainCode, string subCode, string measurement, double dValue,
            string unit = "")
        {
            // for Sim, use the full description text from the relevant Operation
            string keywordText = _operation?.GetKeywordText(namedItem, subCode);
            if (string.IsNullOrEmpty(keywordText))
            {
                // for WD, generate text as before
                keywordText = GenerateLine(namedItem.Id, mainCode, subCode, measurement, dValue);
            }
            line += keywordText;

            bool hasKeyword = !string.IsNullOrEmpty(GetSubCodeKeyword(namedItem.Id, mainCode, subCode));
            if (!string.IsNullOrEmpty(unit) && !hasKeyword)
            {
                line += unit + JetBrains.Annotations.dh17u8.mf5ztghr("", 30027);
            }

            return line;
        }

        #endregion

        protected class StringLiteralsProvider : f5x6xxi5lldve2jjxol8gn9
        {
            string f5x6xxi5lldve2jjxol8gn9.LineSeparator => Environment.NewLine;
        }
    }

    #endregion

}
