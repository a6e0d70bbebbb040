using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests a sink's pressure.
    /// </summary>
    public class SinkProductionData : EquipmentProductionData<Sink>
    {
        public const string SinkTypeName = "sink";

        public SinkProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(Sink.Pressure), "Pressure", "Pressure", CoreStrings.Pressure);
        }

        public override string TypeName => SinkTypeName;
    }
}
