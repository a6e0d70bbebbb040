namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
    using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;

    /// <summary>
    /// Handles the getting of execution results.
    /// </summary>
    public class WellCalibrationCaseResultsProvider : ICaseResultsProvider, IWellCalibrationResultValueProvider
    {
        /// <summary>
        /// Named as PIPESIM variable.
        /// </summary>
        public const string OvPressure = "OV_Pressure";

        /// <summary>
        /// Named as PIPESIM variable.
        /// </summary>
        public const string OvTemperature = "OV_Temperature";

        /// <summary>
        /// Named acoording to hyperlink link from PIPESIM.
        /// </summary>
        public const string OvMeasuredDepth = "OV_Measured_Depth";

        /// <summary>
        /// Named acoording to hyperlink link from PIPESIM.
        /// </summary>
        public const string OvElevation = "OV_Elevation";

        /// <summary>
        /// This indexer identifies the built run.
        /// </summary>
        private const int BaseId = -1;

        /// <summary>
        /// The plot file extension.
        /// </summary>
        [NotNull]
        [LocalizationRequired(false)]
        private const string PlotFileExtension = "plt";

        /// <summary>
        /// The units converter of the engine values.
        /// </summary>
        private readonly IPipesimUnitsM pipesimUnitsConverter;

        /// <summary>
        /// The log keywords.
        /// </summary>
        [NotNull]
        private readonly string[] logKeywords =
            {
                OvPressure, OvTemperature, OvMeasuredDepth, OvElevation
            };

        /// <summary>
        /// Dictionary for engine value to SI value unit conversion for plot files.
        /// </summary>
        [NotNull]
        private readonly Dictionary<string, double> valueConverter =
            new Dictionary<string, double>
                {
                    { CalibrationTestResultCategory.INSITU_WATER_CUT, .01 },
                    { CalibrationTestResultCategory.MASS_TRANSFER_COEFFICIENT, 7.46496e+14 },
                    { CalibrationTestResultCategory.RESERVOIR_FLOW, 8.64e+09 },
                    { CalibrationTestResultCategory.ENTHALPY_TOP_NODE, 7.46496e+07 },
                    { CalibrationTestResultCategory.LIQUID_FLOW, 8.64e+08 },
                    { CalibrationTestResultCategory.GAS_FLOW, 7.46496e+07 },
                    { CalibrationTestResultCategory.ENTHALPY, 8.64e+08 },
                };

        /// <summary>
        /// A dictionary of engine profile names to wcopt keywords.
        /// </summary>
        [NotNull]
        private readonly Dictionary<string, string> calibrationKeywords =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                {
                    { OvMeasuredDepth, OvPressure }, 
                    { CalibrationTestResultCategory.PRESSURE_MEASURED, OvTemperature }, 
                    { CalibrationTestResultCategory.TEMPERATURE_MEASURED, OvMeasuredDepth }, 
                    { CalibrationTestResultCategory.WELLHEAD_PRESSURE_MEASURED, OvMeasuredDepth }, 
                    { CalibrationTestResultCategory.WELLHEAD_TEMPERATURE_MEASURED, OvElevation }
                };

        /// <summary>
        /// A dictionary of property names to wcopt keywords.
        /// </summary>
        [NotNull]
        private readonly Dictionary<string, string> calibrationKeywordsReverse =
            new Dictionary<string, string>
                {
                    { OvPressure, OvPressure }, 
                    { OvTemperature, OvPressure }, 
                    { "OV_Liquid_Ent", OvPressure }, 
                    { "OV_Gas_Enthalpy", OvPressure }, 
                    { OvMeasuredDepth, OvTemperature }, 
                    { "OV_PI", OvTemperature }, 
                    { "OV_PI_Multiplier", OvTemperature }, 
                    { OvElevation, OvTemperature }, 
                    { "OV_Top_Enthalpy", OvPressure }, 
                    { "OV_Water_Cut", OvTemperature }, 
                    { "OV_Reservoir_Flowrate", OvPressure }, 
                    { "OV_Mass_Tr_Coef_Gas", OvTemperature }, 
                    { "OV_Mass_Tr_Coef_Oil", OvPressure }, 
                    { "OV_Mass_Tr_Coef_Water", OvTemperature }, 
                    { "OV_Liquid_Flowrate", OvPressure }, 
                    { "OV_Gas_Flowrate", OvTemperature }
                };

        /// <summary>
        /// A dictionary containing a given property value as a function of depth for uncalibrated runs.
        /// </summary>
        [NotNull]
        private readonly Dictionary<string, double[]> uncalibratedResults = new Dictionary<string, double[]>();

        /// <summary>
        /// A dictionary containing a given property value as a function of depth for calibrated runs.
        /// </summary>
        [NotNull]
        private readonly Dictionary<string, double[]> calibratedResults = new Dictionary<string, double[]>();

        /// <summary>
        /// A dictionary with results for branch indices for the uncalibrated run.
        /// </summary>
        [NotNull]
        private readonly Dictionary<string, int> uncalibratedIndices = new Dictionary<string, int>();

        /// <summary>
        /// A dictionary with results for branch indices for the calibrated run.
        /// </summary>
        [NotNull]
        private readonly Dictionary<string, int> calibratedIndices = new Dictionary<string, int>();

        /// <summary>
        /// Dictionary for plot files.
        /// </summary>
        [NotNull]
        private readonly Dictionary<string, double[]> plotResults = new Dictionary<string, double[]>();

        /// <summary>
        /// Contains mapping of <see cref="WellCalibrationOptKeywordMap"/> key to plain opt keyword in upper case.
        /// </summary>
        private IReadOnlyDictionary<string, string> optKeywordsMap = new Dictionary<string, string>();

        /// <summary>
        /// Used to initialize a new instance of <see cref="WellCalibrationCaseResultsProvider"/>.
        /// </summary>
        /// <param name="testData">
        /// Test data.
        /// </param>
        /// <param name="taskExecution">
        /// The execution.
        /// </param>
        /// <param name="isNormalizedRun">
        /// Specifies whether this run is performed with the normalization flag, thus the results are not expected to
        /// contain additional plot values.
        /// </param>
        public WellCalibrationCaseResultsProvider(
            ICalibrationTestDataKeywordWriter testData, TaskExecution taskExecution, bool isNormalizedRun)
        {
            this.TaskExecution = taskExecution;
            this.IsNormalizedRun = isNormalizedRun;
            if (this.TaskExecution != null)
            {
                this.ResultsManager = this.TaskExecution.Tag as IWellCalibrationResultManager;
            }

            this.TestData = testData;
            this.TestName = this.TestData.GetResultTestName();
            this.Operation = this.TestData.WellCalibrationOperation;
            this.pipesimUnitsConverter = ServiceDirectory.GetService<IPipesimUnitsM>();
        }

        /// <summary>
        /// Given the execution context & engine, retrieve variable output.
        /// </summary>
        /// <param name="engineClient">Engine client instance to retrieve results from.</param>
        /// <param name="context">The object providing context for execution results processing.</param>
        /// <param name="operationInputFile">Operation input fiel path.</param>
        /// <param name="errorMessage">The error messages.</param>
        /// <returns>The results in database format.</returns>
        public CaseResults ParseCaseResults(
            IEngine engineClient, IImplResultsContext context, string operationInputFile, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (engineClient == null)
            {
                return null;
            }

            var execution = ResultsHelper.FindTaskExecution(context.Operation);
            var service = ServiceDirectory.GetService<IResultService>();
            if (execution == null)
            {
                errorMessage = CoreResourceStrings.RunTimeError_ResultsNotCreatedPropertly;
                return null;
            }

            var outputVariables =
                context.OutputVariables
                       .Where(x => x.VariableType == OutputVariableType.System)
                       .Select(x => x.Name)
                       .ToList();

            BranchData[] branches       = null;
            CaseInfo     caseInformation = null;
            int[]        caseIds;

            var maxCaseId = context.RequestedCaseIDs.Max();

            // get ids of all / requested cases
            if (maxCaseId <= 0)
            {
                caseInformation = engineClient.GetCaseInfo(outputVariables.ToArray(), null);
                caseIds = new int[caseInformation.TotalCases];
                for (int i = 0; i < caseInformation.TotalCases; i++)
                {
                    caseIds[i] = i + 1;
                }
            }
            else
            {
                caseIds = context.RequestedCaseIDs;
                caseInformation = engineClient.GetCaseInfo(outputVariables.ToArray(), caseIds);
            }

            var variables = ResultsHelper.GetProfileVarList(context.OutputVariables, context);

            try
            {
                branches = engineClient.GetCaseProfileData(variables, caseIds);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Failed to get case profile data: " + ex.Message);
            }
            
            if (branches == null)
            {
                return null;
            }

            var status = -1;

            foreach (var branch in branches)
            {
                var segmentBuilder = new StringBuilder();

                if (maxCaseId == branch.Index)
                {
                    status = branch.BranchResult.Status;
                }

                if (branch.BranchResult.Status < 0 && !context.Operation.RetrievePartialResults)
                {
                    this.IsUnConverged = true;
                    continue;
                }

                var branchName = ResultsHelper.FormatBranchName(branch, caseInformation);
                context.GetDescription(string.Format(CultureInfo.CurrentCulture, "Selected outputs - {0} ({1})", branchName, branch.Index));

                // only consider results with pipe results
                if (branch.ProfileSegmentNames != null)
                {
                    foreach (var segment in branch.ProfileSegmentNames)
                    {
                        segmentBuilder.Append(segment).Append(",");
                    }
                }

                if (caseInformation.NumberOfCaseMembers <= 0 || branch.Profiles == null)
                {
                    // Results are not available
                    continue;
                }

                var isCalibrated = branch.Index > 1;
                
                this.SetEquipmentLocationIndices(branch, isCalibrated);

                var arrayResults = new List<ArrayDimension>();
                var result       = new List<DataItem>();
                foreach (var singleProfile in branch.Profiles)
                {
                    if(!this.calibrationKeywords.TryGetValue(singleProfile.Name, out var plainOptKeyword))
                    {
                        plainOptKeyword = ResultsHelper.LookupVariableKey(context.OutputVariables, singleProfile.Name);
                    }

                    if (!this.logKeywords.Contains(plainOptKeyword))
                    {
                        continue;
                    }

                    ResultsHelper.ConvertEngineValueToSI(this.pipesimUnitsConverter, singleProfile, out var unit);
                    var newArrayResult = service.CreateDoubleVector(
                        this.TestName, this.TestName, plainOptKeyword, unit, singleProfile.Data);
                    arrayResults.Add(newArrayResult);
                    if (isCalibrated)
                    {
                        this.calibratedResults[plainOptKeyword] = singleProfile.Data.ToArray(); // Clone results to avoid resue
                    }
                    else
                    {
                        this.uncalibratedResults[plainOptKeyword] = singleProfile.Data.ToArray(); // Clone results to avoid resue & reference
                    }
                }

                if (this.IsNormalizedRun)
                {
                    // For normalized run the index is set to Calibrated here, in order not to repeat previous block by setting arrayResults
                    branch.Index = 3;
                }

                var dataItem          = service.CreateTabularDataItem(branch.Index.ToString(), CoreResourceStrings.GeneralParameters, CoreResourceStrings.GeneralParameters, null, arrayResults);
                result.Add(dataItem);

                var involedEntities = new List<InvolvedEntity>(new[] { service.CreateInvolvedEntity(context.Operation.Context) });

                service.CreateResult(execution, branch.Index.ToString(), CoreResourceStrings.PumpResultCategoryGeneralParameters, this.TestName, string.Empty, involedEntities.ToArray(), result, false, context.Operation.GetType());
            }

            return new CaseResults(context.Operation.DurableId.ToString(), caseInformation.TotalCases, maxCaseId, status, execution, string.Empty);
        }

        private void SetEquipmentLocationIndices(BranchData branch, bool isCalibrated)
        {
            if (branch.Profiles.Length < 1)
            {
                return;
            }

            // Index [i] marks the element of corresponding profile that measurement [i] belogns to.
            var isWellheadProducer = !this.Operation.WellHead.IsInjection;
            for (var i = 0; i < branch.NumberOfEquipments; i++)
            {
                var equipmentName = branch.EquipmentNames[i];
                var index = branch.EquipmentNameIndexes[i];

                if (isWellheadProducer)
                {
                    if (i == branch.NumberOfEquipments - 1) // last element elementIndex = length - 1
                    {
                        index = branch.Profiles[0].Data.Length - 1;
                    }
                    else
                    {
                        // next element elementIndex - 1 (length cumulative) (elementIdex is essentially cumulative length)
                        index = branch.EquipmentNameIndexes[i + 1] - 1;
                    }
                }

                if (index >= 0)
                {
                    if (isCalibrated)
                    {
                        this.calibratedIndices[equipmentName] = index;
                    }
                    else
                    {
                        this.uncalibratedIndices[equipmentName] = index;
                    }
                }
            }
        }

        /// <summary>
        /// Extracts & save calculated results.
        /// </summary>
        /// <param name="operationInputFile">Operation input fiel path.</param>
        public void ParsePlotFiles(string operationInputFile)
        {
            if (this.IsNormalizedRun)
            {
                return;
            }

            this.ParsePlotFile(operationInputFile);
        }

        /// <summary>
        /// Flag that indicating whether the results are commiting.
        /// </summary>
        public bool IsCommitingResults
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether <see cref="ICaseResultsProvider"/> is successfully completed or failed.
        /// </summary>
        public bool Success
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether test has retrieved data or not.
        /// </summary>
        public bool HasData
        {
            get
            {
                if (this.IsNormalizedRun)
                {
                    return this.uncalibratedResults.Count == this.logKeywords.Length;
                }
                else
                {
                    return this.uncalibratedResults.Count == this.logKeywords.Length && this.calibratedResults.Count == this.logKeywords.Length;
                }
            }
        }

        /// <summary>
        /// Gets or sets the result manager.
        /// </summary>
        public IWellCalibrationResultManager ResultsManager
        {
            get;
        }

        /// <summary>
        /// Gets the value that flags whether normalized case results are processed.
        /// </summary>
        public bool IsNormalizedRun
        {
            get;
        }

        /// <summary>
        /// Gets the value of the data test operation.
        /// </summary>
        public WellCalibrationOperation Operation
        {
            get;
        }

        /// <summary>
        /// Gets the executed <see cref="TaskExecution"/> that is the result of the current <see cref="ICaseResultsProvider"/>.
        /// </summary>
        public TaskExecution TaskExecution
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets plain keyword (engine keyword format) in upper case, mapped to <see cref="WellCalibrationOptKeywordMap"/> key
        /// </summary>
        public IReadOnlyDictionary<string, string> OptKeywordsMap
        {
            get => optKeywordsMap;
            private set => optKeywordsMap = value;
        }

        /// <summary>
        /// Gets a collection of all the opt keywords.
        /// </summary>
        public IEnumerable<string> AvailableParameterKeys => OptKeywordsMap.Keys;

        /// <summary>
        /// Gets Test data.
        /// </summary>
        public ICalibrationTestDataKeywordWriter TestData
        {
            get;
        }

        /// <summary>
        /// Gets Test name.
        /// </summary>
        public string TestName { get; }

        /// <summary>
        /// Gets specify whether this test debug has unconvereged branch.
        /// </summary>
        public bool IsUnConverged
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets optional keyword mapping.
        /// </summary>
        /// <remarks>
        /// This method is to be used before parsing operation files.
        /// </remarks>
        public WellCalibrationOptKeywordMap WellCalibrationOptKeywordMap
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the mapping of plain opt keyword in upper case to <see cref="WellCalibrationOptKeywordMap"/> key.
        /// </summary>
        private IReadOnlyDictionary<string, string> OptKeywordsReverseMap
        {
            get;
            set;
        }

        /// <summary>
        /// Addss opt keywords mapping, used out-side process.
        /// </summary>
        /// <remarks>
        /// This method is to be called before operation files are parsed.
        /// </remarks>
        public void AddOptKeywordsMap(WellCalibrationOptKeywordMap optMap)
        {
            this.WellCalibrationOptKeywordMap = optMap;

            OptKeywordsMap = optMap.ToDictionary(k => k.Key, k => k.Value.ToUpper());
            this.OptKeywordsReverseMap = optMap.ToDictionary(k => k.Value.ToUpper(), k => k.Key);
        }

        /// <summary>
        /// Gets optimized result given a CalibrationTestResultCategory string constant
        /// </summary>
        /// <param name="propertyKey">CalibrationTestResultCategory string constant</param>
        /// <returns>array of values</returns>
        public double[] GetOptimizedParameterValue(string propertyKey)
        {
            if (this.plotResults.TryGetValue(propertyKey, out var optimzedResult))
            {
                return optimzedResult;
            }

            return null;
        }

        /// <summary>
        /// Gets the value of the specified (<paramref name="propertyKey"/>) for the given reference depth (it should be an input value) in the model or null if value cannot be found.
        /// </summary>
        /// <param name="propertyKey"></param> Property name (<see cref="CalibrationTestResultCategory"/>.<see cref="CalibrationTestResultCategory.ELEVATION"/>, <see cref="CalibrationTestResultCategory.MEASURED_DEPTH"/> and <see cref="CalibrationTestResultCategory.PRESSURE_MEASURED"/> e.t.c)
        /// <param name="referenceDepth"></param> MD (in Pipesim space e.g inches for METRIC unit) of well/test in the model and it should be an Input Vaue.
        /// <remarks>This module does conversion of Measure Depth input given to pipeline unit, and coverts the outcome (e.g Temperature) to test unit without noticing the end-user</remarks>
        public double GetValueAtDepth(string propertyKey, double referenceDepth)
        {
            return this.GetValueAtDepth(propertyKey, referenceDepth, this.uncalibratedResults);
        }

        /// <summary>
        /// Gets the calibrated value of the specified (<paramref name="propertyKey"/>) for the given reference depth (it should be an input value) in the model or null if value cannot be found.
        /// </summary>
        /// <param name="propertyKey"></param> Property name (<see cref="CalibrationTestResultCategory"/>.<see cref="CalibrationTestResultCategory.ELEVATION"/>, <see cref="CalibrationTestResultCategory.MEASURED_DEPTH"/> and <see cref="CalibrationTestResultCategory.PRESSURE_MEASURED"/> e.t.c)
        /// <param name="referenceDepth"></param> MD (in Pipesim space e.g inches for METRIC unit) of well/test in the model and it should be an Input Vaue.
        /// <remarks>This module does conversion of Measure Depth input given to pipeline unit, and coverts the outcome (e.g Temperature) to test unit without noticing the end-user</remarks>
        public double GetCalibratedValueAtDepth(string propertyKey, double referenceDepth)
        {
            return this.GetValueAtDepth(propertyKey, referenceDepth, this.calibratedResults);
        }

        /// <summary>
        /// Gets the name of the reference OpenView (<see cref="Velroren.Production.Engineering.Model.Core.Equipment" />.<see cref="Velroren.Production.Engineering.Model.Core.Equipment.Name" />) in the model or null if value cannot be found.
        /// </summary>
        /// <param name="propertyKey">Equipment Property name (<see cref="CalibrationTestResultCategory"/>.<see cref="CalibrationTestResultCategory.ELEVATION" />, <see cref="CalibrationTestResultCategory.MEASURED_DEPTH" />)</param>
        /// <param name="equipmentName">The equipment name in the model e.g BH_PR1 (SP1_1)</param>
        public double GetValueForEquipmentName(string propertyKey, string equipmentName)
        {
            if (!this.calibrationKeywordsReverse.TryGetValue(propertyKey, out var calibrationOptKey))
            {
                return double.NaN;
            }

            if (!this.uncalibratedResults.TryGetValue(calibrationOptKey, out var result))
            {
                return double.NaN;
            }

            // equipment name corresponds to open view equipment name or element name
            if (this.uncalibratedIndices.TryGetValue(equipmentName, out var index))
            {
                if (index < result.Length)
                {
                    return result[index];
                }

                return double.NaN;
            }

            return double.NaN;
        }

        /// <summary>
        /// Gets the Calibrated value of the name of the reference OpenView (<see cref="Velroren.Production.Engineering.Model.Core.Equipment" />.<see cref="Velroren.Production.Engineering.Model.Core.Equipment.Name" />) in the model or null if value cannot be found.
        /// </summary>
        /// <param name="propertyKey">Equipment Property name (<see cref="CalibrationTestResultCategory"/>.<see cref="CalibrationTestResultCategory.ELEVATION" />, <see cref="CalibrationTestResultCategory.MEASURED_DEPTH" />)</param>
        /// <param name="equipmentName">The equipment name in the model e.g BH_PR1 (SP1_1)</param>
        public double GetCalibratedValueForEquipmentName(string propertyKey, string equipmentName)
        {
            if (!this.calibrationKeywordsReverse.TryGetValue(propertyKey, out var calibrationOptKey))
            {
                return double.NaN;
            }

            if (!this.calibratedResults.TryGetValue(calibrationOptKey, out var result))
            {
                return double.NaN;
            }

            // equipment name corresponds to open view equipment name or element name
            if (this.calibratedIndices.TryGetValue(equipmentName, out var index))
            {
                if (index < result.Length)
                {
                    return result[index];
                }

                return double.NaN;
            }

            return double.NaN;
        }

        /// <summary>
        /// Gets the Elevation in the model in the test space e.g inches for METRIC test unit for the given reference depth.
        /// </summary>
        /// <param name="referenceDepth"></param> MD (in Pipesim space e.g inches for METRIC unit) of well/test in the model.
        public double GetElevationAtDepth(double referenceDepth)
        {
            int index = this.FindIndex(referenceDepth, this.uncalibratedResults);
            if (index == -1)
            {
                return double.NaN;
            }

            if (!this.uncalibratedResults.TryGetValue(OvElevation, out var elevationResults))
            {
                return double.NaN;
            }

            var lists = elevationResults.ToList();
            if (index < lists.Count)
            {
                return lists[index];
            }

            return double.NaN;
        }

        /// <summary>
        /// Gets the name of the reference OpenView (<see cref="Velroren.Production.Engineering.Model.Core.Equipment" />.<see cref="Velroren.Production.Engineering.Model.Core.Equipment.Name" />) in the model
        /// </summary>
        /// <param name="equipmentName">the equipment name in the model e.g BH_PR1 (SP1_1)</param>
        public double GetElevationForEquipmentName(string equipmentName)
        {
            if (!this.uncalibratedResults.TryGetValue(OvElevation, out var elevations))
            {
                return double.NaN;
            }

            var lists = elevations.ToList();
            // index corresponds to open view pipe equipment name or element name
            if (this.uncalibratedIndices.TryGetValue(equipmentName, out var elevationIndex))
            {
                if (elevationIndex < lists.Count)
                {
                    return lists[elevationIndex];
                }

                return double.NaN;
            }

            return double.NaN;
        }

        /// <summary>
        /// Populate requested results. Sql results, plot results, Uncalibrated Results, etc. are supported.
        /// </summary>
        /// <returns>
        /// Returns populated result  , true if success
        /// </returns>
        public bool PopulateResults()
        {
            try
            {
                using (new DisposableToken(this.SetCommittingResults, this.ResetCommittingFlag, true))
                {
                    var commiter = new WellCalibrationSaveModelDataToResults(
                        ServiceDirectory.GetService<IResultService>(), this.TaskExecution, this);
                    if (!this.Success || !this.HasData)
                    {
                        if (this.IsUnConverged)
                        {
                            commiter.PopulateResults(true /*Is unconverged*/);
                        }

                        return false;
                    }

                    commiter.PopulateResults(false /*Is unconverged*/);

                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets a run's completion status.
        /// </summary>
        /// <param name="success">
        /// The value that determines success of a run completed.
        /// </param>
        public void SetRunStatus(bool success)
        {
            this.Success = success;
            this.IsRunFinished = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether run completed.
        /// </summary>
        public bool IsRunFinished
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the value of a registered output variable at some given reference depth.
        /// </summary>
        /// <param name="equipmentValueKey">The value key of the equipment.</param>
        /// <param name="referenceDepth">The given reference depth.</param>
        /// <param name="results">Dictionary of calibrationResult & given depth 'referenceDepth'</param>
        /// <returns>The value, or NaN if the value could not be found.</returns>
        private double GetValueAtDepth(
            string equipmentValueKey, double referenceDepth, Dictionary<string, double[]> results)
        {
            var wellheadindices = new List<string>
                               {
                                   "OV_Reservoir_Flowrate",
                                   "OV_Mass_Tr_Coef_Gas",
                                   "OV_Liquid_Flowrate",
                                   "OV_Gas_Flowrate"
                               };

            var isBottomHole = !wellheadindices.Contains(equipmentValueKey);

            var index = this.FindIndex(referenceDepth, results, isBottomHole);
            if (index == -1)
            {
                return double.NaN;
            }

            if (!this.calibrationKeywordsReverse.TryGetValue(equipmentValueKey, out var calibrationResultKey))
            {
                return double.NaN;
            }

            if (!results.TryGetValue(calibrationResultKey, out var values))
            {
                return double.NaN;
            }

            index = this.ReverseResultIndices(index, results, calibrationResultKey);
            return values[index];
        }

        /// <summary>
        /// Profile indices write in xml correspond to MD not Y, may need reverse for pipe diretion
        /// </summary>
        /// <param name="index">The orginal ordering index</param>
        /// <returns>Revers index order when necessary</returns>
        private int ReverseResultIndices(int index, Dictionary<string, double[]> results, string currentResultKey)
        {
            if (!results.TryGetValue(OvMeasuredDepth, out var mdResults) || mdResults.Length < 2)
            {
                return index;
            }

            if (!results.TryGetValue(currentResultKey, out var propValues) || propValues.Length != mdResults.Length)
            {
                return index;
            }

            // M values follows index, nothing to do
            var isMdDescending = mdResults[0] < mdResults[mdResults.Length - 1];

            // Y value follows index in addition to the above condition no need to change index order
            if (currentResultKey == OvPressure || currentResultKey == OvTemperature)
            {
                var isYDescending = propValues[0] > propValues[propValues.Length - 1];
                if (isMdDescending & isYDescending)
                {
                    return mdResults.Length - 1 - index;
                }
            }

            return index;
        }

        /// <summary>
        /// Find MD index
        /// </summary>
        /// <param name="referenceDepth">The MD of interest</param>
        /// <param name="results">The result datasets - dictonary of ov name to result indexed by ovmd values</param>
        /// <param name="isInclusive">The inclusive or inclusive search operator, default Inclusive true (first look).</param>
        /// <returns>Index in valid range or -1 not valid.</returns>
        private int FindIndex(
            double referenceDepth, Dictionary<string, double[]> results, bool isInclusive = true)
        {
            if (!results.TryGetValue(OvMeasuredDepth, out var depthResults))
            {
                return -1;
            }

            var lists = depthResults.ToList();

            // Not checking for elemet tolerence it is well defined, test should be aware of this
            var index = isInclusive
                            ? lists.FindIndex(d => DataHelper.AlmostEqual(d, referenceDepth)) // Inclusive
                            : lists.FindLastIndex(d => DataHelper.AlmostEqual(d, referenceDepth)); // Exclusive

            if (index < 0)
            {
                // Try with absolute
                index = isInclusive
                            ? lists.FindIndex(d => DataHelper.AlmostEqualAbsolute(d, referenceDepth, 1e-12)) // Inclusive
                            : lists.FindLastIndex(d => DataHelper.AlmostEqualAbsolute(d, referenceDepth, 1e-12)); // Exclusive
            }

            return index;
        }

        /// <summary>
        /// Parse PlotResults.
        /// </summary>
        /// <param name="operationInputFile">
        /// A string for operation input file
        /// </param>
        private void ParsePlotFile([NotNull] string operationInputFile)
        {
            var plotFileName = Path.ChangeExtension(operationInputFile, "plt");
            if (!File.Exists(plotFileName))
            {
                NuLogger.Warn(plotFileName + " file not present.");
                return;
            }

            using (var tempPlotFile = new TemporaryFile(null, plotFileName))
            {
                using (var stream = new FileStream(tempPlotFile.FilePath, FileMode.Open))
                {
                    var plotParser = new PlotParser(
                        new[] { "Mass Transfer Coefficient", "Injectivity Index Multiplier" });
                    try
                    {
                        plotParser.Parse(stream);

                        var allPlotResults = plotParser.Series
                                                       .SelectMany(s => s)
                                                       .Where(s => s.HeadProperties.Title.ToUpper().Contains("VS X"))
                                                       .ToList();

                        // Title on VS-X is for example "MD (m->ft) VS X (Minimum Reservoir Pressure)? Reservoir Node"
                        foreach (var item in allPlotResults)
                        {
                            var headTitleSplit = item.HeadProperties.Title.Split('?');
                            var propertyKeyforPlotSeries = ("VS X" + headTitleSplit[headTitleSplit.Length - 1]).Trim();

                            // if not found continue loop
                            if (!this.OptKeywordsReverseMap.TryGetValue(propertyKeyforPlotSeries.ToUpper(), out var propertyKey))
                            {
                                continue;
                            }

                            if (item.Values.Count <= 1)
                            {
                                continue;
                            }

                            // First item in corresponds to reference data
                            var dataAtIndex1 = this.ConvertEngineValueToTestUnit(item.Values.Take(2).ToArray(), propertyKey);
                            this.plotResults[propertyKey] = dataAtIndex1;
                        }
                    }
                    catch (Exception ex)
                    {
                        NuLogger.Error(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Convert Engine calibration result to test unit followign the conversion rates for given propertyKey specified in the <see cref="valueConverter"/>. 
        /// </summary>
        /// <param name="values">Engine result value</param>
        /// <param name="propertyKey">Calibration Test Category Key</param>
        /// <returns>Test unit value result</returns>
        private double[] ConvertEngineValueToTestUnit(double[] values, string propertyKey)
        {
            var converter = this.valueConverter.FirstOrDefault(kvp => propertyKey.StartsWith(kvp.Key, StringComparison.InvariantCultureIgnoreCase));
            if (converter.Key == null)
            {
                return values;
            }

            var outcome = values.Select(v => v * converter.Value).ToArray();
            return outcome;
        }

        /// <summary>
        /// Handles application of flag for committing results.
        /// </summary>
        private void SetCommittingResults()
        {
            this.IsCommitingResults = true;
        }

        /// <summary>
        /// Resets the flag that indicates results are committed.
        /// </summary>
        private void ResetCommittingFlag()
        {
            this.IsCommitingResults = false;
        }
    }
}
