/*
 * Presents one row of corrosion settings. The row is for a single named item, or for the model's
 * default settings when the item is null. Reads of deWaard and TPA parameters go through an active
 * child: the model's when the row uses defaults, otherwise the item's own. Writes always go to the
 * item's own child and then queue validation at idle priority. Subscriptions to the item's and
 * model's override children turn domain property changes into view property notifications.
 * Validation issues are filtered to the child and property names that match the model's current
 * corrosion kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
  using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
  using CorrosionModelKind = Velroren.Production.Engineering.Model.StandardDomain.CorrosionModel;
  using CalculateSpecifyKind = Velroren.Production.Engineering.Model.StandardDomain.CalculateSpecifyTypes;

  public class CorrosionRowViewModel<T> : DomainObjectPropertyBagViewModel<T>
    where T : NamedItem
  {
    protected readonly Model _model;

    /// <summary>
    /// Property names whose validation issues this row shows when the model uses the deWaard1995
    /// kind; see ViewModelProperties.
    /// </summary>
    private readonly HashSet<string> _deWaardViewProperties = new HashSet<string>
      ( new [] {
        "PHValue",
        "Efficiency"
      }
    );

    /// <summary>
    /// Property names whose validation issues this row shows when the model uses the Tpa kind.
    /// </summary>
    private readonly HashSet<string> _tpaViewProperties = new HashSet<string>
    {
      "PipeDeploymentYear",
      "CorrosionAssessmentYear"
    };

    /// <summary>
    /// Fills the shared option lists once for all rows. Answers follow the enum's declared order,
    /// and the calculate/specify list puts Specify before Calculate.
    /// </summary>
    static CorrosionRowViewModel()
    {
      CorrosionAnswerTypes = new List<CorrosionAnswer>();
      foreach ( CorrosionAnswer type in Enum.GetValues( typeof ( CorrosionAnswer ) ) )
      {
        CorrosionAnswerTypes.Add( type );
      }
      CalculateSpecifyTypes = new List<CalculateSpecifyTypes>
      {
        CalculateSpecifyKind.Specify,
        CalculateSpecifyKind.Calculate
      };
    }

    /// <summary>
    /// A null item makes this the default row, bound to the model itself. An item that is not an
    /// ICorrosionModel leaves CorrosionModel null, and the constructor returns before validating or
    /// subscribing.
    /// </summary>
    public CorrosionRowViewModel( T item, Model model )
      : base( item )
    {
      _model = model;
      CorrosionModel = item == null ? model : item as ICorrosionModel;
      IsDefault = item == null;
      // The validation service is looked up only if it is not already set.
      if ( validationService == null )
      {
        validationService = ServiceDirectory.GetService<IValidationService>();
      }

      if ( CorrosionModel == null )
      {
        return;
      }

      // An item that already overrides corrosion is queued for validation at once, so its errors
      // show without waiting for an edit.
      if (CorrosionModel.OverrideCorrosion)
      {
        ValidateModel();
      }

      if ( CorrosionModel != null )
      {
        RegisterSubscription(
          new DomainObjectChangedSubscription( CorrosionModel.OverrideDeWaardCorrosionModel,
            OverrideDeWaardCorrosionModel_Changed, false ) );
        RegisterSubscription(
          new DomainObjectChangedSubscription( CorrosionModel.OverrideTpaCorrosionModel, OverrideTpaCorrosionModel_Changed, false ) );
      }

      //Model's corrosion properties should also be subscribed to know when to let the ViewModel know that
      //it needs to update its properties (for when we are linked to a well/pipeline)
      if ( !IsDefault && _model != null )
      {
        RegisterSubscription(
          new DomainObjectChangedSubscription( _model.OverrideDeWaardCorrosionModel, OverrideDeWaardCorrosionModel_Changed,false ) );
        RegisterSubscription(
          new DomainObjectChangedSubscription( _model.OverrideTpaCorrosionModel, OverrideTpaCorrosionModel_Changed, false ) );
      }

    }

    /// <summary>
    /// The model for the default row, or the item cast to ICorrosionModel otherwise.
    /// </summary>
    public ICorrosionModel CorrosionModel { get; }
    public bool IsDefault { get; }
    /// <summary>
    /// The default row has no data source and shows the localized default label.
    /// </summary>
    public string Name => DataSource != null ? DataSource.Name : CoreStrings.Default;

    public string EquipmentType
    {
      get
      {
        // A null data source is treated as Default equipment. Wellbore uses its own string, and
        // every other type uses the enum's display text.
        var equipmentDataType = DataSource == null ? EquipmentDataType.Default : DataSource.GetEquipmentDataType();
        return equipmentDataType != EquipmentDataType.Wellbore
          ? new EnumResource( equipmentDataType, false ).DisplayValue
          : CoreStrings.Wellbore;
      }
    }

    #region DeWaard Corrosion Parameters

    /// <summary>
    /// The source for every deWaard read: the model's child when the row follows defaults,
    /// otherwise the item's own child.
    /// </summary>
    private DeWaardCorrosionModel ActiveDeWaardCorrosionModel => CorrosionModel.UseDefaultCorrosionModel ? this._model?.OverrideDeWaardCorrosionModel : OriginalDeWaardCorrosionModel;
    /// <summary>
    /// The target of every deWaard write, even while the row displays the model's values.
    /// </summary>
    private DeWaardCorrosionModel OriginalDeWaardCorrosionModel => CorrosionModel?.OverrideDeWaardCorrosionModel;
    public static IList<CalculateSpecifyTypes> CalculateSpecifyTypes { get; }

    /// <summary>
    /// The default row is never reported as overridden, and its setter does nothing.
    /// </summary>
    public bool CorrosionModelIsOverridden
    {
      get
      {
        if (IsDefault)
          return false;
        return !CorrosionModel.UseDefaultCorrosionModel;
      }
      set
      {
        if ( IsDefault )
          return;

        if ( CorrosionModel.OverrideCorrosion != value )
        {
          // The write happens inside a transaction on CorrosionModel. Afterwards every dependent
          // property is raised, because the active source of each parameter may have switched
          // between model and item.
          TransactionHelper.InsideTransaction(CorrosionModel, t=> { CorrosionModel.OverrideCorrosion = value; });
          
          OnPropertyChanged( nameof( CorrosionModelIsOverridden ) );
          OnPropertyChanged( nameof( IsEnabled ) );
          OnPropertyChanged( nameof(IsSpecified));
          OnPropertyChanged( nameof(CalculateSpecifyType));
          OnPropertyChanged( nameof(IsCalculated));
          OnPropertyChanged( nameof(Efficiency));
          OnPropertyChanged( nameof(PHValue));
          OnPropertyChanged( nameof(CorrosionAssessmentYear));
          OnPropertyChanged( nameof(IsEnabled));
          OnPropertyChanged( nameof(PipeDeploymentYear));
          OnPropertyChanged( nameof(EvidenceOfBlackPowderOrDebris));
          OnPropertyChanged( nameof(PreExistingCorrosionDamage));
          OnPropertyChanged( nameof(OxygenOrBacteriaExist));
        }
      }
    }

    /// <summary>
    /// Both flags are false when there is no model, so IsSpecified and IsCalculated are then false
    /// too.
    /// </summary>
    public bool isDeWaard => this._model != null && this._model.CorrosionModel == CorrosionModelKind.deWaard1995;
    public bool isTpa=> this._model != null && this._model.CorrosionModel ==  CorrosionModelKind.Tpa;

    public bool IsSpecified => IsEnabled && isDeWaard && this.CalculatePH == false;
    public bool IsCalculated => IsEnabled && isDeWaard && this.CalculatePH == true;


    public double Efficiency
    {
      get => ActiveDeWaardCorrosionModel.Efficiency;
      set
      {
        SetChildValue( OriginalDeWaardCorrosionModel, () => { OriginalDeWaardCorrosionModel.Efficiency = value; } );                
        OnPropertyChanged( nameof( Efficiency ) );
      }
    }

    public bool CalculatePH => ActiveDeWaardCorrosionModel.CalculatePH; 

    public CalculateSpecifyTypes CalculateSpecifyType
    {
      get => CalculatePH ? CalculateSpecifyKind.Calculate : CalculateSpecifyKind.Specify;
      set
      {
        SetChildValue( OriginalDeWaardCorrosionModel, () => { OriginalDeWaardCorrosionModel.CalculatePH = CalculateSpecifyKind.Calculate == value; } );        
        
        OnPropertyChanged( nameof( CalculateSpecifyType ) );
        OnPropertyChanged( nameof( CalculatePH ) );
        OnPropertyChanged( nameof( PHValue ) );
      }
    }

    public double PHValue
    {
      // While pH is calculated, the displayed value is NaN, whatever is stored.
      get => CalculatePH ? Double.NaN : ActiveDeWaardCorrosionModel.PHValue;
      set
      {
        SetChildValue( OriginalDeWaardCorrosionModel, () => { OriginalDeWaardCorrosionModel.PHValue = value; } );
        
        OnPropertyChanged( nameof( PHValue ) );
      }
    }

    #endregion

    #region TPA Corrosion Parameters

    private TpaCorrosionModel ActiveTpaCorrosionModel => CorrosionModel.UseDefaultCorrosionModel ? this._model?.OverrideTpaCorrosionModel : OriginalTpaCorrosionModel;
    private TpaCorrosionModel OriginalTpaCorrosionModel => CorrosionModel?.OverrideTpaCorrosionModel;
    /// <summary>
    /// Shared by all rows as the choices for the three TPA yes/no questions.
    /// </summary>
    public static IList<CorrosionAnswer> CorrosionAnswerTypes { get; }
    public CorrosionAnswer OxygenOrBacteriaExist
    {
      // The stored bool maps to Yes/No on read. On write only Yes becomes true, and any other
      // answer stores false.
      get => ActiveTpaCorrosionModel.OxygenOrBacteria ? CorrosionAnswer.Yes : CorrosionAnswer.No;
      set
      {
        var oxyenBac = value == CorrosionAnswer.Yes;
        SetChildValue( OriginalTpaCorrosionModel, () => { OriginalTpaCorrosionModel.OxygenOrBacteria = oxyenBac; } );       
        OnPropertyChanged( nameof( OxygenOrBacteriaExist ) );
      }
    }

    public CorrosionAnswer PreExistingCorrosionDamage
    {
      get => ActiveTpaCorrosionModel.PreExistingDamage ? CorrosionAnswer.Yes : CorrosionAnswer.No;
      set
      {
        var preExistingCorrosionDamage = value == CorrosionAnswer.Yes;
        SetChildValue( OriginalTpaCorrosionModel, () => { OriginalTpaCorrosionModel.PreExistingDamage = preExistingCorrosionDamage; } );        
        OnPropertyChanged( nameof( PreExistingCorrosionDamage ) );
      }
    }

    public CorrosionAnswer EvidenceOfBlackPowderOrDebris
    {
      get => ActiveTpaCorrosionModel.PowderOrDebris ? CorrosionAnswer.Yes : CorrosionAnswer.No;
      set
      {
        var evidenceOfBlackPowderOrDebris = value == CorrosionAnswer.Yes;
        SetChildValue( OriginalTpaCorrosionModel, () => { OriginalTpaCorrosionModel.PowderOrDebris = evidenceOfBlackPowderOrDebris; } );        
        OnPropertyChanged( nameof( EvidenceOfBlackPowderOrDebris ) );
      }
    }

    public int PipeDeploymentYear
    {
      get => ActiveTpaCorrosionModel.PipeDeploymentYear;
      set
      {
        SetChildValue( OriginalTpaCorrosionModel, () => { OriginalTpaCorrosionModel.PipeDeploymentYear = value; } );        
        OnPropertyChanged( nameof( PipeDeploymentYear ) );
      }
    }

    public int CorrosionAssessmentYear
    {
      get => ActiveTpaCorrosionModel.CorrosionAssessmentYear;
      set
      {
        SetChildValue( OriginalTpaCorrosionModel, () => { OriginalTpaCorrosionModel.CorrosionAssessmentYear = value; } );        
        OnPropertyChanged( nameof( CorrosionAssessmentYear ) );
      }
    }

    #endregion

    /// <summary>
    /// The default row is always editable; an item row only when it overrides corrosion.
    /// </summary>
    public bool IsEnabled => this.IsDefault || CorrosionModelIsOverridden;
    
    public bool UseDefaultCorrosionModel
    {
      get
      {
        // A row without a model, without a corrosion source, or that is the default row counts as
        // using defaults.
        if ( IsDefault || _model == null || CorrosionModel == null )
          return true;
        return CorrosionModel.UseDefaultCorrosionModel;
      }
    }

    /// <summary>
    /// Any kind other than deWaard, including Custom, validates against the item's TPA child.
    /// </summary>
    protected IValidation ValidationModel { get { return isDeWaard ? OriginalDeWaardCorrosionModel : (IValidation)OriginalTpaCorrosionModel; } }

    protected override bool SupportsValidationSystemErrors => true;

    /// <summary>
    /// The property names whose issues are shown depend on the model's current kind. Custom and a
    /// missing model give an empty set, and an unknown kind throws ArgumentOutOfRangeException.
    /// </summary>
    protected override IEnumerable<string> ViewModelProperties
    {
      get
      {
        if (_model == null)
        {
          return new List<string>();
        }
        switch (_model.CorrosionModel)
        {
          case CorrosionModelKind.deWaard1995:
            return _deWaardViewProperties;
          case CorrosionModelKind.Tpa:
            return _tpaViewProperties;

          case CorrosionModelKind.Custom:
            return new List<string>();
          
          default:
            throw new ArgumentOutOfRangeException();
        }
      }
    }

    protected override IEnumerable<ValidationIssue> GetRelevantIssues( ValidateArgs e )
    {
      // get issues on Model
      var issues = e.Issues.Where( x => ReferenceEquals( x.PropertyOwner, ValidationModel ) && ViewModelProperties.Contains( x.Property ) ).ToList();
      return issues;
    }

    protected override string GetPropertyError(string propertyName)
    {
      // A property with no recorded error yields an empty string rather than throwing.
      if( !propertyErrors.ContainsKey( propertyName ) )
        return string.Empty;

      return propertyErrors[propertyName];
    }

    public void ValidateModel()
    {
      // The default row validates the whole model; an item row validates only its own data source.
      if ( this.IsDefault )
        validationService.QueueInToBeValidatedItem(this._model);
      else
        validationService.QueueInToBeValidatedItem(this.DataSource);
    }

    /// <summary>
    /// Only overrides corrosion when it is not default.
    /// </summary>
    public void SetUseDefaultCorrosionModel(INuTransaction t, bool useDefault)
    {
      if ( IsDefault || CorrosionModel == null || _model == null )
      {
        return;
      }

      // The caller's transaction locks the corrosion source before it is written. No
      // property-changed notifications are raised here.
      t.Lock( this.CorrosionModel );
      CorrosionModel.OverrideCorrosion = !useDefault;
    }

    private void SetChildValue(object child, SetMethod set )
    {
      // The write passes through the base class with an empty property name. ValidateModel is then
      // posted at ApplicationIdle, so validation runs after the dispatcher clears pending work,
      // not during the setter.
      base.SetChildValue( child, string.Empty, new Action(set) );
      BeginInvoke( new Action( ValidateModel ), DispatcherPriority.ApplicationIdle );
    }

    /// <summary>
    /// Maps the deWaard child's domain property names to bound names. A CalculatePH change also
    /// refreshes the two visibility flags, which depend on it.
    /// </summary>
    private void OverrideDeWaardCorrosionModel_Changed( object sender, DomainObjectChangeEventArgs e )
    {
      if ( e.PropertyNames.Contains( "CalculatePH" ) )
      {
        OnPropertyChanged( nameof(IsSpecified ));
        OnPropertyChanged( nameof(IsCalculated ));
        OnPropertyChanged( nameof(CalculateSpecifyType ));
      }

      if ( e.PropertyNames.Contains( "PHValue" ) )
      {
        OnPropertyChanged( nameof(PHValue) );
      }

      if ( e.PropertyNames.Contains( "Efficiency" ) )
      {
        OnPropertyChanged( nameof( Efficiency ) );
      }
    }

    /// <summary>
    /// Maps each TPA domain property to its bound view property. For example, a change to
    /// "OxygenOrBacteria" raises OxygenOrBacteriaExist.
    /// </summary>
    private void OverrideTpaCorrosionModel_Changed( object sender, DomainObjectChangeEventArgs e )
    {
      if ( e.PropertyNames.Contains( "OxygenOrBacteria" ) )
      {
        OnPropertyChanged( nameof(OxygenOrBacteriaExist));
      }

      if ( e.PropertyNames.Contains( "PreExistingDamage" ) )
      {
        OnPropertyChanged( nameof(PreExistingCorrosionDamage) );
      }

      if ( e.PropertyNames.Contains( "PowderOrDebris" ) )
      {
        OnPropertyChanged( nameof(EvidenceOfBlackPowderOrDebris) );
      }

      if ( e.PropertyNames.Contains( "PipeDeploymentYear" ) )
      {
        OnPropertyChanged(nameof( PipeDeploymentYear));
      }

      if ( e.PropertyNames.Contains( "CorrosionAssessmentYear" ) )
      {
        OnPropertyChanged(nameof( CorrosionAssessmentYear));
      }
    }
  }
}
