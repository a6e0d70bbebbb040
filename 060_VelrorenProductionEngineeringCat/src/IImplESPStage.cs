/*
 * A stage count entry; Pump.GetStages sets ID and Stage to the same count.
 */
namespace Velroren.Production.Engineering.Catalogs
{
    public interface IImplESPStage
    {
        int ID { get; }
        int? Stage { get; }
    }
}
