/*
 * WPF user control code-behind whose only logic is building the control from its XAML markup.
 */
namespace Velroren.Production.Engineering.PerforationAnalysis {
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for PerforationAnalysisResultsView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class PerforationAnalysisResultsView : System.Windows.Controls.UserControl {
        
        public PerforationAnalysisResultsView() {
            // Must run first so named elements exist.
            this.InitializeComponent();
        }
    }
}
