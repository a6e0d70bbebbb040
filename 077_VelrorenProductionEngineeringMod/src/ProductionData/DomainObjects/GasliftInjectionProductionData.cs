using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests a gas lift injection point's injection gas rate.
    /// </summary>
    public class GasliftInjectionProductionData : EquipmentProductionData<GasLiftInjection>
    {
        public const string GasliftInjectionTypeName = "gaslift";

        public GasliftInjectionProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(GasLiftInjection.GasRate), "GasFlowrate", "Gas_Flowrate", CoreStrings.Gaslift_Label);
        }

        public override string TypeName => GasliftInjectionTypeName;
    }
}
