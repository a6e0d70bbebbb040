/*
 * Pairs a branch name with its engine-side branch name; either may be absent.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    public interface INetworkConstraintBranchName {
        IStrictOption<string> BranchName { get; set; }

        IStrictOption<string> EngineBranchName { get; set; }
    }
}
