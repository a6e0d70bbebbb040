// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The Y axis of a scatter chart over its OfmScatterYAxis and its variable.
    /// </summary>
    public class ScatterYAxisViewModel : AxisViewModelBase
    {
        public ScatterYAxisViewModel(OfmViewModelFactory factory, OfmScatterYAxis model) : base(model)
        {
            VariableViewModel = new ContainerVariableViewModel(model.ContainerVariable);
        }

        public new OfmScatterYAxis Model => (OfmScatterYAxis)_ofmModel;

        public ContainerVariableViewModel VariableViewModel { get; }

        public override void Dispose()
        {
            VariableViewModel.Dispose();
            base.Dispose();
        }
    }
}
