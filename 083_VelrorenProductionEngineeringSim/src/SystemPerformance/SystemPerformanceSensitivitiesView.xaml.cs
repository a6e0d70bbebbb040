/*
 * Code-behind for the sensitivities view. It follows the current view model's PropertyChanged
 * through DataContextChanged, and subscribes to IsActiveChanged on the sensitivity-variable
 * columns while the view is loaded. When IsPermuted changes or a column's activity changes, it
 * refreshes the grid items, deferred until the dispatcher is idle. It also commits pending edits
 * in the binding group.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Velroren.Production.Engineering.Results.SystemPerformance;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Simulation.SystemPerformance
{
    /// <summary>
    /// Interaction logic for SystemPerformanceSensitivitiesView.xaml
    /// </summary>
    public partial class SystemPerformanceSensitivitiesView : UserControl
    {
        public SystemPerformanceSensitivitiesView()
        {
            InitializeComponent();
            // Unhooks the old view model and hooks the new one, so only the current context
            // triggers refreshes.
            DataContextChanged += OnDataContextChanged;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Only columns present at load time are subscribed; OnUnloaded removes the same handlers
        /// from the same column collection.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            foreach (var column in SensVarGrid.Columns)
            {
                if (column is CustomDataGridSensitivityVariableColumn svColumn)
                {
                    svColumn.IsActiveChanged += OnColumnIsActiveChanged;
                }
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            foreach (var column in SensVarGrid.Columns)
            {
                if (column is CustomDataGridSensitivityVariableColumn svColumn)
                {
                    svColumn.IsActiveChanged -= OnColumnIsActiveChanged;
                }
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is SystemPerformanceSensitivitiesViewModel oldVm)
            {
                oldVm.PropertyChanged -= OnViewModelPropertyChanged;
            }

            if (e.NewValue is SystemPerformanceSensitivitiesViewModel newVm)
            {
                newVm.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SystemPerformanceSensitivitiesViewModel.IsPermuted))
            {
                // Re-runs validation on the binding group without pushing values to their sources,
                // then queues the refresh.
                SensitivityBindingGroup.ValidateWithoutUpdate();
                ScheduleGridRefresh();
            }
        }

        private void OnColumnIsActiveChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ScheduleGridRefresh();
        }

        /// <summary>
        /// Each call queues its own refresh. ApplicationIdle runs it only after higher-priority
        /// dispatcher work such as layout and rendering.
        /// </summary>
        private void ScheduleGridRefresh()
        {
            // we wait till everything settles down in UI schedule refresh 
            Dispatcher.BeginInvoke(new Action(() => { SensVarGrid.Items.Refresh(); }), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// CommitEdit validates the binding group and, if validation passes, updates the bound
        /// sources.
        /// </summary>
        private void ValidateSensitivityVariables(object sender, RoutedEventArgs e)
        {
            SensitivityBindingGroup.CommitEdit();
        }
    }
}
