/*
 * Identifies a variable by optional type and id strings.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    public interface IVariable {
        IStrictOption<string> Type { get; }

        IStrictOption<string> Id { get; }
    }
}
