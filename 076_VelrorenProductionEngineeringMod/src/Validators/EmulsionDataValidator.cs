/*
 * Checks a fluid's emulsion table of watercut and viscosity-ratio points, both per point and as a
 * whole table. ValidateEmulsionPoint checks the watercut and viscosity-ratio columns, capping
 * watercut at the fluid's user cut-off. ValidationEmulsionDataTable checks for a zero first
 * watercut, a minimum point count and ordering by watercut. All issues go into a shared dictionary
 * through TryAdd, so an issue already stored under the same key is kept.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators;

public static class EmulsionDataValidator
{
    /// <summary>
    /// Tables with fewer points than this get the user-table message and skip the ordering check.
    /// The field is public, static and mutable, so assigning it changes every later validation.
    /// </summary>
    public static int MinimumEmulsionPoints = 3;

    public static void ValidateEmulsionPoint(IFluidViscosityProperties fluid,
        ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
        Dictionary<ValidationRuleKey, ValidationRule> rules,
        string pathPrefix)
    {
        // The points are copied into a list of ModelItem so they can be passed to ValidateColumn.
        // An empty table has nothing to check.
        List<ModelItem> emulsionPoints = [.. fluid.EmulsionData.Points];
        if (!emulsionPoints.Any())
        {
            return;
        }

        var emulsionWatercutPath = ValidationPathHelper.GetPath(pathPrefix, CoreResourceStrings.Validation_EmulsionData_EmulsionTable_Watercut);
        // The watercut rule is looked up on the first point, and the cut-off bound is set only on
        // the new rule built from it.
        emulsionPoints.First().HasValidationRule(nameof(EmulsionPoint.Watercut), rules, out var emulsionWatercutRule);
        var updatedEmulsionWatercutRule = new ValidationRule(emulsionWatercutRule);

        // Any stored issue for UserWatercutCutOff, from any item, leaves the rule's own upper
        // bound in place. The cut-off must therefore be validated before this runs for its issue
        // to count.
        if (!issues.Any(kvp => kvp.Value.Property.Equals("UserWatercutCutOff")))
        {
            updatedEmulsionWatercutRule.LessThanOrEqualTo = fluid.UserWatercutCutOff;
        }

        ValidationExtensions.ValidateColumn((fluid as Fluid), issues, rules, emulsionPoints, nameof(EmulsionPoint.Watercut),
            emulsionWatercutPath, updatedEmulsionWatercutRule);

        var emulsionWatercutRatioPath = ValidationPathHelper.GetPath(pathPrefix, CoreResourceStrings.Validation_EmulsionData_EmulsionTable_ViscosityRatio);
        ValidationExtensions.ValidateColumn((fluid as Fluid), issues, rules, emulsionPoints, nameof(EmulsionPoint.ViscosityRatio), emulsionWatercutRatioPath);
    }

    /// <summary>
    /// The count check returns early, so ordering is checked only on tables with at least
    /// MinimumEmulsionPoints points. Example: a two-point table gets the user-table message and no
    /// ordering check.
    /// </summary>
    public static void ValidationEmulsionDataTable(IFluidViscosityProperties fluid,
        ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
        string propertyPath)
    {
        var emptyCheckResult = FirstViscosityUserTableValid(fluid.EmulsionData);
        if (!string.IsNullOrEmpty(emptyCheckResult))
        {
            var issue = new ValidationIssue(propertyPath, fluid as Fluid, nameof(IFluidViscosityProperties.EmulsionData),
                fluid.EmulsionData.Points.FirstOrDefault(), null, ValidationMessageType.Others)
            {
                Message = emptyCheckResult
            };

            // This issue is keyed on the first point, while the count issue is keyed on the fluid,
            // so both can be stored for one table.
            var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, nameof(IFluidViscosityProperties.EmulsionData));
            issues.TryAdd(key, issue);
        }

        if (fluid.EmulsionData.Points.Count < MinimumEmulsionPoints)
        {
            var issue = new ValidationIssue(propertyPath, fluid as Fluid, fluid.EmulsionData.Points.GetType().Name,
                fluid as Fluid, null, ValidationMessageType.Others)
            {
                Message = CoreResourceStrings.Validation_BOFluid_ViscosityPointUserTable
            };

            var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner,
                nameof(IFluidViscosityProperties.EmulsionData));
            issues.TryAdd(key, issue);
            return;
        }

        var isOrderedResult = CheckMonotonicity(fluid, propertyPath);
        // The issue is stored only when the third element of the result is true.
        if (isOrderedResult.Item3)
        {
            issues.TryAdd(isOrderedResult.validationIssueKey, isOrderedResult.validationIssue);
        }
    }

    /// <summary>
    /// Returns the message only when the first watercut is a number not almost equal to zero. A
    /// null or empty table, or a NaN first watercut, gives an empty string. Example: a first
    /// watercut of 5 gives the message, and 0 gives an empty string.
    /// </summary>
    public static string FirstViscosityUserTableValid(EmulsionCollection emulsionCollection)
    {
        if (emulsionCollection == null)
        {
            return string.Empty;
        }

        if (emulsionCollection.Points.Count < 1)
        {
            return string.Empty;
        }

        var emulsionPoint = emulsionCollection.Points.First();

        if (DataHelper.IsNaN(emulsionPoint.Watercut))
        {
            return string.Empty;
        }

        return !DataHelper.AlmostEqual(emulsionPoint.Watercut, 0)
            ? CoreResourceStrings.Validation_EmulsionData_EmulsionTable_WatercutZero
            : string.Empty;
    }

    public static (ValidationIssue validationIssue, ValidationIssueKey validationIssueKey, bool isValidationPass) CheckMonotonicity(IFluidViscosityProperties fluid, string propertyPath)
    {
        return StrictlyMonotonicValidator.CheckMonotonicity(fluid as ModelItem, propertyPath, fluid.EmulsionData.Points, nameof(EmulsionPoint.Watercut), CoreResourceStrings.Validation_BOFluid_EmulsionData, StrictlyMonotonicValidator.OrderType.None);
    }
}
