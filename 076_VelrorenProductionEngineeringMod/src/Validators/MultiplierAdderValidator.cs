/*
 * Validates multiplier/adder items by choosing the one quantity that must be valid for the current
 * mode and checking it against the rule table. All items are checked inside a single priming
 * scope.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
   public class MultiplierAdderValidator : GroupValidator<MultiplierAdder>
   {
      public override IEnumerable<ValidationIssue> Validate( IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft )
      {
         // Priming starts before the loop and ends after every item has been validated.
         using( new DurationLogger( true ) )
         using( FacadeAccessor.StartPriming() )
         {
            items = items.ToList();

            foreach( var item in items )
            {
               // The target object is not passed; the item's root object serves as the
               // multiplier/adder itself.
               Validate( legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem) item.RootObject );
            }
         }
         return ValidationIssue.None;
      }

      private void Validate( ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null )
      {
         var multiplierAdder = rootItem as MultiplierAdder;

         var properties = new List<string>();
         // Multiplier mode checks only the multiplier. Otherwise the adder's rate type selects
         // mass flow, gas flow rate or, for any other type, condensate rate.
         if( multiplierAdder.UseAsMultiplier )
         {
            properties.Add( "Multiplier" );
         }
         else if( multiplierAdder.AdderRateType == FlowRateType.MassFlowRate )
         {
            properties.Add( "Flowrate" );
         }
         else if( multiplierAdder.AdderRateType == FlowRateType.GasFlowRate )
         {
            properties.Add( CoreStrings.GasFlowRate );
         }
         else
         {
            properties.Add( CoreStrings.CondensateRate );
         }

         ValidationExtensions.ValidatePropertyList( multiplierAdder, issues, rules, path, rootItem, properties );
      }
   }
}
