/*
 * Result of Validate: the issues found plus a flag saying whether any exist.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    public interface IValidationResponse {
        IEnumerable<IClientValidationIssue> Issues { get; }

        bool HasIssues { get; }
    }
}
