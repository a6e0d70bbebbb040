using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Pump = Velroren.Production.Engineering.Catalogs.Pump;

namespace Velroren.Production.Engineering.Views.Catalog
{
	/// <summary>
	/// Handles the pump catalog selection logic by assessing which domain pump the user chose from the catalog.
	/// </summary>
	public class GenericPumpCatalogSelectorViewModel : ViewModel
	{	/// <summary>
		/// The enclosing generic pump for which the pump catalog choices are considered.
		/// </summary>
		private readonly GenericPumpCatalogData _domainObject;
		
		/// <summary>
		/// The catalog data service which is used to get the pump catalog from. 
		/// </summary>
		private readonly ICatalogDataService _catalogDataService;
	
		/// <summary>
		/// Determines the current catalog items which are presented to the user.
		/// </summary>
		private IEnumerable<Pump> _catalogPumps;
	
		/// <summary>
		/// The pumps which is available in the catalog, and which one the user is considering.
		/// </summary>
		private Pump _selectedCatalogPump;
		
		/// <summary>
		/// The stages to provide for the user to choose from.
		/// </summary>
		private IEnumerable<int> _stages;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="GenericPumpCatalogSelectorViewModel"/> class.
		/// </summary>
		/// <param name="domainObject">The domain pump for which to obtain pump catalog data to.</param>
		/// <exception cref="ArgumentNullException">If <paramref name="domainObject"/> is <c>null</c>.</exception>
		public GenericPumpCatalogSelectorViewModel(GenericPumpCatalogData domainObject)
			: this(ServiceDirectory.GetService<ICatalogDataService>(), domainObject)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericPumpCatalogSelectorViewModel"/> class.
		/// </summary>
		/// <param name="catalogDataService">The catalog data service to use.</param>
		/// <param name="domainObject">The domain pump for which to obtain pump catalog data to.</param>
		/// <exception cref="ArgumentNullException">If <paramref name="domainObject"/> is <c>null</c>.</exception>
		public GenericPumpCatalogSelectorViewModel(ICatalogDataService catalogDataService, GenericPumpCatalogData domainObject)
		{
			if (domainObject == null)
			{
				throw new ArgumentNullException("domainObject");
			}
			
			_domainObject = domainObject;
			_catalogDataService = catalogDataService;

			ApplySelectionCommand = new RelayCommand(ApplySelection, CanApplySelection);
			
			RefreshCatalogPumps();
	
			// Prefer the catalog entry that matches the pump's current maker and model, so
			// reopening the dialog shows what was applied last; otherwise fall back to the first
			// entry, which stays null when the catalog is empty.
			SelectedCatalogPump = CatalogPumps.FirstOrDefault(i => i.Manufacturer == _domainObject.Manufacturer && i.Name == _domainObject.Model) ?? CatalogPumps.FirstOrDefault();
		}
		
		/// <summary>
		/// The title of this view model.
		/// </summary>
		/// <returns>A string with the name of the view model.</returns>
		public override string Title
		{
			get { return CoreStrings.PumpCatalog; }
		}

		/// <summary>
		/// Gets the apply command.
		/// </summary>
		/// <returns>An instance of <see cref="RelayCommand"/>.</returns>
		public ICommand ApplySelectionCommand { get; private set; }
				
		/// <summary>
		/// A message which will be presented in the tool tip when no catalog is found.
		/// </summary>
		public string SelectionToolTip
		{
			get { return CoreStrings.EmptyCatalog_ToolTip; }
		}
	
		/// <summary>
		/// Gets a value indicating whether this instance is catalog empty.
		/// </summary>
		/// <value><c>true</c> if this instance is catalog empty; otherwise, <c>false</c>.</value>
		public bool IsCatalogEmpty
		{
			get { return !CatalogPumps.Any(); }
		}
		
		/// <summary>
		/// Gets the catalog data for the pumps in the catalog.
		/// </summary>
		/// <value>An <see cref="IEnumerable{T}" /> of pumps, sorted by manufacturer name.</value>
		public IEnumerable<Pump> CatalogPumps
		{
			get { return _catalogPumps; }
			/// <summary>
			/// Sets the catalog pumps to use.
			/// </summary>
			/// <param name="value">The pumps.</param>
			private set
			{
				_catalogPumps = value;
				OnPropertyChanged("CatalogPumps");
			}
		}

		/// <summary>
		/// Gets or sets the selected catalog pump.
		/// </summary>
		/// <value>An instance of <see cref="Pump"/>.</value>
		public Pump SelectedCatalogPump
		{
			get { return _selectedCatalogPump; }
			set
			{
				_selectedCatalogPump = value;
				OnPropertyChanged("SelectedCatalogPump");
			}
		}

		/// <summary>
		/// Gets or sets the stages available for the until the user.
		/// </summary>
		/// <value>The stages.</value>
		public IEnumerable<int> Stages
		{
			get { return _stages; }
			set
			{
				_stages = value;
				OnPropertyChanged("Stages");
			}
		}
		
		/// <summary>
		/// Refreshes the catalog with the pump's available, based on the current pump as input.
		/// </summary>
		private void RefreshCatalogPumps()
		{
			// Capture the selection before CatalogPumps is replaced, because the old instance will
			// not be found in the new list.
			var selectedPumpID = SelectedCatalogPump == null ? (int?)null : SelectedCatalogPump.ID;

			// Sorting by manufacturer, then name, then speed keeps entries that share a model but
			// differ in speed next to each other in the list.
			CatalogPumps = _catalogDataService.Get<Pump>(true).OrderBy(i => i.Manufacturer).ThenBy(i => i.Name).ThenBy(i => i.Speed).ToList();

			// Keep the same pump selected across a reload by matching its ID; if that ID is no
			// longer in the list, the selection becomes null and applying is disabled.
			SelectedCatalogPump = selectedPumpID == null ? CatalogPumps.FirstOrDefault() : CatalogPumps.FirstOrDefault(i => selectedPumpID == i.ID);
		}
	
		/// <summary>
		/// Determines whether the input is valid and if the application is ready to commit the properties.
		/// </summary>
		/// <returns>True if validation succeeds, otherwise false.</returns>
		protected override bool OnValidate()
		{
			return CanApplySelection(null);
		}

		/// <summary>
		/// Commits changes to the original object tied to the view model.
		/// </summary>
		/// <returns><c>true</c> if Commit is successful, otherwise <c>false</c>.</returns>
		protected override bool OnCommit()
		{
			// Applying here lets accepting the dialog write the selection even when the command
			// was never run; ApplySelection does nothing while no pump is selected.
			ApplySelection(null);
		
			return base.OnCommit();
		}
	
		/// <summary>
		/// Determines whether the selection can be applied. As long as the validation succeeds, that is true.
		/// </summary>
		/// <param name="o">The command parameter.</param>
		/// <returns><c>true</c> if the command can be executed, otherwise; <c>false</c>.</returns>
		private bool CanApplySelection(object o)
		{
			// A selection is the only requirement, so an empty catalog always fails validation.
			return SelectedCatalogPump != null;
		}

		/// <summary>
		/// Applies the catalog selection on the domain object.
		/// </summary>
		/// <param name="o">The command parameter.</param>
		private void ApplySelection(object o)
		{
			if (!CanApplySelection(o))
			{
				return;
			}
			
			using (var transaction = NuDataManager.NewTransaction())
			{
				// Take a snapshot of the curve points first, because deleting them changes the
				// collection while it is being walked.
				var existingCurve = _domainObject.PerformanceCurve.ToList();

				// The old points are removed before new ones are created, so the curve holds only
				// points from the chosen pump and never mixes two pumps.
				foreach (var curve in existingCurve)
				{
					transaction.Lock(curve);
					FacadeAccessor.Delete(curve);
				}

				transaction.Lock(_domainObject);

				_domainObject.Manufacturer = SelectedCatalogPump.Manufacturer;
				_domainObject.Model = SelectedCatalogPump.Name;
				// Missing catalog values become NaN, or zero for stage counts, rather than keeping
				// the previous pump's values, so no field describes a different pump.
				_domainObject.MaxFlowRate = SelectedCatalogPump.MaxFlowrate ?? double.NaN;
				_domainObject.MinFlowRate = SelectedCatalogPump.MinFlowrate ?? double.NaN;
				// Operating speed and base speed both start at the catalog speed, so the chart's
				// speed ratio is 1 until the user changes the operating speed.
				_domainObject.OperatingSpeed = SelectedCatalogPump.Speed ?? double.NaN;
				// NumberStages and BaseStages both start at the catalog base stage count, so the
				// stage ratio is also 1.
				_domainObject.NumberStages = SelectedCatalogPump.BaseStages ?? 0;
				_domainObject.BaseSpeed = SelectedCatalogPump.Speed ?? double.NaN;
				_domainObject.BaseStages = SelectedCatalogPump.BaseStages ?? 0;

				foreach (var data in SelectedCatalogPump.PumpCurves)
				{
					var catalogData = FacadeAccessor.Create<CurveData>(_domainObject.DataSource);
					transaction.Lock(catalogData);
					// Setting this back-reference attaches the new point to the pump, which is how
					// it shows up in PerformanceCurve.
					catalogData.GenericPumpCatalogData = _domainObject;
					catalogData.Flowrate = data.Flowrate ?? double.NaN;
					catalogData.Head = data.Head ?? double.NaN;
					catalogData.Power = data.Power ?? double.NaN;
					catalogData.Efficiency = data.Efficiency ?? double.NaN;
				}
				
				// All deletes and edits are committed together; if an exception leaves the block
				// first, nothing is committed.
				transaction.Commit();
			}
		}
	}
}
