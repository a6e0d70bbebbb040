using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class ExpanderValidator : PumpValidator<Expander>
    {
        #region Overrides

        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger())
            using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
            {
                items = items.ToList();

                // PERF: I have been tempted to call RuleAccessor.PrimeCache for all ESPs in an effort to pre-load our cache (since the next thing we do is call ValdiateProperty
                // (and what every the heck that does...), for each ESP.  But I'm concerned that there might be (Extensive?) validation rules that live in the "parent "objects (like
                // well string) vs the actual ESP that we're trying to validate.  This is obviously not the case for this method, but is in some of the other phases (casing, tubing, IPRs)
                foreach (var item in items)
                {
                    var expander = item.TargetObject as Expander;
                    Validate(expander, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        #endregion Overrides

        #region Methods
        protected override void ValidateRequiredPumpGenericProperties(Pump pump, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null,
            ModelItem rootItem = null)
        {
            base.ValidateRequiredPumpGenericProperties(pump, issues, rules, path, rootItem);

            var expander = pump as Expander;
            // "Efficiency" property is not fed in the massload workbook. Validation is done here since pump type is not known during the common Massloader validations
            {
                if (double.IsNaN(expander.Efficiency))
                {
                    var fullPathOfProperty = path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_Pump_Efficiency;
                    var validationIssueForCurrentProperty = new ValidationIssue(fullPathOfProperty, rootItem, CoreStrings.PumpEfficiency, expander, null, ValidationMessageType.MustBeSpecified, CoreResourceStrings.Validation_MustBeSpecified);

                    issues.TryAdd(new ValidationIssueKey(validationIssueForCurrentProperty.RootItem, validationIssueForCurrentProperty.PropertyOwner, validationIssueForCurrentProperty.Property),
                        validationIssueForCurrentProperty);
                }
            }
        }
        protected override void Validate(Pump pump, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var expander = pump as Expander;
            base.Validate(pump, issues, rules, path, rootItem);

            var validationPropertiesList = new List<string>();
            validationPropertiesList.Add("Stages");
            validationPropertiesList.Add("_capacityPower");
            validationPropertiesList.Add("_frictionPower");
            validationPropertiesList.Add("_power");
            validationPropertiesList.Add("_headCorrectionFactor");

            // Validate specific properties of expander
            ValidationExtensions.ValidatePropertyList(expander, issues, rules, path, rootItem, validationPropertiesList);
        }
        #endregion
    }
}
