/*
 * Drives the heat-transfer page of a borehole: mode choices (single or multiple U values, specify
 * or calculate, single or multiple ambient temperatures, MD or TVD depth) are read from and
 * written to the borehole, alongside a grid of geothermal survey rows and a chart of one survey
 * quantity against depth. Setters and subscriptions to the borehole, well head, tubing string
 * sections and survey collection raise notifications and call PrepareChart. PrepareChart rebuilds
 * the chart with the parameters the current modes allow and redraws the kept or default one. The
 * presentation-event subscription is registered later at background priority, after which IsLoaded
 * turns true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Views.Well.HeatTransfer
{
	public class BoreholeHeatTransferViewModel : DomainObjectPropertyBagViewModel<Borehole>
	{
		/// <summary>
		/// Chart area whose VisibleAxes yields only X axes; the constructor turns on the plot bar,
		/// blocks launching the editor and sets AddYParameters to false.
		/// </summary>
		private class HeatTransferChartAreaDefinition : ChartAreaDefinition
		{
			public override IEnumerable<AxisDefinition> VisibleAxes => base.Axes.Where((AxisDefinition p) => p.IsXAxis);

			public HeatTransferChartAreaDefinition(string label, IEnumerable<Parameter> parameters, Action<ChartAreaDefinition, Parameter> parameterSelectionChangedAction)
				: base(label, parameters, parameterSelectionChangedAction, false)
			{
				base.CanShowPlotBar = true;
				base.LaunchEditorNotAllowed = true;
				base.AddYParameters = false;
			}
		}

		private readonly BoreholeGeothermalSurveyAccessor geothermalSurveyAccessor;

		/// <summary>
		/// Parameter currently drawn, or Parameter.NONE before the first draw. PrepareChart()
		/// resets it to NONE just before redrawing so that the guard in PrepareChart(Parameter)
		/// does not skip the redraw.
		/// </summary>
		private Parameter selected_parameter = Parameter.NONE;

		/// <summary>
		/// These four option lists are static, so every instance shares them through the static
		/// properties below.
		/// </summary>
		private static ObservableCollection<HeatTransferOption> uValueInputMethods = new ObservableCollection<HeatTransferOption>
		{
			HeatTransferOption.InputSingleUValue,
			HeatTransferOption.InputMultipleUValues
		};

		private static ObservableCollection<CalculateSpecifyTypes> calcSpecifyMethods = new ObservableCollection<CalculateSpecifyTypes>
		{
			CalculateSpecifyTypes.Specify,
			CalculateSpecifyTypes.Calculate
		};

		private static ObservableCollection<AmbientTemperatureOptions> temperatureInputMethods = new ObservableCollection<AmbientTemperatureOptions>
		{
			AmbientTemperatureOptions.InputSingleValue,
			AmbientTemperatureOptions.InputMultipleValues
		};

		private static ObservableCollection<TrajectoryDependantParameter> depthOptions = new ObservableCollection<TrajectoryDependantParameter>
		{
			TrajectoryDependantParameter.MD,
			TrajectoryDependantParameter.TVD
		};

		public bool IsLoaded { get; private set; }

		public static ObservableCollection<HeatTransferOption> UValueInputMethods => uValueInputMethods;

		public static ObservableCollection<CalculateSpecifyTypes> CalcSpecifyMethods => calcSpecifyMethods;

		public static ObservableCollection<AmbientTemperatureOptions> TemperatureInputMethods => temperatureInputMethods;

		public static ObservableCollection<TrajectoryDependantParameter> DepthOptions => depthOptions;

		public ChartAreaDefinition ChartViewModel { get; private set; }

		/// <summary>
		/// True only when U values are specified and the single U value method is chosen.
		/// </summary>
		public bool HeatCoefficientSingleValueVisible => SelectedHeatTransferMethod == HeatTransferOption.InputSingleUValue && UValueInputVisible;

		public bool UValueInputVisible => base.DataSource.HeatTransferCoefficientStatus == CalculateSpecifyTypes.Specify;

		public bool TubingHeadFluidTemperatureVisible => base.DataSource.WellHead.ProductionFluidMeasuredTemperatureIsMandatory;

		public bool ShortTubingHeadFluidTemperatureVisible => base.DataSource.WellHead.ShortTubingProductionFluidMeasuredTemperatureIsMandatory;

		public string TubingHeadFluidTemperatureCaption => base.DataSource.WellHead.TubingHeadFluidTemperatureDisplayName;

		public bool GroundColumnsVisible => base.DataSource.HeatTransferCoefficientStatus == CalculateSpecifyTypes.Calculate;

		public bool IsAdvancedWellType => base.DataSource.WellHead.IsAdvancedType();

		public AmbientTemperatureOptions SelectedTempOption
		{
			get
			{
				// With no data source the getter reports the single-value option.
				if (DataHelper.IsNullObject(base.DataSource))
				{
					return AmbientTemperatureOptions.InputSingleValue;
				}
				// Maps the boolean UseWellHeadAmbientTemperature: true means a single well head
				// value, false means multiple values taken from the surveys.
				return (!base.DataSource.UseWellHeadAmbientTemperature) ? AmbientTemperatureOptions.InputMultipleValues : AmbientTemperatureOptions.InputSingleValue;
			}
			set
			{
				if (!DataHelper.IsNullObject(base.DataSource) && value != SelectedTempOption)
				{
					// Writes go through SetValue by model property name. UseGeo and PlotVisible
					// depend on this choice, and the chart is rebuilt because the ambient
					// temperature parameter joins or leaves the chart's list.
					SetValue("UseWellHeadAmbientTemperature", value == AmbientTemperatureOptions.InputSingleValue);
					OnPropertyChanged("SelectedTempOption");
					OnPropertyChanged("UseGeo");
					OnPropertyChanged("PlotVisible");
					PrepareChart();
				}
			}
		}

		public HeatTransferOption SelectedHeatTransferMethod
		{
			get
			{
				if (DataHelper.IsNullObject(base.DataSource))
				{
					return HeatTransferOption.InputSingleUValue;
				}
				return base.DataSource.HeatTransferMethod;
			}
			set
			{
				if (!DataHelper.IsNullObject(base.DataSource) && value != SelectedHeatTransferMethod)
				{
					// The chart is rebuilt before the notifications are raised, because the U
					// value parameter is only offered for the multiple-values method.
					SetValue("HeatTransferMethod", value);
					OnPropertyChanged("UseGeo");
					PrepareChart();
					OnPropertyChanged("SelectedHeatTransferMethod");
					OnPropertyChanged("HeatCoefficientSingleValueVisible");
					OnPropertyChanged("PlotVisible");
				}
			}
		}

		public TrajectoryDependantParameter MDValue
		{
			get
			{
				// Depth mode is stored on the borehole as IsGeoSurveyDepthTVD; GetData reads it to
				// pick HorizontalDistance or MeasuredDistance for the depth axis.
				return base.DataSource.IsGeoSurveyDepthTVD ? TrajectoryDependantParameter.TVD : TrajectoryDependantParameter.MD;
			}
			set
			{
				if (value != MDValue)
				{
					SetValue("IsGeoSurveyDepthTVD", TrajectoryDependantParameter.TVD == value);
					OnPropertyChanged("MDValue");
					// Redrawing is needed because the depth series and its caption change with the
					// mode.
					PrepareChart();
				}
			}
		}

		public GridItemCollection<ViewModelGridItem<GeothermalSurvey>> GeothermalSurveys { get; }

		public ICommand DeleteSelectedItemsCommand { get; }

		[DefaultValue(288.7055556)]
		public double WellHeadAmbientTemperature
		{
			get
			{
				if (!DataHelper.IsNullObject(base.DataSource) && !DataHelper.IsNullObject(base.DataSource.WellHead))
				{
					return base.DataSource.WellHead.AmbientTemperature;
				}
				// NaN stands for no borehole or no well head to read from.
				return double.NaN;
			}
			set
			{
				// The AlmostEqual check skips the transaction and the notification when the value
				// is unchanged within tolerance; the write is wrapped in a transaction on the well
				// head.
				if (!DataHelper.IsNullObject(base.DataSource) && !DataHelper.IsNullObject(base.DataSource.WellHead) && !DataHelper.AlmostEqual(WellHeadAmbientTemperature, value))
				{
					TransactionHelper.InsideTransaction(base.DataSource.WellHead, delegate
					{
						base.DataSource.WellHead.AmbientTemperature = value;
					});
					OnPropertyChanged("WellHeadAmbientTemperature");
				}
			}
		}

		public bool UseGeo
		{
			get
			{
				// False only for a single ambient temperature with a single specified U value; any
				// other combination needs survey data.
				if (SelectedTempOption == AmbientTemperatureOptions.InputMultipleValues)
				{
					return true;
				}
				if (base.DataSource.HeatTransferCoefficientStatus != CalculateSpecifyTypes.Specify || base.DataSource.HeatTransferMethod == HeatTransferOption.InputMultipleUValues)
				{
					return true;
				}
				return false;
			}
		}

		public bool PlotVisible
		{
			get
			{
				// Same three conditions as UseGeo, checked in a different order, so the plot shows
				// exactly when survey data is used.
				if (base.DataSource.HeatTransferCoefficientStatus != CalculateSpecifyTypes.Specify || SelectedTempOption == AmbientTemperatureOptions.InputMultipleValues || base.DataSource.HeatTransferMethod == HeatTransferOption.InputMultipleUValues)
				{
					return true;
				}
				return false;
			}
		}

		public BoreholeHeatTransferViewModel(Borehole model)
			: base(model)
		{
			// The accessor must exist before GeothermalSurveys is built, because the row
			// initializer and the deletions use it.
			IDomainObjectHost service = ServiceDirectory.GetService<IDomainObjectHost>();
			geothermalSurveyAccessor = BoreholeGeothermalSurveyAccessor.GetFacadeAccessor(service);
			// Each row handed to this delegate gets a new survey created by
			// InitializeGeothermalSurvey.
			GeothermalSurveys = new GridItemCollection<ViewModelGridItem<GeothermalSurvey>>(ViewModel.CurrentDispatcher, delegate(ViewModelGridItem<GeothermalSurvey> item)
			{
				InitializeGeothermalSurvey(item);
			});
			// Fills rows for existing surveys and builds the first chart before any subscriptions
			// can fire.
			InitializeGeothermalSurveys();
			// WellHeadAmbientTemperature belongs to the well head, not the borehole, so it is
			// added to the property bag by hand with this view model as owner; nothing is added if
			// the property is not found.
			PropertyInfo property = GetType().GetProperty("WellHeadAmbientTemperature");
			if (property != null)
			{
				PropertySpec ambientTemperatureSpec = new PropertySpec("WellHeadAmbientTemperature", typeof(double))
				{
					Info = property,
					AssociatedObject = this
				};
				base.ObjectProperties.Add(ambientTemperatureSpec);
			}
			DeleteSelectedItemsCommand = new RelayCommand(DeleteSelectedItems, CanDeleteSelectedItems);
			RegisterSubscription(new CollectionChangedSubscription(base.DataSource.GeoSurveys, GeothermalSurveys_CollectionChanged));
			RegisterSubscription(new DomainObjectChangedSubscription(model, BoreholeChanged));
			RegisterSubscription(new DomainObjectChangedSubscription(model.WellHead, WellHeadChanged));
			RegisterSubscription(new CollectionChangedSubscription(model.TubingWellString.Sections, WellStringChanged));
			// Deferred to background dispatcher priority; IsLoaded stays false until this delegate
			// has run.
			BeginInvoke(delegate
			{
				RegisterPresentationEventSubscription(model);
			}, DispatcherPriority.Background);
		}

		private void RegisterPresentationEventSubscription(IBorehole model)
		{
			IPresentationEventService service = ServiceDirectory.GetService<IPresentationEventService>();
			if (service != null)
			{
				RegisterSubscription(new WellHeadBranchPresentationEventSubscription(service, OnPresentationChanged, model.WellHead));
			}
			IsLoaded = true;
		}

		protected override string GetValidationPropertyNameFromViewModelPropertyName(string propertyName, out ModelItem propertyOwner)
		{
			// Validation normally targets the borehole under the same property name; only the
			// ambient temperature is redirected to the well head's AmbientTemperature.
			propertyOwner = base.DataSource;
			if (propertyName.Equals("WellHeadAmbientTemperature"))
			{
				propertyOwner = base.DataSource.WellHead;
				return "AmbientTemperature";
			}
			return propertyName;
		}

		private void InitializeGeothermalSurvey(ViewModelGridItem<GeothermalSurvey> item)
		{
			using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
			{
				// Creation, locking, subscribing and linking happen in one transaction, and the
				// row gets its view model before the commit.
				BoreholeGeothermalSurvey boreholeGeothermalSurvey = geothermalSurveyAccessor.Create(((DomainObjectBase)base.DataSource).DataSource);
				iNuTransaction.Lock(base.DataSource);
				RegisterSubscription(new DomainObjectChangedSubscription(boreholeGeothermalSurvey, GeoSurvey_Changed));
				boreholeGeothermalSurvey.Borehole = base.DataSource;
				item.ViewModel = RegisterContent(new GeothermalSurveyViewModel(boreholeGeothermalSurvey));
				iNuTransaction.Commit();
			}
			OnPropertyChanged("GeothermalSurveys");
		}

		private void InitializeGeothermalSurveys()
		{
			// Rows are only built when the borehole already has surveys, but the well head
			// subscription and the first chart are set up in every case.
			if (base.DataSource.GeoSurveys.Count > 0)
			{
				IList<BoreholeGeothermalSurvey> geoSurveysList = Borehole.GetGeoSurveysList(base.DataSource);
				foreach (BoreholeGeothermalSurvey item in geoSurveysList)
				{
					RegisterSubscription(new DomainObjectChangedSubscription(item, GeoSurvey_Changed));
					GeothermalSurveys.Add(new ViewModelGridItem<GeothermalSurvey>(RegisterContent(new GeothermalSurveyViewModel(item))));
				}
			}
			// This subscription to WellHead_Changed is separate from the constructor's
			// WellHeadChanged one: this one redraws the chart, the other refreshes visibility
			// flags.
			RegisterSubscription(new DomainObjectChangedSubscription(base.DataSource.WellHead, WellHead_Changed));
			PrepareChart();
		}

		private void PrepareChart()
		{
			// Builds the parameter list from the current modes. For example, Calculate with a
			// single ambient temperature gives Density, Thermal Conductivity and Heat Capacity.
			List<Parameter> list = new List<Parameter>();
			if (SelectedTempOption == AmbientTemperatureOptions.InputMultipleValues)
			{
				list.Add(new Parameter(CoreStrings.AmbientTemperature, "Temperature"));
			}
			if (base.DataSource.HeatTransferCoefficientStatus == CalculateSpecifyTypes.Specify && base.DataSource.HeatTransferMethod == HeatTransferOption.InputMultipleUValues)
			{
				list.Add(new Parameter(CoreStrings.UValue, "Heat_Transfer_Coefficient"));
			}
			if (base.DataSource.HeatTransferCoefficientStatus == CalculateSpecifyTypes.Calculate)
			{
				list.Add(new Parameter(CoreStrings.GroundDensity, "Density"));
				list.Add(new Parameter(CoreStrings.GroundThermal_Abbreviation, "Thermal_Conductivity"));
				list.Add(new Parameter(CoreStrings.GroundHeatCapacity_Abbreviation, "Heat_Capacity"));
			}
			// A new chart definition replaces the old one on every call.
			ChartViewModel = RegisterContent(new HeatTransferChartAreaDefinition(string.Empty, list, ChartDefinition_ParameterSelectionChanged));
			// Keeps the previous selection if it is still offered, else falls back to
			// DefaultParameter.
			if (selected_parameter.Equals(Parameter.NONE) || !list.Contains(selected_parameter))
			{
				selected_parameter = DefaultParameter();
			}
			Parameter parameter = selected_parameter;
			selected_parameter = Parameter.NONE;
			PrepareChart(parameter);
		}

		/// <summary>
		/// Picks temperature for multiple ambient values, else heat capacity when calculating, else
		/// U value. The U value fallback can occur with an empty list, when PlotVisible is false.
		/// </summary>
		public Parameter DefaultParameter()
		{
			if (SelectedTempOption == AmbientTemperatureOptions.InputMultipleValues)
			{
				return new Parameter(CoreStrings.AmbientTemperature, "Temperature");
			}
			if (base.DataSource.HeatTransferCoefficientStatus != CalculateSpecifyTypes.Specify)
			{
				return new Parameter(CoreStrings.GroundHeatCapacity_Abbreviation, "Heat_Capacity");
			}
			return new Parameter(CoreStrings.UValue, "Heat_Transfer_Coefficient");
		}

		private void PrepareChart(Parameter parameter)
		{
			// A request for the parameter already drawn does nothing, so no notification is
			// raised.
			if (parameter.Equals(selected_parameter))
			{
				return;
			}
			// Matching is by the parameter's display name against CoreStrings, and the first match
			// wins. A name matching none adds no series but still raises the ChartViewModel
			// change.
			if (parameter.Name.Equals(CoreStrings.AmbientTemperature))
			{
				// Temperature is the only series not drawn as stairs.
				AddSeries(parameter, false, (BoreholeGeothermalSurvey survey) => survey.Temperature);
			}
			else if (parameter.Name.Equals(CoreStrings.UValue))
			{
				AddSeries(parameter, true, (BoreholeGeothermalSurvey survey) => survey.UCoeff);
			}
			else if (parameter.Name.Equals(CoreStrings.GroundDensity))
			{
				AddSeries(parameter, true, (BoreholeGeothermalSurvey survey) => survey.Density);
			}
			else if (parameter.Name.Equals(CoreStrings.GroundThermal_Abbreviation))
			{
				AddSeries(parameter, true, (BoreholeGeothermalSurvey survey) => survey.ThermalConductivity);
			}
			else if (parameter.Name.Equals(CoreStrings.GroundHeatCapacity_Abbreviation))
			{
				AddSeries(parameter, true, (BoreholeGeothermalSurvey survey) => survey.SpecificHeatCapacity);
			}
			OnPropertyChanged("ChartViewModel");
		}

		private void AddSeries(Parameter parameter, bool lineStairs, Func<BoreholeGeothermalSurvey, double> getValue)
		{
			// Recorded first so that later selection events for the same parameter are ignored.
			selected_parameter = parameter;
			GetData(parameter, getValue, out NumericParameterData data, out NumericParameterData data2);
			ChartViewModel.Invalidate();
			ChartViewModel.SeriesColorBy = SeriesColorBy.YAxesData;
			// Stair series of injection wells have both the value and depth arrays reversed
			// together, which keeps their pairs aligned.
			if (lineStairs && base.DataSource.WellHead.IsInjection)
			{
				data.Reverse();
				data2.Reverse();
			}
			SeriesDefinition seriesDefinition = ChartViewModel.AddSeries(data.Parameter.Name, data, data2, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
			// Every series here gets an inverted Y axis.
			seriesDefinition.YAxis.IsInverted = true;
			if (lineStairs)
			{
				seriesDefinition.IsLineStairs = true;
			}
		}

		private void GetData(Parameter parameter, Func<BoreholeGeothermalSurvey, double> getValue, out NumericParameterData valueToPlot, out NumericParameterData depthToValuePlot)
		{
			depthToValuePlot = new NumericParameterData(base.DataSource.IsGeoSurveyDepthTVD ? CoreStrings.TrueVerticalDepth_Abbreviation : CoreStrings.MeasuredDepth_Abbreviation, "Elevation");
			valueToPlot = new NumericParameterData(parameter.Name, parameter.UnitMeasurement);
			// Surveys come sorted and are kept only when both the depth for the current mode and
			// the value are numbers. A survey at depth 100 with a NaN value is dropped, so the two
			// lists stay the same length.
			IEnumerable<BoreholeGeothermalSurvey> source = from geoSurvey in Borehole.GetSortedGeoSurveysList(base.DataSource)
				where ((base.DataSource.IsGeoSurveyDepthTVD && !double.IsNaN(geoSurvey.HorizontalDistance)) || (!base.DataSource.IsGeoSurveyDepthTVD && !double.IsNaN(geoSurvey.MeasuredDistance))) && !double.IsNaN(getValue(geoSurvey))
				select geoSurvey;
			foreach (BoreholeGeothermalSurvey item in source)
			{
				valueToPlot.Add(getValue(item));
				depthToValuePlot.Add(base.DataSource.IsGeoSurveyDepthTVD ? item.HorizontalDistance : item.MeasuredDistance);
			}
		}

		private void ChartDefinition_ParameterSelectionChanged(ChartAreaDefinition chartAreaDefinition, Parameter parameter)
		{
			// Raised by the chart when another parameter is picked; a repeat of the current one is
			// ignored.
			if (!parameter.Equals(selected_parameter))
			{
				PrepareChart(parameter);
			}
		}

		private bool CanDeleteSelectedItems(object parameter)
		{
			// Enabled only when the command parameter is a list holding at least one survey row.
			if (parameter is IList list)
			{
				return list.OfType<ViewModelGridItem<GeothermalSurvey>>().Any();
			}
			return false;
		}

		private void DeleteSelectedItems(object parameter)
		{
			// Casts without checking, relying on CanDeleteSelectedItems having passed. Selected
			// items of other types are ignored.
			List<ViewModelGridItem<GeothermalSurvey>> list = ((IList)parameter).OfType<ViewModelGridItem<GeothermalSurvey>>().ToList();
			// All deletions share one transaction. The grid rows are dropped by
			// GeothermalSurveys_CollectionChanged when the borehole's GeoSurveys reports a Remove,
			// not here.
			using (INuTransaction iNuTransaction = NuDataManager.NewTransaction())
			{
				foreach (ViewModelGridItem<GeothermalSurvey> item in list)
				{
					if (item.Data is BoreholeGeothermalSurvey boreholeGeothermalSurvey)
					{
						iNuTransaction.Lock(base.DataSource, boreholeGeothermalSurvey);
						geothermalSurveyAccessor.Delete(boreholeGeothermalSurvey);
					}
				}
				iNuTransaction.Commit();
			}
			PrepareChart();
		}

		private void BoreholeChanged(object sender, DomainObjectChangeEventArgs e)
		{
			// Any borehole change refreshes every dependent flag, since several derive from the
			// same fields.
			OnPropertyChanged("UValueInputVisible");
			OnPropertyChanged("GroundColumnsVisible");
			OnPropertyChanged("HeatCoefficientSingleValueVisible");
			OnPropertyChanged("PlotVisible");
			OnPropertyChanged("UseGeo");
			OnPropertyChanged("SelectedHeatTransferMethod");
			OnPropertyChanged("SelectedTempOption");
			// The chart is only rebuilt when HeatTransferCoefficientStatus is among the changed
			// properties, because that property swaps the offered parameters between U value and
			// ground properties.
			if (e.PropertyNames.Contains("HeatTransferCoefficientStatus"))
			{
				PrepareChart();
			}
		}

		private void WellHeadChanged(object sender, DomainObjectChangeEventArgs e)
		{
			if (e.PropertyNames.Contains("WellType"))
			{
				OnPropertyChanged("IsAdvancedWellType");
			}
			// Well type, gas lift valve use and tubing configuration changes refresh the tubing
			// head temperature fields.
			if (e.PropertyNames.Contains("WellType") || e.PropertyNames.Contains("UseGasliftValve") || e.PropertyNames.Contains("TubingConfig"))
			{
				RefreshTubingHeadFluidTemperature();
			}
		}

		private void WellStringChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			RefreshTubingHeadFluidTemperature();
		}

		protected virtual void OnPresentationChanged(object sender, PresentationEventArgs e)
		{
			// Changed, new and removed items are treated alike.
			IEnumerable<PresentationItemEventInfo> source = e.ChangedItems.Concat(e.NewItems).Concat(e.OldItems);
			// Only presentation changes of heat exchangers affect the tubing head temperature
			// fields; null entries are skipped.
			if (source.Any((PresentationItemEventInfo p) => p?.Presentation != null && p.Presentation.Type == ModelItemType.HeatExchanger))
			{
				RefreshTubingHeadFluidTemperature();
			}
		}

		private void RefreshTubingHeadFluidTemperature()
		{
			OnPropertyChanged("TubingHeadFluidTemperatureVisible");
			OnPropertyChanged("ShortTubingHeadFluidTemperatureVisible");
			OnPropertyChanged("TubingHeadFluidTemperatureCaption");
		}

		private void GeothermalSurveys_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Only removals are handled; other collection actions are ignored.
			if (e.Action != NotifyCollectionChangedAction.Remove)
			{
				return;
			}
			foreach (GeothermalSurvey geoSurvey in e.OldItems.OfType<GeothermalSurvey>())
			{
				// Rows are matched to removed surveys by DurableId. The row's subscriptions are
				// released before the row is taken out of the grid.
				ViewModelGridItem<GeothermalSurvey> viewModelGridItem = GeothermalSurveys.FirstOrDefault((ViewModelGridItem<GeothermalSurvey> x) => x.Data.DurableId == geoSurvey.DurableId);
				if (viewModelGridItem != null)
				{
					UnregisterSubscriptions(viewModelGridItem.Data);
					GeothermalSurveys.Remove(viewModelGridItem);
				}
			}
		}

		private void GeoSurvey_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			// Any change to a survey redraws the whole chart.
			PrepareChart();
		}

		private void WellHead_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			// Only a WellType change with surveys present triggers a redraw. AddSeries consults
			// the well head's IsInjection when ordering stair series.
			if (e.PropertyNames.Contains("WellType") && base.DataSource.GeoSurveys.Count > 0)
			{
				PrepareChart();
			}
		}
	}
}
