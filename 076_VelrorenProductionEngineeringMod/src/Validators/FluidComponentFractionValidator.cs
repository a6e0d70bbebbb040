/*
 * Checks the specified fraction of each fluid component fraction that the group validation passes
 * in, and records each failure as an issue. Validate runs inside a duration logger and a priming
 * scope. It writes issues into the shared legacy issue dictionary instead of returning them, so
 * its return value is always ValidationIssue.None. The static range check can also be called on
 * its own and returns either a message or null.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class FluidComponentFractionValidator : GroupValidator<FluidComponentFraction>
    {
        /// <summary>
        /// Returns null when the value is valid. Examples: NaN gives the must-be-specified message,
        /// -0.1 gives the range message, and 0.5 passes. The upper bound is tested through
        /// DataHelper's almost-greater-or-equal comparison.
        /// </summary>
        public static string ValidateFluidComponentSpecifiedFraction(FluidComponentFraction fluidComponentFraction)
        {
            if (double.IsNaN(fluidComponentFraction.SpecifiedFraction))
            {
                return CoreResourceStrings.Validation_MustBeSpecified;
            }
            if ((fluidComponentFraction.SpecifiedFraction < 0) ||
                DataHelper.AlmostGreaterThanOrEqualTo(fluidComponentFraction.SpecifiedFraction, 7486211428d, 5))
            {
                return string.Format(CoreResourceStrings.Validation_ValidRangeFromXtoY, 0, 7486211428d,
                    string.Empty);
            }
            return null;
        }

        #region IValidator implementation

        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                using (Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    // Materialises the sequence once, so the loop below does not rerun any
                    // deferred query.
                    items = items.ToList();

                    foreach (var item in items)
                    {
                        var fluidComponentFraction = item.TargetObject as FluidComponentFraction;

                        // The root object is cast directly to ModelItem, so a root of any other
                        // type throws InvalidCastException.
                        Validate(fluidComponentFraction, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }

                    return ValidationIssue.None;
                }
            }
        }

        private static void Validate([NotNull] FluidComponentFraction fluidComponentFraction, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // A fraction whose component has the same name as the dummy component is skipped
            // entirely.
            if (fluidComponentFraction.Component.Name != KnownNode.DummyComponent.Name)
            {
                var specifiedFractionError = ValidateFluidComponentSpecifiedFraction(fluidComponentFraction);
                if (!string.IsNullOrEmpty(specifiedFractionError))
                {
                    const string propName = "SpecifiedFraction";
                    // The path is built as the incoming path, then Composition, then Components,
                    // then the component name, with each part separated by the resource path
                    // separator.
                    var fullPath = path
                                   + CoreResourceStrings.Validation_PathSeparator
                                   + CoreResourceStrings.Composition
                                   + CoreResourceStrings.Validation_PathSeparator
                                   + CoreResourceStrings.Components
                                   + CoreResourceStrings.Validation_PathSeparator
                                   + fluidComponentFraction.Component.Name;
                    var issue = new ValidationIssue(fullPath, rootItem, propName,
                        fluidComponentFraction, null, ValidationMessageType.Others, specifiedFractionError);
                    var key = new ValidationIssueKey(rootItem, fluidComponentFraction, propName);
                    // TryAdd keeps the first issue for a given root, fraction and property key,
                    // and silently drops any later duplicate.
                    issues.TryAdd(key, issue);
                }
            }
        }

        #endregion
    }
}
