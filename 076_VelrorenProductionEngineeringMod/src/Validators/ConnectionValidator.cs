/*
 * Reports connections that are missing an end. Validate turns the items into a list, primes
 * ConnectionAccessor with those root objects that are Connections, then checks each target
 * connection. An issue is raised only when a connection lacks a start or an end and belongs to a
 * network. Results go into legacyCruft.Issues; the return value is always ValidationIssue.None.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;

    public class ConnectionValidator : GroupValidator<Connection>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger())
            {
                items = items.ToList();
                // Priming runs once for the whole batch, before any connection is checked.
                ConnectionAccessor.Prime(items.Select(x => x.RootObject).OfType<Connection>());

                foreach (var item in items)
                {
                    var connection = item.TargetObject as Connection;
                    Validate(connection, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        private static void Validate(Connection connection, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            ValidateBothEndsMustConnect(connection, path, issues, rootItem);
        }

        private static void ValidateBothEndsMustConnect(Connection connection, string path, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem = null)
        {
            // A missing start or end is not enough on its own. A connection with no Network
            // produces no issue.
            if (connection.StartEquipment == null || connection.EndEquipment == null)
            {
                if (connection.Network != null)
                {
                    ValidationIssue issue = new ValidationIssue(path, connection, nameof(ModelItem.Label), connection, null,
                        ValidationMessageType.Others,
                        CoreResourceStrings.Validation_Connection_BothEndsMustConnect);

                    issue.AddNewIssue(issues);
                }
            }
        }
    }
}
