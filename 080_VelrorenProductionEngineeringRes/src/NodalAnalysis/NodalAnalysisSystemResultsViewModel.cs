/*
 * View model for the system results tab of a nodal analysis task. On construction it subscribes to
 * the result stream's events: incoming cases are deduplicated by Id into a case map and a bound
 * case list, and incoming variables become grid columns. Every read of
 * AvailableOperatingPointColumns returns a fresh copy sorted by a fixed priority. The chart view
 * model is created lazily, and only when an operation was supplied.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.ResultsViewer;

namespace Velroren.Production.Engineering.Results.NodalAnalysis
{
    public class NodalAnalysisSystemResultsViewModel : DomainObjectViewModel<TaskExecution>
    {
        private readonly NodalAnalysisResult result;
        private readonly string flowRateVariableKey;
        private readonly SingleBranchOperation operation;
        /// <summary>
        /// Collections created with CurrentDispatcher so that the stream's event handlers and UI
        /// bindings can share them.
        /// </summary>
        private readonly ThreadSafeCollection<GridColumnViewModel> availableOperatingPointColumns = new ThreadSafeCollection<GridColumnViewModel>(CurrentDispatcher);
        private readonly ThreadSafeCollection<ResultCase> caseCollection = new ThreadSafeCollection<ResultCase>(CurrentDispatcher);
        private NodalAnalysisSystemChartViewModel nodalAnalysisSystemChartViewModel;
        /// <summary>
        /// Keyed by ResultCase.Id so a case that arrives again is merged instead of being listed
        /// twice.
        /// </summary>
        private readonly ConcurrentDictionary<Int32, ResultCase> caseMap = new ConcurrentDictionary<Int32, ResultCase>();

        public override String Title
        {
            get { return CoreStrings.Header_TaskSystemResults; }
        }

        public override String Id
        {
            get { return DataSource.Type + DataSource.TaskName; }
        }

        public NodalAnalysisSystemChartViewModel NodalAnalysisSystemChartViewModel
        {
            get
            {
                // Without a single-branch operation there is nothing to plot, so the view shows no
                // chart.
                if (operation == null)
                {
                    return null;
                }

                // Built on first access and registered as content, so later reads return the same
                // instance.
                return nodalAnalysisSystemChartViewModel
                       ?? (nodalAnalysisSystemChartViewModel = RegisterContent(new NodalAnalysisSystemChartViewModel(DataSource, operation, result, flowRateVariableKey)));
            }
        }

        public NodalAnalysisSystemResultsViewModel(TaskExecution task, SingleBranchOperation operation, NodalAnalysisResult result, String flowRateVariableKey)
            : base(task)
        {
            this.operation = operation;
            this.result = result;
            this.flowRateVariableKey = flowRateVariableKey;

            // Add the name always visible
            ResultVariableInfo nameVariable = new ResultVariableInfo("Name", null, CoreStrings.OperatingPoint, String.Empty, String.Empty, false);
            availableOperatingPointColumns.Add(new GridColumnViewModel(nameVariable, true));
            
            NodalAnalysisResultStream resultsStream;
            // The stream is fetched inside a using block. It is registered as content, and its
            // events are hooked for the lifetime of this view model.
            using (result.GetStream(out resultsStream))
            {
                RegisterContent(resultsStream);
                resultsStream.CasesAdded += NodalAnalysisResult_CasesAdded;
                resultsStream.CaseVariablesAdded += NodalAnalysisResult_OperatingPointVariablesAdded;
            }
        }

        private void NodalAnalysisResult_CasesAdded(object sender, CasesAddedEventArgs e)
        {
            foreach (ResultCase @case in e.Cases)
            {
                ResultCase caseCapture = @case;

                // A new Id appends the case to the visible collection; a known Id merges into the
                // stored case, and MergeWith's return value replaces the map entry.
                caseMap.AddOrUpdate(@case.Id,
                                    x => OnCaseAdded(caseCapture),
                                    (x, y) => OnCaseUpdated(y, caseCapture));
            }
        }

        private ResultCase OnCaseAdded(ResultCase @case)
        {
            caseCollection.Add(@case);
            return @case;
        }

        private ResultCase OnCaseUpdated(ResultCase existingCase, ResultCase updatedCase)
        {
            return existingCase.MergeWith(updatedCase);
        }

        private void NodalAnalysisResult_OperatingPointVariablesAdded(object sender, VariablesAddedEventArgs e)
        {
            foreach (KeyValuePair<String, ResultVariableInfo> pair in e.Variables)
            {
                availableOperatingPointColumns.Add(new GridColumnViewModel(pair.Value, GetOperatingPointColumnDefaultVisibility(pair.Key)));
            }

            // Raised once per batch so the grid rebuilds its columns from the freshly sorted copy.
            OnPropertyChanged("AvailableOperatingPointColumns");
        }
        
        public IEnumerable<GridColumnViewModel> AvailableOperatingPointColumns
        {
            get
            {
                // Sorting a copy leaves the underlying collection in arrival order.
                List<GridColumnViewModel> orderedAvailableOperatingPointColumns = availableOperatingPointColumns.ToList();
                orderedAvailableOperatingPointColumns.Sort((column1, column2) => GetOutputVariablesPriority(column1).CompareTo(GetOutputVariablesPriority(column2)));

                return new ThreadSafeCollection<GridColumnViewModel>(CurrentDispatcher, orderedAvailableOperatingPointColumns);
            }
        }

        private Boolean GetOperatingPointColumnDefaultVisibility(String variableKey)
        {
            // Qo is visible by default (legacy compatibility)
            if (String.Equals(variableKey, flowRateVariableKey ?? result.DefaultFlowRateVariable.VariableKey))
            {
                return true;
            }

            if (String.Equals(variableKey, OutputVariables.PressureatNApoint.VariableKey))
            {
                return true;
            }

            return false;
        }

        internal Int32 GetOutputVariablesPriority(GridColumnViewModel columnViewModel)
        {
            // Hidden columns are checked first, so a hidden pressure column still ranks 4, after
            // all visible ones.
            if (!columnViewModel.DefaultVisiblity)
            {
                return 4;
            }

            if (columnViewModel.VariableInfo.Name == "Name")
            {
                return 0;
            }

            // Visible columns rank Name 0, then units containing "Flowrate" 1, then units exactly
            // "Pressure" 2, then anything else 3. For example, a visible flow rate column sorts
            // before the pressure column.
            if (columnViewModel.VariableInfo.UnitMeasurement == "Pressure")
            {
                return 2;
            }

            if (columnViewModel.VariableInfo.UnitMeasurement.Contains("Flowrate"))
            {
                return 1;
            }

            return 3;
        }

        public IEnumerable<ResultCase> Cases
        {
            get { return caseCollection; }
        }

        public Boolean IsLoading
        {
            // Loading state comes straight from the shared result; this property raises no change
            // notification of its own.
            get { return result.IsLoading; }
        }
    }
}
