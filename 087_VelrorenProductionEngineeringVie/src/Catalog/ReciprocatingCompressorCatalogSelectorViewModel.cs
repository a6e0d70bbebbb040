/*
 * Lets the user pick a reciprocating compressor from the catalog and copies its data onto the
 * given catalog data object. The constructor loads the catalog list sorted by manufacturer, name
 * and speed. It then preselects the entry whose manufacturer and model match the object, or else
 * the first entry. Applying the selection, by command or on commit, runs in one transaction. It
 * overwrites the scalar fields, deletes the existing performance curves with their points, and
 * rebuilds curves and points from the chosen entry's collections. Missing catalog numbers become
 * NaN, and a missing stage count becomes 0.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

#endregion

namespace Velroren.Production.Engineering.Views.Catalog
{
	public class ReciprocatingCompressorCatalogSelectorViewModel : ViewModel
	{
		#region Fields

		/// <summary>
		/// The object this dialog edits; it must not be null and is the only object ApplySelection
		/// writes to.
		/// </summary>
		private readonly ReciprocatingCompressorCatalogData _domainObject;

		/// <summary>
		/// Not null-checked, so a null service fails at the first list load inside the constructor.
		/// </summary>
		private readonly ICatalogDataService _catalogDataService;

		private IEnumerable<RPCompressor> _catalogCompressors;

		private RPCompressor _selectedCatalogCompressor;

		#endregion

		#region Constructors

		public ReciprocatingCompressorCatalogSelectorViewModel(ReciprocatingCompressorCatalogData domainObject)
			: this(ServiceDirectory.GetService<ICatalogDataService>(), domainObject)
		{
		}

		public ReciprocatingCompressorCatalogSelectorViewModel(ICatalogDataService catalogDataService, ReciprocatingCompressorCatalogData domainObject)
		{
			if (domainObject == null)
			{
				throw new ArgumentNullException("domainObject");
			}
			_domainObject = domainObject;
			_catalogDataService = catalogDataService;
			// CanApplySelection keeps the command disabled while no compressor is selected.
			ApplySelectionCommand = new RelayCommand(ApplySelection, CanApplySelection);
			RefreshCatalogCompressors();
			// Both manufacturer and model must match. If the object holds a model absent from the
			// catalog, the first entry is chosen instead, and with an empty catalog the selection
			// stays null.
			SelectedCatalogCompressor = CatalogCompressors.FirstOrDefault(i => i.Manufacturer == _domainObject.Manufacturer && i.Name == _domainObject.Model) ?? CatalogCompressors.FirstOrDefault();
		}

		#endregion

		#region Properties

		public override string Title
		{
			get
			{
				return CoreStrings.Compressor;
			}
		}

		public ICommand ApplySelectionCommand { get; private set; }

		public string SelectionToolTip
		{
			get
			{
				return CoreStrings.EmptyCatalog_ToolTip;
			}
		}

		/// <summary>
		/// CatalogCompressors is assigned in the constructor, so this reads a loaded list rather
		/// than null.
		/// </summary>
		public bool IsCatalogEmpty
		{
			get
			{
				return !CatalogCompressors.Any();
			}
		}

		public IEnumerable<RPCompressor> CatalogCompressors
		{
			get
			{
				return _catalogCompressors;
			}
			private set
			{
				_catalogCompressors = value;
				OnPropertyChanged("CatalogCompressors");
			}
		}

		public RPCompressor SelectedCatalogCompressor
		{
			get
			{
				return _selectedCatalogCompressor;
			}
			set
			{
				_selectedCatalogCompressor = value;
				OnPropertyChanged("SelectedCatalogCompressor");
			}
		}

		#endregion

		#region Methods

		private void RefreshCatalogCompressors()
		{
			// The selection is remembered by ID, not by reference, so it can be found again in the
			// reloaded list.
			var selectedCompressorId = SelectedCatalogCompressor == null ? (int?)null : SelectedCatalogCompressor.ID;
			// ToList materialises the query, so IsCatalogEmpty and the FirstOrDefault lookups do
			// not query the service again.
			CatalogCompressors = _catalogDataService.Get<RPCompressor>(true)
				.OrderBy(i => i.Manufacturer).ThenBy(i => i.Name).ThenBy(i => i.Speed).ToList();
			// If the remembered ID is no longer in the list, the selection becomes null, which
			// disables applying.
			SelectedCatalogCompressor = selectedCompressorId == null ? CatalogCompressors.FirstOrDefault() : CatalogCompressors.FirstOrDefault(i => selectedCompressorId == i.ID);
		}

		/// <summary>
		/// Validation passes only while a compressor is selected.
		/// </summary>
		protected override bool OnValidate()
		{
			return CanApplySelection(null);
		}

		protected override bool OnCommit()
		{
			// The selection is written to the data object before the base commit runs.
			ApplySelection(null);
			return base.OnCommit();
		}

		private bool CanApplySelection(object o)
		{
			return SelectedCatalogCompressor != null;
		}

		private void ApplySelection(object o)
		{
			// With nothing selected, for example in an empty catalog, committing silently changes
			// nothing.
			if (!CanApplySelection(o))
			{
				return;
			}
			// Every object is locked in this transaction before it is modified, deleted or linked.
			using (INuTransaction transaction = NuDataManager.NewTransaction())
			{
				transaction.Lock(_domainObject);
				_domainObject.Manufacturer = SelectedCatalogCompressor.Manufacturer;
				_domainObject.Model = SelectedCatalogCompressor.Name;
				// NaN marks catalog values that are absent; the integer stage count falls back to
				// 0 instead.
				_domainObject.BaseSpeed = SelectedCatalogCompressor.Speed ?? Double.NaN;
				_domainObject.AbsMinSuctionPressure = SelectedCatalogCompressor.AbsMinSuctionPressure ?? Double.NaN;
				_domainObject.AbsMaxCapacity = SelectedCatalogCompressor.AbsMaxCapacity ?? Double.NaN;
				_domainObject.NumberStages = SelectedCatalogCompressor.Stages ?? 0;
				_domainObject.InterstageTemperature = SelectedCatalogCompressor.InterstageTemp ?? Double.NaN;
				// The catalog stores this flag as a number and only 1 counts as true, so 0 or 2
				// both give false.
				_domainObject.ShowPower = SelectedCatalogCompressor.ShowPower == 1;

				// Both the curve list and each point list are copied first, so deleting does not
				// change a collection while it is being enumerated. Points are deleted before the
				// curve that owns them.
				List<ReciprocatingCompressorCurveData> performanceCurves = _domainObject.PerformanceCurves.ToList();
				foreach (ReciprocatingCompressorCurveData curve in performanceCurves)
				{
					foreach (ReciprocatingCompressorCurveDataItem dataItem in curve.PerformanceCurve.ToList())
					{
						transaction.Lock(dataItem);
						FacadeAccessor.Delete(dataItem);
					}
					transaction.Lock(curve);
					FacadeAccessor.Delete(curve);
				}

				foreach (ReciprocatingCompressorCurveData curve in _domainObject.PerformanceCurves)
				{
					transaction.Lock(curve);
					FacadeAccessor.Delete(curve);
				}

				// One new curve is created for each catalog collection, keyed by that collection's
				// discharge pressure.
				foreach (RPCompressorCollection performanceCurveCollection in SelectedCatalogCompressor.RPCompressorCollections)
				{
					ReciprocatingCompressorCurveData newCurve = FacadeAccessor.Create<ReciprocatingCompressorCurveData>(_domainObject.DataSource);
					transaction.Lock(newCurve);
					newCurve.ReciprocatingCompressorCatalogData = _domainObject;
					newCurve.Pressure = performanceCurveCollection.DischargePressure ?? Double.NaN;
					foreach (RPCompressorCurve dataItem in performanceCurveCollection.RPCompressorCurves)
					{
						ReciprocatingCompressorCurveDataItem newDataItem = FacadeAccessor.Create<ReciprocatingCompressorCurveDataItem>(_domainObject.DataSource);
						transaction.Lock(newDataItem);
						newDataItem.SuctionPressure = dataItem.SuctionPressure ?? Double.NaN;
						newDataItem.Power = dataItem.Power ?? Double.NaN;
						newDataItem.Efficiency = dataItem.Efficiency ?? Double.NaN;
						newDataItem.Flowrate = dataItem.Flowrate ?? Double.NaN;
						newDataItem.ReciprocatingCompressorCurveData = newCurve;
					}
				}
				transaction.Commit();
			}
		}	

		#endregion
	}
}
