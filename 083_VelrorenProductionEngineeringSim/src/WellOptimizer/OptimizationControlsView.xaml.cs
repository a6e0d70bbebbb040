/*
 * Code-behind for the optimization control view: once the control loads, and each time the gaslift
 * rate check toggles, it commits the control-variables panel's binding group.
 */
namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    [ExcludeFromCodeCoverage]
    public partial class OptimizationControlView : UserControl
    {
        public OptimizationControlView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Skipped when the panel has no binding group; committing runs the group's validation
            // rules and updates the sources only if they pass.
            if (ControlVariablesStack.BindingGroup != null)
            {
                ControlVariablesStack.BindingGroup.CommitEdit();
            }
        }

        private void GasliftRate_OnIsCheckedChanged(object sender, RoutedEventArgs e)
        {
            if (ControlVariablesStack.BindingGroup != null)
            {
                ControlVariablesStack.BindingGroup.CommitEdit();
            }
        }
    }
}
