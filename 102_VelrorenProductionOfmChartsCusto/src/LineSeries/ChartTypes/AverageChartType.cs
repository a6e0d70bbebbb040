/*
 * Specialises the aggregate chart type for averages and supplies a title built from the Y axis.
 * Initialize stores the series that Title later reads, so Title returns plain "Average" until
 * Initialize has run. Drawing is left to the inherited single-argument Render.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Common.Series;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
    public class AverageChartType : AggregateChartType, IChartType
    {
        private OfmLineSeries LineSeries
        {
            get;
            set;
        }

        public void Initialize(OfmLineSeries ofmLineSeries)
        {
            LineSeries = ofmLineSeries;
            // The series is stored first so Title can read its Y axis once initialisation has run.
            InitializeAggregateChart(ofmLineSeries, true);
        }

        public void AddLegendBadge(OfmLineSeries ofmLineSeries)
        {
            AddLegendBadge(ofmLineSeries, Title);
        }

        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries, OfmSeries ofmSeries)
        {
            // This overload draws nothing; the inherited single-argument Render does the drawing.
            return new List<VisualHost>();
        }

        #region Properties

        public bool IsFullOpacity
        {
            get { return false; }
        }

        public string Title
        {
            get
            {
                string title = "Average";

                IYAxisViewModel viewModel = LineSeries?.YAxis?.Tag as IYAxisViewModel;
                CurveContainer curveContainer = viewModel?.CurveContainers.OfType<CurveContainer>().FirstOrDefault();
                // The detailed title needs exactly one container on the axis view model and a
                // variable on the first CurveContainer; anything else keeps "Average".
                if (curveContainer?.ContainerVariable != null && viewModel.CurveContainers.Count == 1)
                {
                    title = "Average: " + curveContainer.ContainerVariable.DisplayName + " (" + curveContainer.ContainerVariable.DisplayUnitsWithMultiplierName + ")";
                }

                return title;
            }
        }

        #endregion
    }
}
