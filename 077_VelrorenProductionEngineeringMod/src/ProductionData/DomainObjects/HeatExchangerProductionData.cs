using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests a heat exchanger's discharge temperature.
    /// </summary>
    public class HeatExchangerProductionData : EquipmentProductionData<HeatExchanger>
    {
        public const string HeatExchangerTypeName = "heatexchanger";

        public HeatExchangerProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(HeatExchanger.DischargeTemperature), "DischargeTemperature", "Temperature", nameof(HeatExchanger.DischargeTemperature));
        }

        public override string TypeName => HeatExchangerTypeName;
    }
}
