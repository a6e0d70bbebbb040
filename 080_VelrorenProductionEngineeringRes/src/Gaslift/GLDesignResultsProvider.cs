/*
 * Reads the gas-lift design result of a task execution from the result service and flattens it
 * into one GLDesignResults object. GetGasliftDesignResult fetches the execution's results and
 * picks the first whose ResultType is "GasliftDesigResult". RetrieveResults looks up named scalar
 * items and the "Results Vectors" table in that result and copies each value it finds into the
 * results object. ContainsReportResults reads one flag from the same result. The instance method
 * runs that retrieval on a background task for the execution given at construction and hands the
 * output to a caller-supplied callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public class GLDesignResultsProvider : IGLDesignResultsProvider
    {
        /// <summary>
        /// Callback for the asynchronous retrieval; each call to the instance RetrieveResults
        /// replaces it, and the continuation reads this field only when it runs, so it invokes
        /// whichever callback was stored last.
        /// </summary>
        private Action<GLDesignResults> _resultsReadyAction;
        /// <summary>
        /// Execution whose results every asynchronous retrieval reads; it is fixed for the life of
        /// the provider.
        /// </summary>
        private readonly TaskExecution _taskExecution;

        /// <summary>
        /// Initializes a new instance of the <see cref="GLDesignResultsProvider"/> class.
        /// </summary>
        /// <param name="taskExecution"></param>
        public GLDesignResultsProvider(TaskExecution taskExecution)
        {
            // There is no null check here; a null execution makes GetGasliftDesignResult return
            // null, so RetrieveResults returns null and the callback later receives null.
            _taskExecution = taskExecution;
        }
        /// <summary>
        /// Retrieves the results.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <returns></returns>
        public static GLDesignResults RetrieveResults(TaskExecution taskExecution)
        {
            // NaN rather than zero, so a caller can tell a missing DeepestInjectionPoint item
            // apart from a real depth of 0.
            double deepestInjectionPoint = Double.NaN;
            // Null when the execution is null or the result service holds no result of the
            // gas-lift design type; either case ends the method with null.
            Result gldesignResult = GetGasliftDesignResult(taskExecution);
            if (gldesignResult == null)
            {
                return null;
            }
            // Items are matched by exact name and the first match wins on duplicates; the "as"
            // cast turns an item of another type into null, so it counts the same as an absent
            // item.
            var deepestInjectionPointItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "DeepestInjectionPoint") as ScalarDataItem;
            if (deepestInjectionPointItem != null)
            {
                deepestInjectionPoint = (double)deepestInjectionPointItem.Value;
            }
            // The remaining scalar items are all optional; each is copied below only when found,
            // so an absent one leaves that property of GLDesignResults at whatever value the
            // object already holds.
            var reservoirPressureItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "Reservoir pressure") as ScalarDataItem;
            var successItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "SuccessName") as ScalarDataItem;
            var kickoffPressureRequiredItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "KickoffPressureRequiresName") as ScalarDataItem;
            var valveUseClosePressureItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "ValveUseClosePressureName") as ScalarDataItem;
            var injectionGasPressureItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "Injection gas pressure") as ScalarDataItem;
            var injectionGasRateItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "Injection gas rate") as ScalarDataItem;
            var productionRateItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "Production rate") as ScalarDataItem;
            var designMethodItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "Design method") as ScalarDataItem;
            var operatingValveTypeItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "OperatingValveTypeName") as ScalarDataItem;
            var valveTypeItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "ValveTypeName") as ScalarDataItem;
            var isVpcItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "ValveSystemName") as ScalarDataItem;
            var hasReportResultsItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "GasliftDesignPdfReportName") as ScalarDataItem;
            var wellheadDepthItem = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "WellheadDepthName") as ScalarDataItem;
            // Unlike the scalars, the tabular "Results Vectors" item is required.
            var arr = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "Results Vectors") as TabularDataItem;

            // Returning null here throws away any scalars already found, so a caller gets either a
            // full object or nothing.
            if (arr == null)
            {
                return null;
            }

            // Copied once into a list; each of the many lookups below scans this list instead of
            // enumerating ValueArrays again.
            var valueArrays = arr.ValueArrays.ToList();

            // String equality with == is ordinal and case-sensitive, so each key must match,
            // character for character, the key exactly as written here; a mismatch behaves like a
            // missing array.
            var injectionPressure = valueArrays.FirstOrDefault(a => a.DictionaryKey == "InjectionPressure");
            var injectionPressureDepth = valueArrays.FirstOrDefault(a => a.DictionaryKey == "InjectionPressureDepth");
            var productionPressure = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Production Pressure Name");
            var tubingPressureDepth = valueArrays.FirstOrDefault(a => a.DictionaryKey == "TubingPressureDepth");
            var kickoffPressure = valueArrays.FirstOrDefault(a => a.DictionaryKey == "KickoffPressure");
            var kickoffPressureDepth = valueArrays.FirstOrDefault(a => a.DictionaryKey == "KickoffPressureDepth");
            var liquidLevelPressure = valueArrays.FirstOrDefault(a => a.DictionaryKey == "LiquidLevelPressure");
            var liquidLevelPressureDepth = valueArrays.FirstOrDefault(a => a.DictionaryKey == "LiquidLevelPressureDepth");
            var gradientLinesPressure = valueArrays.FirstOrDefault(a => a.DictionaryKey == "GradientLinePressureName");
            var gradientLinesDepth = valueArrays.FirstOrDefault(a => a.DictionaryKey == "GradientLineDepthName");
            var gradientLinesPressurePpMax = valueArrays.FirstOrDefault(a => a.DictionaryKey == "GradientLinePressurePpMaxName");
            var gradientLinesDepthPpMax = valueArrays.FirstOrDefault(a => a.DictionaryKey == "GradientLineDepthPpMaxName");
            var injectionTemperature = valueArrays.FirstOrDefault(a => a.DictionaryKey == "InjectionTemperature");
            var injectionTemperatureDepth = valueArrays.FirstOrDefault(a => a.DictionaryKey == "InjectionTemperatureDepth");
            var productionTemperature = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ProductionTemperature");
            var productionTemperatureDepth = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ProductionTemperaturedEPTH");
            var ambientTemperature = valueArrays.FirstOrDefault(a => a.DictionaryKey == "AmbientTemperature");
            var ambientTemperatureDepth = valueArrays.FirstOrDefault(a => a.DictionaryKey == "AmbientTemperatureDepth");
            var valveTvd = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveDepthName");
            var valveMd = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveMD");
            // None of the per-valve arrays is required at this point; each missing one becomes
            // null through GetDoubleArray or stays unset where a guard skips it.
            var valvePtroArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve Ptro");
            var valvePtrdArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve Ptrd");
            var valveIdArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveUniqueIDName");
            var valveOperatingPressureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve operating pressure");
            var valveOpeningPressureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve opening pressure");
            var valveClosingPressureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve Closing pressure");
            var valveDomePressureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveDomePressureName");
            var valveSurfaceOpeningPressureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve opening surface pressure");
            var valveSurfaceClosingPressureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve Closing surface pressure");
            var valveTemperatureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve temperature");
            var valveAmbientTemperatureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveTemperatureAmbientName");
            var valveInjectionTemperatureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveTemperatureInjectionName");
            var valveProductionTemperatureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveTemperatureProductionName");
            var valveInjectionPressureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve Injection proessue");
            var valveProductionPressureArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve Production proessue");
            var valveGasRateNoThrottlingArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve Gas Rate No Throttling");
            var valveActualUnloadingGasInjectionRateArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve ActualUnloadingGasInjectionRate");
            var valveActualUnloadingLiquidRateArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve ActualUnloadingLiquidRate");
            var valvePtoMinTVD = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValvePtoMinTVDName");
            var valvePtoMinPressure = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValvePtoMinPressureName");
            var valvePtoMaxTVD = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValvePtoMaxTVDName");
            var valvePtoMaxPressure = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValvePtoMaxPressureName");
            var valveSpringPressure = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveSpringPressureName");
            // Series, manufacturer and size are read from their own members below (StringValues or
            // DoubleValues) rather than through GetDoubleArray.
            var valveSeriesArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveSeriesName");
            var valveManufacturerArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveManufacturerName");
            var valveSizeArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "ValveSizeName");
            var valveOpenCloseStatusArray = valueArrays.FirstOrDefault(a => a.DictionaryKey == "Valve Open Close Status");

            // The open/close status values go to the constructor, which receives null when that
            // key is absent.
            var results = new GLDesignResults(GetDoubleArray(valveOpenCloseStatusArray));

                // Set valve series, manufacturer, and size in results
            if (valveSeriesArray != null)
            {
                // Only the series array is tested; its presence gates all three assignments, and
                // manufacturer and size are then read directly from their arrays.
                results.ValveSeries = valveSeriesArray.StringValues;
                results.ValveManufacturer = valveManufacturerArray.StringValues;
                results.ValveSize = valveSizeArray.DoubleValues;
            }
            // Always assigned, so the property is NaN when the scalar item was not found.
            results.DeepestInjectionPoint = deepestInjectionPoint;
            if (reservoirPressureItem != null)
                results.ReservoirPressure = reservoirPressureItem.DoubleValue;
                // Despite its indentation, this if is not nested in the reservoir-pressure check,
                // because that if has no braces; the success flag is read whether or not reservoir
                // pressure exists.
                if (successItem != null)
                    results.SuccessfulRun = successItem.BooleanValue;
            if (kickoffPressureRequiredItem != null)
                results.KickoffPressureRequired = kickoffPressureRequiredItem.BooleanValue;
            if (valveUseClosePressureItem != null)
                results.UseValveClosingPressureForGradientPPO = valveUseClosePressureItem.BooleanValue;
            if (injectionGasPressureItem != null)
                results.InjectionGasPressure = injectionGasPressureItem.DoubleValue;
            if (injectionGasRateItem != null)
                results.InjectionGasRate = injectionGasRateItem.DoubleValue;
            if (productionRateItem != null)
                results.ProductionRate = productionRateItem.DoubleValue;
            // Casting an integer to an enum is not range-checked in C#, so an integer with no
            // named member still yields an enum value, just an unnamed one.
            if (designMethodItem != null)
                results.DesignMethod = (DesignMethodType)designMethodItem.IntegerValue;
            if (operatingValveTypeItem != null)
                results.OperatingValveType = (OperatingValvesType)operatingValveTypeItem.IntegerValue;
            if (valveTypeItem != null)
                results.ValveType = valveTypeItem.StringValue;
            if (isVpcItem != null)
                results.IsVpc = isVpcItem.BooleanValue;
            if (hasReportResultsItem != null)
                results.HasReportResults = hasReportResultsItem.BooleanValue;
            if (wellheadDepthItem != null)
                results.WellheadDepth = wellheadDepthItem.DoubleValue;
            // Unlike the scalars, these arrays are assigned unconditionally; a missing key assigns
            // null because GetDoubleArray maps a null ArrayDimension to null.
            results.InjectionPressure = GetDoubleArray(injectionPressure);
            results.InjectionPressureDepth = GetDoubleArray(injectionPressureDepth);
            results.ProductionPressure = GetDoubleArray(productionPressure);
            results.TubingPressureDepth = GetDoubleArray(tubingPressureDepth);
            results.KickoffPressure = GetDoubleArray(kickoffPressure);
            results.KickoffPressureDepth = GetDoubleArray(kickoffPressureDepth);
            results.LiquidLevelPressure = GetDoubleArray(liquidLevelPressure);
            results.LiquidLevelPressureDepth = GetDoubleArray(liquidLevelPressureDepth);
            results.GradientLinesPressure = GetDoubleArray(gradientLinesPressure);
            results.GradientLinesDepth = GetDoubleArray(gradientLinesDepth);
            // Only the pressure array gates this pair; when it exists the depth array is read too
            // and may still come back null, and when it is absent both properties keep their prior
            // values.
            if (gradientLinesPressurePpMax != null)
            {
                results.GradientLinesPressurePpMax = GetDoubleArray(gradientLinesPressurePpMax);
                results.GradientLinesDepthPpMax = GetDoubleArray(gradientLinesDepthPpMax);
            }
            results.InjectionTemperature = GetDoubleArray(injectionTemperature);
            results.InjectionTemperatureDepth = GetDoubleArray(injectionTemperatureDepth);
            // The production temperature arrays are stored under the Tubing property names.
            results.TubingTemperature = GetDoubleArray(productionTemperature);
            results.TubingTemperatureDepth = GetDoubleArray(productionTemperatureDepth);
            results.AmbientTemperature = GetDoubleArray(ambientTemperature);
            results.AmbientTemperatureDepth = GetDoubleArray(ambientTemperatureDepth);
            results.ValveTVD = GetDoubleArray(valveTvd);
            results.ValveMD = GetDoubleArray(valveMd);
            results.ValvePtro = GetDoubleArray(valvePtroArray);
            results.ValvePtrd = GetDoubleArray(valvePtrdArray);
            results.ValveId = GetDoubleArray(valveIdArray);
            results.ValveOperatingPressure = GetDoubleArray(valveOperatingPressureArray);
            results.ValveOpeningPressure = GetDoubleArray(valveOpeningPressureArray);
            results.ValveClosingPressure = GetDoubleArray(valveClosingPressureArray);
            results.ValveDomePressure = GetDoubleArray(valveDomePressureArray);
            results.ValveSurfaceOpeningPressure = GetDoubleArray(valveSurfaceOpeningPressureArray);
            results.ValveSurfaceClosingPressure = GetDoubleArray(valveSurfaceClosingPressureArray);
            results.ValveTemperature = GetDoubleArray(valveTemperatureArray);
            results.ValveAmbientTemperature = GetDoubleArray(valveAmbientTemperatureArray);
            results.ValveInjectionTemperature = GetDoubleArray(valveInjectionTemperatureArray);
            results.ValveProductionTemperature = GetDoubleArray(valveProductionTemperatureArray);
            results.ValveInjectionPressure = GetDoubleArray(valveInjectionPressureArray);
            results.ValveProductionPressure = GetDoubleArray(valveProductionPressureArray);
            results.ValveGasRateNoThrottling = GetDoubleArray(valveGasRateNoThrottlingArray);
            results.ValveActualUnloadingGasInjectionRateArray = GetDoubleArray(valveActualUnloadingGasInjectionRateArray);
            results.ValveActualUnloadingLiquidRateArray = GetDoubleArray(valveActualUnloadingLiquidRateArray);
            results.ValvePtoMinTVD = GetDoubleArray(valvePtoMinTVD);
            results.ValvePtoMinPressure = GetDoubleArray(valvePtoMinPressure);
            results.ValvePtoMaxTVD = GetDoubleArray(valvePtoMaxTVD);
            results.ValvePtoMaxPressure = GetDoubleArray(valvePtoMaxPressure);

            // Guarded like the PpMax pair, so a missing spring-pressure array leaves the property
            // untouched instead of setting it to null.
            if (valveSpringPressure != null)
            {
                results.ValveSpringPressure = GetDoubleArray(valveSpringPressure);
            }
            return results;
        }

        /// <summary>
        /// Checks if results contains PdfReport.
        /// </summary>
        /// <param name="taskExecution"></param>
        /// <returns></returns>
        public static bool ContainsReportResults(TaskExecution taskExecution)
        {
            // Uses the same lookup as RetrieveResults, so the answer comes from the same result
            // without reading the vectors table.
            Result gldesignResult = GetGasliftDesignResult(taskExecution);
            if (gldesignResult == null)
            {
                return false;
            }
            // Same key as the HasReportResults scalar copied in RetrieveResults.
            var reportResultPdf = gldesignResult.ResultItems.FirstOrDefault(r => r.Name == "GasliftDesignPdfReportName") as ScalarDataItem;
            // True only when the item exists as a scalar and its boolean value is true; a missing
            // item or one of another type gives false.
            return reportResultPdf != null && reportResultPdf.BooleanValue;
        }

        /// <summary>
        /// Retrieves the gas lift design results.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <returns></returns>
        public static Result GetGasliftDesignResult(TaskExecution taskExecution)
        {
            // A null execution returns before any service is resolved.
            if (taskExecution == null)
            {
                return null;
            }
            // The service is resolved from ServiceDirectory on every call rather than held by the
            // provider.
            IResultService resultService = ServiceDirectory.GetService<IResultService>();
            ICollection<Result> results = resultService.GetResults(taskExecution);
            // Exact, case-sensitive match on the result type; when several results match only the
            // first is used, and null comes back when none does.
            var gldesignResult = results.FirstOrDefault(r => r.ResultType == "GasliftDesigResult");
            return gldesignResult;
        }

        /// <summary>
        /// Retrieves the results asynchronously.
        /// </summary>
        /// <param name="resultsReadyAction">The results ready action.</param>
        /// <returns></returns>
        public Task RetrieveResults(Action<GLDesignResults> resultsReadyAction)
        {
            // Stored before the task starts so the continuation can read it.
            _resultsReadyAction = resultsReadyAction;
            // The argument is a TaskExecution, so overload resolution picks the static
            // RetrieveResults, which runs on the task with the execution given at construction.
            var retrieveResultsTask = Task.Factory.StartNew(() => RetrieveResults(_taskExecution));
            // ContinueWith without options runs whatever the antecedent's outcome; if retrieval
            // threw, reading x.Result rethrows as an AggregateException, the callback is skipped
            // and the returned task faults. The returned task is the continuation, so waiting on
            // it also waits for the callback, which may receive null.
            return retrieveResultsTask.ContinueWith(x => { _resultsReadyAction(x.Result); });

        }
        /// <summary>
        /// Gets the double values of the array, or null.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns></returns>
        private static double[] GetDoubleArray(ArrayDimension array)
        {
            // Null in, null out, so a missing key becomes a null property instead of an exception.
            if (array == null)
            {
                return null;
            }
            else
            {
                // Returns the DoubleValues member as it is.
                return array.DoubleValues;
            }
        }
    }
}
