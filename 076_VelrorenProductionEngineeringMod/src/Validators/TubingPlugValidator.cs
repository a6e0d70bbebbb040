using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	/// <summary>
	/// Validator for <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.TubingPlug" />.
	/// </summary>
	/// <published />
	public class TubingPlugValidator : GroupValidator<TubingPlug>
	{
		/// <summary>
		/// Validates the specified <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.TubingPlug" /> collection.
		/// </summary>
		/// <param name="items">Set of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.ValidationItem" /> containing the objects to validate.</param>
		/// <param name="legacyCruft"> The context. </param>
		/// <returns>
		/// Set of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.ValidationIssue" /> describing any validation issues.
		/// </returns>
		public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
		{
			using (new DurationLogger(true))
			{
				var validationItems = items.ToList();
				foreach (var validationItem in validationItems)
				{
					var tubingPlug = validationItem.TargetObject as TubingPlug;
					this.Validate(tubingPlug, legacyCruft.Issues, legacyCruft.Rules, validationItem.PathToTargetObject, validationItem.RootObject as ModelItem);
				}
			}
			return ValidationIssue.None;
		}

		/// <summary>
		/// Validates the specified TubingPlug.
		/// </summary>
		/// <param name="tubingPlug">TubingPlug.</param>
		/// <param name="issues">The issues.</param>
		/// <param name="rules">The rules.</param>
		/// <param name="path">The path.</param>
		/// <param name="rootItem">The root item.</param>
		private void Validate(TubingPlug tubingPlug, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<Engineering.Model.StandardDomain.ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
		{
			if (rootItem == tubingPlug) return;

			var skipped = new List<string> { ResourceStrings.Description };
			ValidationExtensions.ValidatePropertyList(tubingPlug, issues, rules, path, rootItem, skipped);
		}
	}
}
