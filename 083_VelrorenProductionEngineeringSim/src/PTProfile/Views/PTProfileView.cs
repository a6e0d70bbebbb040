using Velroren.Production.Engineering.Simulation.PTProfile.ViewModels;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.PTProfile.Views
{
    [ExcludeFromCodeCoverage]
    public partial class PTProfileView : UserControl
    {
        public PTProfileView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the lost focus event of the sensitivity grid to commit the edit.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SensitivityGrid_LostFocus(object sender, RoutedEventArgs e)
        {
            // Pushes the pending grid edits to their sources when focus leaves; if a validation
            // rule fails, CommitEdit returns false and the sources keep their old values.
            this.SensitivityGridBindingGroup.CommitEdit();
        }
    }
}
