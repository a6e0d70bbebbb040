/*
 * Exposes a generic booster parameter bag through the generic property-bag view model, adding no
 * members of its own.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    public class GenericMultiphaseBoosterViewModel : DomainObjectPropertyBagViewModel<GenericBoosterParameterBag>
    {
        public GenericMultiphaseBoosterViewModel(GenericBoosterParameterBag model)
            : base(model)
        {
        }
    }
}
