/*
 * Code-behind for a grid of gas lift injections that ties WPF group validation to the well's gas
 * lift rules. When the grid loads, it makes sure the grid has a BindingGroup, installs a
 * ViewModelBindingGroupValidation rule and stores the group in gridBindingGroup. Because
 * gridBindingGroup is set only at that point, a DataContext change before the first load does
 * nothing, and a later change installs the rule again. Lost focus, selection changes and the view
 * model's ValidationNeedTriggeredAction all go through UpdateValidation. UpdateValidation queues a
 * commit of the stored group and then invokes ValidationTriggeredAction for the host.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Views.Well
{
    public partial class GasLiftInjectListGridView : WellEditorValidationUpdate
    {
        /// <summary>
        /// Dependency property holding the injection rows for the grid, settable from XAML binding.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceBindingProperty =
            DependencyProperty.Register("ItemsSourceBinding", typeof(GridItemCollection<ViewModelGridItem<GasLiftInjection>>),
                                        typeof(GasLiftInjectListGridView), new PropertyMetadata(null));

        /// <summary>
        /// Dependency property holding the command used to add a row; its identity also picks which
        /// tubing the validation rule checks.
        /// </summary>
        public static readonly DependencyProperty NewItemCommandBindingProperty =
            DependencyProperty.Register("NewItemCommandBinding", typeof(ICommand), typeof(GasLiftInjectListGridView),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Dependency property holding the collection of selected rows.
        /// </summary>
        public static readonly DependencyProperty SelectItemsBindingProperty =
            DependencyProperty.Register("SelectItemsBinding", typeof(ObservableCollection<ViewModelGridItem<GasLiftInjection>>),
                                        typeof(GasLiftInjectListGridView), new PropertyMetadata(null));

        /// <summary>
        /// Set only in GasLiftGrid_OnLoaded; while it is null, DataContext changes and UpdateGrid
        /// do nothing.
        /// </summary>
        private BindingGroup gridBindingGroup;
        public GasLiftInjectListGridView()
        {
            InitializeComponent();
            DataContextChanged += GasLiftInjectionListView_DataContextChanged;
        }

        private void GasLiftInjectionListView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var gasLiftInjectionListViewModel = DataContext as GasLiftInjectionListViewModel;
            // A context that is not a GasLiftInjectionListViewModel, or a grid that has not loaded
            // yet, leaves the validation unchanged.
            if (gasLiftInjectionListViewModel == null || gridBindingGroup == null)
                return;

            AddGasLiftViewModeValidation(gridBindingGroup, gasLiftInjectionListViewModel);
        }

        private void AddGasLiftViewModeValidation(BindingGroup bindingGroup, GasLiftInjectionListViewModel gasLiftInjectionListViewModel)
        {
            // BeginEdit, replacing the rules, then CommitEdit forces the group to validate again
            // with the new rule.
            bindingGroup.BeginEdit();
            var validationForTubingOneOnly = new ViewModelBindingGroupValidation
            {
                IsValidationForSecondTubing = !ReferenceEquals(NewItemCommandBinding, gasLiftInjectionListViewModel.CreateNewItemCommand)                                                        
            };
            // Clearing first keeps exactly one rule on the group, even when this runs again after
            // a DataContext change.
            bindingGroup.ValidationRules.Clear();
            bindingGroup.ValidationRules.Add(validationForTubingOneOnly);
            //There are more blustering step to raise a validation error. It requires to commit and begin edit again. otherwise error was not refreseh and rearies validation for already existing property.
            bindingGroup.CommitEdit();
        }

        private void Button_catalog_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Leaving the event unhandled lets the button's normal click and command run after the
            // parameter is set.
            e.Handled = false;
            var button = (Button)sender;
            if (button == null)
                return;
            // The button's Tag is expected to hold its DataGridRow; the row's data item becomes
            // the command parameter, so the command acts on that row.
            var item = (DataGridRow)button.Tag;
            if (item == null)
                return;
            button.CommandParameter = item.Item;
        }

        private void GasLiftGrid_OnLoaded(object sender, RoutedEventArgs e)
        {
            var dataGrid = sender as CustomDataGrid;
            if (dataGrid == null)
                return;

            if (dataGrid.BindingGroup == null)
            {
                // A BindingGroup set in XAML is kept; NotifyOnValidationError makes failures raise
                // Validation.Error events.
                dataGrid.BindingGroup = new BindingGroup // overide default data grid behaviour
                {
                    NotifyOnValidationError = true
                };
            }
            
            var gasLiftInjectionListViewModel = DataContext as GasLiftInjectionListViewModel;
            if (gasLiftInjectionListViewModel != null)
            {
                // Lets the view model ask for revalidation through the same path as focus and
                // selection changes.
                gasLiftInjectionListViewModel.ValidationNeedTriggeredAction += UpdateValidation;
                AddGasLiftViewModeValidation(dataGrid.BindingGroup, gasLiftInjectionListViewModel);
                gridBindingGroup = dataGrid.BindingGroup;
            }
        }

        private void GasLiftGrid_OnLostFocus(object sender, RoutedEventArgs e)
        {
            UpdateValidation();
        }

        private void GasLiftGrid_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateValidation();
        }

        private void UpdateValidation()
        {
            UpdateGrid();
            // Runs right away, before the commit queued by UpdateGrid has executed.
            ValidationTriggeredAction?.Invoke();
        }

        /// <summary>
        /// Binding group is updated asynchonous way, this method will ensure to force commit them in UI thread
        /// </summary>
        public void UpdateGrid()
        {
            // BeginInvoke puts the commit behind work already queued on the UI thread, so pending
            // binding updates reach the group first.
            Dispatcher.BeginInvoke(new Action(
                () =>
                {
                    gridBindingGroup?.CommitEdit();
                }));
        }

        /// <summary>
        /// Callback set by the host and invoked after each revalidation request; it may be null.
        /// </summary>
        public Action ValidationTriggeredAction { get; set; }

        public GridItemCollection<ViewModelGridItem<GasLiftInjection>> ItemsSourceBinding
        {
            get => (GridItemCollection<ViewModelGridItem<GasLiftInjection>>)GetValue(ItemsSourceBindingProperty);
            set => SetValue(ItemsSourceBindingProperty, value);
        }

        public ICommand NewItemCommandBinding
        {
            get => (ICommand)GetValue(NewItemCommandBindingProperty);
            set => SetValue(NewItemCommandBindingProperty, value);
        }

        public ObservableCollection<ViewModelGridItem<GasLiftInjection>> SelectItemsBinding
        {
            get => (ObservableCollection<ViewModelGridItem<GasLiftInjection>>)GetValue(SelectItemsBindingProperty);
            set => SetValue(SelectItemsBindingProperty, value);
        }
    }
}
