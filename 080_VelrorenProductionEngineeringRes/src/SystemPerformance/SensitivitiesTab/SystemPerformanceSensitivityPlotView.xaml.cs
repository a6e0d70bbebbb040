/*
 * WPF user control whose constructor just loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.SystemPerformance.SensitivitiesTab
{
    public partial class SystemPerformanceSensitivityPlotView : UserControl
    {
        public SystemPerformanceSensitivityPlotView()
        {
            // Builds the XAML-declared child elements; without this call the control renders
            // empty.
            InitializeComponent();
        }
    }
}
