/*
 * Checks a model's simulation settings and records each problem as a ValidationIssue in a shared
 * issue dictionary rather than returning it. The public Validate walks the validation items and
 * passes each model, the legacy issue and rule tables, and the item's root to the private
 * Validate. That method runs a fixed sequence of checks: fluid setup, compositional coefficients,
 * environmental and time-step settings, erosion, MAOP and risk limits, and finally the
 * user-defined seawater table. Issues are keyed by root item, owning object and property name, and
 * are added with TryAdd, so an issue whose key is already present is left as it was.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
   public class ModelValidator : GroupValidator<Model>
   {
      /// <summary>
      /// Inclusive bounds for binary interaction coefficients: FindInvalidCompositionalBips flags
      /// values below -3 or above 3, and both bounds are also written into the message text.
      /// </summary>
      private const int MinBinaryCoefficient = -3;
      private const int MaxBinaryCoefficient = 3;

      /// <summary>
      /// The returned sequence is always ValidationIssue.None; the findings go into
      /// legacyCruft.Issues, so callers read that dictionary after the call.
      /// </summary>
      public override IEnumerable<ValidationIssue> Validate( IEnumerable<ValidationItem> items, [NotNull] ILegacyValidationCruft legacyCruft )
      {
         using( new DurationLogger( true ) )
         {
            // Materialises the sequence once so it is enumerated a single time inside the timing
            // scope.
            items = items.ToList();

            foreach( var item in items )
            {
               var model = item.TargetObject as Model;
               // TargetObject is cast with as, while RootObject is cast directly to ModelItem and
               // becomes the root of every issue created for this model.
               Validate( model, legacyCruft.Issues, legacyCruft.Rules, (ModelItem) item.RootObject );
            }
         }
         return ValidationIssue.None;
      }

      /// <summary>
      /// Checks run in order and each writes into issues. An erosion model outside the switch
      /// throws before the later checks run, and an empty user-defined seawater table ends the
      /// method early.
      /// </summary>
      private static void Validate( [NotNull] Model model
        , ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues
        , Dictionary<ValidationRuleKey, ValidationRule> rules
        , ModelItem rootItem )
      {
         // A PVT fluid mode needs a fluid chosen; when none is chosen, an issue is raised against
         // CurrentPVTFluid.
         if( model.FluidType == FluidMode.fluidPVT && model.CurrentPVTFluid == null )
         {
            var nullMessage = CoreResourceStrings.Validation_NoAssociatedFluid;

            var issue = new ValidationIssue( CoreResourceStrings.PVTFluidType, rootItem, nameof( model.CurrentPVTFluid ), model, null, ValidationMessageType.Others, nullMessage );
            var issueKey = new ValidationIssueKey( issue.RootItem, issue.PropertyOwner, issue.Property );
            issues.TryAdd( issueKey, issue );
         }

         // The model returns either a ready-made issue or null, and only a non-null issue is
         // stored.
         var validationMasterComponentsCount = model.ValidateMasterComponentsCount( rootItem );

         if( validationMasterComponentsCount != null )
         {
            var issueKey = new ValidationIssueKey( validationMasterComponentsCount.RootItem, validationMasterComponentsCount.PropertyOwner, validationMasterComponentsCount.Property );
            issues.TryAdd( issueKey, validationMasterComponentsCount );
         }

         // Compositional checks run only in compositional fluid mode. Both sources return null
         // when nothing is wrong, hence the null checks before each loop.
         if( model.FluidType == FluidMode.fluidCompositional )
         {
            var failedCharacterizedIssues = model.CheckFailedCharacterizedComponents();
            if( failedCharacterizedIssues != null )
            {
               foreach( var issue in failedCharacterizedIssues )
               {
                  var issueKey = new ValidationIssueKey( issue.RootItem, issue.PropertyOwner, issue.Property );
                  issues.TryAdd( issueKey, issue );
               }
            }

            failedCharacterizedIssues = FindInvalidCompositionalBips( model, rootItem );
            if( failedCharacterizedIssues != null )
            {
               foreach( var issue in failedCharacterizedIssues )
               {
                  var issueKey = new ValidationIssueKey( issue.RootItem, issue.PropertyOwner, issue.Property );
                  issues.TryAdd( issueKey, issue );
               }
            }
         }

         // One list is reused for each group of properties and cleared before the next group, so
         // names from one group are not validated under the next group's path.
         var properties = new List<string>
         {
            "Pressure",
            "Temperature",
            "Salinity",
            nameof( model.SeaWaterGradientType )
         };

         // The path built from the two section names is recorded on any issue raised for these
         // four environmental properties.
         string modelEnvironmentalDataPath = GetPath( CoreResourceStrings.Validation_SimulationSettings, CoreResourceStrings.Validation_SimulationSettings_EnvironmentalData );
         ValidationExtensions.ValidatePropertyList( model, issues, rules, modelEnvironmentalDataPath, model, properties );

         properties.Clear();
         properties.Add( "TimeStepMultiplier" );
         properties.Add( "MinimumTimeStep" );
         properties.Add( "MaximumTimeStep" );

         string modelAdvancedOptionsPath = GetPath( CoreResourceStrings.Validation_SimulationSettings, CoreResourceStrings.Validation_SimulationSettings_AdvancedOptions );

         ValidationExtensions.ValidatePropertyList( model, issues, rules, modelAdvancedOptionsPath, model, properties );

         properties.Clear();

         // Salama2000 adds sand solid density and the D coefficient to the erosion inputs; API14e
         // checks only the chosen model itself.
         switch( model.DefaultErosionModel )
         {
            case ErosionModel.API14e:
               properties.Add( nameof( model.DefaultErosionModel ) );
               break;
            case ErosionModel.Salama2000:
               properties.Add( GlobalOptions_Salama2000.SandSolidDensityPropertyName );
               properties.Add( nameof( model.DefaultErosionModel ) );
               properties.Add( "PipeErosion_D" );
               break;
            default:
               // Any other erosion model throws, so the MAOP, risk-limit and seawater checks do
               // not run for this model.
               throw new ArgumentOutOfRangeException();
         }

         ValidationExtensions.ValidatePropertyList( model, issues, rules, ErosionValidationPath, model, properties );

         properties.Clear();

         // When the MAOP ratio is calculated, its three inputs are validated; otherwise only the
         // directly entered pressure is. All of these are read from DefaultMAOPModel but use the
         // model as root.
         if( model.DefaultMAOPModel.CalculateRatio )
         {
            properties.Add( "Efficiency" );
            properties.Add( "MaximumDischargePressure" );
            properties.Add( "FluidDensity" );
         }
         else
         {
            properties.Add( "MaximumAllowableOperatingPressure" );
         }

         ValidationExtensions.ValidatePropertyList( model.DefaultMAOPModel, issues, rules, MAOPValidationPath, model, properties );

         //RiskLimits are already inside Model validator, hence using the same validation (issues) regardless of turning
         //RiskLevel on or off. 

         model.AddRiskLimitsValidations( issues );

         properties.Clear();

         // The seawater table is checked only for a user-defined gradient, and each column check
         // gets its own path under the met-ocean data group.
         if( model.SeaWaterGradientType == SeaWaterGradient.UserDefined )
         {
            var validInputPath = new List<string>
            {
               CoreResourceStrings.Validation_SimulationSettings,
               CoreResourceStrings.Validation_SimulationSettings_EnvironmentalData,
               CoreStrings.EnvironmentalMetOceanDataGroupHeader
            };

            var modelEnvironmentalMetOceanDataPath = validInputPath.GetPath();
            // The table is copied into a List<ModelItem> for the column checks. With no rows the
            // method returns, so the column and uniqueness checks are skipped.
            var seaWaterTable = new List<ModelItem>( model.SeawaterGeothermalTable );

            if( !seaWaterTable.Any() )
               return;

            ValidationExtensions.ValidateColumn( model, issues, rules, seaWaterTable, "Depth",
              GetPath( modelEnvironmentalMetOceanDataPath, CoreStrings.EnvironmentalMetoceandataDepthCol ) );

            ValidationExtensions.ValidateColumn( model, issues, rules, seaWaterTable, nameof(SeawaterGeothermalSurvey.Temperature),
               GetPath( modelEnvironmentalMetOceanDataPath, CoreStrings.EnvironmentalSeawaterTempCol ) );

            ValidationExtensions.ValidateColumn( model, issues, rules, seaWaterTable, nameof( SeawaterGeothermalSurvey.CurrentVelocity ),
               GetPath( modelEnvironmentalMetOceanDataPath, CoreStrings.EnvironmentalCurrVelocityCol ) );

            // Duplicate horizontal distances give one issue for the whole table, not one per row.
            var validationIssue = ValidateUniqueHorizontalDistance( model, rootItem, modelEnvironmentalMetOceanDataPath );
            if( validationIssue != null )
            {
               var issueKey = new ValidationIssueKey( validationIssue );
               issues.TryAdd( issueKey, validationIssue );
            }
         }
      }

      /// <summary>
      /// Puts the horizontal distances into a set; a set smaller than the row count means at least
      /// two rows share a distance. Distances 0, 50, 50 give a set of 2 against 3 rows, so an issue
      /// is returned; 0, 50, 100 give 3 against 3, so the result is null. Values must be exactly
      /// equal to count as duplicates.
      /// </summary>
      public static ValidationIssue ValidateUniqueHorizontalDistance( [NotNull] Model model, [NotNull] ModelItem rootItem, [NotNull] string propertyPath )
      {
         var seen = new HashSet<double>( model.SeawaterGeothermalTable.Select( s => s.HorizontalDistance ) );

         if( seen.Count == model.SeawaterGeothermalTable.Count )
            return null;

         ValidationIssue validationIssue =
            new ValidationIssue(propertyPath, rootItem, nameof(SeawaterGeothermalSurvey.HorizontalDistance), model, null,
               ValidationMessageType.Others, CoreResourceStrings.Validation_SimulationSettings_EnvironmentalDataUnique);

         return validationIssue;
      }

      /// <summary>
      /// Rebuilt on every read from three section names: simulation settings, pipeline integrity
      /// and erosion options.
      /// </summary>
      public static string ErosionValidationPath
      {
         get { return GetPath( new List<string> { CoreResourceStrings.Validation_SimulationSettings, CoreResourceStrings.Validation_SimulationSettings_PipelineIntegrity, CoreResourceStrings.Validation_SimulationSettings_ErosionOptions } ); }
      }

      public static string CorrosionValidationPath
      {
         get { return DeWaardTpaGroupValidatorHelper.ValidationPath; }
      }

      /// <summary>
      /// Serves as the path for the MAOP property checks in Validate.
      /// </summary>
      public static string MAOPValidationPath
      {
         get { return MAOPModelValidationScopeProvider.ValidationPath; }
      }

      /// <summary>
      /// Returns null when every coefficient is in range, otherwise one issue per offending pair;
      /// the list is created only on the first failure. A coefficient of 3.5 exceeds 3 and yields
      /// an issue, while exactly -3 or 3 passes.
      /// </summary>
      private static ValidationIssue[] FindInvalidCompositionalBips( Model model, ModelItem rootItem )
      {
         List<ValidationIssue> invalidIssues = null;

         foreach( FluidBinaryCoefficient bip in model.CompositionalBIPs )
         {
            if( bip.Coefficient > MaxBinaryCoefficient || bip.Coefficient < MinBinaryCoefficient )
            {
               if( invalidIssues == null )
                  invalidIssues = new List<ValidationIssue>();

               // Both component names are lower-cased into the message along with the bounds, and
               // every issue names CompositionalBIPs on the model as its property.
               var message = string.Format( CoreResourceStrings.BICValidationMessage, bip.Component1.Name.ToLower(), bip.Component2.Name.ToLower(), MinBinaryCoefficient, MaxBinaryCoefficient );
               invalidIssues.Add( new ValidationIssue( CoreResourceStrings.ComponentModelSettings, rootItem, nameof( model.CompositionalBIPs ), model, null, ValidationMessageType.Others, message ) );
            }
         }

         return invalidIssues?.ToArray();
      }
   }
}
