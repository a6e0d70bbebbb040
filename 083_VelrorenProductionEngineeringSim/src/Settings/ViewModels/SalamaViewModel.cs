/*
 * Exposes three erosion settings stored directly on the model and shows validation messages for
 * each of them. Setters write to the model inside a transaction. When a validation run completes,
 * messages for issues owned by this model are cached by property name. Change notifications for
 * the three settings are then queued at background priority so bindings ask GetPropertyError
 * again. A model-change subscription also forwards changes to CorrosionModel as a notification.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.Linq;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
   public class SalamaViewModel
      : ViewModel
   {
      /// <summary>
      /// Maps a property name to the message from the latest validation run; when several issues
      /// name the same property, the last one overwrites the others.
      /// </summary>
      internal readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();
      private readonly Model.StandardDomain.Model _model;

      private static readonly HashSet<string> _viewModelProperties
         = new HashSet<string>
         {
            "AcceptableErosionRate",
            "ErosionGeometryConstant",
            "ErosionEfficiency"
         };

      public SalamaViewModel( Model.StandardDomain.Model model )
      {
         _model = model;
         
         var validationService = ServiceDirectory.GetService<IValidationService>();
         // Without a validation service, ValidationCompleted is never subscribed, so
         // _propertyErrors stays empty and every property reports no error.
         if( validationService != null )
         {
            RegisterSubscription( new ValidationCompletedSubscription( validationService, ValidationCompleted ) );
         }

         RegisterSubscription( new DomainObjectChangedSubscription( model, DataSource_Changed ) );
      }

      [DefaultValue( 3.1688088E-12f )]
      public double AcceptableErosionRate { 
         get
         {
            return _model.AcceptableErosionRate;
         }
         set
         {
            TransactionHelper.InsideTransaction( _model, t => _model.AcceptableErosionRate = value );
         }
      }

      [DefaultValue( 5.5 )]
      public double ErosionGeometryConstant {
         get
         {
            return _model.ErosionGeometryConstant;
         }
         set
         {
            TransactionHelper.InsideTransaction( _model, t => _model.ErosionGeometryConstant = value );
         }
      }

      [DefaultValue( 1 )]
      public double ErosionEfficiency {
         get
         {
            return _model.ErosionEfficiency;
         }
         set
         {
            TransactionHelper.InsideTransaction( _model, t => _model.ErosionEfficiency = value );
         }
      }

      public override string Title
      {
         get;
      }

      private void ValidationCompleted( object sender, ValidateArgs e )
      {
         // Both caches are cleared first, so a run with no issues for this model leaves no stale
         // messages behind.
         _propertyErrors.Clear();
         Errors.Clear();

         //Validate null if there are no issues
         if( e.Issues == null ) { return; }

         var validationErrors = e.Issues.Where( x => x.PropertyOwner == _model );
                            
         foreach( var err in validationErrors )
         {
            var errorPropName = err.Property;
            _propertyErrors[ errorPropName ] = err.Message;
         }

         // Queued at background priority rather than raised inline while the handler is still
         // running.
         BeginInvoke( TriggerValidationErrors, System.Windows.Threading.DispatcherPriority.Background );
      }

      protected void TriggerValidationErrors()
      {
         foreach( string prop in _viewModelProperties )
         {
            OnPropertyChanged( prop );
         }
      }

      /// <summary>
      /// Returns an empty string, not null, for a property without a cached message.
      /// </summary>
      protected override string GetPropertyError( string propertyName )
      {
         if( !_propertyErrors.ContainsKey( propertyName ) )
         {
            return string.Empty;
         }

         return _propertyErrors[ propertyName ];
      }

      private void DataSource_Changed( object sender, DomainObjectChangeEventArgs args )
      {
         // Only a change whose names include CorrosionModel raises a notification; other model
         // edits are ignored here.
         if( args.PropertyNames.Contains( "CorrosionModel" ) )
         {
            OnPropertyChanged( "IsCorrosionOptionSelected" );
         }
      }
   }
}
