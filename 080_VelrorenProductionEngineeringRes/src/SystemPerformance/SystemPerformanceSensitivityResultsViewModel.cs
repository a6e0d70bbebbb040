/*
 * Builds the rows and up to ten variable columns of a sensitivity result grid from loaded events,
 * and reports the user's case selection. Each loaded event goes through
 * AddCaseAndSelectIfApplicable, which calls CreateCase. On first use, CreateCase turns the tabular
 * sensitivity description into columns that replace the placeholders in _columnsMap, and it adds
 * one row per case. Cases whose index is within the default count are put straight into the
 * selection. User selection changes arrive through SelectionChangedCommand and are debounced by a
 * timer. After the delay, ProcessSelection replaces the selected set and passes the chosen cases
 * to the interaction object on the dispatcher.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Timers;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Results.SystemPerformance;
    using Velroren.Production.Engineering.UI;

    using Model.StandardDomain.Properties;
    using Model.StandardDomain.Simulation.Operation.SystemPerformance;

    
    public class SystemPerformanceSensitivityResultsViewModel : ViewModel, ISystemPerformanceResultSensitivityParameters
    {
        private readonly ISystemPerformanceResultInteraction _systemPerformanceResultInteraction;
        private readonly ConcurrentDictionary<object, bool> _loadedCaseResults = new ConcurrentDictionary<object, bool>();
        /// <summary>
        /// Keys are hash codes of sensitivity results already turned into columns, so a result is
        /// not read twice; the bool value is never read.
        /// </summary>
        private readonly ConcurrentDictionary<object, bool> _loadedSensitivityDescriptionResults = new ConcurrentDictionary<object, bool>();
        private bool _addingCase;
        /// <summary>
        /// Fires 400 ms after the last selection change; restarting it on each change turns a burst
        /// of changes into one ProcessSelection call.
        /// </summary>
        private readonly Timer _debounceTimer;
        private IList _lastSelection;
        private const double TimerInterval = 400;
        private int DefaultNumberOfSelectedCases { get; }

        /// <summary>
        /// Maps variable keys to columns; the constructor seeds ten empty placeholders that
        /// PopulateColumnVariableViewModels later replaces by VariableId.
        /// </summary>
        private readonly Dictionary<string, SystemPerformanceSensitivityColumnViewModel> _columnsMap = new Dictionary<string, SystemPerformanceSensitivityColumnViewModel>();
        private bool _columnsMapPopulated;

        public OrderedObservableCollection<ISystemPerformanceResultsPermutedCaseViewModel> PermutedCaseViewModels { get; set; } = new OrderedObservableCollection<ISystemPerformanceResultsPermutedCaseViewModel>();
        public HashSet<SystemPerformancePermutedCaseViewModel> SelectedCaseViewModels { get; private set; } = new HashSet<SystemPerformancePermutedCaseViewModel>();

        public SystemPerformanceSensitivityResultsViewModel(ISystemPerformanceResultInteraction systemPerformanceResultInteraction, bool SelectFirstOnly = false)
        {
            // With SelectFirstOnly, only cases with index 1 or lower are auto-selected by
            // AddCaseAndSelectIfApplicable; otherwise the helper supplies the limit.
            DefaultNumberOfSelectedCases = SelectFirstOnly ? 1 : DefaultNumberOfSelectedCasesHelper.GetValue();
            SelectionChangedCommand = new RelayCommand(OnCaseSelectionChanged, o => true);
            _systemPerformanceResultInteraction = systemPerformanceResultInteraction;
            _debounceTimer = new Timer { Interval = TimerInterval };
            // Elapsed is raised on a thread-pool thread, not the UI thread, which is why
            // ProcessSelection sends its notification through BeginInvoke.
            _debounceTimer.Elapsed += DebounceTimer_Elapsed; 
            // Keys for indexes 0 to 9 must match the CoreStrings.VariableN keys read by
            // VariableOne to VariableTen, since a missing key makes those getters throw
            // KeyNotFoundException.
            for (var ind = 0; ind < 10; ind++)
            {
                var id = SensitivityVariableNameProvider.NameFromIndex(ind);
                _columnsMap[id] = RegisterContent(SystemPerformanceSensitivityColumnViewModel.EmptyInstance);
            }
        }

        private void DebounceTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping here makes the auto-resetting timer fire once per burst of changes.
            _debounceTimer.Stop();
            if (_lastSelection == null)
            {
                return;
            }

            ProcessSelection(_lastSelection);
        }

        private void ProcessSelection(IList finalSelection)
        {
            // Items that are not case view models are dropped; the set is rebuilt from those that
            // remain, which also removes duplicates.
            var caseViewModels = finalSelection.OfType<SystemPerformancePermutedCaseViewModel>().ToList();
            SelectedCaseViewModels.Clear();
            SelectedCaseViewModels = new HashSet<SystemPerformancePermutedCaseViewModel>(caseViewModels);
            // The callback runs at ApplicationIdle priority, after pending dispatcher work, and
            // passes the domain cases rather than the view models.
            BeginInvoke(
                delegate
                {
                    _systemPerformanceResultInteraction.OnSelectedCasesChanged(SelectedCaseViewModels.Select(vm => vm.SystemPerformanceCase).ToArray());
                    IsLoading = false;
                },
                DispatcherPriority.ApplicationIdle);
        }

        private void OnCaseSelectionChanged(object obj)
        {
            // Selection notifications raised while AddCaseAndSelectIfApplicable updates the
            // selection are ignored, so programmatic selection does not restart the debounce.
            if (_addingCase)
                return;

            var list = obj as IList;
            if (list == null)
                return;

            if (list.Count > 0)
            {
                // Only a non-empty selection marks the result view busy; an empty one still goes
                // through the debounce and ends with an empty case array.
                _systemPerformanceResultInteraction.SetPopulatingResultBusy();
            }

            // Stop then Start resets the countdown, so only the list from the last change within
            // 400 ms is processed.
            _lastSelection = list;
            _debounceTimer.Stop();
            _debounceTimer.Start();
        }

        internal bool AddCaseAndSelectIfApplicable(SystemPerformanceResultsLoadedEvent e)
        {
            // Locking the row collection serializes concurrent loaded events, so two of them
            // cannot both create a row for the same case.
            lock (PermutedCaseViewModels)
            {
                // The row is created or found before the selection checks, so every loaded case
                // appears in the grid even when it is not selected.
                var caseViewModel = CreateCase(e);

                // For example, with a limit of 3, cases with index 1 to 3 are selected and a case
                // with index 4 returns false.
                if (e.SystemPerformanceCase.CaseIndex > DefaultNumberOfSelectedCases)
                {
                    return false;
                }

                // A case already in the selection returns true without being counted again in
                // NumSelectedRows.
                if (SelectedCaseViewModels.Any(p => p.SystemPerformanceCase.Equals(e.SystemPerformanceCase)))
                {
                    return true;
                }

                // The token sets _addingCase for the duration of the update, so
                // OnCaseSelectionChanged ignores the resulting selection notifications.
                using (new DisposableToken(() => { _addingCase = true; }, () => { _addingCase = false; }, true))
                {
                    NumSelectedRows++;
                    OnPropertyChanged(nameof(NumSelectedRows));
                    SelectedCaseViewModels.Add(caseViewModel);
                }

                return true;
            }
        }

        public bool IsLoading { get; private set; }

        public override string Title { get; } = string.Empty;

        public string HeaderName => CoreStrings.Case;

        public ICommand SelectionChangedCommand { get; private set; }

        public int NumSelectedRows { get; set; }

        public IEnumerable<SystemPerformanceCase> SelectedCases => SelectedCaseViewModels.Select(vm => vm.SystemPerformanceCase);

        public bool NeedRevertCaseSelection { get; set; }

        public IEnumerable<SystemPerformanceCase> PreviousCasesForRevert { get; set; }

        /// <summary>
        /// Each getter reads the map on every call, so once columns are populated it returns the
        /// replacement column rather than the placeholder.
        /// </summary>
        public ISystemPerformanceSensitivityColumnViewModel VariableOne => _columnsMap[CoreStrings.Variable1];

        public ISystemPerformanceSensitivityColumnViewModel VariableTwo => _columnsMap[CoreStrings.Variable2];
        public ISystemPerformanceSensitivityColumnViewModel VariableThree => _columnsMap[CoreStrings.Variable3];

        public ISystemPerformanceSensitivityColumnViewModel VariableFour => _columnsMap[CoreStrings.Variable4];
        public ISystemPerformanceSensitivityColumnViewModel VariableFive => _columnsMap[CoreStrings.Variable5];
        public ISystemPerformanceSensitivityColumnViewModel VariableSix => _columnsMap[CoreStrings.Variable6];
        public ISystemPerformanceSensitivityColumnViewModel VariableSeven => _columnsMap[CoreStrings.Variable7];
        public ISystemPerformanceSensitivityColumnViewModel VariableEight => _columnsMap[CoreStrings.Variable8];
        public ISystemPerformanceSensitivityColumnViewModel VariableNine => _columnsMap[CoreStrings.Variable9];
        public ISystemPerformanceSensitivityColumnViewModel VariableTen => _columnsMap[CoreStrings.Variable10];

        private SystemPerformancePermutedCaseViewModel CreateCase(SystemPerformanceResultsLoadedEvent e)
        {
            // Columns are built from the first loaded event whose sensitivity description results
            // carry tabular data; until then the placeholders remain.
            if (!_columnsMapPopulated)
            {
                PopulateColumnVariableViewModels(e.ResultsManager.SensitivityDescriptionResults);
            }
            
            // Rows are matched by case equality, so a repeated loaded event reuses the existing
            // row and its values are not added again.
            var rowViewModel = PermutedCaseViewModels.FirstOrDefault(vm => vm.SystemPerformanceCase.Equals(e.SystemPerformanceCase)) as SystemPerformancePermutedCaseViewModel;
            if (rowViewModel != null)
            {
                return rowViewModel;
            }

            var systemPerformanceCase = e.SystemPerformanceCase;
            var resultsCaseDescriptionResults = e.ResultsManager.GetCaseDescriptionResults(new[] { systemPerformanceCase });
            rowViewModel = new SystemPerformancePermutedCaseViewModel(systemPerformanceCase);
            PermutedCaseViewModels.Add(RegisterContent(rowViewModel));
            foreach (var caseResult in resultsCaseDescriptionResults)
            {
                var items = caseResult.ResultItems.OfType<ScalarDataItem>().ToList();
                // Every scalar item except those of the flag item type becomes a row cell keyed by
                // its dictionary key.
                foreach (var item in items.Where(item => item.ItemType != "SystemPerformanceHasSensitivityResult"))
                {
                    rowViewModel.AddValue(item.DictionaryKey, item.Value);
                }
            }

            return rowViewModel;
        }

        private void PopulateColumnVariableViewModels(IEnumerable<Result> sensitivityResults)
        {

            if (_columnsMapPopulated)
            {
                return;
            }

            foreach (var result in sensitivityResults)
            {
                // Results are identified by hash code, so two results with equal hash codes count
                // as the same one.
                if (_loadedSensitivityDescriptionResults.ContainsKey(result.GetHashCode()))
                {
                    // already loaded, skip
                    continue;
                }

                if (result.ResultItems.OfType<TabularDataItem>().Any())
                {
                    _loadedSensitivityDescriptionResults[result.GetHashCode()] = true;
                    // Only the first tabular item of the result is used; each of its value arrays
                    // becomes one column.
                    var resultItem = result.ResultItems.OfType<TabularDataItem>().First();
                    foreach (var valueArray in resultItem.ValueArrays)
                    {
                        // The whole double array is wrapped as a single element, so Values holds
                        // one entry and the debugger display shows NumValues 1.
                        var values = new object[] { valueArray.DoubleValues };
                        var column = RegisterContent(new SystemPerformanceSensitivityColumnViewModel(valueArray.Name, 
                            valueArray.Description, valueArray.DictionaryKey, valueArray.Measurement, values));
                        // The column's VariableId is the array name; a name that matches a seeded
                        // key replaces that placeholder, while any other name adds an entry that
                        // none of VariableOne to VariableTen returns.
                        _columnsMap[column.VariableId] = column;
                    }
                    // The flag is checked only on entry, so later results in this same call are
                    // still processed.
                    _columnsMapPopulated = true;
                }
            }
        }

        public void TriggerCaseSelectionRevert()
        {
            // Nothing in this class clears the flag; it stays true until a listener sets it back.
            NeedRevertCaseSelection = true;
            OnPropertyChanged(nameof(NeedRevertCaseSelection));
        }

        protected override void Dispose(bool disposing)
        {
            // Stops a running countdown before the timer is released, then lets the base class
            // finish disposal.
            if (_debounceTimer.Enabled)
            {
                _debounceTimer.Stop();
            }
            _debounceTimer.Dispose();
            base.Dispose(disposing);
        }
    } 
}
