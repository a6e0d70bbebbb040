using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects
{
    /// <summary>
    /// Written for the build: requests a check valve's setting (blocked forward, blocked reverse or off).
    /// </summary>
    public class CheckValveProductionData : EquipmentProductionData<CheckValve>
    {
        public const string CheckValveTypeName = "checkvalve";

        public CheckValveProductionData(ProductionDataCoordinator coordinator) : base(coordinator)
        {
            AddProperty(nameof(CheckValve.CheckValveSetting), "CheckValveOption", null, nameof(CheckValve.CheckValveSetting));
        }

        public override string TypeName => CheckValveTypeName;

        protected override void SetValue(Infrastructure.Transaction.INuTransaction t, CheckValve item, string property, Cloud.ProductionData.ProductionDataPropertyResponse response)
        {
            SetEnumValue<CheckValveOptions>(t, item, property, item.Name, response);
        }
    }
}
