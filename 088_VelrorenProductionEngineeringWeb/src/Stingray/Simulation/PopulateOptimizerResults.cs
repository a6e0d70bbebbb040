/*
 * Turns the results of a finished well-optimizer task into a flat list of SimulationResult values,
 * each pairing one number or flag with an encoded entity and a VariableInfo. The constructor does
 * all the work: it indexes the supplied variables by name, reads every result of the task from the
 * IResultService, and adds field-wide totals before the per-well values. Each result variable is
 * matched to a VariableInfo through one of two fixed maps. Encoded entities are cached by item Id
 * so that each item is encoded only once.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
    public class PopulateOptimizerResults
    {
        private readonly TaskExecution _taskExecution;
        private readonly Dictionary<string, object> _invlolvedEntityMap;
        private readonly IRunOperation _runOperation;
        private readonly IStatus _status;
        private readonly Dictionary<string, VariableInfo> _variableInfoMap;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IUrlHelper _urlHelper;
        /// <summary>
        /// Keys are the names read from the totals result, and values are VariableInfo names looked
        /// up in _variableInfoMap. Each value must be among the constructor's variables, or
        /// AddTotalResults throws KeyNotFoundException. With eight entries, one totals result
        /// yields eight SimulationResults.
        /// </summary>
        private readonly Dictionary<string, string> _totalVarInfoToResourceStringMap =
            new Dictionary<string, string>
            {
                {CoreResourceStrings.WellOptimizerTotalGasRate, CoreResourceStrings.WellOptimizerTotalGasRate},
                {"Stock-tank oil flowrate", CoreResourceStrings.WellOptimizerTotalOilRate},
                {"Stock-tank water flowrate", CoreResourceStrings.WellOptimizerTotalWaterRate},
                {"WellOptimizerOilRateDiff", CoreResourceStrings.WellOptimizerPercentOilRate},
                {"WellOptimizerTotalGasRateDiff", CoreResourceStrings.WellOptimizerPercentGasRate},
                {"WellOptimizerWaterRateDiff", CoreResourceStrings.WellOptimizerPercentWaterRate},
                {"WellOptimizerTotalGasRateInjected", CoreResourceStrings.WellOptimizerTotalGasInjected},
                {"Pumping power", CoreResourceStrings.WellOptimizerTotalPowerUsed}
            };

        /// <summary>
        /// This map has the same shape but is used for per-item results. With 19 entries, each item
        /// that gets expanded adds 19 SimulationResults.
        /// </summary>
        private readonly Dictionary<string, string> _varInfoToResourceStringMap =
            new Dictionary<string, string>
            {
                {"Injection gas flowrate", CoreResourceStrings.WellOptimizerGasliftRate},
                {"Stock-tank gas flowrate", CoreResourceStrings.WellOptimizerTotalGasRateTooltip},
                {"BeanSize", CoreResourceStrings.WellOptimizerBeanSizeTooltip},
                {"Stock-tank oil flowrate", CoreResourceStrings.WellOptimizerOilRateTooltip},
                {"Stock-tank liquid flowrate", CoreResourceStrings.WellOptimizerLiquidRateTooltip},
                {"Stock-tank water flowrate", CoreResourceStrings.WellOptimizerWaterRateTooltip},
                {"Pressure", CoreResourceStrings.WellOptimizerTHPTooltip},
                {"Temperature", CoreResourceStrings.WellOptimizerWHTTooltip},
                {"Casing head pressure", CoreResourceStrings.WellOptimizerCHPTooltip},
                {"Erosional velocity ratio Max", CoreResourceStrings.WellOptimizerEVRMaxTooltip},
                {"Drawdown", CoreResourceStrings.WellOptimizerDrawdownTooltip},
                {"Bubble point margin", CoreResourceStrings.WellOptimizerBubblePointTooltip},
                {"Stock-tank H2S (Mole Fraction)", CoreResourceStrings.WellOptimizerH2SMaxTooltip},
                {"Stock-tank CO2 (Mole Fraction)", CoreResourceStrings.WellOptimizerCO2MaxTooltip},
                {"Stock-tank GOR", CoreResourceStrings.WellOptimizerGORMaxTooltip},
                {"Speed", CoreResourceStrings.WellOptimizerSpeedTooltip},
                {"Frequency", CoreResourceStrings.WellOptimizerFrequencyTooltip},
                {"Pumping power", CoreResourceStrings.WellOptimizerPowerTooltip},
                {"Efficiency", CoreResourceStrings.WellOptimizerEfficiencyTooltip}
            };

        private readonly List<SimulationResult> _simulationResults = new List<SimulationResult>();
        private readonly List<SimulationResult> _initialsimulationResults = new List<SimulationResult>();
        /// <summary>
        /// Filled by GetInvolvedEntity, so a well's shut-off row and its scalar rows share one
        /// encoded dictionary instance.
        /// </summary>
        private readonly Dictionary<int, Dictionary<string, object>> _optimizerInvolvedEntityItems = new Dictionary<int, Dictionary<string, object>>();

        public PopulateOptimizerResults(TaskExecution taskExecution, IEnumerable<VariableInfo> variables, Dictionary<string, object> invlolvedEntity, IRunOperation runOperation, IStatus status,
            IDomainObjectMetadataProvider provider, IUrlHelper urlHelper)
        {
            _provider = provider;
            _urlHelper = urlHelper;
            _taskExecution = taskExecution;
            _invlolvedEntityMap = invlolvedEntity;
            _runOperation = runOperation;
            _status = status;
            // Null variables and variables with no Name are dropped. Two variables with the same
            // Name make ToDictionary throw ArgumentException, so names must be unique.
            _variableInfoMap = variables.Where(o => ((o != null) && (o.Name != null))).ToDictionary(info => info.Name, info => info);
            // Because populating happens here, SimulationResults is already complete when
            // construction returns; results are not read again later.
            Populate("OptimizedResults");
        }

        public IEnumerable<SimulationResult> SimulationResults
        {
            get { return _simulationResults; }
        }

        public IEnumerable<SimulationResult> InitialSimulationResults
        {
            get { return _initialsimulationResults; }
        }


        private void Populate(string mode)
        {
            // Only the exact string "InitialResults" gives true. The constructor passes
            // "OptimizedResults", so totals are added and every row is marked as not initial.
            bool isInitialResult = (mode == "InitialResults");
            var resultService = ServiceDirectory.GetService<IResultService>();
            var allResults = resultService.GetResults(_taskExecution);
            // Running this before the loop places the total rows ahead of all per-item rows in
            // SimulationResults.
            if (!isInitialResult)
            {
                PopulateTotalResults(allResults, isInitialResult);
            }

            try
            {
                foreach (var result in allResults)
                {
                    // Totals are handled above and plot results are not turned into values. An
                    // empty result has no first item to compare with the mode.
                    if (result.ResultType == "WellOptimizerResultTotals" || result.ResultType == "WellOptimizerPlotResults" || !result.ResultItems.Any())
                    {
                        continue;
                    }
                    NamedItem item = null;
                    var firstEntity = result.InvolvedEntities.FirstOrDefault();
                    if (firstEntity != null)
                    {
                        // The entity is resolved against the operation's data source. When a
                        // result has no involved entities, item stays null.
                        item = firstEntity.Resolve<NamedItem>(_runOperation.Operation.DataSource);
                    }
                    var firstResultItem = result.ResultItems.First();
                    // Only the ItemType of the first result item decides whether the whole result
                    // belongs to the requested mode.
                    if (firstResultItem.ItemType != mode)
                    {
                        continue;
                    }
                    var wellItem = item as WellHead;
                    if (wellItem != null)
                    {
                        // Only WellHead items are checked for this flag. Other items, and wells
                        // without a scalar WellIsActive entry, go straight to scalar rows with no
                        // shut-off row.
                        var resultItem = result.ResultItems.FirstOrDefault(r => r.Name == "WellIsActive") as ScalarDataItem;
                        if (resultItem != null)
                        {
                            var isActive = resultItem.BooleanValue;
                            // For example, WellIsActive false adds one row with value true and
                            // then skips the well, so it gets no scalar rows. True adds a row with
                            // value false, followed by the 19 scalar rows.
                            AddWellIsShutOffResults(item, !isActive);
                            if (!isActive)
                            {
                                continue;
                            }
                        }
                    }

                    AddScalarResults(result, item, isInitialResult);
                }
            }
            catch (Exception e)
            {
                // The exception is written to the console and rethrown with its stack intact, so
                // the constructor fails rather than returning partial results.
                Console.WriteLine(e);
                throw;
            }
        }

        private void PopulateTotalResults(ICollection<Result> allResults, bool isInitialResult)
        {
            // Only the first totals result is used. Any further totals results are also skipped by
            // the loop in Populate.
            var totalResult = allResults.FirstOrDefault(r => r.ResultType == "WellOptimizerResultTotals");
            if (totalResult != null && totalResult.ResultItems.Any())
            {
                // The totals are attached to the run's operation, cast to ModelItem, rather than
                // to any single well.
                AddTotalResults(totalResult, _runOperation.Operation as ModelItem, isInitialResult);
            }
        }

        private void AddScalarResults(Result result, NamedItem item, bool isInitialResult)
        {
            var involvedEntity = GetInvolvedEntity(item);
            foreach (var results in _varInfoToResourceStringMap)
            {
                // Only Item1 of the returned tuple becomes the row's value.
                var val = result.GetDoubleValue(results.Key, item);
                // The lookup uses the resource string, not the result name. A variable missing
                // from the constructor's list throws KeyNotFoundException and stops the whole
                // population.
                var varInfo = _variableInfoMap[results.Value];
                var simResults = new SimulationResult(new object[] {val.Item1}, true, involvedEntity, null, varInfo)
                {
                    IsInitialResult = isInitialResult
                };
                _simulationResults.Add(simResults);
            }
        }

        private void AddWellIsShutOffResults(NamedItem item, bool isShutOff)
        {
            var involvedEntity = GetInvolvedEntity(item);
            var varInfo = _variableInfoMap[CoreResourceStrings.WellOptimizerWellIsShutOffTooltip]; 
            var simResults = new SimulationResult(new object[]{isShutOff}, true, involvedEntity, null, varInfo)
            {
                // This is false in every mode, unlike the scalar and total rows, which take the
                // caller's flag.
                IsInitialResult = false
            };
            _simulationResults.Add(simResults);
        }

        private void AddTotalResults(Result result, ModelItem item, bool isInitialResult)
        {
            var involvedEntity = GetInvolvedEntity(item);
            foreach (var results in _totalVarInfoToResourceStringMap)
            {
                // descriptionAndNameTheSame: true requests the field-wide value for the name rather than the value
                // of a single item.
                var val = result.GetDoubleValue(results.Key, item, descriptionAndNameTheSame: true);
                var varInfo = _variableInfoMap[results.Value];
                var simResults = new SimulationResult(new object[] {val.Item1}, true, involvedEntity, null, varInfo)
                {
                    IsInitialResult = isInitialResult
                };
                _simulationResults.Add(simResults);
            }
        }

        private Dictionary<string, object> GetInvolvedEntity(ModelItem item)
        {
            Dictionary<string, object> result;
            // A cache hit returns the same dictionary instance that was produced by the first
            // encoding of this Id.
            if (_optimizerInvolvedEntityItems.TryGetValue(item.Id, out result))
            {
                return result;
            }
            var encoder = new BasicEncoder();
            var evalResult = encoder.Encode(item, _urlHelper, _status, _provider);
            // When encoding yields nothing, the exception is thrown before anything is cached, so
            // a later call for the same Id tries encoding again.
            if (evalResult.IsNone)
            {
                throw new ArgumentNullException("Encoded equipment cannot be null");
            }
            result = evalResult.Value;
            // Storing by Id means a second item with the same Id reuses this encoding.
            _optimizerInvolvedEntityItems[item.Id] = result;
            return result;
        }

    }
}
