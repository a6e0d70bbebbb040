/*
 * Turns a solved network run into stored results for one network or system-performance operation.
 * ProcessNetworkResults holds a shared lock for the whole call and builds a name-to-equipment
 * dictionary. That dictionary comes from the operation's branch equipment map, plus well equipment
 * and tubing sections queried from the data source. It then walks the engine's node names, handing
 * each node either to a registered network results manager or to ProcessNodeResult. Branches are
 * then split into groups for ProcessBranchGroup, run inline when a feature flag is available and
 * otherwise as parallel tasks. Error text from every group is gathered, and any error text makes
 * the call return null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using JetBrains.Annotations;
using PipesimCSLink;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

public static partial class ResultsHelper
{
    /// <summary>
    /// Returns the task execution on success. It returns null with errorMessage set when the engine
    /// is null, the operation is neither a network nor a system-performance operation, no task
    /// execution exists, or branch processing produced error text. A system-performance operation
    /// with no branch equipment map returns null with errorMessage left null.
    /// </summary>
    internal static TaskExecution ProcessNetworkResults(IEngine engine, IOperationExtension operation, IDictionary<string, Result> existingResults, IEnumerable<IOutputVariable> requestedVariables, ISystemPerformanceCaseResult caseResult, string engineStatus, out string errorMessage)
    {
        IResultService resultService;
        Dictionary<string, INamedExtension> equipmentDictionary;
        Dictionary<string, IList<INamedExtension>> branchEquipmentMap;
        Dictionary<string, Tuple<INamedExtension, INamedExtension>> branchTopologyMap;
        TaskExecution taskExecution;
        string[] profileVariables;
        string[] systemVariables;
        IEngine client = engine;
        IEnumerable<IOutputVariable> outputVariables = requestedVariables;
        ISystemPerformanceCaseResult systemPerformanceCaseResult = caseResult;
        // Holding NetworkResultsLock serializes whole calls, including the wait for every branch
        // task started below, because those tasks are awaited before the lock is released.
        lock (NetworkResultsLock)
        {
            errorMessage = null;
            bool defined = (operation is NetworkSimOperation) || operation is SystemPerformanceOperation;
            if (client == null || !defined)
            {
                errorMessage = CoreResourceStrings.InternalError;
                return null;
            }
            // The convergence flag derived from the engine status string is pushed to the case
            // first and is later stored as the value of the case-level result.
            bool solutionDidConverge = IsSolutionConverged(engineStatus);
            systemPerformanceCaseResult?.SystemPerformanceCase.SetConverged(solutionDidConverge);
            // Both maps are looked up by operation id; the branch equipment entry for this id is
            // removed near the end of the call.
            branchEquipmentMap = GetBranchEquipmentMap((object)operation.Id, systemPerformanceCaseResult);
            branchTopologyMap = GetBranchTopologyMap((object)operation.Id, systemPerformanceCaseResult);
            resultService = NuSystem.GetService<IResultService>();
            taskExecution = FindTaskExecution(operation);
            if (taskExecution == null)
            {
                errorMessage = CoreResourceStrings.NullResultObject;
                return null;
            }
            equipmentDictionary = new Dictionary<string, INamedExtension>();
            bool isSystemPerformanceOperation = operation is SystemPerformanceOperation;
            Dictionary<string, NetworkBranchInfoForResults> branchInfoMap = GetBranchInfoMap((object)operation.Id, systemPerformanceCaseResult);
            // For system-performance operations every branch goes through AddBranchEquipment with
            // items keyed by their own trimmed names, so the first item with a given name wins.
            if (isSystemPerformanceOperation)
            {
                if (branchEquipmentMap == null)
                {
                    return null;
                }
                foreach (KeyValuePair<string, IList<INamedExtension>> branchPair in branchEquipmentMap)
                {
                    AddBranchEquipment(branchPair, equipmentDictionary, useBranchKeyForWellEquipment: false);
                }
            }
            else
            {
                // For network operations, only branches that the branch info map flags as
                // system-performance branches go through AddBranchEquipment, and their well
                // equipment is keyed by branch name.
                List<string> processedKeys = new List<string>();
                foreach (KeyValuePair<string, IList<INamedExtension>> branchKeyValuePair in branchEquipmentMap)
                {
                    if (branchInfoMap.TryGetValue(branchKeyValuePair.Key, out var branchInfo) && branchInfo.IsSystemPerformanceBranch)
                    {
                        AddBranchEquipment(branchKeyValuePair, equipmentDictionary, useBranchKeyForWellEquipment: true);
                        processedKeys.Add(branchKeyValuePair.Key);
                    }
                }
                // Where is lazy, but processedKeys is complete before the enumeration starts, so
                // this yields exactly the branches not handled above.
                IEnumerable<KeyValuePair<string, IList<INamedExtension>>> unprocessedBranches = branchEquipmentMap.Where((KeyValuePair<string, IList<INamedExtension>> pair) => !processedKeys.Contains(pair.Key));
                // Only Equipment items from the remaining branches are indexed; other named items
                // in those branches get no entry.
                foreach (Equipment item in unprocessedBranches.SelectMany((KeyValuePair<string, IList<INamedExtension>> x) => x.Value).OfType<Equipment>())
                {
                    // The indexer overwrites, so here the last item with a given trimmed name
                    // wins, unlike AddBranchEquipment, which keeps the first.
                    equipmentDictionary[item.Name.Trim()] = item;
                }
            }
            // A three-step query: boreholes under the well heads already in the dictionary, then
            // their well strings, then the equipment and tubing sections on those strings. An
            // empty result at either level skips the rest.
            IList<Borehole> boreholes = FacadeAccessor.Query<Borehole>(operation.DataSource, (AbstractQueryCriteria)new BoreholeAccessor.QueryCriteria
            {
                WellHead = new QueryConstraint<WellHead>(equipmentDictionary.Values.OfType<WellHead>())
            });
            if (boreholes.Count > 0)
            {
                IList<WellString> wellStrings = FacadeAccessor.Query<WellString>(operation.DataSource, (AbstractQueryCriteria)new WellStringAccessor.QueryCriteria
                {
                    Borehole = new QueryConstraint<Borehole>((IEnumerable<Borehole>)boreholes)
                });
                if (wellStrings.Count > 0)
                {
                    foreach (Equipment wellEquipment in FacadeAccessor.Query<Equipment>(operation.DataSource, (AbstractQueryCriteria)new EquipmentAccessor.QueryCriteria
                    {
                        WellString = new QueryConstraint<WellString>((IEnumerable<WellString>)wellStrings)
                    }))
                    {
                        // Keys join the well head's durable instance id and the trimmed name, e.g.
                        // instance "W1" and name "ESP" give "W1ESP". Same-named equipment in
                        // different wells therefore stays apart, and an entry from the branch map
                        // with the same key is replaced.
                        equipmentDictionary[((OdtDomainObjectBase)wellEquipment.WellString.Borehole.WellHead).DurableId.Instance + wellEquipment.Name.Trim()] = wellEquipment;
                    }
                    foreach (TubingSection tubingSection in FacadeAccessor.Query<TubingSection>(operation.DataSource, (AbstractQueryCriteria)new TubingSectionAccessor.QueryCriteria
                    {
                        WellString = new QueryConstraint<WellString>((IEnumerable<WellString>)wellStrings)
                    }))
                    {
                        equipmentDictionary[((OdtDomainObjectBase)tubingSection.WellString.Borehole.WellHead).DurableId.Instance + tubingSection.Name.Trim()] = tubingSection;
                    }
                }
            }
            string[] nodeNames = client.GetNodeNames();
            // The top-node id array is read with the node count, so entry i belongs to
            // nodeNames[i] and is passed to ProcessNodeResult with the same index.
            int[] intVector = client.GetIntVector("idTopNode", nodeNames.Length);
            for (int i = 0; i < nodeNames.Length; i++)
            {
                string nodeName = nodeNames[i];
                // A node is direct when its name maps to equipment whose exact runtime type is
                // listed in DirectNodeTypes.
                bool isDirectNode = equipmentDictionary.TryGetValue(nodeName, out var value) && IsDirectNodeType(value);
                INetworkResultsManager networkResultsManager;
                // A registered manager handles the node only when it is not a direct node. Direct
                // nodes, and nodes with no manager, always go to ProcessNodeResult, which ignores
                // anything that is not direct.
                if (Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.NetworkResultsManager.TryGet((object)operation.Id, nodeName, out networkResultsManager) && !isDirectNode)
                {
                    networkResultsManager.ProcessNodeResults(client, taskExecution, resultService, nodeNames, i, systemPerformanceCaseResult);
                }
                else
                {
                    ProcessNodeResult(client, (IOperation)operation, taskExecution, resultService, equipmentDictionary, nodeNames, intVector, i, systemPerformanceCaseResult);
                }
            }
            profileVariables = GetProfileVarList(outputVariables, null);
            // System variable names are the names of requested output variables whose type is
            // System; they are sent with the profile variables in each branch-group engine call.
            systemVariables = outputVariables.Where((x) => x.VariableType == OutputVariableType.System).Select(x => x.Name).ToArray();
            StringBuilder errors = new StringBuilder();
            List<Task<StringBuilder>> groupTasks = new List<Task<StringBuilder>>();
            // One case-level result is created only when a case result exists. Its value is the
            // convergence flag's text, and it carries no involved entities.
            if (systemPerformanceCaseResult != null)
            {
                List<ScalarDataItem> data = systemPerformanceCaseResult.CreateResults().ToList();
                Result result = resultService.CreateResult(taskExecution, systemPerformanceCaseResult.CaseId, JetBrains.Annotations.dh17u8.mf5ztghr("", 57641), JetBrains.Annotations.dh17u8.mf5ztghr("", 57641), solutionDidConverge.ToString(), Enumerable.Empty<InvolvedEntity>(), data, false, typeof(SystemPerformanceOperation));
                systemPerformanceCaseResult?.ResultCreated(result, taskExecution, SystemPerformanceResultTypes.CaseDescription);
            }
            // Each group from Split(10) costs one engine profile-data call in ProcessBranchGroup.
            // The same feature flag decides here and inside ProcessBranchGroup whether work runs
            // inline on this thread or as started tasks.
            foreach (IGrouping<int, KeyValuePair<string, IList<INamedExtension>>> splitGroup in branchEquipmentMap.Split(10))
            {
                // The lambda below captures this group local, so each task processes its own
                // group.
                IGrouping<int, KeyValuePair<string, IList<INamedExtension>>> group = splitGroup;
                if (FeatureAccessManager.FeatureAvailable(JetBrains.Annotations.dh17u8.mf5ztghr("", 25096)))
                {
                    StringBuilder groupErrors = new StringBuilder();
                    ProcessBranchGroup(client, outputVariables, groupErrors, resultService, equipmentDictionary, branchEquipmentMap, branchTopologyMap, taskExecution, group, profileVariables, systemVariables, systemPerformanceCaseResult);
                    errors.Append(groupErrors);
                    continue;
                }
                groupTasks.Add(Task<StringBuilder>.Factory.StartNew(() =>
                {
                    StringBuilder groupErrors = new StringBuilder();
                    ProcessBranchGroup(client, outputVariables, groupErrors, resultService, equipmentDictionary, branchEquipmentMap, branchTopologyMap, taskExecution, group, profileVariables, systemVariables, systemPerformanceCaseResult);
                    return groupErrors;
                }));
            }
            // Reading Result blocks until each task finishes. Error text is appended in start
            // order, and an exception thrown inside a task surfaces here wrapped in an
            // AggregateException.
            foreach (Task<StringBuilder> task in groupTasks)
            {
                errors.Append(task.Result);
            }
            // Removal happens before the error check, so on this path the cached map for the
            // operation is dropped whether or not branch errors occurred.
            BranchEquipmentMaps.Remove((object)operation.Id);
            // Node and case results created earlier are not undone here; only the return value and
            // errorMessage signal the failure.
            if ((errors).Length > 0)
            {
                errorMessage = errors.ToString();
                return null;
            }
            // Completion notices for node and branch results are sent only when no branch reported
            // error text.
            systemPerformanceCaseResult?.AllResultsCreated(taskExecution, SystemPerformanceResultTypes.NodeResult);
            systemPerformanceCaseResult?.AllResultsCreated(taskExecution, SystemPerformanceResultTypes.BranchResult);
            return taskExecution;
        }
    }

    /// <summary>
    /// Items are keyed by trimmed name, but a distributed-completion perforation is always keyed by
    /// the branch name. Equipment on a well string is also keyed by the branch name when
    /// useBranchKeyForWellEquipment is true. The first item for a key is kept and later ones are
    /// skipped. Example: branch "B1" holding two distributed perforations stores only the first,
    /// under "B1".
    /// </summary>
    private static void AddBranchEquipment(KeyValuePair<string, IList<INamedExtension>> branch, Dictionary<string, INamedExtension> equipment, bool useBranchKeyForWellEquipment)
    {
        foreach (INamedExtension item in branch.Value)
        {
            string equipmentKey = ((INamedItem)item).Name.Trim();
            if ((item as Perforation)?.IsDistributedCompletion() == true)
            {
                equipmentKey = branch.Key;
            }
            else if (useBranchKeyForWellEquipment && (item as Equipment)?.WellString != null)
            {
                equipmentKey = branch.Key;
            }
            if (!equipment.ContainsKey(equipmentKey))
            {
                equipment.Add(equipmentKey, item);
            }
        }
    }

    /// <summary>
    /// Requests profile data for all branch keys in the group at once and pairs each entry of the
    /// returned array with the group's branches in enumeration order. A null entry is logged as an
    /// error but not added to errors, so it does not fail the call. Non-null entries become profile
    /// results, either inline or as tasks, and their error text is appended to errors.
    /// </summary>
    private static void ProcessBranchGroup(IEngine engine, IEnumerable<IOutputVariable> variables, StringBuilder errors, IResultService service, Dictionary<string, INamedExtension> equipment, Dictionary<string, IList<INamedExtension>> equipmentMap, Dictionary<string, Tuple<INamedExtension, INamedExtension>> topologyMap, TaskExecution execution, IGrouping<int, KeyValuePair<string, IList<INamedExtension>>> branchGroup, string[] profileVariableNames, string[] systemVariableNames, ISystemPerformanceCaseResult caseResult)
    {
        IResultService resultService = service;
        Dictionary<string, IList<INamedExtension>> branchEquipmentMap = equipmentMap;
        Dictionary<string, Tuple<INamedExtension, INamedExtension>> branchTopologyMap = topologyMap;
        Dictionary<string, INamedExtension> equipmentDictionary = equipment;
        IEngine client = engine;
        IEnumerable<IOutputVariable> outputVariables = variables;
        TaskExecution taskExecution = execution;
        ISystemPerformanceCaseResult systemPerformanceCaseResult = caseResult;
        BranchData[] branchProfileData = client.GetBranchProfileData(branchGroup.Select((KeyValuePair<string, IList<INamedExtension>> x) => x.Key).ToArray(), profileVariableNames, systemVariableNames);
        int branchIndex = 0;
        List<Task<StringBuilder>> profileTasks = new List<Task<StringBuilder>>(branchGroup.Count());
        foreach (KeyValuePair<string, IList<INamedExtension>> item in branchGroup)
        {
            // branchIndex advances for every branch, null or not, so the array stays aligned with
            // the group order.
            BranchData branch = branchProfileData[branchIndex];
            KeyValuePair<string, IList<INamedExtension>> pair = item;
            if (branch == null)
            {
                bool logMissingBranch = true;
                INamedExtension namedExtension = pair.Value.FirstOrDefault();
                if (namedExtension != null)
                {
                    bool isSourceOrWellHead = namedExtension is Source || namedExtension is WellHead;
                    // Logging is suppressed only when the branch's first item is an inactive
                    // Source or WellHead; a branch with an empty equipment list is still logged.
                    if (!((INamedItem)namedExtension).IsActive & isSourceOrWellHead)
                    {
                        logMissingBranch = false;
                    }
                }
                if (logMissingBranch)
                {
                    string message = JetBrains.Annotations.dh17u8.mf5ztghr("", 58039) + pair.Key;
                    // Branch names longer than 120 characters get an extra string appended to the
                    // log message.
                    if (pair.Key.Length > 120)
                    {
                        message += JetBrains.Annotations.dh17u8.mf5ztghr("", 51602);
                    }
                    ContextCoreLogger.Error(message, taskExecution.TaskName, LogCategories.None);
                }
            }
            else if (FeatureAccessManager.FeatureAvailable(JetBrains.Annotations.dh17u8.mf5ztghr("", 25096)))
            {
                StringBuilder profileErrors = CreateProfileResult(pair.Key, pair.Value, branch, resultService, branchEquipmentMap, branchTopologyMap, equipmentDictionary, client, outputVariables, taskExecution, systemPerformanceCaseResult);
                errors.Append(profileErrors);
            }
            else
            {
                // pair and branch are locals declared inside the loop body, so each task uses its
                // own branch and data.
                Task<StringBuilder> profileTask = Task<StringBuilder>.Factory.StartNew(() => CreateProfileResult(pair.Key, pair.Value, branch, resultService, branchEquipmentMap, branchTopologyMap, equipmentDictionary, client, outputVariables, taskExecution, systemPerformanceCaseResult));
                profileTasks.Add(profileTask);
            }
            branchIndex++;
        }
        foreach (Task<StringBuilder> task in profileTasks)
        {
            errors.Append(task.Result);
        }
    }

    /// <summary>
    /// Creates one result for a node only when the operation is a StandardDomain Operation and the
    /// node name maps to equipment of a direct node type; otherwise it returns without output. A
    /// well head with a positive top-node id is read by that id, with the stream argument chosen by
    /// UseSurfaceBoundaryConditions. Every other node is read by its 1-based position, e.g. the
    /// node at index 2 uses 3.
    /// </summary>
    private static void ProcessNodeResult(IEngine engine, IOperation networkOperation, TaskExecution execution, IResultService service, Dictionary<string, INamedExtension> equipment, string[] nodeNames, int[] topNodeIds, int nodeIndex, ISystemPerformanceCaseResult caseResult)
    {
        string nodeName = nodeNames[nodeIndex];
        int topNodeId = topNodeIds[nodeIndex];
        INamedExtension namedExtension = null;
        Velroren.Production.Engineering.Model.StandardDomain.Operation operation = networkOperation as Velroren.Production.Engineering.Model.StandardDomain.Operation;
        if ((object)operation == null)
        {
            return;
        }
        bool isDirectNode = equipment.TryGetValue(nodeName, out var value) && IsDirectNodeType(value);
        if (isDirectNode)
        {
            namedExtension = value;
        }
        if (namedExtension == null)
        {
            return;
        }
        bool useSurfaceBoundaryConditions = ((INetworkOperation)(object)networkOperation).UseSurfaceBoundaryConditions;
        Simulation.Engine.fman_stream_type stream;
        if (namedExtension is WellHead && topNodeId > 0)
        {
            string arg = (useSurfaceBoundaryConditions ? JetBrains.Annotations.dh17u8.mf5ztghr("", 33721) : JetBrains.Annotations.dh17u8.mf5ztghr("", 33910));
            stream = engine.GetStream1(arg, topNodeId);
        }
        else
        {
            stream = engine.GetStream1(JetBrains.Annotations.dh17u8.mf5ztghr("", 52864), nodeIndex + 1);
        }
        List<DataItem> data = ResultsHelper.ParseFStream(JetBrains.Annotations.dh17u8.mf5ztghr("", 27160), service, stream, true, useSurfaceBoundaryConditions);
        // The stored operation type is SystemPerformanceOperation when the node name matches a
        // system-performance branch, and otherwise the runtime type of the operation.
        Type type = GetResultOperationType(networkOperation, nodeName, caseResult);
        // The result is named after the equipment, not the engine node name, and lists that
        // equipment as its single involved entity.
        Result result = service.CreateResult(execution, ((INamedItem)namedExtension).Name, JetBrains.Annotations.dh17u8.mf5ztghr("", 27160), null, null, Enumerable.Repeat(service.CreateInvolvedEntity((INuIdentifiable)namedExtension), 1), data, false, type);
        if (caseResult != null)
        {
            caseResult.ResultCreated(result, execution, SystemPerformanceResultTypes.NodeResult);
        }
    }

    /// <summary>
    /// Returns false when the operation is not a StandardDomain Operation or the branch name is
    /// absent from the branch info map for this operation and case.
    /// </summary>
    private static bool IsSystemPerformanceBranch(IOperation networkOperation, string branchName, ISystemPerformanceCaseResult caseResult)
    {
        Velroren.Production.Engineering.Model.StandardDomain.Operation operation = networkOperation as Velroren.Production.Engineering.Model.StandardDomain.Operation;
        if ((object)operation == null)
        {
            return false;
        }
        Dictionary<string, NetworkBranchInfoForResults> branchInfoMap = GetBranchInfoMap((object)operation.Id, caseResult);
        if (branchInfoMap.TryGetValue(branchName, out var value))
        {
            return value.IsSystemPerformanceBranch;
        }
        return false;
    }

    private static Type GetResultOperationType(IOperation operation, string nodeName, ISystemPerformanceCaseResult caseResult)
    {
        if (!IsSystemPerformanceBranch(operation, nodeName, caseResult))
        {
            return operation.GetType();
        }
        return typeof(SystemPerformanceOperation);
    }

    /// <summary>
    /// Matching uses the exact runtime type, so a subclass of a listed type does not count as a
    /// direct node.
    /// </summary>
    private static bool IsDirectNodeType(INamedExtension item)
    {
        return DirectNodeTypes.Contains(((object)item).GetType());
    }
}
