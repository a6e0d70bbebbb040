/*
 * Wraps one unit system for a tab in the unit settings view: it exposes the system's name,
 * description and per-measurement view models, and writes mapping changes back through the unit
 * catalog and unit system service. The constructor takes a snapshot of the system into a
 * UnitSystemMemo and builds one MeasureViewModel per customized measurement, each sharing that
 * memo. Whenever any measure view model raises PropertyChanged, every mapping held in the memo is
 * copied onto the catalog's extensible system and saved. Without a unit system, the instance only
 * holds a new name, for the clone case.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Common;
using Common.Services;

using Model;
using Model.Infrastructure;
using Model.Infrastructure.Basics;
using Model.Infrastructure.OceanServices;
using Model.Infrastructure.Subscription;
using Model.StandardDomain;
using Model.StandardDomain.Properties;

using Ocean.Units;
using Ocean.Units.Extensible;

/// <summary>
/// ViewModel for tab items of unit system
/// </summary>
[DebuggerDisplay("Name = {Name}")]
public class UnitSystemViewModel : ViewModel
{
    /// <summary>
    /// Cancelled and disposed in Dispose; its token is passed to the measure-building task.
    /// </summary>
    private readonly CancellationTokenSource _cancellationTokenSource = new ();
    private readonly IUnitServiceSettings _unitService;

    private readonly IUnitSystemService _unitSystemService;
    private readonly IPipesimUnitCatalog _pipesimUnitCatalog;
    private readonly CancellationToken _cancellationToken;
    private IUnitSystem _unitSystem;
    private ObservableCollection<MeasureViewModel> _measures;
    private UnitSystemMemo _memo;

    private string _newUnitSystemName = string.Empty;

    /// <summary>
    /// Constructor
    /// </summary>
    public UnitSystemViewModel() : this(null)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public UnitSystemViewModel(IUnitSystem unitSystem)
    {
        this.DataSource = unitSystem;
        this._cancellationToken = this._cancellationTokenSource.Token;

        this._unitService = ServiceDirectory.GetService<IUnitServiceSettings>();
        this._unitSystemService = ServiceDirectory.GetService<IUnitSystemService>();
        // Casts the current catalog directly, so a catalog that is not an IPipesimUnitCatalog
        // throws InvalidCastException here.
        this._pipesimUnitCatalog = (IPipesimUnitCatalog)this._unitService.CurrentCatalog;

        // A null unit system leaves Measures and Memo null, so Name falls back to
        // _newUnitSystemName and IsUserDefined is true.
        if (unitSystem != null)
        {
            this.Measures = [];
            this.Memo = new UnitSystemMemo(unitSystem);

            // Builds the measures into a local collection and assigns it once, so bindings see a
            // single Measures change rather than one per added item.
            Task task = Task.Factory.StartNew(() =>
            {
                ObservableCollection<MeasureViewModel> measuresTemporaryContainer = [];
                string[] customizedMeasurements = this._pipesimUnitCatalog.GetCustomizedMeasurements().ToArray();
                if (customizedMeasurements.Any())
                {
                    foreach (string measurementName in customizedMeasurements)
                    {
                        MeasureViewModel viewModel = this.RegisterContent(new MeasureViewModel(this.Memo, measurementName, this._pipesimUnitCatalog));
                        // Routes every property change of this measure to
                        // PropertyChangedSubscribersHandler, which saves the memo's mappings.
                        this.RegisterSubscription(new NotifyPropertyChangedSubscription(viewModel, this.PropertyChangedSubscribersHandler, false));
                        measuresTemporaryContainer.Add(viewModel);
                    }
                }

                this.Measures = measuresTemporaryContainer;
            }, this._cancellationToken);

            // Blocks the constructor until the task ends, so Measures is fully populated when
            // construction returns.
            Task.WaitAll(task);
        }
    }

    /// <summary>
    /// Name
    /// </summary>
    public string Name
    {
        // Order of preference: memo name, then the data source name, then the name typed for a new
        // system.
        get => this.Memo != null ? this.Memo.Name : this.DataSource != null ? this.DataSource.Name : this._newUnitSystemName;
        set
        {
            string curValue = SafeRegex.Replace(value, "[:\\/*?\"<>|']", string.Empty);

            if (this.Memo != null && this.Memo.Name != curValue)
            {
                this.Memo.Name = curValue;
            }
            else if (this._newUnitSystemName != curValue)
            {
                this._newUnitSystemName = curValue;
            }

            this.OnPropertyChanged (nameof (this.Name));
        }
    }

    /// <summary>
    /// DisplayName
    /// </summary>
    public string DisplayName => CoreStrings.ResourceManager.GetString ("CoreStrings_PI_Unit_System_Type" + this.Name) ?? this.Name;

    /// <summary>
    /// DataSource
    /// </summary>
    public IUnitSystem DataSource
    {
        get => this._unitSystem;
        private set => this._unitSystem = value;
    }

    /// <summary>
    /// Measures
    /// </summary>
    public ObservableCollection<MeasureViewModel> Measures
    {
        get => this._measures;
        set
        {
            this._measures = value;
            this.OnPropertyChanged(nameof(this.Measures));
            // Also notifies Name, so bindings re-read the name once the measures are in place.
            this.OnPropertyChanged (nameof (this.Name));
        }
    }

    /// <summary>
    /// Memo
    /// </summary>
    public UnitSystemMemo Memo
    {
        get => this._memo;
        set
        {
            if (value != this._memo)
            {
                this._memo = value;
                this.OnPropertyChanged(nameof(this.Memo));
            }
        }
    }
   
    /// <summary>
    /// ReferenceBaseName
    /// </summary>
    public string ReferenceBaseName => this.Memo != null ? this.Memo.ReferenceBaseName : "Custom";

    /// <summary>
    /// Description
    /// </summary>
    public string Description
    {
        // Returns "Custom" when there is no memo; the setter then does nothing.
        get => this.Memo != null ? this.Memo.Description : "Custom";
        set
        {
            if (this.Memo != null && this.Memo.Description != value)
            {
                IExtensibleUnitSystem extensiveDataSource = this.DataSource as IExtensibleUnitSystem;
                // Persists through the service before updating the memo; if DataSource is not an
                // IExtensibleUnitSystem, the service receives null.
                this._unitSystemService.UpdateDescriptionOfCustomUnitSystem(value, extensiveDataSource);
                this.Memo.Description = value;
                this.OnPropertyChanged("Description");
            }
        }
    }

    /// <summary>
    /// Is Current
    /// </summary>
    public bool IsCurrent => this._unitService.CurrentUISystem is not null && this.Memo is not null && this._unitService.CurrentUISystem.Name == this.Memo.Name;

    /// <summary>
    /// IsUserDefined
    /// </summary>
    public bool IsUserDefined => this.Memo == null || this.Memo.IsUserDefined;

    /// <summary>
    /// Title
    /// </summary>
    public override string Title => this.DataSource != null ? CoreStrings.Rename : CoreStrings.Clone;

    /// <summary>
    /// GetPropertyError
    /// </summary>
    protected override string GetPropertyError(string propertyName)
    {
        string error;
        // Only Name is validated here; every other property uses the base rules.
        if (propertyName == nameof(this.Name) && !(this.OnValidate(out error)))
        {
            return error;
        }

        return base.GetPropertyError(propertyName);
    }

    /// <summary>
    /// OnValidate
    /// </summary>
    protected override bool OnValidate()
    {
        string message;
        return this.OnValidate(out message);
    }

    /// <summary>
    /// Dispose
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Cancels before disposing so the token is signalled before its source goes away; base
        // disposal runs last.
        this._cancellationTokenSource.Cancel();
        this._cancellationTokenSource.Dispose();

        base.Dispose(disposing);
    }

    private bool OnValidate(out string message)
    {
        message = null;
        if (String.IsNullOrWhiteSpace(this.Name))
        {
            message = CoreStrings.EmptyUnitNameMessage;
            return false;
        }

        // A name already in the catalog is a duplicate unless it belongs to the current UI system.
        if (this._pipesimUnitCatalog.HasSystem(this.Name) && !this.IsCurrent)
        {
            message = CoreStrings.DuplicateUnitNameText;
            return false;
        }

        return true;
    }

    private void SaveChangedUnitConversion(UnitSystemMemo sourceUnitSystemMemo, bool ignoreVersion)
    {
        // Resolves the system again by the memo's name; a system that is missing or not extensible
        // ends the save without changes.
        var unitCustomization = this._pipesimUnitCatalog.GetSystem(sourceUnitSystemMemo.Name) as IExtensibleUnitSystem;
        if (unitCustomization == null)
        {
            return;
        }

        // Each mapping pairs a measurement name (key) with a unit name (value); existing custom
        // mappings are replaced and others are added.
        foreach (KeyValuePair<string, string> mapNameKey in sourceUnitSystemMemo.Mappings)
        {
            IUnitMeasurement unitMeasurement = this._pipesimUnitCatalog.GetUnitMeasurement(mapNameKey.Key);
            IUnit unit = this._pipesimUnitCatalog.GetUnit(mapNameKey.Value);

            if (unitCustomization.HasCustomMapping(unitMeasurement))
            {
                unitCustomization.ReplaceCustomMapping(unitMeasurement, unit);
            }
            else
            {
                unitCustomization.AddCustomMapping(unitMeasurement, unit);
            }
        }

        // Saves once, after all mappings are applied.
        this._unitSystemService.SaveUnitSystem(unitCustomization, ignoreVersion);
    }

    private void PropertyChangedSubscribersHandler(object sender, PropertyChangedEventArgs eventArgs)
    {
        // Runs only for extensible data sources, and always saves with ignoreVersion set to true.
        if (this.DataSource != null && this.DataSource is IExtensibleUnitSystem)
        {
            this.SaveChangedUnitConversion(this.Memo, true);
        }
    }
}
