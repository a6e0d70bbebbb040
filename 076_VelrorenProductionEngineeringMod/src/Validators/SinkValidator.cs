namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Infrastructure;
    using Infrastructure.Toolkit.Common;

    /// <summary>
    /// This class represents a sink validator.
    /// </summary>
    public class SinkValidator : GroupValidator<Sink>
    {
        #region GroupValidator<Sink> Members

        /// <summary>
        /// This method validates items.
        /// </summary>
        /// <param name="items">Validation items.</param>
        /// <param name="legacyCruft">The cruft is already in here, just pass along what you got.</param>
        /// <returns>Validation issue collection.</returns>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            using (FacadeAccessor.StartPriming())
            {
                items = items.ToList();

                // Run validation for sink
                foreach (var item in items)
                {
                    var sink = item.TargetObject as Sink;
                    Validate(sink, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// This method does Sink object validation.
        /// </summary>
        /// <param name="sink">The Sink instance.</param>
        /// <param name="issues">Validation issue collection.</param>
        /// <param name="rules">Validation rule collection.</param>
        /// <param name="path">Path to current object.</param>
        /// <param name="rootItem">Root item of this group validator.</param>
        private static void Validate(Sink sink, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var validationProperties = new List<string>();

            // Validate flow rate properties

            // Depending on the selection, appropriate flow rate validation
            // needs to be performed.
            if (sink.FlowrateType == FlowRateType.GasFlowRate)
            {
                validationProperties.Add(CurrentProperty.Name<Sink>(s => s.GasFlowRate));
            }
            else if (sink.FlowrateType == FlowRateType.LiquidFlowRate)
            {
                validationProperties.Add(CurrentProperty.Name<Sink>(s => s.LiquidFlowRate));
            }
            else
            {
                validationProperties.Add(CurrentProperty.Name<Sink>(s => s.MassFlowRate));
            }

            // Validate required sink properties
            validationProperties.Add(CurrentProperty.Name<Sink>(s => s.Pressure));

            ValidationRule rule;
            var parentPath = path ?? CoreResourceStrings.Validation_AnonymousObject;

            foreach (var propertyName in validationProperties)
            {
                // Check the property has a validation rule.
                if (!sink.HasValidationRule(propertyName, rules, out rule))
                {
                    continue;
                }

                // The rule is found, apply the rule to the property
                path = parentPath + CoreResourceStrings.Validation_PathSeparator +
                    (string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName);
                var validationResult = sink.ValidatePropertyWithRule(propertyName, rule, path, rootItem);

                // Check if property has validation issue.
                if (validationResult != null)
                {
                    // Create issue KEY to store into validationIssue collection. This is to bypass the
                    // reference issue.
                    var issueKey = new ValidationIssueKey(rootItem, sink, propertyName);
                    issues.TryAdd(issueKey, validationResult);
                }
            }
        }
        #endregion
    }
}
