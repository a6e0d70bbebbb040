using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests an ESP's operating frequency.
    /// </summary>
    public class EspProductionData : EquipmentProductionData<ESP>
    {
        public const string EspTypeName = "esp";

        public EspProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(ESP.OperatingFrequency), "Frequency", "Frequency", nameof(ESP.OperatingFrequency));
        }

        public override string TypeName => EspTypeName;
    }
}
