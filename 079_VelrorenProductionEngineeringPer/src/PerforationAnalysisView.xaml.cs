/*
 * WPF user control code-behind that builds its XAML layout and commits bGroup's pending edits
 * whenever a validation element's enabled state changes.
 */
namespace Velroren.Production.Engineering.PerforationAnalysis {
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// Interaction logic for PerforationAnalysisView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class PerforationAnalysisView : System.Windows.Controls.UserControl {
        
        public PerforationAnalysisView() {
            this.InitializeComponent();
        }
        
        private void ValidationElement_OnIsEnabledChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
            // Runs on both enable and disable, committing edits made before the toggle.
            this.bGroup.CommitEdit();
        }
    }
}
