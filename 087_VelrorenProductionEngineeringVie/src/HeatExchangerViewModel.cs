using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// The editor's view model of a heat exchanger: the heat exchanger's properties.
    /// </summary>
    public class HeatExchangerViewModel : DomainObjectPropertyBagViewModel<HeatExchanger>
    {
        public HeatExchangerViewModel(HeatExchanger heatExchanger)
            : base(heatExchanger)
        {
        }
    }
}
