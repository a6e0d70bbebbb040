namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Diagnostics;

    /// <summary>
    /// Contains information about the validation issue.
    /// </summary>
    public interface IClientValidationIssue {
        /// <summary>
        /// Gets the JASON path to the original post issue.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        string Path { get; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        string Message { get; }

        /// <summary>
        /// Gets the type of the issue.
        /// IssueType as defined in SimsProCore. (Semi colon delimited if multiple).
        /// </summary>
        string Property { get; }

        /// <summary>
        /// Gets the Property owner.
        /// </summary>
        IWebApiLink PropertyOwner { get; }

        /// <summary>
        /// Gets the Context Object (e.g. init sum, branch segment).
        /// </summary>
        IWebApiLink Context { get; }
    }
}
