
/*
 * Plain record exposing an ID and a nullable Stage through IImplESPStage.
 */
namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    internal class ESPStageNumber: IImplESPStage
    {
        public int ID { get; set; }
        public int? Stage { get; set; }
    }
}
