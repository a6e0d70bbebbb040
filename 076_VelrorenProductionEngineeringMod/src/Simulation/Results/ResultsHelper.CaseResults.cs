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
        private const string SensitivityNameSeparator = ".";

        internal static CaseResults CreateCaseResults(
  IEngine engine,
  IImplResultsContext results,
  string folder,
  out string errorMessage)
        {
            errorMessage = null;
            if (results.IsVFPTablesOperation)
                return null;
            IEngine engine1 = engine;
            if (engine1 == null || results.IsNetworkSimOperation)
                return null;
            List<string> list = results.OutputVariables.Where<IOutputVariable>((Func<IOutputVariable, bool>)(x => x.VariableType == OutputVariableType.NodalVar)).Select<IOutputVariable, string>((Func<IOutputVariable, string>)(x => x.Name)).ToList<string>();
            if (results.IsSystemAnalysisOperation || results.Operation is WellCurvesOperation)
            {
                SingleBranchOperation systemOperation = (SingleBranchOperation)results.Operation;
                foreach (ISensitivityVariableExtension sensitivity in results.Sensitivities)
                {
                    if (sensitivity.BaseObject != null && !string.IsNullOrWhiteSpace(sensitivity.DisplayName))
                        list.Add(sensitivity.BaseObject.Name + SensitivityNameSeparator + sensitivity.CorrectSensitivityPropertyName(systemOperation.Context as WellHead));
                }
                if (systemOperation.CalcVariable != null && systemOperation.CalcVariable.BaseObject != null && !string.IsNullOrWhiteSpace(systemOperation.CalcVariable.DisplayName))
                    list.Add(systemOperation.CalcVariable.BaseObject.Name + SensitivityNameSeparator + systemOperation.CalcVariable.PropertyName);
                foreach (string systemVariable in ResultMapping.SystemAnalysisSystemVarMap.Keys)
                {
                    if (!list.Contains(systemVariable))
                        list.Add(systemVariable);
                }
            }
            if (results.IsPressureTemperatureProfileOperation)
            {
                PressureTempProfileOperation profileOperation = (PressureTempProfileOperation)results.Operation;
                ISensitivityVariableExtension firstSensitivity = results.Sensitivities.FirstOrDefault<ISensitivityVariableExtension>();
                if (firstSensitivity != null && firstSensitivity.BaseObject != null && !string.IsNullOrWhiteSpace(firstSensitivity.DisplayName))
                    list.Add(firstSensitivity.BaseObject.Name + SensitivityNameSeparator + firstSensitivity.CorrectSensitivityPropertyName(profileOperation.Context as WellHead));
                if (profileOperation.CalcVariable != null && profileOperation.CalcVariable.BaseObject != null && !string.IsNullOrWhiteSpace(profileOperation.CalcVariable.DisplayName))
                    list.Add(profileOperation.CalcVariable.BaseObject.Name + SensitivityNameSeparator + profileOperation.CalcVariable.PropertyName);
            }
            results.Operation.AddAdditionalVariablesToResults(list);
            if (results.IsNodalAnalysisOperation)
            {
                foreach (ResultVariableInfo variableInfo in ResultMapping.NodalAnalysisSystemVarMap.Values)
                {
                    if (variableInfo != null && !list.Contains(variableInfo.Name))
                        list.Add(variableInfo.Name);
                }
            }
            else
            {
                list.RemoveAll(x => ResultMapping.NodalAnalysisSpecificVariables.Contains(x));
            }
            string engineConfigName = ResultsHelper.GetOperationDescription(results.Operation, list, results.Sensitivities);
            IResultService service = NuSystem.GetService<IResultService>();
            bool flag1 = false;
            TaskExecution executionDetailsWithEngineId = (TaskExecution)null;
            string resultSetName = ResultsHelper.GetOutputTabStringForTask(results.Operation);
            CaseInfo info = (CaseInfo)null;
            int[] numArray;
            int maxRequestedCaseId = results.RequestedCaseIDs.Max();
            if (maxRequestedCaseId <= 0)
            {
                info = engine.GetCaseInfo(list.ToArray(), (int[])null);
                numArray = new int[info.TotalCases];
                for (int index = 0; index < info.TotalCases; ++index)
                    numArray[index] = index + 1;
            }
            else
            {
                numArray = results.RequestedCaseIDs;
                info = engine.GetCaseInfo(list.ToArray(), numArray);
            }
            for (int index = 0; index < info.CaseName.Length; ++index)
            {
                string str = info.CaseName[index];
                if (!string.IsNullOrEmpty(str))
                {
                    string input = str.TrimStart(Array.Empty<char>());
                    if (input.Length >= 2 && input[0] == '|')
                    {
                        string s = input.Substring(1).TrimStart(Array.Empty<char>());
                        info.CaseName[index] = s;
                    }
                }
            }
            SingleBranchOperation operation = results.Operation as SingleBranchOperation;
            if (operation != null)
            {
                foreach (ISensitivityVariableExtension sensitivity in results.Sensitivities)
                {
                    if (sensitivity.BaseObject is UserEquipment baseObject1 && !string.IsNullOrWhiteSpace(sensitivity.PropertyName))
                        ResultsHelper.ChangeVariableName_For_OlgaDynamics(baseObject1, sensitivity.PropertyName, info);
                }
            }
            executionDetailsWithEngineId = ResultsHelper.FindTaskExecution(results.Operation);
            if (executionDetailsWithEngineId == (TaskExecution)null)
            {
                errorMessage = CoreResourceStrings.RunTimeError_ResultsNotCreatedPropertly;
                return null;
            }
            List<int> supportCaseIds = new List<int>();
            using (INuTransaction nuTransaction = NuDataManager.NewTransaction())
            {
                List<InvolvedEntity> source = new List<InvolvedEntity>();
                InvolvedEntity involvedEntity = service.CreateInvolvedEntity((INuIdentifiable)results.Operation.Context);
                source.Add(involvedEntity);
                IPipesimUnitsM service1 = ServiceDirectory.GetService<IPipesimUnitsM>();
                BranchData[] branches = (BranchData[])null;
                string[] strArray1 = ResultsHelper.GetProfileVarList(results.OutputVariables, results);
                try
                {
                    IEngine engine2 = engine;
                    string[] strArray2 = strArray1;
                    int[] caseIds = numArray;
                    branches = engine2.GetCaseProfileData(strArray2, caseIds);
                }
                catch (Exception ex)
                {
                    string message = string.Format("Could not retrieve CaseProfile data for Result Execution List. {0} Trying to continue without profiles.", (object)ex.Message);
                    Trace.WriteLine(message);
                }
                List<MultiphaseBooster> list1 = ResultsHelper.GetBoostersFromEquipmentResults(results, branches, engine).ToList<MultiphaseBooster>();
                foreach (int index1 in numArray)
                {
                    if (info.CaseStatus.Length >= index1 && info.CaseStatus[index1 - 1] != -1)
                    {
                        List<DataItem> otherSimulationVars = new List<DataItem>();
                        SystemResults results1 = ResultsHelper.ConsolidateOutputVariablesCase(index1, info);
                        Result result;
                        results.ResultSets.TryGetValue(EngineServiceStrings.Analysis_RE_System, out result);
                        string caseLocation = ResultsHelper.GetDataItemCaseGroupDescription(info.CaseGroupNames[results1.CaseGroupId - 1], info.CaseName[index1 - 1], results1.CaseGroupId, results1.CaseId);
                        string description = results.GetDescription(caseLocation);
                        List<VariableResults> branchHeaderScalarResults = new List<VariableResults>();
                        foreach (VariableResults result1 in results1.Results)
                        {
                            ResultsHelper.RevertNameChange(result1);
                            if (result1.Name.StartsWith("STREAM_BB_"))
                                branchHeaderScalarResults.Add(result1);
                            string data2;
                            ResultsHelper.ConvertEngineValueToSI(service1, result1, out data2);
                            string measuID = ResultsHelper.LookupVariableKey(results.OutputVariables, result1.Name);
                            UnstructureDataItem dataItem = service.CreateScalarDataItem(result1.Name, result1.Name, description, measuID, data2, result1.Data);
                            if (result != null)
                                service.AppendDataItem(result, dataItem);
                            else
                                otherSimulationVars.Add((DataItem)dataItem);
                        }
                        ResultsHelper.AddBoosterInvolvedEntities(branchHeaderScalarResults, list1, service, source);
                        list1.Clear();
                        foreach (Tuple<string, string, double> scalarResult in results.Operation.AdditionalScalarResults)
                        {
                            ScalarDataItem dataItem = service.CreateScalarDataItem(scalarResult.Item1, "", description, scalarResult.Item1, scalarResult.Item2, scalarResult.Item3);
                            if (result != null)
                                service.AppendDataItem(result, dataItem);
                            else
                                otherSimulationVars.Add((DataItem)dataItem);
                        }
                        if (result == null)
                        {
                            result = service.CreateResult(executionDetailsWithEngineId, "System Results", EngineServiceStrings.Analysis_RE_System, engineConfigName, "", source.ToArray(), (IEnumerable<DataItem>)otherSimulationVars, false, results.Operation.GetType());
                            results.ResultSets[EngineServiceStrings.Analysis_RE_System] = result;
                        }
                    }
                    if (results.IsNodalAnalysisOperation)
                    {
                        string caseName = info.CaseName.ElementAtOrDefault<string>(index1 - 1);
                        if (!string.IsNullOrWhiteSpace(caseName) && caseName.Contains("Support"))
                        {
                            flag1 = true;
                            supportCaseIds.Add(index1);
                        }
                    }
                }
                if (results.IsNodalAnalysisOperation)
                {
                    if (!flag1)
                    {
                        nuTransaction.Commit();
                        return new CaseResults(results.Operation.DurableId.ToString(), info.TotalCases, maxRequestedCaseId, info.CaseStatus.Length > 0 && maxRequestedCaseId > 0 ? info.CaseStatus[maxRequestedCaseId - 1] : -1, executionDetailsWithEngineId, string.Empty);
                    }
                    numArray = supportCaseIds.ToArray();
                    NodalAnalysisOperation operation1 = results.Operation as NodalAnalysisOperation;
                    if (operation1 != null)
                    {
                        (bool, bool) tuple = operation1.IsGasTrilinearTransientModel();
                        ScalarDataItem windowOnItem = service.CreateScalarDataItem("T_SIO WindowON", "T_SIO WindowON", "", "T_SIO WindowON", "SCALAR|BOOLEAN", tuple.Item1);
                        ScalarDataItem windowOffItem = service.CreateScalarDataItem("T_SIO WindowOF", "T_SIO WindowOF", "", "T_SIO WindowOF", "SCALAR|BOOLEAN", tuple.Item2);
                        service.CreateResult(executionDetailsWithEngineId, "T_SIO WindowON", "T_SIO WindowON", "T_SIO WindowON", "", ResultsHelper.CreateInvolvedEntityList(service, source).ToArray(), (IEnumerable<DataItem>)new ScalarDataItem[1]{ windowOnItem }, false, results.Operation.GetType());
                        service.CreateResult(executionDetailsWithEngineId, "T_SIO WindowOF", "T_SIO WindowOF", "T_SIO WindowOF", "", ResultsHelper.CreateInvolvedEntityList(service, source).ToArray(), (IEnumerable<DataItem>)new ScalarDataItem[1]{ windowOffItem }, false, results.Operation.GetType());
                    }
                }
                Dictionary<string, double> batchToEngineLookup = new Dictionary<string, double>();
                ModelCalibrationOperation operation2 = results.Operation as ModelCalibrationOperation;
                if (operation2 != null)
                {
                    bool hasMessuredData = operation2.HasMessuredData;
                    source = ModelCalibrationResultsHelper.ProcessStagedResults(results, service, engine, executionDetailsWithEngineId, engineConfigName, source, batchToEngineLookup, branches, info, hasMessuredData);
                }
                source = ResultsHelper.CreateInvolvedEntityList(service, source);
                int num1 = -1;
                int batch = 0;
                foreach (BranchData branchData in branches ?? Array.Empty<BranchData>())
                {
                    ++batch;
                    List<DataItem> unstructuredDataItems1 = new List<DataItem>();
                    List<DataItem> unstructuredDataItems2 = new List<DataItem>();
                    StringBuilder profileNameBuilder = new StringBuilder();
                    if (maxRequestedCaseId == branchData.Index)
                        num1 = branchData.BranchResult.Status;
                    if (branchData.BranchResult.Status >= 0 || results.Operation.RetrievePartialResults)
                    {
                        string str1 = ResultsHelper.GetCaseName(branchData, info);
                        if (results.IsFCMatchingOperation)
                            str1 = ModelCalibrationResultsHelper.GetUpdatedCaseName(results.Operation as ModelCalibrationOperation, str1, batchToEngineLookup);
                        string description = results.GetDescription(string.Format("{0} {1}", (object)str1, (object)branchData.Index));
                        Dictionary<string, string> equipmentLocationTable = new Dictionary<string, string>();
                        List<ArrayDimension> dimensions = new List<ArrayDimension>();
                        if (branchData.ProfileSegmentNames != null)
                        {
                            for (int index = 0; index < branchData.ProfileSegmentNames.Length; ++index)
                                profileNameBuilder.Append(branchData.ProfileSegmentNames[index]).Append("|");
                        }
                        List<IEquipmentDescription> DES = new List<IEquipmentDescription>();
                        List<double> doubleList = new List<double>();
                        List<INamedExtension> forFlowPathCreation1 = new List<INamedExtension>();
                        WellHead wellHead1 = (WellHead)null;
                        if (info.NumberOfCaseMembers > 0)
                        {
                            if (branchData.Profiles != null)
                            {
                                for (int index = 0; index < branchData.Profiles.Length; ++index)
                                {
                                    string data2 = string.Empty;
                                    ResultsHelper.ConvertEngineValueToSI(service1, branchData.Profiles[index], out data2);
                                    IEnumerable<string> profileVariables = ResultsHelper.GetProfileNames(results.OutputVariables, branchData.Profiles[index].Name);
                                    foreach (string str2 in profileVariables)
                                    {
                                        ArrayDimension arrayDimension = service.CreateDoubleVector(branchData.Profiles[index].Name, (string)null, str2, data2, branchData.Profiles[index].Data);
                                        dimensions.Add(arrayDimension);
                                    }
                                }
                            }
                            List<DataItem> collection1 = ResultsHelper.ParseFStream(string.Format("{0} Inlet", (object)branchData.Index), service, branchData.InletStream, false, false);
                            unstructuredDataItems2.AddRange((IEnumerable<DataItem>)collection1);
                            List<DataItem> collection2 = ResultsHelper.ParseFStream(string.Format("{0} Outlet", (object)branchData.Index), service, branchData.OutletStream, false, false);
                            unstructuredDataItems2.AddRange((IEnumerable<DataItem>)collection2);
                            unstructuredDataItems2.AddRange((IEnumerable<DataItem>)ResultsHelper.ParseBranchScalars(service, branchData));
                            int node = 0;
                            WellHead wellHead2;
                            int pointerAdjustment;
                            int ilrCount;
                            WellHead secondWellHead;
                            int rodstCount;
                            int bcpCount;
                            ResultsHelper.GetIdentifiersForCompressorComparison(results.Operation, branchData, out wellHead2, out pointerAdjustment, out ilrCount, out secondWellHead, out rodstCount, out bcpCount);
                            wellHead1 = (WellHead)null;
                            for (int equipmentName = 0; equipmentName < branchData.NumberOfEquipments; ++equipmentName)
                            {
                                InvolvedEntity involvedEntity1;
                                int num2 = equipmentName + 1;
                                string str3 = ResultsHelper.GetMelteToType(engine1, branchData.EquipmentTypes[equipmentName], branchData.Index, num2);
                                EquipmentResult equipData = ResultsHelper.GetEquipResult(engine1, str3, branchData.Index, num2);
                                ResultsHelper.SetupPumpIpmVisualization(str3, equipData, equipmentLocationTable, branchData.EquipmentNames[equipmentName]);
                                WellHead wellHead4 = ResultsHelper.GetComparisonWellHead(equipmentName, wellHead2, pointerAdjustment, ilrCount, secondWellHead, rodstCount, bcpCount);
                                if (wellHead4 != (WellHead)null)
                                    wellHead1 = wellHead4;
                                INamedExtension byNameAndType = ResultsHelper.FindEquipmentByNameAndType((IOperation)results.Operation, branchData.EquipmentNames[equipmentName], str3, wellHead4);
                                if (byNameAndType != null || !string.IsNullOrEmpty(branchData.EquipmentNames[equipmentName]))
                                {
                                    forFlowPathCreation1.Add(byNameAndType);
                                    IEquipmentDescription descriptionInfo = ResultsHelper.CreateEquipmentDescription(byNameAndType, branchData.EquipmentNames[equipmentName], wellHead1, results.UserDefinedFlowPathNodes);
                                    if (descriptionInfo != null)
                                    {
                                        ResultsHelper.AddAssociatedFluidResult(byNameAndType, equipData);
                                        DES.Add(descriptionInfo);
                                        doubleList.Add((double)branchData.EquipmentNameIndexes[equipmentName]);
                                        ++node;
                                        involvedEntity1 = service.CreateInvolvedEntity(descriptionInfo.DurableId.Instance, descriptionInfo.DomainObjectType.ToString());
                                        source.Add(involvedEntity1);
                                        List<DataItem> unstructuredDataItems3 = (List<DataItem>)null;
                                        if (equipData != null)
                                            unstructuredDataItems3 = ResultsHelper.GetEquipmentResultItems(service, equipData, descriptionInfo, str1);
                                        else
                                            unstructuredDataItems3 = new List<DataItem>();
                                        Result result;
                                        if (results.ResultSets.TryGetValue(involvedEntity1.EntityId, out result) && result.InvolvedEntities.Take<InvolvedEntity>(1).Any<InvolvedEntity>((Func<InvolvedEntity, bool>)(x => x.EntityId == involvedEntity1.EntityId)))
                                            service.AppendDataItems(result, unstructuredDataItems3);
                                        else
                                            results.ResultSets[involvedEntity1.EntityId] = service.CreateResult(executionDetailsWithEngineId, descriptionInfo.Name, EngineServiceStrings.Analysis_RE_Equipment, node.ToString(), "", new InvolvedEntity[1]
                                            {
                                                involvedEntity1
                                            }, (IEnumerable<DataItem>)unstructuredDataItems3, false, results.Operation.GetType());
                                    }
                                }
                            }
                        }
                        int count = 0;
                        if (((IEnumerable<ProfileData>)branchData.Profiles).Any<ProfileData>())
                            count = branchData.Profiles[0].Data.Length;
                        List<string> list2 = ((IEnumerable<string>)ResultsHelper.GenerateNodeNameAndIdArrays(doubleList.ToArray(), DES, count, service, dimensions)).ToList<string>();
                        TabularDataItem tabularDataItem1 = service.CreateTabularDataItem(description, EngineServiceStrings.Profile, EngineServiceStrings.Profile, (ArrayDimension)null, dimensions);
                        unstructuredDataItems1.Add((DataItem)tabularDataItem1);
                        if (results.IsFCMatchingOperation && branchData.Profiles != null && operation2.HasMessuredData && !ModelCalibrationResultsHelper.HasCorrelationInfoCaseInResults(executionDetailsWithEngineId, service))
                            source = ModelCalibrationResultsHelper.ProcessStagedCases(executionDetailsWithEngineId, results, service, source, doubleList, DES, branchData, count, engineConfigName);
                        source = ResultsHelper.CreateInvolvedEntityList(service, source);
                        if (batch == branches.Length)
                        {
                            bool flag2 = VpcFlag.IsVpcActive();
                            unstructuredDataItems1.Add((DataItem)service.CreateScalarDataItem(EngineServiceStrings.VPC_Simulation, EngineServiceStrings.VPC_Simulation, "", EngineServiceStrings.VPC_Simulation, "SCALAR|BOOLEAN", flag2));
                        }
                        bool flag3 = results.IsMultiPointing();
                        ScalarDataItem scalarDataItem = service.CreateScalarDataItem(SimResourceStrings.MultiPointBranch, SimResourceStrings.MultiPointBranch, "", SimResourceStrings.MultiPointBranch, "SCALAR|BOOLEAN", flag3);
                        service.CreateResult(executionDetailsWithEngineId, description, SimResourceStrings.MultiPointBranch, str1, "", ResultsHelper.CreateInvolvedEntityList(service, source).ToArray(), (IEnumerable<DataItem>)new ScalarDataItem[1]
                        {
                            scalarDataItem
                        }, false, results.Operation.GetType());
                        service.CreateResult(executionDetailsWithEngineId, description, EngineServiceStrings.ANALYSIS_RE_Profile_Vars, $"{engineConfigName} {profileNameBuilder.ToString()}", "", source.ToArray(), (IEnumerable<DataItem>)unstructuredDataItems1, false, results.Operation.GetType());
                        source = ResultsHelper.CreateInvolvedEntityList(service, source);
                        service.CreateResult(executionDetailsWithEngineId, description, EngineServiceStrings.ANALYSIS_RE_Stream_Displays, str1, "", source.ToArray(), (IEnumerable<DataItem>)unstructuredDataItems2, false, results.Operation.GetType());
                        List<UnstructureDataItem> list3 = ResultsHelper.AddPlotVisualizationFiles(folder, service, branchData.Index, branchData.EquipmentNames);
                        List<UnstructureDataItem> exportedVariables = ResultsHelper.AddSpotReportVisualizationFiles(folder, service, branchData.Index, branchData.EquipmentNames);
                        list3.AddRange((IEnumerable<UnstructureDataItem>)exportedVariables);
                        list3.AddRange((IEnumerable<UnstructureDataItem>)ResultsHelper.AddOperationVisualizationFiles(folder, service, branchData.Index, branchData.EquipmentNames, results.Operation));
                        source = ResultsHelper.CreateInvolvedEntityList(service, source);
                        service.CreateResult(executionDetailsWithEngineId, description, EngineServiceStrings.ANALYSIS_RE_Exported_Variables, str1, "", source.ToArray(), (IEnumerable<DataItem>)list3, false, results.Operation.GetType());
                        source = ResultsHelper.CreateInvolvedEntityList(service, source);
                        ScalarDataItem dataItem1 = service.CreateScalarDataItem(SimResourceStrings.ANALYSIS_RE_Pressure_Check_Before_Simulation_Available, SimResourceStrings.ANALYSIS_RE_Pressure_Check_Before_Simulation_Available, SimResourceStrings.ANALYSIS_RE_Pressure_Check_Before_Simulation_Available, SimResourceStrings.ANALYSIS_RE_Pressure_Check_Before_Simulation_Available, "SCALAR|BOOLEAN", exportedVariables.Count > 0);
                        service.CreateResult(executionDetailsWithEngineId, description, SimResourceStrings.ANALYSIS_RE_Pressure_Check_Before_Simulation_Available, str1, "", source.ToArray(), (IEnumerable<DataItem>)new ScalarDataItem[1]
                        {
                            dataItem1
                        }, false, results.Operation.GetType());
                        if (batch == branches.Length)
                            ResultsHelper.AddWellheadAsESPResult(executionDetailsWithEngineId, results.Operation.Context as WellHead);
                        if (wellHead1 != (WellHead)null)
                        {
                            forFlowPathCreation1.Insert(0, (INamedExtension)wellHead1);
                            list2.Insert(0, wellHead1.Name);
                        }
                        try
                        {
                            SpotReportResultHelper.AddNetworkSpotReports(service, forFlowPathCreation1, FlowDirection.forward, description, executionDetailsWithEngineId, list2, count, (IEnumerable<ArrayDimension>)dimensions, true, equipmentLocationTable, null);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine((object)ex);
                        }
                    }
                }
                nuTransaction.Commit();
                return new CaseResults(results.Operation.DurableId.ToString(), info.TotalCases, maxRequestedCaseId, num1, executionDetailsWithEngineId, string.Empty);
            }
        }
  }
}
