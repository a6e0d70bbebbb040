/*
 * Updates a model item from a catalog and returns the resulting UnitType in a strict option.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface ICatalogManager
    {
        IStrictOption<UnitType> UpdateFromCatalog(ModelItem modelItem, IStatus status);
    }
}
