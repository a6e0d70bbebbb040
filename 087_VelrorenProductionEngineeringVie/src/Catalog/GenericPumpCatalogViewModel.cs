using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;
using Pump = Velroren.Production.Engineering.Catalogs.Pump;

namespace Velroren.Production.Engineering.Views.Catalog
{
	/// <summary>
	/// A view model that handles the generic pump catalog.
	/// </summary>
	public class GenericPumpCatalogViewModel : DomainObjectPropertyBagViewModel<GenericPumpCatalogData>
	{
		/// <summary>
		/// The catalog data service to use.
		/// </summary>
		private readonly ICatalogDataService _catalogDataService;
	
		/// <summary>
		/// The view service to use to handle user input.
		/// </summary>
		private readonly IViewService _viewService;

		/// <summary>
		/// The stages to provide for the user to choose from.
		/// </summary>
		private IEnumerable<int> _stages;

		/// <summary>
		/// The enclosing generic pump, which instance this pump catalog considers for pump characteristics.
		/// </summary>
		private readonly GenericPump _genericPump;

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericPumpCatalogViewModel"/> class.
		/// </summary>
		/// <param name="domainObject">The domain object whose data is presented in this view.</param>
		public GenericPumpCatalogViewModel(GenericPump domainObject)
			: this(
				ServiceDirectory.GetService<ISettingsService>(),
				ServiceDirectory.GetService<ICatalogDataService>(),
				ServiceDirectory.GetService<IViewService>(),
				domainObject)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericPumpCatalogViewModel"/> class.
		/// </summary>
		/// <param name="settingsService">The settings service to use.</param>
		/// <param name="catalogDataService">The catalog data service to use.</param>
		/// <param name="viewService">The view service to use.</param>
		/// <param name="domainObject">The domain object whose data is presented in this view.</param>
		public GenericPumpCatalogViewModel(ISettingsService settingsService, ICatalogDataService catalogDataService, IViewService viewService, GenericPump domainObject)
			: base(GetCatalogDataDomainObject(domainObject))
		{
			if (settingsService == null)
			{
				throw new ArgumentException("settingsService");
			}
			
			if (catalogDataService == null)
			{
				throw new ArgumentException("catalogDataService");
			}

			if (viewService == null)
			{
				throw new ArgumentException("viewService");
			}

			if (domainObject == null)
			{
				throw new NullReferenceException("DataSource should not be null.");
			}
			
			_genericPump = domainObject;
			// The chart is created before RefreshStageAndCurveData runs, which fills it at the end
			// of the constructor.
			ChartViewModel = RegisterContent(new ChartAreaDefinition());

			_catalogDataService = catalogDataService;
			_viewService = viewService;

			GenericPumpCatalogCommand = new RelayCommand(LaunchGenericPumpCatalog);
			
			Curves = RegisterContent(new GridItemCollection<PumpCurveData>(CurrentDispatcher));
			// The colour band marks the allowed flow range, from MinFlowRate to MaxFlowRate, and
			// is set in RefreshChartViewModel.
			ChartViewModel.ColorBandVisible = true;
			RefreshStageAndCurveData();

			// Edits made elsewhere reach the view through DataSourceChanged and are not polled.
			RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSourceChanged));
		}

		/// <summary>
		/// Gets the curves which are to be presented on the chart and as coordinates in the table.
		/// </summary>
		/// <value>An <see cref="GridItemCollection{T}" /> of <see cref="PumpCurveData"/>.</value>
		public GridItemCollection<PumpCurveData> Curves { get; private set; }

		/// <summary>
		/// Gets the stages available for the until the user.
		/// </summary>
		/// <value>The stages.</value>
		public IEnumerable<int> Stages
		{
			get { return _stages; }
			set
			{
				_stages = value;
				OnPropertyChanged("Stages");
				OnPropertyChanged("NumberStages");
			}
		}

		/// <summary>
		/// Gets a thumbnail image for the view.
		/// </summary>
		/// <value>The object image.</value>
		public override ImageSource Image
		{
			get { return ImageKey.Pump.ToImageSource(ImageSizes.Size16); }
		}

		/// <summary>
		/// Gets the view model chart that encapsulates access to the configured series.
		/// </summary>
		/// <value>The chart view model.</value>
		public ChartAreaDefinition ChartViewModel { get; private set; }

		/// <summary>
		/// Gets the generic pump catalog command.
		/// </summary>
		/// <value>The generic pump catalog command.</value>
		public ICommand GenericPumpCatalogCommand { get; private set; }

		/// <summary>
		/// Transforms a list of domain <seealso cref="CurveData"/> objects to a list of <seealso cref="PumpCurveData"/> objects.
		/// </summary>
		/// <param name="curves">The curves.</param>
		/// <returns>A list of <seealso cref="PumpCurveData"/>.</returns>
		private static IEnumerable<PumpCurveData> ToPumpCurveData(IEnumerable<CurveData> curves)
		{
			return
				curves.Select(
					row =>
					new PumpCurveData(row.Id, row.Flowrate, row.Head, row.Efficiency, row.Power, row.Torque, double.NaN, PumpCurveDataCalculationMode.CalculatePower)).ToList();
		}

		/// <summary>
		/// Gets a <see cref="GenericPumpCatalogData"/> domain object.
		/// </summary>
		/// <param name="domainObject">The enclosing generic pump.</param>
		/// <returns>An instance of <see cref="GenericPumpCatalogData"/>.</returns>
		private static GenericPumpCatalogData GetCatalogDataDomainObject(GenericPump domainObject)
		{
			// A generic pump may have no catalog data yet; this creates and commits it, so the
			// base class always receives a non-null object.
			if (domainObject.CatalogData == null)
			{
				using (var transaction = NuDataManager.NewTransaction())
				{
					transaction.Lock(domainObject);
					domainObject.CatalogData = FacadeAccessor.Create<GenericPumpCatalogData>(domainObject.DataSource);
					transaction.Commit();
				}
			}
			
			return domainObject.CatalogData as GenericPumpCatalogData;
		}
	
		/// <summary>
		/// Refreshes all greatures that is affected by a change in pump type.
		/// </summary>
		private void RefreshStageAndCurveData()
		{
			RefreshStages();
			RefreshCurves();
			RefreshChartViewModel();
			
			if (validationService != null)
			{
				validationService.QueueInActiveRootItemList(_genericPump);
			}
		}

		/// <summary>
		/// Handles changes in the data source and refreshes views as appropriate.
		/// </summary>
		/// <param name="sender">The source object.</param>
		/// <param name="e">The event args.</param>
		private void DataSourceChanged(object sender, DomainObjectChangeEventArgs e)
		{
			foreach (string name in e.PropertyNames)
			{
				// A new model can change the allowed stage counts and the curve points, so
				// everything is rebuilt.
				if (name == "Model")
				{
					RefreshStageAndCurveData();
				}
				
				// Scaling factors, speed and stage count change only the drawn head, so only the
				// chart is redrawn.
				if (name == "HeadFactor" || name == "FlowrateFactor" || name == "PowerFactor" || name == "OperatingSpeed" || name == "NumberStages")
				{
					RefreshChartViewModel();
				}
			}
		}
		
		/// <summary>
		/// Launched the generic pump catalog view.
		/// </summary>
		/// <param name="parameter">The command paramater.</param>
		private void LaunchGenericPumpCatalog(object parameter)
		{
			using (Utilities.NewWaitCursorScope())
			{
				var viewModel = new GenericPumpCatalogSelectorViewModel(DataSource);
			
				_viewService.ShowDialog<GenericPumpCatalogSelectorView>(viewModel, DialogMode.Modal);

				// The view refreshes after the modal dialog closes, whether or not a selection was
				// applied.
				RefreshStageAndCurveData();
			}
		}

		/// <summary>
		/// Refreshes the curves presented on the chart and in the list.
		/// </summary>
		private void RefreshCurves()
		{
			Curves.Clear();
			Curves.AddRange(ToPumpCurveData(DataSource.PerformanceCurve));
		}
	
		/// <summary>
		/// Refreshes the stages.
		/// </summary>
		private void RefreshStages()
		{
			// Without a manufacturer and model there is nothing to look up, so the previous stage
			// list is kept.
			if (DataSource == null ||
			    string.IsNullOrWhiteSpace(DataSource.Manufacturer) ||
			    string.IsNullOrWhiteSpace(DataSource.Model))
			{
				return;
			}

			var pump = _catalogDataService.Get<Pump>(i => i.PumpStages.Any() && i.Manufacturer == DataSource.Manufacturer && i.Name == DataSource.Model, true).FirstOrDefault();

			if (pump != null)
			{
				// The current stage count is merged into the list so the selection stays valid
				// even if the catalog doesn't offer it. Union removes duplicates; for example
				// stages {1,3} with current 2 give {1,2,3}.
				Stages = pump.PumpStages.Select(i => i.StagesNumber.Value).Union(new[] { DataSource.NumberStages }).OrderBy(i => i).ToList();
			}
			else
			{
				Stages =
					new List<int>
					{
						DataSource.NumberStages
					};
			}
		}
		
		/// <summary>
		/// Refreshes the chart view model.
		/// </summary>
		private void RefreshChartViewModel()
		{
			ChartViewModel.ClearAllSeries();

			var xData = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
			var yHeadData = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
			var yEfficiencyData = new NumericParameterData(CoreStrings.TableHeader_Efficiency, "Efficiency");
			double baseStages = DataSource.BaseStages;
			// The stage ratio scales the head. BaseStages of zero makes this infinity or NaN,
			// because no guard is applied here.
			double relevantStages = (double)DataSource.NumberStages / baseStages;
			
			double baseSpeed = DataSource.BaseSpeed;
			// A base speed of zero or less falls back to a ratio of 1, so the speed factor is
			// skipped.
			double speedFraction = baseSpeed > 0.0 ? (double)DataSource.OperatingSpeed / baseSpeed : 1.0;

			var headFactor = DataHelper.ValueOrDefaultIfNaN(DataSource.HeadFactor, 1.0);

			// Head grows with the square of the speed ratio and in line with the stage ratio; for
			// example 1.2 times the speed with 2 of 1 stages gives 1 × 2 × 1.44 = 2.88.
			var stageFactor = headFactor * relevantStages * speedFraction * speedFraction;

			foreach (var curve in DataSource.PerformanceCurve)
			{
				xData.Add(curve.Flowrate);
				yHeadData.Add(curve.Head * stageFactor);
				// Efficiency is drawn unscaled, because only head is adjusted for stages and
				// speed.
				yEfficiencyData.Add(curve.Efficiency);
			}

			var headSeries = ChartViewModel.AddSeries(yHeadData.Parameter.Name, xData, yHeadData, SeriesStyleType.Line, SeriesSortOrder.XAscending);
			headSeries.PointsVisible = false;
			var efficiencySeries = ChartViewModel.AddSeries(yEfficiencyData.Parameter.Name, xData, yEfficiencyData, SeriesStyleType.Line, SeriesSortOrder.XAscending, axisPositionY: AxisPosition.UnSpecified);
			efficiencySeries.PointsVisible = false;

			ChartViewModel.ColorBandStartValue = DataSource.MinFlowRate;
			ChartViewModel.ColorBandEndValue = DataSource.MaxFlowRate;

			ChartViewModel.Title = string.Format("{0} {1}\n{2} Stages, {3:0.#} RPM"
				, DataSource.Manufacturer
				, DataSource.Model
				, DataSource.NumberStages
				, UnitConverterFactory.GetSIToEngine("Motor_Speed")(DataSource.OperatingSpeed));

			OnPropertyChanged("ChartViewModel");
		}
	}
}
