using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Common
{
    /// <summary>
    /// What the inspector picks to edit all curves at once: those of one Y axis, or (with no axis)
    /// those of every Y axis of the chart.
    /// </summary>
    public class AllCurvesViewModel
    {
        public AllCurvesViewModel(IYAxisViewModel yAxisViewModel)
        {
            YAxisViewModel = yAxisViewModel;
        }

        public IYAxisViewModel YAxisViewModel { get; }

        public bool AreAxisCurvesOnly => YAxisViewModel != null;
    }
}
