/*
 * Backs an editor for one PCP pump catalog entry. The constructor either loads an existing pump
 * and its curve rows through the catalog data service or starts a user-defined pump with NaN
 * values, then subscribes so that curve collection changes and selected header property changes
 * rebuild the chart. GetPropertyError validates one property at a time and records which
 * properties are failing. OnValidate combines that record with curve-level checks. OnCommit saves
 * the pump with its curves only when it is user-defined, then adopts the ID the saved entity
 * carries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Views.Catalog
{
  /// <summary>
  /// View-model for editing a catalog PCP pump.
  /// </summary>
  internal class PCPCatalogPumpEditorViewModel : CatalogEditorViewModelBase
  {
    readonly ICatalogDataService _catalogDataService;
    /// <summary>
    /// Names of properties whose last GetPropertyError call produced a message. OnValidate relies
    /// on this set being empty, so a property only leaves it when it is re-validated without error.
    /// </summary>
    readonly HashSet<string> _propertyErrors = new HashSet<string>();
    readonly IValidationService _validationService;
    string _manufacturer;
    string _name;
    double _diameter;
    double _nominalFlowRate;
    double _baseSpeed;

    /// <summary>
    /// Initializes a new instance of the <see cref="PCPCatalogPumpEditorViewModel"/> class.
    /// </summary>
    /// <param name="catalogDataService">The catalog data service instance.</param>
    /// <param name="validationService">The validation service instance.</param>
    /// <param name="pumpID">If supplied, the ID of the pump to edit. If a value is not supplied, a user defined pump is created with default values.</param>
    public PCPCatalogPumpEditorViewModel(ICatalogDataService catalogDataService, IValidationService validationService, int? pumpID)
    {
      if (catalogDataService == null)
      {
        throw new ArgumentNullException("catalogDataService");
      }

      if (validationService == null)
      {
        throw new ArgumentException("validationService");
      }

      this._catalogDataService = catalogDataService;
      this._validationService = validationService;

      this.ChartViewModel = RegisterContent(new ChartAreaDefinition());
      this.Curves = RegisterContent(new GridItemCollection<PumpCurveData>(ViewModel.CurrentDispatcher, InitializeNewPumpCurveData, DeinitalizePumpCurveData));
      this.DeletePumpCurvesCommand = new RelayCommand(DeletePumpCurve, CanDeletePumpCurve);

      // With no ID the editor starts a blank user-defined pump; NaN marks the numeric fields as
      // not yet entered, and ID stays 0.
      if (!pumpID.HasValue)
      {
        this.UserDefined = true;
        this.Diameter = double.NaN;
        this.NominalFlowRate = double.NaN;
        this.BaseSpeed = double.NaN;
      }
      else
      {
        // Looks up the single pump whose ID matches; any extra matches are ignored by
        // FirstOrDefault.
        var pump = this._catalogDataService.Get<PCPPump>(i => i.ID == pumpID, true).FirstOrDefault();

        if (pump == null)
        {
          throw new NullReferenceException(string.Format("PCPPump with ID of {0} could not be found.", pumpID));
        }

        this.ID = pump.ID;
        this.UserDefined = pump.UserDefined == 1;
        this.Manufacturer = pump.Manufacturer;
        this.Name = pump.Name;
        // Stored values that are null become NaN, the same "not entered" marker used for a new
        // pump.
        this.Diameter = pump.Diameter ?? double.NaN;
        this.NominalFlowRate = pump.NominalRate ?? double.NaN;
        this.BaseSpeed = pump.BaseSpeed ?? double.NaN;

        // Curves and properties are filled before the subscriptions below exist, so loading does
        // not trigger a chart rebuild per item; the explicit refresh that follows draws the chart
        // once.
        this.Curves.AddRange(ToPumpCurveData(pump.PCPCurves));

        RefreshChartViewModel();
      }

      // Registered last so that the loading steps above run without these handlers; any later add
      // or remove in Curves rebuilds the chart.
      RegisterSubscription(new CollectionChangedSubscription(this.Curves, (s, e) => RefreshChartViewModel(), false));
      RegisterSubscription(new NotifyPropertyChangedSubscription(this, PCPCatalogPumpEditor_PropertyChanged, false));
    }

    /// <summary>
    /// Gets the ID of the PCP pump.
    /// </summary>
    public int ID { get; private set; }

    /// <summary>
    /// Gets a value indicating whether the catalog pump is user defined.
    /// </summary>
    public bool UserDefined { get; }

    /// <summary>
    /// Gets or sets the manufacturer's name.
    /// </summary>
    public string Manufacturer
    {
      get
      {
        return this._manufacturer;
      }

      set
      {
        // Uniqueness is checked on the manufacturer and name pair, so changing either one also
        // raises the other's notification, and both fields get re-validated.
        if (this._manufacturer != value)
        {
          this._manufacturer = value;
          OnPropertyChanged("Manufacturer");
          OnPropertyChanged("Name");
        }
      }
    }

    /// <summary>
    /// Gets or sets the pump name.
    /// </summary>
    public string Name
    {
      get
      {
        return this._name;
      }

      set
      {
        // Mirrors the Manufacturer setter: both notifications are raised so the pair's uniqueness
        // error is refreshed on both fields.
        if (this._name != value)
        {
          this._name = value;
          OnPropertyChanged("Name");
          OnPropertyChanged("Manufacturer");
        }
      }
    }

    /// <summary>
    /// Gets or sets the diameter.
    /// </summary>
    public double Diameter
    {
      get
      {
        return this._diameter;
      }

      set
      {
        if (!DataHelper.AlmostEqual(this._diameter, value))
        {
          this._diameter = value;
          OnPropertyChanged("Diameter");
        }
      }
    }

    /// <summary>
    /// Gets or sets the nominal flow rate.
    /// </summary>
    public double NominalFlowRate
    {
      get
      {
        return this._nominalFlowRate;
      }

      set
      {
        if (!DataHelper.AlmostEqual(this._nominalFlowRate, value))
        {
          this._nominalFlowRate = value;
          OnPropertyChanged("NominalFlowRate");
        }
      }
    }

    /// <summary>
    /// Gets or sets the base speed.
    /// </summary>
    public double BaseSpeed
    {
      get
      {
        return this._baseSpeed;
      }

      set
      {
        if (!DataHelper.AlmostEqual(this._baseSpeed, value))
        {
          this._baseSpeed = value;
          OnPropertyChanged("BaseSpeed");
        }
      }
    }

    /// <summary>
    /// Gets the PCP curves.
    /// </summary>
    public GridItemCollection<PumpCurveData> Curves { get; }

    /// <summary>
    /// Gets the chart view-model.
    /// </summary>
    public ChartAreaDefinition ChartViewModel { get; }

    /// <summary>
    /// Gets or sets the command responsible for deleting PCP curves.
    /// </summary>
    public ICommand DeletePumpCurvesCommand { get; set; }

    /// <inheritdoc/>
    protected override string GetPropertyError(string propertyName)
    {
      string validationError = base.GetPropertyError(propertyName);

      if ((propertyName == "Name" || propertyName == "Manufacturer"))
      {
        // An empty name is reported only on Name. Otherwise both fields run a catalog query for
        // another pump with the same name and manufacturer. Excluding this.ID keeps the pump from
        // clashing with its own saved record.
        if (string.IsNullOrWhiteSpace(this.Name) && propertyName.Equals("Name"))
        {
          validationError = CoreResourceStrings.Validation_MustBeSpecified;
        }
        else if (this._catalogDataService.Get<PCPPump>(p => p.Name == this.Name && p.Manufacturer == this.Manufacturer && p.ID != this.ID, false).Any())
        {
          validationError = CoreResourceStrings.Validation_ManufacturerAndNameNotUnique;
        }
      }
      else
      {
        // All other properties go to the shared validation service, which is passed this type, the
        // property name and its current value from GetPropertyValue. Any returned issue has its
        // message formatted before it is used.
        var validationIssue = this._validationService.ValidateProperty(GetType(), propertyName, this.GetPropertyValue(propertyName), false, 15);

        if (validationIssue != null)
        {
          ValidationIssueMessageHelper.FormatValidationMessage(validationIssue);
          validationError = validationIssue.Message;
        }
      }

      // Track the fields that have validation failures so OnValidate can be overridden.
      if (string.IsNullOrWhiteSpace(validationError))
      {
        this._propertyErrors.Remove(propertyName);
      }
      else
      {
        this._propertyErrors.Add(propertyName);
      }

      return validationError;
    }

    /// <inheritdoc/>
    protected override bool OnValidate()
    {
      // Curve-level rules are checked on the whole collection, with the limits 2 and 30 passed to
      // the helper.
      var curveValidation = CurvesControlValidation.ValidatePumpCurves(this.Curves, 2, 30);

      // All four checks must pass: the base result, no recorded property errors, the
      // collection-level curve result and every individual curve's own IsValid.
      return base.OnValidate() && this._propertyErrors.Count == 0 && curveValidation.IsValid && this.Curves.All(curve => curve.IsValid);
    }

    /// <inheritdoc/>
    protected override bool OnCommit()
    {
      // Only user-defined pumps are written; for catalog-supplied pumps the commit goes straight
      // to the base class.
      if (this.UserDefined)
      {
        var pump = new PCPPump()
        {
          ID = this.ID,
          UserDefined = 1,
          Manufacturer = this.Manufacturer,
          Name = this.Name,
          Diameter = this.Diameter,
          NominalRate = this.NominalFlowRate,
          BaseSpeed = this.BaseSpeed,
          PCPCurves = ToPCPCurves(this.Curves, this.ID)
        };

        // The save runs inside an event scope that is disposed as soon as the save returns.
        using (this._catalogDataService.NewEventScope())
        {
          this._catalogDataService.Save(pump);
        }

        // The ID is read back from the saved entity, so later uniqueness checks, EntityId and
        // repeat commits use the ID held after the save.
        this.ID = pump.ID;
      }

      return base.OnCommit();
    }

    private object GetPropertyValue(string propertyName)
    {
      // Supplies the value that the validation service checks; names without a case yield NaN.
      switch (propertyName)
      {
        case "Manufacturer":
          return this.Manufacturer;
        case "Diameter":
          return this.Diameter;
        case "NominalFlowRate":
          return this.NominalFlowRate;
        case "BaseSpeed":
          return this.BaseSpeed;
        default:
          return double.NaN;
      }
    }

    private static IEnumerable<PumpCurveData> ToPumpCurveData(IEnumerable<PCPCurve> curves)
    {
      // Each stored curve row becomes an editable row. Null columns become NaN, the seventh value
      // is always NaN, and every row uses efficiency-calculation mode. ToList takes the snapshot
      // at once, so later changes in the source are not seen.
      return curves.Select(row => new PumpCurveData(
        row.ID,
        row.Flowrate ?? double.NaN,
        row.Head ?? double.NaN,
        row.Efficiency ?? double.NaN,
        row.Power ?? double.NaN,
        row.Torque ?? double.NaN,
        double.NaN,
        PumpCurveDataCalculationMode.CalculateEfficiency)).ToList();
    }

    private static ICollection<PCPCurve> ToPCPCurves(IEnumerable<PumpCurveData> curves, int pumpID)
    {
      // Reverse mapping for saving: each row keeps its own ID and is stamped with the given pump
      // ID.
      return curves.Select(c => new PCPCurve()
      {
        ID = c.ID,
        PumpID = pumpID,
        Efficiency = c.Efficiency,
        Flowrate = c.Flowrate,
        Head = c.Head,
        Power = c.Power,
        Torque = c.Torque
      }).ToList();
    }

    private void InitializeNewPumpCurveData(PumpCurveData curve)
    {
      // Callback given to Curves. It forces efficiency-calculation mode and subscribes to the
      // curve's property changes so that edits to a row redraw the chart.
      curve.CalculationMode = PumpCurveDataCalculationMode.CalculateEfficiency;
      RegisterSubscription(new NotifyPropertyChangedSubscription(curve, (s, e) => this.RefreshChartViewModel(), false));
    }

    private void DeinitalizePumpCurveData(PumpCurveData curve)
    {
      // Callback paired with the initializer above; it drops the subscriptions registered for the
      // curve being removed.
      UnregisterSubscriptions(curve);
    }

    private void RefreshChartViewModel()
    {
      // The chart is rebuilt from scratch each time rather than updated, so every call reflects
      // the current Curves and header values.
      this.ChartViewModel.ClearAllSeries();

      var curvePressure = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
      var flowrate = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
      var curvePower = new NumericParameterData(CoreStrings.TableHeader_Power, "Power");
      var curveTorque = new NumericParameterData(CoreStrings.TableHeader_Torque, "Torque");

      // The four parameter lists are filled in the same row order, so index i in each list comes
      // from the same curve.
      foreach (var curve in Curves)
      {
        curvePressure.Add(curve.Head);
        flowrate.Add(curve.Flowrate);
        curvePower.Add(curve.Power);
        curveTorque.Add(curve.Torque);
      }

      // All three series use the head values as X and are sorted ascending on X, with point
      // markers hidden so only lines show.
      var headCurve = this.ChartViewModel.AddSeries(curvePressure, flowrate, SeriesStyleType.Line, SeriesSortOrder.XAscending);
      headCurve.PointsVisible = false;

      var powerCurve = this.ChartViewModel.AddSeries(curvePressure, curvePower, SeriesStyleType.Line, SeriesSortOrder.XAscending);
      powerCurve.PointsVisible = false;

      var torqueCurve = this.ChartViewModel.AddSeries(curvePressure, curveTorque, SeriesStyleType.Line, SeriesSortOrder.XAscending);
      torqueCurve.PointsVisible = false;

      // Base speed is converted from SI with the "Motor_Speed" converter and printed with at most
      // one decimal, e.g. a converted 150.04 shows as "150" and 150.06 as "150.1".
      this.ChartViewModel.Title = string.Format("{0} {1}\n{2:0.#} RPM", this.Manufacturer, this.Name, UnitConverterFactory.GetSIToEngine("Motor_Speed")(this.BaseSpeed));
    }

    private bool CanDeletePumpCurve(object parameter)
    {
      var indexArray = parameter as IList;
      // Deletion is offered only when the command parameter is a list containing at least one
      // curve row; other item types in it are ignored.
      return ((indexArray != null) && indexArray.OfType<PumpCurveData>().Any());
    }

    private void DeletePumpCurve(object parameter)
    {
      // The selected curves are copied first, so the loop does not depend on the parameter list,
      // which could change as items leave Curves.
      var indexArray = ((IList)parameter).OfType<PumpCurveData>().ToList();
      foreach (var item in indexArray)
      {
        this.Curves.Remove(item);
      }
    }

    private void PCPCatalogPumpEditor_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Changes to these header properties trigger a chart rebuild; other property changes, such
      // as NominalFlowRate, leave the chart unchanged.
      switch (e.PropertyName)
      {
        case "BaseSpeed":
        case "Diameter":
        case "Name":
        case "Manufacturer":
          RefreshChartViewModel();
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Reports the pump ID, which is 0 for a new pump until its first save assigns one.
    /// </summary>
    public override int EntityId => this.ID;

    /// <summary>
    /// Gets the title associated with the edited element.
    /// </summary>
    public override string Title => CoreStrings.PCP;
  }
}
