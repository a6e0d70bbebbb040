/*
 * Builds the model-calibration results that a staged simulation run stores through IResultService.
 * ProcessStagedCases handles one branch case: it turns that case's profiles into double vectors
 * and stores them together as a single Profiles result named after the survey data.
 * ProcessStagedResults makes one StagingProfiles result per requested case, holding scalar items
 * for case status, the matching row's RMS and factor values, heat-transfer and correlation
 * details. The private Add* helpers each append scalar items to the shared outputs list. The
 * Get*Overridden helpers read the model's global flow-correlation and heat-transfer options, which
 * decide several of the reported values.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration
{
    /// <summary>
    /// Stateless static helper; its only shared data is the read-only profile mapping table below.
    /// </summary>
    public class ModelCalibrationResultsHelper
    {
        /// <summary>
        /// Maps a target profile name (key) to the source profile whose data and unit class fill
        /// the target's vector. For example, the PressureDropFromPREResultToEnd entry produces a
        /// vector with that name but PRE's data. Profiles named as keys are left out of the
        /// NaN-filled pass in ProcessStagedCases.
        /// </summary>
        private static readonly Dictionary<string, string> mcResultDataFromProfileData = new Dictionary<string, string>
        {
            {ModelCalibrationResultNames.Temperature, ModelCalibrationResultNames.Temperature},
            {ModelCalibrationResultNames.Pressure, ModelCalibrationResultNames.Pressure},
            {ModelCalibrationResultNames.UnitInterfacePressure, ModelCalibrationResultNames.UnitInterfacePressure},
            {ModelCalibrationResultNames.WellHeadPressure, ModelCalibrationResultNames.WellHeadTemperature},
            {ModelCalibrationResultNames.WellHeadTemperature, ModelCalibrationResultNames.WellHeadTemperature},
            {ModelCalibrationResultNames.PressureDropFromPREResultToEnd, ModelCalibrationResultNames.PRE},
            {ModelCalibrationResultNames.PRE, ModelCalibrationResultNames.PRE},
            {ModelCalibrationResultNames.LiquidHoldup, ModelCalibrationResultNames.LiquidVelocity},
            {ModelCalibrationResultNames.LiquidVelocity, ModelCalibrationResultNames.LiquidVelocity}
        };

        /// <summary>
        /// Every profile name the mapping table mentions, as either target or source. It is rebuilt
        /// on each access.
        /// </summary>
        public static IEnumerable<string> PreservedProfileNames
        {
            // Concat lists keys before values, and Distinct keeps each name's first occurrence, so
            // names that are both key and value appear once in key order.
            get { return mcResultDataFromProfileData.Keys.Concat(mcResultDataFromProfileData.Values).Distinct(); }
        }

        /// <summary>
        /// Builds the survey case name from the fixed prefix plus one suffix per branch type
        /// present, with the well suffix always before the flowline one. For example, an operation
        /// with a well and a flowline gives "&lt;prefix&gt;-&lt;well survey name&gt;-&lt;flowline
        /// survey name&gt;", and one with neither gives only the prefix.
        /// </summary>
        public static string GetSurveyResultCaseNameWithDateTime(ModelCalibrationOperation operation)
        {
            return ModelCalibrationResultNames.SurveyResultCaseName
                   + (operation.HasWell()
                       ? $"-{operation.WellLevelSurveyDataNameWithDateTime}"
                       : string.Empty)
                   + (operation.HasFlowline()
                       ? $"-{operation.FlowlineSurveyDataNameWithDateTime}"
                       : string.Empty);
        }

        /// <summary>
        /// Prefix test matching every name GetSurveyResultCaseNameWithDateTime can produce.
        /// StartsWith(string) compares using the current culture.
        /// </summary>
        public static bool IsSurveyResultCaseName(string name)
        {
            return name.StartsWith(ModelCalibrationResultNames.SurveyResultCaseName);
        }

        /// <summary>
        /// Stores one Profiles result for a single staged case. It holds a tabular item whose
        /// dimensions are the flow dimension entries and one vector per profile. The
        /// involvedEntities list is returned unchanged when the operation is not a
        /// ModelCalibrationOperation or has no measured data for either well or flowline.
        /// </summary>
        internal static List<InvolvedEntity> ProcessStagedCases(TaskExecution taskExecution,
                                                                IImplResultsContext context,
                                                                IResultService resultService,
                                                                List<InvolvedEntity> involvedEntities,
                                                                List<double> multiphaseFlows,
                                                                List<IEquipmentDescription> equipmentDescriptions,
                                                                BranchData caseData,
                                                                int caseID,
                                                                string runID)
        {
            // These locals alias the parameters and are what the loop and the lambda below pass
            // on.
            IImplResultsContext resultsContext = context;
            var caseData1 = caseData;
            var resultService1 = resultService;
            var operation = context.Operation as ModelCalibrationOperation;
            // The && binds tighter than ||, so the early exit happens on a null operation or when
            // both measured-data collections are empty. Data for only one of well or flowline is
            // enough to continue.
            if (operation == null ||
                !operation.WellLevelMeasuredData.Any() && !operation.FlowlineMeasuredData.Any())
            {
                return involvedEntities;
            }

            involvedEntities = ResultsHelper.CreateInvolvedEntityList(resultService, involvedEntities);
            var arrayDimensionList = new List<ArrayDimension>();
            // This call receives the same list that the profile vectors are added to later, so the
            // tabular item built below holds whatever it puts there alongside the vectors.
            ResultsHelper.CreateStagingCaseFlowDimensionItemItems(multiphaseFlows.ToArray(),
                                                                  equipmentDescriptions,
                                                                  caseID,
                                                                  resultService,
                                                                  arrayDimensionList);
            // Mapped targets get real data copied from their source profile. An entry is skipped
            // inside AddCaseResultByProfileData when the case lacks either the target or the
            // source profile.
            foreach (var profileDataResultKeyValue in mcResultDataFromProfileData)
            {
                AddCaseResultByProfileData(profileDataResultKeyValue.Key,
                                           profileDataResultKeyValue.Value,
                                           resultsContext,
                                           caseData1,
                                           resultService1,
                                           arrayDimensionList,
                                           false);
            }

            // Every other profile of the case still gets a vector of its own name and length, but
            // filled with NaN. The chart therefore lists it without plotted values.
            caseData.Profiles.Where(x => !mcResultDataFromProfileData.Keys.Contains(x.Name)).ToList()
                    .ForEach(x =>
                     {
                         AddCaseResultByProfileData(x.Name,
                                                    x.Name,
                                                    resultsContext,
                                                    caseData1,
                                                    resultService1,
                                                    arrayDimensionList,
                                                    true);
                     });

            // The same name is used for the tabular item and, with a "-0" suffix, for the result's
            // name and display name. HasCorrelationInfoCaseInResults relies on this prefix to find
            // the result later.
            string surveyResultCaseNameWithDateTime = GetSurveyResultCaseNameWithDateTime(operation);
            TabularDataItem childDataItem = resultService.CreateTabularDataItem(surveyResultCaseNameWithDateTime,
                 ModelCalibrationResultNames.Charts, ModelCalibrationResultNames.Charts, null, arrayDimensionList);
            var dataItems = new List<DataItem> {childDataItem};
            // The interpolation {0} inserts the literal number 0, so the result name is always
            // "<survey name>-0" whatever caseID is.
            resultService.CreateResult(taskExecution,
                                       $"{surveyResultCaseNameWithDateTime}-{0}",
                                       StandardResultTypes.Profiles,
                                       runID,
                                       $"{surveyResultCaseNameWithDateTime}-{0}",
                                       involvedEntities.ToArray(),
                                       dataItems,
                                       false,
                                       operation.GetType());

            return involvedEntities;
        }

        /// <summary>
        ///     Creates case result and adds it to list of tasks execution items
        /// </summary>
        /// <param name="taskExecution">Task execution of the staging simulation run</param>
        /// <param name="context">Results context</param>
        /// <param name="resultService">Result service</param>
        /// <param name="engine">Simulation engine instance</param>
        /// <param name="solverControlId">property of cached engine run</param>
        /// <param name="involvedEntities">The list of InvolvedEntity items</param>
        /// <param name="passedRmsByProfileName">Total RMS values by case name</param>
        /// <param name="branchDataList">Results of branches</param>
        /// <param name="caseInfo">Case information</param>
        /// <param name="isDataMatchingSimulation">Is current simulation is data matching or not</param>
        /// <returns>Input list with an item added</returns>
        internal static List<InvolvedEntity> ProcessStagedResults(IImplResultsContext context,
                                                                  IResultService resultService,
                                                                  IEngine engine,
                                                                  TaskExecution taskExecution,
                                                                  string solverControlId,
                                                                  List<InvolvedEntity> involvedEntities,
                                                                  Dictionary<string, double> passedRmsByProfileName,
                                                                  BranchData[] branchDataList,
                                                                  CaseInfo caseInfo,
                                                                  bool isDataMatchingSimulation)
        {
            // When not data matching, a list of nulls as long as the requested case list lets the
            // Zip below still visit every case, with no matching row. When data matching, Zip
            // stops at the shorter of the case IDs and the engine rows, so cases beyond the last
            // returned row get no result.
            List<FCMatchingDataRow> fCMatchingDataRows = isDataMatchingSimulation
                                                             ? engine.GetFCMatchingResultsData(context.RequestedCaseIDs).ToList()
                                                             : Enumerable.Repeat<FCMatchingDataRow>(null, context.RequestedCaseIDs.Count())
                                                                         .ToList();

            // The operation is resolved from the task execution's configuration reference rather
            // than taken from the context. Every helper below uses this instance.
            var operation = FacadeAccessor.Resolve<ModelCalibrationOperation>(new DurableId(taskExecution.ConfigurationReference));
            foreach (var requestedSimulation in context.RequestedCaseIDs.Zip(fCMatchingDataRows, (id, data) => new {CaseId = id, Data = data}))
            {
                int requestedCaseId = requestedSimulation.CaseId;
                FCMatchingDataRow fCMatchingDataRow = requestedSimulation.Data;
                var outputs = new List<DataItem>();
                // Reassigned on each iteration; the list from the last iteration is what the
                // method returns.
                involvedEntities = ResultsHelper.CreateInvolvedEntityList(resultService, involvedEntities);
                // This is null for any operation that is not a DataMatchingOperation. The factor
                // lookup then keeps the engine values, and the data-matching flags are not
                // written.
                var dataMatchingOperation = operation as DataMatchingOperation;
                // Case IDs are treated as 1-based indexes into CaseStatus. For example, with three
                // statuses, case 3 reads index 2 and case 4 is skipped with no status item.
                if (caseInfo.CaseStatus.Length >= requestedCaseId)
                {
                    int num = caseInfo.CaseStatus[requestedCaseId - 1];
                    outputs.Add(resultService.CreateScalarDataItem(SimulationResultNames.CaseStatus,
                        SimulationResultNames.CaseStatus,
                        string.Empty,
                        SimulationResultNames.CaseStatus,
                        string.Empty,
                        num));
                }

                // The name, RMS, U-factor and friction/holdup items are written only when a
                // matching row exists. That means only data-matching runs that returned a row for
                // this case.
                if (fCMatchingDataRow != null)
                {
                    outputs.Add(resultService.CreateScalarDataItem(SimulationResultNames.CaseName,
                        SimulationResultNames.CaseName,
                        string.Empty,
                        SimulationResultNames.CaseName,
                        string.Empty,
                        fCMatchingDataRow.Name));
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.RmsTemperature,
                        SimulationResultNames.RMS,
                        string.Empty,
                        ModelCalibrationResultNames.RmsTemperature,
                        string.Empty,
                        fCMatchingDataRow.RMSTemperature));
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.RmsPressure,
                        SimulationResultNames.RMS,
                        string.Empty,
                        ModelCalibrationResultNames.RmsPressure,
                        string.Empty,
                        fCMatchingDataRow.RMSPressure));
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.RmsHoldup,
                        SimulationResultNames.RMS,
                        string.Empty,
                        ModelCalibrationResultNames.RmsHoldup,
                        string.Empty,
                        fCMatchingDataRow.RMSHoldup));
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.RmsTotal,
                        SimulationResultNames.RMS,
                        string.Empty,
                        ModelCalibrationResultNames.RmsTotal,
                        string.Empty,
                        fCMatchingDataRow.RMSTotal));
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UFactor,
                        ModelCalibrationResultNames.UFactor,
                        string.Empty,
                        ModelCalibrationResultNames.UFactor,
                        string.Empty,
                        fCMatchingDataRow.UFactor));

                    // Horizontal and vertical factors may be replaced by the global flow
                    // correlation's values; see GetHorizontalVerticalFrictionHoldupUFactor.
                    GetHorizontalVerticalFrictionHoldupUFactor(fCMatchingDataRow, dataMatchingOperation, out var horizontalFriction, out var horizontalHoldup, out var verticalFriction, out var verticalHoldup);

                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.HorizontalFrictionFactor,
                        ModelCalibrationResultNames.HorizontalFrictionFactor,
                        string.Empty,
                        ModelCalibrationResultNames.HorizontalFrictionFactor,
                        string.Empty,
                        horizontalFriction));
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.HorizontalHoldupFactor,
                        ModelCalibrationResultNames.HorizontalHoldupFactor,
                        string.Empty,
                        ModelCalibrationResultNames.HorizontalHoldupFactor,
                        string.Empty,
                        horizontalHoldup));
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.VerticalFrictionFactor,
                        ModelCalibrationResultNames.VerticalFrictionFactor,
                        string.Empty,
                        ModelCalibrationResultNames.VerticalFrictionFactor,
                        string.Empty,
                        verticalFriction));
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.VerticalHoldupFactor,
                        ModelCalibrationResultNames.VerticalHoldupFactor,
                        string.Empty,
                        ModelCalibrationResultNames.VerticalHoldupFactor,
                        string.Empty,
                        verticalHoldup));
                    // Records this row's total RMS under its name before AddCorrelationInfo runs
                    // below. GetUpdatedCaseName can then append the RMS when the case name equals
                    // the row name. Entries persist in the caller's dictionary across iterations
                    // and calls, and a repeated name overwrites the earlier value.
                    passedRmsByProfileName[fCMatchingDataRow.Name] = fCMatchingDataRow.RMSTotal;
                }

                // The following items are added for every case, with or without a matching row.
                AddWellInclinationAngle(resultService, operation, outputs);
                AddPipeLineSecondaryWetAngle(resultService, operation, outputs);
                AddSwapAngle(resultService, operation, outputs);
                AddMeasurementSourceSpecified(resultService, operation, outputs);
                if (dataMatchingOperation != null)
                {
                    AddDataMatchingCorrelationInfo(resultService, dataMatchingOperation, outputs);
                }

                // Appended last, so the correlation name and override items follow all the other
                // scalars in outputs.
                AddCorrelationInfo(resultService, passedRmsByProfileName, branchDataList, caseInfo, requestedCaseId, operation, outputs);
                // One result per requested case, named and displayed as "<Staging.Profiles>-<case
                // id>" and tied to the cached engine run by solverControlId.
                resultService.CreateResult(taskExecution,
                                           $"{StandardResultTypes.Staging.Profiles}-{requestedCaseId}",
                                           StandardResultTypes.StagingProfiles,
                                           solverControlId,
                                           $"{StandardResultTypes.Staging.Profiles}-{requestedCaseId}",
                                           involvedEntities.ToArray(),
                                           outputs,
                                           false,
                                           operation.GetType());
            }

            return involvedEntities;
        }

        /// <summary>
        /// Reports the operation's SwapAngle as a scalar, with its own description resource as the
        /// item's description.
        /// </summary>
        private static void AddSwapAngle(IResultService resultService, ModelCalibrationOperation operation, List<DataItem> outputs)
        {
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.SwapAngle,
                ModelCalibrationResultNames.SwapAngle,
                string.Empty,
                ModelCalibrationResultNames.SwapAngleDescription,
                string.Empty,
                operation.SwapAngle));
        }

        /// <summary>
        /// Stores the operation's HasMessuredData value under the IsWellSourced name.
        /// </summary>
        private static void AddMeasurementSourceSpecified(IResultService resultService,
                                                          ModelCalibrationOperation operation,
                                                          List<DataItem> outputs)
        {
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.IsWellSourced,
                ModelCalibrationResultNames.IsWellSourced,
                string.Empty,
                ModelCalibrationResultNames.IsWellSourcedDescription,
                string.Empty,
                operation.HasMessuredData));
        }

        /// <summary>
        /// Writes two sets of flags for a data-matching operation. The Used* flags are true when a
        /// factor is enabled for matching or when the matching global option is on. The
        /// Is*Overridden flags carry only each factor's own IsEnabled value.
        /// </summary>
        private static void AddDataMatchingCorrelationInfo(IResultService resultService,
                                                           DataMatchingOperation dataMatchingOperation,
                                                           List<DataItem> outputs)
        {
            // A non-null result means the model's UseGlobalFlowCorrelation option is set. That
            // single flag forces all four friction and holdup Used* items to true, not only the
            // vertical ones.
            bool isVerticalCorrelationOverridden = GetCorrelationOverridden(dataMatchingOperation) != null;
            var horizontalFriction = dataMatchingOperation.HorizontalFrictionFactor.IsEnabled || isVerticalCorrelationOverridden;
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedHorizontalFrictionFactor,
                ModelCalibrationResultNames.UsedHorizontalFrictionFactor,
                string.Empty,
                ModelCalibrationResultNames.UsedHorizontalFrictionFactor,
                string.Empty,
                horizontalFriction));
            var horizontalHoldup = dataMatchingOperation.HorizontalHoldupFactor.IsEnabled || isVerticalCorrelationOverridden;
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedHorizontalHoldupFactor,
                ModelCalibrationResultNames.UsedHorizontalHoldupFactor,
                string.Empty,
                ModelCalibrationResultNames.UsedHorizontalHoldupFactor,
                string.Empty,
                horizontalHoldup));
            var verticalFriction = dataMatchingOperation.VerticalFrictionFactor.IsEnabled || isVerticalCorrelationOverridden;
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedVerticalFrictionFactor,
                ModelCalibrationResultNames.UsedVerticalFrictionFactor,
                string.Empty,
                ModelCalibrationResultNames.UsedVerticalFrictionFactor,
                string.Empty,
                verticalFriction));
            var verticalHoldup = dataMatchingOperation.VerticalHoldupFactor.IsEnabled || isVerticalCorrelationOverridden;
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedVerticalHoldupFactor,
                ModelCalibrationResultNames.UsedVerticalHoldupFactor,
                string.Empty,
                ModelCalibrationResultNames.UsedVerticalHoldupFactor,
                string.Empty,
                verticalHoldup));
            // The U-value has its own global switch, the heat-transfer option, separate from the
            // flow correlation.
            var isHeatTransferOverridden = GetHeatTransferOverridden(dataMatchingOperation) != null;
            var uValue = dataMatchingOperation.UValue.IsEnabled || isHeatTransferOverridden;
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedUFactor,
                ModelCalibrationResultNames.UsedUFactor,
                string.Empty,
                ModelCalibrationResultNames.UsedUFactor,
                string.Empty,
                uValue));
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.IsHorizontalCorreclationOverridden,
                ModelCalibrationResultNames.IsHorizontalCorreclationOverridden,
                string.Empty,
                ModelCalibrationResultNames.IsHorizontalCorreclationOverridden,
                string.Empty,
                dataMatchingOperation.HorizontalFrictionFactor.IsEnabled));
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.IsHorizontalHoldupOverridden,
                ModelCalibrationResultNames.IsHorizontalHoldupOverridden,
                string.Empty,
                ModelCalibrationResultNames.IsHorizontalHoldupOverridden,
                string.Empty,
                dataMatchingOperation.HorizontalHoldupFactor.IsEnabled));
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.IsVerticalCorreclationOverridden,
                ModelCalibrationResultNames.IsVerticalCorreclationOverridden,
                string.Empty,
                ModelCalibrationResultNames.IsVerticalCorreclationOverridden,
                string.Empty,
                dataMatchingOperation.VerticalFrictionFactor.IsEnabled));
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.IsVerticalHoldupOverridden,
                ModelCalibrationResultNames.IsVerticalHoldupOverridden,
                string.Empty,
                ModelCalibrationResultNames.IsVerticalHoldupOverridden,
                string.Empty,
                dataMatchingOperation.VerticalHoldupFactor.IsEnabled));
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.IsUFactorOverridden,
                ModelCalibrationResultNames.IsUFactorOverridden,
                string.Empty,
                ModelCalibrationResultNames.IsUFactorOverridden,
                string.Empty,
                dataMatchingOperation.UValue.IsEnabled));
        }

        /// <summary>
        /// True when the task execution already has a Profiles result whose name has the survey
        /// prefix, as ProcessStagedCases creates.
        /// </summary>
        internal static bool HasCorrelationInfoCaseInResults(TaskExecution taskExecution, IResultService resultService)
        {
            return resultService.GetResults(taskExecution, StandardResultTypes.Profiles)
                                .Any(x => IsSurveyResultCaseName(x.Name));
        }

        /// <summary>
        /// Appends the rounded RMS only when the case name exactly matches a key in the dictionary.
        /// ModelCalibrationCaseNameParser then rewrites the name for the operation. Math.Round uses
        /// three decimals and banker's rounding at midpoints, for example 0.123456 becomes 0.123.
        /// </summary>
        internal static string GetUpdatedCaseName(ModelCalibrationOperation operation, string caseName, Dictionary<string, double> rmsByProfileName)
        {
            if (rmsByProfileName.ContainsKey(caseName))
            {
                caseName = caseName + string.Format(CoreResourceStrings.RMSValue, Math.Round(rmsByProfileName[caseName], 3));
            }

            return ModelCalibrationCaseNameParser.UpdateCorrelationType(operation, caseName);
        }

        /// <summary>
        /// Starts from the engine row's four factors and replaces only those not enabled for
        /// matching, and only when a data-matching operation has the global flow correlation on.
        /// For example, with only HorizontalFrictionFactor enabled, the horizontal friction stays
        /// the matched value. The other three come from the model's default correlation.
        /// </summary>
        private static void GetHorizontalVerticalFrictionHoldupUFactor(
            FCMatchingDataRow fCMatchingDataRow,
            DataMatchingOperation dataMatchingOperation,
            out double horizontalFriction,
            out double horizontalHoldup,
            out double verticalFriction,
            out double verticalHoldup)
        {
            horizontalFriction = fCMatchingDataRow.HorizontalFriction;
            horizontalHoldup = fCMatchingDataRow.HorizontalHoldup;
            verticalFriction = fCMatchingDataRow.VerticalFriction;
            verticalHoldup = fCMatchingDataRow.VerticalHoldup;
            // Without a data-matching operation, all four matched values are returned as they are.
            if (dataMatchingOperation == null)
            {
                return;
            }

            var flowCorrelation = GetCorrelationOverridden(dataMatchingOperation);
            if (flowCorrelation == null)
            {
                return;
            }

            if (!dataMatchingOperation.HorizontalFrictionFactor.IsEnabled)
            {
                horizontalFriction = flowCorrelation.HorizontalFlowCorrelation.FrictionFactor;
            }

            if (!dataMatchingOperation.HorizontalHoldupFactor.IsEnabled)
            {
                horizontalHoldup = flowCorrelation.HorizontalFlowCorrelation.HoldupFactor;
            }

            if (!dataMatchingOperation.VerticalFrictionFactor.IsEnabled)
            {
                verticalFriction = flowCorrelation.VerticalFlowCorrelation.FrictionFactor;
            }

            if (!dataMatchingOperation.VerticalHoldupFactor.IsEnabled)
            {
                verticalHoldup = flowCorrelation.VerticalFlowCorrelation.HoldupFactor;
            }
        }

        /// <summary>
        /// Adds the vertical and horizontal correlation names for one case, each followed by a flag
        /// saying whether that correlation counts as overridden. The case name used for parsing is
        /// found from the branch whose Index equals the requested case ID and is then passed
        /// through GetUpdatedCaseName.
        /// </summary>
        private static void AddCorrelationInfo(IResultService resultService,
                                               Dictionary<string, double> rmsValueByProfileName,
                                               BranchData[] branchData,
                                               CaseInfo caseInfo,
                                               int requestedCaseId,
                                               ModelCalibrationOperation operation,
                                               List<DataItem> outputs)
        {
            var selectedBranchResultData = branchData.FirstOrDefault(x => x.Index == requestedCaseId);
            var correlationCaseName = ResultsHelper.GetCaseName(selectedBranchResultData, caseInfo);
            correlationCaseName = GetUpdatedCaseName(operation, correlationCaseName, rmsValueByProfileName);
            var verticalFlowName = GetVerticalFlowNameFromCaseResults(operation, correlationCaseName);
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.VerticalCorrelation,
                ModelCalibrationResultNames.VerticalCorrelation,
                string.Empty,
                ModelCalibrationResultNames.VerticalCorrelation,
                string.Empty,
                verticalFlowName));
            // The flag is true whenever a name was resolved. For a DataComparisonOperation it is
            // also true when any vertical names exist but none could be resolved. For example,
            // with two candidate names, nothing in the case name and no global override, the item
            // holds an empty name but the flag is true.
            var isVerticalCorrelationOverridden = !string.IsNullOrEmpty(verticalFlowName);
            if (!isVerticalCorrelationOverridden && operation is DataComparisonOperation && operation.VerticalFlowCorrelationNames.Any())
            {
                isVerticalCorrelationOverridden = true;
            }

            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.IsVerticalCorrelationOverridden,
                ModelCalibrationResultNames.IsVerticalCorrelationOverridden,
                string.Empty,
                ModelCalibrationResultNames.IsVerticalCorrelationOverridden,
                string.Empty,
                isVerticalCorrelationOverridden));
            // Same resolution and flag rules as the vertical pair above, applied to the horizontal
            // correlation.
            var horizontalFlowName = GetHorizontalFlowNameFromCaseResults(operation, correlationCaseName);
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.HorizontalCorrelation,
                ModelCalibrationResultNames.HorizontalCorrelation,
                string.Empty,
                ModelCalibrationResultNames.HorizontalCorrelation,
                string.Empty,
                horizontalFlowName));
            var isHorizontalCorrelationOverridden = !string.IsNullOrEmpty(horizontalFlowName);
            if (!isHorizontalCorrelationOverridden && operation is DataComparisonOperation && operation.HorizontalFlowCorrelationNames.Any())
            {
                isHorizontalCorrelationOverridden = true;
            }

            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.IsHorizontalCorrelationOverridden,
                ModelCalibrationResultNames.IsHorizontalCorrelationOverridden,
                string.Empty,
                ModelCalibrationResultNames.IsHorizontalCorrelationOverridden,
                string.Empty,
                isHorizontalCorrelationOverridden));
        }

        /// <summary>
        /// The name comes from the first of three sources that gives one. First, the parser's
        /// reading of the case name. Second, the sole vertical name of a DataComparisonOperation.
        /// Third, the global-correlation key. When none applies, the result is empty.
        /// </summary>
        private static string GetVerticalFlowNameFromCaseResults(ModelCalibrationOperation operation, string correlationCaseName)
        {
            var verticalFlowName = ModelCalibrationCaseNameParser.GetVerticalFlowName(correlationCaseName);
            if (!string.IsNullOrEmpty(verticalFlowName))
            {
                return verticalFlowName;
            }

            // With zero names or more than one, a comparison operation falls through to the
            // global-correlation lookup, because a single name cannot be picked.
            if (operation is DataComparisonOperation && operation.VerticalFlowCorrelationNames.Count() == 1)
            {
                verticalFlowName = operation.VerticalFlowCorrelationNames.First();
            }
            else
            {
                verticalFlowName = GetVerticalCorrelationKeyIfOverridden(operation);
            }

            return verticalFlowName;
        }

        /// <summary>
        /// Horizontal counterpart of GetVerticalFlowNameFromCaseResults, with the same order of
        /// sources.
        /// </summary>
        private static string GetHorizontalFlowNameFromCaseResults(ModelCalibrationOperation operation, string correlationCaseName)
        {
            var horizontalFlowName = ModelCalibrationCaseNameParser.GetHorizontalFlowName(correlationCaseName);
            if (!string.IsNullOrEmpty(horizontalFlowName))
            {
                return horizontalFlowName;
            }

            if (operation is DataComparisonOperation && operation.HorizontalFlowCorrelationNames.Count() == 1)
            {
                horizontalFlowName = operation.HorizontalFlowCorrelationNames.First();
            }
            else
            {
                horizontalFlowName = GetHorizontalCorrelationKeyIfOverridden(operation);
            }

            return horizontalFlowName;
        }

        /// <summary>
        /// Returns an empty string when the global flow correlation is off. Otherwise it tries the
        /// built-in converter on the correlation and source. If that yields nothing, it uses the
        /// Name of the first registered vertical plugin entry point whose plugin display name
        /// matches the source and whose own display name matches the correlation.
        /// </summary>
        private static string GetVerticalCorrelationKeyIfOverridden(global::Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            var flowCorrelation = GetCorrelationOverridden(operation);
            if (flowCorrelation == null)
            {
                return string.Empty;
            }

            var correlation = flowCorrelation.VerticalFlowCorrelation;
            var flowCorrelationName =
                FlowCorrelation.VerticalFlowCorrelationConverter(correlation.Correlation, correlation.CorrelationSource);
            if (!string.IsNullOrEmpty(flowCorrelationName))
            {
                return flowCorrelationName;
            }

            //case when plugin is from different product
            var verticalFlowCorrelationEntryPoint = Extension.PluginsHelper.Instance.VerticalFlowCorrelationEntryPoints
                                                                                   .FirstOrDefault(x =>
                                                                                                       MultiPhaseFlowCorrelation
                                                                                                          .CompareCorrelation(x
                                                                                                                             .Plugin
                                                                                                                             .DisplayName,
                                                                                                                           correlation.CorrelationSource) &&
                                                                                                       MultiPhaseFlowCorrelation
                                                                                                          .CompareCorrelation(x
                                                                                                                             .DisplayName,
                                                                                                                           correlation.Correlation));
            // An empty string, never null, signals that nothing matched, which the callers test
            // with IsNullOrEmpty.
            return verticalFlowCorrelationEntryPoint != null ? verticalFlowCorrelationEntryPoint.Name : string.Empty;
        }

        /// <summary>
        /// Horizontal counterpart of GetVerticalCorrelationKeyIfOverridden, searching the
        /// horizontal plugin entry points.
        /// </summary>
        private static string GetHorizontalCorrelationKeyIfOverridden(global::Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            var flowCorrelation = GetCorrelationOverridden(operation);
            if (flowCorrelation == null)
            {
                return string.Empty;
            }

            var correlation = flowCorrelation.HorizontalFlowCorrelation;
            var flowCorrelationName =
                FlowCorrelation.HorizontalFlowCorrelationConverter(correlation.Correlation, correlation.CorrelationSource);
            if (!string.IsNullOrEmpty(flowCorrelationName))
            {
                return flowCorrelationName;
            }

            //case when plugin is from different product
            var HorizontalFlowCorrelationEntryPoint = Extension.PluginsHelper.Instance.HorizontalFlowCorrelationEntryPoints
                                                                                     .FirstOrDefault(x =>
                                                                                                         MultiPhaseFlowCorrelation
                                                                                                            .CompareCorrelation(x
                                                                                                                               .Plugin
                                                                                                                               .DisplayName,
                                                                                                                             correlation.CorrelationSource) &&
                                                                                                         MultiPhaseFlowCorrelation
                                                                                                            .CompareCorrelation(x
                                                                                                                               .DisplayName,
                                                                                                                             correlation.Correlation));
            return HorizontalFlowCorrelationEntryPoint != null ? HorizontalFlowCorrelationEntryPoint.Name : string.Empty;
        }

        /// <summary>
        /// The model's default flow correlation when its UseGlobalFlowCorrelation option is set,
        /// otherwise null. Every caller treats null as meaning not overridden.
        /// </summary>
        private static FlowCorrelation GetCorrelationOverridden(global::Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            var isOverriden = Convert.ToBoolean(operation.Model.GetBoolOption("UseGlobalFlowCorrelation"));
            return isOverriden ? operation.Model.DefaultFlowCorrelation : null;
        }

        /// <summary>
        /// Returns the model's default heat-transfer options when its global heat-transfer option
        /// is set, otherwise null. The option key string is passed as it stands.
        /// </summary>
        private static HeatTransferOptions GetHeatTransferOverridden(global::Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            var isOverridden = Convert.ToBoolean(operation.Model.GetBoolOption("UseGlobalHeatTrasnsfer"));
            return isOverridden ? operation.Model.DefaultHeatTransferOptions : null;
        }

        /// <summary>
        ///     Adds the durable ids of the branch nodes of the operation.
        /// </summary>
        /// <param name="resultService">service to create data items</param>
        /// <param name="operation">ModelCalibrationOperation instance</param>
        /// <param name="outputs">List of data items</param>
        private static void AddWellInclinationAngle(IResultService resultService,
                                                    ModelCalibrationOperation operation,
                                                    List<DataItem> outputs)
        {
            // The value stored is the operation's branch node durable IDs, under the
            // WellSectionIds name.
            outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.WellSectionIds,
                ModelCalibrationResultNames.WellSectionIds,
                string.Empty,
                ModelCalibrationResultNames.WellSectionIds,
                string.Empty,
                operation.GetBranchNodeDurableIds()));
        }

        /// <summary>
        /// Reports heat-transfer choices per branch type. The well gets a film method. The flowline
        /// gets a film method and a burial method. The operation's own override options take
        /// precedence over the global heat-transfer options. When neither applies, that item is
        /// left out. For example, with a well and a flowline, the override off and the global
        /// option on, three items come from the global options.
        /// </summary>
        private static void AddPipeLineSecondaryWetAngle(IResultService resultService,
                                                         ModelCalibrationOperation operation,
                                                         List<DataItem> outputs)
        {
            // Read once up front; it is null when the global option is off, which the else-if
            // branches below test.
            var heatTransferOptions = GetHeatTransferOverridden(operation);
            if (operation.HasWell())
            {
                if (operation.EnableOverrideTransferOptions)
                {
                    var filmMethod = operation.OverrideWellTransferOptions.FilmMethod.ToString();
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedWellHeatTransferFilmMethod,
                        ModelCalibrationResultNames.UsedWellHeatTransferFilmMethod,
                        string.Empty,
                        ModelCalibrationResultNames.UsedWellHeatTransferFilmMethod,
                        string.Empty,
                        filmMethod));
                }
                else if (heatTransferOptions != null)
                {
                    var filmMethod = heatTransferOptions.FilmMethod.ToString();
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedWellHeatTransferFilmMethod,
                        ModelCalibrationResultNames.UsedWellHeatTransferFilmMethod,
                        string.Empty,
                        ModelCalibrationResultNames.UsedWellHeatTransferFilmMethod,
                        string.Empty,
                        filmMethod));
                }
            }

            if (operation.HasFlowline())
            {
                if (operation.EnableOverrideTransferOptions)
                {
                    var filmMethod = operation.OverrideFlowlineTransferOptions.FilmMethod.ToString();
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedPipelineHeatTransferFilmMethod,
                        ModelCalibrationResultNames.UsedPipelineHeatTransferFilmMethod,
                        string.Empty,
                        ModelCalibrationResultNames.UsedPipelineHeatTransferFilmMethod,
                        string.Empty,
                        filmMethod));
                }
                else if (heatTransferOptions != null)
                {
                    var filmMethod = heatTransferOptions.FilmMethod.ToString();
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedPipelineHeatTransferFilmMethod,
                        ModelCalibrationResultNames.UsedPipelineHeatTransferFilmMethod,
                        string.Empty,
                        ModelCalibrationResultNames.UsedPipelineHeatTransferFilmMethod,
                        string.Empty,
                        filmMethod));
                }

                // The burial method is only ever reported for the flowline, using the same
                // precedence as its film method.
                if (operation.EnableOverrideTransferOptions)
                {
                    var burialMethod = operation.OverrideFlowlineTransferOptions.BurialMethod.ToString();
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedPipelinePipeInsulation,
                        ModelCalibrationResultNames.UsedPipelinePipeInsulation,
                        string.Empty,
                        ModelCalibrationResultNames.UsedPipelinePipeInsulation,
                        string.Empty,
                        burialMethod));
                }
                else if (heatTransferOptions != null)
                {
                    var burialMethod = heatTransferOptions.BurialMethod.ToString();
                    outputs.Add(resultService.CreateScalarDataItem(ModelCalibrationResultNames.UsedPipelinePipeInsulation,
                        ModelCalibrationResultNames.UsedPipelinePipeInsulation,
                        string.Empty,
                        ModelCalibrationResultNames.UsedPipelinePipeInsulation,
                        string.Empty,
                        burialMethod));
                }
            }
        }

        /// <summary>
        /// Appends one double vector named after the target profile. It takes its unit class and
        /// data length from the source profile, and its output variable key is looked up by the
        /// target name. Nothing is added unless both profiles exist in the case. When addNans is
        /// true, the data is NaN at every point with the source's length, in place of the source
        /// values.
        /// </summary>
        private static void AddCaseResultByProfileData(string targetProfileName,
                                                       string sourceProfileName,
                                                       IImplResultsContext resultsContext,
                                                       BranchData caseData,
                                                       IResultService resultService,
                                                       List<ArrayDimension> arrayDimensions,
                                                       bool addNans)
        {
            var sourceProfileData = caseData.Profiles.FirstOrDefault(x => x.Name == sourceProfileName);
            var targetProfileDataItem = caseData.Profiles.FirstOrDefault(x => x.Name == targetProfileName);
            if (sourceProfileData == null || targetProfileDataItem == null)
            {
                return;
            }

            string unitClass = ResultsHelper.PipesimToModelErrorString(sourceProfileData.UnitClass);
            var outputVariable = ResultsHelper.LookupVariableKey(resultsContext.OutputVariables, targetProfileName);
            double[] data = addNans ? RepeatNaN(sourceProfileData.Data.Length).ToArray() : sourceProfileData.Data;
            arrayDimensions.Add(resultService.CreateDoubleVector(targetProfileDataItem.Name, null, outputVariable, unitClass, data));
        }

        /// <summary>
        /// Lazily yields the requested number of NaN values; a length of zero yields nothing.
        /// </summary>
        private static IEnumerable<double> RepeatNaN(int length)
        {
            for (var i = 0; i < length; i++)
            {
                yield return double.NaN;
            }
        }
    }
}
