/*
 * Validates MelteToWetGasCompressorParameterBag objects as a group. The root bags are primed with
 * three base property names. Each bag's property list is then checked against the rules, and its
 * pump and cooler models are checked against the lists of known model files. The checked list
 * starts from the three base names, gains two fixed names, and may gain each cooler model name
 * depending on the user-specified flags. Missing-model findings go into the same shared issue
 * dictionary as the rule checks, keyed by root item, bag and property.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class MelteToWetGasCompressorParameterBagValidator : GroupValidator<MelteToWetGasCompressorParameterBag>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                IList<ValidationItem> itemList = items.ToList();
                // Priming covers only the three base names; IsAdiabatic, RecirculationFlowRate and
                // the cooler model names added in Validate are checked without being primed.
                MelteToWetGasCompressorParameterBagAccessor.Prime(itemList.Select(x => x.RootObject).OfType<MelteToWetGasCompressorParameterBag>(), GetPropertiesToPrime());

                foreach (ValidationItem item in itemList)
                {
                    var parameterBag = item.TargetObject as MelteToWetGasCompressorParameterBag;

                    Validate(parameterBag, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }

                return ValidationIssue.None;
            }
        }

        private void Validate(MelteToWetGasCompressorParameterBag parameterBag,
                              ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, 
                              Dictionary<ValidationRuleKey, ValidationRule> rules, 
                              string path = null, ModelItem rootItem = null)
        {
            // For example, with both coolers user specified the list ends with seven names: the
            // three base names, IsAdiabatic, RecirculationFlowRate, UpstreamCoolerModel and
            // DownstreamCoolerModel.
            var propertyNames = GetPropertiesToPrime();

            propertyNames.Add("IsAdiabatic");
            propertyNames.Add("RecirculationFlowRate");

            // Upstream cooler name
            if (parameterBag.IsUpstreamCoolerUserSpecified)
            {
                // A user-specified cooler model is checked by its property rule here, while a
                // cooler that is neither user specified nor none is checked against the known
                // cooler files further down.
                propertyNames.Add(nameof(parameterBag.UpstreamCoolerModel));
            }

            // Downstream cooler name
            if (parameterBag.IsDownstreamCoolerUserSpecified)
            {
                propertyNames.Add(nameof(parameterBag.DownstreamCoolerModel));
            }

            ValidationExtensions.ValidatePropertyList(parameterBag, issues, rules, path, rootItem, propertyNames);

            // A null pump model skips the file check, so no missing-file issue is raised for the
            // pump.
            if (parameterBag.PumpModel != null)
            {
                var modelDataFilePath = parameterBag.GetModelDataFile(parameterBag.PumpModel);
                var possiblePumpModels = MelteToWetGasCompressorParameterBag.PossiblePumpModels;
                // Passing false selects the generic model-file message rather than the cooler one.
                CheckForModelError(possiblePumpModels, parameterBag, issues, path, rootItem, modelDataFilePath, ReflectionExtensions.GetPropertyName<MelteToWetGasCompressorParameterBag, string>(p => p.PumpModel), parameterBag.PumpModel, false);
            }

            // The cooler list is built once and scanned by both cooler checks below.
            var possibleCoolerModels = MelteToWetGasCompressorParameterBag.PossibleCoolerModels.ToList();
            // Cooler is user specified dont go looking for it in the registry
            if (!parameterBag.IsUpstreamCoolerUserSpecified && !parameterBag.IsUpstreamCoolerNone)
            {
                string coolerDataFilePath = parameterBag.GetCoolerDataFile(parameterBag.UpstreamCoolerModel);
                CheckForModelError(possibleCoolerModels, parameterBag, issues, path, rootItem, coolerDataFilePath,  ReflectionExtensions.GetPropertyName<MelteToWetGasCompressorParameterBag, string>(p => p.UpstreamCoolerModel), parameterBag.UpstreamCoolerModel, true);
            }
            // Cooler is user specified dont go looking for it in the registry
            if (!parameterBag.IsDownstreamCoolerUserSpecified && !parameterBag.IsDownstreamCoolerNone)
            {
                string coolerDataFilePath = parameterBag.GetCoolerDataFile(parameterBag.DownstreamCoolerModel);
                CheckForModelError(possibleCoolerModels, parameterBag, issues, path, rootItem, coolerDataFilePath, ReflectionExtensions.GetPropertyName<MelteToWetGasCompressorParameterBag, string>(p => p.DownstreamCoolerModel), parameterBag.DownstreamCoolerModel, true);
            }
        }

        /// <summary>
        /// Adds an issue only when the data file path resolved from the model name is not in the
        /// possible-models list. The issue path is the object path, or the anonymous-object text
        /// when path is null. A separator is appended only if that text does not already end with
        /// one, and then the property name is added. For example, owner A becomes A, separator,
        /// UpstreamCoolerModel.
        /// </summary>
        private static void CheckForModelError(IEnumerable<string> possibleModels, MelteToWetGasCompressorParameterBag parameterBag,
                                            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
                                            string path, ModelItem rootItem, string modelDataFilePath, string property, string propertyValue, bool expectCooler)
        {
            if (!possibleModels.Contains(modelDataFilePath))
            {
                var owner = path == null ? CoreResourceStrings.Validation_AnonymousObject : path;
                var yetAnotherPath = owner.EndsWith(CoreResourceStrings.Validation_PathSeparator) ? owner : owner + CoreResourceStrings.Validation_PathSeparator;
                yetAnotherPath += property;

                // expectCooler only chooses the message; the lookup and the key are the same for
                // pumps and coolers.
                var errorMsg = expectCooler ? CoreResourceStrings.Validation_CoolerModelFileMissing : CoreResourceStrings.Validation_ModelFileMissing;

                var issue = new ValidationIssue(yetAnotherPath, rootItem, property, parameterBag, null, ValidationMessageType.Others, string.Format(errorMsg, propertyValue));
                var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
                // TryAdd leaves an issue already stored under an equal root, owner and property
                // key in place, and this one is dropped.
                issues.TryAdd(key, issue);
            }
        }

        /// <summary>
        /// These three names are both the primed set and the starting list that Validate extends
        /// for each bag.
        /// </summary>
        private static List<string> GetPropertiesToPrime()
        {
            var propertyNames = new List<string>();

            propertyNames.Add(nameof(MelteToWetGasCompressorParameterBag.IsUpstreamCoolerUserSpecified));

            propertyNames.Add(nameof(MelteToWetGasCompressorParameterBag.PumpModel));

            propertyNames.Add(nameof(MelteToWetGasCompressorParameterBag.IsDownstreamCoolerUserSpecified));

            return propertyNames;
        }
    }
}
