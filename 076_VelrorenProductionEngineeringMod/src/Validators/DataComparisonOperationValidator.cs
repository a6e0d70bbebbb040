/*
 * Validates data comparison operations that support a phase ratio override; other operations
 * produce no issues. For a supported operation it runs the well multipointing and VPC checks, then
 * checks the gas-oil and gas-water ratio properties of each active boundary condition against
 * their rules. Issues go into legacyCruft.Issues, and Validate always returns
 * ValidationIssue.None.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;

    public class DataComparisonOperationValidator : OperationGroupValidator<DataComparisonOperation>
    {
        /// <summary>
        /// No root item is passed on; the operation itself serves as the root in issue keys and
        /// property validation.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger())
            {
                items = items.ToList();

                foreach (var item in items)
                {
                    var operation = item.TargetObject as DataComparisonOperation;
                    Validate(operation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject);
                }
            }

            return ValidationIssue.None;
        }

        private static void Validate(DataComparisonOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            if (operation.SupportsPhaseRatioOverride())
            {
                ValidateFluidRatioBoundaryConditions(operation, issues, rules, path);
            }
        }

        private static void ValidateFluidRatioBoundaryConditions(DataComparisonOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            ValidationExtensions.ValidateWellMultipointing(operation, issues);
            ValidationExtensions.ValidateWellVpc(operation, issues);

            // Gas-oil ratio.
            var gorPropertyNames = new List<string>
            {
                operation.GetGasOilRatioType().ToString(),
                operation.GetGasWaterRatioType().ToString()
            };

            // Validate the individual properties.
            foreach (var bcPair in operation.BoundaryConditions.Where(b => b.BoundaryNode.IsActive))
            {
                foreach (var propertyName in gorPropertyNames)
                {
                    if (bcPair.HasValidationRule(propertyName, rules, out ValidationRule validationRule))
                    {
                        // The path is the operation path, then the fluid ratios label, then the
                        // boundary node name.
                        var propertyPath = GetPath(new List<string>() { path, CoreResourceStrings.FluidRatios, bcPair.BoundaryNode.Name });
                        var newPropertyName = GetPath(propertyPath, validationRule, propertyName);
                        var propertyIssue = bcPair.ValidatePropertyWithRule(
                            propertyName,
                            validationRule,
                            newPropertyName,
                            operation);

                        if (propertyIssue != null)
                        {
                            // The key is the operation, the boundary condition and the property
                            // name, so each boundary condition keeps its own issue per ratio.
                            // TryAdd keeps an issue that is already there for the same key.
                            var validationIssuekey = new ValidationIssueKey(operation, bcPair, propertyName);
                            issues.TryAdd(validationIssuekey, propertyIssue);
                        }
                    }
                }
            }
        }
    }
}
