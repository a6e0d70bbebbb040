using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Views.Well.HeatTransfer
{
    /// <summary>
    /// Interaction logic for HeatTransferGridCalculate.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class HeatTransferGridCalculate : UserControl
    {
        /// <summary>
        /// Holds the grid's binding group once the grid has loaded; until then it stays null and
        /// commits and DataContext changes do nothing.
        /// </summary>
        private BindingGroup gridBindingGroup;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public HeatTransferGridCalculate()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Commits the grid
        /// </summary>
        public void UpdateGrid()
        {
            gridBindingGroup?.CommitEdit();
        }

        /// <summary>
        /// Grid Data context changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var boreholeHeatTransfer = DataContext as BoreholeHeatTransferViewModel;
            // A DataContext change that comes before the grid has loaded is skipped here, because
            // SurveyGrid_Loaded adds the rule itself once the grid exists.
            if (boreholeHeatTransfer == null || gridBindingGroup == null)
            {
                return;
            }

            // resetting validation rules
            AddBoreholeHeatTransferValidation(boreholeHeatTransfer, gridBindingGroup);
        }

        /// <summary>
        /// Validation for empty boreholes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SurveyGrid_Loaded(object sender, RoutedEventArgs e)
        {
            var datagrid = sender as CustomDataGrid;
            if (datagrid == null)
            {
                return;
            }

            // A binding group already set on the grid is reused, so rules attached elsewhere share
            // the same group and get replaced when this grid adds its own.
            if (datagrid.BindingGroup == null)
            {
                // NotifyOnValidationError raises Validation.Error events when the row rule fails,
                // so the failure can be shown to the user.
                datagrid.BindingGroup = new BindingGroup {NotifyOnValidationError = true};
            }

            //setting binded grid to class variable to use later
            gridBindingGroup = datagrid.BindingGroup;

            var boreholeHeatTransfer = DataContext as BoreholeHeatTransferViewModel;
            if (boreholeHeatTransfer == null)
            {
                return;
            }

            // The rule is built from the view model that is current at load time, so each row is
            // checked against that view model's borehole settings.
            AddBoreholeHeatTransferValidation(boreholeHeatTransfer, datagrid.BindingGroup);
        }

        /// <summary>
        /// Adds empty borehole validation
        /// </summary>
        /// <param name="vm">Borehole heat transfer viewmodel</param>
        /// <param name="bindingGroup">Datagrid binding group</param>
        private void AddBoreholeHeatTransferValidation(BoreholeHeatTransferViewModel vm, BindingGroup bindingGroup)
        {
            //for reset bindings
            bindingGroup.BeginEdit();

            //adding validation rule
            var validationRow = new BoreholeHeatTransferValidation(vm);
            // Clearing first keeps exactly one row rule; without it, every load or DataContext
            // change would stack another rule that still points to an old view model.
            bindingGroup.ValidationRules.Clear();
            bindingGroup.ValidationRules.Add(validationRow);

            // Committing right after the rule is added runs the new rule at once against the rows
            // already in the grid.
            bindingGroup.CommitEdit();
        }

        /// <summary>
        /// Event for checking survey table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the grid commits its pending edits, so the row rule runs without waiting for
            // a later save.
            UpdateGrid();
        }
    }
}
