/*
 * Validates a trilinear transient completion model by writing issues into the shared concurrent
 * dictionary. Reservoir properties are validated under a reservoir path segment, and the borehole
 * diameter is compared with the outer casing at the completion's top depth. Fracture properties
 * are then validated under a fracture path segment. Two geometric cross-checks follow: the outer
 * boundary distance must exceed the fracture half length, and the fracture width must stay below
 * the average spacing between fractures. Every issue is added with TryAdd, so the first issue
 * stored for a root, owner and property pair wins.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	/// <summary>
	/// Validator for <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.TrilinearTransientModel" />s.
	/// </summary>
	/// <published />
	public class TrilinearCompletionModelValidator : CompletionModelValidatorBase<TrilinearTransientModel>
	{
		/// <summary>
		/// Validates the specified trilinear transient completion model.
		/// </summary>
		/// <param name="trilinearTransientCompletionModel">The trilinear transient completion model.</param>
		/// <param name="issues">The issues.</param>
		/// <param name="rules">The rules.</param>
		/// <param name="path">The path.</param>
		/// <param name="rootItem">The root item.</param>
		protected override void Validate(TrilinearTransientModel trilinearTransientCompletionModel, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<Engineering.Model.StandardDomain.ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
		{
			var propertiesToValidate = new List<string>
			{
				ResourceStrings.Fluidlink_ReservoirArea,
				ResourceStrings.ProductivityIndex, 
				ResourceStrings.RadiusOfExternalBoundary,
				ResourceStrings.HorizontalPermeabilityXDirection,
				ResourceStrings.HorizontalPermeabilityYDirection,
				ResourceStrings.ElevationDifferenceBetweenCsgExtremitiesAndPerfoInterval,
				ResourceStrings.ElevationDifferenceBetweenCsgExtremitiesAndWellheadConnection,
				ResourceStrings.ConnectionPointToWellhead,
				ResourceStrings.ModelRadius
			};
			ValidateProperties(trilinearTransientCompletionModel, CoreResourceStrings.Validation_Fluidlink_Reservoir, issues, rules, rootItem, propertiesToValidate);
			var equipmentLocation = trilinearTransientCompletionModel.FluidLink.Location;
			// The completion location must be a DownholeLocation, or the cast throws
			// InvalidCastException. Its top measured depth selects the outer casing used for the
			// diameter check.
			ValidateBoreholeDiameter(trilinearTransientCompletionModel, CoreResourceStrings.Validation_DistributedCompletionModel_WellRw, ResourceStrings.Wellbore, trilinearTransientCompletionModel.FluidLink.WellString.GetOuterCasingAtDepth(((DownholeLocation)equipmentLocation).TopMeasuredDepth, true), issues, rootItem);

			var propertiesToValidate1 = new List<string>
			{
				ResourceStrings.NumWingCrack,
				ResourceStrings.InitialFlowModel,
				ResourceStrings.HydraulicFracHalf,
				ResourceStrings.HydraulicFracWidth,
				ResourceStrings.StimulatedReservoirVolume,
				ResourceStrings.NumHydraulicFrac
			};
			ValidateProperties(trilinearTransientCompletionModel, CoreResourceStrings.Validation_Fluidlink_Fracture, issues, rules, rootItem, propertiesToValidate1);

			// Equality already fails. For example, a boundary distance of 100 with a half length
			// of 100 adds an issue.
			if (trilinearTransientCompletionModel.DistanceToBoundary <= trilinearTransientCompletionModel.HydraulicFracHalf)
			{
				var error = ResourceStrings.InitialFlowModel;
				// The path points at the half-length entry under the fracture segment, but the
				// issue is keyed on the initial flow model property.
				var issue = new ValidationIssue(GetPath(new List<string> { path, CoreResourceStrings.Validation_Fluidlink_Fracture, CoreResourceStrings.HydraulicFracHalfLength }), rootItem, error, trilinearTransientCompletionModel, null, ValidationMessageType.Others, CoreResourceStrings.ValidationDistanceToOuterBoundary);
				var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
				issues.TryAdd(key, issue);
			}

			// Completion length is bottom minus top measured depth. For example, 1500 minus 1000
			// gives 500; with 10 fractures, the average spacing is 50.
			var actualCompletionLength = trilinearTransientCompletionModel.DownholeLocation.BottomMeasuredDepth - trilinearTransientCompletionModel.DownholeLocation.TopMeasuredDepth;
			var averageSpcaing = actualCompletionLength / trilinearTransientCompletionModel.NumHydraulicFrac;
			var currentHydraulicFrac = trilinearTransientCompletionModel.HydraulicFracWidth;
			// frac width will not be greater than spacing of frats.  
			if (DataHelper.AlmostGreaterThanOrEqualTo(currentHydraulicFrac, averageSpcaing, 5))
			{
				// A width of 50 or more against the spacing of 50, within the helper's tolerance,
				// adds an issue keyed on the wing crack count property.
				var error = ResourceStrings.NumWingCrack;
				var issue = new ValidationIssue(GetPath(new List<string> { path, CoreResourceStrings.Validation_Fluidlink_Fracture, CoreResourceStrings.NumHydraulicFrac }), rootItem, error, trilinearTransientCompletionModel, null, ValidationMessageType.Others, CoreResourceStrings.ValidationSpacingBetweenFractures);
				var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
				// The key uses the wing crack property, so an issue stored earlier under that key
				// suppresses this one.
				issues.TryAdd(key, issue);
			}
		}
	}
}
