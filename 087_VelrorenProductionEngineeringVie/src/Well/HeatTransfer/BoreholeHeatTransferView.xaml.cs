/*
 * Code-behind for the heat transfer editor view. A selection change in either combo box, and every
 * validation pass, refreshes the same two grids through one shared helper. Loading and unloading
 * are routed to the OnLoaded and OnUnloaded handlers.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Velroren.Production.Engineering.Views.Well.HeatTransfer
{
    /// <summary>
    /// Interaction logic for BoreholeHeatTransferView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class BoreholeHeatTransferView : WellEditorValidationUpdate
    {
        /// <summary>
        /// Constructor for class
        /// </summary>
        public BoreholeHeatTransferView()
        {
            InitializeComponent();
            Loaded += new System.Windows.RoutedEventHandler(OnLoaded);
            Unloaded += new System.Windows.RoutedEventHandler(OnUnloaded);
        }

        /// <summary>
        /// Both combo handlers ignore the sender and the event data, so any selection change
        /// triggers a full refresh of both grids.
        /// </summary>
        private void ComboUValueOptions_SelectedValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateGrids();
        }

        private void ComboTempOptions_SelectedValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateGrids();
        }
        /// <summary>
        /// Validate the control values.
        /// </summary>
        public override void ValidateControls()
        {
            // Validation here only refreshes the grids; this method checks or rejects nothing
            // itself.
            UpdateGrids();
        }

        private void UpdateGrids()
        {
            // Both grids are always refreshed together, calculated first, whatever triggered the
            // update.
            GridCalculate.UpdateGrid();
            GridSpecify.UpdateGrid();
        }

        /// <summary>
        /// Header for view
        /// </summary>
        public override string HeaderLabel => CoreStrings.HeatTransfer;
    }
}
