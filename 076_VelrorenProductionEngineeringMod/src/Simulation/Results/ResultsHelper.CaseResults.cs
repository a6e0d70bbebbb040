/*
 * Builds the stored results of a finished engine run. It assembles the list of variable names to
 * query, asks the engine for case information and per-branch profile data, and writes system,
 * equipment, profile, stream, visualization and flag results through the result service inside one
 * data transaction. CreateCaseResults is the single entry point. It fills results.ResultSets as it
 * goes, so later cases and branches append to results created by earlier ones. The variable list
 * is built first because the operation description and both engine queries depend on it. It
 * returns a CaseResults summary, or null for unhandled operation kinds and when no task execution
 * is found.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
  public static partial class ResultsHelper
  {
        /// <summary>
        /// Joins an object name and a property name into one variable name; an object W1 with
        /// property P gives "W1.P".
        /// </summary>
        private const string SensitivityNameSeparator = ".";

        /// <summary>
        /// Needs results.Operation, Sensitivities, OutputVariables and RequestedCaseIDs to be set,
        /// and RequestedCaseIDs must hold at least one value because Max throws on an empty array.
        /// errorMessage is set only on the missing-execution path.
        /// </summary>
        internal static CaseResults CreateCaseResults(
  IEngine engine,
  IImplResultsContext results,
  string folder,
  out string errorMessage)
        {
            // Cleared up front, so each of the early null returns below leaves no message behind.
            errorMessage = null;
            // Operations of these kinds produce no case results here, so the method returns null
            // before any engine call.
            if (results.IsVFPTablesOperation)
                return null;
            if (engine == null || results.IsNetworkSimOperation)
                return null;
            // Starts from the nodal output variables only. The branches below add sensitivity,
            // calculated and system names before the list is sent to the engine.
            List<string> variableNames = results.OutputVariables.Where<IOutputVariable>((Func<IOutputVariable, bool>)(x => x.VariableType == OutputVariableType.NodalVar)).Select<IOutputVariable, string>((Func<IOutputVariable, string>)(x => x.Name)).ToList<string>();
            // The cast assumes both system analysis and well curves operations are
            // SingleBranchOperation. Any other type throws InvalidCastException here.
            if (results.IsSystemAnalysisOperation || results.Operation is WellCurvesOperation)
            {
                SingleBranchOperation systemOperation = (SingleBranchOperation)results.Operation;
                foreach (ISensitivityVariableExtension sensitivity in results.Sensitivities)
                {
                    // Sensitivities without a base object or with a blank display name are
                    // skipped. The property name is corrected against the operation's context when
                    // that context is a WellHead; otherwise the as-cast passes null.
                    if (sensitivity.BaseObject != null && !string.IsNullOrWhiteSpace(sensitivity.DisplayName))
                        variableNames.Add(sensitivity.BaseObject.Name + SensitivityNameSeparator + sensitivity.CorrectSensitivityPropertyName(systemOperation.Context as WellHead));
                }
                // The calculated variable follows the same rule as sensitivities but uses its
                // PropertyName unchanged.
                if (systemOperation.CalcVariable != null && systemOperation.CalcVariable.BaseObject != null && !string.IsNullOrWhiteSpace(systemOperation.CalcVariable.DisplayName))
                    variableNames.Add(systemOperation.CalcVariable.BaseObject.Name + SensitivityNameSeparator + systemOperation.CalcVariable.PropertyName);
                // System variables are added only if they are not already present, so a name
                // already requested as an output or sensitivity is not listed twice.
                foreach (string systemVariable in ResultMapping.SystemAnalysisSystemVarMap.Keys)
                {
                    if (!variableNames.Contains(systemVariable))
                        variableNames.Add(systemVariable);
                }
            }
            // For profile operations only the first sensitivity is added, unlike the loop above,
            // which adds every qualifying sensitivity.
            if (results.IsPressureTemperatureProfileOperation)
            {
                PressureTempProfileOperation profileOperation = (PressureTempProfileOperation)results.Operation;
                ISensitivityVariableExtension firstSensitivity = results.Sensitivities.FirstOrDefault<ISensitivityVariableExtension>();
                if (firstSensitivity != null && firstSensitivity.BaseObject != null && !string.IsNullOrWhiteSpace(firstSensitivity.DisplayName))
                    variableNames.Add(firstSensitivity.BaseObject.Name + SensitivityNameSeparator + firstSensitivity.CorrectSensitivityPropertyName(profileOperation.Context as WellHead));
                if (profileOperation.CalcVariable != null && profileOperation.CalcVariable.BaseObject != null && !string.IsNullOrWhiteSpace(profileOperation.CalcVariable.DisplayName))
                    variableNames.Add(profileOperation.CalcVariable.BaseObject.Name + SensitivityNameSeparator + profileOperation.CalcVariable.PropertyName);
            }
            // The operation appends its own extra variables before the nodal step below, so those
            // extras are also deduplicated or removed there.
            results.Operation.AddAdditionalVariablesToResults(variableNames);
            // Nodal analysis adds the names from the nodal system map, skipping null entries and
            // names already present. Every other operation strips any nodal-specific names,
            // including ones added above.
            if (results.IsNodalAnalysisOperation)
            {
                foreach (ResultVariableInfo variableInfo in ResultMapping.NodalAnalysisSystemVarMap.Values)
                {
                    if (variableInfo != null && !variableNames.Contains(variableInfo.Name))
                        variableNames.Add(variableInfo.Name);
                }
            }
            else
            {
                variableNames.RemoveAll(x => ResultMapping.NodalAnalysisSpecificVariables.Contains(x));
            }
            // The description is derived from the final variable list, so it must come after every
            // addition and removal.
            string engineConfigName = ResultsHelper.GetOperationDescription(results.Operation, variableNames, results.Sensitivities);
            IResultService service = NuSystem.GetService<IResultService>();
            bool hasSupportCases = false;
            TaskExecution executionDetailsWithEngineId = null;
            string resultSetName = ResultsHelper.GetOutputTabStringForTask(results.Operation);
            CaseInfo info = null;
            int[] caseIds;
            // A maximum of zero or less means no specific cases were requested. All cases are then
            // queried and IDs 1..TotalCases are generated; TotalCases 3 gives {1, 2, 3}. Case IDs
            // are 1-based and are used as index+1 into the CaseInfo arrays below.
            int maxRequestedCaseId = results.RequestedCaseIDs.Max();
            if (maxRequestedCaseId <= 0)
            {
                // Passing null IDs queries every case; TotalCases from the answer sizes the
                // generated ID array.
                info = engine.GetCaseInfo(variableNames.ToArray(), (int[])null);
                caseIds = new int[info.TotalCases];
                for (int index = 0; index < info.TotalCases; ++index)
                    caseIds[index] = index + 1;
            }
            else
            {
                caseIds = results.RequestedCaseIDs;
                info = engine.GetCaseInfo(variableNames.ToArray(), caseIds);
            }
            // Strips a leading pipe marker from case names, so "  | Case A" becomes "Case A". A
            // name that is just "|" after trimming stays unchanged, because the check needs at
            // least two characters.
            for (int index = 0; index < info.CaseName.Length; ++index)
            {
                string str = info.CaseName[index];
                if (!string.IsNullOrEmpty(str))
                {
                    // An empty char array makes TrimStart remove leading white space.
                    string input = str.TrimStart(Array.Empty<char>());
                    if (input.Length >= 2 && input[0] == '|')
                    {
                        string s = input.Substring(1).TrimStart(Array.Empty<char>());
                        info.CaseName[index] = s;
                    }
                }
            }
            // For single-branch operations, case variable names tied to user-equipment
            // sensitivities are renamed inside info before any results are read from it.
            SingleBranchOperation operation = results.Operation as SingleBranchOperation;
            if (operation != null)
            {
                foreach (ISensitivityVariableExtension sensitivity in results.Sensitivities)
                {
                    if (sensitivity.BaseObject is UserEquipment userEquipment && !string.IsNullOrWhiteSpace(sensitivity.PropertyName))
                        ResultsHelper.ChangeVariableName_For_OlgaDynamics(userEquipment, sensitivity.PropertyName, info);
                }
            }
            // Without an execution record no result can be created, so the method stops with an
            // error message before opening the transaction.
            executionDetailsWithEngineId = ResultsHelper.FindTaskExecution(results.Operation);
            if (executionDetailsWithEngineId == (TaskExecution)null)
            {
                errorMessage = CoreResourceStrings.RunTimeError_ResultsNotCreatedPropertly;
                return null;
            }
            List<int> supportCaseIds = new List<int>();
            // All results below are created inside this transaction. It is committed only on the
            // two normal returns, so an exception before either commit skips the commit.
            using (INuTransaction nuTransaction = NuDataManager.NewTransaction())
            {
                // source holds the involved entities attached to results. It starts with the
                // operation's context and grows with booster and equipment entities later on.
                List<InvolvedEntity> source = new List<InvolvedEntity>();
                InvolvedEntity involvedEntity = service.CreateInvolvedEntity((INuIdentifiable)results.Operation.Context);
                source.Add(involvedEntity);
                // The units service is fetched once and used for every SI conversion below.
                IPipesimUnitsM pipesimUnits = ServiceDirectory.GetService<IPipesimUnitsM>();
                BranchData[] branches = null;
                string[] profileVariableNames = ResultsHelper.GetProfileVarList(results.OutputVariables, results);
                // Profile data is optional. On failure branches stays null, the error is traced,
                // and the branch loop runs over an empty array.
                try
                {
                    branches = engine.GetCaseProfileData(profileVariableNames, caseIds);
                }
                catch (Exception ex)
                {
                    string message = string.Format("Could not retrieve CaseProfile data for Result Execution List. {0} Trying to continue without profiles.", (object)ex.Message);
                    Trace.WriteLine(message);
                }
                // Boosters are resolved once from the equipment results and branch data, before
                // the case loop uses them.
                List<MultiphaseBooster> boosters = ResultsHelper.GetBoostersFromEquipmentResults(results, branches, engine).ToList<MultiphaseBooster>();
                // First pass over the cases. It writes the system scalar results for each case
                // with a usable status and collects support cases for nodal analysis.
                foreach (int caseId in caseIds)
                {
                    // Skips IDs beyond the status array and cases with status -1. With four
                    // statuses, case 5 is skipped and case 2 reads CaseStatus[1].
                    if (info.CaseStatus.Length >= caseId && info.CaseStatus[caseId - 1] != -1)
                    {
                        List<DataItem> otherSimulationVars = new List<DataItem>();
                        SystemResults systemResults = ResultsHelper.ConsolidateOutputVariablesCase(caseId, info);
                        Result result;
                        // The system result is looked up per case. Once the first case creates it,
                        // later cases append items to it directly instead of collecting them in
                        // otherSimulationVars.
                        results.ResultSets.TryGetValue(EngineServiceStrings.Analysis_RE_System, out result);
                        // CaseGroupId is 1-based here, like the case ID used for the name lookup.
                        string caseLocation = ResultsHelper.GetDataItemCaseGroupDescription(info.CaseGroupNames[systemResults.CaseGroupId - 1], info.CaseName[caseId - 1], systemResults.CaseGroupId, systemResults.CaseId);
                        string description = results.GetDescription(caseLocation);
                        List<VariableResults> branchHeaderScalarResults = new List<VariableResults>();
                        foreach (VariableResults variableResult in systemResults.Results)
                        {
                            // The name is reverted before the prefix check and the data item, so
                            // both use the restored name.
                            ResultsHelper.RevertNameChange(variableResult);
                            // Variables whose names start with STREAM_BB_ are kept aside to link
                            // boosters to involved entities.
                            if (variableResult.Name.StartsWith("STREAM_BB_"))
                                branchHeaderScalarResults.Add(variableResult);
                            string unitMeasurement;
                            // The value is converted in place, and the unit string it returns
                            // labels the data item.
                            ResultsHelper.ConvertEngineValueToSI(pipesimUnits, variableResult, out unitMeasurement);
                            string measuID = ResultsHelper.LookupVariableKey(results.OutputVariables, variableResult.Name);
                            UnstructureDataItem dataItem = service.CreateScalarDataItem(variableResult.Name, variableResult.Name, description, measuID, unitMeasurement, variableResult.Data);
                            if (result != null)
                                service.AppendDataItem(result, dataItem);
                            else
                                otherSimulationVars.Add((DataItem)dataItem);
                        }
                        // boosters is emptied after the first case that gets here, so booster
                        // entities are added to source at most once.
                        ResultsHelper.AddBoosterInvolvedEntities(branchHeaderScalarResults, boosters, service, source);
                        boosters.Clear();
                        // The operation's extra scalars are added for every usable case, each
                        // tuple giving name, unit and value.
                        foreach (Tuple<string, string, double> scalarResult in results.Operation.AdditionalScalarResults)
                        {
                            ScalarDataItem dataItem = service.CreateScalarDataItem(scalarResult.Item1, "", description, scalarResult.Item1, scalarResult.Item2, scalarResult.Item3);
                            if (result != null)
                                service.AppendDataItem(result, dataItem);
                            else
                                otherSimulationVars.Add((DataItem)dataItem);
                        }
                        // The first usable case creates the system result from its collected items
                        // and stores it under the system key, so later cases find it.
                        if (result == null)
                        {
                            result = service.CreateResult(executionDetailsWithEngineId, "System Results", EngineServiceStrings.Analysis_RE_System, engineConfigName, "", source.ToArray(), (IEnumerable<DataItem>)otherSimulationVars, false, results.Operation.GetType());
                            results.ResultSets[EngineServiceStrings.Analysis_RE_System] = result;
                        }
                    }
                    // Support-case detection runs for every case ID, including IDs skipped above
                    // for their status.
                    if (results.IsNodalAnalysisOperation)
                    {
                        string caseName = info.CaseName.ElementAtOrDefault<string>(caseId - 1);
                        if (!string.IsNullOrWhiteSpace(caseName) && caseName.Contains("Support"))
                        {
                            hasSupportCases = true;
                            supportCaseIds.Add(caseId);
                        }
                    }
                }
                if (results.IsNodalAnalysisOperation)
                {
                    // Without support cases a nodal analysis ends after the system results. It
                    // commits and reports the status of the highest requested case, or -1 when no
                    // case was requested or no status exists.
                    if (!hasSupportCases)
                    {
                        nuTransaction.Commit();
                        return new CaseResults(results.Operation.DurableId.ToString(), info.TotalCases, maxRequestedCaseId, info.CaseStatus.Length > 0 && maxRequestedCaseId > 0 ? info.CaseStatus[maxRequestedCaseId - 1] : -1, executionDetailsWithEngineId, string.Empty);
                    }
                    // With support cases present, the nodal analysis goes on to the flags and
                    // profile step, and the support IDs are kept in caseIds.
                    caseIds = supportCaseIds.ToArray();
                    NodalAnalysisOperation nodalOperation = results.Operation as NodalAnalysisOperation;
                    if (nodalOperation != null)
                    {
                        (bool, bool) tuple = nodalOperation.IsGasTrilinearTransientModel();
                        // The two flags from IsGasTrilinearTransientModel are each stored as a
                        // separate one-item boolean result.
                        ScalarDataItem windowOnItem = service.CreateScalarDataItem("T_SIO WindowON", "T_SIO WindowON", "", "T_SIO WindowON", "SCALAR|BOOLEAN", tuple.Item1);
                        ScalarDataItem windowOffItem = service.CreateScalarDataItem("T_SIO WindowOF", "T_SIO WindowOF", "", "T_SIO WindowOF", "SCALAR|BOOLEAN", tuple.Item2);
                        service.CreateResult(executionDetailsWithEngineId, "T_SIO WindowON", "T_SIO WindowON", "T_SIO WindowON", "", ResultsHelper.CreateInvolvedEntityList(service, source).ToArray(), (IEnumerable<DataItem>)new ScalarDataItem[1]{ windowOnItem }, false, results.Operation.GetType());
                        service.CreateResult(executionDetailsWithEngineId, "T_SIO WindowOF", "T_SIO WindowOF", "T_SIO WindowOF", "", ResultsHelper.CreateInvolvedEntityList(service, source).ToArray(), (IEnumerable<DataItem>)new ScalarDataItem[1]{ windowOffItem }, false, results.Operation.GetType());
                    }
                }
                // For calibration operations, the staged-result processing fills this lookup.
                // Matching operations later use it to update case names.
                Dictionary<string, double> batchToEngineLookup = new Dictionary<string, double>();
                ModelCalibrationOperation calibrationOperation = results.Operation as ModelCalibrationOperation;
                if (calibrationOperation != null)
                {
                    bool hasMessuredData = calibrationOperation.HasMessuredData;
                    source = ModelCalibrationResultsHelper.ProcessStagedResults(results, service, engine, executionDetailsWithEngineId, engineConfigName, source, batchToEngineLookup, branches, info, hasMessuredData);
                }
                // CreateInvolvedEntityList is called before each result is created, and source is
                // reassigned to its return value each time.
                source = ResultsHelper.CreateInvolvedEntityList(service, source);
                // Stays -1 unless some branch's Index equals the highest requested case ID.
                int requestedCaseStatus = -1;
                // Counts branches from 1, so the last branch is recognized by batch ==
                // branches.Length.
                int batch = 0;
                foreach (BranchData branchData in branches ?? Array.Empty<BranchData>())
                {
                    ++batch;
                    List<DataItem> profileDataItems = new List<DataItem>();
                    List<DataItem> streamDataItems = new List<DataItem>();
                    StringBuilder profileNameBuilder = new StringBuilder();
                    if (maxRequestedCaseId == branchData.Index)
                        requestedCaseStatus = branchData.BranchResult.Status;
                    // Branches with negative status are skipped unless the operation asks for
                    // partial results.
                    if (branchData.BranchResult.Status >= 0 || results.Operation.RetrievePartialResults)
                    {
                        string caseName = ResultsHelper.GetCaseName(branchData, info);
                        if (results.IsFCMatchingOperation)
                            caseName = ModelCalibrationResultsHelper.GetUpdatedCaseName(results.Operation as ModelCalibrationOperation, caseName, batchToEngineLookup);
                        // The description combines case name and branch index, such as "Case A 3".
                        string description = results.GetDescription(string.Format("{0} {1}", (object)caseName, (object)branchData.Index));
                        Dictionary<string, string> equipmentLocationTable = new Dictionary<string, string>();
                        List<ArrayDimension> dimensions = new List<ArrayDimension>();
                        // Each segment name gets a trailing separator, so A and B give "A|B|". The
                        // result goes into the profile result's configuration text.
                        if (branchData.ProfileSegmentNames != null)
                        {
                            for (int index = 0; index < branchData.ProfileSegmentNames.Length; ++index)
                                profileNameBuilder.Append(branchData.ProfileSegmentNames[index]).Append("|");
                        }
                        List<IEquipmentDescription> equipmentDescriptions = new List<IEquipmentDescription>();
                        List<double> equipmentNameIndexes = new List<double>();
                        List<INamedExtension> flowPathEquipment = new List<INamedExtension>();
                        WellHead lastComparisonWellHead = null;
                        // Profiles, streams and equipment are processed only when the case has
                        // members. Otherwise the profile table is created with no dimensions.
                        if (info.NumberOfCaseMembers > 0)
                        {
                            if (branchData.Profiles != null)
                            {
                                for (int index = 0; index < branchData.Profiles.Length; ++index)
                                {
                                    string unitMeasurement = string.Empty;
                                    ResultsHelper.ConvertEngineValueToSI(pipesimUnits, branchData.Profiles[index], out unitMeasurement);
                                    // One profile can map to several output variable names. A
                                    // vector is created for each name, all sharing the same
                                    // converted data.
                                    IEnumerable<string> profileVariables = ResultsHelper.GetProfileNames(results.OutputVariables, branchData.Profiles[index].Name);
                                    foreach (string profileVariable in profileVariables)
                                    {
                                        ArrayDimension arrayDimension = service.CreateDoubleVector(branchData.Profiles[index].Name, (string)null, profileVariable, unitMeasurement, branchData.Profiles[index].Data);
                                        dimensions.Add(arrayDimension);
                                    }
                                }
                            }
                            // Stream items are prefixed with the branch index, such as "3 Inlet"
                            // and "3 Outlet".
                            List<DataItem> inletItems = ResultsHelper.ParseFStream(string.Format("{0} Inlet", (object)branchData.Index), service, branchData.InletStream, false, false);
                            streamDataItems.AddRange((IEnumerable<DataItem>)inletItems);
                            List<DataItem> outletItems = ResultsHelper.ParseFStream(string.Format("{0} Outlet", (object)branchData.Index), service, branchData.OutletStream, false, false);
                            streamDataItems.AddRange((IEnumerable<DataItem>)outletItems);
                            streamDataItems.AddRange((IEnumerable<DataItem>)ResultsHelper.ParseBranchScalars(service, branchData));
                            int node = 0;
                            WellHead compressionWellHead;
                            int pointerAdjustment;
                            int ilrCount;
                            WellHead secondWellHead;
                            int rodstCount;
                            int bcpCount;
                            // These identifiers let GetComparisonWellHead decide, for each
                            // equipment index, whether a comparison well head applies.
                            ResultsHelper.GetIdentifiersForCompressorComparison(results.Operation, branchData, out compressionWellHead, out pointerAdjustment, out ilrCount, out secondWellHead, out rodstCount, out bcpCount);
                            // Reset per branch so a well head from an earlier branch is not
                            // carried over.
                            lastComparisonWellHead = null;
                            for (int equipmentIndex = 0; equipmentIndex < branchData.NumberOfEquipments; ++equipmentIndex)
                            {
                                InvolvedEntity equipmentEntity;
                                // Equipment numbers passed to the engine are 1-based.
                                int equipmentNumber = equipmentIndex + 1;
                                string equipmentType = ResultsHelper.GetMelteToType(engine, branchData.EquipmentTypes[equipmentIndex], branchData.Index, equipmentNumber);
                                EquipmentResult equipData = ResultsHelper.GetEquipResult(engine, equipmentType, branchData.Index, equipmentNumber);
                                ResultsHelper.SetupPumpIpmVisualization(equipmentType, equipData, equipmentLocationTable, branchData.EquipmentNames[equipmentIndex]);
                                WellHead comparisonWellHead = ResultsHelper.GetComparisonWellHead(equipmentIndex, compressionWellHead, pointerAdjustment, ilrCount, secondWellHead, rodstCount, bcpCount);
                                // The last non-null comparison well head is remembered. Later
                                // equipment descriptions use it, and after the loop it is placed
                                // at the front of the flow path.
                                if (comparisonWellHead != (WellHead)null)
                                    lastComparisonWellHead = comparisonWellHead;
                                INamedExtension byNameAndType = ResultsHelper.FindEquipmentByNameAndType((IOperation)results.Operation, branchData.EquipmentNames[equipmentIndex], equipmentType, comparisonWellHead);
                                // Equipment is kept when it was found in the model or the engine
                                // gave it a name, so flowPathEquipment can contain null entries.
                                if (byNameAndType != null || !string.IsNullOrEmpty(branchData.EquipmentNames[equipmentIndex]))
                                {
                                    flowPathEquipment.Add(byNameAndType);
                                    IEquipmentDescription descriptionInfo = ResultsHelper.CreateEquipmentDescription(byNameAndType, branchData.EquipmentNames[equipmentIndex], lastComparisonWellHead, results.UserDefinedFlowPathNodes);
                                    // Only equipment with a description adds a node, a name index
                                    // and an involved entity. node counts these in order and is
                                    // passed where other results pass their configuration name.
                                    if (descriptionInfo != null)
                                    {
                                        ResultsHelper.AddAssociatedFluidResult(byNameAndType, equipData);
                                        equipmentDescriptions.Add(descriptionInfo);
                                        equipmentNameIndexes.Add((double)branchData.EquipmentNameIndexes[equipmentIndex]);
                                        ++node;
                                        equipmentEntity = service.CreateInvolvedEntity(descriptionInfo.DurableId.Instance, descriptionInfo.DomainObjectType.ToString());
                                        source.Add(equipmentEntity);
                                        List<DataItem> equipmentDataItems = null;
                                        if (equipData != null)
                                            equipmentDataItems = ResultsHelper.GetEquipmentResultItems(service, equipData, descriptionInfo, caseName);
                                        else
                                            equipmentDataItems = new List<DataItem>();
                                        Result result;
                                        // An existing result is reused only if its first involved
                                        // entity is this equipment. Otherwise a new result
                                        // replaces the entry, so one equipment's items from
                                        // several branches collect in one result.
                                        if (results.ResultSets.TryGetValue(equipmentEntity.EntityId, out result) && result.InvolvedEntities.Take<InvolvedEntity>(1).Any<InvolvedEntity>((Func<InvolvedEntity, bool>)(x => x.EntityId == equipmentEntity.EntityId)))
                                            service.AppendDataItems(result, equipmentDataItems);
                                        else
                                            results.ResultSets[equipmentEntity.EntityId] = service.CreateResult(executionDetailsWithEngineId, descriptionInfo.Name, EngineServiceStrings.Analysis_RE_Equipment, node.ToString(), "", new InvolvedEntity[1]
                                            {
                                                equipmentEntity
                                            }, (IEnumerable<DataItem>)equipmentDataItems, false, results.Operation.GetType());
                                    }
                                }
                            }
                        }
                        int count = 0;
                        // count is the number of points in the first profile and sizes the node
                        // names and spot reports; it is 0 when the profile array is empty.
                        if (((IEnumerable<ProfileData>)branchData.Profiles).Any<ProfileData>())
                            count = branchData.Profiles[0].Data.Length;
                        // Node names and IDs are generated from the equipment name indexes and may
                        // add dimensions to the profile table.
                        List<string> nodeNames = ((IEnumerable<string>)ResultsHelper.GenerateNodeNameAndIdArrays(equipmentNameIndexes.ToArray(), equipmentDescriptions, count, service, dimensions)).ToList<string>();
                        TabularDataItem profileTable = service.CreateTabularDataItem(description, EngineServiceStrings.Profile, EngineServiceStrings.Profile, (ArrayDimension)null, dimensions);
                        profileDataItems.Add((DataItem)profileTable);
                        // Staged calibration cases are processed only while no correlation-info
                        // case exists for this execution yet.
                        if (results.IsFCMatchingOperation && branchData.Profiles != null && calibrationOperation.HasMessuredData && !ModelCalibrationResultsHelper.HasCorrelationInfoCaseInResults(executionDetailsWithEngineId, service))
                            source = ModelCalibrationResultsHelper.ProcessStagedCases(executionDetailsWithEngineId, results, service, source, equipmentNameIndexes, equipmentDescriptions, branchData, count, engineConfigName);
                        source = ResultsHelper.CreateInvolvedEntityList(service, source);
                        // The VPC flag is added only to the profile result of the last branch.
                        if (batch == branches.Length)
                        {
                            bool isVpcActive = VpcFlag.IsVpcActive();
                            profileDataItems.Add((DataItem)service.CreateScalarDataItem(EngineServiceStrings.VPC_Simulation, EngineServiceStrings.VPC_Simulation, "", EngineServiceStrings.VPC_Simulation, "SCALAR|BOOLEAN", isVpcActive));
                        }
                        bool isMultiPointing = results.IsMultiPointing();
                        ScalarDataItem scalarDataItem = service.CreateScalarDataItem(SimResourceStrings.MultiPointBranch, SimResourceStrings.MultiPointBranch, "", SimResourceStrings.MultiPointBranch, "SCALAR|BOOLEAN", isMultiPointing);
                        service.CreateResult(executionDetailsWithEngineId, description, SimResourceStrings.MultiPointBranch, caseName, "", ResultsHelper.CreateInvolvedEntityList(service, source).ToArray(), (IEnumerable<DataItem>)new ScalarDataItem[1]
                        {
                            scalarDataItem
                        }, false, results.Operation.GetType());
                        // The configuration text joins engineConfigName and the segment names,
                        // such as "Cfg A|B|".
                        service.CreateResult(executionDetailsWithEngineId, description, EngineServiceStrings.ANALYSIS_RE_Profile_Vars, $"{engineConfigName} {profileNameBuilder.ToString()}", "", source.ToArray(), (IEnumerable<DataItem>)profileDataItems, false, results.Operation.GetType());
                        source = ResultsHelper.CreateInvolvedEntityList(service, source);
                        service.CreateResult(executionDetailsWithEngineId, description, EngineServiceStrings.ANALYSIS_RE_Stream_Displays, caseName, "", source.ToArray(), (IEnumerable<DataItem>)streamDataItems, false, results.Operation.GetType());
                        // Plot, spot-report and operation visualization files for this branch are
                        // gathered from folder into one exported-variables result.
                        List<UnstructureDataItem> visualizationFiles = ResultsHelper.AddPlotVisualizationFiles(folder, service, branchData.Index, branchData.EquipmentNames);
                        List<UnstructureDataItem> exportedVariables = ResultsHelper.AddSpotReportVisualizationFiles(folder, service, branchData.Index, branchData.EquipmentNames);
                        visualizationFiles.AddRange((IEnumerable<UnstructureDataItem>)exportedVariables);
                        visualizationFiles.AddRange((IEnumerable<UnstructureDataItem>)ResultsHelper.AddOperationVisualizationFiles(folder, service, branchData.Index, branchData.EquipmentNames, results.Operation));
                        source = ResultsHelper.CreateInvolvedEntityList(service, source);
                        service.CreateResult(executionDetailsWithEngineId, description, EngineServiceStrings.ANALYSIS_RE_Exported_Variables, caseName, "", source.ToArray(), (IEnumerable<DataItem>)visualizationFiles, false, results.Operation.GetType());
                        source = ResultsHelper.CreateInvolvedEntityList(service, source);
                        // The flag is true when at least one spot-report file was found for this
                        // branch.
                        ScalarDataItem dataItem1 = service.CreateScalarDataItem(SimResourceStrings.ANALYSIS_RE_Pressure_Check_Before_Simulation_Available, SimResourceStrings.ANALYSIS_RE_Pressure_Check_Before_Simulation_Available, SimResourceStrings.ANALYSIS_RE_Pressure_Check_Before_Simulation_Available, SimResourceStrings.ANALYSIS_RE_Pressure_Check_Before_Simulation_Available, "SCALAR|BOOLEAN", exportedVariables.Count > 0);
                        service.CreateResult(executionDetailsWithEngineId, description, SimResourceStrings.ANALYSIS_RE_Pressure_Check_Before_Simulation_Available, caseName, "", source.ToArray(), (IEnumerable<DataItem>)new ScalarDataItem[1]
                        {
                            dataItem1
                        }, false, results.Operation.GetType());
                        // Added once, after the last branch, using the context only when it is a
                        // WellHead.
                        if (batch == branches.Length)
                            ResultsHelper.AddWellheadAsESPResult(executionDetailsWithEngineId, results.Operation.Context as WellHead);
                        // The comparison well head and its name go first, so the flow path and
                        // node names start at it.
                        if (lastComparisonWellHead != (WellHead)null)
                        {
                            flowPathEquipment.Insert(0, (INamedExtension)lastComparisonWellHead);
                            nodeNames.Insert(0, lastComparisonWellHead.Name);
                        }
                        // Spot-report failures are written to the console and do not stop the
                        // remaining branches.
                        try
                        {
                            SpotReportResultHelper.AddNetworkSpotReports(service, flowPathEquipment, FlowDirection.forward, description, executionDetailsWithEngineId, nodeNames, count, (IEnumerable<ArrayDimension>)dimensions, true, equipmentLocationTable, null);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine((object)ex);
                        }
                    }
                }
                // The status reported comes from the branch matching the highest requested case,
                // or -1.
                nuTransaction.Commit();
                return new CaseResults(results.Operation.DurableId.ToString(), info.TotalCases, maxRequestedCaseId, requestedCaseStatus, executionDetailsWithEngineId, string.Empty);
            }
        }
  }
}
