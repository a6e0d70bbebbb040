// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The X axis of a chart over its OfmXAxis: its variable, and whether it shows dates or
    /// elapsed time.
    /// </summary>
    public class XAxisViewModel : AxisViewModelBase
    {
        private ElapsedOptions elapsedTime;
        private bool xAxisHasTwoRows;

        public XAxisViewModel(OfmViewModelFactory factory, OfmXAxis model) : this(factory, model, ElapsedOptions.Date)
        {
        }

        public XAxisViewModel(OfmViewModelFactory factory, OfmXAxis model, ElapsedOptions elapsedTime) : base(model)
        {
            this.elapsedTime = elapsedTime;
            VariableViewModel = new ContainerVariableViewModel(model.ContainerVariable);
        }

        public new OfmXAxis Model => (OfmXAxis)_ofmModel;

        public ContainerVariableViewModel VariableViewModel { get; }

        public ElapsedOptions ElapsedTime
        {
            get { return elapsedTime; }
            set
            {
                elapsedTime = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True when the labels take two rows (date and time, for example).
        /// </summary>
        public bool XAxisHasTwoRows
        {
            get { return xAxisHasTwoRows; }
            set
            {
                xAxisHasTwoRows = value;
                OnPropertyChanged();
            }
        }

        public override void Dispose()
        {
            VariableViewModel.Dispose();
            base.Dispose();
        }
    }
}
