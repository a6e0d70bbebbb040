namespace Velroren.Production.Engineering.Views.Catalog
{
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Windows.Input;

  using Velroren.Production.Engineering.Common;
  using Velroren.Production.Engineering.Catalogs;
  using Velroren.Production.Engineering.Model.Infrastructure.Basics;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.StandardDomain;
  using Velroren.Production.Engineering.Model.StandardDomain.Properties;
  using Compressor = Velroren.Production.Engineering.Catalogs.Compressor;

  /// <summary>
  /// Reperesents the view model for the Centrifugal Compressor Catalog Selector dialog.
  /// </summary>
  public class CentrifugalCompressorCatalogSelectorViewModel : ViewModel
  {
    /// <summary>
    /// Reference of the domain object this selector is editing.
    /// </summary>
    private readonly CompressorCatalogData _domainObject;
    private readonly ICatalogDataService _catalogDataService;
    private IEnumerable<Compressor> _catalogCompressors;
    private Compressor _selectedCatalogCompressor;

    /// <summary>
    /// Initializes a new instance of the <see cref="CentrifugalCompressorCatalogSelectorViewModel"/> class.
    /// </summary>
    /// <param name="domainObject">The centrifugal compressor catalog data.</param>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public CentrifugalCompressorCatalogSelectorViewModel(
      CompressorCatalogData domainObject)
      : this(ServiceDirectory.GetService<ICatalogDataService>(), domainObject)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CentrifugalCompressorCatalogSelectorViewModel"/> class.
    /// </summary>
    /// <param name="catalogDataService">The catalog data service.</param>
    /// <param name="domainObject">The centrifugal compressor catalog data.</param>
    public CentrifugalCompressorCatalogSelectorViewModel(
      ICatalogDataService catalogDataService, CompressorCatalogData domainObject)
    {
      if (domainObject == null)
      {
        throw new System.ArgumentNullException("domainObject");
      }

      _domainObject = domainObject;
      _catalogDataService = catalogDataService;

      this.ApplySelectionCommand = new RelayCommand(this.ApplySelection, this.CanApplySelection);

      this.RefreshCatalogCompressors();

      // Select the compressor that was previously selected based on strings comparision only, because no instance data is provided.
      this.SelectedCatalogCompressor = this.CatalogCompressors.FirstOrDefault(
        i => i.Manufacturer == _domainObject.Manufacturer && i.Name == _domainObject.Model) ?? this.CatalogCompressors.FirstOrDefault();
    }

    /// <summary>
    /// Gets the title of the selector.
    /// </summary>
    public override string Title
    {
      get { return CoreStrings.Compressor; }
    }

    /// <summary>
    /// Gets the command that applies the selected catalog compressor to the domain object.
    /// </summary>
    public ICommand ApplySelectionCommand { get; private set; }

    /// <summary>
    /// Gets the tooltip to display, specifying to add a new catalog component.
    /// </summary>
    public string SelectionToolTip
    {
      get { return CoreStrings.EmptyCatalog_ToolTip; }
    }

    /// <summary>
    /// Gets a value indicating whether the compressor catalog is empty.
    /// </summary>
    public bool IsCatalogEmpty
    {
      get { return !this.CatalogCompressors.Any(); }
    }

    /// <summary>
    /// Gets the catalog compressors.
    /// </summary>
    public IEnumerable<Compressor> CatalogCompressors
    {
      get
      {
        return _catalogCompressors;
      }

      private set
      {
        _catalogCompressors = value;
        this.OnPropertyChanged("CatalogCompressors");
      }
    }

    /// <summary>
    /// Gets or sets the selected catalog compressor.
    /// </summary>
    public Compressor SelectedCatalogCompressor
    {
      get
      {
        return _selectedCatalogCompressor;
      }

      set
      {
        _selectedCatalogCompressor = value;
        this.OnPropertyChanged("SelectedCatalogCompressor");
      }
    }

    /// <summary>
    /// Refreshes the collection of available compressors from the catalog.
    /// </summary>
    private void RefreshCatalogCompressors()
    {
      // The selection is kept by ID across reloads because the reloaded list holds new instances;
      // if that ID has gone, the selection becomes null.
      var selectedCompressorId = this.SelectedCatalogCompressor == null ? default(int?) : this.SelectedCatalogCompressor.ID;

      // The list is materialised once, so IsCatalogEmpty and the selection lookups do not query
      // the service again.
      this.CatalogCompressors = _catalogDataService.Get<Compressor>(true).OrderBy(i => i.Manufacturer).ThenBy(i => i.Name).ThenBy(i => i.Speed).ToList();

      this.SelectedCatalogCompressor = selectedCompressorId == null ? this.CatalogCompressors.FirstOrDefault() : this.CatalogCompressors.FirstOrDefault(i => selectedCompressorId == i.ID);
    }

    /// <summary>
    /// Performs validation of this editor to ensure the created/edited compressor is valid.
    /// </summary>
    /// <returns>
    /// True if all validation errors have been resolved; otherwise, false.
    /// </returns>
    protected override bool OnValidate()
    {
      // Validation only requires that something is selected; the catalog values are copied as they
      // are.
      return this.CanApplySelection(null);
    }

    /// <summary>
    /// Commits validated data to the data source.
    /// </summary>
    /// <returns>
    /// True if data was successfully committed; otherwise, false.
    /// </returns>
    protected override bool OnCommit()
    {
      this.ApplySelection(null);
      return base.OnCommit();
    }

    /// <summary>
    /// Returns a boolean value that indicates whether 
    /// an instance of the CentrifugalCompressor object can be selected from the catalog.
    /// </summary>
    /// <param name="o">An unused command parameter.</param>
    /// <returns>
    /// True if a compressor component can be selected from the catalog to be applied.
    /// Optherwise, false.
    /// </returns>
    private bool CanApplySelection(object o)
    {
      return this.SelectedCatalogCompressor != null;
    }

    /// <summary>
    /// Apply the selected component to the target domain.
    /// </summary>
    /// <param name="o">A reference CLR object.</param>
    private void ApplySelection(object o)
    {
      if (!this.CanApplySelection(o))
      {
        return;
      }

      // Deleting old curves, overwriting fields and creating new curves all happen in one
      // transaction, so the model object never keeps a mix of old and new curves.
      using (var transaction = NuDataManager.NewTransaction())
      {
        // The curves are copied to a list before deletion so that the collection being deleted
        // from is not the one being enumerated.
        var linkedCurves = _domainObject.PerformanceCurve.ToList();
        foreach (var curve in linkedCurves)
        {
          transaction.Lock(curve);
          FacadeAccessor.Delete(curve);
        }

        // Copy values from the selected catalog component 
        // to the target compressor.
        transaction.Lock(_domainObject);
        _domainObject.Manufacturer = this.SelectedCatalogCompressor.Manufacturer;
        _domainObject.Model = this.SelectedCatalogCompressor.Name;
        _domainObject.MaxFlowRate = this.SelectedCatalogCompressor.MaxFlowrate ?? double.NaN;
        _domainObject.MinFlowRate = this.SelectedCatalogCompressor.MinFlowrate ?? double.NaN;
        _domainObject.BaseSpeed = this.SelectedCatalogCompressor.Speed ?? double.NaN;
        // A null ShowPower in the catalog counts as off; only 1 turns it on.
        _domainObject.ShowPower = (this.SelectedCatalogCompressor.ShowPower ?? 0) == 1;

        // Copy the linked performance curves from the selected catalog component 
        // to the target compressor.
        foreach (var curve in this.SelectedCatalogCompressor.CompressorCurves)
        {
          var perfCurve = FacadeAccessor.Create<CompressorCurveData>(_domainObject.DataSource);
          transaction.Lock(perfCurve);
          // Each new curve is linked through this back-reference, which attaches it to the domain
          // object's PerformanceCurve.
          perfCurve.CompressorCatalogData = _domainObject;
          perfCurve.Flowrate = curve.Flowrate ?? double.NaN;
          perfCurve.Head = curve.Head ?? double.NaN;
          perfCurve.Power = curve.Power ?? double.NaN;
          perfCurve.Efficiency = curve.Efficiency ?? double.NaN;
        }

        transaction.Commit();
      }
    }
  }
}
