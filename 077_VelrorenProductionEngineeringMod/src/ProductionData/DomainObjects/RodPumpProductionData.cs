using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests a rod pump's strokes per minute.
    /// </summary>
    public class RodPumpProductionData : EquipmentProductionData<RodPump>
    {
        public const string RodPumpTypeName = "rodpump";

        public RodPumpProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(RodPump.StrokesPerMinute), "StrokesPerMinute", "Frequency", nameof(RodPump.StrokesPerMinute));
        }

        public override string TypeName => RodPumpTypeName;
    }
}
