using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Structure for a chart point selected
    /// </summary>
    public class SelectedPoint
    {
        public SelectedPoint(
            ICurveSeriesItem seriesItem,
            IYAxisViewModel yAxisViewModel,
            ICurveContainer curveContainer,
            string splitByName)
        {
            SeriesItem = seriesItem;
            YAxisViewModel = yAxisViewModel;
            CurveContainer = curveContainer;
            SplitByName = splitByName;
        }

        /// <summary>
        /// The seriesItem the point belongs to
        /// </summary>
        public ICurveSeriesItem SeriesItem { get; }

        /// <summary>
        /// The yAxis the point was selected on
        /// </summary>
        public IYAxisViewModel YAxisViewModel { get; }

        /// <summary>
        /// The curveContainer the point comes from. Null if it's a point that has been added by user
        /// </summary>
        public ICurveContainer CurveContainer { get; }

        /// <summary>
        /// The name of the chart segment that the point belongs to
        /// </summary>
        public string SplitByName { get; }

        /// <summary>
        /// Reads the axis type from the Y axis view model. Any value that does not parse falls back
        /// to Line, and a null YAxisViewModel throws.
        /// </summary>
        public CurveContainerType PointType =>
            YAxisViewModel.YAxisType.ParseEnum<CurveContainerType>(CurveContainerType.Line);
    }
}
