/*
 * Checks each data-matching operation handed to the group validator and records problems in the
 * shared legacy issue dictionary rather than returning them. For each item, the private Validate
 * runs the survey-data, weight-factor and regression-parameter checks in turn, then checks
 * boundary-condition fluid ratios only when the operation supports phase ratio overrides. Issues
 * are added through TryAdd or AddNewIssue, so when two checks produce the same key, the first
 * issue stored is the one kept. Paths for the issues are built by GetPath from the item's path
 * plus resource-string segments, so the resulting paths follow the resource strings.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    ///<summary>
    /// Validates DataMatchingOperation
    /// </summary>
    public class DataMatchingOperationValidator : OperationGroupValidator<DataMatchingOperation>
    {
        ///<summary>
        /// Validate the complete model
        ///</summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // The whole loop runs inside a DurationLogger scope, which is disposed once every item
            // has been validated.
            using (new DurationLogger(true))
            {
                // Materializes the incoming sequence so that it is enumerated only once, even if
                // it is a lazy query.
                items = items.ToList();
                foreach (var item in items)
                {
                    var operation = item.TargetObject as DataMatchingOperation;
                    // Results go into legacyCruft.Issues, with rules looked up in
                    // legacyCruft.Rules; the item's RootObject is cast to ModelItem and becomes
                    // the root of each issue.
                    Validate(operation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            // Returns the empty None result because every issue found has already been written
            // into the shared dictionary.
            return ValidationIssue.None;
        }

        private static void Validate(DataMatchingOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // The three checks are independent of one another, so each one runs even if an earlier
            // one reported issues.
            ValidateSurveyItems(operation, issues, path, rootItem);
            ValidateTuningParameter(operation, issues, rules, path, rootItem);
            ValidateRegressionParameter(operation, issues, path, rootItem);
            // Fluid-ratio boundary checks, including the well multipointing and VPC checks, apply
            // only to operations that support phase ratio overrides.
            if (!(operation.SupportsPhaseRatioOverride()))
                return;
            ValidateBoundaryConditions(operation, issues, rules, path);
        }

        private static void ValidateBoundaryConditions(DataMatchingOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            ValidationExtensions.ValidateWellMultipointing(operation, issues);
            ValidationExtensions.ValidateWellVpc(operation, issues);

            // The current gas-oil and gas-water ratio types, turned into strings, serve as
            // property names on each boundary pair, so only the ratio kinds now selected are
            // checked.
            var ratioTypePropertyNames = new List<string> { operation.GetGasOilRatioType().ToString(), operation.GetGasWaterRatioType().ToString() };
            // Boundary pairs whose node is inactive are skipped completely.
            foreach (var boundaryPair in operation.BoundaryConditions.Where(b => b.BoundaryNode.IsActive))
            {
                foreach (var ratioTypePropertyName in ratioTypePropertyNames)
                {
                    ValidationRule ratioRule;
                    // A ratio property with no entry in the rules dictionary is not checked.
                    if (!boundaryPair.HasValidationRule(ratioTypePropertyName, rules, out ratioRule))
                        continue;

                    // Builds a path of the form operation path, then the FluidRatios segment, then
                    // the boundary node name; the rule and property name are then appended to it.
                    string boundaryPairCollectionPath = GetPath(new List<string> { path, CoreResourceStrings.FluidRatios, boundaryPair.BoundaryNode.Name });
                    string ratioRuleValidationPath = GetPath(boundaryPairCollectionPath, ratioRule, ratioTypePropertyName);
                    var issue = boundaryPair.ValidatePropertyWithRule(ratioTypePropertyName, ratioRule, ratioRuleValidationPath, operation); 
                    if (issue != null)
                    {
                        // The key combines operation, boundary pair and ratio property, so each
                        // pair can hold at most one issue for each ratio kind.
                        var key = new ValidationIssueKey(operation, boundaryPair, ratioTypePropertyName);
                        issues.TryAdd(key, issue);
                    }
                }
            }
        }

        private static void ValidateSurveyItems(DataMatchingOperation op, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            // Operations with only a well need well survey data, and operations with only a
            // flowline need flowline survey data; each missing one gets its own issue under its
            // own header.
            if (op.HasWellOnly && op.WellLevelSurveyDataGuid == null)
                CreateSurveyIssue(op, issues, path, rootItem, CoreResourceStrings.Header_WellSurveyData, CoreResourceStrings.Validation_SelectWellSurveyData);

            if (op.HasFlowlineOnly && op.FlowlineSurveyDataGuid == null)
                CreateSurveyIssue(op, issues, path, rootItem, CoreResourceStrings.Header_FlowlineSurveyData, CoreResourceStrings.Validation_SelectFlowlineSurveyData);

            // When both a well and a flowline are present, one survey source is enough, so an
            // issue is raised only when both GUIDs are null; it sits at the operation path with no
            // header segment.
            if (op.HasWellAndFlowline && op.WellLevelSurveyDataGuid == null && op.FlowlineSurveyDataGuid == null)
                new ValidationIssue(path, rootItem, CoreResourceStrings.SurveyData, op, null, ValidationMessageType.Others, CoreResourceStrings.Validation_SelectSurveyData).AddNewIssue(issues);
        }

        private static void CreateSurveyIssue(DataMatchingOperation op, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, IValidation rootItem, string propertyName, string message)
        {
            // Appends the header text to the operation path and files the issue with the operation
            // as property owner.
            new ValidationIssue(GetPath(path, propertyName), rootItem, propertyName, op, null, ValidationMessageType.Others, message).AddNewIssue(issues);
        }

        private static void ValidateTuningParameter(DataMatchingOperation op, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Property names are taken from lambda expressions, so they follow any rename of the
            // three weight-factor properties.
            List<string> allWeightFactors = new List<string>
            {
                Expressions.GetPropertyName<DataMatchingOperation, double>(op1 => op1.PressureWeightFactor),
                Expressions.GetPropertyName<DataMatchingOperation, double>(op1 => op1.TemperatureWeightFactor),
                Expressions.GetPropertyName<DataMatchingOperation, double>(op1 => op1.LiquidHoldupWeightFactor)
            };
            foreach (string weightFactor in allWeightFactors)
            {
                ValidationRule rule;
                // A weight factor with no rule in the dictionary is skipped, but it still counts
                // toward the group check below.
                if (!op.HasValidationRule(weightFactor, rules, out rule)) continue;
                var issue = op.ValidatePropertyWithRule(weightFactor, rule, GetPath(path, rule, weightFactor), rootItem);
                if (issue != null)
                {
                    // The key uses the operation as both root and owner, so each weight factor
                    // holds at most one rule issue.
                    var key = new ValidationIssueKey(op, op, weightFactor);
                    issues.TryAdd(key, issue);
                }
            }
            // Apart from the checks on single factors, a group-level issue is raised under the RMS
            // weight factor header when the operation reports its weight-factor set as invalid.
            if (!op.IsWeightFactorGroupValid)
            {
                new ValidationIssue(GetPath(path, CoreResourceStrings.RMSWeightFactor), rootItem, CoreResourceStrings.RMSWeightFactor, op, null, ValidationMessageType.Others, CoreResourceStrings.AtLeastOneWeightFactorNoZeroMessage).AddNewIssue(issues);
            }
        }

        private static void ValidateRegressionParameter(DataMatchingOperation op, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            var parameterizedPath = GetPath(path, CoreResourceStrings.Header_RegressionParameter);
            // Keys are display names, so the five variables must have distinct display names;
            // otherwise Dictionary.Add throws.
            IDictionary<string, CalculationVariable> allCalculationVariables = new Dictionary<string, CalculationVariable>();
            allCalculationVariables.Add(op.VerticalFrictionFactor.DisplayName, op.VerticalFrictionFactor);
            allCalculationVariables.Add(op.VerticalHoldupFactor.DisplayName, op.VerticalHoldupFactor);
            allCalculationVariables.Add(op.HorizontalFrictionFactor.DisplayName, op.HorizontalFrictionFactor);
            allCalculationVariables.Add(op.HorizontalHoldupFactor.DisplayName, op.HorizontalHoldupFactor);
            allCalculationVariables.Add(op.UValue.DisplayName, op.UValue);
            // At least one of the five regression variables must be enabled; otherwise one issue
            // is raised at the regression-parameter header.
            if (!allCalculationVariables.Values.Any(factor => factor.IsEnabled))
            {

                new ValidationIssue(parameterizedPath, rootItem, CoreResourceStrings.Header_RegressionParameter, op, null, ValidationMessageType.Others, CoreResourceStrings.Validation_DataMatching_AtLeastOneTuningFactorSelection).AddNewIssue(issues);
            }
            // An enabled horizontal factor with no horizontal flow correlation gets its own issue,
            // so both horizontal factors can be flagged together; the vertical checks below follow
            // the same pattern.
            if (!op.HorizontalFlowCorrelations.Any() && op.HorizontalFrictionFactor.IsEnabled)
            {
                new ValidationIssue(GetPath(parameterizedPath, op.HorizontalFrictionFactor.DisplayName), rootItem, op.HorizontalFrictionFactor.DisplayName, op, null, ValidationMessageType.Others, CoreResourceStrings.Validation_DataMatching_DisableHorizontalFrictionFactor).AddNewIssue(issues);
            }
            if (!op.HorizontalFlowCorrelations.Any() && op.HorizontalHoldupFactor.IsEnabled)
            {
                new ValidationIssue(GetPath(parameterizedPath, op.HorizontalHoldupFactor.DisplayName), rootItem, op.HorizontalHoldupFactor.DisplayName, op, null, ValidationMessageType.Others, CoreResourceStrings.Validation_DataMatching_DisableHorizontalHoldupFactor).AddNewIssue(issues);
            }
            if (!op.VerticalFlowCorrelations.Any() && op.VerticalFrictionFactor.IsEnabled)
            {
                new ValidationIssue(GetPath(parameterizedPath, op.VerticalFrictionFactor.DisplayName), rootItem, op.VerticalFrictionFactor.DisplayName, op, null, ValidationMessageType.Others, CoreResourceStrings.Validation_DataMatching_DisableVerticalFrictionFactor).AddNewIssue(issues);
            }
            if (!op.VerticalFlowCorrelations.Any() && op.VerticalHoldupFactor.IsEnabled)
            {
                new ValidationIssue(GetPath(parameterizedPath, op.VerticalHoldupFactor.DisplayName), rootItem, op.VerticalHoldupFactor.DisplayName, op, null, ValidationMessageType.Others, CoreResourceStrings.Validation_DataMatching_DisableVerticalHoldupFactor).AddNewIssue(issues);
            }
            foreach (KeyValuePair<string, CalculationVariable> kvp in allCalculationVariables)
            {
                CalculationVariable calculationVariable = kvp.Value;
                if (calculationVariable.IsEnabled)
                {
                    // A NaN minimum or maximum only raises "must be specified": every comparison
                    // with NaN is false, so the range and ordering checks below never fire for
                    // that bound.
                    if (double.IsNaN(calculationVariable.MinValue))
                    {
                        var minPath = GetPath(new List<string>(){parameterizedPath, kvp.Key, CoreResourceStrings.Min_Abbrevation});
                        new ValidationIssue(minPath, rootItem, CoreResourceStrings.Min_Abbrevation, calculationVariable, null, ValidationMessageType.Others, CoreResourceStrings.Validation_MustBeSpecified).AddNewIssue(issues);
                    }
                    if (double.IsNaN(calculationVariable.MaxValue))
                    {
                        var maxPath = GetPath(new List<string>() { parameterizedPath, kvp.Key, CoreResourceStrings.Max_Abbrevation });
                        new ValidationIssue(maxPath, rootItem, CoreResourceStrings.Max_Abbrevation, calculationVariable, null, ValidationMessageType.Others, CoreResourceStrings.Validation_MustBeSpecified).AddNewIssue(issues);
                    }
                    // The U value may range over 0 to 1e10, and every other factor over 0.001 to
                    // 100; for example, a friction factor maximum of 150 fails because 150 > 100,
                    // and the message is formatted with 0.001 and 100.
                    double lowestRangeValue = kvp.Key == op.UValue.DisplayName ? 0 : 0.001;
                    double highestRangeValue = kvp.Key == op.UValue.DisplayName ? 1e10 : 100;
                    // Both bounds are inclusive: a maximum exactly equal to 100 passes.
                    if (calculationVariable.MaxValue < lowestRangeValue || calculationVariable.MaxValue > highestRangeValue)
                    {
                        var maxPath = GetPath(new List<string>() { parameterizedPath, kvp.Key, CoreResourceStrings.Max_Abbrevation });
                        new ValidationIssue(maxPath, rootItem, CoreResourceStrings.Max_Abbrevation, calculationVariable, null, ValidationMessageType.Others, string.Format(CoreResourceStrings.Validation_ValueBetweenRange, lowestRangeValue, highestRangeValue)).AddNewIssue(issues);
                    }
                    if (calculationVariable.MinValue < lowestRangeValue || calculationVariable.MinValue > highestRangeValue)
                    {
                        var minPath = GetPath(new List<string>() { parameterizedPath, kvp.Key, CoreResourceStrings.Min_Abbrevation});
                        new ValidationIssue(minPath, rootItem, CoreResourceStrings.Min_Abbrevation, calculationVariable, null, ValidationMessageType.Others, string.Format(CoreResourceStrings.Validation_ValueBetweenRange, lowestRangeValue, highestRangeValue)).AddNewIssue(issues);
                    }
                    // The order check runs even if both bounds already failed their range checks;
                    // for example, Min 5 and Max 2 raises this issue at the variable's path, with
                    // the operation as owner.
                    if (calculationVariable.MinValue > calculationVariable.MaxValue)
                    {
                        new ValidationIssue(GetPath(parameterizedPath, kvp.Key), rootItem, CoreResourceStrings.Validation_PT_CalculatedVariable_CustomMinLargerThanMax, op, null, ValidationMessageType.Others, CoreResourceStrings.Validation_PT_CalculatedVariable_CustomMinLargerThanMax).AddNewIssue(issues);
                    }

                }
            }
        }

    }
}
