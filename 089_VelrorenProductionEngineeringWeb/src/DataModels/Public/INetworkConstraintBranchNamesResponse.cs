namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Represent the network constraint branch name response
    /// </summary>
    public interface INetworkConstraintBranchNamesResponse {
        /// <summary>
        /// Gets or sets the branch names.
        /// </summary>
        IStrictOption<IEnumerable<INetworkConstraintBranchName>> BranchNames { get; set; }
    }
}
