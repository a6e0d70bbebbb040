using Velroren.Production.Engineering.UI;
namespace Velroren.Production.Engineering.Views.Catalog
{
  using Compressor = Velroren.Production.Engineering.Catalogs.Compressor;
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;

  using Velroren.Production.Engineering.UI.Chart;
  using Velroren.Production.Engineering.Catalogs;
  using Velroren.Production.Engineering.Common;
  using Velroren.Production.Engineering.Common.Primitives;
  using Velroren.Production.Engineering.Model.Infrastructure.Basics;
  using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
  using Velroren.Production.Engineering.Model.StandardDomain;
  using Velroren.Production.Engineering.Model.StandardDomain.Extension;
  using Velroren.Production.Engineering.Model.StandardDomain.Properties;

  /// <summary>
  /// Represents a view model of an RP Compressor catalog editor.
  /// </summary>
  public class CentrifugalCompressorCatalogEditorViewModel : CatalogEditorViewModelBase
  {
    private readonly ICatalogDataService _catalogDataService;
    private readonly IValidationService _validationService;

    private string _manufacturer;
    private string _name;
    private double _minimumFlowRate;
    private double _maximumFlowRate;
    private double _baseSpeed;
    private int? _showPower;

    private readonly HashSet<string> _propertyErrors = new HashSet<string>();

    /// <summary>
    /// Initializes a new instance of the <seealso cref="CentrifugalCompressorCatalogEditorViewModel"/> class.
    /// </summary>
    /// <param name="catalogDataService">The catalog data service.</param>
    /// <param name="validationService">The validation service.</param>
    /// <param name="compressorID">The compressor ID.</param>
    /// <exception cref="ArgumentNullException">
    /// Either catalogDataService or validationService is null.
    /// </exception>
    /// <exception cref="NullReferenceException">
    /// <paramref name="compressorID" /> cannot by found in the catalog.
    /// </exception>
    public CentrifugalCompressorCatalogEditorViewModel(ICatalogDataService catalogDataService, IValidationService validationService, int? compressorID)
    {
      if (catalogDataService == null)
      {
        throw new ArgumentNullException("catalogDataService");
      }

      if (validationService == null)
      {
        throw new ArgumentNullException("validationService");
      }

      _catalogDataService = catalogDataService;
      _validationService = validationService;

      // The chart is registered as content before any curve data is loaded, so
      // RefreshChartViewModel can run in the constructor.
      this.ChartViewModel = this.RegisterContent(new ChartAreaDefinition());
      this.ChartViewModel.ColorBandVisible = true;

      // New grid rows are routed through InitializeNewPumpCurveData and removed rows through
      // DeinitalizePumpCurveData, so each row's chart subscription lives exactly as long as the
      // row.
      this.Curves = this.RegisterContent(new GridItemCollection<PumpCurveData>(ViewModel.CurrentDispatcher, this.InitializeNewPumpCurveData, this.DeinitalizePumpCurveData));

      this.DeletePumpCurvesCommand = new RelayCommand(this.DeletePumpCurve, this.CanDeletePumpCurve);

      // A null ID means a new, user-defined entry; NaN marks the flow rate and speed as not yet
      // entered, which ValidateFlowRate reports as must be specified.
      if (compressorID == null)
      {
        this.UserDefined = true;

        this.MinimumFlowRate = double.NaN;
        this.BaseSpeed = double.NaN;
      }
      else
      {
        // The lookup passes true as the second argument, while the name-uniqueness query passes
        // false.
        var compressor = _catalogDataService.Get<Compressor>(i => i.ID == compressorID, true)
                                            .FirstOrDefault();
        if (compressor == null)
        {
          throw new NullReferenceException(string.Format("RPCompressor with ID of {0} could not be found.", compressorID));
        }

        this.ID = compressor.ID;
        // The catalog stores the user-defined flag as an integer, and only 1 counts as true.
        this.UserDefined = compressor.UserDefined == 1;
        this.Manufacturer = compressor.Manufacturer;
        this.Name = compressor.Name;
        this.MinimumFlowRate = compressor.MinFlowrate ?? double.NaN;
        this.MaximumFlowRate = compressor.MaxFlowrate ?? double.NaN;
        this.BaseSpeed = compressor.Speed ?? double.NaN;
        this.ShowPower = compressor.ShowPower;
        // Curves are loaded before the subscriptions below are registered, so loading does not
        // trigger one refresh per added row; the single explicit refresh follows.
        this.Curves.AddRange(ToPumpCurveData(compressor.CompressorCurves)); 
        this.RefreshChartViewModel();
      }

      // These subscriptions are registered last so that setting the properties in the constructor
      // does not refresh the chart repeatedly.
      this.RegisterSubscription(new CollectionChangedSubscription(this.Curves, (s, e) => this.RefreshChartViewModel(), false));
      this.RegisterSubscription(new NotifyPropertyChangedSubscription(this, this.CentrifugalCompressorCatalogEditor_PropertyChanged, false));
    }

    /// <summary>
    /// Gets the title of the editor.
    /// </summary>
    public override string Title
    {
      get
      {
        return CoreStrings.Compressor;
      }
    }

    // Used to simplify the work in the data service, since we do not have a facade accessor.
    /// <summary>
    /// Gets the compressor ID.
    /// </summary>
    public int ID { get; private set; }
    /// <summary>
    /// Gets a value indicating whether this instance is user defined.
    /// </summary>
    public bool UserDefined { get; private set; }

    /// <summary>
    /// Gets or sets the manufacturer.
    /// </summary>
    public string Manufacturer
    {
      get { return _manufacturer; }
      set
      {
        if (_manufacturer != value)
        {
          _manufacturer = value;
          this.OnPropertyChanged("Manufacturer");
        }
      }
    }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string Name
    {
      get { return _name; }
      set
      {
        if (_name != value)
        {
          _name = value;
          this.OnPropertyChanged("Name");
        }
      }
    }

    /// <summary>
    /// Gets or sets the minimum flow rate.
    /// </summary>
    public double MinimumFlowRate
    {
      get { return _minimumFlowRate; }
      set
      {
        if (!DataHelper.AlmostEqual(_minimumFlowRate, value))
        {
          _minimumFlowRate = value;
          this.OnPropertyChanged("MinimumFlowRate");
          // Minimum and maximum are validated against each other, so changing one raises a change
          // for both and re-runs the min/max check on the other field too.
          this.OnPropertyChanged("MaximumFlowRate");
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum flow rate.
    /// </summary>
    public double MaximumFlowRate
    {
      get { return _maximumFlowRate; }
      set
      {
        if (!DataHelper.AlmostEqual(_maximumFlowRate, value))
        {
          _maximumFlowRate = value;
          this.OnPropertyChanged("MaximumFlowRate");
          // Mirrors MinimumFlowRate; both notifications keep the paired error state in step.
          this.OnPropertyChanged("MinimumFlowRate");
        }
      }
    }

    /// <summary>
    /// Gets or sets the base speed.
    /// </summary>
    public double BaseSpeed
    {
      get { return _baseSpeed; }
      set
      {
        if (!DataHelper.AlmostEqual(_baseSpeed, value))
        {
          _baseSpeed = value;
          this.OnPropertyChanged("BaseSpeed");
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether power is shown in the UI.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Int", Justification = "Intended for this type.")]
    public int? ShowPower
    {
      get { return _showPower; }
      set
      {
        if (_showPower != value)
        {
          _showPower = value;
          this.OnPropertyChanged("ShowPower");
        }
      }
    }



    /// <summary>
    /// Gets the pump curves.
    /// </summary>
    public GridItemCollection<PumpCurveData> Curves { get; private set; }

    /// <summary>
    /// Gets the chart view model.
    /// </summary>
    public ChartAreaDefinition ChartViewModel { get; private set; }

    /// <summary>
    /// Gets the delete pump curve command.
    /// </summary>
    public System.Windows.Input.ICommand DeletePumpCurvesCommand { get; set; }

    /// <summary>
    /// Gets a validation error associated with the specified property.
    /// </summary>
    /// <param name="propertyName">The name of the property to retrieve validation error for.</param>
    /// <returns>
    /// A validation error for the property. The string will be empty if the property does not contain any errors.
    /// </returns>
    protected override string GetPropertyError(string propertyName)
    {
      string error = base.GetPropertyError(propertyName);
      switch (propertyName)
      {
        case "Name":
          if (string.IsNullOrWhiteSpace(this.Name))
          {
            error = CoreResourceStrings.Validation_MustBeSpecified;
          }
          else if (
            _catalogDataService.Get<Compressor>(p => p.Name == this.Name && p.Manufacturer == this.Manufacturer && p.ID != this.ID, false).Any())
          {
            error = CoreResourceStrings.Validation_NameNotUnique;
          }

          break;
        case "MinimumFlowRate":
          error = this.ValidateFlowRate(this.MinimumFlowRate);
          break;
        case "MaximumFlowRate":
          error = this.ValidateFlowRate(this.MaximumFlowRate);
          break;
        default:
          // Other properties go to the validation service with the value from GetPropertyValue;
          // properties it does not list are passed as NaN.
          var issue = _validationService.ValidateProperty(this.GetType(), propertyName, this.GetPropertyValue(propertyName));
          if (issue != null)
          {
            issue.FormatValidationMessage();
            error = issue.Message;
          }

          break;
      }

      // The names of failing properties are tracked here because OnValidate reads _propertyErrors;
      // a property only leaves the set once it is re-validated without error.
      if (string.IsNullOrWhiteSpace(error))         
      {
        _propertyErrors.Remove(propertyName);
      }
      else
      {
        _propertyErrors.Add(propertyName);         
      }

      return error;
    }
    
    /// <summary>
    /// Performs validation of this editor to ensure the created/edited compressor is valid.
    /// </summary>
    /// <returns>
    /// True if all validation errors have been resolved; otherwise, false.
    /// </returns>
    protected override bool OnValidate()
    {
      // At least 4 curve points are required, going by the argument passed here.
      var curveResults = CurvesControlValidation.ValidatePumpCurves(Curves, 4);

      // _propertyErrors only reflects properties the UI has already asked about, so per-curve and
      // curve-set checks are done separately here.
      return base.OnValidate() &&
             _propertyErrors.Count == 0 &&
             curveResults.IsValid &&
             this.Curves.All(curve => curve.IsValid);
    }

    /// <summary>
    /// Commits validated data to the data source.
    /// </summary>
    /// <returns>
    /// True if data was successfully committed; otherwise, false.
    /// </returns>
    protected override bool OnCommit()
    {
      // Catalog entries that are not user defined are never written back; the commit then simply
      // falls through to the base class.
      if (this.UserDefined)
      {
        var compressor = new Compressor
                         {
                           ID = this.ID,
                           Manufacturer = this.Manufacturer,
                           Name = this.Name,
                           MinFlowrate = this.MinimumFlowRate,
                           MaxFlowrate = this.MaximumFlowRate,
                           Speed = this.BaseSpeed,
                           ShowPower = this.ShowPower,
                           CompressorCurves = ToCompressorCurves(this.Curves, this.ID),
                           UserDefined = 1
                         };

        using (_catalogDataService.NewEventScope())
        {
          _catalogDataService.Save(compressor);
        }

        // After Save the compressor's ID is copied back, so a new entry gets its stored ID and
        // later commits and EntityId refer to the same record.
        this.ID = compressor.ID;
      }

      return base.OnCommit();
    }

    /// <summary>
    /// Validates the compressor's flow rate.
    /// </summary>
    /// <param name="flowrate">The flow rate to validate.</param>
    /// <returns>
    /// A detailed description of the error; otherwise, null.
    /// </returns>
    private string ValidateFlowRate(double flowrate)
    {
      string error = null;
      if (double.IsNaN(flowrate))
      {
        error = CoreResourceStrings.Validation_MustBeSpecified;
      }
      else if (flowrate < 0)
      {
        error = string.Format(CoreResourceStrings.Validation_GreaterThanOrEqualTo, 0);
      }
      else if (!double.IsNaN(this.MinimumFlowRate) &&
               !double.IsNaN(this.MaximumFlowRate) &&
               this.MinimumFlowRate > this.MaximumFlowRate)
      {
        error = CoreStrings.MinFlowrateGreaterThanMaxErrMsg;
      }

      return error;
    }

    /// <summary>
    /// Gets the value of the specified property.
    /// </summary>
    /// <param name="propertyName">The name of the property.</param>
    /// <returns>The value of the property.</returns>
    private object GetPropertyValue(string propertyName)
    {
      switch (propertyName)
      {
        case "Manufacturer":
          return this.Manufacturer;
        case "BaseSpeed":
          return this.BaseSpeed;
        default:
          return double.NaN;
      }
    }

    /// <summary>
    /// Converts the compressor curves to a collection of pump curve data.
    /// </summary>
    /// <param name="curves">The collection of compressor curves to convert.</param>
    /// <returns>The converted collection of compressor curves.</returns>
    private static IEnumerable<PumpCurveData> ToPumpCurveData(IEnumerable<CompressorCurve> curves)
    {
      return (from row in curves
              select new PumpCurveData(row.ID,
                                       row.Flowrate ?? double.NaN,
                                       row.Head ?? double.NaN,
                                       row.Efficiency ?? double.NaN,
                                       row.Power ?? double.NaN,
                                       double.NaN,
                                       double.NaN,
                                       PumpCurveDataCalculationMode.CalculatePower)).
             ToList();
    }

    /// <summary>
    /// Converst the pump curve data to a collection of compressor curves.
    /// </summary>
    /// <param name="curves">The pump curve data to convert.</param>
    /// <param name="pumpID">The specified pump ID.</param>
    /// <returns>The converted collection of compressor curves.</returns>
    private static ICollection<CompressorCurve> ToCompressorCurves(IEnumerable<PumpCurveData> curves, int pumpID)
    {
      return curves.Select(c => new CompressorCurve
                                {
                                  ID = c.ID,
                                  CompressorID = pumpID,
                                  Efficiency = c.Efficiency,
                                  Flowrate = c.Flowrate,
                                  Head = c.Head,
                                  Power = c.Power
                                }).ToList();
    }

    /// <summary>
    /// Initializes the new pump curve data.
    /// </summary>
    /// <param name="curve">The pump curve data to initialize.</param>
    private void InitializeNewPumpCurveData(PumpCurveData curve)
    {
      curve.CalculationMode = PumpCurveDataCalculationMode.CalculatePower;
      // Any edit to a row's values redraws the chart, not only adding or removing rows.
      this.RegisterSubscription(
        new NotifyPropertyChangedSubscription(curve, (s, e) => this.RefreshChartViewModel(), false));
    }

    /// <summary>
    /// Deinitializes the pump curve data.
    /// </summary>
    /// <param name="curve">The pump curve data to deinitialize.</param>
    private void DeinitalizePumpCurveData(PumpCurveData curve)
    {
      this.UnregisterSubscriptions(curve);
    }

    /// <summary>
    /// Refreshes the chart view model.
    /// </summary>
    private void RefreshChartViewModel()
    {
      this.ChartViewModel.ClearAllSeries();

      var flowratePar = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Surface_Gas_Flowrate");
      var headPar = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
      var efficiencyPar = new NumericParameterData(CoreStrings.TableHeader_Efficiency, "Efficiency");

      // These start at opposite extremes so the first non-NaN flow rate sets both; with no such
      // points they stay inverted and the color band is hidden below.
      double minFlowrate = double.MaxValue;
      double maxFlowrate = double.MinValue;

      foreach (var p in this.Curves)
      {
        if (DataHelper.IsNotNaN(p.Flowrate))
        {

          minFlowrate = Math.Min(minFlowrate, p.Flowrate);
          maxFlowrate = Math.Max(maxFlowrate, p.Flowrate);
        }

        flowratePar.Add(p.Flowrate);
        headPar.Add(p.Head);
        efficiencyPar.Add(p.Efficiency);
      }

      var headSeriesDef = this.ChartViewModel.AddSeries(headPar.Parameter.Name, flowratePar, headPar, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.Left, AxisPosition.Left, true, true);
      headSeriesDef.PointsVisible = false;

      var efficiencySeriesDef = this.ChartViewModel.AddSeries(efficiencyPar.Parameter.Name, flowratePar, efficiencyPar, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.Left, AxisPosition.Left, true, true);
      efficiencySeriesDef.PointsVisible = false;

      if (DataHelper.IsNotNaN(this.MinimumFlowRate) &&
          DataHelper.IsNotNaN(this.MaximumFlowRate) &&
          this.MinimumFlowRate < this.MaximumFlowRate &&
          this.MinimumFlowRate >= minFlowrate &&
          this.MaximumFlowRate <= maxFlowrate)
      {
        this.ChartViewModel.ColorBandStartValue = this.MinimumFlowRate;
        this.ChartViewModel.ColorBandEndValue = this.MaximumFlowRate;
        this.ChartViewModel.ColorBandVisible = true;
      }
      else
      {
        this.ChartViewModel.ColorBandVisible = false;
      }
      
      this.ChartViewModel.Title = string.Format(
        "{0} {1}\n{2:0.#} RPM",
        this.Manufacturer,
        this.Name,
        UnitConverterFactory.GetSIToEngine("Motor_Speed")(this.BaseSpeed));

      this.OnPropertyChanged("ChartViewModel");
    }

    /// <summary>
    /// Returns a value indicating whether the delete pump curve command can execute.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    /// <returns>
    /// True if the command can execute; otherwise, false.
    /// </returns>
    private bool CanDeletePumpCurve(object parameter)
    {
      var selectedRows = parameter as System.Collections.IList;

      return selectedRows != null && selectedRows.OfType<PumpCurveData>().Any();
    }

    /// <summary>
    /// Deletes a pump curve that is specified by the parameter.
    /// </summary>
    /// <param name="parameter">The pump curve to delete.</param>
    private void DeletePumpCurve(object parameter)
    {
      // The selection is copied into a list first because removing items from Curves can change
      // the grid's live selection list while it is being enumerated.
      var selectedRows = ((System.Collections.IList)parameter).OfType<PumpCurveData>().ToList();

      foreach (var row in selectedRows)
      {
        this.Curves.Remove(row);
      }
    }



    /// <summary>
    /// Handles the PropertyChanged event of this view model.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" />
    /// instance containing the event data.</param>
    private void CentrifugalCompressorCatalogEditor_PropertyChanged(
      object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "BaseSpeed":
        case "MaximumFlowRate":
        case "MinimumFlowRate":
        // "Diameter" is not raised by this class.
        case "Diameter":
        case "Name":
        case "Manufacturer":
          this.RefreshChartViewModel();
          break;
      }
    }

    /// <summary>
    /// Gets the target entity's identifier or 0 if the target entity is not persisted.
    /// </summary>
    /// <remarks><see cref="EntityId"/> is optional, typically used to identify a target entity after it has been created and persisted to a data store.</remarks>
    public override int EntityId
    {
      get { return ID; }
    }
  }
}
