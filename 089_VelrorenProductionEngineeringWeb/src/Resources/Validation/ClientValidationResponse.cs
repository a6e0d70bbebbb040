using System.Collections.Generic;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Resources.Validation;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Validation
{
    /// <summary>
    /// Validation Response
    /// </summary>
    internal class ClientValidationResponse : IValidationResponse
    {
        /// <summary>
        /// Adds the given issues.
        /// </summary>
        /// <param name="issues"></param>
        public void AddRange(IEnumerable<IClientValidationIssue> issues)
        {
            // Issues accumulate; calling this again appends and does not replace.
            _issues.AddRange(issues);
        }

        /// <summary>
        /// Gets the issues.
        /// </summary>
        public IEnumerable<IClientValidationIssue> Issues => _issues;

        /// <summary>
        /// Whether issues exist
        /// </summary>
        public bool HasIssues => _issues.Count > 0;

        private List<IClientValidationIssue> _issues = new List<IClientValidationIssue>();
    }
}
