using Velroren.Production.Ofm.Common.Dashboard;

namespace Velroren.Production.Ofm.Charts.CdfChart.Views
{
    /// <summary>
    /// The data chart of a CDF chart view model: its axes and curves come from the view model
    /// through the axis and curve generators; clicks on points pick entities.
    /// </summary>
    public partial class CdfChartView
    {
        public CdfChartView()
        {
            InitializeComponent();
        }

        /// <summary>The dock manager of the dashboard the chart is shown in (set by the host).</summary>
        public IDockControlManager DockControlManager { get; set; }
    }
}
