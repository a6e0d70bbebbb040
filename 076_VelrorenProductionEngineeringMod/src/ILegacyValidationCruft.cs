/*
 * Exposes validation issues in a ConcurrentDictionary that supports concurrent updates, and rules
 * in a plain Dictionary that does not. Threads sharing Rules need outside locking.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Transactions;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ILegacyValidationCruft
    {
        ConcurrentDictionary<ValidationIssueKey, ValidationIssue> Issues { get; }

        Dictionary<ValidationRuleKey, ValidationRule> Rules { get; }
    }
}
