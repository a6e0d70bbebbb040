/*
 * Presents one set of risk-index limits for a single pipeline integrity type as four editable
 * thresholds, with their defaults and a label. Edits go through SetPropertyValue, which writes the
 * named field of the RiskIndexLimits object inside a transaction and then queues the whole model
 * for validation. GetRelevantIssues then filters the resulting issues back to this instance. The
 * defaults depend on both the integrity type chosen at construction and the model's current
 * CorrosionModel setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
   public class RiskLimitViewModel
      : ViewModel
   {
      /// <summary>
      /// Names of the four threshold properties; the same strings are used as indexer keys on the
      /// limits object and as the filter for which validation issues this view shows.
      /// </summary>
      private static readonly HashSet<string> _viewProperties = new HashSet<string>
      {
         "Negligible",
         "Low",
         "Moderate",
         "High"
      };

      private readonly PipelineIntegrityType _pipelineIntegrityType;
      private readonly bool _isCorrosionModel;
      private readonly Model.StandardDomain.Model _model;
      private readonly Dictionary<PipelineIntegrityType, string> LabelDictionary = new Dictionary<PipelineIntegrityType, string>
      {
         { PipelineIntegrityType.Erosion, CoreStrings.RiskLimitErosionLabel },
         { PipelineIntegrityType.Corrosion, CoreStrings.RiskLimitCorrosionLabel },
         { PipelineIntegrityType.MAOP, CoreStrings.RiskLimitMAOPLabel }
      };

      private IValidationService _validationService;
      private RiskIndexLimits _limits;

      public RiskLimitViewModel( Model.StandardDomain.Model model, RiskIndexLimits limits, PipelineIntegrityType pipelineIntegrityType )
      {
         _model = model;
         _limits = limits;
         _pipelineIntegrityType = pipelineIntegrityType;
         // Fixed at construction, so after that the corrosion defaults only follow the model's
         // CorrosionModel, never a change of integrity type.
         _isCorrosionModel = pipelineIntegrityType == PipelineIntegrityType.Corrosion;
      }

      /// <summary>
      /// Each corrosion default has two constants, and a non-default CorrosionModel picks the
      /// first; for example, Negligible is 8.04877402509336E-15 then and 8.048774025093361E-14
      /// while CorrosionModel is at its default value.
      /// </summary>
      private double CorrosionNegligibleDefault => _model.CorrosionModel != default( CorrosionModel ) ? 8.04877402509336E-15 : 8.048774025093361E-14;

      private double CorrosionLowDefault => _model.CorrosionModel != default( CorrosionModel ) ? 8.04877402509336E-14 : 8.04877402509336E-13;

      private double CorrosionModerateDefault => _model.CorrosionModel != default( CorrosionModel ) ? 8.048774025093361E-13 : 8.048774025093361E-12;

      private double CorrosionHighDefault => _model.CorrosionModel != default( CorrosionModel ) ? 4.02438672735886E-12 : 4.02438672735886E-11;

      /// <summary>
      /// For every non-corrosion type the defaults are fixed: 0.01, 0.4, 0.8 and 1.0 from
      /// Negligible up to High.
      /// </summary>
      public double NegligibleDefault => _isCorrosionModel ? CorrosionNegligibleDefault : 0.01;

      public double LowDefault => _isCorrosionModel ? CorrosionLowDefault : 0.4;

      public double ModerateDefault => _isCorrosionModel ? CorrosionModerateDefault : 0.8;

      public double HighDefault => _isCorrosionModel ? CorrosionHighDefault : 1.0;

      /// <summary>
      /// Replacing the limits object raises notifications for both the values and the defaults so
      /// bindings re-read all eight; issues owned by the old object no longer pass
      /// GetRelevantIssues.
      /// </summary>
      public RiskIndexLimits Limits
      {
         get => _limits;
         set
         {
            _limits = value;
            OnPropertyChanged( "Negligible" );
            OnPropertyChanged( "Low" );
            OnPropertyChanged( "Moderate" );
            OnPropertyChanged( "High" );

            OnPropertyChanged( "NegligibleDefault" );
            OnPropertyChanged( "LowDefault" );
            OnPropertyChanged( "ModerateDefault" );
            OnPropertyChanged( "HighDefault" );
         }
      }

      public double Negligible
      {
         get => _limits.Negligible;
         set => SetPropertyValue( "Negligible", value );
      }

      public double Low
      {
         get => _limits.Low;
         set => SetPropertyValue( "Low", value );
      }

      public double Moderate
      {
         get => _limits.Moderate;
         set => SetPropertyValue( "Moderate", value );
      }

      public double High
      {
         get => _limits.High;
         set => SetPropertyValue( "High", value );
      }

      /// <summary>
      /// Only Erosion, Corrosion and MAOP are mapped, so any other integrity type makes this lookup
      /// throw KeyNotFoundException.
      /// </summary>
      public string Label => LabelDictionary[_pipelineIntegrityType];

      public string Measurement => _isCorrosionModel ? "Corrosion_Rate" : "Dimensionless";      

      protected override bool SupportsValidationSystemErrors => true;

      public override string Title => Label;

      protected override IEnumerable<string> ViewModelProperties => _viewProperties;

      protected override IEnumerable<ValidationIssue> GetRelevantIssues( ValidateArgs e )
      {
         // Matches the owner by this exact limits instance and the property by one of the four
         // threshold names, so issues raised on other limits objects are excluded.
         var relevantErrors = e.Issues
                               .Where( x => x.PropertyOwner == _limits && ViewModelProperties.Contains( x.Property ) )
                               .ToList();

         return relevantErrors;
      }

      private void ValidateModel()
      {
         // Looked up lazily on the first edit and reused after that.
         if( _validationService == null )
         {
            _validationService = ServiceDirectory.GetService<IValidationService>();
         }
         _validationService.QueueInToBeValidatedItem( _model );
      }

      private void SetPropertyValue( string propertyName, double value )
      {
         // The indexer writes the field named by propertyName inside a transaction, and validation
         // is queued only after the write so it sees the new value.
         TransactionHelper.InsideTransaction( _limits, t => _limits[propertyName] = value );
         ValidateModel();
      }
   }
}
