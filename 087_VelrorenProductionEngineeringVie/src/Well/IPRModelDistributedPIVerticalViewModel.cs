/*
 * Binds a distributed completion model to the shared IPR view model base with no skin view model
 * and adds no behaviour of its own.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
namespace Velroren.Production.Engineering.Views.Well
{
    public class IPRModelDistributedPIVerticalViewModel : IPRModelViewModel<DistributedCompletionModel>
    {
        public IPRModelDistributedPIVerticalViewModel(DistributedCompletionModel model, IFluidLinkViewModel link, bool performCalculation = true)
            : base(model, link, null, performCalculation)
        {
        }
    }
}
