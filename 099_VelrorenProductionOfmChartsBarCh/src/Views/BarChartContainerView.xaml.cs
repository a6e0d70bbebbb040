namespace Velroren.Production.Ofm.Charts.BarChart.Views
{
    /// <summary>
    /// The bar chart with its editor beside it while the chart is edited.
    /// </summary>
    public partial class BarChartContainerView
    {
        public BarChartContainerView()
        {
            InitializeComponent();
        }
    }
}
