/*
 * Validates batches of compositional fluids and writes every problem it finds into a shared
 * concurrent dictionary of issues instead of returning them. The group-level Validate primes
 * properties for the whole batch and then calls the static Validate once per item. The static
 * Validate checks the component fractions, then checks rules that depend on the liquid viscosity
 * method, and last runs the salinity and water checks in ValidateMutuallyExclusiveFields. Issues
 * are added with TryAdd, so when two checks produce the same key, the first one wins. The public
 * string helpers return null when the data is valid and a message otherwise, with an optional
 * relative path prefix.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class CompositionalFluidValidator : GroupValidator<CompositionalFluid>
    {
        /// <summary>
        /// Fixed at 250 for every instance of this validator.
        /// </summary>
        public override int MaximumBatchSize
        {
            get { return 250; }
        }

        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // Cast throws InvalidCastException if any target is not a CompositionalFluid. The
            // items sequence is enumerated twice, here and in the loop below, so it must yield the
            // same items both times.
            var allItems = items.Select(x => x.TargetObject).Cast<CompositionalFluid>().ToList();

            // The per-item validation runs inside this scope, and the value returned by
            // PrimeProperties is disposed only after every item in the batch has been checked.
            using (FacadeAccessor.PrimeProperties(allItems))
            {
                foreach (ValidationItem item in items)
                {
                    CompositionalFluid fluid = (CompositionalFluid)item.TargetObject;
                    // Every item writes into the same legacyCruft.Issues dictionary and reads the
                    // same rule set. Only the path and the root object change per item.
                    CompositionalFluidValidator.Validate(fluid, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            // Issues reach the caller through legacyCruft.Issues. The return value is
            // ValidationIssue.None whatever was found.
            return ValidationIssue.None;
        }

        /// <summary>
        /// Does nothing unless a salinity model is selected and CanValidateSalinityAnalysis reports
        /// that some salinity data has been entered. It then rule-checks the property names that
        /// fit the model type and the salt water density type, and checks that a usable water
        /// component exists.
        /// </summary>
        private static void ValidateMutuallyExclusiveFields(CompositionalFluid fluid, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string pathToObject, ModelItem rootObject)
        {
            if (fluid.Model.SalinityModelType != SalinityModelType.None)
            {
                if (!CanValidateSalinityAnalysis(fluid))
                {
                    return;
                }

                // This path is only used for the water component messages at the end of the
                // method.
                string componentPath = pathToObject + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Composition + CoreResourceStrings.Validation_PathSeparator +
                    CoreResourceStrings.Component;

                string salinityAnalysisPath = pathToObject + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.SalinityAnalysis + CoreResourceStrings.Validation_PathSeparator;

                // Each entry is a property name. It is used to look up a rule, as the property to
                // validate and as part of the issue key.
                List<string> otherSalinityAnalysisValidations = new List<string>();
                // CanValidateSalinityAnalysis only needs one ion group to be non-empty, so the
                // other group can still be empty here. For example, sodium at 100 with every anion
                // at 0 or NaN passes the guard above and adds an Anions error below.
                if (fluid.Model.SalinityModelType == SalinityModelType.IonAnalysis)
                {
                    otherSalinityAnalysisValidations.Add("SodiumIon");
                    otherSalinityAnalysisValidations.Add("CalciumIon");
                    otherSalinityAnalysisValidations.Add("MagnesiumIon");
                    otherSalinityAnalysisValidations.Add("PotassiumIon");
                    otherSalinityAnalysisValidations.Add("StrontiumIon");
                    otherSalinityAnalysisValidations.Add("BariumIon");
                    otherSalinityAnalysisValidations.Add("IronIon");
                    otherSalinityAnalysisValidations.Add("ChlorideIon");
                    otherSalinityAnalysisValidations.Add("SulphateIon");
                    otherSalinityAnalysisValidations.Add("BicarbonateIon");
                    otherSalinityAnalysisValidations.Add("BromideIon");

                    string cationFractionMessage = ValidateCations(fluid);
                    string cationFractionPath = salinityAnalysisPath + CoreResourceStrings.Cations;
                    if (!string.IsNullOrEmpty(cationFractionMessage))
                    {
                        AddValidationTablePropertiesIssueItem(fluid, issues, cationFractionPath, CoreResourceStrings.Cations, cationFractionMessage, rootObject, ValidationIssueLevel.ValidationError);
                    }

                    string anionFractionMessage = ValidateAnions(fluid);
                    string anionFractionPath = salinityAnalysisPath + CoreResourceStrings.Anions;
                    if (!string.IsNullOrEmpty(anionFractionMessage))
                    {
                        AddValidationTablePropertiesIssueItem(fluid, issues, anionFractionPath, CoreResourceStrings.Anions, anionFractionMessage, rootObject, ValidationIssueLevel.ValidationError);
                    }
                }

                // TDS adds only the TDS rule. Any other model type adds no ion or TDS names.
                if (fluid.Model.SalinityModelType == SalinityModelType.TDS)
                {
                    otherSalinityAnalysisValidations.Add("TDS");
                }

                // At most one of SaltWaterDensity or Salinity is checked. Any other density type
                // adds neither name.
                if (fluid.SaltWaterDensityType == SaltWaterDensityType.Density)
                {
                    otherSalinityAnalysisValidations.Add("SaltWaterDensity");
                }
                else if (fluid.SaltWaterDensityType == SaltWaterDensityType.Salinity)
                {
                    otherSalinityAnalysisValidations.Add("Salinity");
                }

                foreach (var otherSalinityAnalysis in otherSalinityAnalysisValidations)
                {
                    ValidationRule rule;
                    // Names without a matching rule in rules are skipped silently.
                    if (ValidationExtensions.HasValidationRule(fluid, otherSalinityAnalysis, rules, out rule))
                    {
                        string validationPath;

                        // Ion names found in the fluid's Cations or Anions collections get their
                        // path nested under that group. Every other name sits directly under the
                        // salinity analysis path.
                        if (fluid.Cations.Contains(otherSalinityAnalysis))
                        {
                            validationPath = salinityAnalysisPath + CoreResourceStrings.Cations + CoreResourceStrings.Validation_PathSeparator;
                        }
                        else if (fluid.Anions.Contains(otherSalinityAnalysis))
                        {
                            validationPath = salinityAnalysisPath + CoreResourceStrings.Anions + CoreResourceStrings.Validation_PathSeparator;
                        }
                        else
                        {
                            validationPath = salinityAnalysisPath;
                        }

                        // The rule's display name is preferred for the last path segment. The raw
                        // property name is used only when the display name is null or empty.
                        validationPath = validationPath + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? otherSalinityAnalysis : rule.DisplayPropertyName);
                        ValidationIssue issue = ValidationExtensions.ValidatePropertyWithRule(fluid, otherSalinityAnalysis, rule, validationPath, fluid, false, double.NaN, false);

                        if (issue != null)
                        {
                            // This key uses the fluid as both the root and the target, unlike
                            // AddValidationTablePropertiesIssueItem, which keys on the root
                            // object. If the key is already present, TryAdd keeps the earlier
                            // issue.
                            var key = new ValidationIssueKey(fluid, fluid, otherSalinityAnalysis);
                            issues.TryAdd(key, issue);
                        }
                    }
                }

                // A missing water component is reported at the component path. The fraction check
                // in the else branch runs only when the water component exists, so at most one
                // water message is added.
                string waterFractionMessage = ValidateWaterFractionExistence(fluid);
                if (!string.IsNullOrEmpty(waterFractionMessage))
                {
                    string waterFractionPath = componentPath;
                    AddValidationTablePropertiesIssueItem(fluid, issues, waterFractionPath, CoreResourceStrings.WaterFractionAbbreviation, waterFractionMessage, rootObject, ValidationIssueLevel.ValidationError);
                }
                else
                {
                    waterFractionMessage = ValidateWaterFractionForRequiredData(fluid);
                    // Appends a "water" segment, so the fraction error points at the water row
                    // rather than at the whole component table.
                    string waterFractionPath = componentPath + CoreResourceStrings.Validation_PathSeparator + "water";
                    if (!string.IsNullOrEmpty(waterFractionMessage))
                    {
                        AddValidationTablePropertiesIssueItem(fluid, issues, waterFractionPath, CoreResourceStrings.WaterFractionAbbreviation, waterFractionMessage, rootObject, ValidationIssueLevel.ValidationError);
                    }
                }
            }
        }

        /// <summary>
        /// Returns silently, adding nothing, if the root, the fluid or the property name is null.
        /// The key is made of the root, the fluid and the property name, so a second message for
        /// the same property on the same fluid is dropped.
        /// </summary>
        private static void AddValidationTablePropertiesIssueItem(Fluid fluid, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> allIssues, string validationPath, string propertyName,
            string validationMessage, ModelItem rootObject, ValidationIssueLevel validationIssueLevel)
        {
            if (rootObject == null || fluid == null || propertyName == null)
            {
                return;
            }
            ValidationIssue validationIssue = new ValidationIssue(validationPath, rootObject, propertyName, fluid, null, ValidationMessageType.Others, validationMessage);
            ValidationIssueKey validationIssueKey = new ValidationIssueKey(rootObject, fluid, propertyName);
            // The level is set before insertion, so the issue is already complete when it enters
            // the dictionary.
            validationIssue.setValidationIssueLevel(validationIssueLevel);
            allIssues.TryAdd(validationIssueKey, validationIssue);
        }

        /// <summary>
        /// The checks run in a fixed order: component fractions, watercut, the emulsion user table,
        /// the viscosity coefficient rules, and then salinity and water. Because of TryAdd, an
        /// earlier check wins when two checks produce the same key.
        /// </summary>
        public static void Validate(CompositionalFluid compositionalFluid, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            string componentPath = GetPath(new List<string> { path, CoreResourceStrings.Composition, CoreResourceStrings.Component });
            // The else-if reports at most one component error. An empty list gets the "at least
            // one" message, and a non-empty list where no component is used gets the "greater than
            // 0" message.
            if (!compositionalFluid.ComponentFractions.Any())
            {
                AddValidationTablePropertiesIssueItem(compositionalFluid, issues, componentPath, "ComponentFractions", string.Format(CoreResourceStrings.Validation_AtLeastOneIsRequired, CoreResourceStrings.Component.ToLower()), rootItem, ValidationIssueLevel.ValidationError);
            }
            else if (!compositionalFluid.IsOneOrMoreComponentsBeingUsed())
            {
                AddValidationTablePropertiesIssueItem(compositionalFluid, issues, componentPath, "ComponentFractions", string.Format(CoreResourceStrings.Validation_AtleastGreaterThan, 0), rootItem, ValidationIssueLevel.ValidationError);
            }

            // The watercut check is skipped when the Brauner-Ullman equation is used or when
            // viscosity comes from the oil-water volume ratio.
            if (!compositionalFluid.UseBraunerUllmanEquation && compositionalFluid.LiquidViscosityCalc != EmulsionViscosityMethod.OilWaterVolumeRatio)
            {
                WatercutOffValidatorHelper.ValidateWatercutOff(compositionalFluid, issues, rules, GetPath(path, CoreResourceStrings.Viscosity));
            }

            if (compositionalFluid.LiquidViscosityCalc == EmulsionViscosityMethod.UserTable)
            {
                // Both emulsion table checks share this path. Only the point check takes the rule
                // set.
                var userTablePath = GetPath(path, CoreResourceStrings.Validation_BOFluid_EmulsionData);
                EmulsionDataValidator.ValidationEmulsionDataTable(compositionalFluid, issues, userTablePath);
                EmulsionDataValidator.ValidateEmulsionPoint(compositionalFluid, issues, rules, userTablePath);
            }

            // LiquidViscosityCalc holds one value, so at most one pair of coefficient names is
            // added. Methods other than VandUser and Richardson add none.
            var rulesToValidate = new List<string>();

            if (compositionalFluid.LiquidViscosityCalc == EmulsionViscosityMethod.VandUser)
            {
                rulesToValidate.Add("MixedViscosityA");
                rulesToValidate.Add("MixedViscosityB");
            }

            if (compositionalFluid.LiquidViscosityCalc == EmulsionViscosityMethod.Richardson)
            {
                rulesToValidate.Add("Exponent_a");
                rulesToValidate.Add("Exponent_b");
            }

            // A null path is replaced by the anonymous-object string for these rule paths only.
            // ValidateMutuallyExclusiveFields gets the raw path, where a null path just
            // concatenates as empty.
            String containingPath = (path ?? CoreResourceStrings.Validation_AnonymousObject) + CoreResourceStrings.Validation_PathSeparator;
            foreach (string item in rulesToValidate)
            {
                ValidationRule rule;
                if (ValidationExtensions.HasValidationRule(compositionalFluid, item, rules, out rule))
                {
                    String fullyQualifiedPath = containingPath + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? item : rule.DisplayPropertyName);
                    ValidationIssue issue = ValidationExtensions.ValidatePropertyWithRule(compositionalFluid, item, rule, fullyQualifiedPath, compositionalFluid, false, double.NaN, false);

                    if (issue != null)
                    {
                        var key = new ValidationIssueKey(compositionalFluid, compositionalFluid, item);
                        issues.TryAdd(key, issue);
                    }
                }
            }

            ValidateMutuallyExclusiveFields(compositionalFluid, issues, rules, path, rootItem);
        }

        /// <summary>
        /// For ion analysis, returns true when any cation or anion value is neither NaN nor almost
        /// zero. For TDS, returns true when the total dissolved solids is not NaN and is not
        /// exactly 0, a strict test unlike AlmostEqual. Any other model type returns false.
        /// </summary>
        public static bool CanValidateSalinityAnalysis(CompositionalFluid compositionalFluid)
        {
            if (compositionalFluid.Model.SalinityModelType == SalinityModelType.IonAnalysis)
            {
                var cations = new List<double>()
                {
                    compositionalFluid.SodiumIon,
                    compositionalFluid.CalciumIon,
                    compositionalFluid.MagnesiumIon,
                    compositionalFluid.PotassiumIon,
                    compositionalFluid.StrontiumIon,
                    compositionalFluid.BariumIon,
                    compositionalFluid.IronIon
                };

                var anions = new List<double>()
                {
                    compositionalFluid.ChlorideIon,
                    compositionalFluid.SulphateIon,
                    compositionalFluid.BicarbonateIon,
                    compositionalFluid.BromideIon
                };

                return !cations.All(x => DataHelper.AlmostEqual(x, 0) || double.IsNaN(x)) || !anions.All(x => DataHelper.AlmostEqual(x, 0) || double.IsNaN(x));
            }
            else
            {
                return compositionalFluid.Model.SalinityModelType == SalinityModelType.TDS && compositionalFluid.TotalDissolvedSolids != 0 && !double.IsNaN(compositionalFluid.TotalDissolvedSolids);
            }
        }

        /// <summary>
        /// Returns null if any cation is neither NaN nor almost zero. If includePath is false,
        /// elementPath stays null and the concatenation returns just the message.
        /// </summary>
        public static string ValidateCations(CompositionalFluid compositionalFluid, bool includePath = false)
        {
            var cations = new List<double>()
                {
                    compositionalFluid.SodiumIon,
                    compositionalFluid.CalciumIon,
                    compositionalFluid.MagnesiumIon,
                    compositionalFluid.PotassiumIon,
                    compositionalFluid.StrontiumIon,
                    compositionalFluid.BariumIon,
                    compositionalFluid.IronIon
                };
            var allEmpty = cations.All(x => DataHelper.AlmostEqual(x, 0) || double.IsNaN(x));
            string elementPath = null;
            if (includePath)
            {
                elementPath = CoreResourceStrings.SalinityAnalysis + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Cations + CoreResourceStrings.Validation_PathSeparator;
            }
            if (allEmpty)
            {
                return elementPath + CoreResourceStrings.AtLeastOneMustBeSpecified;
            }

            return null;
        }

        /// <summary>
        /// Works the same way as ValidateCations, over the four anion values.
        /// </summary>
        public static string ValidateAnions(CompositionalFluid compositionalFluid, bool includePath = false)
        {
            var anions = new List<double>()
                {
                    compositionalFluid.ChlorideIon,
                    compositionalFluid.SulphateIon,
                    compositionalFluid.BicarbonateIon,
                    compositionalFluid.BromideIon
                };
            var allEmpty = anions.All(x => DataHelper.AlmostEqual(x, 0) || double.IsNaN(x));
            string elementPath = null;
            if (includePath)
            {
                elementPath = CoreResourceStrings.SalinityAnalysis + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Anions + CoreResourceStrings.Validation_PathSeparator;
            }
            if (allEmpty)
            {
                return elementPath + CoreResourceStrings.AtLeastOneMustBeSpecified;
            }

            return null;
        }

        /// <summary>
        /// Matches the component name "water" exactly and with case. SingleOrDefault throws
        /// InvalidOperationException if more than one component has that name.
        /// </summary>
        public static string ValidateWaterFractionExistence(CompositionalFluid compositionalFluid, bool includePath = false)
        {
            var waterFraction = compositionalFluid.ComponentFractions.SingleOrDefault(x => x.Component.Name == "water");
            if (waterFraction == null)
            {
                string elementPath = null;
                if (includePath)
                {
                    elementPath = CoreResourceStrings.Composition + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Component + CoreResourceStrings.Validation_PathSeparator;
                }

                return elementPath + CoreResourceStrings.WaterComponentMustBeAdded;
            }

            return null;
        }

        /// <summary>
        /// Returns null when there is no salinity data or no water component. A message is returned
        /// only when water exists and its specified fraction is NaN or almost zero. For example,
        /// ion data with water at 0 gives the "greater than 0" message, while water at 0.3 gives
        /// null.
        /// </summary>
        public static string ValidateWaterFractionForRequiredData(CompositionalFluid compositionalFluid, bool includePath = false)
        {
            if (!CanValidateSalinityAnalysis(compositionalFluid))
            {
                return null;
            }

            var waterFraction = compositionalFluid.ComponentFractions.SingleOrDefault(x => x.Component.Name == "water");
            if (waterFraction != null && DataHelper.IsNaNOrAlmostZero(waterFraction.SpecifiedFraction))
            {
                string elementPath = null;
                if (includePath)
                {
                    elementPath = CoreResourceStrings.Composition + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Component + CoreResourceStrings.Validation_PathSeparator + "water";
                }

                return elementPath + string.Format(CoreResourceStrings.Validation_GreaterThan, 0);
            }

            return null;
        }
    }
}
