/*
 * Code-behind for a WPF user control that adds no behavior of its own; the constructor only loads
 * the layout from its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Flowline
{
    /// <summary>
    /// Interaction logic for FlowlineLandPipeHeatTransferSimpleView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class FlowlineLandPipeHeatTransferSimpleView : UserControl
    {
        public FlowlineLandPipeHeatTransferSimpleView()
        {
            // Builds the control's elements from the compiled markup, so without this call the
            // control would show nothing.
            InitializeComponent();
        }
    }
}
