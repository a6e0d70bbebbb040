using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
    public class SumCurveType : AggregateCurveType, ICurveType
    {
        /// <summary>
        /// Gets or sets the line containing series.
        /// </summary>
        /// <value>
        /// The ofm linearea series.
        /// </value>
        private CurveContainerSeries LineSeries { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [chart data changed]. This is used to improve highlight performance
        /// </summary>
        /// <value>
        ///   <c>true</c> if [chart data changed]; otherwise, <c>false</c>.
        /// </value>
        public bool ChartDataChanged { get; set; }

        /// <summary>
        /// Initializes the specified ofm lineseries.
        /// </summary>
        /// <param name="ofmLineSeries">The ofm lineseries.</param>
        public void Initialize(CurveContainerSeries ofmLineSeries)
        {
            ChartDataChanged = true;
            LineSeries = ofmLineSeries;
            // The container is stored first because Title reads LineSeries to build the legend
            // header.
            InitializeAggregateChart(ofmLineSeries, false);
        }

        /// <summary>
        /// Adds the legend badge.
        /// </summary>
        /// <param name="ofmLineSeries">The ofm lineseries.</param>
        public void AddLegendBadge(CurveContainerSeries ofmLineSeries)
        {
            // The legend header uses Title, which depends on the container stored during
            // Initialize.
            AddLegendBadge(ofmLineSeries, Title);
        }

        /// <summary>
        /// Gets the title.
        /// Used as the header for the legend when this curve type is used
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get
            {
                // A variable-specific title is used only when the axis holds exactly one curve
                // container. Otherwise the plain "Sum" is kept.
                var baseTitle = "Sum";
                var yAxisViewModel = LineSeries?.YAxis?.Tag as IYAxisViewModel;
                var curveContainer =
                    yAxisViewModel?.CurveContainers.OfType<CurveContainer>().FirstOrDefault();

                if (curveContainer?.ContainerVariable != null && yAxisViewModel.CurveContainers.Count == 1)
                {
                    baseTitle = "Sum: " + curveContainer.ContainerVariable.DisplayName + " (" +
                                curveContainer.ContainerVariable.DisplayUnitsWithMultiplierName + ")";
                }
                return baseTitle;
            }
        }

        /// <summary>
        /// Renders the specified ofm lineseries.
        /// </summary>
        /// <param name="ofmLineSeries">The ofm lineseries.</param>
        /// <param name="ofmSeries"></param>
        /// <returns></returns>
        public IEnumerable<VisualHost> Render(CurveContainerSeries ofmLineSeries, CurveSeries ofmSeries)
        {
            // This type returns no visuals of its own.
            return new List<VisualHost>();
        }

        public void RenderBitmapSeries(BitmapData bitmap, CurveContainerSeries ofmLineSeries, int curveIndex, ScalerParams scalerParams, RenderType renderType)
        {

        }

        /// <summary>
        /// Builds the series collection.
        /// </summary>
        /// <param name="ofmLineSeries">The ofm lineseries.</param>
        /// <param name="series">The series.</param>
        /// <param name="scalerParams">The scaler parameters.</param>
        /// <param name="highlightChanged"></param>
        public void BuildSeriesCollection(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, bool highlightChanged)
        {
        }
    }
}
