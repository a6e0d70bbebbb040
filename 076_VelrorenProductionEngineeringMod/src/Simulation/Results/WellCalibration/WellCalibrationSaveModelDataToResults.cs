/*
 * Builds the scalar result items for one well calibration test and stores them as a single root
 * result through the result service. The constructor fills two lookup maps: result keys to
 * reference depths (wellhead, BHP gauge, ESP and PCP depths), and, when the branch start or end
 * differs from the wellhead, equipment keys to the branch terminator name. PopulateResults walks a
 * fixed key list and reads those maps to emit measured, model and calibrated values, their
 * differences and elevations. It then adds optimizer parameters, fluid, operation, correlation and
 * well/flowline items, drops nulls and writes the result. SaveNumberOfTestCases is a separate call
 * that writes its own result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration
{
    /// <summary>
    /// PopulateResults only reads the maps built by the constructor, so repeated calls see the same
    /// reference depths and equipment names.
    /// </summary>
    public class WellCalibrationSaveModelDataToResults
    {
        private readonly ICalibrationTestDataKeywordWriter _testData;
        private readonly IResultService _resultService;
        private readonly TaskExecution _taskExecution;
        private readonly IWellCalibrationResultValueProvider _valueProvider;
        /// <summary>
        /// Read once in the constructor; every scalar item and result created here is tagged with
        /// this name.
        /// </summary>
        private readonly string _testName;
        private string TestName { get { return _testName; } }
        public const string Liq = "LIQ";
        public const string Gas = "GAS";
        /// <summary>
        /// Dictionary key that groups the measured, model, calibrated and elevation items, apart
        /// from the optimizer parameter groups built in AddOptimizedResults.
        /// </summary>
        private const string OtherResults = "Other_Results";
        /// <summary>
        /// Result key to the depth at which model, calibrated and elevation values are looked up; a
        /// key that is missing or maps to NaN produces no such items.
        /// </summary>
        private readonly Dictionary<string, double> _refDepthMap = new Dictionary<string, double>();
        /// <summary>
        /// Equipment-based result key to equipment name; it is filled only when the branch start or
        /// end differs from the wellhead, otherwise equipment keys yield nothing.
        /// </summary>
        private readonly Dictionary<string, string> _refEquipMap = new Dictionary<string, string>();
        /// <summary>
        /// Keys in this list are resolved by equipment name through _refEquipMap instead of by
        /// depth, both for values and for elevations.
        /// </summary>
        private readonly List<string> _equipmentElevationResultNameList = new List<string>
        {
            "Choke_Elevation",
            WellCalibrationResultConstants.WhOrCasingEquipment,
            WellCalibrationResultConstants.BranchOrWellheadEquipment,
            WellCalibrationResultConstants.PerfOrFlowlineEquipment
        };

        public WellCalibrationSaveModelDataToResults(IResultService resultService, TaskExecution taskExecution, IWellCalibrationResultValueProvider valueProvider)
        {
            _resultService = resultService;
            _taskExecution = taskExecution;
            _valueProvider = valueProvider;
            // _testData must be assigned before GetValueAtCalibrationDepthForKey runs, since that
            // helper reads it.
            _testData = _valueProvider.TestData;
            _testName = _testData.GetResultTestName();
            // NaN when the test data holds no scalar item for the gauge depth key; the BHP and gas
            // injection keys then map to NaN and are skipped later.
            var bhpGaugeDepth = GetValueAtCalibrationDepthForKey(WellCalibrationResultConstants.BhpGaugeDepthScalarKey);

            // Oil and gas calibration values are compared against the model at the wellhead depth.
            _refDepthMap[WellCalibrationResultConstants.OilCalibrationDepthKey] = _testData.WellCalibrationOperation.WellHead.WellheadDepth;
            _refDepthMap[WellCalibrationResultConstants.GasCalibrationDepthKey] = _testData.WellCalibrationOperation.WellHead.WellheadDepth;
            _refDepthMap[WellCalibrationResultConstants.BhpCalibrationDepthKey] = bhpGaugeDepth;
            _refDepthMap[WellCalibrationResultConstants.GasInjectionCalibrationDepthKey] = bhpGaugeDepth;

            if (_testData.WellCalibrationOperation.IsBranchStartOrEndDifferentFromWellHead)
            {
                var banchKeys = GetStartEndBranchKey();

                // Start and end keys both point at the terminator, so their value and elevation
                // lookups use the same equipment.
                _refEquipMap[banchKeys.Item1] = _testData.WellCalibrationOperation.BranchTerminator.Name;
                _refEquipMap[banchKeys.Item2] = _testData.WellCalibrationOperation.BranchTerminator.Name;
            }

            // ESP and PCP keys differ from the keys above, so this adds entries without
            // overwriting any.
            ProcessEspPcpData();
        }

        /// <summary>
        /// Injection wells use Choke_Elevation and BranchOrWellheadEquipment; other wells use
        /// WhOrCasingEquipment and PerfOrFlowlineEquipment. All four keys are in
        /// _equipmentElevationResultNameList, so they always take the equipment-name path.
        /// </summary>
        private (string, string) GetStartEndBranchKey()
        {
            var startBrachKey = _testData.WellCalibrationOperation.WellHead.IsInjection
                ? "Choke_Elevation"
                : WellCalibrationResultConstants.WhOrCasingEquipment;
            var endBrachKey = _testData.WellCalibrationOperation.WellHead.IsInjection
                ? WellCalibrationResultConstants.BranchOrWellheadEquipment
                : WellCalibrationResultConstants.PerfOrFlowlineEquipment;

            return (startBrachKey, endBrachKey);
        }

        public IEnumerable<ScalarDataItem> PopulateResults(bool isUnConverged = false)
        {
            List<ScalarDataItem> scalarDataItemResults = new List<ScalarDataItem>();
            // An unconverged test stores only a non-convergence marker item, and nothing at all
            // for a normalized run.
            if (isUnConverged)
            {
                if (!_valueProvider.IsNormalizedRun)
                {
                    scalarDataItemResults.Add(AddUnconvergedInitializeScalarItem());
                    scalarDataItemResults = scalarDataItemResults.Where(r => r != null).ToList();
                    CreateResult(ResultType.RootResult, TestName, scalarDataItemResults);
                }
                // For a normalized unconverged run this is the empty list, and no result was
                // written.
                return scalarDataItemResults;
            }

            // The order of this list sets the order of the stored items; keys with no reference
            // depth or measured value simply add nothing.
            var listToCheck = new List<string>
            {
                WellCalibrationResultConstants.OilCalibrationDepthKey,
                WellCalibrationResultConstants.GasCalibrationDepthKey,
                WellCalibrationResultConstants.BhpCalibrationDepthKey,
                WellCalibrationResultConstants.GasInjectionCalibrationDepthKey,
                WellCalibrationResultConstants.EspPumpDepthKey,
                WellCalibrationResultConstants.EspSuctionDepthKey,
                WellCalibrationResultConstants.EspDischargeDepthKey,
                WellCalibrationResultConstants.EspIntakeDepthKey,
                WellCalibrationResultConstants.PcpPumpDepthKey,
                WellCalibrationResultConstants.PcpSuctionDepthKey,
                WellCalibrationResultConstants.PcpDischargeDepthKey,
                WellCalibrationResultConstants.PcpIntakeDepthKey
            };

            if (_testData.WellCalibrationOperation.IsBranchStartOrEndDifferentFromWellHead)
            {
                var banchKeys = GetStartEndBranchKey();

                listToCheck.Add(banchKeys.Item1);
                listToCheck.Add(banchKeys.Item2);
            }

            foreach (var key in listToCheck)
            {
                // AddResultScalarItem is a lazy iterator, so its lookups run here, when ToList
                // enumerates it.
                var results = AddResultScalarItem(key).Where(s => s != null).ToList();
                if (results.Any())
                {
                    scalarDataItemResults.AddRange(results);
                }
                // Elevation does not depend on a measured value, so a key absent from the test
                // data can still produce an elevation item.
                var elevations = AddElevationAtDepthForKey(key);
                if (elevations != null)
                {
                    scalarDataItemResults.Add(elevations);
                }
            }

            // Optimizer parameters are left out of normalized runs.
            var parameters = _valueProvider.IsNormalizedRun ? Enumerable.Empty<string>() : _valueProvider.AvailableParameterKeys;

            foreach (var key in parameters)
            {
                var parameterResults = AddOptimizedResults(key).ToList();
                if (parameterResults.Any())
                {
                    scalarDataItemResults.AddRange(parameterResults);
                }
            }

            if (!_valueProvider.IsNormalizedRun)
            {
                // The BHP injection rate value is stored under the gauge-depth parameter name; if
                // it is NaN the helper returns null, and the filter below removes it.
                var bhp = GetValueAtCalibrationDepthForKey(WellCalibrationResultConstants.BhpInjectionRateScalarKey);
                scalarDataItemResults.Add(AddResultScalarItem(bhp,
                    WellCalibrationResultConstants.ParameterOilBhpOrBhtOrWithGaugeDepth,
                    WellCalibrationResultConstants.ParameterOilBhpOrBhtOrWithGaugeDepth, OtherResults, Dimensions.Dimensionless));

            }

            scalarDataItemResults.Add(AddFluidTypeForOilOrGasResult());
            scalarDataItemResults.Add(AddOperationTypeResult());
            scalarDataItemResults.AddRange(PopulateFlowCorrlationResults());
            scalarDataItemResults.AddRange(GetWellsAndFlowLinesResults());

            // Drops every null returned by the helpers above before the items are written.
            scalarDataItemResults = scalarDataItemResults.Where(r => r != null).ToList();
            CreateResult(ResultType.RootResult, TestName, scalarDataItemResults);

            return scalarDataItemResults;
        }

        /// <summary>
        /// Returns null when the key has no equipment or depth entry, or when the elevation comes
        /// back NaN.
        /// </summary>
        private ScalarDataItem AddElevationAtDepthForKey(string scalarResultKey)
        {
            double scalarItemValue = double.NaN;
            // Equipment keys get the elevation of the named equipment, and all other keys get the
            // elevation at their reference depth.
            if (_equipmentElevationResultNameList.Contains(scalarResultKey))
            {
                string equipmentName;
                if (!_refEquipMap.TryGetValue(scalarResultKey, out equipmentName))
                {
                    return null;
                }
                scalarItemValue = _valueProvider.GetElevationForEquipmentName(equipmentName);
            }
            else
            {
                double referenceDepth;
                if (!_refDepthMap.TryGetValue(scalarResultKey, out referenceDepth) || DataHelper.IsNaN(referenceDepth))
                {
                    return null;
                }
                scalarItemValue = _valueProvider.GetElevationAtDepth(referenceDepth);
            }
            return DataHelper.IsNotNaN(scalarItemValue) ? AddResultScalarItem(scalarItemValue, WellCalibrationResultConstants.ParameterResulMap[scalarResultKey], WellCalibrationResultConstants.ElevationValue, OtherResults, Dimensions.Length) : null;
        }

        /// <summary>
        /// All four ESP keys share the pump's location depth, and likewise all four PCP keys; if
        /// either pump is missing, its keys stay unmapped and are skipped.
        /// </summary>
        private void ProcessEspPcpData()
        {
            ESP esp = _valueProvider.Operation.WellHead.SingleEsp;
            if (esp != null)
            {
                double depth = esp.Location.Depth;
                _refDepthMap[WellCalibrationResultConstants.EspPumpDepthKey] = depth;
                _refDepthMap[WellCalibrationResultConstants.EspSuctionDepthKey] = depth;
                _refDepthMap[WellCalibrationResultConstants.EspDischargeDepthKey] = depth;
                _refDepthMap[WellCalibrationResultConstants.EspIntakeDepthKey] = depth;
            }
            PCP pcp = _valueProvider.Operation.WellHead.SinglePcp;
            if (pcp != null)
            {
                double depth = pcp.Location.Depth;
                _refDepthMap[WellCalibrationResultConstants.PcpPumpDepthKey] = depth;
                _refDepthMap[WellCalibrationResultConstants.PcpSuctionDepthKey] = depth;
                _refDepthMap[WellCalibrationResultConstants.PcpDischargeDepthKey] = depth;
                _refDepthMap[WellCalibrationResultConstants.PcpIntakeDepthKey] = depth;
            }
        }
        /// <summary>
        /// Yields up to five items: measured (not for normalized tests), model and model
        /// difference, and calibrated and calibrated difference. It stops early when the measured
        /// value is NaN or the key has no reference. Differences are measured minus computed; for
        /// example, measured 2500 and model 2450 give 50.
        /// </summary>
        private IEnumerable<ScalarDataItem> AddResultScalarItem(string propertyKey)
        {
            double scalarItemValue = GetValueAtCalibrationDepthForKey(propertyKey);
            if (DataHelper.IsNaN(scalarItemValue))
            {
                yield break;
            }
            string measurement;
            // Keys without a measurement entry are reported as dimensionless.
            if (!WellCalibrationResultConstants.MeasurementsMap.TryGetValue(propertyKey, out measurement))
            {
                measurement = Dimensions.Dimensionless;
            }
            if (!_testData.IsNormalizedTest)
            {
                yield return AddResultScalarItem(scalarItemValue, WellCalibrationResultConstants.ParameterResulMap[propertyKey], WellCalibrationResultConstants.Measured, OtherResults, measurement);
            }
            double calculatedValue = double.NaN;
            string equipmentName = string.Empty;
            // equipmentName and referenceDepth are kept outside the branches so that the
            // calibrated lookup below uses the same reference as the model lookup.
            double referenceDepth = double.NaN;
            if (_equipmentElevationResultNameList.Contains(propertyKey))
            {
                // Breaking here also skips the calibrated items, not just the model ones.
                if (!_refEquipMap.TryGetValue(propertyKey, out equipmentName))
                {
                    yield break;
                }
                calculatedValue = _valueProvider.GetValueForEquipmentName(propertyKey, equipmentName);
            }
            else
            {
                if (!_refDepthMap.TryGetValue(propertyKey, out referenceDepth) || DataHelper.IsNaN(referenceDepth))
                {
                    yield break;
                }
                calculatedValue = _valueProvider.GetValueAtDepth(propertyKey, referenceDepth);
            }
            if (DataHelper.IsNotNaN(calculatedValue))
            {
                var modelResultName = WellCalibrationResultConstants.Model;
                var scalarValue = scalarItemValue - calculatedValue;
                var typeNameDiff = WellCalibrationResultConstants.ModelDiff;
                // In a normalized test the model value is labelled Normalized, and its difference
                // is forced to 0 rather than computed.
                if (_testData.IsNormalizedTest)
                {
                    modelResultName = WellCalibrationResultConstants.Normalized;
                    typeNameDiff = WellCalibrationResultConstants.NormalizedDiff;
                    scalarValue = 0;
                }
                yield return AddResultScalarItem(calculatedValue, WellCalibrationResultConstants.ParameterResulMap[propertyKey], modelResultName, OtherResults, measurement);
                yield return AddResultScalarItem(scalarValue, WellCalibrationResultConstants.ParameterResulMap[propertyKey], typeNameDiff, OtherResults, measurement);
            }
            // The calibrated value is looked up even when the model value was NaN, so calibrated
            // items can appear without model items.
            var calibrateValue = double.NaN;
            if (_equipmentElevationResultNameList.Contains(propertyKey))
            {
                calibrateValue = _valueProvider.GetCalibratedValueForEquipmentName(propertyKey, equipmentName);
            }
            else
            {
                calibrateValue = _valueProvider.GetCalibratedValueAtDepth(propertyKey, referenceDepth);
            }
            if (DataHelper.IsNotNaN(calibrateValue))
            {
                yield return AddResultScalarItem(calibrateValue, WellCalibrationResultConstants.ParameterResulMap[propertyKey], WellCalibrationResultConstants.Calibrated, OtherResults, measurement);
                yield return AddResultScalarItem(scalarItemValue - calibrateValue, WellCalibrationResultConstants.ParameterResulMap[propertyKey], WellCalibrationResultConstants.CalibratedDiff, OtherResults, measurement);
            }
        }

        /// <summary>
        /// Expects a two-element array of original and optimized values; anything else, or a NaN in
        /// either slot, yields nothing. Otherwise it yields three items, the third being original
        /// minus optimized; for example, 0.8 and 0.65 give 0.15.
        /// </summary>
        private IEnumerable<ScalarDataItem> AddOptimizedResults(string propertyKey)
        {
            var optimizedValues = _valueProvider.GetOptimizedParameterValue(propertyKey);
            if (optimizedValues == null || optimizedValues.Length != 2 || DataHelper.IsNaN(optimizedValues[0]) || DataHelper.IsNaN(optimizedValues[1]))
            {
                yield break;
            }

            // Item1 is the result name, Item2 the measurement, and Item3 fills the optimizer group
            // key format.
            var nameMeasurement = _valueProvider.WellCalibrationOptKeywordMap.GetParameterNameAndMeasurement(propertyKey);
            var dictionaryParameterKey = string.Format(WellCalibrationResultConstants.OptimizerParameter, Convensions.Parameter, nameMeasurement.Item3);
            yield return AddResultScalarItem(optimizedValues[0], nameMeasurement.Item1, WellCalibrationResultConstants.Original, dictionaryParameterKey, nameMeasurement.Item2);
            yield return AddResultScalarItem(optimizedValues[1], nameMeasurement.Item1, WellCalibrationResultConstants.Optimized, dictionaryParameterKey, nameMeasurement.Item2);
            yield return AddResultScalarItem(optimizedValues[0] - optimizedValues[1], nameMeasurement.Item1, WellCalibrationResultConstants.OptimizedDiff, dictionaryParameterKey, nameMeasurement.Item2);
        }

        /// <summary>
        /// Always yields exactly three items: vertical correlation, horizontal correlation, and the
        /// swap angle.
        /// </summary>
        private IEnumerable<ScalarDataItem> PopulateFlowCorrlationResults()
        {
            var corrs = new List<string> { _testData.WellCalibrationOperation.FlowCorrelation.VerticalFlowCorrelation.Correlation, _testData.WellCalibrationOperation.FlowCorrelation.HorizontalFlowCorrelation.Correlation };
            var sources = new List<string> { _testData.WellCalibrationOperation.FlowCorrelation.VerticalFlowCorrelation.CorrelationSource, _testData.WellCalibrationOperation.FlowCorrelation.HorizontalFlowCorrelation.CorrelationSource };
            var correlationSource = new List<string> { "VerticalFlowCorrelation", "HorizontalFlowCorrelation" };
            for (int i = 0; i < 2; i++)
            {
                var correlationName = correlationSource[i];
                // The correlation name is used both as result type and as value, with its source
                // as the dictionary key.
                yield return _resultService.CreateScalarDataItem(correlationName, corrs[i], TestName, sources[i], Dimensions.Dimensionless, corrs[i]);
            }
            yield return _resultService.CreateScalarDataItem(WellCalibrationResultConstants.SwapAngel, WellCalibrationResultConstants.SwapAngel, TestName, string.Empty, Dimensions.Angle, _testData.WellCalibrationOperation.FlowCorrelation.SwapAngle);
        }

        /// <summary>
        /// Joins the DurableIds of the wells and flowlines up to the branch terminator into one
        /// comma-separated string. For example, ids 11, 12 and 15 become "11,12,15". No item is
        /// produced when the list is empty.
        /// </summary>
        private IEnumerable<ScalarDataItem> GetWellsAndFlowLinesResults()
        {
            var well = _testData.WellCalibrationOperation.GetWellsAndFlowLinesTilBranchTerminator().ToList();
            if (!well.Any())
            {
                yield break;
            }
            var wellsFlowlines = well[0].DurableId.ToString();
            for (int i = 1; i < well.Count; i++)
            {
                wellsFlowlines += $",{well[i].DurableId}";
            }
            var item = _resultService.CreateScalarDataItem("WellsFlowLines", "WellsFlowLines", TestName, string.Empty, Dimensions.Dimensionless, wellsFlowlines);
            yield return item;
        }

        /// <summary>
        /// Returns null for NaN so that callers can filter out missing values instead of storing
        /// them.
        /// </summary>
        private ScalarDataItem AddResultScalarItem(double value, string resultName, string resultType,
            string dictionaryKey, string measurement = "Dimensionless")
        {
            if (!DataHelper.IsNotNaN(value))
            {
                return null;
            }
            var item = _resultService.CreateScalarDataItem(resultName, resultType, TestName, dictionaryKey, measurement, value);
            return item;
        }

        private void CreateResult(string typeName, string name, IEnumerable<ScalarDataItem> scalarDataItems)
        {
            // The type name is passed both as result type and as the second type argument, with
            // the wellhead as the only involved entity.
            _resultService.CreateResult(_taskExecution, typeName, ResultType.RootResult, typeName, name, new List<InvolvedEntity> { _resultService.CreateInvolvedEntity(Operation.WellHead) }, scalarDataItems, false, Operation.GetType());
        }
        /// <summary>
        /// Writes a separate result holding only the case count; it neither needs nor affects
        /// PopulateResults.
        /// </summary>
        public void SaveNumberOfTestCases(int numCases)
        {
            var item = _resultService.CreateScalarDataItem(ResultType.NumberOfTestCases, ResultType.NumberOfTestCases, TestName, ResultType.NumberOfTestCases, Dimensions.Dimensionless, numCases);

            _resultService.CreateResult(_taskExecution, ResultType.NumberOfTestCases, ResultType.RootResult, ResultType.NumberOfTestCases, ResultType.NumberOfTestCases, new List<InvolvedEntity> { _resultService.CreateInvolvedEntity(Operation.WellHead) }, new[] { item }, false, Operation.GetType());
        }

        /// <summary>
        /// Oil reports liquid density with the MassDensity dimension, and anything else reports gas
        /// density with Density. The value is not NaN-checked here.
        /// </summary>
        private ScalarDataItem AddFluidTypeForOilOrGasResult()
        {
            var isOil = Operation.FluidTypeIsOil;
            var liqGasKey = isOil
                ? WellCalibrationResultConstants.LiqDensityKey
                : WellCalibrationResultConstants.GasDensityKey;
            var parameterName = isOil
                ? WellCalibrationResultConstants.ParameterLiqDensity
                : WellCalibrationResultConstants.ParameterGasDensity;
            var measurement = isOil ? Dimensions.MassDensity : Dimensions.Density;
            var scalarValue = GetValueAtCalibrationDepthForKey(liqGasKey);
            var item = _resultService.CreateScalarDataItem(WellCalibrationResultConstants.BoPhase, parameterName, TestName, WellCalibrationResultConstants.BoPhase, measurement, scalarValue);
            return item;
        }

        private ScalarDataItem AddUnconvergedInitializeScalarItem()
        {
            // The item's value is the test name itself, marking which test failed to converge.
            var item = _resultService.CreateScalarDataItem(ResultType.NonConvergenceResult, ResultType.NonConvergenceResult, TestName, ResultType.NonConvergenceResult, Dimensions.Dimensionless, TestName);
            return item;
        }

        private ScalarDataItem AddOperationTypeResult()
        {
            // Stores the model's fluid type as text.
            var item = _resultService.CreateScalarDataItem(WellCalibrationResultConstants.OperationType, WellCalibrationResultConstants.OperationType, TestName, string.Empty, Dimensions.Dimensionless, _testData.WellCalibrationOperation.Model.FluidType.ToString());
            return item;
        }

        /// <summary>
        /// Returns NaN when the test data has no scalar item for the key; callers treat NaN as "no
        /// value".
        /// </summary>
        private double GetValueAtCalibrationDepthForKey(string key)
        {
            var scalarItem = _testData.GetCalibrationScalarItemFromPropertyKey(key);
            return scalarItem != null ? scalarItem.DoubleValue : double.NaN;
        }

        /// <summary>
        /// Shortcut used by CreateResult, SaveNumberOfTestCases and the ESP/PCP and fluid-type
        /// lookups.
        /// </summary>
        private WellCalibrationOperation Operation { get { return _testData.WellCalibrationOperation; } }
    }
}
