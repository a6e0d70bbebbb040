using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Validator class for GIS Elevation Setting model object
    /// </summary>
    public class GISElevationSettingsValidator : GroupValidator<GISElevationSettings>
    {
        /// <summary>
        /// Perform validation for all GIS elevation settings
        /// </summary>
        /// <param name="items">Collection of items to validate</param>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            {
                items = items.ToList();

                GISElevationSettingsAccessor.Prime(items.Select(x => x.RootObject).OfType<GISElevationSettings>(), GISElevationSettings.GetPropertyNames());

                foreach (var item in items)
                {
                    GISElevationSettings elem = item.TargetObject as GISElevationSettings;
                    Validate(elem, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        /// <summary>
        /// Called to validate model validation of target collection of Elevation Settings item and their properties
        /// </summary>
        private void Validate(GISElevationSettings elevationSettings, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null)
        {
            ValidationExtensions.ValidatePropertyList(elevationSettings, issues, rules, path, rootItem, GISElevationSettings.GetPropertyNames());
        }
    }
}
