/*
 * Keeps a static register of result writers per key, and a System Performance writer that adds
 * itself to that register under its operation's Id when it is constructed. Callers look up a
 * writer with TryGet by key and branch name. The writer turns one network node's engine stream
 * into a stored result, and builds the name, equipment-type and droid profile arrays for a branch.
 * The register is shared by all callers, and registration runs under a lock. A writer can be found
 * only after RegisterNewInstance has run for that operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    /// <summary>
    /// Keeps a register of the <see cref="INetworkResultsManager"/> instances created for each key.
    /// </summary>
    public static class NetworkResultsManager
    {
        /// <summary>
        /// Maps each key to the set of writers registered under it; the set lets several writers
        /// share one key, and an instance added twice is kept once.
        /// </summary>
        private static Dictionary<object, HashSet<INetworkResultsManager>> _resultsManagerRegister = new Dictionary<object, HashSet<INetworkResultsManager>>();
        /// <summary>
        /// Guards the check-then-add in RegisterResultsManager, so two threads registering under a
        /// new key don't each create a set and lose one of them.
        /// </summary>
        private static readonly object ResultManagerLock = new object();

        /// <summary>
        /// Registers an instance of a <see cref="INetworkResultsManager"/>.
        /// </summary>
        public static void RegisterResultsManager(object key, INetworkResultsManager resultsManager)
        {
            lock (ResultManagerLock)
            {
                HashSet<INetworkResultsManager> managers;
                // The first writer for a key creates its set and later writers for the same key
                // join it; the key follows Dictionary rules, so a null key throws
                // ArgumentNullException.
                if (_resultsManagerRegister.TryGetValue(key, out managers) == false)
                {
                    managers = new HashSet<INetworkResultsManager>();
                    _resultsManagerRegister[key] = managers;
                }
                managers.Add(resultsManager);
            }
        }

        /// <summary>Tries to get the results manager registered for the given key that supports the given branch.</summary>
        public static bool TryGet(object key, string branchName, out INetworkResultsManager resultsManager)
        {
            resultsManager = null;
            HashSet<INetworkResultsManager> collection;
            if (_resultsManagerRegister.TryGetValue(key, out collection) == false)
            {
                return false;
            }
            // Returns the first writer whose branch collection holds branchName; HashSet order is
            // not defined, so when several writers under one key support the same branch, which
            // one comes back is not fixed. A key with no matching writer yields false and a null
            // manager.
            resultsManager = collection.FirstOrDefault(m => m.SupportsBranch(branchName));
            return resultsManager != null;
        }
    }

    /// <summary>
    /// Writes node stream results and branch equipment profile arrays for a System Performance operation.
    /// </summary>
    internal class SysPerformanceNetworkResultsManager : INetworkResultsManager
    {
        private readonly BranchCollection _branchCollection;
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Operation _operation;

        /// <summary>
        /// Registers a new instance of the <see cref="SysPerformanceNetworkResultsManager"/> in the given system performance operation.
        /// </summary>
        /// <param name="op">The System Performance Operation where this instance will be registered.</param>
        /// <param name="branchCollection">The collection of branches to get the results from.</param>
        public static void RegisterNewInstance(Velroren.Production.Engineering.Model.StandardDomain.Operation op, BranchCollection branchCollection)
        {
            // The constructor does the registration, so the register holds the only lasting
            // reference to the new instance.
            var instance = new SysPerformanceNetworkResultsManager(op, branchCollection);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SysPerformanceNetworkResultsManager"/> class and registers it for the given System performance operation.
        /// </summary>
        /// <param name="op">The operation.</param>
        /// <param name="branchCollection">The collection of branches to get the results from.</param>
        private SysPerformanceNetworkResultsManager(Velroren.Production.Engineering.Model.StandardDomain.Operation op, BranchCollection branchCollection)
        {
            _operation = op;
            _branchCollection = branchCollection;
            // Registering by op.Id is what makes this instance findable through
            // NetworkResultsManager.TryGet with the same Id.
            NetworkResultsManager.RegisterResultsManager(op.Id, this);
        }

        public void ProcessNodeResults(IEngine client, TaskExecution taskExecution, IResultService resultService,
            string[] nodeNames, int nodeIndex, Simulation.Engine.ISystemPerformanceCaseResult systemPerformanceCaseResult)
        {
            WriteData(client, taskExecution, resultService, nodeNames, nodeIndex, systemPerformanceCaseResult);
        }

        public bool SupportsBranch(string branchName)
        {
            // The match is exact, case-sensitive string equality on BranchName.
            var engineBranch = _branchCollection.FirstOrDefault(b => b.BranchName == branchName);
            return engineBranch != null;
        }

        public string[] CreateProfileResultsForTypeEquipmentAndDroid(Simulation.Engine.BranchData engineBranch, string branchName, double[] equipmentIndices,
            IReadOnlyList<INamedExtension> extendedBranchEquipment, int rowCount, IResultService resultService, List<ArrayDimension> profileArrays)
        {
            var branch = _branchCollection.FirstOrDefault(b => b.BranchName == branchName);
            // A branch name unknown to this writer is logged and ends the call with an exception
            // before any profile array is built.
            if (branch == null)
            {
                NuLogger.Error("NetworkResultsManager:CreateProfileResultsForTypeEquipmentAndDroid: Branch " + branchName + " not found!");
                throw new System.ArgumentNullException();
            }
            var processor = new SystemPerformanceBranchResultProcessor(engineBranch, 
                                                                       equipmentIndices, 
                                                                       extendedBranchEquipment, 
                                                                       rowCount,
                                                                       branch,
                                                                       profileArrays);
            return CreateEquipmentProfileResults(processor, resultService, profileArrays);
        }

        public void RemoveInvalidAndUnknownEquipmentFromExtendedEquipmentList(Simulation.Engine.BranchData engineBranch, List<INamedExtension> extendedBranchEquipment)
        {
            // Only these exact runtime types are removed: GetType() is compared with Contains, so
            // a subclass of any of them stays in the list.
            var removeTypes = new List<Type>(new[] { typeof(Source), typeof(Sink), typeof(EngineKeywords), typeof(SpotReport)});
            // Matches are copied to an array first because removing from the list while the Where
            // query still enumerates it would throw; each matching occurrence, duplicates
            // included, is then removed.
            var remove = extendedBranchEquipment.Where(x => removeTypes.Contains(x.GetType())).ToArray();
            foreach (var e in remove)
            {
                extendedBranchEquipment.Remove(e);
            }
        }
        
        /// <summary>
        /// Writes the stream results of the given node.
        /// </summary>
        private void WriteData(IEngine client, TaskExecution taskExecution, IResultService resultService, string[] nodeNames, int nodeIndex,
            Simulation.Engine.ISystemPerformanceCaseResult systemPerformanceCaseResult)
        {
            // nodeIndex must be a valid index into nodeNames, and it is also used below to address
            // the engine stream.
            var nodeName = nodeNames[nodeIndex];
            Simulation.Engine.ISystemPerformanceCaseResult currentSensitivity = null;
            var op = _operation as SystemPerformanceOperation;
            if (op != null)
            {
                // The sensitivity provider is used only when the operation is a
                // SystemPerformanceOperation; otherwise null is passed on to the map lookup.
                currentSensitivity = op.CurrentKeywordSensitivityValueProvider as Simulation.Engine.ISystemPerformanceCaseResult;
            }
            var branchEquipmentMap = Simulation.Results.ResultsHelper.GetBranchEquipmentMap(_operation.Id, currentSensitivity);
            IList<INamedExtension> equipmentList;
            // No map, no entry for this node, or (below) no tubing section ends the method
            // silently: no result is created and ResultCreated is not called.
            if (branchEquipmentMap == null || !branchEquipmentMap.TryGetValue(nodeName, out equipmentList) )
                return;
            var tubingSection = equipmentList.OfType<TubingSection>().FirstOrDefault();
            if (tubingSection == null)
                return;
            var involvedEntities = Enumerable.Repeat(resultService.CreateInvolvedEntity(tubingSection), 1);
            var eq = tubingSection.WellString.OutletEquipment;
            // The name shown for the result is the well string's stream name when the outlet is a
            // wellhead or missing, otherwise the outlet equipment's name; the case id is added to
            // it further down.
            var involvedEntityName = eq is WellHead || eq == null
                                         ? tubingSection.WellString.StreamName
                                         : tubingSection.WellString.OutletEquipment.Name;

            // Injection wells label the result as an inlet boundary, and every other flow
            // direction labels it as an outlet.
            var description = tubingSection.WellString.FlowDirectionType == FlowDirectionType.Injection
                                  ? CoreStrings.BoundaryTypeInletLabel
                                  : CoreStrings.BoundaryTypeOutletLabel;
            var schemeName = nodeName;
            var useSurface = ((INetworkOperation)_operation).UseSurfaceBoundaryConditions;
            // The engine is asked for position nodeIndex + 1, so the first entry of nodeNames
            // (index 0) is requested as 1.
            var results = client.GetStream1(Simulation.Results.ResultsHelper.ResultKeys.StreamResult, nodeIndex + 1);
            var items = Simulation.Results.ResultsHelper.ParseFStream(Simulation.Results.ResultsHelper.ResultKeys.StreamResult, resultService, results, true, useSurface);
            involvedEntityName = Operation.SystemPerformance.SystemPerformanceCaseHelper.AddCaseIdToDescription(systemPerformanceCaseResult,
                                                                                                                involvedEntityName);
            var resultNode = resultService.CreateResult(taskExecution, schemeName,
                        Simulation.Results.ResultsHelper.ResultKeys.StreamResult,
                        description,
                        involvedEntityName,
                        involvedEntities, items, false, typeof(SystemPerformanceOperation));

            // The case result is notified only when one was supplied, after the result node
            // exists, and the notification is tagged as a node result.
            if (systemPerformanceCaseResult != null)
                systemPerformanceCaseResult.ResultCreated(resultNode, taskExecution, Simulation.Engine.SystemPerformanceResultTypes.NodeResult);
        }

        private static string[] CreateEquipmentProfileResults(SystemPerformanceBranchResultProcessor processor,
            IResultService resultService,
            ICollection<ArrayDimension> profileArrays)
        {
            // Populate must run first, because the names, types, in-between types and droids read
            // below are filled by it.
            processor.Populate();
            // Undefined types are filled before the type vector is created, so the stored vector
            // holds the filled values.
            FillUndefinedEquipmentTypes(processor.EquipmentTypes, processor.EquipmentTypesInBetween);
            // Three vectors are appended after whatever profileArrays already holds, in the order
            // Name, EquipmentType, Droid; this is the same list that was handed to the processor.
            profileArrays.Add(resultService.CreateStringVector(Simulation.Results.ResultsHelper.ResultKeys.Name, null, Simulation.Results.ResultsHelper.ResultKeys.Name, null, processor.EquipmentNames));
            profileArrays.Add(resultService.CreateDoubleVector(Simulation.Results.ResultsHelper.ResultKeys.EquipmentType, null, Simulation.Results.ResultsHelper.ResultKeys.EquipmentType, null, processor.EquipmentTypes));
            profileArrays.Add(resultService.CreateStringVector(Simulation.Results.ResultsHelper.ResultKeys.Droid, null, Simulation.Results.ResultsHelper.ResultKeys.Droid, null, processor.EquipmentDroids));
            return processor.EquipmentNames;
        }

        /// <summary>
        /// Replaces the undefined (-1) equipment types following the first defined one
        /// with the in-between type of the closest preceding defined equipment.
        /// </summary>
        private static void FillUndefinedEquipmentTypes(double[] equipmentTypes, double[] equipmentTypesInBetween)
        {
            // Only the first non-negative entry starts the fill, and entries before it stay as
            // they are. Example: types [-1, 2, -1, -1, 5, -1] with in-between [a, 7, b, c, 9, d]
            // become [-1, 2, 7, 7, 5, 9]. With no non-negative entry, nothing changes.
            // equipmentTypesInBetween must be at least as long as equipmentTypes.
            for (int i = 0; i < equipmentTypes.Length; i++)
            {
                if (equipmentTypes[i] >= 0d)
                {
                    double fillType = equipmentTypesInBetween[i];
                    for (int j = i + 1; j < equipmentTypes.Length; j++)
                    {
                        // The cast to int truncates, so a value such as -0.5 becomes 0 and is not
                        // treated as undefined; any entry not equal to -1, including other
                        // negatives, switches fillType to its own in-between type.
                        if ((int)equipmentTypes[j] == -1)
                        {
                            equipmentTypes[j] = fillType;
                        }
                        else
                        {
                            fillType = equipmentTypesInBetween[j];
                        }
                    }
                    // The inner loop has already covered the rest of the array, so the outer loop
                    // ends here.
                    return;
                }
            }
        }
    }
}
