/*
 * Checks gas lift response operations and writes each problem into the shared issue dictionary
 * carried by legacyCruft, so the public Validate returns ValidationIssue.None. For every item, the
 * private Validate runs a fixed sequence: name, VPC, producer and design-spacing checks first. It
 * then builds a list of property names, which depends on fluid type, solution point and the two
 * sensitivities, and checks that list against the rule table. Boundary-condition, sensitivity,
 * count and fluid checks follow. Most checks key their issue by the operation twice plus a
 * property name, and TryAdd keeps the first issue stored under a key.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class GLResponseValidator : OperationGroupValidator<GLResponseOperation>
    {
        /// <summary>
        /// Seeds the shared AllAssignments set with the SurfaceGasTemperature property name on the
        /// first call only. After that the set is non-empty and the call does nothing, so every
        /// later operation reuses that same single entry.
        /// </summary>
        private static void ValidateAssignmentsForInstanceVariables(GLResponseOperation operation)
        {
            if (!AllAssignments.Any())
            {
                AllAssignments.Add(Expressions.GetPropertyName(() => operation.SurfaceGasTemperature));
            }
        }

        /// <summary>
        /// Static, so it is shared by all instances and calls. It holds property names that are
        /// always checked against the rule table, and each run of the private Validate copies them
        /// into its list.
        /// </summary>
        private static HashSet<string> AllAssignments { get; } = new HashSet<string>();

        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            using (Toolkit.Common.FacadeAccessor.StartPriming())
            {
                // Materialises the sequence once so the loop does not re-run a lazy query.
                items = items.ToList();
                foreach (var item in items)
                {
                    var operation = item.TargetObject as GLResponseOperation;
                    // Must run before Validate, so that AllAssignments is populated when Validate
                    // copies it into its list.
                    GLResponseValidator.ValidateAssignmentsForInstanceVariables(operation);
                    // The root object is cast directly to ModelItem, so a root of any other type
                    // throws InvalidCastException here.
                    GLResponseValidator.Validate(operation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            // Issues have already been added to legacyCruft.Issues, so nothing is returned
            // directly.
            return ValidationIssue.None;
        }

        private static void Validate(GLResponseOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            OperationGroupValidator<GLResponseOperation>.ValidateNameIsNotEmpty(operation, issues, path);
            ValidationExtensions.ValidateWellVpc(operation, issues);
            GLResponseValidator.ValidateProducerStateIsActive(operation, issues, path, rootItem);
            // Collects property names for ValidateAssignmentsForProperty. The direct checks
            // interleaved below do not read this list, so where they sit among the additions does
            // not change its contents.
            var list = new List<string>();
            GLResponseValidator.ValidateDesignSpacingIfNecessary(operation, issues, rules, path);
            GLResponseValidator.ValidateGasRateValuesCountIfNecessary(operation, issues, rules, path);
            list.AddRange(GLResponseValidator.AllAssignments);
            // Example: a black-oil model with a non-reservoir-pressure solution point and both
            // sensitivities set gives five names: SurfaceGasTemperature, GasSpecificGravity,
            // LiquidProdRate, MinValveInjectionDP and OperatingInjPressure.
            if (operation.Model.FluidType == FluidMode.fluidBlackOil)
            {
                list.Add(Expressions.GetPropertyName(() => operation.GasSpecificGravity));
            }
            GLResponseValidator.ValidateAssociatedFluidIfNecessary(operation, issues, path, rootItem);
            if (operation.SolutionPointType != SolutionPointType.ReservoirPressure)
            {
                list.Add(Expressions.GetPropertyName(() => operation.LiquidProdRate));
            }
            GLResponseValidator.ValidateMaximumInjectionDepth(operation, issues, rules, path);
            // MinValveInjectionDP is added when the surface pressure sensitivity is set, and
            // OperatingInjPressure when the minimum valve DP sensitivity is set.
            if (operation.SurfacePressureSensitivity != null)
            {
                list.Add(Expressions.GetPropertyName(() => operation.MinValveInjectionDP));
            }
            if (operation.MinValveDPSensitivity != null)
            {
                list.Add(Expressions.GetPropertyName(() => operation.OperatingInjPressure));
            }
            GLResponseValidator.ValidateAssignmentsForProperty(operation, issues, rules, path, list);
            // The last argument is true when the solution point is not reservoir pressure, the
            // same condition that adds LiquidProdRate above.
            SingleBranchOperation.ValidateBC(operation, issues, rules, path, operation.SolutionPointType != SolutionPointType.ReservoirPressure);
            GasliftOperationExtension.ValidateSensitivities(path, issues, rules, operation);
            // Each of the three count checks reports an empty value collection. The pressure and
            // minimum valve DP checks apply only when their sensitivity exists, while the gas rate
            // check always applies.
            GLResponseValidator.ValidatePressureValuesCount(operation, issues, rules, rootItem, path);
            GLResponseValidator.ValidateMinValveDPValuesCount(operation, issues, rules, rootItem, path);
            GLResponseValidator.ValidateGasRateValuesCount(operation, issues, rules, rootItem, path);
            operation.ValidateFluid(issues, path, rootItem, operation.WellHead);
        }

        /// <summary>
        /// Validates some assignment properties if they aren't null and have the validation rule to the condition.
        /// </summary>
        /// <param name="operation">Performance operation.</param>
        /// <param name="issues">Validation issues.</param>
        /// <param name="rules">Validation rules.</param>
        /// <param name="pathPrefix">Location in the project tree.</param>
        /// <param name="assignments">Properties to be validated.</param>
        private static void ValidateAssignmentsForProperty(GLResponseOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string pathPrefix, List<string> assignments)
        {
            // A name is checked only if the operation has a rule for it in the table; names
            // without a rule are skipped without an issue. A duplicate name produces the same key,
            // so TryAdd keeps only its first issue.
            foreach (var assignment in assignments)
            {
                ValidationRule validationRule;
                if (operation.HasValidationRule(assignment, rules, out validationRule))
                {
                    var path = GroupValidator<GLResponseOperation>.GetPath(pathPrefix, validationRule, assignment);
                    // A null result means the property passed the rule.
                    var issue = operation.ValidatePropertyWithRule(assignment, validationRule, path, operation);
                    if (issue != null)
                    {
                        var key = new ValidationIssueKey(operation, operation, assignment);
                        issues.TryAdd(key, issue);
                    }
                }
            }
        }

        /// <summary>
        /// If the property AssociatedFluid in wellhead is AssociateExistingFluid, the property AssociatedFluid
        /// cannot be null.
        /// </summary>
        /// <param name="operation">Performance operation.</param>
        /// <param name="issues">Validation issues.</param>
        /// <param name="path">Location in the project tree.</param>
        /// <param name="rootItem">Root item</param>
        private static void ValidateAssociatedFluidIfNecessary(GLResponseOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            // Fires only when the wellhead is set to associate an existing fluid and no associated
            // fluid is found for the operation's model.
            if (operation.WellHead.GasLiftInputOption == GasLiftInputOption.AssociateExistingFluid
                && operation.WellHead.GetAssociatedFluid(operation.Model) == null)
            {
                path = GroupValidator<GLResponseOperation>.GetPath(path, CoreResourceStrings.Validation_AssociatedFLuid);
                var eTxt = CoreResourceStrings.Validation_NoAssociatedFluid;
                var issue = new ValidationIssue(path, rootItem, "", operation, null, ValidationMessageType.Others, eTxt);
                // This key is built from the issue's own root item, owner and property rather than
                // from the operation twice, so it never collides with the keys used by the
                // rule-based checks unless those fields coincide.
                var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
                // RedirectTo is set to the wellhead, not to the operation being validated.
                issue.RedirectTo = operation.WellHead;
                issues.TryAdd(key, issue);
            }
        }

        /// <summary>
        /// Validates the property against its validation rule, if there is one.
        /// </summary>
        /// <param name="operation">Performance operation.</param>
        /// <param name="issues">Validation issues.</param>
        /// <param name="rules">Validation rules.</param>
        /// <param name="path">Location in the project tree.</param>
        private static void ValidateGasRateValuesCountIfNecessary(GLResponseOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            var assignment = "";

            ValidationRule validationRule;
            if (operation.HasValidationRule(assignment, rules, out validationRule))
            {
                var validationRulePath = GroupValidator<GLResponseOperation>.GetPath(path, validationRule, assignment);
                var issue = operation.ValidatePropertyWithRule(assignment, validationRule, validationRulePath, operation);
                if (issue != null)
                {
                    var key = new ValidationIssueKey(operation, operation, assignment);
                    issues.TryAdd(key, issue);
                }
            }
        }

        /// <summary>
        /// Reports an issue if the operation has no producer or its producer is inactive.
        /// </summary>
        /// <param name="operation">Performance operation.</param>
        /// <param name="issues">Validation issues.</param>
        /// <param name="path">Location in the project tree.</param>
        /// <param name="rootItem">Root item</param>
        private static void ValidateProducerStateIsActive(GLResponseOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            // A missing producer returns early, so at most one of the two producer issues is added
            // per operation.
            if (operation.Producer == null)
            {
                ValidationExtensions.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_NoProducer, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_NoProducer), issues);
                return;
            }

            if (!operation.Producer.IsActive)
            {
                ValidationExtensions.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_ProducerInactive, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_ProducerInactive), issues);
            }
        }

        /// <summary>
        /// Validate desing spacing if it is Valve port depth.
        /// </summary>
        /// <param name="operation">Performance operation.</param>
        /// <param name="issues">Validation issues.</param>
        /// <param name="rules">Validation rules.</param>
        /// <param name="path">Location in the project tree.</param>
        private static void ValidateDesignSpacingIfNecessary(GLResponseOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            var assignment = Expressions.GetPropertyName(() => operation.DesignSpacingType);

            ValidationRule validationRule;
            // Returns unless the spacing type is valve port depth and a rule exists for
            // DesignSpacingType. The rule is not evaluated afterwards; it only supplies the path
            // and is attached to the issue.
            if (operation.DesignSpacingType != DesignSpacingType.ValvePortDepth || !operation.HasValidationRule(assignment, rules, out validationRule))
            {
                return;
            }

            // The issue is raised only when ValveOrPortMeasuredDepthInvalid finds the injection
            // depths unusable.
            var isValveOrPortMeasuredDepthInvalid = GLResponseValidator.ValveOrPortMeasuredDepthInvalid(operation);
            if (!isValveOrPortMeasuredDepthInvalid)
            {
                return;
            }

            // Guards against a null rule coming out of the lookup, because the rule is passed into
            // the path and the issue below.
            if (validationRule == null)
            {
                return;
            }

            var validationRulePath = GroupValidator<GLResponseOperation>.GetPath(path, validationRule, assignment);
            var validationIssue = new ValidationIssue(validationRulePath, operation, assignment, operation, validationRule, ValidationMessageType.Others, CoreResourceStrings.ValveOrPortWithValidTopDepthRequired);
            var key = new ValidationIssueKey(operation, operation, assignment);
            issues.TryAdd(key, validationIssue);
        }

        /// <summary>
        /// Returns true when the wellhead has no non-dummy gas lift injections, or when any
        /// injection has a location that is not a DownholeLocation or has a NaN top measured depth.
        /// The loop stops at the first such injection. Example: top depths 1500 and NaN give true,
        /// while 1500 and 1800 give false.
        /// </summary>
        private static bool ValveOrPortMeasuredDepthInvalid(GLResponseOperation operation)
        {
            // ToList lets the emptiness test and the loop share a single enumeration.
            var gasliftInjections = operation.WellHead.GasliftInjectionsNoDummies.ToList();

            var isValveOrPortMeasuredDepthInvalidForDesignSpacing = !gasliftInjections.Any();
            if (isValveOrPortMeasuredDepthInvalidForDesignSpacing)
            {
                return true;
            }

            foreach (var gasliftInjection in gasliftInjections)
            {
                var downholeLocation = gasliftInjection.Location as DownholeLocation;
                if (downholeLocation == null)
                {
                    isValveOrPortMeasuredDepthInvalidForDesignSpacing = true;
                    break;
                }

                if (downholeLocation.TopMeasuredDepth.IsNaN())
                {
                    isValveOrPortMeasuredDepthInvalidForDesignSpacing = true;
                    break;
                }
            }

            return isValveOrPortMeasuredDepthInvalidForDesignSpacing;
        }

        /// <summary>
        /// Validates whether the gas rate collection holds at least one element
        /// </summary>
        /// <param name="operation">Performance operation.</param>
        /// <param name="issues">Validation issues.</param>
        /// <param name="rules">Validation rules.</param>
        /// <param name="rootItem">Root item</param>
        /// <param name="path">Location in the project tree.</param>
        private static void ValidateGasRateValuesCount(GLResponseOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, string path)
        {
            var assignment = Expressions.GetPropertyName(() => operation.GasRateValuesCount);

            ValidationRule rule;
            // Reports only a zero count, and only when a rule exists for GasRateValuesCount. The
            // path ends with the rule's display name, and the issue carries a new rule built from
            // the found one.
            if (operation.GasRateValuesCount == 0 && operation.HasValidationRule(assignment, rules, out rule))
            {
                var validationRule = new ValidationRule(rule);
                var sensitivityValuePath = GroupValidator<GLResponseOperation>.GetPath(path, rule.DisplayPropertyName);
                var validationIssue = new ValidationIssue(sensitivityValuePath, rootItem, assignment, operation, validationRule, ValidationMessageType.Others, CoreResourceStrings.Validation_GLResponseOperationSensitivityCount);
                var key = new ValidationIssueKey(operation, operation, assignment);
                issues.TryAdd(key, validationIssue);
            }
        }

        /// <summary>
        /// Validates whether the pressure collection holds at least one element
        /// </summary>
        /// <param name="operation">Performance operation.</param>
        /// <param name="issues">Validation issues.</param>
        /// <param name="rules">Validation rules.</param>
        /// <param name="rootItem">Root item</param>
        /// <param name="path">Location in the project tree.</param>
        private static void ValidatePressureValuesCount(GLResponseOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, string path)
        {
            // Checked only when a surface pressure sensitivity exists; with a zero count and a
            // rule, it reports the same sensitivity-count message as the gas rate check.
            if (operation.SurfacePressureSensitivity == null)
            {
                return;
            }

            var assignment = Expressions.GetPropertyName(() => operation.PressureValuesCount);

            ValidationRule rule;
            if (operation.PressureValuesCount == 0 && operation.HasValidationRule(assignment, rules, out rule))
            {
                var validationRule = new ValidationRule(rule);
                var sensitivityValuePath = GroupValidator<GLResponseOperation>.GetPath(path, rule.DisplayPropertyName);
                var validationIssue = new ValidationIssue(sensitivityValuePath, rootItem, assignment, operation, validationRule, ValidationMessageType.Others, CoreResourceStrings.Validation_GLResponseOperationSensitivityCount);
                var key = new ValidationIssueKey(operation, operation, assignment);
                issues.TryAdd(key, validationIssue);
            }
        }

        /// <summary>
        /// Validates whether the minimum valve DP collection holds at least one element
        /// </summary>
        /// <param name="operation">Performance operation.</param>
        /// <param name="issues">Validation issues.</param>
        /// <param name="rules">Validation rules.</param>
        /// <param name="rootItem">Root item</param>
        /// <param name="path">Location in the project tree.</param>
        private static void ValidateMinValveDPValuesCount(GLResponseOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, string path)
        {
            // Checked only when a minimum valve DP sensitivity exists; otherwise a zero
            // MinValveDPValuesCount raises nothing.
            if (operation.MinValveDPSensitivity == null)
            {
                return;
            }

            var assignment = Expressions.GetPropertyName(() => operation.MinValveDPValuesCount);

            ValidationRule rule;
            if (operation.MinValveDPValuesCount == 0 && operation.HasValidationRule(assignment, rules, out rule))
            {
                var validationRule = new ValidationRule(rule);
                var sensitivityValuePath = GroupValidator<GLResponseOperation>.GetPath(path, rule.DisplayPropertyName);
                var validationIssue = new ValidationIssue(sensitivityValuePath, rootItem, assignment, operation, validationRule, ValidationMessageType.Others, CoreResourceStrings.Validation_GLResponseOperationSensitivityCount);
                var key = new ValidationIssueKey(operation, operation, assignment);
                issues.TryAdd(key, validationIssue);
            }
        }

        /// <summary>
        /// Checks MaxInjectonTVD against its rule with bounds taken from the well. The upper bound
        /// becomes a strict limit at the last packer's TVD and the lower bound a strict limit at
        /// the wellhead depth, each applied only when that depth is a number.
        /// </summary>
        private static void ValidateMaximumInjectionDepth(GLResponseOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            var assignment = Expressions.GetPropertyName(() => operation.MaxInjectonTVD);

            ValidationRule validationRule;
            if (!operation.HasValidationRule(assignment, rules, out validationRule))
            {
                return;
            }

            // The bounds are set on this new rule object, not on the instance held in the rules
            // table.
            var tvdRule = new ValidationRule(validationRule);
            var lastPackerDepth = operation.WellHead.GetLastPackerDepthTVD();
            if (lastPackerDepth.IsNotNaN())
            {
                // Example: a packer TVD of 2000 and a wellhead depth of 0 give LessThan 2000 and
                // GreaterThan 0, with both inclusive bounds set to NaN.
                tvdRule.LessThan = lastPackerDepth;
                tvdRule.LessThanOrEqualTo = double.NaN;
            }

            var wellheadDepth = operation.WellHead.WellheadDepth;
            if (wellheadDepth.IsNotNaN())
            {
                tvdRule.GreaterThanOrEqualTo = double.NaN;
                tvdRule.GreaterThan = wellheadDepth;
            }

            // The path ends with the rule's display name, unlike the three-argument GetPath used
            // by the other rule checks.
            path = GroupValidator<GLResponseOperation>.GetPath(path, validationRule.DisplayPropertyName);
            var validationIssue = operation.ValidatePropertyWithRule(assignment, tvdRule, path, operation);
            if (validationIssue != null)
            {
                var key = new ValidationIssueKey(operation, operation, assignment);
                issues.TryAdd(key, validationIssue);
            }
        }
    }
}
