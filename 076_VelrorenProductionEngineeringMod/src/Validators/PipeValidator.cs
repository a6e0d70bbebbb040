/*
 * Validates pipes, declaring a maximum batch size of 250, and stores each issue in the shared
 * dictionary from the legacy object while returning an empty collection. For each pipe with a root
 * other than itself, it first applies the rules for the diameter, length and, when the outside
 * diameter is calculated, wall-thickness properties. It then checks the relevant outside diameter
 * against the inside diameter and the minimum wall thickness. For annulus flow it finally checks
 * that the outer pipe's inside diameter exceeds the inner pipe's outside diameter. Issues are
 * keyed by root, owner and property, and the first issue for each key wins.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	public class PipeValidator : GroupValidator<Pipe>
	{
		/// <summary>
		/// The converter factory is resolved once when the type is initialized and is shared by
		/// every validation to format rule limits inside messages.
		/// </summary>
		private static readonly IOceanUnitsConverterServiceFactory OceanUnitsConverterServiceFactory = ServiceDirectory.GetService<IOceanUnitsConverterServiceFactory>();

		public override int MaximumBatchSize
		{
			get
			{
				return 250;
			}
		}

		public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
		{
			using (new DurationLogger())
			{
				// The priming scope spans the entire loop and is disposed before the empty result
				// is returned.
				using (Toolkit.Common.FacadeAccessor.StartPriming())
				{
					items = items.ToList();

					foreach (ValidationItem item in items)
					{
						var pipe = item.TargetObject as Pipe;

						// RootObject is null if the root node is not applicable for validation (checked by callers)
						Validate(pipe, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
					}
				}
			}

			// To preserve legacy behavior, note that we return here an empty issue collection as opposed to null as may be expected
			return ValidationIssue.None;
		}

		#region Validation

		public static void Validate(Pipe pipe, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
		{
			// No check runs without a root or when the pipe is its own root, which matches the
			// exclusion made by the scope provider.
			if (rootItem == null || rootItem == pipe)
				return;

			var propertyNames = GetPropertyNames(pipe);

			foreach (var propertyName in propertyNames)
			{
				// A property with no matching rule in the rule table is skipped rather than
				// reported.
				if (!pipe.HasValidationRule(propertyName, rules, out var validationRule))
					continue;

				var propertyPath = GetPath(path, validationRule, propertyName);

				var issue = pipe.ValidatePropertyWithRule(propertyName, validationRule, propertyPath, rootItem);

				TrackValidationIssue(issue, issues);
			}

			#region Annulus Flow
			// With EnterOD the entered outside diameter is checked in full (flag true); without
			// it, only the rule's upper limit is compared, using the calculated-value messages.
			// AnnulusFlow selects the outer pipe's diameters and property names, otherwise those
			// of the single pipe.
			if (pipe.EnterOD)
			{
				var propertyToValidate = pipe.AnnulusFlow
					? new PropertyToValidate(
						pipe.OuterPipeInsideDiameter,
						pipe.OuterPipeOutsideDiameter,
						true,
						CoreResourceStrings.Validation_Flowline_OuterPipeOutsideDiameter,
						CoreResourceStrings.Validation_Flowline_CalculatedOuterPipeWallThickness,
						@"OuterPipeOutsideDiameter",
						@"OuterPipeWallThickness")
					: new PropertyToValidate(
						pipe.InnerDiameter,
						pipe.OuterDiameter,
						true,
						CoreResourceStrings.Validation_Flowline_OuterDiameter,
						CoreResourceStrings.Validation_Flowline_CalculatedWallThickness,
						@"OuterDiameter",
						@"WallThickness");
				Validate(pipe, issues, path, rootItem, rules, propertyToValidate);
			}
			else
			{
				var propertyToValidate = pipe.AnnulusFlow
					? new PropertyToValidate(
						pipe.OuterPipeInsideDiameter,
						pipe.OuterPipeOutsideDiameter,
						false,
						CoreResourceStrings.Validation_Flowline_OuterPipeOutsideDiameter,
						CoreResourceStrings.Validation_Flowline_CalculatedOuterPipeOutsideDiameter,
						@"OuterPipeOutsideDiameter",
						@"OuterPipeWallThickness")
					: new PropertyToValidate(
						pipe.InnerDiameter,
						pipe.OuterDiameter,
						false,
						CoreResourceStrings.Validation_Flowline_OuterDiameter,
						CoreResourceStrings.Validation_Flowline_CalculatedOutsideDiameter,
						@"OuterDiameter",
						@"WallThickness");
				Validate(pipe, issues, path, rootItem, rules, propertyToValidate);
			}
			#endregion

			#region Annulus Flow
			// This check runs independently of the diameter checks, and equal values also fail;
			// for example, an outer inside diameter of 0.1 with an inner outside diameter of 0.1
			// is reported.
			if (pipe.AnnulusFlow && pipe.OuterPipeInsideDiameter <= pipe.InnerPipeOutsideDiameter)
			{
				const string propertyName = @"OuterPipeInsideDiameter";

				// The result of the lookup is ignored; the rule, possibly null, is only used to
				// build the path and is attached to the issue.
				pipe.HasValidationRule(propertyName, rules, out var validationRuleOidLessThanOrEqualTo);

				var propertyPath = GetPath(path, validationRuleOidLessThanOrEqualTo, propertyName);

				var outerPipeInsideDiameterIssue = new ValidationIssue(propertyPath, rootItem,
							propertyName, pipe, validationRuleOidLessThanOrEqualTo, ValidationMessageType.Others,
							CoreResourceStrings.Validation_Flowline_OuterPipeInsideDiameter);

				TrackValidationIssue(outerPipeInsideDiameterIssue, issues);
			}
			#endregion
		}

		/// <summary>
		/// Lists the inside diameter or diameters, the length and, only when the outside diameter
		/// is calculated, the wall thickness. An entered outside diameter is checked separately in
		/// the private Validate.
		/// </summary>
		private static IEnumerable<string> GetPropertyNames(Pipe pipe)
		{
			var names = new List<string>();
			if (pipe.AnnulusFlow)
			{
				names.Add(@"InnerPipeInsideDiameter");
				names.Add(@"OuterPipeInsideDiameter");
			}
			else
			{
				names.Add(@"InnerDiameter");
			}

			names.Add(@"Pipelength");

			// Edit OD (OD being calculated)
			if (!pipe.EnterOD)
			{
				names.Add(pipe.AnnulusFlow ? @"OuterPipeWallThickness" : @"WallThickness");
			}
			return names;
		}

		/// <summary>
		/// Checks one outside diameter. An entered value is tested against its own rule, then must
		/// exceed the inside diameter, then must leave at least the wall-thickness rule's minimum
		/// on each side. A calculated value is only tested against the outside-diameter rule's
		/// upper limit. Each path stores at most one issue.
		/// </summary>
		private static void Validate(Pipe pipe, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, Dictionary<ValidationRuleKey, ValidationRule> rules, PropertyToValidate propertyToValidate)
		{
			string outerDiameterPropertyName = propertyToValidate.OutsideDiameterPropertyName;
			string wallThicknessPropertyName = propertyToValidate.WallThicknessPropertyName;

			pipe.HasValidationRule(outerDiameterPropertyName, rules, out var validationRule);
			var propertyPath = GetPath(path, validationRule, outerDiameterPropertyName);

			if (propertyToValidate.IsOutsideDiameterSpecified)
			{
				var issue = pipe.ValidatePropertyWithRule(outerDiameterPropertyName, validationRule, propertyPath, rootItem, true, propertyToValidate.OutsideDiameter);

				// A rule failure on the entered value stops the later diameter comparisons, so
				// only that issue is kept for this property.
				bool hasIssue = TrackValidationIssue(issue, issues);
				if (hasIssue)
					return;

				if (propertyToValidate.OutsideDiameter <= propertyToValidate.InsideDiameter)
				{
					issue = new ValidationIssue(propertyPath, rootItem, outerDiameterPropertyName, pipe, validationRule, ValidationMessageType.Others, propertyToValidate.ValidationMessage);
					TrackValidationIssue(issue, issues);
				}
				else
				{
					pipe.HasValidationRule(wallThicknessPropertyName, rules, out var wallThicknessRule);
					// Requires room for two minimum walls. For example, an inside diameter of 0.1
					// and a minimum wall of 0.005 need an outside diameter of at least 0.11, so
					// 0.105 is reported with the minimum formatted by the mm converter.
					if (propertyToValidate.OutsideDiameter < (propertyToValidate.InsideDiameter + 2 * wallThicknessRule.GreaterThanOrEqualTo))
					{
						var unitsService = OceanUnitsConverterServiceFactory.GetOceanUnitsConverter(@"mm");
						var displayableValue = unitsService.ConvertAndFormat(wallThicknessRule.GreaterThanOrEqualTo);
						issue = new ValidationIssue(propertyPath, rootItem, outerDiameterPropertyName, pipe, validationRule, ValidationMessageType.Others, string.Format(propertyToValidate.CalculatedValueValidationMessage, displayableValue, unitsService.DisplaySymbol));
						TrackValidationIssue(issue, issues);
					}
				}
			}
			else
			{
				// The calculated value is reported against the wall-thickness property with no
				// rule attached, and the limit is formatted by the m converter.
				if (propertyToValidate.OutsideDiameter > validationRule.LessThanOrEqualTo)
				{
					var unitsService = OceanUnitsConverterServiceFactory.GetOceanUnitsConverter(@"m");
					var displayableValue = unitsService.ConvertAndFormat(validationRule.LessThanOrEqualTo);

					var issue = new ValidationIssue(propertyPath, rootItem, propertyToValidate.WallThicknessPropertyName, pipe, (ValidationRule)null, ValidationMessageType.Others, string.Format(propertyToValidate.CalculatedValueValidationMessage, displayableValue, unitsService.DisplaySymbol));
					TrackValidationIssue(issue, issues);
				}
			}
		}

		/// <summary>
		/// Returns whether an issue existed, which lets the caller stop after a failed rule; a null
		/// issue is ignored.
		/// </summary>
		private static bool TrackValidationIssue(ValidationIssue issue, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
		{
			if (issue == null)
				return false;

			AddIssue(issue, issues);
			return true;
		}

		private static void AddIssue(ValidationIssue issue, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
		{
			// The key is taken from the issue's own root, owner and property, so TryAdd drops a
			// later issue for the same pipe property.
			ValidationIssueKey issueKey = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner,
				issue.Property);

			issues.TryAdd(issueKey, issue);
		}

		#endregion

		#region Nested type: PropertyToValidate
		/// <summary>
		/// Holds, for one outside-diameter check, the two diameters, whether the outside value was
		/// entered, both messages and both property names.
		/// </summary>
		private class PropertyToValidate
		{
			public double InsideDiameter { get; }
			public double OutsideDiameter { get; }
			public bool IsOutsideDiameterSpecified { get; }
			public string ValidationMessage { get; }
			public string CalculatedValueValidationMessage { get; }
			public string OutsideDiameterPropertyName { get; }
			public string WallThicknessPropertyName { get; }

			public PropertyToValidate(double insideDiameter, double outsideDiameter,
				bool isOutsideDiameterSpecified, string validationMessage, string calculatedValueValidationMessage,
				string outsideDiameterPropertyName, string wallThicknessPropertyName)
			{
				InsideDiameter = insideDiameter;
				OutsideDiameter = outsideDiameter;
				IsOutsideDiameterSpecified = isOutsideDiameterSpecified;
				ValidationMessage = validationMessage;
				CalculatedValueValidationMessage = calculatedValueValidationMessage;
				OutsideDiameterPropertyName = outsideDiameterPropertyName;
				WallThicknessPropertyName = wallThicknessPropertyName;
			}
		}
		#endregion
	}
}
