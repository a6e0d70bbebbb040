/*
 * Validates TPA corrosion models in batches and writes every issue it finds into the shared issue
 * dictionary of the legacy context rather than returning them. The public entry point lists the
 * items once, primes the accessor with all TPA root objects, then validates each target in turn.
 * Per-model validation runs only when no current model exists or that model uses the TPA corrosion
 * model. It runs three checks in order: the generic property list, the last deviated measurement
 * year capped at the current year, and a pipe deployment year versus corrosion assessment year
 * cross-check. Each issue found is redirected to the current model.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using ValidationIssueKey = Velroren.Production.Engineering.Model.StandardDomain.ValidationIssueKey;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	/// <summary>
	/// Validator for <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.TpaCorrosionModel" />.
	/// </summary>
	/// <published />
	public class TpaValidator : GroupValidator<TpaCorrosionModel>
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
			{
				var validationItems = items.ToList();
				// Prime receives every TPA root object in one call before the loop starts, so it
				// runs ahead of any per-item validation.
				TpaCorrosionModelAccessor.Prime(validationItems.Select(x => x.RootObject).OfType<TpaCorrosionModel>());
				foreach (var validationItem in validationItems)
				{
					var tpaCorrosionModel = validationItem.TargetObject as TpaCorrosionModel;
					Validate(tpaCorrosionModel, legacyCruft.Issues, legacyCruft.Rules, validationItem.PathToTargetObject, validationItem.RootObject as ModelItem);
				}
			}
			// Results travel through legacyCruft.Issues, so the returned sequence is always
			// ValidationIssue.None.
			return ValidationIssue.None;
		}

		/// <summary>
		/// Validates the specified tpa corrosion model.
		/// </summary>
		/// <param name="tpaCorrosionModel">The tpa corrosion model.</param>
		/// <param name="issues">The issues.</param>
		/// <param name="rules">The rules.</param>
		/// <param name="path">The path.</param>
		/// <param name="rootItem">The root item.</param>
		private static void Validate(TpaCorrosionModel tpaCorrosionModel, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<Engineering.Model.StandardDomain.ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
		{
			var currentModel = Model.GetCurrentModel();
			// A null current model does not stop validation; only a current model whose corrosion
			// model is not Tpa does.
			if (currentModel != null && currentModel.CorrosionModel != CorrosionModel.Tpa)
			{
				return;
			}

			var skipped = new List<string> { PropertyPath.Wildcard };
			var validationIssues = ValidationExtensions.GetPropertyListIssues(tpaCorrosionModel, issues, rules, path, rootItem, skipped);
			foreach (var validationIssue in validationIssues)
			{
				// Redirecting makes the issues point at the current model, which is null when no
				// model is current.
				validationIssue.RedirectTo = currentModel;
			}

			ValidationRule rule;
			tpaCorrosionModel.HasValidationRule(ResourceStrings.LastDeviatedMeasurementYear, rules, out rule);
			// The copied rule replaces only the upper bound: if the measurement year is one past
			// the current year, the value fails this bound.
			var correctedRule = new ValidationRule(rule) { LessThanOrEqualTo = DateTime.Now.Year };
			var path2 = GetPath(path, correctedRule, ResourceStrings.LastDeviatedMeasurementYear);
			var yearIssue = tpaCorrosionModel.ValidatePropertyWithRule(ResourceStrings.LastDeviatedMeasurementYear, correctedRule, path2, rootItem, false);
			if (yearIssue != null)
			{
				yearIssue.RedirectTo = currentModel;
				var key = new ValidationIssueKey(yearIssue.RootItem, yearIssue.PropertyOwner, yearIssue.Property);
				// TryAdd keeps any issue already stored under the same root, owner and property,
				// so this one is then dropped.
				issues.TryAdd(key, yearIssue);
			}
			// The year cross-check is added only if no issue anywhere in the dictionary is owned
			// by this model. For example, deployment year 2 and assessment year 1 with no other
			// issue for the model adds one issue.
			if (!issues.Keys.Any(x => ReferenceEquals(x.PropertyOwner, tpaCorrosionModel))
                && (tpaCorrosionModel.PipeDeploymentYear > tpaCorrosionModel.CorrosionAssessmentYear))
			{
				// The issue uses the year property and path2, so it shares its key with the year
				// issue.
				var issue = new ValidationIssue(path2, rootItem, ResourceStrings.LastDeviatedMeasurementYear, tpaCorrosionModel, null, ValidationMessageType.Others, CoreResourceStrings.Validation_PipeDeploymentYear_And_CorrosionAssessmentYear)
				{
					RedirectTo = currentModel
				};

				var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
				issues.TryAdd(key, issue);
			}
		}
	}
}
