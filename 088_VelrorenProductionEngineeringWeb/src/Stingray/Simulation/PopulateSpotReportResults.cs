/*
 * Turns the spot report objects of a run's analysis result into a flat list of SimulationResult
 * entries. Populate walks the result profiles and asks a network or single-branch helper to fill
 * the shared auxiliary list. It hands each matching SpotReportObject to CreateResults, which adds
 * one result per engine code and, for composition reports, extra component and phase fraction
 * results. GetVariableInfoAndValue turns an engine code into variable metadata and a value.
 * Results pile up in SimulationResults across calls.
 */
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using static Velroren.Production.Engineering.Model.StandardDomain.ComponentLibraryFluidExtension;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
using Velroren.Production.Engineering.WebApiCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using VariableType = Velroren.Production.Engineering.WebApi.Stingray.Variables.VariableType;
using OutputVariable = Velroren.Production.Engineering.WebApi.Stingray.Variables.OutputVariable;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
    public class PopulateSpotReportResults
    {
        private readonly TaskExecution _taskExecution;
        private readonly Func<string, Dictionary<string, object>> _getCaseFunc;
        private readonly IUnitsMeasurements _unitsMeasurement;
        private readonly Func<IRunOperation, string, Dictionary<string, object>> _getInvolvedEntityFunc;
        /// <summary>
        /// Caller-owned list; CreateResults appends a message here when a spot report type has no
        /// engine codes instead of failing.
        /// </summary>
        private List<string> _populateMessages;

        /// <summary>
        /// Never cleared, so repeated Populate calls on one instance append to the same list.
        /// </summary>
        public List<SimulationResult> SimulationResults { get; } = new List<SimulationResult>();

        /// <summary>
        /// Scratch list reused for each profile: cleared at the top of every loop pass and filled
        /// through the helpers' callbacks.
        /// </summary>
        private readonly List<IAuxiliaryReportObject> _auxiliaryReportObjects = new List<IAuxiliaryReportObject>();

        public PopulateSpotReportResults(TaskExecution taskExecution, Func<string, Dictionary<string, object>> getCaseFunc, IUnitsMeasurements unitsMeasurement, Func<IRunOperation, string, Dictionary<string, object>> getInvolvedEntityFunc, List<string> populateMessages)
        {
            _taskExecution = taskExecution;
            _getCaseFunc = getCaseFunc;
            _unitsMeasurement = unitsMeasurement;
            _getInvolvedEntityFunc = getInvolvedEntityFunc;
            _populateMessages = populateMessages;
        }

        public void Populate(IRunOperation runOperation)
        {
            // The analysis result is disposed when this block ends, so all profile reads,
            // including those inside CreateResults, must happen inside it.
            using (var results = PopulateResults.GetAnalysisResult(runOperation, _taskExecution))
            {
                var resultProfileMap = results.ResultProfileMap.ToList();

                // Re-keys every profile, spot ones included, by ResultProfileKey, because the
                // network helper looks profiles up by that key type.
                var resultProfileMapSpot = new Dictionary<ResultProfileKey, ResultProfile>();
                foreach (var kvp in resultProfileMap)
                {
                    var rpk = new ResultProfileKey(kvp.Key, string.Empty);
                    resultProfileMapSpot[rpk] = kvp.Value;
                }

                //only process profiles that don't start with SPOT and in case of network pick only those profiles that have report objects
                var resultProfileMapFiltered = resultProfileMap.Where(kvp => !kvp.Key.ToLower().StartsWith("spot"));
                    
                if (runOperation.IsNetWorkSimulationOrSystemPerformance)
                {
                    resultProfileMapFiltered = resultProfileMapFiltered.Where(p => p.Value.HasReportObjects);
                }

                // One cache is handed to every helper call, so lookups made for one profile are
                // reused for later profiles in this Populate call.
                var pathBasedDataItemsCache = new Dictionary<string, Dictionary<string, string>>();

                // The single-branch helper gets the full unfiltered profile list, spot profiles
                // included, not just the filtered ones.
                var resultProfilesList = resultProfileMap.Select(p => p.Value).ToList();

                foreach (var rp in resultProfileMapFiltered)
                {
                    _auxiliaryReportObjects.Clear();

                    // Case and involved entity are resolved per profile name and attached to every
                    // result made for that profile.
                    var caseEntity = _getCaseFunc(rp.Key);
                    var involvedEntity = _getInvolvedEntityFunc(runOperation, rp.Key);

                    if (runOperation.IsNetWorkSimulationOrSystemPerformance)
                    {
                        PopulateNetworkSpotReport.AddSpotReportObjects(_taskExecution, resultProfileMapSpot, _auxiliaryReportObjects, pathBasedDataItemsCache, reportObject => _auxiliaryReportObjects.Add(reportObject), SpotReportResults);
                    }
                    else
                    {
                        PopulateSingleBranchSpotReport.AddSpotReportObjects(_taskExecution, resultProfilesList, _auxiliaryReportObjects, pathBasedDataItemsCache, false, reportObject => _auxiliaryReportObjects.Add(reportObject));
                    }

                    foreach (var spotReportObject in _auxiliaryReportObjects.OfType<SpotReportObject>())
                    {
                        // In network runs, objects whose Key differs from the current profile's
                        // name are skipped, so each object is reported only under its own profile.
                        // Single-branch runs keep every object.
                        if (runOperation.IsNetWorkSimulationOrSystemPerformance && spotReportObject.Key != rp.Key)
                            continue;
                        CreateResults(spotReportObject, involvedEntity, caseEntity, rp.Value);
                    }
                }
            }
        }

        private IEnumerable<Result> SpotReportResults
        {
            get
            {
                // Lazily built on first use. The stored value is a deferred LINQ query, so the
                // Comments filter runs again each time it is enumerated.
                if (_spotReportResults == null)
                {
                    var service = ServiceDirectory.GetService<IResultService>();

                    // Comments must match "BranchSpotReportNames" exactly. The comparison is
                    // case-sensitive, and null comments are excluded.
                    _spotReportResults = service.GetResults(_taskExecution).Where(r =>
                        r.Comments != null && r.Comments.Equals("BranchSpotReportNames"));
                }

                return _spotReportResults;
            }
        }
        private IEnumerable<Result> _spotReportResults;

        /// <summary>
        /// Emits one result per engine code registered for the object's spot report type, each
        /// holding a single value and named after the report object.
        /// </summary>
        private void CreateResults(SpotReportObject reportObject, Dictionary<string, object> involvedEntity, Dictionary<string, object> caseEntity, ResultProfile resultProfile)
        {
            // An unknown spot report type adds nothing but a message to _populateMessages.
            if (!SpotReportResultHelper.SpotReportVariableCodes.TryGetValue(reportObject.SpotReportType, out var enginesCodes))
            {
                _populateMessages.Add($"No spot report codes for spot report type:{reportObject.SpotReportType}");
                return;
            }

            foreach (var code in enginesCodes)
            {
                //Do not populate Phase Fraction for Single Point/Inlet spot report 
                if (PhaseFractionCode.PhaseFractionCodes.Contains(code) && reportObject.SpotReportType == SpotReportType.CompositionDetails)
                    continue;

                // A code missing from EngineCodeToVariableMap comes back as (null, null) and is
                // still passed on as a result.
                var (variableInfo, value) = GetVariableInfoAndValue(code, reportObject, resultProfile);

                var simulationResult = new SimulationResult(new List<object> { value }, true, involvedEntity, caseEntity, variableInfo, reportObject.Name);
                AddSimulationResult(simulationResult);
            }

            // Composition reports get phase fractions here from the flow calculations, which is
            // why the loop above skips those codes for them.
            if (reportObject.SpotReportType == SpotReportType.CompositionDetails)
            {
                PopulateComponentResults(reportObject, involvedEntity, caseEntity, resultProfile);
                PopulatePhaseFractions(reportObject, involvedEntity, caseEntity, resultProfile);
            }
        }

        private void AddSimulationResult(SimulationResult simulationResult)
        {
            SimulationResults.Add(simulationResult);
        }

        private void PopulateComponentResults(SpotReportObject reportObject, Dictionary<string, object> involvedEntity,
            Dictionary<string, object> caseEntity, ResultProfile resultProfile)
        {
            // Pressure and temperature are read through the same code mapping ("D" and "E") at the
            // object's profile index, then converted to double for the component calculation.
            var pressure = GetVariableInfoAndValue("D", reportObject, resultProfile).Item2;
            var temperature = GetVariableInfoAndValue("E", reportObject, resultProfile).Item2;
            var phase = new PhaseAvailability();
            var gfaComponents = GetComponentsFromGfa(reportObject.GfaMap,
                Convert.ToDouble(pressure), Convert.ToDouble(temperature), phase).ToList();

            // With no components, no component result is added at all.
            if (!gfaComponents.Any())
                return;

            // Every component becomes one string entry, so the single result carries a list of
            // values.
            var values = gfaComponents.Select(gfaComponent => gfaComponent.ToResultString()).ToList();

            var simulationResult = new SimulationResult(values, true, involvedEntity, caseEntity, VariablesApiFacade.GetSpotReportGfaComponentVariable(_unitsMeasurement), reportObject.Name);
            AddSimulationResult(simulationResult);
        }

        private void PopulatePhaseFractions(SpotReportObject reportObject, Dictionary<string, object> involvedEntity,
            Dictionary<string, object> caseEntity, ResultProfile resultProfile)
        {
            // Both calculations read the same profile at the object's index. Their code/value
            // pairs are joined mass first, then volume.
            var flowMassCalculation = new SpotReportFlowMassCalculation(resultProfile, reportObject.ProfileIndex);
            var flowVolumeCalculation = new SpotReportFlowVolumeCalculation(resultProfile, reportObject.ProfileIndex);

            var flowFractions = flowMassCalculation.CodeAndValues.Concat(flowVolumeCalculation.CodeAndValues);

            foreach (var codeAndValues in flowFractions)
            {
                // Only the variable metadata is taken from the mapping. The value comes from the
                // flow calculation, not from the profile lookup.
                var variableInfo = GetVariableInfoAndValue(codeAndValues.Item1, reportObject, resultProfile).Item1;
                var simulationResult = new SimulationResult(new List<object> { codeAndValues.Item2 }, true,
                    involvedEntity, caseEntity, variableInfo, reportObject.Name);
                AddSimulationResult(simulationResult);
            }
        }

        private (VariableInfo, object) GetVariableInfoAndValue(string engineCode, SpotReportObject spotReportObject,
            ResultProfile resultProfile)
        {
            // Codes are normalized before lookup, so " m 24" and "m24" both resolve to "M24".
            engineCode = engineCode.Replace(" ", "").ToUpper();
            if (!SpotReportResultHelper.EngineCodeToVariableMap.TryGetValue(engineCode, out var spotReportEngineCode))
            {
                return (null, null);
            }

            var spotReportVariable = SpotReportResultHelper.EngineCodeToVariableMap[engineCode];
            // The value is read at the report object's ProfileIndex within the profile stored
            // under the mapped variable key.
            var value = resultProfile.GetValueAt(spotReportVariable.VariableKey, spotReportObject.ProfileIndex);

            object valObj;
            string dataType;

            // "F8" and "M24" hold numeric flow regime numbers that are cast to int and turned into
            // text, so their type is XSD string. Every other code keeps its raw value, typed as
            // XSD double.
            switch (engineCode)
            {
                case "F8":
                    var flowRegimeNumberGl = (int)value;
                    valObj = DataHelperExtension.ConvertFlowRegimeNumberGLToString(flowRegimeNumberGl);
                    dataType = "http://www.w3.org/2001/XMLSchema#string";
                    break;
                case "M24":
                    var flowRegimeNumberOw = (int)value;
                    valObj = DataHelperExtension.ConvertFlowRegimeNumberOWToString(flowRegimeNumberOw);
                    dataType = "http://www.w3.org/2001/XMLSchema#string";
                    break;
                default:
                    valObj = value;
                    dataType = "http://www.w3.org/2001/XMLSchema#double";
                    break;
            }

            var outputVariable = new OutputVariable(spotReportVariable, VariableType.SpotReport);
            var variableInfo = VariablesApiFacade.GetVariableInfoFromOutputVariable(_unitsMeasurement, outputVariable,
                VariablesApiFacade.GetSpotReportVariableId(outputVariable));

            // Set after creation so that it overrides whatever data type the facade assigned.
            variableInfo.DataType = dataType;

            return (variableInfo, valObj);
        }
    }
}
