/*
 * Code-behind for a user control whose only logic commits pending edits in the tuning factor grid
 * when a check box is checked.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    [ExcludeFromCodeCoverage]
    public partial class DataMatchingOperationView : UserControl
    {
        #region construction

        public DataMatchingOperationView()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Some grids have no binding group, so the commit is skipped. Otherwise CommitEdit
            // validates and writes the pending values to their sources at once.
            if (tuningFactorGrid.BindingGroup != null)
            {
                tuningFactorGrid.BindingGroup.CommitEdit();
            }
        }
        #endregion
    }
}
