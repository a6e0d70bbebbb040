/*
 * Adds sums to a line series: the base aggregate chart does the work, and this class supplies the
 * title and a legend badge. Initialize keeps the line series, which Title reads, and then starts
 * the aggregate chart with false; the one-series Render overload returns no visuals.
 */
namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
    using System.Collections.Generic;
    using System.Linq;
    using Infragistics.Controls.Charts;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Charts.Common;
    using Velroren.Production.Ofm.Charts.Common.Series;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;

    /// <summary>Defines the <see cref="SumChartType" /></summary>
    public class SumChartType : AggregateChartType, IChartType
    {
        /// <summary>Gets or sets the LineSeries</summary>
        private OfmLineSeries LineSeries { get; set; }

        /// <summary>Gets a value indicating whether IsFullOpacity</summary>
        public bool IsFullOpacity => false;

        /// <summary>The Initialize</summary>
        /// <param name="ofmLineSeries">The ofmLineSeries<see cref="OfmLineSeries"/></param>
        public void Initialize(OfmLineSeries ofmLineSeries)
        {
            // Title reads this field, so before Initialize it returns only the plain placeholder
            // text.
            this.LineSeries = ofmLineSeries;
            this.InitializeAggregateChart(ofmLineSeries, false);
        }

        /// <summary>The Render</summary>
        /// <param name="ofmLineSeries">The ofmLineSeries<see cref="OfmLineSeries"/></param>
        /// <param name="ofmSeries">The ofmSeries<see cref="OfmSeries"/></param>
        /// <returns>The <see cref="IEnumerable{VisualHost}"/></returns>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries, OfmSeries ofmSeries)
        {
            // No per-curve redraw is done for the sum; an empty list is returned.
            return new List<VisualHost>();
        }

        /// <summary>The AddLegendBadge</summary>
        /// <param name="ofmLineSeries">The ofmLineSeries<see cref="OfmLineSeries"/></param>
        public void AddLegendBadge(OfmLineSeries ofmLineSeries)
        {
            // The legend badge is labelled with the computed Title.
            this.AddLegendBadge(ofmLineSeries, this.Title);
        }

        /// <summary>Gets the Title</summary>
        public string Title
        {
            get
            {
                // This is the placeholder used unless the check below finds a single container
                // with a variable.
                var title = Common.Properties.Resources.SumHolder;

                var yaxisViewModel = this.LineSeries?.YAxis?.Tag as YAxisViewModel;
                var container = yaxisViewModel?.CurveContainers.OfType<CurveContainer>().FirstOrDefault();

                // The variable name and units are appended only when the axis has exactly one
                // curve container and the first CurveContainer found has a variable.
                if (container?.ContainerVariable != null && yaxisViewModel.CurveContainers.Count == 1)
                {
                    title = $"{Common.Properties.Resources.SumHolder}: {container.ContainerVariable.DisplayName} ({container.ContainerVariable.DisplayUnitsWithMultiplierName})";
                }

                return title;
            }
        }
    }
}
