/*
 * Validates each electric submersible pump (ESP) in a batch and writes any problems into the
 * shared issues dictionary held by the legacy cruft object, not into the return value. For each
 * item, the private Validate builds a base list of property names and extends it from the ESP's
 * flags: gas separator, power correction and slippage override. It runs each name that has a rule,
 * then checks the base frequency with a relabelled rule. When power correction is calculated, the
 * motor and cable catalog entries are checked in two stages, where a problem on the first property
 * skips the rest. Last, the ESP diameter is compared with the casing at its top depth.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class ESPValidator : GroupValidator<ESP>
    {
        #region Overrides

        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger())
            using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
            {
                // Materialises the sequence once, so the items are not enumerated again while
                // being validated.
                items = items.ToList();

                // PERF: I have been tempted to call RuleAccessor.PrimeCache for all ESPs in an effort to pre-load our cache (since the next thing we do is call ValdiateProperty
                // (and what every the heck that does...), for each ESP.  But I'm concerned that there might be (Extensive?) validation rules that live in the "parent "objects (like
                // well string) vs the actual ESP that we're trying to validate.  This is obviously not the case for this method, but is in some of the other phases (casing, tubing, IPRs)
                foreach (var item in items)
                {
                    var esp = item.TargetObject as ESP;
                    Validate(esp, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            // Callers get an empty result here, because every issue has already been stored in
            // legacyCruft.Issues during the loop.
            return ValidationIssue.None;
        }

        #endregion Overrides

        #region Methods        
        private static void Validate(ESP esp, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // An ESP that is itself the root item is not validated at all.
            if (rootItem == esp)
                return;

            // When the name check passes, the incoming path is kept. Otherwise GetPath appends a
            // segment made of the anonymous label and the runtime type name, for example the label
            // followed by "ESP".
            var qualifiedPath = !string.IsNullOrWhiteSpace(esp.Name) || esp.Name.Equals("")
                ? path
                : GetPath(path, CoreResourceStrings.Validation_AnonymousAndSpace + esp.GetType().Name);

            var validationPropertiesList = new List<string>
            {
                "_diameter",
                "_powerCorrection",
                "_overrideSlippageFactor",
                "MotorType",
                "_designFlowRate",
                "_gasCorrection",
                "_viscosityCorrection",
                "_minimumSafeFlowRate",
                "TrimLevel"
            };

            // The separator recovery fraction is only checked when the pump has a gas separator.
            if (esp.HasGasSeparator)
            {
                validationPropertiesList.Add("_actualSerpRecoveryFraction");
            }

            if (esp.PowerCorrection)
            {
                // With a calculated correction, the motor and cable catalog entries are validated
                // directly, and the factor field itself is added to the list.
                if (esp.IsPowerCorrectionCalculated)
                {
                    // user cannot select motor-related properties
                    ValidateMotorRelatedProperties(esp, issues, rules, qualifiedPath, rootItem);
                    // user cannot select power correction factor from cable catalog
                    ValidateCableLengthRelatedProperties(esp, issues, rules, qualifiedPath, rootItem);
                    validationPropertiesList.Add("_powerCorrectionFactor");
                }
                else
                {
                    // user needs to provide either the power correction factor
                    // OR, the motor catalog, cable catalog, COE multiplier - which will be used to calculate the correction factor via a formula
                    validationPropertiesList.Add(CoreStrings.ESPMotorCatalogData);
                    validationPropertiesList.Add(CoreStrings.CableCatalogData);
                }            
            }

            // A slippage factor is only required when the override is on and the motor is not a
            // permanent magnet motor.
            if (esp.OverrideSlippageFactor && !esp.PermanentMagnetMotor)
            {
                validationPropertiesList.Add("_slippageFactor");
            }

            // Only the names in the list that have a matching entry in rules are validated; names
            // without a rule are silently passed over.
            ValidateProperties(esp, issues, rules, qualifiedPath, rootItem, validationPropertiesList);

            var espBaseFrequencyProperty = "_baseFrequency";
            ValidationRule espBaseFrequencyvalidationRule;

            // Base frequency is handled outside the list so that the issue shows the
            // ESPBaseFrequency display name. A new rule is built from the found one for that
            // purpose, and the entry stored in rules is not assigned to here.
            if (esp.HasValidationRule(espBaseFrequencyProperty, rules, out espBaseFrequencyvalidationRule))
            {
                var espBaseFrequencyRequiredRule = new ValidationRule(espBaseFrequencyvalidationRule);
                espBaseFrequencyRequiredRule.DisplayPropertyName = CoreStrings.ESPBaseFrequency;
                ValidateProperty(esp, issues, path, rootItem, espBaseFrequencyRequiredRule, espBaseFrequencyProperty);
            }

            // The casing is looked up at the ESP's top measured depth, which requires Location to
            // be a DownholeLocation.
            var casingAtDepth = esp.WellString.GetCasingAtDepth(((DownholeLocation)esp.Location).TopMeasuredDepth);
            if (casingAtDepth != null)
            {
                // Example: an ESP diameter of 5.6 against a casing inner diameter of 5.0 records a
                // "does not fit" issue, while 4.5 records none.
                if (esp.Diameter > casingAtDepth.InnerDiameter)
                {
                    var validationIssue = new ValidationIssue(CoreResourceStrings.Validation_ESP_Diameter, rootItem, "_diameter", esp, null, ValidationMessageType.Others, CoreResourceStrings.Validation_ESP_Diameter_NotFit);
                    var validationIssueKey = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);

                    // The key is (root, ESP, "_diameter"), the same triple used for rule issues in
                    // ValidateProperty. TryAdd does not overwrite, so if a _diameter rule issue
                    // was already stored, this fit issue is dropped.
                    issues.TryAdd(validationIssueKey, validationIssue);
                }
            }
        }

        private static void ValidateProperties(
        [NotNull] ESP esp,
        [NotNull] ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
        [NotNull] Dictionary<ValidationRuleKey, ValidationRule> rules,
        [NotNull] string path,
        [NotNull] IValidation rootItem,
        [CanBeNull] IReadOnlyCollection<string> validationPropertiesList)
        {
            // An empty or null list, or a null path, means there is nothing to check.
            if (validationPropertiesList == null || validationPropertiesList.Count == 0 || path == null)
            {
                return;
            }

            foreach (var validationProperty in validationPropertiesList)
            {
                ValidationRule validationRule;

                if (esp.HasValidationRule(validationProperty, rules, out validationRule))
                {
                    ValidateProperty(esp, issues, path, rootItem, validationRule, validationProperty);
                }
            }
        }

        private static void ValidateProperty(
        [NotNull] ESP esp,
        [NotNull] ConcurrentDictionary<ValidationIssueKey,
        ValidationIssue> issues,
        [NotNull] string path,
        [NotNull] IValidation rootItem,
        [NotNull] ValidationRule validationRule,
        [NotNull] string property)
        {
            var propertyPath = GetPath(path, validationRule, property);
            // A null result means the property passed its rule; only failures are stored.
            var validationIssueForCurrentProperty = esp.ValidatePropertyWithRule(property, validationRule, propertyPath, rootItem);

            if (validationIssueForCurrentProperty != null)
            {
                // The issue is keyed by the ESP as owner, so each ESP property holds at most one
                // issue per root. Any later issue with an equal key is ignored by TryAdd.
                var validationIssueKey = new ValidationIssueKey(rootItem, esp, property);
                issues.TryAdd(validationIssueKey, validationIssueForCurrentProperty);
            }
        }

        private static void ValidateMotorRelatedProperties(
        [NotNull] ESP esp,
        [NotNull] ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
        [NotNull] Dictionary<ValidationRuleKey, ValidationRule> rules,
        [NotNull] string path,
        [NotNull] IValidation rootItem)
        {
            var motorCatalogData = esp.ESPMotorCatalogData;
            var validationPropertiesList = new List<string> { "Temperature" };

            // The call returns true when Temperature produced an issue, and in that case full-load
            // amps and efficiency are not checked.
            if (ValidateEspPropertyList(motorCatalogData, issues, rules, path, rootItem, validationPropertiesList, esp))
            {
                return;
            }

            // other properties are required if user has not selected the temperature
            validationPropertiesList = new List<string>
            {
                CoreStrings.MotorFullLoadAmps,
                CoreStrings.MotorEfficiency
            };

            // This second stage is only reached when Temperature recorded no issue.
            ValidateEspPropertyList(motorCatalogData, issues, rules, path, rootItem, validationPropertiesList, esp);
        }

        private static void ValidateCableLengthRelatedProperties(
        [NotNull] ESP esp,
        [NotNull] ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
        [NotNull] Dictionary<ValidationRuleKey, ValidationRule> rules,
        [NotNull] string path,
        [NotNull] IValidation rootItem)
        {
            var cableCatalogData = esp.CableCatalogData;
            var validationPropertiesList = new List<string> { CoreStrings.CableLength };

            // The call returns true when cable length produced an issue, and in that case cable
            // size and cross-sectional area are skipped.
            if (ValidateEspPropertyList(cableCatalogData, issues, rules, path, rootItem, validationPropertiesList, esp))
            {
                return;
            }

            // other properties are required if user has not selected the cable length
            validationPropertiesList = new List<string> { CoreStrings.CableSize, CoreStrings.CableCrossSectionalArea };

            ValidateEspPropertyList(cableCatalogData, issues, rules, path, rootItem, validationPropertiesList, esp);
        }

        /// <summary>
        /// Validates the named properties on a catalog entity rather than on the ESP. It returns
        /// true if any property produced an issue, even if TryAdd found that key already present.
        /// </summary>
        private static bool ValidateEspPropertyList(
            [NotNull] IValidation qualifiedEntityForValidation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules,
            string path,
            IValidation rootItem,
            IEnumerable<string> validationPropertiesList,
            ESP currentESP
            )
        {            
            var validated = false;

            foreach (var validationProperty in validationPropertiesList)
            {
                ValidationRule validationRule;

                if (qualifiedEntityForValidation.HasValidationRule(validationProperty, rules, out validationRule))
                {
                    var propertyPath = GetPath(path, validationRule, validationProperty);
                    var validationIssue = qualifiedEntityForValidation.ValidatePropertyWithRule(validationProperty, validationRule, propertyPath, rootItem);

                    if (validationIssue != null)
                    {
                        // The issue is rebuilt with the full property path and the catalog entity
                        // as owner. ExtraInfo carries the ESP, so a consumer can tell which pump
                        // the catalog problem belongs to.
                        var validationIssueForCurrentProperty = new ValidationIssue(propertyPath, rootItem, validationProperty, qualifiedEntityForValidation, validationRule, validationIssue.MessageType, validationIssue.Message);
                        validationIssueForCurrentProperty.ExtraInfo = currentESP;
                        var validationIssueKey = new ValidationIssueKey(rootItem, qualifiedEntityForValidation, validationProperty);

                        issues.TryAdd(validationIssueKey, validationIssueForCurrentProperty);
                        validated = true;
                       
                    }
                }
            }

            return validated;
        }

        #endregion Methods        
    }
}
