namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;
    using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
    using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile.EspCurves;
    using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
    using Velroren.Production.Engineering.WebApi.Encoding;
    using Velroren.Production.Engineering.WebApi.Stingray.Variables;
    using Result = Velroren.Production.Engineering.Model.StandardDomain.Result;

    /// <summary>
    /// Populates the simulation results with esp curves result
    /// </summary>
    public class PopulateEspCurvesResults
    {
        private readonly TaskExecution _taskExecution;
        private readonly IEnumerable<CaseNameAndNumber> _caseData;
        private readonly Func<string, Dictionary<string, object>> _getCaseFunc;

        private readonly Dictionary<ESP, PlotParser> _plotParserMap = new Dictionary<ESP, PlotParser>();

        /// <summary>
        /// Attaches UrlHelper property.
        /// </summary>
        public IUrlHelper UrlHelper { get; set; }

        /// <summary>
        /// Attaches IStatus property.
        /// </summary>
        public IStatus Status { get; set; }

        /// <summary>
        /// Attaches IDomainObjectMetadataProvider property.
        /// </summary>
        public IDomainObjectMetadataProvider Provider { get; set; }

        /// <summary>
        /// gets the simulaion results
        /// </summary>
        public List<SimulationResult> SimulationResults { get; } = new List<SimulationResult>();

        /// <summary>
        /// for Esp the base stages
        /// </summary>
        public Dictionary<ESP, int> BaseStages { get; } = new Dictionary<ESP, int>();

        /// <summary>
        /// for the Esp the flowrate
        /// </summary>
        public Dictionary<ESP, List<DataItem>> Flowrate { get; set; } = new Dictionary<ESP, List<DataItem>>();

        /// <summary>
        /// for the Esp the head
        /// </summary>
        public Dictionary<ESP, List<DataItem>> Head { get; set; } = new Dictionary<ESP, List<DataItem>>();

        /// <summary>
        /// for the Esp the speed
        /// </summary>
        public Dictionary<ESP, double> Speed { get; set; } = new Dictionary<ESP, double>();

        /// <summary>
        /// for the Esp the frequency
        /// </summary>
        public Dictionary<ESP, double> Frequency { get; } = new Dictionary<ESP, double>();

        /// <summary>
        /// for the Esp the min flow
        /// </summary>
        public Dictionary<ESP, double> MinFlow { get; } = new Dictionary<ESP, double>();

        /// <summary>
        /// for the Esp the max flow
        /// </summary>
        public Dictionary<ESP, double> MaxFlow { get; } = new Dictionary<ESP, double>();

        /// <summary>
        /// for the Esp the model
        /// </summary>
        public Dictionary<ESP, string> Model { get; } = new Dictionary<ESP, string>();

        /// <summary>
        /// for the Esp the manufacturer
        /// </summary>
        public Dictionary<ESP, string> Manufacturer { get; } = new Dictionary<ESP, string>();

        /// <summary>
        /// gets the variable info for the speed curve flowrate
        /// </summary>
        private VariableInfo VarInfoSpeedFlowrate { get; }

        /// <summary>
        /// gets the variable info for the speed curve head
        /// </summary>
        private VariableInfo VarInfoSpeedHead { get; }

        /// <summary>
        /// gets the variable info for the speed curve flowrate min
        /// </summary>
        private VariableInfo VarInfoSpeedFlowrateMin { get; }

        /// <summary>
        /// gets the variable info for the speed curve head min
        /// </summary>
        private VariableInfo VarInfoSpeedHeadMin { get; }

        /// <summary>
        /// gets the variable info for the speed curve flowrate mid
        /// </summary>
        private VariableInfo VarInfoSpeedFlowrateMid { get; }

        /// <summary>
        /// gets the variable info for the speed curve head mid
        /// </summary>
        private VariableInfo VarInfoSpeedHeadMid { get; }

        /// <summary>
        /// gets the variable info for the speed curve flowrate max
        /// </summary>
        private VariableInfo VarInfoSpeedFlowrateMax { get; }

        /// <summary>
        /// gets the variable info for the speed curve head max
        /// </summary>
        private VariableInfo VarInfoSpeedHeadMax { get; }

        /// <summary>
        /// gets and sets the variable info for the performance curve flowrate 
        /// </summary>
        private VariableInfo VarInfoPerformanceFlowrate { get; set; }

        /// <summary>
        /// gets and sets the variable info for the performance curve head
        /// </summary>
        private VariableInfo VarInfoPerformanceHead { get; set; }

        /// <summary>
        /// gets and sets the variable info for the performance curve power
        /// </summary>
        private VariableInfo VarInfoPerformancePower { get; set; }

        /// <summary>
        /// gets and sets the variable info for the performance curve efficiency
        /// </summary>
        private VariableInfo VarInfoPerformanceEfficiency { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PopulateEspCurvesResults"/> class.
        /// </summary>
        /// <param name="task">
        /// The task Execution
        /// </param>
        /// <param name="caseData">
        /// The case data
        /// </param>
        /// <param name="getCase">
        /// The function to retrieve case details
        /// </param>
        public PopulateEspCurvesResults(TaskExecution task, IEnumerable<CaseNameAndNumber> caseData, Func<string, Dictionary<string, object>> getCase)
        {
            _taskExecution = task;
            _caseData = caseData;
            _getCaseFunc = getCase;

            // defining the variable infos for the esp characteristics curves.  
            VarInfoSpeedFlowrate = EspCurveVariablesMapping.SpeedCurveFlowrateVariable;
            VarInfoSpeedHead = EspCurveVariablesMapping.SpeedCurveHeadVariable;
            VarInfoSpeedFlowrateMin = EspCurveVariablesMapping.SpeedCurveFlowrateMinVariable;
            VarInfoSpeedHeadMin = EspCurveVariablesMapping.SpeedCurveHeadVariableMin;
            VarInfoSpeedFlowrateMid = EspCurveVariablesMapping.SpeedCurveFlowrateMidVariable;
            VarInfoSpeedHeadMid = EspCurveVariablesMapping.SpeedCurveHeadVariableMid;
            VarInfoSpeedFlowrateMax = EspCurveVariablesMapping.SpeedCurveFlowrateMaxVariable;
            VarInfoSpeedHeadMax = EspCurveVariablesMapping.SpeedCurveHeadVariableMax;
            VarInfoPerformanceFlowrate = EspCurveVariablesMapping.PerformanceCurveFlowrateVariable;
            VarInfoPerformanceHead = EspCurveVariablesMapping.PerformanceCurveHeadVariable;
            VarInfoPerformancePower = EspCurveVariablesMapping.PerformanceCurvePowerVariable;
            VarInfoPerformanceEfficiency = EspCurveVariablesMapping.PerformanceCurveEfficiencyVariable;
        }

        /// <summary>
        /// Populates the simulation results with esp curves results
        /// </summary>
        /// <param name="operation">
        /// The operation to which the case belongs
        /// </param>
        public void Populate(ISingleBranchOperation operation)
        {
            // Resolved on every call, so a service registered after construction is still picked
            // up; the result service must be registered before Populate runs.
            var resultSvc = ServiceDirectory.GetService<IResultService>();
            var esps = GetEspPumps(operation).ToList();

            // With no pumps, SimulationResults is left exactly as it was and the result service is
            // never queried.
            if (!esps.Any())
            {
                return;
            }

            var results = resultSvc.GetResults(_taskExecution).ToList();
            var espTableName = DatabaseTableNameProvider.GetDatabaseName(typeof(ESP).FullName);
            // Narrows the results to those whose first involved entity id contains the pump table
            // name. Results with no involved entities are dropped before First() is called.
            var espResults = results.Where(res => res.InvolvedEntities.Any() && res.InvolvedEntities.First().EntityId.Contains(espTableName));

            // Get the speed, head, flowrate, min and max flow rate, model, manufacturer and number of stages for each esp pump.
            foreach (var esp in esps)
            {
                // A pump with missing results only signals an error here; the loop goes on with
                // the other pumps, and the gap is caught later by HasPumpInputValues.
                GetPumpInputVars(esp, espResults);
            }

            // Only simulation output file results carry the pump plot files; items from every such
            // result are flattened into one list.
            var allResultItem = results.Where(r => r.ResultType == "SimulationOutputFileResultType").SelectMany(r => r.ResultItems).ToList();
            var binaryDataItems = allResultItem.Where(r => r.Name.Equals("ESPFile")).OfType<BinaryDataItem>().ToList();
            foreach (var item in binaryDataItems)
            {
                var stream = item.BulkData;
                var p1 = new PlotParser();
                // Each file is parsed before its pump is resolved, so a file that is later skipped
                // has still been parsed.
                p1.Parse(stream);

                // The owning pump name is the text after the last comma of ItemType, e.g.
                // "Plot,Pump1" gives "Pump1". An ItemType with no comma, or one that ends in a
                // comma, gives an empty name, and the file is skipped.
                var espName = GetEspNameFromFileResult(item);
                if (string.IsNullOrEmpty(espName))
                {
                    continue;
                }

                // Names must match exactly, case included. If two pumps share a name, the first
                // one wins.
                var esp = esps.FirstOrDefault(p => p.Name.Equals(espName));
                // HasPumpInputValues is the guard for the dictionary lookups below. BaseStages is
                // only filled after Speed, Frequency, Flowrate and Head, so passing it also means
                // those four entries exist.
                if (esp == null || !HasPumpInputValues(esp))
                {
                    continue;
                }

                var encoder = new BasicEncoder();
                var maybeEntity = encoder.Encode(esp, UrlHelper, Status, Provider);
                if (maybeEntity.IsNone)
                {
                    // The throw ends the whole Populate call. Results already added for earlier
                    // files stay in SimulationResults.
                    throw new ArgumentNullException("Encoded equipment cannot be null");
                }

                var dictionaryObj = maybeEntity.Value;
                // Min and max flow from the pump inputs bound the speed curves built from the
                // parsed plot.
                var speedCurve = EspCurvesHelper.EspSpeedCurves(p1, Frequency[esp], MinFlow[esp], MaxFlow[esp], null);
                var performanceCurve = EspCurvesHelper.EspPerformanceCurves(p1, Frequency[esp]);

                // This can be null when the file description has no case number or the number
                // matches no known case.
                var caseEntity = GetCaseEntityFromResult(item);

                // Add esp results 
                AddPumpResults(esp, dictionaryObj, caseEntity);

                // Add flowing liquid volume flow rate and esp Head results
                AddFlowrateAndHeadScalars(esp, dictionaryObj, caseEntity);

                // Add esp characteristics curves results
                // Speed curve results for non esp generated case  
                // Speed min result for esp generated case 
                // Speed mid result for esp generated case 
                // Speed max result for esp generated case

                // Speed curve results for non esp generated case
                foreach (var speedcurve in speedCurve.SpeedCurves)
                {
                    var spdFlowratevariable = GetSpeedCurveVariableInfo(speedcurve.Label, VarInfoSpeedFlowrate);
                    var spdHeadVariable = GetSpeedCurveVariableInfo(speedcurve.Label, VarInfoSpeedHead);
                    var spdFlowRateSimResult = new SimulationResult(speedcurve.XValues.Cast<object>(), true, dictionaryObj, caseEntity, spdFlowratevariable);
                    var spdHeadSimResult = new SimulationResult(speedcurve.YValues.Cast<object>(), true, dictionaryObj, caseEntity, spdHeadVariable);
                    SimulationResults.Add(spdFlowRateSimResult);
                    SimulationResults.Add(spdHeadSimResult);
                }

                // Speed curve results min for esp generated case
                var spdMinFlowratevariable = GetSpeedCurveVariableInfo("Efficiency", VarInfoSpeedFlowrateMin);
                var spdMinHeadVariable = GetSpeedCurveVariableInfo("Efficiency", VarInfoSpeedHeadMin);
                var minSpdFlowRateSimResult = new SimulationResult(speedCurve.MinSpeedFlowrate.Cast<object>(), true, dictionaryObj, caseEntity, spdMinFlowratevariable);
                var minSpdHeadSimResult = new SimulationResult(speedCurve.MinSpeedHead.Cast<object>(), true, dictionaryObj, caseEntity, spdMinHeadVariable);
                SimulationResults.Add(minSpdFlowRateSimResult);
                SimulationResults.Add(minSpdHeadSimResult);

                // Speed curve results mid for esp generated case
                spdMinFlowratevariable = GetSpeedCurveVariableInfo("Efficiency", VarInfoSpeedFlowrateMid);
                spdMinHeadVariable = GetSpeedCurveVariableInfo("Efficiency", VarInfoSpeedHeadMid);
                minSpdFlowRateSimResult = new SimulationResult(speedCurve.MidSpeedFlowrate.Cast<object>(), true, dictionaryObj, caseEntity, spdMinFlowratevariable);
                minSpdHeadSimResult = new SimulationResult(speedCurve.MidSpeedHead.Cast<object>(), true, dictionaryObj, caseEntity, spdMinHeadVariable);
                SimulationResults.Add(minSpdFlowRateSimResult);
                SimulationResults.Add(minSpdHeadSimResult);

                // Speed curve results max for esp generated case
                spdMinFlowratevariable = GetSpeedCurveVariableInfo("Efficiency", VarInfoSpeedFlowrateMax);
                spdMinHeadVariable = GetSpeedCurveVariableInfo("Efficiency", VarInfoSpeedHeadMax);
                minSpdFlowRateSimResult = new SimulationResult(speedCurve.MaxSpeedFlowrate.Cast<object>(), true, dictionaryObj, caseEntity, spdMinFlowratevariable);
                minSpdHeadSimResult = new SimulationResult(speedCurve.MaxSpeedHead.Cast<object>(), true, dictionaryObj, caseEntity, spdMinHeadVariable);
                SimulationResults.Add(minSpdFlowRateSimResult);
                SimulationResults.Add(minSpdHeadSimResult);

                // Performance curve results (updated curves)
                VarInfoPerformanceFlowrate = EspCurveVariablesMapping.PerformanceCurveFlowrateVariable;
                VarInfoPerformanceHead = EspCurveVariablesMapping.PerformanceCurveHeadVariable;
                VarInfoPerformancePower = EspCurveVariablesMapping.PerformanceCurvePowerVariable;
                VarInfoPerformanceEfficiency = EspCurveVariablesMapping.PerformanceCurveEfficiencyVariable;

                // All four performance series use the short name "Performance" and are written in
                // the order flowrate, head, efficiency, power.
                var perFlowRateVar = GetSpeedCurveVariableInfo("Performance", VarInfoPerformanceFlowrate);
                var perFlowRateResult = new SimulationResult(performanceCurve.FlowrateSeries.Values.Cast<object>(), true, dictionaryObj, caseEntity, perFlowRateVar);
                SimulationResults.Add(perFlowRateResult);
                var perHeadVar = GetSpeedCurveVariableInfo("Performance", VarInfoPerformanceHead);
                var perHeadResult = new SimulationResult(performanceCurve.HeadSeries.Values.Cast<object>(), true, dictionaryObj, caseEntity, perHeadVar);
                SimulationResults.Add(perHeadResult);
                var perEfficiencyVar = GetSpeedCurveVariableInfo("Performance", VarInfoPerformanceEfficiency);
                var perEfficiencyResult = new SimulationResult(performanceCurve.EfficiencySeries.Values.Cast<object>(), true, dictionaryObj, caseEntity, perEfficiencyVar);
                SimulationResults.Add(perEfficiencyResult);
                var perPowerVar = GetSpeedCurveVariableInfo("Performance", VarInfoPerformancePower);
                var perPowerResult = new SimulationResult(performanceCurve.PowerSeries.Values.Cast<object>(), true, dictionaryObj, caseEntity, perPowerVar);
                SimulationResults.Add(perPowerResult);

                // Keyed by pump, so a later file for the same pump replaces the parser stored for
                // an earlier one.
                _plotParserMap[esp] = p1;
            }
        }

        /// <summary>
        /// Adds esp pump results to the simulation result 
        /// </summary>
        /// <param name="espPump">
        /// The esp pump for which the simulation result needs to be added.
        /// </param>
        /// <param name="involvedEntity">
        /// The dictionary object representation of the network involved
        /// </param>
        /// <param name="caeEntity">
        /// The dictionary object representation of the case
        /// </param>
        private void AddPumpResults(ESP espPump, Dictionary<string, object> involvedEntity, Dictionary<string, object> caeEntity)
        {
            // Frequency
            var espResult = new SimulationResult(new object[] { Frequency[espPump] }, true, involvedEntity, caeEntity, EspCurveVariablesMapping.EspFrequencyVariable);
            // Expects every pump dictionary to hold an entry for espPump. HasPumpInputValues has
            // already confirmed this before the call.
            SimulationResults.Add(espResult);

            // Speed
            espResult = new SimulationResult(new object[] { Speed[espPump] }, true, involvedEntity, caeEntity, EspCurveVariablesMapping.EspSpeedVariable);
            SimulationResults.Add(espResult);

            // Stages
            espResult = new SimulationResult(new object[] { BaseStages[espPump] }, true, involvedEntity, caeEntity, EspCurveVariablesMapping.EspBaseStagesVariable);
            SimulationResults.Add(espResult);

            // Min Flow
            espResult = new SimulationResult(new object[] { MinFlow[espPump] }, true, involvedEntity, caeEntity, EspCurveVariablesMapping.EspMinFlowrateVariable);
            SimulationResults.Add(espResult);

            // Max Flow
            espResult = new SimulationResult(new object[] { MaxFlow[espPump] }, true, involvedEntity, caeEntity, EspCurveVariablesMapping.EspMaxFlowrateVariable);
            SimulationResults.Add(espResult);

            // Manufacturer
            espResult = new SimulationResult(new object[] { Manufacturer[espPump] }, true, involvedEntity, caeEntity, EspCurveVariablesMapping.EspManufacturerVariable);
            SimulationResults.Add(espResult);

            // Model
            espResult = new SimulationResult(new object[] { Model[espPump] }, true, involvedEntity, caeEntity, EspCurveVariablesMapping.EspModelVariable);
            SimulationResults.Add(espResult);
        }

        /// <summary>
        /// Adds esp flowrate and head results to the simulation result 
        /// </summary>
        /// <param name="espPump">
        /// The esp pump for which the simulation result needs to be added.
        /// </param>
        /// <param name="involvedEntity">
        /// The dictionary object representation of the network involved
        /// </param>
        /// <param name="caseEntity">
        /// The dictionary object representation of the case
        /// </param>
        private void AddFlowrateAndHeadScalars(ESP espPump, Dictionary<string, object> involvedEntity, Dictionary<string, object> caseEntity)
        {
            // Add Flow rate output for esp pumps
            var flowrates = Flowrate[espPump].OfType<ScalarDataItem>();
            foreach (var flowrate in flowrates)
            {
                // The description of each scalar names its case. Only values whose case has the
                // same "@id" as this file's case are added, because the other values belong to
                // other case files.
                var dataCase = _getCaseFunc.Invoke(flowrate.Description);
                if (dataCase != null && caseEntity != null && dataCase["@id"].Equals(caseEntity["@id"]))
                {
                    // The case resolved from the description, not caseEntity, is attached to the
                    // record. The two refer to the same "@id".
                    var espResult = new SimulationResult(new object[] { flowrate.DoubleValue }, true, involvedEntity, dataCase, EspCurveVariablesMapping.EspFlowingLiquidVolumeFlowRateVariable);
                    SimulationResults.Add(espResult);
                }
            }

            // Add Head output for esp pumps
            var heads = Head[espPump].OfType<ScalarDataItem>();
            foreach (var head in heads)
            {
                var dataCase = _getCaseFunc.Invoke(head.Description);
                if (dataCase != null && caseEntity != null && dataCase["@id"].Equals(caseEntity["@id"]))
                {
                    var espResult = new SimulationResult(new object[] { head.DoubleValue }, true, involvedEntity, dataCase, EspCurveVariablesMapping.EspHeadVariable);
                    SimulationResults.Add(espResult);
                }
            }
        }

        /// <summary>
        /// Matches a node result to a pump by comparing the first involved entity id with the
        /// pump's durable instance id.
        /// </summary>
        private bool IsEspResult(Result res, ESP esp)
        {
            return res.ResultType == "NetworkSimulationNodeResult" &&
                   res.InvolvedEntities.Any() && res.InvolvedEntities.First().EntityId.Equals(esp.DurableId.Instance);
        }

        /// <summary>
        /// Uses the same matching rule as IsEspResult, applied to the input variable results.
        /// </summary>
        private bool IsEspInputResult(Result res, ESP esp)
        {
            return res.ResultType == "EspInputVariables" && res.InvolvedEntities.Any() && res.InvolvedEntities.First().EntityId.Equals(esp.DurableId.Instance);
        }

        private VariableInfo GetSpeedCurveVariableInfo(string shortName, VariableInfo info)
        {
            // Builds a fresh copy, so the short name set here never alters the shared mapping
            // instance. EngineName is always the fixed literal.
            var variableInfo = new VariableInfo
            {
                EngineName = "EngineName",
                DataType = info.DataType,
                Unit = info.Unit,
                Measurement = info.Measurement,
                Name = info.Name,
                ShortName = shortName,
                LongName = info.LongName,
                Id = info.Id
            };
            return variableInfo;
        }

        private string GetEspNameFromFileResult(DataItem item)
        {
            // Uses the last comma, so an ItemType with several commas yields only its final
            // segment.
            var index = item.ItemType.LastIndexOf(',');
            if (index < 0)
            {
                return string.Empty;
            }

            return item.ItemType.Substring(index + 1);
        }

        private Dictionary<string, object> GetCaseEntityFromResult(DataItem item)
        {
            // Requires index > 0, so an underscore in the first position is ignored. For example,
            // "Run_3" yields "3", which is compared with each case number's ToString().
            var index = item.Description.LastIndexOf("_", StringComparison.CurrentCultureIgnoreCase);
            if (index > 0)
            {
                var caseNr = item.Description.Substring(index + 1);
                var caseData = _caseData.FirstOrDefault(c => c.Number.ToString() == caseNr);
                if (caseData != null)
                {
                    return _getCaseFunc.Invoke(caseData.Name);
                }
            }

            // Null means no case could be resolved. Callers still create records with it.
            return null;
        }

        private IEnumerable<ESP> GetEspPumps(ISingleBranchOperation operation)
        {
            // Only a well head producer exposes pumps. Any other producer yields none.
            if (operation.Producer is WellHead wellHead)
            {
                return wellHead.AllEquipments<ESP>();
            }

            return Enumerable.Empty<ESP>();
        }

        private void GetPumpInputVars(ESP esp, IEnumerable<Result> allResults)
        {
            // If several node results match, the first is taken.
            var espResult = allResults.FirstOrDefault(res => IsEspResult(res, esp));
            if (espResult == null)
            {
                // Returning here leaves every dictionary without this pump, so its plot file is
                // skipped later.
                Status.SignalError("Could not find ESP results for " + esp.Name);
                return;
            }

            var results = espResult.ResultItems.OfType<ScalarDataItem>();
            var speedResult = results.FirstOrDefault(item => item.Name == "Speed");
            if (speedResult == null)
            {
                Status.SignalError("Cannot find the speed in the esp results:" + esp.Name);
                // Returning before Speed is set also skips the input variables, which keeps the
                // BaseStages check a sound proxy for completeness.
                return;
            }

            Speed[esp] = speedResult.DoubleValue;
            var unitModel = DataHelper.GetCurrentWorkspaceModel();

            // Frequency is derived from speed through the current workspace unit model, not read
            // from the results.
            Frequency[esp] = unitModel.ConvertToFrequency(Speed[esp]);

            var flowRates = results.Where(item => item.Name == "InletTotalFlowingRate").ToList();
            // The list is replaced on each call, so a pump read twice keeps only its latest
            // values, one entry per case.
            Flowrate[esp] = new List<DataItem>();
            foreach (var flowRate in flowRates)
            {
                Flowrate[esp].Add(flowRate);
            }

            var heads = results.Where(item => item.Name == "Head");
            Head[esp] = new List<DataItem>();
            foreach (var head in heads)
            {
                Head[esp].Add(head);
            }

            // This uses the full result list, not only the node results, because input variable
            // results are matched by their own result type.
            var espInputResult = allResults.FirstOrDefault(res => IsEspInputResult(res, esp));
            if (espInputResult == null)
            {
                // Without input variables, the pump keeps speed, flowrate and head but fails
                // HasPumpInputValues, so no curves are written for it.
                return;
            }

            var espInputResults = espInputResult.ResultItems.OfType<ScalarDataItem>();
            foreach (var espVar in espInputResults)
            {
                // Unknown names are ignored. A repeated name overwrites the earlier value.
                switch (espVar.Name)
                {
                    case "EspBaseStages":
                        BaseStages[esp] = espVar.IntegerValue;
                        break;
                    case "EspMinFlow":
                        MinFlow[esp] = espVar.DoubleValue;
                        break;
                    case "EspMaxFlow":
                        MaxFlow[esp] = espVar.DoubleValue;
                        break;
                    case "EspPumpManufacturer":
                        Manufacturer[esp] = espVar.StringValue;
                        break;
                    case "EspPumpModel":
                        Model[esp] = espVar.StringValue;
                        break;
                }
            }
        }

        /// <summary>
        /// The checks run in a fixed order, and only the first missing value is reported for each
        /// pump.
        /// </summary>
        private bool HasPumpInputValues(ESP esp)
        {
            if (!BaseStages.ContainsKey(esp))
            {
                Status.SignalError("Could not find base stages for esp : " + esp.Name + " in the results");
                return false;
            }

            if (!MinFlow.ContainsKey(esp))
            {
                Status.SignalError("Could not find min flow for esp : " + esp.Name + " in the results");
                return false;
            }

            if (!MaxFlow.ContainsKey(esp))
            {
                Status.SignalError("Could not find max flow for esp : " + esp.Name + " in the results");
                return false;
            }

            if (!Manufacturer.ContainsKey(esp))
            {
                Status.SignalError("Could not find manufacturer for esp : " + esp.Name + " in the results");
                return false;
            }

            if (!Model.ContainsKey(esp))
            {
                Status.SignalError("Could not find model for esp : " + esp.Name + " in the results");
                return false;
            }

            return true;
        }
    }
}
