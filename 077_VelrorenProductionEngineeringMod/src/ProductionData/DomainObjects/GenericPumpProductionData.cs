using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests a pump's pressure differential.
    /// </summary>
    public class GenericPumpProductionData : EquipmentProductionData<GenericPump>
    {
        public const string GenericPumpTypeName = "pump";

        public GenericPumpProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(GenericPump.PressureDifferential), "PressureDifferential", "Differential_Pressure", nameof(GenericPump.PressureDifferential));
        }

        public override string TypeName => GenericPumpTypeName;
    }
}
