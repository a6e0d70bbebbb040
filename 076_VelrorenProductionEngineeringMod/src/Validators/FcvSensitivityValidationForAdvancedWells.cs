/*
 * Cross-checks flow control valve (FCV) sensitivity variables on a system performance operation
 * against the valves' maximum flow rate settings. One path, ValidateFCVSensitivityVariables,
 * yields a combined message key for each mapped sensitivity property that is selected alongside a
 * maximum-flow-rate sensitivity. Its three-argument overload stores those keys as issues on the
 * operation. The other path, ValidateFCVSelectedSensitivityVariables, first removes its own
 * earlier issues by their ExtraInfo tag. It then adds one issue for each mapped property whose
 * first selected FCV already has a maximum flow rate value, and redirects that issue to the well
 * head. Both paths share the two mapping tables.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Extensions;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public static class FcvSensitivityValidationForAdvancedWells
    {
        #region Fields
        /// <summary>
        /// Maps each maximum flow rate type to the field name used both for rule lookup and for
        /// reading the value through the valve's indexer. For example, GasFlowRate maps to
        /// "_allowableGasFlowRate".
        /// </summary>
        public static readonly ImmutableDictionary<MaximumFcvFlowRateType, string> ValidateMaximumFlowRate =
            new Dictionary<MaximumFcvFlowRateType, string>
            {
                {MaximumFcvFlowRateType.LiquidFlowRate, "_allowableLiquidFlowRate"},
                {MaximumFcvFlowRateType.GasFlowRate, "_allowableGasFlowRate"},
                {MaximumFcvFlowRateType.WaterFlowRate, "_allowableWaterFlowRate"},
                {MaximumFcvFlowRateType.MassFlowRate, "_massImperialRate"}
            }.ToImmutableDictionary();

        /// <summary>
        /// The key is the sensitivity property name. Item1 is the display label formatted into
        /// messages. Item2 is the IsGeneric value a valve must have for its maximum-rate
        /// sensitivity to count in the combined check. For example, FlowControlValvePosition only
        /// pairs with non-generic valves.
        /// </summary>
        private static readonly ImmutableDictionary<string, (string, bool)> FcvPropertyMapping =
            new Dictionary<string, (string, bool)>
            {
                {"FlowControlValvePosition", (CoreStrings.FlowControlValve_ValvePosition, false)},
                {"EquivalentChokeArea", (CoreStrings.GenericValveOptions_EquivalentChokeArea, true)},
                {"NumberOfPorts", (CoreStrings.FlowControlValve_NumberOfPorts, true)},
                {"PortDiameter", (CoreStrings.FlowControlValve_PortDiameter, true)}
            }.ToImmutableDictionary();
        #endregion Fields

        #region Functions
        #region Public Methods
        /// <summary>
        /// This is a lazy iterator that yields at most one entry per mapped property, so at most
        /// four. Results whose error key is string.Empty are skipped.
        /// </summary>
        public static IEnumerable<(string ErrorKey, FlowControlValve Fcv)> ValidateFCVSensitivityVariables(
            SystemPerformanceOperation operation)
        {
            foreach (var propertyToValidate in FcvPropertyMapping.Keys)
            {
                var (errorKeyToAdd, fcv) = GetErrorInformationForSensitivityAndMaximumFlowRateProperties(operation, propertyToValidate);

                if (errorKeyToAdd != string.Empty)
                {
                    yield return (errorKeyToAdd, fcv);
                }
            }
        }

        public static void ValidateFCVSelectedSensitivityVariables(
            SystemPerformanceOperation systemPerformanceOperation,
            string path,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules)
        {
            // First we need to remove all the issues here as we are re computing them here, even if there are no errors in place, so we simply remove them to not leave them behind
            var issuesToRemove = issues.Where(s => CoreResourceStrings.Validation_FlowControlValve_Sensitivities_Selected.Equals(s.Value.ExtraInfo)).ToList();
            // Only issues whose ExtraInfo equals the tag set further down are removed, so issues
            // from other validators stay in the dictionary.
            foreach (var issuesToRemoveKey in issuesToRemove)
            {
                issues.TryRemove(issuesToRemoveKey.Key, out var _);
            }

            foreach (var fcvSensitivityItem in FcvPropertyMapping.Keys)
            {
                // A null result means this sensitivity has no valve with a maximum flow rate
                // value, so no issue is raised for it.
                var qualifiedFcv = GetQualifiedFcvForMaximumFlowRateAndSelectedSensitivityValue(systemPerformanceOperation,
                    fcvSensitivityItem);

                if (qualifiedFcv == null)
                {
                    continue;
                }

                var allowableFlowRate = ValidateMaximumFlowRate[qualifiedFcv.MaxFlowRateType];

                // The issue is only raised when a rule exists for the allowable-rate field;
                // without a rule the valve is skipped.
                if (qualifiedFcv.HasValidationRule(allowableFlowRate, rules, out var validationRule))
                {
                    var propertyPath = path.GetPath(qualifiedFcv.Name);
                    propertyPath = GetPropertyPath(propertyPath, validationRule, allowableFlowRate);

                    var fcvName = string.Format(CoreResourceStrings.Validation_FlowControlValve_Sensitivities_Selected, FcvPropertyMapping[fcvSensitivityItem].Item1);
                    var fcvExtraInfo = CoreResourceStrings.Validation_FlowControlValve_Sensitivities_Selected;
                    // The valve owns the issue and the operation is its root. RedirectTo sends it
                    // to the well head, and ExtraInfo tags it for removal on the next run.
                    var validationIssue = new ValidationIssue(propertyPath, systemPerformanceOperation, allowableFlowRate, qualifiedFcv, null,
                        ValidationMessageType.Others, fcvName)
                    { RedirectTo = systemPerformanceOperation.WellHead, ExtraInfo = fcvExtraInfo };

                    var validationIssueKey = new ValidationIssueKey(validationIssue);

                    issues.TryAdd(validationIssueKey, validationIssue);
                }
            }
        }

        // This is being done to keep the current implementation so that sensitivity related issues appear on the well head. Since this behavior was not present earlier, hence we 
        //  are having a new method for this.
        public static void ValidateFCVSensitivityVariables(SystemPerformanceOperation operation, string path, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            var fcvSensitivityVariables = ValidateFCVSensitivityVariables(operation);

            foreach (var fcvSensitivityVariable in fcvSensitivityVariables)
            {
                var (errorKeyToAdd, fcv) = fcvSensitivityVariable;

                var validationIssue = new ValidationIssue(path,
                    operation,
                    errorKeyToAdd,
                    fcv,
                    null,
                    ValidationMessageType.Others,
                    errorKeyToAdd);

                // The operation serves as both root and owner, with the message as the property.
                // Repeated calls with the same message therefore collapse into one entry.
                var validationIssueKey = new ValidationIssueKey(operation, operation, errorKeyToAdd);

                issues.TryAdd(validationIssueKey, validationIssue);
            }
        }
        #endregion Public Methods

        #region Private Methods
        private static (string ErrorKey, FlowControlValve Fcv) GetErrorInformationForSensitivityAndMaximumFlowRateProperties(
            SystemPerformanceOperation systemPerformanceOperation, string propertyName)
        {
            // The string.Empty part of this result is the "no error" value that callers filter on.
            var result = (string.Empty, (FlowControlValve)null);

            if (!FcvPropertyMapping.Keys.Contains(propertyName))
            {
                return result;
            }

            var selectedSensitivityVariables = systemPerformanceOperation.SensitivityVariables.Where(s => s.OwnerPropertyAndValueSpecified()).ToList();

            if (selectedSensitivityVariables.Any() == false)
            {
                return result;
            }

            // This step requires a selected sensitivity on one of the four maximum-flow-rate
            // fields, owned by a valve whose IsGeneric matches the property's flag. Example: a
            // non-generic valve with "_allowableLiquidFlowRate" selected qualifies for
            // FlowControlValvePosition but not for PortDiameter.
            var genericMaximumFlowRatesSet = selectedSensitivityVariables.Where(s => (s.PropertyOwner is FlowControlValve a) &&
                                                                                     (a.IsGeneric == FcvPropertyMapping[propertyName].Item2) &&
                                                                                     ValidateMaximumFlowRate.Values.Contains(s.PropertyName)).ToList();

            if (!genericMaximumFlowRatesSet.Any())
            {
                return result;
            }

            // The list is narrowed to variables on the property being checked. A maximum-rate
            // sensitivity on its own, with none on this property, produces no error.
            selectedSensitivityVariables = selectedSensitivityVariables.Where(s => s.PropertyName.Equals(propertyName)).ToList();

            if (!selectedSensitivityVariables.Any())
            {
                return result;
            }

            var allIncorrectlyConfiguredFcvs = GetInvalidFlowControlValves(propertyName, selectedSensitivityVariables).ToList();

            if (!allIncorrectlyConfiguredFcvs.Any())
            {
                return result;
            }

            var fcvName = string.Format(CoreResourceStrings.Validation_FlowControlValve_Sensitivities_Combined, FcvPropertyMapping[propertyName].Item1);

            // Only the first offending valve is returned, even when several are misconfigured.
            return (fcvName, allIncorrectlyConfiguredFcvs.First());
        }

        /// <summary>
        /// Unlike the combined check, this method ignores IsGeneric and maximum-rate sensitivities.
        /// It returns the first valve found, but only if the valve's own maximum flow rate value is
        /// not NaN.
        /// </summary>
        private static FlowControlValve GetQualifiedFcvForMaximumFlowRateAndSelectedSensitivityValue(
            SystemPerformanceOperation systemPerformanceOperation, string sensitivityName)
        {
            if (!FcvPropertyMapping.Keys.Contains(sensitivityName))
            {
                return null;
            }

            var selectedSensitivityVariables = systemPerformanceOperation.SensitivityVariables
                                                    .Where(s => s.OwnerPropertyAndValueSpecified() && s.PropertyName.Equals(sensitivityName))
                                                    .ToList();

            if (!selectedSensitivityVariables.Any())
            {
                return null;
            }

            var qualifiedFcvSensitivityVariables = GetInvalidFlowControlValves(sensitivityName, selectedSensitivityVariables).ToList();

            if (!qualifiedFcvSensitivityVariables.Any())
            {
                return null;
            }

            var qualifiedFcv = qualifiedFcvSensitivityVariables.First();

            // The field for the valve's rate type is read through its indexer and converted to
            // double. A NaN value counts as not set.
            var hasMaximumFlowRateBeenSet = DataHelper.IsNotNaN(Convert.ToDouble(qualifiedFcv[ValidateMaximumFlowRate[qualifiedFcv.MaxFlowRateType]]));

            return !hasMaximumFlowRateBeenSet ? null : qualifiedFcv;
        }

        private static string GetPropertyPath(string path, ValidationRule validationRule, string property)
        {
            return path.GetPath(validationRule, property);
        }

        /// <summary>
        /// Position sensitivities locate the valve through BaseObject, while the other three use
        /// PropertyOwner. Any other name yields an empty sequence.
        /// </summary>
        private static IEnumerable<FlowControlValve> GetInvalidFlowControlValves(string propertyName,
            List<SensitivityVariable> selectedSensitivityVariables)
        {
            switch (propertyName)
            {
                case "FlowControlValvePosition":
                    return selectedSensitivityVariables.Select(s => s.BaseObject).OfType<FlowControlValve>();

                case "EquivalentChokeArea":
                case "NumberOfPorts":
                case "PortDiameter":
                    return selectedSensitivityVariables.Select(s => s.PropertyOwner).OfType<FlowControlValve>();
            }

            return Enumerable.Empty<FlowControlValve>();
        }
        #endregion Private Methods
        #endregion Functions
    }
}
