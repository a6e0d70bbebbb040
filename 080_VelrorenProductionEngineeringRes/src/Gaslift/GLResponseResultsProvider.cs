/*
 * Reads a finished gas-lift response task's tabular output through the result service, turns each
 * usable row into a GlrResults record, and groups the records by Alpha into labelled
 * GLResponseResults cases keyed by their label. The static RetrieveResults does all the work and
 * can be called directly. The instance overload runs it on a background task and then passes the
 * dictionary to the callback it was given. Row filtering happens before CreateCaseResults, which
 * only builds labels and groups.
 */
using System;using System.Collections.Generic;using System.Drawing;using System.Globalization;using System.Linq;using Velroren.Production.Engineering.Model.Infrastructure.Basics;using Velroren.Production.Engineering.Model.StandardDomain;using Velroren.Production.Engineering.Common;using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public class GLResponseResultsProvider
    {
        private readonly TaskExecution _taskExecution;
        /// <summary>
        /// Each call to the instance RetrieveResults sets this field, and the continuation reads it
        /// when it runs, so a second call made before the first finishes replaces the callback the
        /// first one invokes.
        /// </summary>
        private Action<Dictionary<String, GLResponseResults>> _resultsReadyAction;

        public GLResponseResultsProvider(TaskExecution taskExecution)
        {
            _taskExecution = taskExecution;
        }

        public System.Threading.Tasks.Task RetrieveResults(Action<Dictionary<String, GLResponseResults>> resultsReadyAction)
        {
            _resultsReadyAction = resultsReadyAction;
            // The continuation runs whether or not the background work faulted. Reading x.Result
            // on a faulted task rethrows its exception there, and a null from RetrieveResults
            // reaches the callback unchanged.
            return System.Threading.Tasks.Task.Factory.StartNew(() => RetrieveResults(_taskExecution)).ContinueWith(x => _resultsReadyAction(x.Result));
        }


        public Dictionary<String, GLResponseResults> Results { get; set; }

        private static Dictionary<String, GLResponseResults> CreateCaseResults(List<GlrResults> results, bool isDP, bool bSuccess, GLResponseOperation operation)
        {
            // Alpha values are converted for display into the first pressure symbol the converter
            // reports, and that same symbol ends every label.
            var converter = new OceanUnitConverter("Pressure");
            var unit = converter.GetSymbols().FirstOrDefault();
            converter.DisplaySymbol = unit;


            // The prefix follows whether the operation has a minimum valve DP sensitivity: with
            // one, the Alpha values are shown as DP, otherwise as CHP.
            string variableUnitName = isDP ? "DP" : "CHP";

            var returnResults = new Dictionary<String, GLResponseResults>();
            // Each distinct Alpha becomes one case, and rows keep their original order inside a
            // group; for example, Alpha values 100, 100, 200 give two cases, holding two rows and
            // one row.
            var gr = results.GroupBy(s => s.Alpha).ToList();
            foreach (var grKey in gr)
            {
                var variableValue = converter.Convert(grKey.Key, null, null, null);
                // The label is also the dictionary key, so it identifies the case both in the
                // caller's lookup and in chart series titles.
                var label = string.Format("{0}={1} {2}", variableUnitName, variableValue, unit);

                var caseResults = new GLResponseResults(label, bSuccess);
                foreach (var results1 in grKey)
                {
                    caseResults.AddResults(results1);
                }
                returnResults.Add(label, caseResults);
            }
            return returnResults;
        }


        public static Dictionary<String, GLResponseResults> RetrieveResults(TaskExecution taskExecution)
        {
            var results = new Dictionary<string, GLResponseResults>();
            var service = ServiceDirectory.GetService<IResultService>();
            var res = service.GetResults(taskExecution);
            var analysisResult = res.FirstOrDefault();
            // A task with no stored analysis result yields null, which callers treat as having no
            // results.
            if (analysisResult == null)
            {
                return null;
            }

            var tabularDataItem =
               analysisResult.ResultItems.FirstOrDefault(r => r.Name == "Results Vectors") as
               TabularDataItem;
            if (tabularDataItem == null)
            {
                return null;
            }

            var valueArrays = tabularDataItem.ValueArrays.ToList();

            var successNameItem = analysisResult.ResultItems.FirstOrDefault(r => r.Name == "SuccessName") as ScalarDataItem;
            // When the result has no SuccessName scalar, the case is reported as successful.
            bool bSuccess = (successNameItem == null)? true : successNameItem.BooleanValue;

            var qliqResults = GetDoubleArray(valueArrays.FirstOrDefault(a => a.DictionaryKey == "LiquidProductionRateName"));
            var qinjResults = GetDoubleArray(valueArrays.FirstOrDefault(a => a.DictionaryKey == "Injection gas rate"));
            var alphaResults = GetDoubleArray(valueArrays.FirstOrDefault(a => a.DictionaryKey == "AlphaVariableName"));
            var dipResults = GetDoubleArray(valueArrays.FirstOrDefault(a => a.DictionaryKey == "DeepestInjectionPoint"));
            var chpResults = GetDoubleArray(valueArrays.FirstOrDefault(a => a.DictionaryKey == "InjectionPressure"));

            // All five columns are required, and if any is absent the whole result is null rather
            // than partial. Every column is indexed by the CHP column's positions, so the others
            // must be at least that long.
            if (qliqResults == null || qinjResults == null || alphaResults == null || dipResults == null || chpResults == null)
                return null;

            var operation = FacadeAccessor.Resolve<GLResponseOperation>(new DurableId(taskExecution.ConfigurationReference));
            // A configuration that cannot be resolved gives an empty dictionary rather than null,
            // so callers see no cases instead of no results.
            if (operation == null)
            {
                return results;
            }

            var minValveDPSensitivity = operation.MinValveDPSensitivity != null;

            int resultsCount = chpResults.Length;
            var resultsList = new List<GlrResults>();
            for (int i = 0; i < resultsCount; ++i)
            {
                // Rows whose injection pressure is negative, or that DataHelper.IsNotNaN rejects,
                // are dropped before grouping.
                if (chpResults[i] < 0 || !DataHelper.IsNotNaN(chpResults[i]))
                    continue;

                var item = new GlrResults
                {
                    CHP = chpResults[i],
                    Alpha = alphaResults[i],
                    Qinj = qinjResults[i],
                    Qliq = qliqResults[i],
                    DIP = dipResults[i]
                };
                resultsList.Add(item);
            }

            results = CreateCaseResults(resultsList, minValveDPSensitivity, bSuccess, operation);
            return results;
        }

        private static double[] GetDoubleArray(ArrayDimension array)
        {
            // A missing column maps to null so that the caller can test all five columns together.
            return array == null ? (double[])null : array.DoubleValues;
        }
    }
}
