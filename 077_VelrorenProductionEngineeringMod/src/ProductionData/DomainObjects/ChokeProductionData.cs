using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests a choke's bean size.
    /// </summary>
    public class ChokeProductionData : EquipmentProductionData<Choke>
    {
        public const string ChokeTypeName = "choke";

        public ChokeProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(Choke.BeanSize), "BeanSize", "Choke_Size", CoreStrings.BeanSize);
        }

        public override string TypeName => ChokeTypeName;
    }
}
