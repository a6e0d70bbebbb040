/*
 * Static factory that builds a BoundaryPairViewModel from an equipment type, boundary pair,
 * property view-model factory, model and domain-object host, passing each argument unchanged to
 * the constructor, which throws on a null data source or model.
 */
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Simulation.Controls
{
    public static class BoundaryPairViewModelFactory
    {
        public static BoundaryPairViewModel CreateViewModel(BoundaryConditionEquipmentEnumType equipmentType,
            BoundaryPair dataSource,
            IPropertyViewModelFactory propertyViewModelFactory,
            Velroren.Production.Engineering.Model.StandardDomain.Model m,
            IDomainObjectHost domainObjectHost)
        {
            return new BoundaryPairViewModel(equipmentType, dataSource, propertyViewModelFactory, m, domainObjectHost);
        }
    }
}
