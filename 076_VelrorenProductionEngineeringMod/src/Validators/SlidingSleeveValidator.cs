namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Infrastructure;
    using Infrastructure.Hosting;
    using Infrastructure.Toolkit.Common;

    /// <summary>
    /// This class represents a Sliding Sleeve Validator.
    /// </summary>
    public class SlidingSleeveValidator : GroupValidator<SlidingSleeve>
    {
        /// <summary>
        /// This method validates items.
        /// </summary>
        /// <param name="items">Validation items.</param>
        /// <param name="legacyCruft">The cruft, just pass it along.</param>
        /// <returns>Validation issue collection.</returns>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                items = items.ToList();

                // Run validation for SlidingSleeve.
                foreach (ValidationItem item in items)
                {
                    SlidingSleeve slidingSleeve = item.TargetObject as SlidingSleeve;
                    Validate(slidingSleeve, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        /// <summary>
        /// This method does Sliding Sleeve object validation.
        /// </summary>
        /// <param name="slidingSleeve">The Sliding Sleeve instance.</param>
        /// <param name="issues">Validation issue collection.</param>
        /// <param name="rules">Validation rule collection.</param>
        /// <param name="path">Path to current object.</param>
        /// <param name="rootItem">Root item of this group validator.</param>
        private void Validate(SlidingSleeve slidingSleeve, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            if (rootItem == slidingSleeve)
            {
                return;
            }

            List<string> properties = new List<string>
            {
                "RemainingWidth"
            };

            ValidationExtensions.ValidatePropertyList(slidingSleeve, issues, rules, path, rootItem, properties);
        }
    }
}
