using System.Windows;
using Velroren.Production.Ofm.Charts.BarChart.Behaviors;

namespace Velroren.Production.Ofm.Charts.BarChart.Views
{
    /// <summary>
    /// The data chart of a bar chart view model: its axes and curves come from the view model
    /// through the axis and curve generators; the tooltip follows the mouse over the bars.
    /// </summary>
    public partial class BarChartView
    {
        private readonly CursorToolTipBehavior toolTip = new CursorToolTipBehavior();

        public BarChartView()
        {
            InitializeComponent();
            Loaded += (s, e) => toolTip.OnAttach(xmDataChart);
            Unloaded += (s, e) => toolTip.OnDetach(xmDataChart);
        }
    }
}
