/*
 * Code-behind for a WPF user control whose two handlers commit pending edits in named binding
 * groups, so the group's validation rules run and valid values reach their sources.
 */
namespace Velroren.Production.Engineering.Simulation.SystemAnalysis
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Common;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Ocean.Units;

    /// <summary>
    /// Interaction logic for SystemAnalysisView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class SystemAnalysisView : UserControl
    {
        public SystemAnalysisView()
        {
            // Loads the markup and creates the named binding groups the handlers use.
            InitializeComponent();
        }

        private void ValidateXAxisSensitivityVariable(object sender, RoutedEventArgs e)
        {
            this.xAxisSensitivityBindingGroup.CommitEdit();
        }

        /// <summary>
        /// Same as the x-axis handler, but for the remaining sensitivity variables.
        /// </summary>
        private void ValidateSensitivityVariables(object sender, RoutedEventArgs e)
        {
            this.OtherSensitivityBindingGroup.CommitEdit();
        }
    }
}
