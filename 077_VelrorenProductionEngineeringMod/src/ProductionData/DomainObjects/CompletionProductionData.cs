using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests a completion's reservoir pressure and temperature, and its phase ratios.
    /// </summary>
    public class CompletionProductionData : EquipmentProductionData<Perforation>
    {
        public const string CompletionTypeName = "completion";

        public CompletionProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(Perforation.ReservoirPressure), "ReservoirPressure", "Pressure", nameof(Perforation.ReservoirPressure));
            AddProperty(nameof(Perforation.ReservoirTemperature), "ReservoirTemperature", "Temperature", nameof(Perforation.ReservoirTemperature));
        }

        public override string TypeName => CompletionTypeName;

        protected override bool HasPhaseRatios => true;
    }
}
