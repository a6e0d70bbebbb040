/*
 * Checks the well-curves operation carried by each validation item and writes any problems into
 * the shared issue dictionary held by the legacy object, not into the returned sequence. For each
 * operation it checks the name, whether the producer is present and active, multipointing and VPC,
 * and whether the producer is a non-injection well head. It then applies the property rules and
 * the volatile oil composition of a Source context, limits the values of each sensitivity, and
 * looks for duplicate sensitivities. Issues are added through AddNewIssue or through
 * ConcurrentDictionary.TryAdd, which keeps any entry already stored under the same key.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class WellCurvesOperationValidator : OperationGroupValidator<WellCurvesOperation>
    {
        /// <summary>
        /// Every result goes into legacyCruft.Issues, and the method always returns
        /// ValidationIssue.None, so callers must read the dictionary rather than the return value.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                using (Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    // The sequence is read once into a list, so the loop below works on a fixed
                    // set inside the priming scope.
                    items = items.ToList();
                    foreach (ValidationItem item in items)
                    {
                        WellCurvesOperation targetObject = item.TargetObject as WellCurvesOperation;
                        // The item path and root object are passed on so each issue can be traced
                        // to where the operation sits in the model.
                        Validate(targetObject, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                    return ValidationIssue.None;
                }
            }
        }

        private void Validate(WellCurvesOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string itemName, ModelItem rootItem)
        {
            OperationGroupValidator<WellCurvesOperation>.ValidateNameIsNotEmpty(operation, issues, itemName);

            // A missing producer and an inactive one give separate messages, and only one of them
            // is raised for an operation.
            if (operation.Producer == null)
            {
                issues.AddNewIssue(new ValidationIssue(itemName, rootItem, CoreResourceStrings.Validation_Operation_NoProducer, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_NoProducer));
            }
            else if (!operation.Producer.IsActive)
            {
                issues.AddNewIssue(new ValidationIssue(itemName, rootItem, CoreResourceStrings.Validation_Operation_ProducerInactive, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_ProducerInactive));
            }

            ValidationExtensions.ValidateWellMultipointing(operation, issues);
            ValidationExtensions.ValidateWellVpc(operation, issues);

            WellHead wh = operation.Producer as WellHead;

            // This check also fires when the producer is null, so an operation with no producer
            // gets both the no-producer issue and this well-head issue.
            if (wh == null || wh.IsInjection)
            {
                ValidationIssue wellHeadIssue = new ValidationIssue(itemName, operation, "WellHead", operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_ESPDWellHead);
                // TryAdd leaves any issue already stored under this key unchanged.
                issues.TryAdd(wellHeadIssue.GetKey(this), wellHeadIssue);
            }

            const int maxWellHeadCount = 5;
            // Only Context is named here, and ValidatePropertyList receives this list together
            // with the rules.
            var propertiesShouldBeValidatedExceptNumericalProperties = new List<string> { nameof(operation.Context) };
            ValidationExtensions.ValidatePropertyList(operation, issues, rules, itemName, rootItem, propertiesShouldBeValidatedExceptNumericalProperties);
            TestVolatileOilComposition(operation, issues, rules, rootItem);
            ValidateSensitivityVariables(operation, maxWellHeadCount, itemName, issues);

            string duplicateSensitivityName = ValidateDuplicateSensitivity(operation);
            if (!string.IsNullOrEmpty(duplicateSensitivityName))
            {
                string duplicateSensitivityDetail = CoreResourceStrings.Validation_DuplicateSensitivities + "Name=" + duplicateSensitivityName;
                ValidationIssue issue = new ValidationIssue(itemName, operation, CoreResourceStrings.Validation_DuplicateSensitivities, operation, null, ValidationMessageType.Others, duplicateSensitivityDetail);
                ValidationIssueKey key = new ValidationIssueKey(operation, operation, nameof(operation.SensitivityList));
                issues.TryAdd(key, issue);
            }


        }

        /// <summary>
        /// Runs only when the operation's Context is a Source and a rule exists for
        /// ReservoirGasVolatileOilComposition; otherwise it adds nothing.
        /// </summary>
        private static void TestVolatileOilComposition(WellCurvesOperation wca, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem)
        {
            Source s = wca.Context as Source;
            if (s == null) { return; }

            string pn = "ReservoirGasVolatileOilComposition";
            ValidationRule orig_rule;
            if (!s.HasValidationRule(pn, rules, out orig_rule)) { return; }

            // The rule is built from the original with Required set to true, so an empty
            // composition is checked as missing here.
            ValidationRule use_rule = new ValidationRule(orig_rule) { Required = true };
            string pathToTargetObject = GetPath(s.Name, orig_rule, pn);

            ValidationIssue propertyNotANumberIssue = ValidationExtensions.ValidatePropertyWithRule(s, pn, use_rule, pathToTargetObject, rootItem);
            if (propertyNotANumberIssue != null)
            {
                // The key is made from the root item, the source and the property name, so a
                // second attempt for the same source keeps the first issue.
                var key = new ValidationIssueKey(rootItem, s, pn);
                issues.TryAdd(key, propertyNotANumberIssue);
            }

        }

        /// <summary>
        /// Only the first maxVariableCount entries are checked, so with a limit of 5 a sixth
        /// variable is never tested against the value limit.
        /// </summary>
        private void ValidateSensitivityVariables(WellCurvesOperation item, int maxVariableCount, string itemName, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            var activeSensitiveVariables = item.SensitivityList.Take(maxVariableCount);
            // The index counts every examined entry, inactive ones too, so the number shown in the
            // message is the zero-based position in the list.
            int i = 0;

            foreach (SensitivityVariable variable in activeSensitiveVariables)
            {
                if (variable.IsActive)
                {
                    if (!DataHelper.IsNullObject(variable.BaseObject) && !DataHelper.IsNullObject(variable.PropertyOwner))
                    {
                        if (variable.ValuesList != null)
                        {
                            // NaN slots are not counted. With MaxSensitivityValues of 10 and 12
                            // real values plus 3 NaN, the count is 12 and an issue is raised.
                            var count = variable.ValuesList.Count(x => !double.IsNaN(x.Value));
                            if (count > item.MaxSensitivityValues)
                            {
                                string variableInfo = string.Format(CoreResourceStrings.Variable_Number_sensitivity, i);
                                string pathToTargetObject = GetPath(itemName, variableInfo);

                                issues.AddNewIssue(new ValidationIssue(pathToTargetObject, item, variableInfo, item, null, ValidationMessageType.Others, string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, item.MaxSensitivityValues)));
                            }
                        }
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Returns the property name of the first valid sensitivity that shares both PropertyName
        /// and PropertyOwner with another valid one. It returns an empty string when there is no
        /// such pair.
        /// </summary>
        public static string ValidateDuplicateSensitivity(WellCurvesOperation WellCurvesOperation)
        {
            string duplicateSensitivityName = string.Empty;
            // Inactive variables, unnamed variables, variables with no base object and variables
            // whose values are all NaN are dropped before the pairs are compared.
            var activeVariables = WellCurvesOperation.SensitivityList.Where(IsValidSensitivityVariable).ToList();

            foreach (SensitivityVariable sensitivity in activeVariables)
            {
                // Each variable is compared with the whole list, itself included, so a count above
                // 1 means at least one other match. PropertyName is compared with case-sensitive
                // string equality and PropertyOwner with ==.
                int count = activeVariables.Count(s => s.PropertyName.Equals(sensitivity.PropertyName) && s.PropertyOwner == sensitivity.PropertyOwner);
                if (count > 1)
                {
                    // PropertyName is already non-empty after filtering. Returning here reports
                    // only the first duplicate found.
                    duplicateSensitivityName = sensitivity.PropertyName ?? "";
                    return duplicateSensitivityName;
                }
            }
            return duplicateSensitivityName;
        }

        private static bool IsValidSensitivityVariable(SensitivityVariable sv)
        {
            if (sv.IsActive == false)
            {
                return false;
            }

            if (string.IsNullOrEmpty(sv.PropertyName))
            {
                return false;
            }
            if (sv.BaseObject == null)
            {
                return false;
            }
            // A variable counts as valid only if at least one of its values is a real number.
            var valuesListContainsAnyValues = sv.ValuesList.Any(v => v.Value.IsNotNaN());
            if (!valuesListContainsAnyValues)
            {
                return false;
            }

            return true;
        }
    }
}
