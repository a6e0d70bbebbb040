/*
 * Builds and shows the optimizer's initial-conditions grid. It makes one row per active well that
 * has an active perforation and uses gas-lift, choke, PCP or ESP control, sorts the rows by name
 * and shows them through a ListCollectionView filtered by control type. The constructor starts a
 * background task that creates the dual-string manager, and the rest of the initialization is then
 * queued through BeginInvoke, so the manager exists before any row receives it. Working drives the
 * busy state of the UI. Its setter is ignored until loading has finished and while a copy-down
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    public class OptimizerInitialConditionsViewModel : ViewModel, IReset
    {
        /// <summary>
        /// The Well Optimizer operation that this view model handles
        /// </summary>
        private readonly WellOptimizerOperation _operation;

        /// <summary>
        /// Manages the dual strings available to the rows
        /// </summary>
        private OptimizerDualStringManager optimizerDualStringManager;

        public override string Title { get; } = CoreStrings.OptimizerInitialConditions;

        /// <summary>
        /// A Token that is used to check for busyness of the ViewModel via disposal
        /// </summary>
        private IDisposable StartWorking
        {
            // A new token sets Working on activation and clears it on dispose. While a token is
            // still open, callers get a no-op disposable, so only the outer scope clears Working.
            get
            {
                if (_startWorking == null || _startWorking.IsDisposed)
                {
                    _startWorking = new DisposableToken(() => { Working = true; }, () => { Working = false; });
                    _startWorking.Activate();
                    return _startWorking;
                }

                return new DummyDisposable(); // Token already open
            }
        }

        /// <summary>
        /// Indicates if the ViewModel has gotten passed its background initial loading
        /// </summary>
        public bool FinishedLoading { get; set; }

        public bool CopyDownActionOngoing { get; set; }

        public ListCollectionView ViewModels
        {
            // Returns null until the rows exist. The view is created lazily over the current list,
            // and it is reset to null whenever the list is replaced.
            get
            {
                if(InitCondRowViewModels == null) return null;

                if (_viewModels == null)
                {
                   _viewModels = (ListCollectionView)CollectionViewSource.GetDefaultView(InitCondRowViewModels);
                   _viewModels.Filter = ConstraintTypeFilter;
                }

                return _viewModels;
            }
        }

        /// <summary>
        /// Control types that are missing from this map are hidden by every filter except All.
        /// </summary>
        private readonly Dictionary<OptimizerConstraintTypes, ConstraintTypesFilterEnum> typeFilterMap =
            new Dictionary<OptimizerConstraintTypes, ConstraintTypesFilterEnum>
            {
                {OptimizerConstraintTypes.Gaslift, ConstraintTypesFilterEnum.Gaslift},
                {OptimizerConstraintTypes.Choke, ConstraintTypesFilterEnum.Choke},
                {OptimizerConstraintTypes.ESP, ConstraintTypesFilterEnum.ESP},
                {OptimizerConstraintTypes.PCP, ConstraintTypesFilterEnum.PCP},
            };


        private ConstraintTypesFilterEnum selectedConstraintTypeFilter;

        /// <summary>
        /// The constraint type the rows are filtered by
        /// </summary>
        public ConstraintTypesFilterEnum SelectedConstraintTypeFilter
        {
            get => selectedConstraintTypeFilter;
            // After the filter is refreshed, enumerating the view gives only the rows that pass,
            // and only those rows refresh their selected dual string.
            set
            {
                selectedConstraintTypeFilter = value;
                OnPropertyChanged(nameof(SelectedConstraintTypeFilter));
                _viewModels?.Refresh();
                if (_viewModels == null) return;
                foreach (InitCondRowViewModel cvm in _viewModels.OfType<InitCondRowViewModel>())
                {
                    cvm.RefreshSelectedDualStringViewModel();
                }
            }
        }

        public enum ConstraintTypesFilterEnum
        {
            All,
            Gaslift,
            ESP,
            PCP,
            Choke
        }

        /// <summary>
        /// List of the well control row viewmodels for the LocalOptimizerConstraints. Corresponds to the UI rows in the grid
        /// </summary>
        public List<InitCondRowViewModel> InitCondRowViewModels { get; set; }

        public Action<bool> WorkingAction => SetWorkingForMultipleRows;

        /// <summary>
        /// The flag is set directly on _working because the setter would ignore it during a
        /// copy-down. On completion the copy-down flag is cleared first, so that Working = false
        /// takes effect. The rows' dual-string lists are then rebuilt, since OnDualStringListUpdate
        /// skipped those updates while the copy-down was running.
        /// </summary>
        private void SetWorkingForMultipleRows(bool b)
        {
            if (b)
            {
                _working = true;
                CopyDownActionOngoing = true;
                OnPropertyChanged(nameof(Working));
            }
            else
            {
                CopyDownActionOngoing = false;
                Working = false;
                UpdateViewModelsInBackground();
            }
        }


        /// <summary>
        /// Indicated that the viewmodel is currently busy doing some work.
        /// The UI is altered based on this value
        /// </summary>
        public bool Working
        {
            get => _working;
            set
            {
                // Before loading completes, _working stays true, as set in the constructor, so the
                // UI stays busy.
                if (!FinishedLoading)
                {
                    return;
                }

                if (CopyDownActionOngoing)
                {
                    return;
                }
                _working = value;
                OnPropertyChanged(nameof(Working));
            }
        }


        /// <summary>
        /// Resets the viewmodel
        /// </summary>
        public void Reset()
        {
            ResetInitialConditions(true);
        }


        /// <summary>
        /// Resets the list of viewmodels from the active wells in the network; wells with no active perforation are ignored. Also registers all new rows for content validation
        /// </summary>
        /// <param name="sendPropertChangedMessage"></param>
        public void ResetInitialConditions(bool sendPropertChangedMessage)
        {
            // If checking or building a well's row throws, the exception is written to the console
            // and only that well is skipped.
            List<InitCondRowViewModel> list = new List<InitCondRowViewModel>();
            foreach (var item in _operation.LocalConstraints)
            {
                WellHead head = item.BoundaryNode as WellHead;
                if (head == null) continue;
                if (!head.IsActive) continue;
                try
                {
                    if (!head.AllEquipments<Perforation>().Any(p => p.IsActive))
                    {
                        continue;
                    }
                    if ((head.IsGasliftWell || head.IsChokeWell || head.IsPcpWell
                         || head.IsEspWell))
                    {
                        InitCondRowViewModel vm =
                            new InitCondRowViewModel(_operation, head, item, optimizerDualStringManager);
                        RegisterContent(vm);
                        list.Add(vm);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }

            }

            var result = list.OrderBy(v => v.Name).ToList();

            InitCondRowViewModels = result;

            // Clearing the view makes the next ViewModels read wrap the new list.
            _viewModels = null;
            if (sendPropertChangedMessage)
            {
                OnPropertyChanged(nameof(ViewModels));
            }
        }

        /// <summary>
        /// Skipped during a copy-down, because SetWorkingForMultipleRows runs the same update when
        /// the copy-down ends.
        /// </summary>
        private void OnDualStringListUpdate(object sender, EventArgs e)
        {
            if (CopyDownActionOngoing)
            {
                return;
            }

            UpdateViewModelsInBackground();
        }

        private void UpdateViewModelsInBackground()
        {
            Working = true;

            // The row updates run in the queued action, and only after they finish are Working
            // cleared and the filter reapplied.
            BeginInvoke(() => {
                UpdateViewModels();
                Working = false;
                _viewModels?.Refresh();
            });
        }

        /// <summary>
        /// Initialize the content of the Initial conditions
        /// </summary>
        private void Initialize()
        {
            // The operation's initial conditions are reset before the rows are built from its
            // LocalConstraints.
            _operation.ResetInitialConditions();
            ResetInitialConditions(false);
        }

        private void CreateDualStringManager()
        {
            // The busy callback goes through the Working setter, so the manager's SetBusy calls
            // obey the same loading and copy-down guards.
            optimizerDualStringManager = new OptimizerDualStringManager(_operation, b => Working = b);
            optimizerDualStringManager.DualStringListUpdated += OnDualStringListUpdate;
        }

        private void UpdateViewModels()
        {
            if (InitCondRowViewModels == null) return;
            foreach (InitCondRowViewModel rowVm in InitCondRowViewModels)
            {
                rowVm.InitializeDualStringViewModels();
            }
        }


        private void InitializeAsync()
        {
            Initialize();
            _viewModels = null;
            OnPropertyChanged(nameof(ViewModels));
            // FinishedLoading is set before Working = false, because the setter ignores the value
            // until loading has finished.
            FinishedLoading = true;
            Working = false;
        }


        /// <summary>
        /// Explicitly starts the Initialize procedure in a background task, and registers the task
        /// </summary>
        public OptimizerInitialConditionsViewModel(WellOptimizerOperation op)
        {
            // This assigns the field directly because the Working setter is ignored until loading
            // finishes. The grid shows as busy until InitializeAsync clears the flag.
            _working = true;
            _operation = op;
            RegisterTask(Task.Factory.StartNew(CreateDualStringManager).ContinueWith((task) => BeginInvoke(() => InitializeAsync())));
        }

        private bool ConstraintTypeFilter(object obj)
        {
            // Example: with the ESP filter, a row whose selected type is ESP maps to ESP and is
            // shown, and a gas-lift row maps to Gaslift and is hidden. The cast expects every item
            // in the view to be an InitCondRowViewModel.
            if (selectedConstraintTypeFilter == ConstraintTypesFilterEnum.All)
            {
                return true;
            }
            InitCondRowViewModel constraint = (InitCondRowViewModel)obj;
            OptimizerConstraintTypes selectedType = constraint.SelectedControlledType.ConstraintType;
            if (!typeFilterMap.ContainsKey(selectedType))
            {
                return false;
            }

            return typeFilterMap[selectedType] == selectedConstraintTypeFilter;
        }

        private DisposableToken _startWorking;

        /// <summary>
        /// ListCollectionView of the ViewModels
        /// </summary>
        private ListCollectionView _viewModels;

        /// <summary>
        /// Stores the value of the Working-field
        /// </summary>
        private bool _working;

        /// <summary>
        /// Internal dummy class
        /// </summary>
        private class DummyDisposable : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
