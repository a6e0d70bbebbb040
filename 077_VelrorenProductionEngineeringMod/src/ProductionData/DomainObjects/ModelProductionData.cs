using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Cloud.ProductionData;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests the model's own operating condition, its atmospheric
    /// pressure (the reference of every gauge pressure).
    /// </summary>
    public class ModelProductionData : BasePropertyGenerator
    {
        public const string TypeName = "model";
        public const string AtmosphericPressure = "AtmosphericPressure";

        public ModelProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            _measurementsMap[AtmosphericPressure] = "Pressure";
        }

        public override IEnumerable<ProductionDataPropertyRequest> GetProperties()
        {
            var model = WorkspaceDataRoot.Current.Model;
            yield return new ProductionDataPropertyRequest((o, t) => SetDoubleValue(t, model, AtmosphericPressure, model.Name, o))
            { Id = model.Id, Equipment = model.Name, Type = TypeName, Property = AtmosphericPressure, DisplayName = AtmosphericPressure };
        }
    }
}
