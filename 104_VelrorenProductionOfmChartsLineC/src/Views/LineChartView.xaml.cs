// Written for this build: the first commit's line analysis shows this view (its chart control and
// dock manager are read by the analysis and the helpers) but no part holds it. Only the members
// that its callers use.
using System.Windows;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Interfaces;
using Velroren.Production.Ofm.Charts.LineChart.Behaviors;
using Velroren.Production.Ofm.Charts.LineChart.Utilities;
using Velroren.Production.Ofm.Charts.LineChart.ViewModels;
using Velroren.Production.Ofm.Common.Dashboard;

namespace Velroren.Production.Ofm.Charts.LineChart.Views
{
    /// <summary>
    /// The view of a line analysis: the chart control whose chart the view model fills, the legend
    /// and, in edit mode, the editor. Clicks on the chart and legend pick items for the inspector.
    /// The chart's X axis zoom is shared with the charts of its dashboard on the same channel.
    /// </summary>
    public partial class LineChartView : IDataChartContainer, ISyncView, IAnalysisView
    {
        public LineChartView()
        {
            InitializeComponent();
            InspectorPickBehavior.SetIsEnabled(ChartControl.XmDataChart, true);
        }

        public DataChartControl ChartControl => DataChart;

        /// <summary>The dock manager of the dashboard the chart is shown in (set by the host).</summary>
        public IDockControlManager DockControlManager { get; set; }

        public LineGraphViewModel GraphViewModel => DataContext as LineGraphViewModel;

        GraphViewModelBase IAnalysisView.ViewModel
        {
            get { return GraphViewModel; }
            set { DataContext = value; }
        }

        public string SyncChannel => GraphViewModel?.SyncChannel;

        public AxisScaleViewModel SyncAxisScale => GraphViewModel?.XAxis?.AxisScale;

        public XamDataChart SyncChart => ChartControl.XmDataChart;

        /// <summary>Shows the whole chart again.</summary>
        public void SyncDefaultZoom()
        {
            ChartControl.XmDataChart.WindowRect = new Rect(0, 0, 1, 1);
        }

        /// <summary>Lets the charts on the chart's channel take up its zoom.</summary>
        public void TriggerSyncChannelOnPropertyUpdate()
        {
            this.SynchronizeDefaultZoom(SyncChannel);
        }
    }
}
