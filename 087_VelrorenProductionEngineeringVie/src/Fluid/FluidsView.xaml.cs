/*
 * Code-behind for a WPF user control whose only logic is loading its XAML content; its attributes
 * exclude it from coverage and set FloatSize to Medium.
 */
namespace Velroren.Production.Engineering.Views.Fluid {
    
    
    /// <summary>
    /// FluidsView
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    [Velroren.Production.Engineering.UI.Infrastructure.ViewBehavior(FloatSize=Velroren.Production.Engineering.UI.SizeDimension.Medium)]
    public partial class FluidsView : System.Windows.Controls.UserControl {
        public FluidsView() {
            // InitializeComponent builds the control's content from its XAML, so named elements
            // are unusable until this call finishes.
            InitializeComponent();
        }
    }
}
