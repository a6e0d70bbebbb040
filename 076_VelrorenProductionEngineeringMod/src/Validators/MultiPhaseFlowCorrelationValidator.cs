/*
 * Validates flow-correlation choices. The correlation source and name must pass their rules and
 * appear among the known possible values, and the CO2 correlation is rejected when the current
 * workspace model uses black-oil fluid. Issues go into the shared dictionary, and Validate always
 * returns ValidationIssue.None. GetCO2CorrelationFluidError applies the same black-oil rule but
 * returns a message instead of touching any dictionary.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
   public class MultiPhaseFlowCorrelationValidator : GroupValidator<MultiPhaseFlowCorrelation>
   {
      /// <summary>
      /// Both CO2 checks compare against this name with ordinal comparison that ignores case.
      /// </summary>
      internal const string CO2_CorrelationName = "OLGAS 2026.1 2-Phase CO2";

      /// <summary>
      /// Yields the message only when the name matches and the fluid is black oil. "olgas 2026.1
      /// 2-phase co2" with fluidBlackOil returns the message; any other name or fluid mode returns
      /// null.
      /// </summary>
      [CanBeNull]
      public static string GetCO2CorrelationFluidError(string correlation, FluidMode fluidType)
      {
         if (!string.Equals(correlation, CO2_CorrelationName, System.StringComparison.OrdinalIgnoreCase))
            return null;

         if (fluidType == FluidMode.fluidBlackOil)
            return CoreResourceStrings.Validation_CO2CorrelationBlackOilNotSupported;

         return null;
      }

      public override IEnumerable<ValidationIssue> Validate( IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft )
      {
         using( new DurationLogger( true ) )
         {
            items = items.ToList();

            foreach( var item in items )
            {
               var fc = item.TargetObject as MultiPhaseFlowCorrelation;
               Validate( fc, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem) item.RootObject );
            }
         }
         return ValidationIssue.None;
      }

      /// <summary>
      /// The rule checks on source and name run first, then the membership tests. A value missing
      /// from the possible list gets a MustBeSpecified issue whose path ends with the property
      /// name.
      /// </summary>
      internal static void Validate( MultiPhaseFlowCorrelation fc, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem )
      {
         var paths = new List<string>
         {
            nameof( MultiPhaseFlowCorrelation.CorrelationSource ),
            nameof( MultiPhaseFlowCorrelation.Correlation )
         };

         ValidationExtensions.ValidatePropertyList( fc, issues, rules, path, rootItem, paths );

         var possibleCorSources = PossibleFlowCorrelationsHelper.PossibleCorrelationSources;
         if( !possibleCorSources.Contains( fc.CorrelationSource ) )
         {
            var issue = new ValidationIssue(path + "." + nameof( MultiPhaseFlowCorrelation.CorrelationSource ), rootItem, nameof( MultiPhaseFlowCorrelation.CorrelationSource ), fc, null, ValidationMessageType.MustBeSpecified, null );
            var issueKey = new ValidationIssueKey( issue.RootItem, issue.PropertyOwner, issue.Property );
            issues.TryAdd( issueKey, issue );
         }

         var possibleCorNames = PossibleFlowCorrelationsHelper.PossibleCorrelationNames;
         if( !possibleCorNames.Contains( fc.Correlation ) )
         {
            var issue = new ValidationIssue(path + "." + nameof( MultiPhaseFlowCorrelation.Correlation ), rootItem, nameof( MultiPhaseFlowCorrelation.Correlation ), fc, null, ValidationMessageType.MustBeSpecified, null );
            var issueKey = new ValidationIssueKey( issue.RootItem, issue.PropertyOwner, issue.Property );
            issues.TryAdd( issueKey, issue );
         }

         Validate_CO2CorrelationFluidMode(fc, issues, path, rootItem);
      }

      internal static void Validate_CO2CorrelationFluidMode(MultiPhaseFlowCorrelation fc, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
      {
         // The key uses the fixed property "CorrelationFluidMode", so an earlier CO2 issue for
         // this correlation is removed before the re-check. After a change of correlation or fluid
         // mode, a stale issue disappears even when no new one is added.
         var issueKey = new ValidationIssueKey( rootItem, fc, "CorrelationFluidMode" );
         issues.TryRemove(issueKey, out _);

         if (!string.Equals(fc.Correlation, CO2_CorrelationName, System.StringComparison.OrdinalIgnoreCase))
            return;

         // The fluid mode comes from the current workspace model, not from rootItem. With no
         // workspace model, the check ends after the removal.
         var model = DataHelper.GetCurrentWorkspaceModel();
         if (model == null)
            return;

         if (model.FluidType == FluidMode.fluidBlackOil)
         {
            var message = CoreResourceStrings.Validation_CO2CorrelationBlackOilNotSupported;
            var issue = new ValidationIssue(path + "." + nameof(MultiPhaseFlowCorrelation.Correlation), rootItem, "CorrelationFluidMode", fc, null, ValidationMessageType.Others, message);
            var vKey = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
            issues.TryAdd(vKey, issue);
         }
      }
   }
}
