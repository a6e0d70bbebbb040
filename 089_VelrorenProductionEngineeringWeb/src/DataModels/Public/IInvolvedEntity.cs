/*
 * Identifies an entity by type and id, either of which may be absent.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    public interface IInvolvedEntity {
        IStrictOption<string> Type { get; }
        IStrictOption<string> Id { get; }
    }
}
