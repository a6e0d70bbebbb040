/*
 * Collects every result view for one ESP design run: an intake nodal chart, a pressure/temperature
 * profile chart, a pump performance chart and the pump results panel. The constructor creates the
 * pump panel, then FetchResults builds each chart over its own result stream and subscribes to
 * stream events. Case events arrive in any order: groups produce rows, case variables produce
 * columns, and when both exist the first non-inflow, non-outflow row's numeric values go to the
 * pump panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.ResultsViewer;


namespace Velroren.Production.Engineering.ESPDesign
{
    internal class ESPDesignResultsViewModel : ViewModel
    {
        #region Private Fields

        private readonly string _title;

        private readonly ESPDesignOperation _espDesignOperation;

        /// <summary>
        /// One hidden column per case variable the system stream reports; SystemResult_CasesAdded
        /// reads a value for each from a row.
        /// </summary>
        private readonly List<GridColumnViewModel> _caseColumnCollection;

        /// <summary>
        /// One row per case across all groups received, including the inflow and outflow cases that
        /// SystemResult_CasesAdded later skips.
        /// </summary>
        private readonly List<BranchRowViewModel> _caseCollection;

        private InflowOutflowCurveViewModel _nodalChartViewModel;

        private ProfileResultsViewModel _pressureTempResultsVm;

        private InflowOutflowCurveViewModel _wellPerformanceChartViewModel;
        private NodalAnalysisResult _nodalAtIntakeResult;
        private NodalAnalysisResult _nodalAtDischargeResult;
        private SystemAnalysisResult _systemResults;

        #endregion

        #region Constructor

        public ESPDesignResultsViewModel(string title, ESPDesignOperation espDesignOperation, TaskExecution taskExecution)
        {
            _title = title;
            _espDesignOperation = espDesignOperation;
            _caseColumnCollection = new List<GridColumnViewModel>();
            _caseCollection = new List<BranchRowViewModel>();

            // Created before FetchResults so the case handlers have a pump panel to send values
            // to.
            PumpResultsViewModel = RegisterContent(new PumpResultsViewModel(_espDesignOperation));

            FetchResults(taskExecution);
        }

        #endregion

        #region Public Properties

        public override string Title => _title;

        public string PumpName { get; internal set; }

        public InflowOutflowCurveViewModel NodalChartViewModel
        {
            get
            {
                return _nodalChartViewModel;
            }
            private set
            {
                _nodalChartViewModel = value;
                OnPropertyChanged(nameof(NodalChartViewModel));
            }
        }

        public InflowOutflowCurveViewModel WellPerformanceChartViewModel
        {
            get
            {
                return _wellPerformanceChartViewModel;
            }
            private set
            {
                _wellPerformanceChartViewModel = value;
                OnPropertyChanged(nameof(WellPerformanceChartViewModel));
            }
        }

        public ProfileResultsViewModel PTResultsViewModel
        {
            get
            {
                return _pressureTempResultsVm;
            }
            internal set
            {
                _pressureTempResultsVm = value;
                OnPropertyChanged(nameof(PTResultsViewModel));
            }
        }
        public PumpResultsViewModel PumpResultsViewModel { get; private set; }

        #endregion

        /// <summary>
        /// A result that was never fetched, for example after FetchResults failed part way
        /// through, counts as not loading.
        /// </summary>
        public bool IsLoading => _nodalAtDischargeResult?.IsLoading == true || _nodalAtIntakeResult?.IsLoading == true || _systemResults?.IsLoading == true;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _caseCollection.Clear();
            _caseColumnCollection.Clear();
        }
        /// <summary>
        /// The steps run in order and share one try block: if one throws, the later steps are
        /// skipped and the exception goes only to the trace. Setting IsRefreshing depends on
        /// StreamNodalResults having already assigned NodalChartViewModel.
        /// </summary>
        private void FetchResults(TaskExecution execution)
        {
            try
            {
                StreamNodalResults(execution);
                StreamBranchResults(execution);
                PlotPumpPerformance(execution);
                NodalChartViewModel.IsRefreshing = true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(
                    $"Steaming results failed\nException: {ex}\nMessage: {ex.Message}\nStacktrace: {ex.StackTrace}");
            }
        }

        private void StreamNodalResults(TaskExecution execution)
        {
            // The intake nodal result uses the pump-intake sub-operation, and its chart plots
            // rates by the stock-tank liquid variable.
            _nodalAtIntakeResult =
                new NodalAnalysisResult(execution, ServiceDirectory.GetService<IResultService>(),
                    ServiceDirectory.GetService<IOutputVariableCatalogService>(), 3, DefaultProfilePlot.Default, ESPSubOperationType.NodalOperationAtPumpIntake);

            NodalChartViewModel = RegisterContent(new ESPDesignNodalAtPumpIntakeViewModel(execution, _nodalAtIntakeResult, OutputVariables.StocktankLiquidatNApoint.VariableKey));

            // The profile chart reads the same intake result, so both views show one run.
            StreamProfileResults(_nodalAtIntakeResult,execution);
        }
        private void StreamProfileResults(NodalAnalysisResult result, TaskExecution execution)
        {
            PTResultsViewModel = RegisterContent(new ESPDesignPressureTemperatureChartViewModel(execution, result, CoreStrings.ESPDesign, CoreStrings.Header_TaskProfileResults,
                ProfileTypes.Branch));
            if (result != null)
            {
                // The handle from GetStream is disposed at the end of the block; the stream itself
                // is registered as content and its ProfilesAdded handler stays attached.
                using (((IProfileResultSource)result).GetStream(out IProfileResultStream stream))
                {
                    RegisterContent(stream);

                    stream.ProfilesAdded += ResultStream_ProfilesAdded;
                }



            }

        }

        /// <summary>
        /// Each batch replaces the selection with its first profile only; an empty batch leaves the
        /// current selection as it is.
        /// </summary>
        private void ResultStream_ProfilesAdded(object sender, ProfilesAddedEventArgs e)
        {
            if (e.Profiles.Any())
            {
                PTResultsViewModel.SelectedProfiles.Clear();
                PTResultsViewModel.SelectedProfiles.Add(e.Profiles.First().Value);
            }
        }



        private void StreamBranchResults(TaskExecution execution)
        {
            // The system result also uses the pump-intake sub-operation; its stream feeds the case
            // rows, columns and pump values below.
            _systemResults = new SystemAnalysisResult(execution, ServiceDirectory.GetService<IResultService>(),
                ServiceDirectory.GetService<IOutputVariableCatalogService>(), 1, DefaultProfilePlot.Default, ESPSubOperationType.NodalOperationAtPumpIntake);

            using (_systemResults.GetStream(out var resultStream))
            {
                RegisterContent(resultStream);

                resultStream.GroupsAdded += SystemResult_CaseGroupsAdded;
                resultStream.CasesAdded += SystemResult_CasesAdded;
                resultStream.CaseVariablesAdded += SystemResult_CaseVariablesAdded;
            }
        }

        private void PlotPumpPerformance(TaskExecution taskExecution)
        {
            if (taskExecution == null)
            {
                Trace.WriteLine("Task Execution is empty. Pump performance plots cannot be plotted.");
                return;


            }

            // The discharge result uses the pump performance curve sub-operation, and its chart
            // also receives the design operation.
            _nodalAtDischargeResult =
                new NodalAnalysisResult(taskExecution, ServiceDirectory.GetService<IResultService>(),
                    ServiceDirectory.GetService<IOutputVariableCatalogService>(), 1, DefaultProfilePlot.Default, ESPSubOperationType.CalculatePumpPerformanceCurve);
            
            WellPerformanceChartViewModel = RegisterContent(new ESPDesignNodalAtPumpDischargeViewModel(taskExecution,_espDesignOperation,_nodalAtDischargeResult, OutputVariables.StocktankLiquidatNApoint.VariableKey));
            
            
        }
        private void SystemResult_CaseGroupsAdded(object sender, GroupsAddedEventArgs e)
        {
            foreach (var group in e.Groups)
            {
                //collection of case row data
                foreach (var currentCase in group.Cases)
                {
                    _caseCollection.Add(
                        RegisterContent(new BranchRowViewModel(group, currentCase)));
                }
            }

            // If columns arrived before these rows, the cases pass is run now so the pump panel
            // still gets values; that handler does not read its event argument, so null is passed.
            if (_caseColumnCollection.Count > 0)
            {
                SystemResult_CasesAdded(sender, null);
            }
        }

        /// <summary>
        /// Every variable is added as a hidden column.
        /// </summary>
        private void SystemResult_CaseVariablesAdded(object sender, VariablesAddedEventArgs e)
        {
            foreach (var item in e.Variables)
            {
                // do not show trivial columns by default
                OnCaseVariableAdded(item.Value, false);
            }
        }
        private void OnCaseVariableAdded(ResultVariableInfo variableInfo, bool defaultVisibility)
        {
            _caseColumnCollection.Add(new GridColumnViewModel(variableInfo, defaultVisibility));
        }
        /// <summary>
        /// Rebuilds the value map on each call. Only the first row whose case name contains neither
        /// the inflow nor the outflow string is used, and the loop then stops. Example: rows
        /// "Inflow", "Outflow", "Case 1" send only Case 1's values.
        /// </summary>
        private void SystemResult_CasesAdded(object sender, CasesAddedEventArgs e)
        {
            IDictionary<Tuple<int, string>, double> caseValues = new Dictionary<Tuple<int, string>, double>();
            foreach (var branchRow in _caseCollection)
            {
                //ignore inflow and outflow case
                if (!branchRow.Case.Name.Contains(CoreStrings.Inflow) && !branchRow.Case.Name.Contains(CoreStrings.Outflow))

                {
                    foreach (var variable in _caseColumnCollection)
                    {
                        var variableKey = variable.VariableInfo.VariableResourceKey;

                        // Non-double entries become NaN and are skipped, and a repeated column key
                        // keeps its first value, so the map holds only real numbers, one per key.
                        var value = branchRow[variableKey] is double ? (double)branchRow[variableKey] : double.NaN;
                        if (!double.IsNaN(value) && !caseValues.ContainsKey(new Tuple<int, string>(1000, variableKey)))
                        {
                            caseValues.Add(new Tuple<int, string>(1000, variableKey), value);
                        }
                    }

                    // With no pump panel there is nowhere to send values, so the rest of the rows
                    // are skipped too.
                    if (PumpResultsViewModel == null)
                    {
                        break;
                    }

                    Trace.WriteLine(
                        $"\nManaged thread Id {Thread.CurrentThread.ManagedThreadId}");
                    PumpResultsViewModel.BeginSettingPumpResults(caseValues);
                    break;
                }
            }
        }

        
    }
}
