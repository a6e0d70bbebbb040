using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests a compressor's pressure differential.
    /// </summary>
    public class CompressorProductionData : EquipmentProductionData<Compressor>
    {
        public const string CompressorTypeName = "compressor";

        public CompressorProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(Compressor.PressureDifferential), "PressureDifferential", "Differential_Pressure", nameof(Compressor.PressureDifferential));
        }

        public override string TypeName => CompressorTypeName;
    }
}
