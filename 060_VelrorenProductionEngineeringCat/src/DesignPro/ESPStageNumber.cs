using Velroren.Production.Engineering.CommonInterfaces._802086842E96F7CAB8C9F0ADC822A2E8;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    /// <summary>
    /// Stage count is nullable, so callers must handle a missing value.
    /// </summary>
    internal class ESPStageNumber: IImplESPStage
    {
        public int ID { get; set; }
        public int? Stage { get; set; }
    }
}
