// Written for this build: the Y axis view model of the line chart and the decline curve chart
// (102, 103, 104), which no part holds. Only the members that its callers use.
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// A Y axis of a line chart over its OfmYAxis.
    /// </summary>
    public class ChartYAxisViewModel : YAxisViewModel
    {
        private CurveContainer selectedCurveContainer;

        public ChartYAxisViewModel(OfmViewModelFactory factory, OfmYAxis model) : base(factory, model)
        {
        }

        /// <summary>The container the user picked (a line chart's containers are CurveContainers).</summary>
        public new CurveContainer SelectedCurveContainer
        {
            get { return selectedCurveContainer; }
            set
            {
                selectedCurveContainer = value;
                OnPropertyChanged();
            }
        }
    }
}
