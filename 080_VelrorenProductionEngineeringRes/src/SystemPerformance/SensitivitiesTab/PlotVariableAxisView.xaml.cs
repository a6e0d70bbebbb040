/*
 * WPF user control whose code-behind only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.SystemPerformance.SensitivitiesTab
{
    /// <summary>
    ////   Interaction logic for PlotVariableAxisView.xaml
    /// </summary>
    public partial class PlotVariableAxisView : UserControl
    {
        public PlotVariableAxisView()
        {
            // Builds the elements declared in the XAML; without this call the control renders
            // empty.
            InitializeComponent();
        }
    }
}
