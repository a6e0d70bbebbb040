/*
 * Turns the scalar results stored for a test into display rows for calibration reports. Each build
 * method fetches the test's WellCalibrationScalarResults from the result manager.
 * BuildMatchingQualityData walks the fixed, labelled result constant names, while
 * BuildTuningParameterData walks only the parameter keys present in the results. Both read values
 * by result type through GetScalarValue, which turns missing items and NaN into null. Rows whose
 * HasData is false are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    public class WellCalibrationResultsBuilder
    {
        private readonly IWellCalibrationResultManager _resultManager;

        public WellCalibrationResultsBuilder(IWellCalibrationResultManager resultManager)
        {
            _resultManager = resultManager;
        }

        /// <summary>
        /// This is an iterator, so nothing runs, not even the result manager lookup, until the
        /// caller enumerates, and each new enumeration reads the results again.
        /// </summary>
        public IEnumerable<WellCalibrationMatchingQualityData> BuildMatchingQualityData(string testName)
        {
            var scalarResults = _resultManager[testName];
            // A null result set ends the sequence with no rows.
            if (scalarResults == null){
                yield break;
            }
            foreach (var resultsConstantsName in WellCalibrationResultConstants.ResultConstantNames){
                string displayName;
                // Constants with no label in ResultsConstantsLabelsMap produce no row, and rows
                // come out in the order of ResultConstantNames.
                if (WellCalibrationResultConstants.ResultsConstantsLabelsMap.TryGetValue(resultsConstantsName, out displayName)){
                    var measured = GetScalarValue(scalarResults, resultsConstantsName, WellCalibrationResultConstants.Measured);
                    var calibrated = GetScalarValue(scalarResults, resultsConstantsName, WellCalibrationResultConstants.Calibrated);
                    var calibratedDiff = GetScalarValue(scalarResults, resultsConstantsName, WellCalibrationResultConstants.CalibratedDiff);
                    var normalized = GetScalarValue(scalarResults, resultsConstantsName, WellCalibrationResultConstants.Normalized);

                    double? normalizedDiff = null;
                    // The normalized diff is computed here as normalized minus measured:
                    // normalized 105 and measured 100 give 5. It stays null if either side is
                    // missing, whereas CalibratedDiff and OriginalModelDiff are read as stored.
                    if (normalized != null && measured != null){
                        normalizedDiff = normalized.Value - measured.Value;
                    }

                    var matchingQualityData = new WellCalibrationMatchingQualityData
                    {
                        Name = displayName,
                        Measurement = GetParameterName(resultsConstantsName),
                        Measured = measured,
                        OriginalModel = GetScalarValue(scalarResults, resultsConstantsName, WellCalibrationResultConstants.Model),
                        OriginalModelDiff = GetScalarValue(scalarResults, resultsConstantsName, WellCalibrationResultConstants.ModelDiff),
                        Calibrated = calibrated,
                        CalibratedDiff = calibratedDiff,
                        Normalized = normalized,
                        NormalizedDiff = normalizedDiff,
                    };

                    // HasData ignores normalized values, so a constant that has only normalized
                    // data is dropped.
                    if (!matchingQualityData.HasData)
                    {
                        continue;
                    }

                    yield return matchingQualityData;
                }
            }
        }

        public IEnumerable<WellCalibrationTuningParameterData> BuildTuningParameterData(string testName)
        {
            var scalarResults = _resultManager[testName];
            if (scalarResults == null) {
                yield break;
            }

            //only output what actually in the results
            var resultItems = scalarResults.GetAvailableParameterKeys().ToList();
            // Keys come from GetAvailableParameterKeys, so rows follow that order and only
            // calibration-parameter entries appear.
            foreach (var resultKey in resultItems)
            {
                string displayName;
                // A key with no label shows the raw key as its name.
                displayName = WellCalibrationResultConstants.ResultsConstantsLabelsMap.TryGetValue(resultKey, out displayName) ? displayName : resultKey;

                // Despite its name, originalValue holds the Optimized result type, and
                // originalInitalValue holds the Original type.
                var originalValue = GetScalarValue(scalarResults, resultKey, WellCalibrationResultConstants.Optimized);
                var originalValueDiff = GetScalarValue(scalarResults, resultKey, WellCalibrationResultConstants.OptimizedDiff);
                var normalized = GetScalarValue(scalarResults, resultKey, WellCalibrationResultConstants.Normalized);
                var normalizedDiff = GetScalarValue(scalarResults, resultKey, WellCalibrationResultConstants.NormalizedDiff);
                var originalInitalValue = GetScalarValue(scalarResults, resultKey, WellCalibrationResultConstants.Original);

                // The normalized column falls back to the optimized value when there is no
                // normalized result.
                var value = normalized ?? originalValue;
                var measurementName = GetMeasurement(scalarResults, resultKey);
                
                // A stored normalized diff that is missing or treated as zero by
                // DataHelper.AlmostEqualAbsolute is recomputed as initial minus value when both
                // exist. For example, initial 0.8 and value 0.75 give 0.05. This subtraction runs
                // the opposite way to the measured-based diff in BuildMatchingQualityData.
                if ((normalizedDiff == null || DataHelper.AlmostEqualAbsolute((double) normalizedDiff, 0))
                    && originalInitalValue != null && value != null)
                {
                    normalizedDiff = originalInitalValue.Value - value;
                }

                var data = new WellCalibrationTuningParameterData
                {
                    Name = displayName,
                    Measurement = measurementName,
                    Initial = originalInitalValue,
                    Optimized = originalValue,
                    OptimizedDiff = originalValueDiff,
                    Normalized = value,
                    NormalizedDiff = normalizedDiff,
                };

                // A key with only normalized values or diffs is dropped, because HasData needs an
                // initial or optimized value.
                if (!data.HasData)
                {
                    continue;
                }
                yield return data;
            }
        }

        public IEnumerable<string> GetTestNames()
        {
            return _resultManager.TestNames;
        }

        public string GetDisplayName(string testName)
        {
            // The test name must match an entry of UnConvergedTestNames exactly, and that list is
            // queried again on each call.
            bool unConvergedCase = _resultManager.UnConvergedTestNames().Any(n => n.Equals(testName));
            if (!unConvergedCase)
            {
                return testName;
            }

            // Only unconverged tests get the localized suffix appended, and every other name comes
            // back unchanged.
            string displayName = testName + CoreStrings.SystemPerformance_Unconverge_Case_suffix;
            return displayName;
        }

        /// <summary>
        /// Returns null when there are no results, when no item has both this key and this type, or
        /// when its double is NaN. This lets callers treat all three cases the same way.
        /// </summary>
        private static double? GetScalarValue(WellCalibrationScalarResults results, string resultKey, string resultsType){
            if (results == null)
                return null;
            var resultItem = results[resultKey, resultsType];
            if (resultItem == null) return null;

            var value = resultItem.DoubleValue;
            if (Double.IsNaN(value))
                return null;

            return value;
        }

        /// <summary>
        /// Takes the measurement from the first of the Original, Optimized and Normalized items
        /// that has a non-empty one, or NoArgumentString when none does. Callers have already
        /// checked results for null.
        /// </summary>
        private static string GetMeasurement(WellCalibrationScalarResults results, string resultKey)
        {
            var resultTypes = new[]
            {
                WellCalibrationResultConstants.Original, 
                WellCalibrationResultConstants.Optimized, 
                WellCalibrationResultConstants.Normalized, 
            };

            foreach (var type in resultTypes)
            {
                var item = results[resultKey, type];
                if (item != null && !string.IsNullOrEmpty(item.Measurement))
                {
                    return item.Measurement;
                }
            }

            return Resources.NoArgumentString;
        }
        
        private static string GetParameterName(string resultKey)
        {
            // This is a reverse lookup: it finds a parameter whose mapped result key equals
            // resultKey and has a label in MeasurementsMap. The first such entry in enumeration
            // order wins.
            foreach (var resultsToParameterName in WellCalibrationResultConstants.ParameterResulMap)
            {
                string display;
                if (resultsToParameterName.Value == resultKey && 
                    WellCalibrationResultConstants.MeasurementsMap.TryGetValue(resultsToParameterName.Key, out display))
                {
                    return display;
                }
            }
            // NoArgumentString is returned when no parameter maps to this key or none of the
            // matching ones has a label.
            return Resources.NoArgumentString;
        }
    }
}
