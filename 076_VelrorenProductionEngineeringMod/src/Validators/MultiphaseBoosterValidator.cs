/*
 * Validates multiphase boosters. A pump first needs at least one of power, pressure, pressure
 * differential or pressure ratio to be set. Pressure, differential, ratio and, for most booster
 * types, total power are then checked against the rule table. The two melteTo types check total
 * power instead through a copied rule shown as PowerOutput, so total power goes through one route
 * or the other, never both. Issues go into the shared dictionary, and Validate returns
 * ValidationIssue.None.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
   public class MultiphaseBoosterValidator : GroupValidator<MultiphaseBooster>
   {
      /// <summary>
      /// The name under which total power is looked up in the rule table and set as the issue
      /// property.
      /// </summary>
      private const string PropertyNameTotalPower = "Total power";

      public override IEnumerable<ValidationIssue> Validate( IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft )
      {
         using( new DurationLogger( true ) )
         {
            items = items.ToList();

            foreach( var item in items )
            {
               var multiphaseBooster = item.TargetObject as MultiphaseBooster;
               Validate( multiphaseBooster, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem) item.RootObject );
            }
         }
         return ValidationIssue.None;
      }

      /// <summary>
      /// Path and root item default to null when this is called without them.
      /// </summary>
      internal void Validate( MultiphaseBooster multiphaseBooster, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null )
      {
         if( multiphaseBooster.BoosterType == BoosterType.Pump )
         {
            ValidateRequiredPumpGenericProperties( multiphaseBooster, issues, rules, path, rootItem );
         }

         var properties = GetValidationPropertiesForBooster( multiphaseBooster );

         ValidationExtensions.ValidatePropertyList( multiphaseBooster, issues, rules, path, rootItem, properties );
         // Runs after the list check and returns at once unless the booster is one of the two
         // melteTo types.
         ValidateUserSetTotalPower( multiphaseBooster, issues, rules, path );
      }

      private static void ValidateUserSetTotalPower( MultiphaseBooster multiphaseBooster, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string parentPath )
      {
         if( multiphaseBooster.BoosterType != BoosterType.melteToBooster && multiphaseBooster.BoosterType != BoosterType.melteToWetGasCompressor )
            return;

         ValidationRule rule;
         // Without a rule for total power there is nothing to check.
         if( !multiphaseBooster.HasValidationRule( PropertyNameTotalPower, rules, out rule ) )
            return;

         // The rule is copied so that the display name and path can say PowerOutput while the
         // shared rule stays unchanged.
         var tempRule = new ValidationRule( rule ) { DisplayPropertyName = "PowerOutput" };
         var path = parentPath + CoreResourceStrings.Validation_PathSeparator + "PowerOutput";
         var issue = multiphaseBooster.ValidatePropertyWithRule( PropertyNameTotalPower, tempRule, path, multiphaseBooster, false, double.NaN );

         if( issue != null )
         {
            // Unlike the other issues here, this key uses the booster as both root item and owner,
            // with PowerOutput as the property.
            var key = new ValidationIssueKey( multiphaseBooster, multiphaseBooster, "PowerOutput" );
            issues.TryAdd( key, issue );
         }
      }

      private static List<string> GetValidationPropertiesForBooster( MultiphaseBooster multiphaseBooster )
      {
         var properties = new List<string>
         {
            nameof( MultiphaseBooster.Pressure ),
            nameof( MultiphaseBooster.PressureDifferential ),
            nameof( MultiphaseBooster.PressureRatio )
         };

         // The inverse of the type test in ValidateUserSetTotalPower, so total power joins the
         // list only for boosters that method skips.
         if( multiphaseBooster.BoosterType != BoosterType.melteToBooster && multiphaseBooster.BoosterType != BoosterType.melteToWetGasCompressor )
            properties.Add( PropertyNameTotalPower );

         return properties;
      }

      /// <summary>
      /// Raises one issue, keyed on total power, only when all four values are NaN. Power 50 with
      /// the other three NaN passes.
      /// </summary>
      protected virtual void ValidateRequiredPumpGenericProperties( MultiphaseBooster multiphaseBooster, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null )
      {
         if( double.IsNaN( multiphaseBooster.Power )
             && double.IsNaN( multiphaseBooster.Pressure )
             && double.IsNaN( multiphaseBooster.PressureDifferential )
             && double.IsNaN( multiphaseBooster.PressureRatio ) )
         {
            var subPath = path;
            var issue = new ValidationIssue( subPath, rootItem, PropertyNameTotalPower, multiphaseBooster, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Pump_OneOfFourRequired );
            issues.TryAdd( new ValidationIssueKey( issue.RootItem, issue.PropertyOwner, issue.Property ), issue );
         }
      }
   }
}
