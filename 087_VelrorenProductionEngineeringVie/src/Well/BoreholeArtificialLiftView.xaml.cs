/*
 * Attaches a BoreholeArtificialLiftValidation rule to the pump lift grid's binding group, then
 * commits that group again whenever the grid changes so the rule runs again. The grid's Loaded
 * handler creates the group if it has none, installs the rule, stores the group and hooks
 * UpdateGrid into the gas lift list's validation callback. A later DataContext change reinstalls
 * the rule only after that group has been stored. Losing focus and changing selection commit both
 * grids, and becoming visible first refreshes each equipment view model's validation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Interaction logic for BoreholeArtificialLiftView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class BoreholeArtificialLiftView : UserControl
    {
        /// <summary>
        /// Set only in PumpLiftGrid_OnLoaded when DataContext is the lift view model; until then it
        /// is null, so commits and DataContext-driven rule setup do nothing.
        /// </summary>
        private BindingGroup gridBindingGroup;

        public BoreholeArtificialLiftView()
        {
            InitializeComponent();
            DataContextChanged += BoreholeArtificialLiftView_DataContextChanged;
        }

        private void BoreholeArtificialLiftView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(DataContext is BoreholeArtificialLiftViewModel) || gridBindingGroup == null)
            {
                return;
            }

            AddBoreholeArtificialLiftValidation(gridBindingGroup);
        }

        private void AddBoreholeArtificialLiftValidation(BindingGroup bindingGroup)
        {
            bindingGroup.BeginEdit();
            var artificialLiftValidationRule = new BoreholeArtificialLiftValidation();
            // Clearing first leaves exactly one rule even when this runs again after a DataContext
            // change; the commit that follows runs the new rule on the current values.
            bindingGroup.ValidationRules.Clear();
            bindingGroup.ValidationRules.Add(artificialLiftValidationRule);
            bindingGroup.CommitEdit();
        }

        private void PumpLiftGrid_OnLoaded(object sender, RoutedEventArgs e)
        {
            var grid = sender as CustomDataGrid;
            if (grid == null)
            {
                return;
            }

            if (grid.BindingGroup == null)
            {
                grid.BindingGroup = new BindingGroup { NotifyOnValidationError = true };
            }

            if (DataContext is BoreholeArtificialLiftViewModel)
            {
                AddBoreholeArtificialLiftValidation(grid.BindingGroup);
                gridBindingGroup = grid.BindingGroup;
                // Delegate.Combine appends UpdateGrid to the handlers already on the gas lift
                // list's callback, so validation in that list also commits this grid.
                GasLiftInjectionListView.ValidationTriggeredAction = (Action) Delegate.Combine(GasLiftInjectionListView.ValidationTriggeredAction, new Action(UpdateGrid));
            }
        }

        private void BoreholeArtificialLiftView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                var boreholeArtificialLiftViewModel = DataContext as BoreholeArtificialLiftViewModel;

                if (boreholeArtificialLiftViewModel != null &&
                    boreholeArtificialLiftViewModel.ArtificialLiftEquipments != null &&
                    boreholeArtificialLiftViewModel.ArtificialLiftEquipments.Any())
                {
                    foreach (var item in boreholeArtificialLiftViewModel.ArtificialLiftEquipments)
                    {
                        if (item != null && item.ViewModel != null)
                        {
                            var artificialEquipmentViewModel = item.ViewModel as BoreholeArtificialLiftEquipmentViewModel;
                            if (artificialEquipmentViewModel != null)
                            {
                                artificialEquipmentViewModel.RefreshUIValidation();
                                // Runs once for each matching item, so several deferred commits
                                // can be queued.
                                UpdateGrid();
                            }
                        }
                    }
                }
            }
        }

        private void UpdateBothGrid()
        {
            UpdateGrid();
            GasLiftInjectionListView.UpdateGrid();
        }

        private void UpdateGrid()
        {
            // BeginInvoke queues the commit to run after the current handler returns, and the null
            // check happens at that later time, not when the commit is queued.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                gridBindingGroup?.CommitEdit();
            }));
        }

        private void PumpLiftGrid_OnLostFocus(object sender, RoutedEventArgs e)
        {
            UpdateBothGrid();
        }

        private void PumpLiftGrid_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateBothGrid();
        }
    }
}
