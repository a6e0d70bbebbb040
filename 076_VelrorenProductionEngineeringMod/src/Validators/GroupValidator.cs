/*
 * Base for validators of one target type. Subclasses supply Validate, and GetValidationIssues
 * appends name checks for any target that is a NamedItem. The static GetPath overloads forward to
 * ValidationPathHelper, and the protected helpers build path strings with the resource path
 * separator.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public abstract class GroupValidator<TTarget> : IGroupValidator, IObjectSource<System.Type>
    {
        public abstract IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft);

        /// <summary>
        /// Default batch limit of 500 items, which subclasses may override.
        /// </summary>
        public virtual int MaximumBatchSize { get { return 500; } }

        /// <summary>
        /// Gets the group validation results.
        /// </summary>
        /// <param name="items">Group of items to validate.</param>
        /// <param name="legacyCruft">Legacy validation cruft.</param>
        /// <returns>validationIssues</returns>
        public IEnumerable<ValidationIssue> GetValidationIssues(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // ToList gives a mutable list so that name issues can be appended to what Validate
            // returned. The subclasses here write their issues into legacyCruft and return
            // ValidationIssue.None, so their findings reach the caller through legacyCruft rather
            // than through this list.
            var validationIssues = Validate(items, legacyCruft).ToList();
            foreach (var item in items)
            {
                var identityObject = item.TargetObject as NamedItem;
                if (identityObject != null)
                {
                    // Name checks run on each target regardless of what Validate found, so every
                    // NamedItem target is name-checked.
                    validationIssues.AddRange(NameValidator.ValidateName(identityObject, item.RootObject));
                }
            }
            return validationIssues;
        }

        /// <summary>
        /// The type this validator is meant for
        /// </summary>
        public Type GetSourcedObject()
        {
            return typeof(TTarget);
        }

        public static string GetPath(IEnumerable<string> elements)
        {
            return ValidationPathHelper.GetPath(elements);
        }

        public static string GetPath(string prefixPath, string lastElement)
        {
            return ValidationPathHelper.GetPath(prefixPath, lastElement);
        }

        public static string GetPath(string prefixPath, ValidationRule rule, string propertyName)
        {
            return ValidationPathHelper.GetPath(prefixPath, rule, propertyName);
        }

        protected static string AddSeparatorToThePathEnd(string path)
        {
            // Appends exactly one separator. A null path gives just the separator, because
            // StringBuilder.Append ignores a null string.
            var sb = new StringBuilder();
            sb.Append(path);
            sb.Append(CoreResourceStrings.Validation_PathSeparator);
            return sb.ToString();
        }

        protected static string WellPath(WellHead wellHead)
        {
            // Joins the well label, the path separator and the wellhead's name in that order; a
            // null wellHead throws.
            return CoreResourceStrings.Validation_Well + CoreResourceStrings.Validation_PathSeparator + wellHead.Name;
        }
    }
}
