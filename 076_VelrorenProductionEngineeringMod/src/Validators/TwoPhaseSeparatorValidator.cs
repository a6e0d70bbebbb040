using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	/// <summary>
	/// Validator for <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.TwoPhaseSeparator" />.
	/// </summary>
	/// <published />
	public class TwoPhaseSeparatorValidator : GroupValidator<TwoPhaseSeparator>
	{
		/// <summary>
		/// Validates the specified single phase two way separator.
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
					var twoPhaseSeparator = validationItem.TargetObject as TwoPhaseSeparator;
					Validate(twoPhaseSeparator, legacyCruft.Issues, legacyCruft.Rules, validationItem.PathToTargetObject, validationItem.RootObject as ModelItem);
				}
			}
			return ValidationIssue.None;
		}

		/// <summary>
		/// Validates the specified PhaseSeparatorBase.
		/// </summary>
		/// <param name="twoPhaseSeparator">The single phase two way Separator.</param>
		/// <param name="issues">The issues.</param>
		/// <param name="rules">The rules.</param>
		/// <param name="path">The path.</param>
		/// <param name="rootItem">The root item.</param>
		private static void Validate(TwoPhaseSeparator twoPhaseSeparator, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<Engineering.Model.StandardDomain.ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
		{
			var skipped = new List<string>();
			if (twoPhaseSeparator.HasMultipleOutlets)
			{
				skipped.Add(ResourceStrings.BypassValve);
			}
			skipped.Add(ResourceStrings.Efficiency);
            ValidationExtensions.ValidatePropertyList(twoPhaseSeparator, issues, rules, path, rootItem, skipped);
		}
	}
}
