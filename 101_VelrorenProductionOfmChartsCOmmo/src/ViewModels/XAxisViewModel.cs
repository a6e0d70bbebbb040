// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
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
            variableViewModel = new ContainerVariableViewModel(model.ContainerVariable);
        }

        public new OfmXAxis Model => (OfmXAxis)_ofmModel;

        private ContainerVariableViewModel variableViewModel;

        /// <summary>The axis's variable; a new one is written to the model too.</summary>
        public ContainerVariableViewModel VariableViewModel
        {
            get { return variableViewModel; }
            set
            {
                variableViewModel = value;
                Model.ContainerVariable = value.Model;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsVariableTypeDate));
            }
        }

        /// <summary>True when the axis's variable is a date.</summary>
        public bool IsVariableTypeDate => variableViewModel.IsVariableTypeDate;

        /// <summary>Names the axis after its variable again (a custom title stays).</summary>
        public void RefreshTitle()
        {
            Title.Text = AxisViewModelTitleHelper.GetDisplayTitle(string.Empty, variableViewModel);
        }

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
