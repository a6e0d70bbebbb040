/*
 * Code-behind for a WPF user control whose content is declared only in XAML, loaded by
 * InitializeComponent.
 */
namespace Velroren.Production.Engineering.Results.Gaslift {
    using System.Windows.Controls;
    
    
    /// <summary>
    /// GLDiagnosticsPlotsView
    /// </summary>
    public partial class GLDiagnosticsPlotsView : UserControl {
        
        public GLDiagnosticsPlotsView() {
            InitializeComponent();
        }
    }
}
