/*
 * Turns an operation's sensitivity variables into numbered simulation cases, either as the full
 * cartesian product of their non-NaN values or position by position across their value lists, and
 * counts those cases without building them. Both the builder and the counter read the same map of
 * named variables from their shared base. The combinations class also writes the variable values
 * and the boundary conditions as two results and passes each to the system performance result
 * service. It can also group its cases by the values of every variable but one. An event args type
 * and a subscription carry loaded results to listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    /// <summary>
    /// Read-only payload for a results-loaded notification: the result type, manager, case and
    /// result array are fixed at construction, and the array is exposed as passed in.
    /// </summary>
    public class SystemPerformanceResultsLoadedEvent : EventArgs
    {
        private readonly SystemPerformanceResultTypes _resultType;
        private readonly ISystemPerformanceResultManager _resultsManager;
        private readonly SystemPerformanceCase _systemPerformanceCase;
        private readonly Result[] _results;

        public SystemPerformanceResultsLoadedEvent(SystemPerformanceResultTypes resultType, ISystemPerformanceResultManager resultsManager, SystemPerformanceCase systemPerformanceCase, Result[] results)
        {
            _resultType = resultType;
            _resultsManager = resultsManager;
            _systemPerformanceCase = systemPerformanceCase;
            _results = results;
        }

        public SystemPerformanceResultTypes ResultType { get { return _resultType; } }
        public ISystemPerformanceResultManager ResultsManager { get { return _resultsManager; } }
        public SystemPerformanceCase SystemPerformanceCase { get { return _systemPerformanceCase; } }
        public Result[] Results { get { return _results; } }
    }

    /// <summary>
    /// Binds a handler to the publisher's ResultsLoaded event by giving the base subscription the
    /// add and remove lambdas, plus the option to hold the handler through a weak delegate.
    /// </summary>
    public class SystemPerformanceResultsLoadedSubscription : StandardEventSubscription<ISystemPerformanceResultService, SystemPerformanceResultsLoadedEvent>
    {
        public SystemPerformanceResultsLoadedSubscription(ISystemPerformanceResultService eventPublisher, EventHandler<SystemPerformanceResultsLoadedEvent> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler, (x, y) => { x.ResultsLoaded += y; }, (x, y) => { x.ResultsLoaded -= y; }, useWeakDelegate) { }
    }
    /// <summary>
    /// The constructor fills the provider list with one provider per case, and the public members
    /// only read that list afterwards.
    /// </summary>
    public class SystemPerformanceSensitivityCombinations : SystemPerformanceSensitivityCombinationsBase
    {
        public IEnumerable<SystemPerformanceSensitivityValueAndCaseResultProvider> PossibleCases { get { return _providers; } }

        /// <summary>
        /// Providers are kept in creation order, and their case indices start at 1 and rise by one
        /// for each provider added.
        /// </summary>
        private readonly List<SystemPerformanceSensitivityValueAndCaseResultProvider> _providers = new List<SystemPerformanceSensitivityValueAndCaseResultProvider>();

        public SystemPerformanceSensitivityCombinations(SystemPerformanceOperation operation)
            : base(operation)
        {
            // Permuted mode yields every combination of values; otherwise the values at the same
            // position in each list form one case.
            if (operation.IsPermutedSensitivity)
                BuildinPermutedSensitivities();
            else
                BuildingNonPermutedSensitivities();
        }

        /// <summary>
        /// Publishes two results, the sensitivity values first and then the boundary conditions;
        /// each step looks up the result service itself and does nothing if it is missing.
        /// </summary>
        public void SaveToResultStore(TaskExecution taskExecution)
        {
            SaveVariationsToResultStore(taskExecution);
            SaveBoundaryConditionsToResultStore(taskExecution);
        }

        /// <summary>
        /// Groups cases so that the cases within a group differ only in the chosen variable.
        /// Example: cases 1 (A=1,B=10), 2 (A=2,B=10) and 3 (A=1,B=20) grouped for A give group "1"
        /// with key "B = 10" holding cases 1 and 2, and group "2" with key "B = 20" holding case 3.
        /// </summary>
        public IEnumerable<SystemPerformanceCaseGroup> CreateCaseGroupInfoForVariable(string variableName)
        {
            // Providers with no entries take no part in grouping, and if none remain the result is
            // empty.
            var caseResultsWithAtLeastOneResult = _providers.Where(c => c.Count > 0).ToList();
            var noCaseResults = !caseResultsWithAtLeastOneResult.Any();
            var noValidVariables = !_validSensitivitiesMap.Any();
            if (noCaseResults || noValidVariables)
                return Enumerable.Empty<SystemPerformanceCaseGroup>();


            // An unknown variable name falls back to the first key in the map's enumeration order
            // rather than failing.
            if (!_validSensitivitiesMap.TryGetValue(variableName, out _))
                variableName = _validSensitivitiesMap.Keys.First();

            // ToDictionary throws if two providers share a CaseId.
            var caseResultByCaseId = 
                caseResultsWithAtLeastOneResult.ToDictionary(@case => @case.CaseId, 
                                                             @case => @case.Select(c => (c.Name, c.Value)).ToList());
            
            // The group key joins every entry whose Name differs from the variable as "Name =
            // Value", with no separator. Groups are numbered from 1 in the order their key first
            // appears, and this query runs only when the result is enumerated.
            return (from kvp in caseResultByCaseId
                    let xion = string.Join("", from tuple in kvp.Value
                                               where tuple.Item1 != variableName
                                               select $"{tuple.Item1} = {tuple.Item2}")
                    group kvp.Key by xion into grouped
                    select grouped)
                   .Select((group, index) => new SystemPerformanceCaseGroup(string.Format("{0}", index + 1), group.Key, group.ToList()));
        }

        /// <summary>
        /// Writes one double vector per valid variable into a single tabular item tied to the well
        /// head, and returns early when there is no result service or no variable.
        /// </summary>
        private void SaveVariationsToResultStore(TaskExecution taskExecution)
        {
            var resultService = ServiceDirectory.GetService<IResultService>();

            if(resultService is null || !_validSensitivitiesMap.Any())
                return;

            var arrayDimensions = new List<ArrayDimension>();
            foreach(var item in _validSensitivitiesMap)
            {
                var valueVariable = item.Value;
                var sample = from value in valueVariable.ValuesList
                             where DataHelper.IsNotNaN(value.Value)
                             select value.Value;
                // The sample query is deferred, so NaN values are filtered out only when the
                // vector's values are enumerated.
                arrayDimensions.Add(resultService.CreateDoubleVector(item.Key, valueVariable.BaseObject.SensitivityDisplayName, valueVariable.DisplayName, valueVariable.UnitMeasurementName, sample));
            }
            if (!arrayDimensions.Any())
                return;
            var involvedEntity = resultService.CreateInvolvedEntity(_operation.WellHead);
            var involvedEntities = new List<InvolvedEntity> { involvedEntity };

            var resultDataItem = resultService.CreateTabularDataItem("Permutation of sensitivities", "Permutation of sensitivities",
                        string.Empty, null, arrayDimensions);

            var result = resultService.CreateResult(taskExecution,
                "Sensitivity variables", "Sensitivity variables",
                "", "",
                involvedEntities.ToArray(),
                new[] { resultDataItem }, false, _operation.GetType());

            // When the system performance result service is absent, the announcement is skipped,
            // but the result has already been created.
            var serviceDirectory = ServiceDirectory.GetService<ISystemPerformanceResultService>();
            if (serviceDirectory != null)
                serviceDirectory.ResultCreated(result, taskExecution, SystemPerformanceCase.Empty, SystemPerformanceResultTypes.SensitivityDescription);
        }

        /// <summary>
        /// Creates one scalar item per boundary condition and publishes them as one result. Unlike
        /// the variations step, it runs even with no sensitivity variables, and an operation
        /// without boundary conditions still yields a result with an empty list.
        /// </summary>
        private void SaveBoundaryConditionsToResultStore(TaskExecution taskExecution)
        {
            var resultService = ServiceDirectory.GetService<IResultService>();

            if(resultService is null)
                return;

            var modelBasedOperation = _operation;
            var involvedEntity = resultService.CreateInvolvedEntity(modelBasedOperation.WellHead);
            var involvedEntities = new List<InvolvedEntity> { involvedEntity };

            var boundaryConditions = new List<ScalarDataItem>();

            foreach (var boundaryCondition in modelBasedOperation.BoundaryConditions)
            {
                var nodeTypeValue = string.Empty;
                var nodeName = boundaryCondition.Name;

                // A well-stream node takes the name of its stream from the default borehole and is
                // labelled inlet for injection or outlet for any other direction; other nodes keep
                // their own name and an empty type label.
                if (boundaryCondition.IsWellStreamNode)
                {
                    var stream = modelBasedOperation.WellHead.DefaultBorehole.GetWellStringFromSource(boundaryCondition.WellStreamNode);
                    nodeTypeValue = stream.FlowDirectionType == FlowDirectionType.Injection
                                        ? Properties.CoreStrings.BoundaryTypeInletShortLabel
                                        : Properties.CoreStrings.BoundaryTypeOutletShortLabel;

                    nodeName = stream.StreamName;
                }


                var flowRateItem = boundaryCondition.FlowRateType;
                var boundaryConditionValue = boundaryCondition.GetBoundaryCondition();

                // The condition value and the flow rate type are stored as their ToString text.
                var dataNode = resultService.CreateScalarDataItem(nodeName, nodeTypeValue, boundaryConditionValue.ToString(), flowRateItem.ToString(), "Inlet / Outlet", nodeName);
                boundaryConditions.Add(dataNode);
            }

            var result = resultService.CreateResult(taskExecution,
               "Sensitivity variables", "Boundary conditions",
               "", "",
               involvedEntities.ToArray(),
               boundaryConditions, false, _operation.GetType());

            var serviceDirectory = ServiceDirectory.GetService<ISystemPerformanceResultService>();
            if (serviceDirectory != null)
                serviceDirectory.ResultCreated(result, taskExecution, SystemPerformanceCase.Empty, SystemPerformanceResultTypes.BoundaryCondition);

        }


        /// <summary>
        /// Builds the cartesian product of each variable's non-NaN values, with one provider per
        /// combination. A variable with no valid value makes the product empty and adds no case,
        /// while an empty map gives a single case with no values.
        /// </summary>
        private void BuildinPermutedSensitivities()
        {
            var allValidSensitivities = new Dictionary<string, IEnumerable<SystemPerformanceSensitivityDescription>>();
            foreach (var kvp in _validSensitivitiesMap)
            {
                var filteredNanValuesItems = GetValidSensitivityDescription(kvp.Value, kvp.Key);
                allValidSensitivities[kvp.Key] = filteredNanValuesItems;
            }

            var allSensitivities = allValidSensitivities.Values;

            // Moving the first map entry to the end makes it vary fastest, since the product
            // varies the last sequence fastest. Example: A {1,2} and B {10,20} become B then A,
            // giving cases 1 (B10,A1), 2 (B10,A2), 3 (B20,A1) and 4 (B20,A2).
            var sensitivityPermutations = allSensitivities.Skip(1).Concat(allSensitivities.Take(1));
            // Only the outer list is materialized; each combination stays a deferred Concat chain
            // over the description objects captured while the list was built.
            var permutations = Permutations(sensitivityPermutations).ToList();
            var caseIndex = 1;
            foreach (var permutation in permutations)
            {
                _providers.Add(new SystemPerformanceSensitivityValueAndCaseResultProvider(_operation, permutation, caseIndex++));
            }

        }
        /// <summary>
        /// Builds one case per position across the value lists. At position i each variable
        /// contributes its i-th value unless its list is shorter or the value is NaN, and a
        /// position with nothing left adds no case. Example: A [1,2,3] and B [10,NaN] give cases 1
        /// (A1,B10), 2 (A2) and 3 (A3).
        /// </summary>
        private void BuildingNonPermutedSensitivities()
        {
            if (!_validSensitivitiesMap.Any())
                return;

            var biggerVariableValues = _validSensitivitiesMap.Values.Max(v => v.ValuesList.Count);
            var caseIndex = 1; // this is for the userfiendly CaseId
            for (int indexValue = 0; indexValue < biggerVariableValues; indexValue++)
            {
                var sensitivityDescriptionList = new List<SystemPerformanceSensitivityDescription>();

                // Variables are taken in key order, so every case lists them in the same order.
                foreach (var item in _validSensitivitiesMap.OrderBy(k => k.Key))
                {
                    var baseSensVar = item.Value;
                    var sensVarName = item.Key;

                    if (indexValue < baseSensVar.ValuesList.Count)
                    {
                        var doubleValue = baseSensVar.ValuesList[indexValue];

                        if (!DataHelper.IsNaN(doubleValue.Value))
                        {
                            var sensitivityDescription = new SystemPerformanceSensitivityDescription(baseSensVar.BaseObject, baseSensVar.PropertyName, doubleValue.Value, baseSensVar.UnitMeasurementName, sensVarName);
                            sensitivityDescriptionList.Add(sensitivityDescription);
                        }
                    }
                }

                if (sensitivityDescriptionList.Any())
                {
                    var provider = new SystemPerformanceSensitivityValueAndCaseResultProvider(_operation, sensitivityDescriptionList, caseIndex++);
                    _providers.Add(provider);
                }
            }

        }

        /// <summary>
        /// Lazily yields one description per non-NaN value in list order, and each enumeration
        /// creates new description objects.
        /// </summary>
        private IEnumerable<SystemPerformanceSensitivityDescription> GetValidSensitivityDescription(SensitivityVariable sensVar, string sensVarName)
        {
            foreach (var doubleValue in sensVar.ValuesList)
            {
                {
                    if (!DataHelper.IsNaN(doubleValue.Value))
                    {
                        yield return new SystemPerformanceSensitivityDescription(sensVar.BaseObject, sensVar.PropertyName, doubleValue.Value, sensVar.UnitMeasurementName, sensVarName);
                    }
                }
            }
        }


        /// <summary>
        /// Builds the cartesian product by folding. It starts from one empty sequence, and each
        /// step appends every item of the next sequence to every partial result, so later sequences
        /// vary fastest. No sequences give one empty combination, and any empty sequence gives
        /// none.
        /// </summary>
        static IEnumerable<IEnumerable<T>>
            Permutations<T>(IEnumerable<IEnumerable<T>> sequences)
        {
            IEnumerable<IEnumerable<T>> emptyProduct = new[] { Enumerable.Empty<T>() };


            return sequences.Aggregate(
                    emptyProduct,
                    (accumulator, sequence) =>
                        from seq in accumulator
                        from item in sequence
                        select seq.Concat(new[] { item })
                        );
        }

    }


    /// <summary>
    /// Counts cases from the same base map as the combinations class, without creating providers.
    /// </summary>
    public class SystemPerformanceSensitivityCombinationsForCounting : SystemPerformanceSensitivityCombinationsBase
    {

        public SystemPerformanceSensitivityCombinationsForCounting(SystemPerformanceOperation operation)
                        : base(operation)
        {

        }

        /// <summary>
        /// Returns 1 when no variable is valid; otherwise it returns the positional count or the
        /// product count, depending on the operation's mode.
        /// </summary>
        public long CalculateNumberOfCases()
        {
            var noValidVariables = !_validSensitivitiesMap.Any();
            if (noValidVariables)
                return 1L; // if there is any case we do at least one run. The zero case.

            if (!_operation.IsPermutedSensitivity)
                return CalculateSomeCases();

            return CalculateAllPossibleCombinations();
        }

        /// <summary>
        /// Multiplies the non-NaN counts of all variables. Example: 3 and 2 valid values give 6,
        /// and any variable with none gives 0.
        /// </summary>
        private long CalculateAllPossibleCombinations()
        {
            long result = 1;
            foreach (var item in _validSensitivitiesMap)
            {
                var count = item.Value.ValuesList.Count(v => !DataHelper.IsNaN(v.Value));
                result *= count;
            }
            return result;
        }

        /// <summary>
        /// Counts the positions below the longest list length where at least one variable has a
        /// non-NaN value, which is one per provider the non-permuted build adds. The first valid
        /// value found ends the inner scan.
        /// </summary>
        private long CalculateSomeCases()
        {
            var biggerVariableValues = _validSensitivitiesMap.Values.Max(v => v.ValuesList.Count);
            long result = 0;
            for (int indexValue = 0; indexValue < biggerVariableValues; indexValue++)
            {
                bool hasValidValue = false;
                foreach (var item in _validSensitivitiesMap)
                {
                    var baseSensVar = item.Value;

                    if (indexValue < baseSensVar.ValuesList.Count)
                    {
                        var doubleValue = baseSensVar.ValuesList[indexValue];
                        if (!DataHelper.IsNaN(doubleValue.Value))
                        {
                            hasValidValue = true;
                            break;
                        }
                    }
                }
                if (hasValidValue)
                    result++;
            }

            return result;
        }
    }
}
