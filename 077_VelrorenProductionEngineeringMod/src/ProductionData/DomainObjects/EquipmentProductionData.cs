using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Cloud.ProductionData;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: the common form of the generators of one kind of equipment. For a well
    /// it requests the properties of the well's equipment of that kind, for the network those of
    /// the default network's equipment of that kind; each property is requested under the name the
    /// data service knows and written back through the base class's setters.
    /// </summary>
    public abstract class EquipmentProductionData<T> : ProductionDataPhaseRatioSource where T : Equipment
    {
        private readonly List<(string Property, string Requested)> _properties = new List<(string, string)>();

        protected EquipmentProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
        }

        /// <summary>Requests the item's double property under the given name.</summary>
        protected void AddProperty(string property, string requested, string measurement, string displayName)
        {
            _properties.Add((property, requested));
            _measurementsMap[property] = measurement;
            _propertyPathMap[property] = displayName;
        }

        /// <summary>Writes one requested value to the item; a double property unless overridden.</summary>
        protected virtual void SetValue(Infrastructure.Transaction.INuTransaction t, T item, string property, ProductionDataPropertyResponse response)
        {
            SetDoubleValue(t, item, property, item.Name, response);
        }

        /// <summary>Whether the item asks for its phase ratios too.</summary>
        protected virtual bool HasPhaseRatios => false;

        public override IEnumerable<ProductionDataPropertyRequest> GetProperties(WellHead well)
        {
            var items = well.Equipments.OfType<T>().ToList();
            SetParent(items, well);
            return items.SelectMany(Requests);
        }

        public override IEnumerable<ProductionDataPropertyRequest> GetProperties()
        {
            return WorkspaceDataRoot.Current.Model.DefaultNetwork.Equipment.OfType<T>().Where(item => item.Network != null).SelectMany(Requests);
        }

        private IEnumerable<ProductionDataPropertyRequest> Requests(T item)
        {
            foreach (var (property, requested) in _properties)
            {
                yield return new ProductionDataPropertyRequest((o, t) => SetValue(t, item, property, o))
                { Id = item.Id, Equipment = item.Name, Type = TypeName, Property = requested, DisplayName = _propertyPathMap[property] };
            }

            if (HasPhaseRatios)
            {
                foreach (var request in AddPhaseRatios(item, item.Id, item.Name))
                {
                    yield return request;
                }
            }
        }
    }
}
