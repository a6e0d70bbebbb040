/*
 * Collects simulation results for each system performance case, sorted by result type into
 * separate concurrent dictionaries keyed by case. Producers either append one result with
 * ResultCreated or replace a case's whole list with BranchNodeOrProfileResultsCreated. Both choose
 * the bucket through GetAppropriateDictionary, feed node and profile results to the shared
 * variable tracker, and turn profile results into ResultProfile objects. Readers get flattened
 * views through the properties, or copied lists filtered by case through the Get methods. Writes
 * and those filtered reads share one lock.
 */
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    public class SystemPerformanceResultManager : ISystemPerformanceResultManager, IDisposable
    {
        /// <summary>
        /// Kept only so it can be handed back through the TaskExecution property.
        /// </summary>
        private readonly TaskExecution _taskExecution;
        /// <summary>
        /// Guards every write and the filtered Get methods, because the List and HashSet values
        /// inside the concurrent dictionaries are not thread-safe on their own.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// One dictionary per result type, each mapping a case to the results received for it;
        /// GetAppropriateDictionary picks among them.
        /// </summary>
        private readonly ConcurrentDictionary<SystemPerformanceCase, List<Result>> _caseDescriptionResults = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();
        private readonly ConcurrentDictionary<SystemPerformanceCase, List<Result>> _branchResults = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();
        private readonly ConcurrentDictionary<SystemPerformanceCase, List<Result>> _nodeResults = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();
        private readonly ConcurrentDictionary<SystemPerformanceCase, List<Result>> _equipmentResults = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();
        private readonly ConcurrentDictionary<SystemPerformanceCase, List<Result>> _profileResults = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();
        /// <summary>
        /// Holds the ResultProfile objects built from profile results, separate from the raw
        /// profile results in _profileResults; the HashSet keeps one entry per equal profile within
        /// a case.
        /// </summary>
        private readonly ConcurrentDictionary<SystemPerformanceCase, System.Collections.Generic.HashSet<ResultProfile>> _profiles = new ConcurrentDictionary<SystemPerformanceCase, System.Collections.Generic.HashSet<ResultProfile>>();
        private readonly ConcurrentDictionary<SystemPerformanceCase, List<Result>> _sensitivityDescriptionResult = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();
        private readonly ConcurrentDictionary<SystemPerformanceCase, List<Result>> _boundaryConditionResult = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();
        private readonly ConcurrentDictionary<SystemPerformanceCase, List<Result>> _outputSummaryResults = new ConcurrentDictionary<SystemPerformanceCase, List<Result>>();

        /// <summary>
        /// Accumulates variable metadata from node and profile results; Dispose does not clear it.
        /// </summary>
        private readonly ResultVariableTracker _variableTracker = new ResultVariableTracker();

        public SystemPerformanceResultManager(TaskExecution taskExecution)
        {
            _taskExecution = taskExecution;
        }

        /// <summary>
        /// Empties the nine result dictionaries so their lists can be released; the variable
        /// tracker is left as it is.
        /// </summary>
        public void Dispose()
        {
            _caseDescriptionResults.Clear();
            _branchResults.Clear();
            _nodeResults.Clear();
            _equipmentResults.Clear();
            _profileResults.Clear();
            _profiles.Clear();
            _sensitivityDescriptionResult.Clear();
            _boundaryConditionResult.Clear();
            _outputSummaryResults.Clear();
        }

        public TaskExecution TaskExecution => _taskExecution;

        public IEnumerable<Result> OutputSummaryResults
        {
            get
            {
                // A deferred query that is evaluated on each enumeration without taking _lock,
                // unlike the Get methods below.
                return _outputSummaryResults.Values.SelectMany(v => v);
            }
        }

        public IEnumerable<Result> SensitivityDescriptionResults
        {
            get
            {
                return _sensitivityDescriptionResult.Values.SelectMany(v => v);
            }
        }

        public IEnumerable<Result> BoundaryConditionsResults
        {
            get
            {
                return _boundaryConditionResult.Values.SelectMany(v => v);
            }
        }
        public IEnumerable<Result> CaseDescriptionResults
        {
            get
            {
                return _caseDescriptionResults.Values.SelectMany(v => v);
            }
        }

        public IEnumerable<ResultProfile> ProfileResults
        {
            get
            {
                return _profiles.Values.SelectMany(v => v);
            }
        }

        /// <summary>
        /// Variables the tracker recorded while processing profile results.
        /// </summary>
        public IReadOnlyDictionary<string, ResultVariableInfo> ProfileVariables => _variableTracker.ProfileVariables;

        /// <summary>
        /// Scalar variables the tracker recorded from node results.
        /// </summary>
        public IReadOnlyDictionary<string, ResultVariableInfo> NodeVariables => _variableTracker.NodeVariables;

        public IEnumerable<Result> NodeResults
        {
            get
            {
                return _nodeResults.Values.SelectMany(v => v);
            }
        }

        public IEnumerable<Result> BranchResults
        {
            get
            {
                return _branchResults.Values.SelectMany(v => v);
            }
        }

        /// <summary>
        /// Example: if case A holds 2 results and case B holds 3, selecting A and B returns 5
        /// results, while a selected case with no entry adds none; an empty selection returns an
        /// empty list.
        /// </summary>
        public IEnumerable<Result> GetBranchResults(IEnumerable<SystemPerformanceCase> selectedCases)
        {
            // The lock is held while the results are filtered, flattened and copied, so the
            // caller enumerates a snapshot.
            lock (_lock)
            {
                return _branchResults.Where(kvp => selectedCases.Contains(kvp.Key)).SelectMany(kvp => kvp.Value).ToList();
            }
        }

        public IEnumerable<ResultProfile> GetProfileResults(IEnumerable<SystemPerformanceCase> selectedCases)
        {
            lock (_lock)
            {
                // Returns built ResultProfile objects, not raw results, for the selected cases.
                return _profiles.Where(kvp => selectedCases.Contains(kvp.Key)).SelectMany(kvp => kvp.Value).ToList();
            }
        }

        public IEnumerable<Result> GetNodeResults(IEnumerable<SystemPerformanceCase> selectedCases)
        {
            lock (_lock)
            {
                return _nodeResults.Where(kvp => selectedCases.Contains(kvp.Key)).SelectMany(kvp => kvp.Value).ToList();
            }
        }

        /// <summary>
        /// Hands out the live dictionaries rather than copies, so later writes show through; the
        /// raw profile results are reachable only through the interface.
        /// </summary>
        IReadOnlyDictionary<SystemPerformanceCase, List<Result>> ISystemPerformanceResultManager.AvailableProfileResults => _profileResults;
        public IReadOnlyDictionary<SystemPerformanceCase, List<Result>> AvailableNodeResults => _nodeResults;
        public IReadOnlyDictionary<SystemPerformanceCase, List<Result>> AvailableBranchResults => _branchResults;

        public IEnumerable<Result> GetCaseDescriptionResults(IEnumerable<SystemPerformanceCase> selectedCases)
        {
            lock (_lock)
            {
                return _caseDescriptionResults.Where(kvp => selectedCases.Contains(kvp.Key)).SelectMany(kvp => kvp.Value).ToList();
            }

        }
        /// <summary>
        /// Appends one result to the list of its case. Empty node and profile results are dropped
        /// first, and unmapped types are ignored.
        /// </summary>
        public void ResultCreated(Result result, SystemPerformanceCase @case, SystemPerformanceResultTypes resultType)
        {
            lock (_lock)
            {
                // For NodeResult and ProfileResult, skip results with no data items
                if (resultType == SystemPerformanceResultTypes.ProfileResult || resultType == SystemPerformanceResultTypes.NodeResult)
                {
                    if (!result.HasData())
                    {
                        return;
                    }
                }

                var dictionary = GetAppropriateDictionary(resultType);
                // Result types with no bucket in GetAppropriateDictionary are dropped silently.
                if (dictionary == null)
                {
                    return;
                }

                // The first result for a case creates that case's list; later results are appended
                // to it.
                if (!dictionary.TryGetValue(@case, out var resultList))
                {
                    resultList = new List<Result>();
                    dictionary[@case] = resultList;
                }

                resultList.Add(result);

                switch (resultType)
                {
                    case SystemPerformanceResultTypes.NodeResult:
                        // Wraps the single result in a list so it can share the batch routine.
                        ProcessNodeAndBranchResults(new List<Result>() { result });
                        break;
                    case SystemPerformanceResultTypes.ProfileResult:
                        ProcessProfileResults(@case, result);
                        break;
                }
            }
        }
        /// <summary>
        /// Replaces, rather than extends, the stored list for the case. Example: if the case held 4
        /// results and 3 arrive, one of them without data, the case afterwards holds just those 2.
        /// </summary>
        public void BranchNodeOrProfileResultsCreated(IEnumerable<Result> results, SystemPerformanceCase @case, SystemPerformanceResultTypes resultType)
        {
            lock (_lock)
            {
                // Filter out section results that have no data items
                var resultArray = results.Where(r => r.HasData()).ToList();
                var dictionary = GetAppropriateDictionary(resultType);

                if (dictionary.TryGetValue(@case, out var resultList))
                {
                    // Any earlier list for the case is discarded before the new one is stored.
                    dictionary.TryRemove(@case, out _);
                }

                dictionary[@case] = resultArray;

                // Branch results are only stored; only node and profile results reach the variable
                // tracker.
                switch (resultType)
                {
                    case SystemPerformanceResultTypes.NodeResult:
                        ProcessNodeAndBranchResults(results);
                        break;
                    case SystemPerformanceResultTypes.ProfileResult:
                        foreach (var profile in results)
                        {
                            ProcessProfileResults(@case, profile);
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Registers every scalar data item of each result with the tracker; all other item types
        /// are skipped.
        /// </summary>
        private void ProcessNodeAndBranchResults(IEnumerable<Result> results)
        {
            foreach (var item in results)
            {
                foreach (var kv in item.ResultItems.OfType<ScalarDataItem>())
                {
                    _variableTracker.ProcessScalarVariable(kv);
                }
            }
        }

        /// <summary>
        /// Builds a topology from the result description and takes the first element of the
        /// helper's key tuple as the profile key. It asks the tracker for the profile, fills its
        /// vectors from the result and adds it to the case's profile set. Callers already hold
        /// _lock.
        /// </summary>
        private void ProcessProfileResults(SystemPerformanceCase @case, Result result)
        {
            var topology = ProfileTopology.FromResultDescription(result.Description);
            var @tuple = SystemPerformanceCaseHelper.GetProfileKeyFromResult(result);
            var @profileKey = @tuple.Item1;
            var @profile = _variableTracker.ProcessProfile(@case, result.Name, profileKey, topology);
            _variableTracker.PopulateResultProfileVectors(@profile, result);
            // The set for a case is created the first time one of its profiles arrives.
            if (!_profiles.TryGetValue(@case, out var profileSet))
            {
                profileSet = new System.Collections.Generic.HashSet<ResultProfile>();
                _profiles.TryAdd(@case, profileSet);
            }
            profileSet.Add(@profile);
        }

        /// <summary>
        /// Maps each known result type to its bucket; any other value gives null, which callers
        /// treat as nothing to store.
        /// </summary>
        private ConcurrentDictionary<SystemPerformanceCase, List<Result>> GetAppropriateDictionary(SystemPerformanceResultTypes resultType)
        {
            switch (resultType)
            {
                case SystemPerformanceResultTypes.BranchResult:
                    return _branchResults;
                case SystemPerformanceResultTypes.CaseDescription:
                    return _caseDescriptionResults;
                case SystemPerformanceResultTypes.NodeResult:
                    return _nodeResults;
                case SystemPerformanceResultTypes.EquipmentResult:
                    return _equipmentResults;
                case SystemPerformanceResultTypes.ProfileResult:
                    return _profileResults;
                case SystemPerformanceResultTypes.SensitivityDescription:
                    return _sensitivityDescriptionResult; 
                case SystemPerformanceResultTypes.BoundaryCondition:
                    return _boundaryConditionResult; 
                case SystemPerformanceResultTypes.OutputSummary:
                    return _outputSummaryResults;
                default:
                    return null;
            }
        }
    }
}
