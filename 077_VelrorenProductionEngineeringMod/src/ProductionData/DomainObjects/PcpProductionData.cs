using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests a PCP's operating speed.
    /// </summary>
    public class PcpProductionData : EquipmentProductionData<PCP>
    {
        public const string PcpTypeName = "pcp";

        public PcpProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(PCP.OperatingSpeed), "Speed", "Motor_Speed", nameof(PCP.OperatingSpeed));
        }

        public override string TypeName => PcpTypeName;
    }
}
