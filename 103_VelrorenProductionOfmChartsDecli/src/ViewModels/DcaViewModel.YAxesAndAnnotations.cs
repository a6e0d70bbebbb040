#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Input;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

using IServiceProvider = Velroren.Production.Ofm.Common.Dashboard.IServiceProvider;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
	public partial class DcaViewModel : GraphViewModelBase, ISupportCommanding, IAnnotationServiceReceiver
	{
		#region fields
		#endregion fields

		#region Y Axis Methods
		private ChartYAxisViewModel GetCurrentYAxis(
			ChartEntity chartEntity, OfmYAxis yAxisModel,
			CurveContainerType curveContainerType, DcaRequest dcaRequest,
			bool isCompare, ChartXAxisType xAxisType)
		{
			ChartYAxisViewModel currentYAxes;
			// With isCompare and a container type other than Rate or Cum, the id stays empty, so
			// all such calls share the axis stored under the empty key.
			var yAxesId = string.Empty;
			var units = string.Empty;
			if (isCompare)
			{
				switch (curveContainerType)
				{
					case CurveContainerType.Rate:
						units = dcaRequest.ForecastTemplate.RateVariable.Units;
						yAxesId = units + xAxisType;
						break;
					case CurveContainerType.Cum:
						units = dcaRequest.ForecastTemplate.CumVariable.Units;
						yAxesId = units + xAxisType;
						break;
				}
			}
			else
				yAxesId = yAxisModel.Id ?? string.Empty;

			// Axes are cached by id, so every curve container that resolves to the same id shares
			// one axis view model. In compare mode the id is units plus x-axis type, e.g. "bbl/d"
			// and Date give "bbl/dDate". That way inputs with equal units share a single axis.
			if (!yAxesDictionary.TryGetValue(yAxesId, out currentYAxes))
			{
				currentYAxes = new ChartYAxisViewModel(DeclineCurvesAnalysis.ViewModelFactory, yAxisModel) { YAxisType = curveContainerType.ToString() };
				yAxesDictionary.Add(yAxesId, currentYAxes);
			}

			// Units are only set in compare mode. Otherwise this overwrites any earlier units on a
			// shared axis with an empty string.
			currentYAxes.Units = units;
			
				if ((dcaRequest != null) && (curveContainerType == CurveContainerType.Rate))
				{
					var container = new DcaCurveContainer(this, currentYAxes, dcaRequest, curveContainerType);
					currentYAxes.CurveContainers.Add(container);

					// The scale type is chosen once per axis, by the first rate container to
					// arrive. Later containers on the same axis do not change it.
					if (!currentYAxes.AxisScale.IsInitialized)
					{
						currentYAxes.AxisScale.CurveScaleType = GetYAxisScaleType(container, chartEntity);
						currentYAxes.AxisScale.IsInitialized = true;
					}
				}

				if ((dcaRequest != null) && (curveContainerType == CurveContainerType.Cum))
				{
					var container = new DcaCurveContainer(this, currentYAxes, dcaRequest, curveContainerType);
					currentYAxes.CurveContainers.Add(container);

					if (!currentYAxes.AxisScale.IsInitialized)
					{
						// Cumulative axes default to a linear scale when a cum container is the
						// first to initialize the axis.
						currentYAxes.AxisScale.CurveScaleType = "Linear";
						currentYAxes.AxisScale.IsInitialized = true;
					}
				}

				// This covers an axis that already held a rate container but was not initialized
				// yet, for example when its first container came from the other overload.
				var rateContainer = currentYAxes.CurveContainers.OfType<DcaCurveContainer>().FirstOrDefault(x => x.ContainerType == CurveContainerType.Rate);
				if (rateContainer != null && currentYAxes.AxisScale.IsInitialized == false)
				{
					currentYAxes.AxisScale.CurveScaleType = GetYAxisScaleType(rateContainer, chartEntity);
					currentYAxes.AxisScale.IsInitialized = true;
				}

			currentYAxes.YAxisType = curveContainerType.ToString();
			currentYAxes.XAxisType = chartEntity.XAxisType;
			// A user-defined x axis is pinned so the plot starts at x = 0.
			currentYAxes.Curve.LockZeroMin = chartEntity.XAxisType == ChartXAxisType.UserDefined;

			return currentYAxes;
		}

		/// <summary>
		/// Overload for containers that already exist. The id is units plus x-axis type in compare
		/// mode, or else the model id. If the model id is null, Dictionary lookup throws.
		/// </summary>
		private ChartYAxisViewModel GetCurrentYAxis(
			ChartXAxisType xAxisType, OfmYAxis yAxisModel, ICurveContainer container, bool isCompare)
		{
			var units = container?.ContainerVariable?.Units ?? string.Empty;
			string yAxesId = units;
			yAxesId = isCompare ? yAxesId + xAxisType : yAxisModel.Id;

			ChartYAxisViewModel currentYAxes;
			if (!yAxesDictionary.TryGetValue(yAxesId, out currentYAxes))
			{
				var yAxisOfmModel = new OfmYAxis(container?.ContainerType.ToString());
				currentYAxes = new ChartYAxisViewModel(DeclineCurvesAnalysis.ViewModelFactory, yAxisOfmModel) { YAxisType = container?.ContainerType.ToString() };

				yAxesDictionary.Add(yAxesId, currentYAxes);
			}

			currentYAxes.Units = units;
			// The container is added on every call, so calling this twice for one container lists
			// it twice on the axis.
			currentYAxes.CurveContainers.Add(container as IOfmViewModel);

			currentYAxes.YAxisType = container?.ContainerType.ToString();
			currentYAxes.XAxisType = xAxisType;

			// Set newly added x axis variable
			if (xAxisType == ChartXAxisType.UserDefined)
			{
				// A user-defined x axis reads its variable from the y-axis model, so this runs
				// after the axis is registered in the dictionary.
				var xAxisVariable = DeclineCurvesAnalysis.WorkspaceService.GetVariableFromName(yAxisModel.XAxisVariableName);
				currentYAxes.XVariableViewModel = new ContainerVariableViewModel(xAxisVariable);
			}

			// Make x-axis start from x = 0
			currentYAxes.Curve.LockZeroMin = xAxisType == ChartXAxisType.UserDefined;
			return currentYAxes;
		}

		/// <summary>
		/// Clear all cached decline variables. So after user updates input model.
		/// They will not be outdated. 
		/// </summary>
		public void ClearCachedDeclineVariables()
		{
			foreach (var container in MultiChartViewModels.ToRateContainers())
				container.Template.ClearCachedVariables();
		}
		#endregion Y Axis Methods

		/// <summary>
		/// Returns null when the entity has no DCA input. Callers that pass null to GetCurrentYAxis
		/// get an axis with no containers added.
		/// </summary>
		private DcaRequest DcaInputToDcaRequest(ChartEntity chartEntity)
		{
			if (!chartEntity.HasDcaInput)
				return null;

			var dcaInput = chartEntity.DcaInput;
			if (dcaInput == null)
				return null;

			return new DcaRequest(dcaInput, Cases, ForecastPhases, ForecastTemplates);
		}

		#region Interaction

		private void InteractionServiceStatusChanged(object sender, EventArgs args)
		{
			// Zoom is only enabled while Shift or Ctrl is held, and it is re-read on every
			// interaction status change.
			ViewCanZoom = KeyPressState.IsShiftKey() || KeyPressState.IsCtrlKey();
			UpdateCurveSelections(); 
			RefreshIsInteractionActivated();
			NotifyPropertyChangeCausedByInteraction();
		}

		public void UpdateCurveSelections()
		{
			if (IsDisposed) return;
			if (MultiChartViewModels == null || !MultiChartViewModels.Any()) return;

			foreach (var chartViewModel in MultiChartViewModels)
			{
				// This returns rather than continues, so one chart without y axes stops selection
				// updates for every chart after it.
				if (chartViewModel.YAxes == null || chartViewModel.YAxes.Count == 0)
					return;
				var yAxisViewModels = chartViewModel.YAxes.OfType<IYAxisViewModel>();

				foreach (var yAxisViewModel in yAxisViewModels)
				{
					if (yAxisViewModel.CurveContainers.Count != 0 && yAxisViewModel.IsYAxisVisible)
						yAxisViewModel.UpdateCurveSelections(IsLocked);
				}
			}
		}

		private void NotifyPropertyChangeCausedByInteraction()
		{
			OnPropertyChanged("ViewCanZoom");
			OnPropertyChanged("IsInteractionActivated");
		}

		#endregion Interaction

		/// <summary>
		/// Mark the view model disposed first so that UpdateCurveSelections, reached through
		/// pending interaction events, exits early.
		/// </summary>
		public override void Dispose()
		{
			IsDisposed = true;
			LegendViewModel.PropertyChanged -= LegendViewModelOnPropertyChanged;

			if (DataChartControl.WorkspaceService != null)
				DataChartControl.WorkspaceService.EntityColorChanged -= WorkspaceService_EntityColorChanged;

			if (DeclineCurvesAnalysis.PluginService != null)
			{
				DeclineCurvesAnalysis.PluginService.ForecastTemplateChanged -= PluginServiceOnForecastTemplateChanged;
			}

			// This checks DeclineCurvesAnalysis.PluginService but unsubscribes through
			// DataChartControl.PluginService.
			if (DeclineCurvesAnalysis.PluginService != null)
				DataChartControl.PluginService.ForecastIdentifierChanged -= PluginServiceOnForecastIdentifierChanged;

			DisposeLegend();

			if (MultiChartViewModels != null)
			{
				// Container last values are cleared before the multi-charts that own them are
				// disposed.
				ClearContainerLastValues();

				foreach (var multichart in MultiChartViewModels)
					multichart.Dispose();
			}

			if (XAxisDate != null)
			{
				XAxisDate.PropertyChanged -= XAxis_PropertyChanged;
				XAxisDate.Dispose();
				XAxisDate = null;
			}
			if (XAxisNumeric != null)
			{
				XAxisNumeric.PropertyChanged -= XAxis_PropertyChanged;
				XAxisNumeric.Dispose();
				XAxisNumeric = null;
			}

			SelectionViewModel = null;

			DeclineCurvesAnalysis.InteractionService.StatusChanged -= InteractionServiceStatusChanged;
			// Each input's forecast chart engine is closed, matching the init done when the input
			// was added.
			if (DcaInputs != null)
				foreach (var input in DcaInputs)
				{
					input.PropertyChanged -= DcaInputOnPropertyChanged;
					DataChartControl.PluginService.FcstCloseChartEngine(input.ToForecastIdentifier());
				}

			ChartTextCollectionBackingField = null;
			CalculatedVariableTextCollectionBackingField = null;
			ChartImageCollectionBackingField = null;
			EntitySelectorViewModel?.Dispose();
			EntitySelectorViewModel = null;
			View = null;

			base.Dispose();
		}

		#region Properties
		public IList<DcaInput> DcaInputs
		{
			get { return _dcaInputs; }
			// The setter keeps the rule that every input in the list has one PropertyChanged
			// handler and one open chart engine. Old inputs are detached and closed before new
			// ones are attached and initialized.
			set
			{
				if (_dcaInputs != null)
					foreach (var input in _dcaInputs)
					{
						input.PropertyChanged -= DcaInputOnPropertyChanged;
						DataChartControl.PluginService.FcstCloseChartEngine(input.ToForecastIdentifier());
					}

				_dcaInputs = value;

				if (_dcaInputs != null)
					foreach (var input in _dcaInputs)
					{
						input.PropertyChanged += DcaInputOnPropertyChanged;
						DataChartControl.PluginService.FcstInitChartEngine(input.ToForecastIdentifier());
					}

				OnPropertyChanged("DcaInputs");
			}
		}

		/// <summary>
		/// A null input is ignored. A duplicate input is subscribed and its engine initialized a
		/// second time.
		/// </summary>
		public void DcaInputsAdd(DcaInput input)
		{
			if (input == null)
				return;

			input.PropertyChanged += DcaInputOnPropertyChanged;
			DataChartControl.PluginService.FcstInitChartEngine(input.ToForecastIdentifier());
			// Throws if DcaInputs is null, because the handler and engine were set up first.
			DcaInputs.Add(input);
		}

		public void DcaInputsRemove(DcaInput input)
		{
			if (input == null)
				return;
			input.PropertyChanged -= DcaInputOnPropertyChanged;
			DataChartControl.PluginService.FcstCloseChartEngine(input.ToForecastIdentifier());
			DcaInputs.Remove(input);
		}

		private void DcaInputOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				// Changing compare mode changes axis ids (units plus x type or model id), so
				// cached container data is dropped before the charts are rebuilt.
				case "IsCompare":
					foreach (var container in MultiChartViewModels.ToContainers().OfType<DcaCurveContainer>())
						container.ClearCache();
					BuildMultiCharts(false);
					break;
				case "IsVisible":
				case "TemplateName":
				case "PhaseName":
				case "Entity":
					BuildMultiCharts(false);
					break;
			}
		}

		public DcaInput SelectedDcaInput
		{
			get { return selectedDcaInputProperty; }
			set
			{
				selectedDcaInputProperty = value;
				OnPropertyChanged("SelectedDcaInput");
			}
		}

		public EntitySelectorViewModel EntitySelectorViewModel
		{
			get { return entitySelectorViewModel; }
			set
			{
				entitySelectorViewModel = value;
				OnPropertyChanged("EntitySelectorViewModel");
			}
		}

		public AnnotationsViewModel AnnotationsViewModel
		{
			get { return GetValue<AnnotationsViewModel>(); }
			private set { SetValue(value); }
		}
		/// <summary>
		/// The getter never returns null. It lazily creates an empty list.
		/// </summary>
		public IEnumerable<IAnnotationModel> AssociatedAnnotations
		{
			get { return associatedAnnotations ?? (associatedAnnotations = new List<IAnnotationModel>()); }
			set
			{
				associatedAnnotations = value;
				OnPropertyChanged("AssociatedAnnotations");
				// The date axis is widened so every annotation fits, e.g. a minimum of 2010 with
				// an annotation starting in 2008 gives a minimum of 2008. It is never narrowed.
				if (IsAnnotationsVisible != AnnotationDisplayState.Exclude && AssociatedAnnotations != null &&
					AssociatedAnnotations.Any())
				{
					var minDateTime = XAxisDate.AxisScale.CalculatedMinDate;
					var maxDateTime = XAxisDate.AxisScale.CalculatedMaxDate;

					var annotationsMin = AssociatedAnnotations.ToList();
					if (annotationsMin.Any())
					{
						var annotationMinStartDate = annotationsMin.Min(x => x.StartDate);
						XAxisDate.AxisScale.CalculatedMinDate = MinDateTime(minDateTime, annotationMinStartDate);
					}

					var annotationsMax = AssociatedAnnotations.ToList();
					if (annotationsMax.Any())
					{
						var annotationMaxEndDate = annotationsMax.Max(x => x.EndDate);
						XAxisDate.AxisScale.CalculatedMaxDate = MaxDateTime(maxDateTime, annotationMaxEndDate);
					}
				}
			}
		}
		public virtual AnnotationDisplayState IsAnnotationsVisible
		{
			get
			{
				if (AnnotationsViewModel == null) return AnnotationDisplayState.Exclude;
				return AnnotationsViewModel.DisplayState;
			}
			set
			{
				if (AnnotationsViewModel == null) return;
				if (AnnotationsViewModel.DisplayState == value) return;
				AnnotationsViewModel.DisplayState = value;
				OnPropertyChanged("IsAnnotationsVisible");
				if (AnnotationRelatedChanged != null)
					AnnotationRelatedChanged(this, new EventArgs());
				foreach (var container in MultiChartViewModels.ToContainers())
				{
					foreach (var curve in container.GetCurves().Where(x => x.CurveSeriesType == CurveSeriesType.Annotations))
					{
						// Annotation curves are hidden only in CurvesOnly mode and are shown in
						// both other states.
						curve.IsCurveVisible = (IsAnnotationsVisible != AnnotationDisplayState.CurvesOnly) ? true : false;
					}
				}
			}
		}
		public IAnnotationServiceProvider AnnotationServiceProvider { get; private set; }
		public event EventHandler AnnotationRelatedChanged;
		/// <summary>
		/// Entities from curves on user-defined x-axis charts are excluded. Split-by-category
		/// containers contribute their related entities rather than the entities themselves.
		/// </summary>
		public virtual IList<Entity> GetRelatedEntities(IList<string> filteredCategories)
		{
			var entities = new HashSet<Entity>();
			foreach (var multiChart in MultiChartViewModels)
			{
				if (multiChart.XAxisType == ChartXAxisType.UserDefined || multiChart.YAxes == null)
					continue;
				foreach (var yAxisChart in multiChart.YAxes.OfType<IYAxisViewModel>())
				{
					foreach (var curveContainer in yAxisChart.CurveContainers.OfType<ICurveContainer>())
					{
						EntityIdentifierViewModel entitySplitindentifier = curveContainer.SplitByCategory;
						var liveEntities = new List<Entity>();
						if (entitySplitindentifier != null && entitySplitindentifier.CategoryType != CategoryType.Unknown)
						{
							foreach (var entity in curveContainer.GetCurrentEntities(false))
							{
								if (entity != null)
									liveEntities.AddRange(DataChartControl.WorkspaceService.GetRelatedEntities(entity,
										entitySplitindentifier.CategoryType, entitySplitindentifier.CategoryValueName,
										true));
							}
						}
						else
						{
							liveEntities = curveContainer.GetCurrentEntities(false);
						}
						foreach (var liveEntity in liveEntities)
						{
							if (liveEntity != null)
								entities.Add(liveEntity);

						}
					}
				}
			}
			//Get other regions entities which are  not associated with curves
			foreach (var entity in entities.ToList())
			{
				foreach (var filteredCategory in filteredCategories)
				{
					var category = DataChartControl.WorkspaceService.GetCategoryFilterType(filteredCategory);
					foreach (var relatedEntity in DataChartControl.WorkspaceService.GetRelatedEntities(entity, category, filteredCategory, false))
					{
						entities.Add(relatedEntity);
					}
				}
			}
			return entities.ToList();
		}

		public bool IsServiceSupported(IServiceProvider serviceProvider)
		{
			return serviceProvider is IAnnotationServiceProvider;
		}
		public void RegisterService(IServiceProvider serviceProvider)
		{
			// Only the first annotation provider is kept, and later registrations are ignored
			// until it is unregistered.
			if (!IsServiceSupported(serviceProvider) || AnnotationServiceProvider != null) return;
			AnnotationServiceProvider = (IAnnotationServiceProvider)serviceProvider;
			AnnotationServiceProvider.AddAnnotationServiceReceiver(this);
			if (IsAnnotationsVisible == AnnotationDisplayState.Include)
			{
				// Annotations are fetched only when the display state is Include.
				AssociatedAnnotations = AnnotationServiceProvider.GetAnnotations(this);
			}
			if (AnnotationRelatedChanged != null)
				AnnotationRelatedChanged(this, new EventArgs());
		}

		public void UnregisterService(IServiceProvider serviceProvider)
		{
			if (!IsServiceSupported(serviceProvider) || AnnotationServiceProvider == null ||
				AnnotationServiceProvider != serviceProvider) return;
			AnnotationServiceProvider.RemoveAnnotationServiceReceiver(this);
			AnnotationServiceProvider = null;
		}

		public string Name
		{
			get { return name; }
			set
			{
				if (name == value)
					return;
				name = value;
				OnPropertyChanged("Name");
			}
		}
		#endregion Properties
	} // class
} // namespace
