/*
 * Code-behind for a WPF editor whose curves grid is checked by a binding group: loading the grid
 * attaches the group and its rule, and the ValidateCurves handler later commits the group to rerun
 * that check.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Catalog
{
    [ViewBehavior(FloatSize = SizeDimension.Large)]
    [ExcludeFromCodeCoverage]
    public partial class CentrifugalCompressorCatalogEditor : UserControl
    {
        public CentrifugalCompressorCatalogEditor()
        {
            InitializeComponent();
        }

        private void ValidateCurves(object sender, RoutedEventArgs e)
        {
            // The group can be null until CurvesGrid_Loaded creates one, so committing is skipped
            // until then.
            if (CurvesDataGrid.BindingGroup != null)
                CurvesDataGrid.BindingGroup.CommitEdit();
        }

        private void CurvesGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if (CurvesDataGrid.BindingGroup == null)
                CurvesDataGrid.BindingGroup = new BindingGroup { NotifyOnValidationError = true };

            if (DataContext != null)
            {
                CurvesDataGrid.BindingGroup.BeginEdit();
                // Clearing first keeps repeated Loaded events from stacking duplicate rules.
                CurvesDataGrid.BindingGroup.ValidationRules.Clear();
                CurvesDataGrid.BindingGroup.ValidationRules.Add(new CurvesControlValidation());
                // Committing right after BeginEdit runs the new rule once at load.
                CurvesDataGrid.BindingGroup.CommitEdit();
            }
        }
    }
}
