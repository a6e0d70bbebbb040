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

        /// <summary>The x-axis (date or numeric) the axis is plotted on, kept in its model.</summary>
        public ChartXAxisType XAxisType
        {
            get
            {
                ChartXAxisType type;
                return System.Enum.TryParse(Model.XAxisType, out type) ? type : ChartXAxisType.Date;
            }
            set { Model.XAxisType = value.ToString(); }
        }

        /// <summary>An axis that compares forecasts.</summary>
        public bool IsCompare
        {
            get { return Model.IsCompare; }
            set { Model.IsCompare = value; }
        }

        /// <summary>The units of the curves on the axis.</summary>
        public string Units { get; set; }

        /// <summary>The variable of a user-defined x-axis.</summary>
        public ContainerVariableViewModel XVariableViewModel { get; set; }
    }
}
