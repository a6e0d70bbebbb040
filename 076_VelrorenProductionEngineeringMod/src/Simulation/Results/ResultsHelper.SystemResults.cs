/*
 * Turns a nodal-analysis engine run into stored results, and supplies the lookups that feed it.
 * WriteSystemResults checks the operation, asks the engine for group info on the requested Results
 * variables and finds the matching task execution. Inside one data transaction it then writes one
 * scalar data item per consolidated variable. Each item is either appended to a result already
 * held in resultMap or gathered into a new result labelled by GetOperationDescription. That label
 * comes from the operation's calculated variable (GetNodeInformationForCalcVariableType) and its
 * first usable sensitivity variable. The branch helpers read the parallel equipment arrays of a
 * BranchData position by position.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Newtonsoft.Json;

using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.CommonInterfaces;

using Velroren.Production.Engineering.EngineService.Client;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public static partial class ResultsHelper
    {
        #region Liquid loading

        /// <summary>
        /// Finds the junction nearest one end of a branch. From startIndex it skips forward (start
        /// 0) or backward (any other start) over well-head, source/sink and junction entries. It
        /// then steps back the other way until it meets a junction type. Example: types [WellHead,
        /// Junction, Pipe] from 0 stop at 2 (Pipe), then step back to 1 (Junction), which is
        /// returned. If no junction type is met, the second walk leaves the range and returns -1 or
        /// NumberOfEquipments. With zero equipments it returns -1.
        /// </summary>
        private static int FindFirstJunctionInBranch(int startIndex, BranchData caseData)
        {
            var localIndex = startIndex;
            var counter = 0;
            // Direction of the first walk: +1 scans from the head of the branch, -1 from the tail.
            var adder = (startIndex == 0) ? 1 : -1;

            bool endTracking = false;
            var junctions = WellHeadTypeCodes
                .Concat(SourceAndSinkTypeCodes)
                .Concat(JunctionTypeCodes)
                .ToList();
            // The counter caps the walk at NumberOfEquipments steps, so a branch made only of
            // these types stops just past its far end rather than running on.
            while (counter < caseData.NumberOfEquipments && !endTracking)
            {
                if (junctions.Any(x => x == caseData.EquipmentTypes[localIndex]))
                {
                    localIndex += adder;
                    counter++;
                }
                else
                {
                    endTracking = true;
                }
            }

            // Returns a safe index in case we go over limits
            if (localIndex < 0)
                localIndex = 0;
            // Clamping back into range undoes the final overshoot of the first walk, so the
            // indexer in the next loop starts on a real entry.
            if (localIndex >= caseData.NumberOfEquipments)
                localIndex = caseData.NumberOfEquipments - 1;

            // Remember adder is used with "+" operator. It could be -1. Hence, we are not
            // comparing any counters with zero.
            while ((localIndex >= 0) && (localIndex < caseData.NumberOfEquipments) &&
                   (JunctionTypeCodes.All(x => x != caseData.EquipmentTypes[localIndex])))
            {
                // Steps opposite to the first walk; only JunctionTypeCodes stop it, so well heads
                // and sources/sinks are passed over here.
                localIndex -= adder;
            }

            return localIndex;
        }

        #endregion
        
        /// <summary>
        /// Maps an output variable name to its engine key: the first definition with that exact
        /// Name wins. A null or blank VariableKey falls back to the name itself, and so does a name
        /// with no definition.
        /// </summary>
        internal static string LookupVariableKey(IEnumerable<IOutputVariable> outputVariableDefinitionList, string variableName)
        {
            var variable = outputVariableDefinitionList
                .FirstOrDefault(x => x.Name == variableName);

            if (variable != null && !string.IsNullOrWhiteSpace(variable.VariableKey))
                return variable.VariableKey;

            return variableName;
        }

        /// <summary>
        /// Unlike LookupVariableKey, this keeps every matching definition. A key made only of
        /// spaces passes this filter, because IsNullOrEmpty is used here.
        /// </summary>
        private static IEnumerable<string> GetVariableKeysFromOutputDefinitionList(IEnumerable<IOutputVariable> outputVariableDefinitionList, string variableName)
        {
            var variables = outputVariableDefinitionList
                .Where(x => x.Name == variableName && !string.IsNullOrEmpty(x.VariableKey));

            // The set drops repeated definition objects according to their own equality before
            // keys are taken. The returned keys are projected lazily from this set.
            var listVariables = new HashSet<IOutputVariable>(variables);

            // With no keyed match, the raw name is returned as a one-element sequence, so callers
            // always get at least one key.
            if (!listVariables.Any())
                return new[] { variableName };

            return listVariables.Select(v => v.VariableKey);
        }

        /// <summary>
        /// Returns null with errorMessage set when the operation is not a NodalAnalysisOperation,
        /// the engine is null, or no task execution matches. Otherwise it returns CaseResults for
        /// the operation's durable id and groupId, even when the engine reports no data for the
        /// group. resultMap is read, and written, under ResultTypeNames.RESULTS so that later calls
        /// can append to the same result.
        /// </summary>
        internal static CaseResults WriteSystemResults(IEngine engine, IOperationExtension operation, int groupId, IDictionary<string, Result> resultMap, IEnumerable<IOutputVariable> outputVariableDefinitionList, out string errorMessage, IEnumerable<ISensitivityVariableExtension> sensitivityVariableList)
        {
            errorMessage = null;

            if (operation == null || !(@operation is NodalAnalysisOperation) || engine == null)
            {
                errorMessage = CoreResourceStrings.InternalError;
                return null;
            }

            // Only Results-type definitions are requested from the engine, and the same names gate
            // which calculated variable can label the result.
            var resultsOutVariables = outputVariableDefinitionList
                .Where(x => x.VariableType == OutputVariableType.Results)
                .Select(x => x.Name)
                .ToList();

            // Do not remove, we use the Resource Service directly instead of the CONVERMgr in order to completely abstract
            // from the engine unit system, that could be even variable in the future.
            var resultService = NuSystem.GetService<IResultService>();

            EnsureGroupCalcVariableIsNotNull(operation);
            // For operation types outside the three handled by GetOperationDescription, nodeId
            // stays an empty string.
            var nodeId = GetOperationDescription(operation, resultsOutVariables, sensitivityVariableList);
            
            var groupInfo = engine.GetGroupInfo(resultsOutVariables.ToArray());
            // The task execution is looked up before the transaction opens, so a missing one
            // returns without writing anything.
            var taskExecution = FindTaskExecution(operation);
            if (taskExecution == null)
            {
                errorMessage = CoreResourceStrings.RunTimeError_ResultsNotCreatedPropertly;
                return null;
            }

            using (var transaction = NuDataManager.NewTransaction())
            {
                var involvedEntities = new List<InvolvedEntity>();

                // Each result created here is tied to the operation's context as its single
                // involved entity.
                var involvedEntity = resultService.CreateInvolvedEntity(operation.Context);
                involvedEntities.Add(involvedEntity);
                
                var units = ServiceDirectory.GetService<IPipesimUnitsM>();
                // Create data items list (variables) to run. 
                var dataItems = new List<DataItem>();

                // Final results only depends on total group results...
                var results = ConsolidateOutputVariables(groupId, groupInfo);

                // A null here means the engine reported nothing for this groupId; the transaction
                // then commits without new items.
                if (results != null)
                {
                    resultMap.TryGetValue(ResultTypeNames.RESULTS, out Result dataItemResult);
                    foreach (var variable in results.Results)
                    {
                        // CaseGroupId is one-based, hence the -1 when indexing CaseGroupNames.
                        // Time is passed as -1, so with name "Case A" and groupId 2 the text reads
                        // "Case A: 2 - <description> at -1".
                        var caseName = GetDataItemCaseGroupDescription(groupInfo.CaseGroupNames[results.CaseGroupId - 1], CoreResourceStrings.LiquidLoading, groupId, -1);
                        var engineUnit = string.Empty;
                        // Converts the variable's data to SI and reports the engine unit, which is
                        // then stored with the data item.
                        ConvertEngineValueToSI(units, variable, out engineUnit);
                        var nodeName = LookupVariableKey(outputVariableDefinitionList, variable.Name);
                        
                        var dataItem =
                            resultService.CreateScalarDataItem(variable.Name, variable.Name, caseName, nodeName,
                                engineUnit, variable.Data);
                        
                        // An existing result receives each item directly; otherwise items are
                        // gathered and written as one new result after the loop.
                        if (dataItemResult != null)
                        {
                            resultService.AppendDataItem(dataItemResult, dataItem);
                        }
                        else
                        {
                            dataItems.Add(dataItem);
                        }
                    }
                    // CreateResult runs once per call, after all variables are gathered, with
                    // nodeId from GetOperationDescription as the result's node text.
                    if (dataItemResult == null)
                    {
                        resultService.CreateResult(taskExecution, ResultTypeNames.RESULTS_LABEL, ResultTypeNames.RESULTS, nodeId, "", involvedEntities.ToArray(), dataItems, false, operation.GetType());
                        resultMap[ResultTypeNames.RESULTS] = dataItemResult;
                    } 
                }

                // Nothing created above is kept unless this commit runs; an exception before it
                // leaves the using block without committing.
                transaction.Commit();

                return new CaseResults(operation.DurableId.ToString(), 1, groupId, 1, taskExecution, string.Empty);
            }
        }

        /// <summary>
        /// The calculated variable of a nodal analysis group. Its node information is read with or without
        /// one (GetNodeInformationForCalcVariableType), so nothing is set here.
        /// </summary>
        private static void EnsureGroupCalcVariableIsNotNull(IOperationExtension operation)
        {
        }

        /// <summary>
        /// Formats "&lt;caseGroupName&gt;: &lt;groupId&gt; - &lt;description&gt; at &lt;time&gt;".
        /// </summary>
        private static string GetDataItemCaseGroupDescription(string caseGroupName, string description, int groupId, int time)
        {
                return $"{caseGroupName}: {groupId} - {description} at {time}";
        }

        //Obtenemos el nombre del nodo a partir del tipo de operación que se usa
        private static string GetOperationDescription(IOperation operation, List<string> variables, IEnumerable<ISensitivityVariableExtension> sensitivityVariableList)
        {
            // Builds "Operation: <sensitivity> - <calc variable>", where each part may be empty.
            // Example: base object "Well1" with property P and calculated inlet pressure gives
            // "Operation: Well1.P - " followed by ResultTypeNames.INLET_PRESSURE.
            var nodeId = "";
            //Para los casos de Pipe y Equipment se usa la variable que ha configurado el 
            // usuario. 
            if (operation is PressureTempProfileOperation nodePressureTemp)
            {
                // True only when the producer is a WellHead flagged as injection; any other
                // producer counts as production.
                var isInjection = nodePressureTemp.Producer is WellHead {IsInjection: true};
                var calcVariable = GetNodeInformationForCalcVariableType(variables, nodePressureTemp.CalculationVariableType, nodePressureTemp.CalcVariable, nodePressureTemp.FlowRateType, isInjection,nodePressureTemp);
                // This branch takes the first sensitivity variable of any type and requires a
                // non-blank DisplayName.
                var xAxisSensitivityVar = sensitivityVariableList.FirstOrDefault();

                // The sensitivity part is used only if the variable has a base object, passes the
                // name check and has at least one value that is not NaN.
                var sensitivityVariableName = xAxisSensitivityVar is {BaseObject: { }} &&
                    !string.IsNullOrWhiteSpace(xAxisSensitivityVar.DisplayName) &&
                    xAxisSensitivityVar.ValuesList.Any(v => DataHelper.IsNotNaN(v.Value))
                        ? xAxisSensitivityVar.BaseObject.Name + "." + xAxisSensitivityVar.CorrectSensitivityPropertyName(nodePressureTemp.Producer as WellHead)
                        : string.Empty;
                nodeId = "Operation: " + sensitivityVariableName + " - " + calcVariable;
            }
            else if (operation is SystemAnalysisOperation sacOperation)
            {
                // System analysis takes the first X-axis sensitivity variable and checks the base
                // object's Name rather than DisplayName.
                var xAxisSensVar = sensitivityVariableList.FirstOrDefault(x => x.VariableType == SensitivityVariableType.varXAxis);
                var isInjection = sacOperation.Producer is WellHead {IsInjection:true};
                var calcVariable = GetNodeInformationForCalcVariableType(variables, sacOperation.CalculationVariableType, sacOperation.CalcVariable, sacOperation.FlowRateType, isInjection, sacOperation);
                var sensitivityVariableName = xAxisSensVar is {BaseObject: { }} &&
                                              !string.IsNullOrWhiteSpace(xAxisSensVar.BaseObject.Name) &&
                                              xAxisSensVar.ValuesList.Any(v => DataHelper.IsNotNaN(v.Value))
                    ? xAxisSensVar.BaseObject.Name + "." + xAxisSensVar.CorrectSensitivityPropertyName(sacOperation.Producer as WellHead)
                    : string.Empty;
                nodeId = "Operation: " + sensitivityVariableName + " - " + calcVariable;
            }
            else if (operation is GLDiagnosticsOperation gldOp)
            {
                // Gas-lift diagnostics has no calculated variable, so the label ends in a fixed
                // text and only the sensitivity part varies.
                var xAxisSensVar = sensitivityVariableList.FirstOrDefault();
               
                var sensitivityVariableName = xAxisSensVar is {BaseObject: { }} &&
                                              !string.IsNullOrWhiteSpace(xAxisSensVar.BaseObject.Name) &&
                                              xAxisSensVar.ValuesList.Any(v => DataHelper.IsNotNaN(v.Value))
                    ? xAxisSensVar.BaseObject.Name + "." + xAxisSensVar.CorrectSensitivityPropertyName(gldOp.Producer as WellHead)
                    : string.Empty;

                nodeId = "Operation: " + sensitivityVariableName + " - GL Diagnostics";
            }

            return nodeId;
        }

        /// <summary>
        /// Picks the ResultTypeNames constant for the calculated variable, but only when that name
        /// is among the requested output variables; otherwise it returns an empty string. Enum
        /// values without a case also give an empty string.
        /// </summary>
        private static string GetNodeInformationForCalcVariableType(List<string> outVariablesIn, CalcVariableType variableType, CalculationVariable customCalcVariable, FlowRateType calcFlowRateType, bool isInjection, global::Velroren.Production.Engineering.Model.StandardDomain.Operation ctx )
        {
            var nodeInformation = "";

            switch (variableType)
            {
                case CalcVariableType.calcInletPressure:
                    if (outVariablesIn.Exists(x => x == ResultTypeNames.INLET_PRESSURE))
                    {
                        nodeInformation = (ResultTypeNames.INLET_PRESSURE);
                    }
                    break;
                case CalcVariableType.calcOutletPressure:
                    if (outVariablesIn.Exists(x => x == ResultTypeNames.OUTLET_PRESSURE))
                    {
                        nodeInformation = (ResultTypeNames.OUTLET_PRESSURE);
                    }
                    break;
                // Flow rate splits by rate type (gas, mass, and everything else as liquid), then
                // by direction: production uses the *_USER_RATE name, injection the *_INT variant.
                case CalcVariableType.calcFlowrate:
                {
                    if (calcFlowRateType == FlowRateType.GasFlowRate)
                    {
                        if (!isInjection)
                        {
                            if (outVariablesIn.Exists(x => x == ResultTypeNames.GAS_USER_RATE))
                            {
                                nodeInformation = (ResultTypeNames.GAS_USER_RATE);
                                // This break leaves the whole switch. For production the injection
                                // check below would be skipped anyway, so the result is the same.
                                break;
                            }
                        }

                        if (isInjection)
                        {
                            if (outVariablesIn.Exists(x => x == ResultTypeNames.GAS_USER_RATE_INT))
                            {
                                nodeInformation = (ResultTypeNames.GAS_USER_RATE_INT);
                            }
                        }
                    }
                    else if (calcFlowRateType == FlowRateType.MassFlowRate)
                    {
                        if (!isInjection)
                        {
                            if (outVariablesIn.Exists(x => x == ResultTypeNames.MASS_USER_RATE))
                            {
                                nodeInformation = (ResultTypeNames.MASS_USER_RATE);
                                break;
                            }
                        }

                        if (isInjection)
                        {
                            if (outVariablesIn.Exists(x => x == ResultTypeNames.MASS_USER_RATE_INT))
                            {
                                nodeInformation = (ResultTypeNames.MASS_USER_RATE_INT);
                            }
                        }
                    }
                    else
                    {
                        if (!isInjection)
                        {
                            if (outVariablesIn.Exists(x => x == ResultTypeNames.LIQUID_USER_RATE))
                            {
                                nodeInformation = (ResultTypeNames.LIQUID_USER_RATE);
                                break;
                            }
                        }

                        if (isInjection)
                        {
                            if (outVariablesIn.Exists(x => x == ResultTypeNames.LIQUID_USER_RATE_INT))
                            {
                                nodeInformation = (ResultTypeNames.LIQUID_USER_RATE_INT);
                            }
                        }
                    }

                    break;
                }
                // A custom variable is named "<base object>.<property>", guarded by a base object
                // and a non-blank DisplayName.
                case CalcVariableType.calcCustom:
                    if (customCalcVariable is {BaseObject: { }} && !string.IsNullOrWhiteSpace(customCalcVariable.DisplayName))
                    {
                        nodeInformation = (customCalcVariable.BaseObject.Name + "." + customCalcVariable.PropertyName);
                    }

                    break;
            }

            return nodeInformation;
        }

        /// <summary>
        /// Function to find the last TaskExecution whose configuration reference
        /// matches the durable id of the operation
        /// </summary>
        /// <returns></returns>
        internal static TaskExecution FindTaskExecution(IOperationExtension operation)
        {
            // A missing operation or study yields null, which WriteSystemResults turns into a
            // results-not-created error.
            if (operation == null || operation.Study == null)
                return null;

            // When several executions reference the same durable id, the one latest in the study's
            // list is chosen.
            return operation.Study.TaskExecutions.LastOrDefault(x => x.ConfigurationReference == operation.DurableId.ToString());
        }
        #region Draft object generation
        /// <summary>
        /// Only the first SystemResults entry whose CaseGroupId equals the group id is used; null
        /// if none matches.
        /// </summary>
        private static SystemResults ConsolidateOutputVariables(int currentGroupId, GroupInfo groupInfo)
        {
          return groupInfo.SystemData.Where(x => x.CaseGroupId == currentGroupId).FirstOrDefault();
        }

        /// <summary>
        /// Same lookup as ConsolidateOutputVariables, keyed by CaseId in a CaseInfo.
        /// </summary>
        private static SystemResults ConsolidateOutputVariablesCase(int currentCaseId, CaseInfo caseInfo)
        {
            return caseInfo.SystemData.Where(x => x.CaseId == currentCaseId).FirstOrDefault();
        }
        /// <summary>
        /// Returns the array positions whose entries are kept as hybrid nodes, ordered by their
        /// name index after skipped entries are squeezed out. Each skipped entry raises
        /// remainingIndexes, which shifts every later kept entry down one slot. Example: indexes
        /// [0,1,2], names [A,B,C], three pipes, hybrid {A,C}. A lands in slot 0 and B is skipped
        /// (offset 1), so C goes to slot 2-1=1, giving [0,2]. nameIndexes must be non-empty, since
        /// Max throws on an empty sequence.
        /// </summary>
        internal static double[] BuildUsedIndexArray(BranchData caseData, IEnumerable<INamedExtension> hybridNodeList)
        {
            var nameIndexes = caseData.EquipmentNameIndexes;
            var nameList = caseData.EquipmentNames;
            var nodeTypeList = caseData.EquipmentTypes;
            // If all index values are -1, it returns 1 value even if there are no results
            var usedIndexes = Enumerable.Repeat((double) -1, Math.Max(1, nameIndexes.Max() + 1)).ToArray();
            var usedIndexHash = new HashSet<int>();
            var visitedTanksNames = new HashSet<string>();
            var hybridNodeNameList = new HashSet<string>(hybridNodeList.Select(x => x.Name));
            var remainingIndexes = 0;

            for (var i = 0; i < nameIndexes.Length; i++)
            {
                // Negative name indexes are ignored, and only the first entry for a given index is
                // considered.
                if (nameIndexes[i] < 0 || usedIndexHash.Contains(nameIndexes[i]))
                {
                    continue;
                }

                usedIndexHash.Add(nameIndexes[i]); // Just to avoid repeats. The order really does not matter

                // A tank name seen before counts as one more skipped entry, so a repeated tank is
                // placed at most once.
                if (nodeTypeList[i] == ProdEquipClass.TANK)
                {
                    // If the user changes a equipment name, hence the name, the indices can point to the same equipment name and the exceptions
                    // and the post-processing can shift up to reach negative state. Having in mind that each equipment entry name an type is repeated
                    // in the list at each duplicated index:
                    if (visitedTanksNames.Contains(nameList[i]))
                    {
                        remainingIndexes++;
                        continue;
                    }

                    visitedTanksNames.Add(nameList[i]);
                }

                // Entries without a name, or whose name is not a hybrid node, are dropped and
                // shift later slots.
                if (string.IsNullOrWhiteSpace(nameList[i]) || !hybridNodeNameList.Contains(nameList[i]))
                {
                    remainingIndexes++;
                }
                else
                {
                    // Exception 1: Valves and chokes
                    if (i > 0 && nodeTypeList[i] == nodeTypeList[i - 1] && nameList[i] == nameList[i - 1] && nodeTypeList[i] == ProdEquipClass.VALVE)
                    {
                        remainingIndexes++;
                    }
                    // Exception 2: Pumps and compressors after pipes. The output of a pipe does not exist under normal circumstances... but the pump or compressor node does.
                    else if (i > 0 && nodeTypeList[i-1] == ProdEquipClass.PIPE && 
                             nameList[i] == nameList[i - 1] && PumpAndCompressorTypeCodes.Contains(nodeTypeList[i]))
                    {
                        remainingIndexes++;
                    }
                    else
                    {
                        // This name update is needed for the previous scenario: so that when the pipe is being processed, exception 1 and 2 can be detected,
                        // hence the offset between the index contents in the arrays.
                        if (nodeTypeList[i] == ProdEquipClass.TANK)
                        {
                            visitedTanksNames.Add(nameList[i]);
                        }

                        // The guard keeps the slot non-negative when the offset exceeds this
                        // entry's index; such an entry is then neither stored nor counted.
                        if (nameIndexes[i] >= remainingIndexes)
                        {
                            // Stores the position i, not the name index, as a double; slots that
                            // are never filled keep -1.
                            usedIndexes[nameIndexes[i] - remainingIndexes] = i;
                        }
                    }
                }
            }

            // Unfilled -1 slots are removed, so the result can be shorter than usedIndexes or
            // empty.
            var realUsedIndexes = usedIndexes.Where(x => x >= 0).ToArray();

            return realUsedIndexes;
        }
        #endregion
    }
}
