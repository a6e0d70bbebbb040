/*
 * Checks a back-pressure completion model in two passes. First it runs the shared property
 * validation with the back-pressure schema label added. Then it runs a separate check on constant
 * C. That check converts constant C from SI to field units using the model's slope N, and applies
 * the well-calibration rule for constant C to the converted number. The static check can be handed
 * an explicit value to test a candidate instead of the stored constant. Issues are keyed by root
 * item, property owner and property, and TryAdd keeps whichever issue reached a key first.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using System.Collections.Concurrent;
using System.Collections.Generic;
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators {
    public class BackPressureCompletionModelValidator : CompletionModelValidatorBase<BackPressureCompletionModel> {
        protected override void Validate(BackPressureCompletionModel backPressureCompletionModel, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem) {
            // The back-pressure schema label is handed to ValidateProperties as an extra label
            // next to the model's own rules.
            List<string> other = new List<string>() {
                SchemaLabels.BackPressure
            };
            ValidateProperties(backPressureCompletionModel, issues, rules, rootItem, other);
            ValidateBackPressureConstant(backPressureCompletionModel, issues, rootItem);
        }
        private void ValidateBackPressureConstant(BackPressureCompletionModel backPressureCompletionModel, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem) {
            string validationPath = GetValidationPath(backPressureCompletionModel);
            // The path grows from the model's own path, then the reservoir segment, then the
            // ConstantC property name.
            validationPath = GetPath(validationPath, CoreResourceStrings.Validation_Fluidlink_Reservoir);
            validationPath = GetPath(validationPath, nameof(BackPressureCompletionModel.ConstantC));
            var issue = ValidateBackPressureConstantIssue(backPressureCompletionModel, validationPath, rootItem, backPressureCompletionModel);
            // A null result means constant C passed its rule, so nothing is recorded.
            if (issue == null) {
                return;
            }
            var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
            // TryAdd does not overwrite, so an issue already stored under the same key stays in
            // place.
            issues.TryAdd(key, issue);
        }
        public static ValidationIssue ValidateBackPressureConstantIssue(BackPressureCompletionModel backPressureCompletionModel, string propertyPath, ModelItem rootItem, ModelItem validationDataSource, bool specifyValue = false, double validationValue = double.NaN) {
            var ruleC = WellCalibration.WellCalibrationValidationRules.ConstantC();
            ruleC.UnitMeasurement = ScalarUnitMap.NoMeasurement;
            var converterService = ServiceDirectory.GetService<IOceanUnitsConverterServiceFactory>();
            var oceanUnitConverter = converterService.GetOceanUnitsConverter(ruleC.UnitMeasurement);
            // When specifyValue is true, validationValue replaces the stored constant, so a caller
            // can test a value the model does not hold yet.
            double constantC = specifyValue ? validationValue : backPressureCompletionModel.ConstantC;
            // The conversion also takes SlopeN, so changing the slope changes the field-unit value
            // that the rule checks.
            double fieldUnitValue = oceanUnitConverter.ConvertBackPressureConstantFromSiToFieldUnit(constantC, backPressureCompletionModel.SlopeN);
            // The issue is produced by validationDataSource, which need not be the completion
            // model itself; the private caller passes the model for both.
            return validationDataSource.ValidatePropertyWithRule(nameof(BackPressureCompletionModel.ConstantC), ruleC, propertyPath, rootItem, true, fieldUnitValue);
        }
    }
}
