/*
 * Validates heat exchangers by choosing which property names to check against the rule table from
 * the pressure and temperature specs, then passing the list to ValidatePropertyList. Issues go
 * into legacyCruft.Issues, and the public Validate returns ValidationIssue.None.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class HeatExchangerValidator : GroupValidator<HeatExchanger>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            using (Toolkit.Common.FacadeAccessor.StartPriming())
            {
                items = items.ToList();
                foreach (var item in items)
                {
                    var heatExchanger = item.TargetObject as HeatExchanger;
                    Validate(heatExchanger, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            return ValidationIssue.None;
        }

        /// <summary>
        /// path and rootItem default to null, but the public Validate always passes both.
        /// </summary>
        private void Validate(HeatExchanger heatExchanger, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null)
        {
            var propertyNames = new List<string>();

            // The pressure-drop spec adds Pressure and any other spec adds PressureDrop, so
            // exactly one pressure name is added.
            if (heatExchanger.PressureSpec == HeatExchangerPressureSpec.pressureDrop)
            {
                propertyNames.Add("Pressure");
            }
            else
            {
                propertyNames.Add("PressureDrop");
            }

            // A discharge temperature spec adds Temperature, and every other spec falls to the
            // final branch and adds FlowingTemperatureDifference, so the list always ends up with
            // two names.
            if (heatExchanger.TemperatureSpec == EquipmentTemperatureSpec.dischargeTemperature)
            {
                propertyNames.Add("Temperature");
            }
            else if (heatExchanger.TemperatureSpec == EquipmentTemperatureSpec.dischargeTemperature)
            {
                propertyNames.Add("UpstreamTemperatureRise");
            }
            else
            {
                propertyNames.Add("FlowingTemperatureDifference");
            }

            ValidationExtensions.ValidatePropertyList(heatExchanger, issues, rules, path, rootItem, propertyNames);
        }
    }
}
