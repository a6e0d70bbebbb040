using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Provide validation specific for Generic equipment for lightweight change tracking
    /// </summary>
    public class GenericEquipmentValidator : GroupValidator<GenericEquipment>
    {
        /// <summary>
        /// Helper function to provide list of pressure properties that needs to be validated for required 
        /// and a list of properties that needs to be validated for uniqueness in case conditions are not satisfied. 
        /// These properties vary based on the combinations of pressure and temperature spec chosen by the user.
        /// Returns PressureTemperatureProperty.Key - property name and  PressureTemperatureProperty.Value - requires validation
        /// </summary>
        /// <param name="genericEquipment">Generic Equipment</param>
        /// <returns>Dictionary of information regarding whether property chk requird for pressure and temperature specs</returns>
        public static Dictionary<Type, Tuple<string, bool>> ValidatePressureTemperaturePropertySpecifications(GenericEquipment genericEquipment)
        {
            // Initialise
            Dictionary<Type, Tuple<string, bool>> concatenedDictionaryForProperties = new Dictionary<Type, Tuple<string, bool>>();
            double pressureSpec, temperatureSpec;

            //Validating based on pressureSpec property value
            if (genericEquipment.PressureSpec == EquipmentPressureSpec.deltaPressure)
            {
                pressureSpec = genericEquipment.PressureDrop;
                concatenedDictionaryForProperties.Add(typeof(EquipmentPressureSpec),new Tuple<string, bool>(CoreResourceStrings.PressureDrop,true));
            }
            else if (genericEquipment.PressureSpec == EquipmentPressureSpec.dischargePressure)
            {
                pressureSpec = genericEquipment.DischargePressure;
                concatenedDictionaryForProperties.Add(typeof(EquipmentPressureSpec), new Tuple<string, bool>(CoreResourceStrings.Validation_PumpEquipment_DedisPressureSpecProperty, true));
            }
            else
            {
                pressureSpec = genericEquipment.PressureRatio;
                concatenedDictionaryForProperties.Add(typeof(EquipmentPressureSpec), new Tuple<string, bool>(CoreResourceStrings.PressureRatio, true));
            }

            //Validating based on temperature property property value
            if (genericEquipment.TemperatureSpec == EquipmentTemperatureSpec.deltaTemperature)
            {
                temperatureSpec = genericEquipment.TemperatureDifferential;
                concatenedDictionaryForProperties.Add(typeof(EquipmentTemperatureSpec), new Tuple<string, bool>(CoreResourceStrings.PropertyName_TemperatureDifferential, true));
            }
            else if (genericEquipment.TemperatureSpec == EquipmentTemperatureSpec.dischargeTemperature)
            {
                temperatureSpec = genericEquipment.DischargeTemperature;
                concatenedDictionaryForProperties.Add(typeof(EquipmentTemperatureSpec), new Tuple<string, bool>(CoreResourceStrings.DischargeTemperature, true));
            }
            else
            {
                temperatureSpec = genericEquipment.Duty;
                concatenedDictionaryForProperties.Add(typeof(EquipmentTemperatureSpec), new Tuple<string, bool>(CoreResourceStrings.Validation_Pump_FlowRate, true));
            }
            
            // Choose non-NaN as the criteria 
            if (double.IsNaN(pressureSpec))
            {
                if (!double.IsNaN(temperatureSpec))
                {
                    var key = typeof(EquipmentPressureSpec);
                    concatenedDictionaryForProperties[key] = new Tuple<string, bool>(concatenedDictionaryForProperties[key].Item1, false);
                }
            }
            else if (double.IsNaN(temperatureSpec))
            {
                var key = typeof(EquipmentTemperatureSpec);
                concatenedDictionaryForProperties[key] = new Tuple<string, bool>(concatenedDictionaryForProperties[key].Item1, false);
            }

            // return 
            return concatenedDictionaryForProperties;
        }

        /// <summary>
        /// Provides validation for the given <see cref="GenericEquipment.PressureSpec"/> and <see cref="GenericEquipment.TemperatureSpec"/> property
        /// Along with all other model properties of Generic Equipment and its child model items.
        /// </summary>
        /// <param name="items">Collection of items to validate</param>
        /// <returns>Collection of validation issues</returns>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {          
            using (new DurationLogger(true))
            {
                using (Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    items = items.ToList();

                    foreach (var item in items)
                    {
                        GenericEquipment elem = item.TargetObject as GenericEquipment;
                        Validate(elem, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }
            }

            return ValidationIssue.None;
        }

         /// <summary>
        /// Validates the generic equipment and add relevant validation messages to the issues dictionary
        /// </summary>
        /// <param name="genericEquipment">Generic equipment to validate</param>
        /// <param name="issues">Dictionary of issues to which to add validation messages</param>     
        /// <param name="path">Path of the equipment model item</param>
        /// <param name="rootItem">The root item used for checking change tracking</param>
        /// <returns>Modifies the issues dictionary parameter by adding validation messages if required</returns>
        private static void Validate(GenericEquipment genericEquipment, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Calculate list of properties to validate based on configuration setting
            var dictionaryPropertySpec = ValidatePressureTemperaturePropertySpecifications(genericEquipment);

            // Attempt validation based on property spec
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> concatenedIssuesDictionary = new ConcurrentDictionary<ValidationIssueKey, ValidationIssue>();
            ValidationExtensions.ValidatePropertyList(genericEquipment, concatenedIssuesDictionary, rules, path, rootItem, dictionaryPropertySpec.Values.Where(item => item.Item2 == true).Select(item => item.Item1).ToList());

            if (concatenedIssuesDictionary.Count < 2)
            {
                // Check if ok to ADD
                foreach (var issueDictPair in concatenedIssuesDictionary)
                {
                    issues.TryAdd(issueDictPair.Key, issueDictPair.Value);
                }
                return;
            }
            else
            {
                if (!concatenedIssuesDictionary.Any(x => (x.Value.Property == CoreResourceStrings.PressureDrop || x.Value.Property == CoreResourceStrings.Validation_PumpEquipment_DedisPressureSpecProperty || x.Value.Property == CoreResourceStrings.PressureRatio) && x.Value.MessageType == ValidationMessageType.MustBeSpecified)
                    || !concatenedIssuesDictionary.Any(x => (x.Value.Property == CoreResourceStrings.PropertyName_TemperatureDifferential || x.Value.Property == CoreResourceStrings.DischargeTemperature || x.Value.Property == CoreResourceStrings.Validation_Pump_FlowRate) && x.Value.MessageType == ValidationMessageType.MustBeSpecified))
                {  
                    // both of them cannot be not present. Add all
                    foreach (var issueDictPair in concatenedIssuesDictionary)
                    {
                        issues.TryAdd(issueDictPair.Key, issueDictPair.Value);
                    }
                    return;
                }
                else
                {
                    var issuePressure = concatenedIssuesDictionary.FirstOrDefault(x => (x.Value.Property == CoreResourceStrings.PressureDrop || x.Value.Property == CoreResourceStrings.Validation_PumpEquipment_DedisPressureSpecProperty || x.Value.Property == CoreResourceStrings.PressureRatio) && x.Value.MessageType == ValidationMessageType.MustBeSpecified);
                    var issueTemp = concatenedIssuesDictionary.FirstOrDefault(x => (x.Value.Property == CoreResourceStrings.PropertyName_TemperatureDifferential || x.Value.Property == CoreResourceStrings.DischargeTemperature || x.Value.Property == CoreResourceStrings.Validation_Pump_FlowRate) && x.Value.MessageType == ValidationMessageType.MustBeSpecified);

                    // remove both errors
                    foreach (var issueDictPair in concatenedIssuesDictionary.Where(x => x.Key != issuePressure.Key && x.Key != issueTemp.Key))
                    {
                        issues.TryAdd(issueDictPair.Key, issueDictPair.Value);
                    }

                    // Add New validation issue.
                    ValidationIssue validationIssue = new ValidationIssue(path, rootItem, CoreResourceStrings.OneOfTwoRequired, genericEquipment, null,
                        ValidationMessageType.Others, CoreResourceStrings.Validation_GenrericEquipment_OneOfTwoRequired);
                    issues.TryAdd(new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property), validationIssue);
                    return;
                }
            }

        }
    }
}
