/*
 * Adds validation to the pump editor's curves and stages data grids. On each grid's Loaded event
 * it ensures a BindingGroup that raises validation errors. Once a DataContext exists, it replaces
 * the group's rules with one grid-specific rule and runs them through a begin/commit cycle. The
 * Validate handlers re-run those rules by committing the group, and skip any grid whose group is
 * still null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for ESPCatalogPumpEditorView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = SizeDimension.ExtraLarge)]
    public partial class ESPCatalogPumpEditorView : UserControl
    {
        public ESPCatalogPumpEditorView()
        {
            InitializeComponent();
        }

        void ValidateCurves(object sender, RoutedEventArgs e)
        {
            if (this.CurvesDataGrid.BindingGroup != null)
                this.CurvesDataGrid.BindingGroup.CommitEdit();
        }

        void ValidateStages(object sender, RoutedEventArgs e)
        {
            if (this.PumpStageGrid.BindingGroup != null)
                this.PumpStageGrid.BindingGroup.CommitEdit();
        }

        private void CurvesGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.CurvesDataGrid.BindingGroup == null)
                this.CurvesDataGrid.BindingGroup = new BindingGroup { NotifyOnValidationError = true };

            // With no DataContext there are no bound rows to check, so rule setup is skipped on
            // this load, though the group has already been created.
            if (this.DataContext != null)
            {
                this.CurvesDataGrid.BindingGroup.BeginEdit();
                // Clearing first stops repeated Loaded events, which WPF raises each time the grid
                // re-enters the visual tree, from stacking duplicate rule instances.
                this.CurvesDataGrid.BindingGroup.ValidationRules.Clear();
                this.CurvesDataGrid.BindingGroup.ValidationRules.Add(new CurvesControlValidation());
                this.CurvesDataGrid.BindingGroup.CommitEdit();
            }
        }

        private void StagesGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.PumpStageGrid.BindingGroup == null)
                this.PumpStageGrid.BindingGroup = new BindingGroup { NotifyOnValidationError = true };

            if (this.DataContext != null)
            {
                this.PumpStageGrid.BindingGroup.BeginEdit();
                this.PumpStageGrid.BindingGroup.ValidationRules.Clear();
                this.PumpStageGrid.BindingGroup.ValidationRules.Add(new StagesControlValidation());
                this.PumpStageGrid.BindingGroup.CommitEdit();
            }
        }
    }
}
