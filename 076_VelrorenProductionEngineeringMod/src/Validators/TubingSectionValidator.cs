using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	/// <summary>
	/// Validator for <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.TubingSection" />.
	/// </summary>
	/// <published />
	public class TubingSectionValidator : GroupValidator<TubingSection>
	{
		/// <summary>
		/// Validates the specified validators.
		/// </summary>
		/// <param name="items">Set of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.ValidationItem" /> containing the objects to validate.</param>
		/// <param name="legacyCruft"> The context. </param>
		/// <returns>
		/// Set of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.ValidationIssue" /> describing any validation issues.
		/// </returns>
		public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
		{
			using (new DurationLogger(true))
			using (FacadeAccessor.StartPriming())
			{
				var validationItems = items.ToList();
				foreach (var validationItem in validationItems)
				{
					var tubingSection = validationItem.TargetObject as TubingSection;
					this.Validate(tubingSection, legacyCruft.Issues, legacyCruft.Rules, validationItem.PathToTargetObject, validationItem.RootObject as ModelItem);
				}
			}
			return ValidationIssue.None;
		}

		/// <summary>
		/// Validates the specified tubing section.
		/// </summary>
		/// <param name="tubingSection">The tubing section.</param>
		/// <param name="issues">The issues.</param>
		/// <param name="rules">The rules.</param>
		/// <param name="path">The path.</param>
		/// <param name="rootItem">The root item.</param>
		private void Validate(TubingSection tubingSection, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<Engineering.Model.StandardDomain.ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
		{
			var sb = new StringBuilder();
			var newPath = path ?? CoreResourceStrings.Validation_AnonymousObject;
			sb.Clear();
			sb.Append(newPath);
			sb.Append(CoreResourceStrings.Validation_PathSeparator);
			sb.Append(tubingSection.Name);
			sb.Append(CoreResourceStrings.Validation_PathSeparator);
			var subPath = sb.ToString();

			var propertyNames = new List<string>();
			// When the section type is Liner/Casing, we need to validate the CementTop and EnableTOCRequiredValidation fields
			if (tubingSection.SectionType == SectionType.Liner || tubingSection.SectionType == SectionType.Casing)
			{
				propertyNames.Add(ResourceStrings.CementTop);
				propertyNames.Add(ResourceStrings.EnableTOCRequiredValidation);
			}
			if (tubingSection.IsTubing || DataHelper.IsNaN(tubingSection.CementTop) || tubingSection.CementTop > tubingSection.TopMeasuredDepth)
			{
				propertyNames.Add(ResourceStrings.Fluid_Density);
			}

			foreach (var propertyName in propertyNames)
			{
				ValidationRule rule;
				if (ResolveValidationRule(tubingSection, propertyName, rules, out rule))
				{
					var currentPath = subPath + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName);
					var issue = tubingSection.ValidatePropertyWithRule(propertyName, rule, currentPath, rootItem, false);
					if (issue != null)
					{
						var key = new ValidationIssueKey(rootItem, tubingSection, propertyName);
						issues.TryAdd(key, issue);
					}
				}
			}
		}

		/// <summary>
		/// Recursively searches for the validator's property specified.  If not found will search for a base validator.
		/// </summary>
		/// <param name="tubingSection">The object to locate the given property validator.</param>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="rules">Dictionary of given object's property validators.</param>
		/// <param name="rule">Returning design of the validators used to validate the specified property.</param>
		/// <returns>
		/// True if a validator was found for a given property.  False otherwise.
		/// </returns>
		private static bool ResolveValidationRule(TubingSection tubingSection, string propertyName, Dictionary<Engineering.Model.StandardDomain.ValidationRuleKey, ValidationRule> rules, out ValidationRule rule)
		{
			if (ValidationExtensions.HasValidationRule(tubingSection.GetType(), propertyName, rules, out rule))
			{
				return true;
			}

			if (propertyName == ResourceStrings.CementTop)
			{
				rule = new ValidationRule
				{
					DisplayPropertyName = CoreResourceStrings.Validation_Tubulars_Cement_Top,
					GreaterThanOrEqualTo = tubingSection.TopMeasuredDepth,
					LessThanOrEqualTo = tubingSection.BottomMeasuredDepth,
					NumberOfSignificantDigits = 1,
					Required = false,
					UnitMeasurement = UnitMeasurement.Length,
				};

				return true;
			}
			return false;
		}
	}
}
