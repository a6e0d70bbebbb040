/*
 * Averaging form of the aggregate curve. Initialize records the container series for Title and
 * runs the shared aggregation with averaging on, so each X shows the mean Y of the visible curves.
 * The legend badge uses Title. The Render overload here returns an empty host list, and the bitmap
 * and collection methods do nothing.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Common.ViewModels;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
    public class AverageCurveType : AggregateCurveType, ICurveType
    {
        private CurveContainerSeries LineSeries { get; set; }
        public bool ChartDataChanged { get; set; }

        public void Initialize(CurveContainerSeries ofmLineSeries)
        {
            ChartDataChanged = true;
            LineSeries = ofmLineSeries;

            InitializeAggregateChart(ofmLineSeries, true);
        }

        public void AddLegendBadge(CurveContainerSeries ofmLineSeries)
        {
            AddLegendBadge(ofmLineSeries, Title);
        }

        /// <summary>
        /// Shows the variable name and units only when the Y axis has exactly one container and it
        /// is a CurveContainer with a variable; otherwise, and before Initialize, the title is
        /// plain "Average".
        /// </summary>
        public string Title
        {
            get
            {
                var title = "Average";
                var yAxis = LineSeries?.YAxis?.Tag as IYAxisViewModel;
                var container = yAxis?.CurveContainers?.OfType<CurveContainer>().FirstOrDefault();
                if(container?.ContainerVariable != null && yAxis.CurveContainers.Count == 1)
                {
                    title = $"Average: {container.ContainerVariable.DisplayName} ({container.ContainerVariable.DisplayUnitsWithMultiplierName})";
                }

                return title;
            }
        }

        /// <summary>
        /// Returns a new empty list on each call, so this overload adds no visual hosts.
        /// </summary>
        public IEnumerable<VisualHost> Render(CurveContainerSeries ofmLineSeries, CurveSeries ofmSeries)
        {
            return new List<VisualHost>();
        }

        public void RenderBitmapSeries(BitmapData bitmap, CurveContainerSeries ofmLineSeries, int curveIndex,
            ScalerParams scalerParams, RenderType renderType)
        {

        }

        public void BuildSeriesCollection(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, bool highlightChanged)
        {
        }
    }
}
