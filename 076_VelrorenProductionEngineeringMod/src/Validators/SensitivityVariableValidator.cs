using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class SensitivityVariableValidator : GroupValidator<SensitivityVariable>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (DurationLogger logger = new DurationLogger(true))
            using (FacadeAccessor.StartPriming())
            {
                items = items.ToList();
                foreach (ValidationItem item in items)
                {
                    var sensitivityVariable = item.TargetObject as SensitivityVariable;
                    Validate(sensitivityVariable, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            return ValidationIssue.None;
        }

        /// <summary>
        /// This validator actually validates if validValuesList
        /// only contains integral values, if the conditions are met:
        /// 1. SensVar.PropertyOwner is MelteToBoosterParameterBag/MelteToWetGasCompressorParameterBag;
        /// 2. SensVar.PropertyName is ESPSeriesParallelCount/NumberOfUnitsInParallel;
        /// 
        /// The <paramref name="dValue"/> is an adhoc version of <see cref="SensitivityVariable.ValuesList"/>,
        /// that's to be used instead of the entire ValuesList, when the parameters are not yet available.
        /// This is to suppress message even before the user enters any values. 
        /// </summary>
        public static ValidationIssue ValidateBoosterPumpsInParallel(SensitivityVariable sensitivityVariable, string path, ModelItem rootItem, double dValue)
        {
            ValidationIssue validationIssue = null;

            if (IsBoosterPumpsInParallel(sensitivityVariable))
            {
                string message = sensitivityVariable.PropertyOwner is MelteToWetGasCompressorParameterBag ?
                                                                 CoreResourceStrings.Validation_InvalidUnitsInParallel :
                                                                 CoreResourceStrings.Validation_InvalidNumberOfParallelPumps;

                //here we are converting the entire Values List to a regular List, so that we can remove values that are NaN
                var list = new List<DoubleValue>();
                list.AddRange(sensitivityVariable.ValuesList);

                foreach (DoubleValue value in list)
                {
                    double valueToTest = dValue.IsNotNaN() ? dValue : value.Value;
                    double roundedValue = Math.Round(valueToTest, 0);
                    double checkMargin = Math.Abs(roundedValue - valueToTest);
                    if (checkMargin > 1e-6)
                    {
                        validationIssue = new ValidationIssue(path, rootItem, message, sensitivityVariable, null, ValidationMessageType.Others, message);
                        break;
                    }

                    //break here if not anymore valid values to test as we've already tested the adhoc version of the ValuesList
                    if (dValue.IsNotNaN())
                    {
                        break;
                    }
                }
            }

            return validationIssue;
        }

        public static ValidationIssue ValidateValvePositionForFCV(SensitivityVariable sensitivityVariable, string path, ModelItem rootItem, double dValue)
        {
            ValveCatalogData valveCat = sensitivityVariable.PropertyOwner as ValveCatalogData;
            if (valveCat == null || !sensitivityVariable.PropertyName.Equals(Helper.ValvePositionFcv))
            {
                //Applicable only if 
                //1. The owner object is Valve catalog data and 
                //2. The property name is Valve Postion
                return null;
            }

            int minPosition = valveCat.Positions.Min();
            int maxPosition = valveCat.Positions.Max();

            if (dValue.AlmostGreaterThanOrEqualTo(minPosition) && dValue.AlmostLessThanOrEqualTo(maxPosition))
            {
                return null;
            }

            string message = string.Format(CoreResourceStrings.Validation_ValueBetweenRange, minPosition, maxPosition);
            //create a validation Issue and return back.
            return new ValidationIssue(path, rootItem, message, sensitivityVariable, null, ValidationMessageType.Others, message);
        }

        public static ValidationRule GetRule(Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem propertyOwner, string propertyName)
        {
            if (propertyName.Equals(Helper.HorizontalWellLength))
            {
                // horizontal well length rule is a combination of multiple rules and cannot be created during preprocessing
                return CreateHorizontalWellLengthRule(propertyOwner);
            }

            ValidationRule rule;

            return propertyOwner.HasValidationRule(propertyName, rules, out rule) ? rule : null;
        }

        public static ValidationRule CreateHorizontalWellLengthRule(ModelItem propertyOwner)
        {
            DistributedCompletionModel completion = propertyOwner as DistributedCompletionModel;
            if (completion == null || double.IsNaN(completion.CalculatedCompletionLength()))
            {
                return null;
            }

            return DistributedCompletionModelValidator.HorizontalWellLengthRule(completion);
        }

        public static string PropertyNameMapping(SensitivityVariable sensitivityVariable)
        {
            return PropertyNameMapping(sensitivityVariable.PropertyOwner, sensitivityVariable.PropertyName);
        }

        private static bool IsBoosterPumpsInParallel(SensitivityVariable sensitivityVariable)
        {
            if (!IsWellDefined(sensitivityVariable))
            {
                return false;
            }

            bool flag = sensitivityVariable.PropertyName.Equals(Resources.StringResources.ESPSeriesParallelCount);
            flag = flag || sensitivityVariable.PropertyName.Equals(Resources.StringResources.NumberOfUnitsInParallel);
            if (!flag)
            {
                return false;
            }

            bool flag2 = sensitivityVariable.PropertyOwner is MelteToBoosterParameterBag || sensitivityVariable.PropertyOwner is MelteToWetGasCompressorParameterBag;
            if (!flag2)
            {
                return false;
            }

            return IsWellDefined(sensitivityVariable.ValuesList);
        }

        private static void Validate(SensitivityVariable sensitivityVariable, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            if (sensitivityVariable.ValuesList == null || !sensitivityVariable.ValuesList.Any())
            {
                return;
            }

            ModelItem propertyOwner = sensitivityVariable.PropertyOwner;
            string propertyName = sensitivityVariable.PropertyName;

            // check if propertyOwner and propertyName are in the object
            if (propertyOwner == null || string.IsNullOrWhiteSpace(propertyName))
            {
                return;
            }

            string propNameMapping = PropertyNameMapping(propertyOwner, propertyName);

            ValidationRule validationRule = GetRule(rules, propertyOwner, propNameMapping);

            if (validationRule == null)
            {
                return;
            }

            validationRule.UnitMeasurement = sensitivityVariable.UnitMeasurementName;

            //Here we're handling the cases where the ValuesList has values that are NaN
            //This can be the case if the user created a item on the sens var case, removed a pump/compressor
            //but not manually remove the value on the sens var list
            var list = new List<DoubleValue>();
            list.AddRange(sensitivityVariable.ValuesList);

            //test if all booster/compressor values on ValuesList are valid, if not, a validation message will be returned
            ValidationIssue issue = ValidateBoosterPumpsInParallel(sensitivityVariable, path, rootItem, double.NaN);
            if (issue != null)
            {
                issue.AddNewIssue(issues);
            }

            issue = null;
            bool shouldValidateForInteger = sensitivityVariable.IsIntegerValue();

            foreach (DoubleValue dVal in list)
            {
                double dValue = dVal.Value;

                if (double.IsNaN(dValue))
                {
                    continue;
                }

                issue = ValidateValvePositionForFCV(sensitivityVariable, path, rootItem, dValue);
                if (issue != null)
                {
                    break;
                }

                if (propertyName == Helper.BackPressure)
                {
                    issue = BackPressureCompletionModelValidator.ValidateBackPressureConstantIssue(
                            propertyOwner as BackPressureCompletionModel, path, rootItem, sensitivityVariable, true, dValue);
                }
                else
                {
                    //Validate the Value with the provided rule
                    issue = ValidationExtensions.ValidatePropertyWithRule(sensitivityVariable, sensitivityVariable.PropertyName, validationRule, path,
                            rootItem, true, dValue, true);
                }

                if (issue != null)
                {
                    break;
                }

                // Validate if the value changed is Integer.
                issue = ValidateIntegerType(sensitivityVariable, path, rootItem, shouldValidateForInteger, dValue);
                if (issue != null)
                {
                    break;
                }
            }

            issue.AddNewIssue(issues);
        }

        public static ValidationIssue ValidateIntegerType(SensitivityVariable sensitivityVariable, string path, ModelItem rootItem, bool isValidatingInteger, double value)
        {
            if (!isValidatingInteger || value.IsInteger())
            {
                return null;
            }

            return new ValidationIssue(path, rootItem, sensitivityVariable.PropertyName, sensitivityVariable, null, ValidationMessageType.Others, CoreResourceStrings.Validation_HasToBeInteger);
        }

        private static string PropertyNameMapping(ModelItem modelItem, string propertyName)
        {
            if (modelItem is DistributedCompletionModel completion && completion.FluidLink.GetIPRModelType() == IPRModelType.DistributedPIHorizontal
                && propertyName == Helper.SkinFactor)
            {
                return Helper.DistributedSkinFactor;
            }
            return propertyName;
        }

        private static bool IsWellDefined(IDomainObjectCollection<DoubleValue> sensVariableValuesList)
        {
            return sensVariableValuesList != null
                && sensVariableValuesList.Any();
        }

        private static bool IsWellDefined(SensitivityVariable sensVariable)
        {
            return
                sensVariable.IsActive &&
                !DataHelper.IsNullObject(sensVariable.BaseObject) &&
                !DataHelper.IsNullObject(sensVariable.PropertyOwner) &&
                !string.IsNullOrWhiteSpace(sensVariable.PropertyName);
        }
    }
}
