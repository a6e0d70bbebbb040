/*
 * Optional id and type of an operation, each wrapped in a strict option.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    public interface IOperationClient {
        IStrictOption<string> Id { get; set; }

        IStrictOption<string> Type { get; set; }
    }
}
