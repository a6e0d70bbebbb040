/*
 * Backs the tab that shows a reciprocating compressor's catalog data as a grid of performance
 * curves and a chart of the active curve. Grid rows wrap the data object's PerformanceCurves.
 * Setting ActiveItem subscribes to that curve's points and redraws the chart, plotting power or
 * efficiency, plus flowrate, against suction pressure. Changes to selected data-object properties,
 * to the curves collection, or to points of the active curve also redraw the chart. The catalog
 * command opens the selector dialog, then rebuilds the grid and chart from the updated data and
 * queues the owning compressor for validation.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Common;
using CommonStrings = Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using ElementDefinition = Velroren.Production.Engineering.UI.Chart.ElementDefinition;
using ChartAreaDefinition = Velroren.Production.Engineering.UI.Chart.ChartAreaDefinition;
using SeriesDefinition = Velroren.Production.Engineering.UI.Chart.SeriesDefinition;
using SeriesStyleType = Velroren.Production.Engineering.UI.Chart.SeriesStyleType;
using SeriesSortOrder = Velroren.Production.Engineering.UI.Chart.SeriesSortOrder;
using AxisPosition = Velroren.Production.Engineering.UI.Chart.AxisPosition;
using IParameterData = Velroren.Production.Engineering.UI.Chart.IParameterData;
using ParameterData = Velroren.Production.Engineering.UI.Chart.ParameterData<double>;
using NumericParameterData = Velroren.Production.Engineering.UI.Chart.NumericParameterData;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;

#endregion

namespace Velroren.Production.Engineering.Views.Catalog
{
	public class ReciprocatingCompressorCatalogViewModel : DomainObjectPropertyBagViewModel<ReciprocatingCompressorCatalogData>
	{
		#region Fields

		private readonly IViewService _viewService;

		/// <summary>
		/// May be null. It is used only to queue validation after the catalog dialog closes.
		/// </summary>
		private readonly Model.StandardDomain.Compressor _compressor;

		/// <summary>
		/// The grid row whose points are charted. While it is null the chart is not drawn.
		/// </summary>
		private ReciprocatingCompressorCurveDataViewModel _activeItem;

		#endregion

		#region Constructors

		public ReciprocatingCompressorCatalogViewModel(ReciprocatingCompressorCatalogData domainObject, Model.StandardDomain.Compressor compressor)
			: this(ServiceDirectory.GetService<ISettingsService>(), ServiceDirectory.GetService<IViewService>(), domainObject, compressor)
		{
		}

		private ReciprocatingCompressorCatalogViewModel(ISettingsService settingsService, IViewService viewService,
																 ReciprocatingCompressorCatalogData domainObject, Model.StandardDomain.Compressor compressor) :
																	 base(domainObject)
		{
			_compressor = compressor;
			if (settingsService == null)
			{
				throw new ArgumentException("settingsService");
			}
			if (viewService == null)
			{
				throw new ArgumentException("viewService");
			}
			if (domainObject == null)
			{
				throw new NullReferenceException("DataSource should not be null.");
			}
			ChartViewModel = RegisterContent(new ChartAreaDefinition());
			Collections = RegisterContent(new GridItemCollection<ReciprocatingCompressorCurveDataViewModel>(CurrentDispatcher));
			RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));
			// Adding or removing curves on the data object redraws the chart but does not rebuild
			// the grid rows.
			RegisterSubscription(new CollectionChangedSubscription(domainObject.PerformanceCurves, (s, e) => RefreshChartViewModel()));
			_viewService = viewService;
			ReciprocatingCompressorCatalogCommand = new RelayCommand(LaunchReciprocatingCompressorCatalog);
			// These two columns are permanent; the ActiveItem setter adds a third one, either
			// Power or Efficiency.
			_columns.Add("Flowrate");
			_columns.Add("SuctionPressure");
			// ActiveItem is still null here, so this call only fills the grid, and the chart
			// refresh returns early.
			UpdateCollectionCurves();
			RefreshChartViewModel();
		}

		#endregion

		#region Overrides of TabHeaderViewModel

		public override ImageSource Image
		{
			get
			{
				return ImageKey.Pump.ToImageSource(ImageSizes.Size16);
			}
		}

		#endregion

		#region Properties

		public ChartAreaDefinition ChartViewModel { get; private set; }

		public ICommand ReciprocatingCompressorCatalogCommand { get; private set; } 

		public ReciprocatingCompressorCurveDataViewModel ActiveItem
		{
			get
			{
				return _activeItem;
			}
			set
			{
				// After disposal the setter ignores new values and leaves the columns unchanged.
				if (IsDisposed)
					return;
				// Both candidate columns are removed before one is added back, so exactly one of
				// them is present. For example, with ShowPower true the columns become Flowrate,
				// SuctionPressure, Power.
				_columns.Remove("Power");
				_columns.Remove("Efficiency");
				_activeItem = value;
				this.OnPropertyChanged("ActiveItem");
				// Setting null does not redraw, so the chart keeps the series of the previous
				// curve.
				if (_activeItem != null)
				{
					UpdateCollectionCurves();
					RefreshChartViewModel();
				}
				_columns.Add(DataSource.ShowPower ? "Power" : "Efficiency");
			}
		}

		public GridItemCollection<ReciprocatingCompressorCurveDataViewModel> Collections { get; set; }

		private readonly ObservableCollection<string> _columns = new ObservableCollection<string>();
		public IEnumerable<string> Columns
		{
			get { return _columns; }
		}

		#endregion

		#region Methods

		private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			foreach (string str in e.PropertyNames)
			{
				// Only these property names trigger a redraw. An event naming two of them, such as
				// Model and NumberStages, redraws twice.
				if ((str == "Model") || str == "HeadFactor" || str == "FlowrateFactor" || str == "PowerFactor" || str == "OperatingSpeed" || str == "NumberStages")
				{
					RefreshChartViewModel();
				}
			}
		}

		private void LaunchReciprocatingCompressorCatalog(object parameter)
		{
			using (Utilities.NewWaitCursorScope())
			{
				var viewModel = new ReciprocatingCompressorCatalogSelectorViewModel(DataSource);
				// The dialog's result is not checked: the grid and chart are rebuilt after it
				// closes in every case, because the selector may have replaced the curves.
				_viewService.ShowDialog<ReciprocatingCompressorCatalogSelectorView>(viewModel);

				Collections.Clear();
				Collections.AddRange(DataSource.PerformanceCurves.Select(i => new ReciprocatingCompressorCurveDataViewModel(i)));
				// Collections is already filled at this point, so this call skips its own fill and
				// only refreshes the point subscriptions.
				UpdateCollectionCurves();
				RefreshChartViewModel();

				// The compressor is queued only when both it and the validation service are
				// present.
				if (validationService != null && _compressor != null)
				{
					validationService.QueueInActiveRootItemList(_compressor);
				}
			}
		}

		private void UpdateCollectionCurves()
		{
			// The grid is filled only when it is empty, so calling this repeatedly does not
			// duplicate rows.
			if (DataSource.PerformanceCurves != null && DataSource.PerformanceCurves.Any() && !Collections.Any())
			{
				Collections.AddRange(DataSource.PerformanceCurves.Select(i => new ReciprocatingCompressorCurveDataViewModel(i)));
			}
			if (ActiveItem != null)
			{
				// Old subscriptions on the curve and on each point are dropped before new ones are
				// registered, so repeated calls do not stack handlers on the same objects.
				UnregisterSubscriptions(ActiveItem.Curve);// unregister any old subscriptions the model 
				foreach (var dataItem in ActiveItem.Curve)
				{
					UnregisterSubscriptions(dataItem);
					RegisterSubscription(new NotifyPropertyChangedSubscription(dataItem, (s, e) => RefreshChartViewModel()));
				}
				// Keeps the point subscriptions in step as points are added to or removed from the
				// active curve.
				RegisterSubscription(new CollectionChangedSubscription(ActiveItem.Curve, (s, e) => PerformCurveDataSubscriptionUpdate(e.NewItems, e.OldItems)));
			}
		}

		/// <summary>
		/// Subscribes added points and unsubscribes removed ones, then redraws once for the whole
		/// change.
		/// </summary>
		private void PerformCurveDataSubscriptionUpdate(IList newItems, IList oldItems)
		{
			if (newItems != null)
			{
				foreach (PumpCurveData curveData in newItems)
				{
					RegisterSubscription(new NotifyPropertyChangedSubscription(curveData,
						(s, e) => RefreshChartViewModel()));
				}
			}

			if (oldItems != null)
			{
				foreach (PumpCurveData curveData in oldItems)
				{
					UnregisterSubscriptions(curveData);
				}
			}
			RefreshChartViewModel();
		}

		private void RefreshChartViewModel()
		{
			//  Could be false at start up
			if (ActiveItem == null)
				return;
			var flowrate = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Gas_Flowrate");
			var head = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");			
			var efficiency = new NumericParameterData(CoreStrings.TableHeader_Efficiency, "Efficiency");
			var power = new NumericParameterData(CoreStrings.TableHeader_Power, "Power");
			var suctionPressure = new NumericParameterData(CoreStrings.SuctionPressure, "Pressure");
			// Each point adds one value to every parameter in the same order, so the i-th flowrate
			// pairs with the i-th suction pressure.
			foreach (var pumpCurveData in ActiveItem.Curve)
			{
				flowrate.Add(pumpCurveData.Flowrate);
				head.Add(pumpCurveData.Head);
				efficiency.Add(pumpCurveData.Efficiency);
				power.Add(pumpCurveData.Power);
				suctionPressure.Add(pumpCurveData.SuctionPressure);
			}
		
			ChartViewModel.Invalidate(true);

			SeriesDefinition per;
			// Suction pressure is the x axis of every series, sorted ascending, and all series
			// share the left axis; ShowPower decides whether power or efficiency is the second
			// series.
			if (DataSource.ShowPower)
			{
				per = ChartViewModel.AddSeries(power.Parameter.Name, suctionPressure, power, SeriesStyleType.Line, SeriesSortOrder.XAscending,
																 AxisPosition.Bottom, AxisPosition.Left);
				per.PointsVisible = false;
			}
			else
			{
				per = ChartViewModel.AddSeries(efficiency.Parameter.Name, suctionPressure, efficiency, SeriesStyleType.Line, SeriesSortOrder.XAscending,
																 AxisPosition.Bottom, AxisPosition.Left);
				per.PointsVisible = false;
			}

			var flow = ChartViewModel.AddSeries(flowrate.Parameter.Name, suctionPressure, flowrate, SeriesStyleType.Line, SeriesSortOrder.XAscending,
															 AxisPosition.Bottom, AxisPosition.Left);
			flow.PointsVisible = false;

			// The speed is converted from SI through the Motor_Speed converter and shown with at
			// most one decimal: 1480.46 shows as 1480.5 and 1500 shows as 1500.
			ChartViewModel.Title = string.Format("{0} {1}\n{2} Stages, {3:0.#} RPM", DataSource.Manufacturer, DataSource.Model, DataSource.NumberStages, UnitConverterFactory.GetSIToEngine("Motor_Speed").Invoke(DataSource.OperatingSpeed));

			// Notifies bindings that the rebuilt chart is ready.
			OnPropertyChanged("ChartViewModel");
		}

		#endregion
	}
}
