using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Views.Well.HeatTransfer
{
    /// <summary>
    /// Interaction logic for HeatTransferGridSpecify.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class HeatTransferGridSpecify : UserControl
    {
        /// <summary>
        /// Set only in SurveyGrid_Loaded and only when the DataContext is a
        /// BoreholeHeatTransferViewModel; while it is null, UpdateGrid and DataContext changes have
        /// no effect.
        /// </summary>
        private BindingGroup gridBindingGroup;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public HeatTransferGridSpecify()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Force the grid to be committed.
        /// </summary>
        public void UpdateGrid()
        {
            if (gridBindingGroup != null)
            {
                gridBindingGroup.CommitEdit();
            }
        }

        /// <summary>
        /// Grid Data context changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var boreholeHeatTransfer = DataContext as BoreholeHeatTransferViewModel;
            // If the grid has not loaded yet, this exits early; SurveyGrid_Loaded attaches the
            // rule later using whatever DataContext is current then.
            if (boreholeHeatTransfer == null || this.gridBindingGroup == null)
            {
                return;
            }

            // resetting validation rules
            AddBoreholeHeatTransferValidation(boreholeHeatTransfer, this.gridBindingGroup);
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

            // An existing binding group on the grid is kept, and a new one is made only when none
            // exists, so this control never throws away a group it did not create.
            if (datagrid.BindingGroup == null)
            {
                // With NotifyOnValidationError set, a failed row check raises Validation.Error,
                // which lets the grid show the error.
                datagrid.BindingGroup = new BindingGroup {NotifyOnValidationError = true};
            }

            var boreholeHeatTransfer = DataContext as BoreholeHeatTransferViewModel;
            if (boreholeHeatTransfer == null)
            {
                return;
            }

            // Ties the rule to the view model current at load time; any later DataContext change
            // replaces it through OnDataContextChanged.
            this.AddBoreholeHeatTransferValidation(boreholeHeatTransfer, datagrid.BindingGroup);

            //setting binded grid to class variable to use later
            this.gridBindingGroup = datagrid.BindingGroup;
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
            // Clear followed by Add keeps the group at one rule, so a rule bound to an earlier
            // view model never lingers after the DataContext changes.
            bindingGroup.ValidationRules.Clear();
            bindingGroup.ValidationRules.Add(validationRow);

            // This commit checks the rows already in the grid against the new rule at once, not
            // only rows edited later.
            bindingGroup.CommitEdit();
        }

        /// <summary>
        /// Event for checking survey table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Surveys_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Commits on every focus loss, so an invalid row is flagged as soon as the user leaves
            // the grid.
            UpdateGrid();
        }
    }
}
