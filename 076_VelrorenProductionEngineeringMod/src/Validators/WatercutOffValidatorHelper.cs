namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Watercut off validator helper.
    /// </summary>
    public class WatercutOffValidatorHelper
    {
        /// <summary>
        /// Validate WatercutOff.
        /// Input validation range is the default of model (0, 1).
        /// Output range is the calculated watercut off value.
        /// </summary>
        /// <param name="iFluidViscosityProperties">Fluid viscosity properties.</param>
        /// <param name="issues">Validation issues.</param>
        /// <param name="validationRules">Validation rules.</param>
        /// <param name="pathPrefix">Path prefix.</param>
        /// <returns>Validation issue.</returns>
        public static ValidationIssue ValidateWatercutOff(IFluidViscosityProperties iFluidViscosityProperties, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> validationRules, string pathPrefix)
        {
            if (iFluidViscosityProperties == null) return null;

            Fluid viscosityModel = iFluidViscosityProperties as Fluid;
            ValidationRule waterCutIssueRule;
            if (!viscosityModel.HasValidationRule("WatercutOff", validationRules, out waterCutIssueRule)) return null;

            Model model = Model.GetCurrentModel();
            var defaultOption = model.Options.Options.FirstOrDefault(o => o.Name == OptionNames.InversionWaterCutLimit) as DefaultOption;
            ValidationRule inversionWatercutRule;
            // if the model has inversion water cut limit, validate it first
            if (defaultOption != null)
            {
                // if no rule, return null
                if (!defaultOption.HasValidationRule(OptionNames.InversionWaterCutLimit, validationRules, out inversionWatercutRule)) return null;

                ValidationIssue inversionWaterCutIssue = defaultOption.ValidatePropertyWithRule(defaultOption.Name, inversionWatercutRule, string.Empty, defaultOption, true, defaultOption.Value);
                // input validation failed, return null
                if (inversionWaterCutIssue != null) return null;
            }

            waterCutIssueRule.LessThanOrEqualTo = model.GetMaxInversionWatercut();
            string path = pathPrefix.GetPath(waterCutIssueRule, "WatercutOff");
            var result = viscosityModel.ValidatePropertyWithRule("WatercutOff", waterCutIssueRule, path, viscosityModel, false, double.NaN);
            if (result == null) return null;
            var validationIssueKey = new ValidationIssueKey(viscosityModel, viscosityModel, "WatercutOff");
            issues.TryAdd(validationIssueKey, result);
            return result;
        }
    }
}
