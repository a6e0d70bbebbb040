/*
 * Code-behind for a pump editor whose curves grid validates as one group: on load it gives the
 * grid a BindingGroup holding CurvesControlValidation, and ValidateCurves commits that group so
 * the rule runs again.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for PCPCatalogPumpEditorView.xaml
    /// </summary>
    [ViewBehavior(FloatSize = Velroren.Production.Engineering.UI.SizeDimension.ExtraLarge)]
    [ExcludeFromCodeCoverage]
    public partial class PCPCatalogPumpEditorView : UserControl
    {
        public PCPCatalogPumpEditorView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Commits the grid's group so pending cell values are pushed and its rules run; does
        /// nothing before a group exists.
        /// </summary>
        private void ValidateCurves(object sender, RoutedEventArgs e)
        {
            if (this.CurvesDataGrid.BindingGroup != null)
            {
                // Force coercion of the edit
                this.CurvesDataGrid.BindingGroup.CommitEdit();
            }
        }

        private void CurvesDataGridLoaded(object sender, RoutedEventArgs e)
        {
            if (this.CurvesDataGrid.BindingGroup == null)
            {
                this.CurvesDataGrid.BindingGroup = new BindingGroup { NotifyOnValidationError = true };
            }

            if (this.DataContext != null)
            {
                // The rules are replaced inside a BeginEdit/CommitEdit pair so the new rule checks
                // current values at once; this is skipped while DataContext is null.
                this.CurvesDataGrid.BindingGroup.BeginEdit();
                this.CurvesDataGrid.BindingGroup.ValidationRules.Clear();
                this.CurvesDataGrid.BindingGroup.ValidationRules.Add(new CurvesControlValidation());
                this.CurvesDataGrid.BindingGroup.CommitEdit();
            }
        }
    }
}
