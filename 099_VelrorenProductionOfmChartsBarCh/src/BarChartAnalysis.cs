/*
 * Hosts a bar chart as an analysis that can have several instances at once. It owns a BarChart
 * model, creates its view in CreateView and binds that view to a BarChartContainerViewModel in
 * Initialize. Workspace notifications and entity or filter changes lead to view-model refreshes,
 * which are skipped while the view model is missing, locked or disposed. Variable-related changes
 * also rebuild the variable dictionary and clear the entity property cache first. For the
 * inspector it flattens the chart area, legend, X axis, non-empty Y axes and curve series into
 * InspectorItems.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.BarChart.InspectorGadgets;
using Velroren.Production.Ofm.Charts.BarChart.ViewModels;
using Velroren.Production.Ofm.Charts.BarChart.Views;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.BarChart
{
    [OfmAnalysis(
        name: "Bar",
        tooltip: "",
        panelName: "",
        tabSetName: "",
        largeImageUri: "Velroren.Production.Ofm.Charts.BarChart.Properties.Resources/Bar",
        smallImageUri: "Velroren.Production.Ofm.Charts.BarChart.Properties.Resources/Bar",
        instances: AnalysisInstances.Multiple)]
    public class BarChartAnalysis : Analysis<BarChartAnalysis>
    {
        /// <summary>
        /// Assigned only in CreateView, and Initialize and CurvesToItemList use it without a null
        /// check, so both depend on CreateView having run first.
        /// </summary>
        private BarChartContainerView _view;
        /// <summary>
        /// Null until Initialize runs; the IsNoActionRequiredOnViewModel guard and the null checks
        /// in HandleViewSave, Dispose and AnalysisToItemList cover that window.
        /// </summary>
        private BarChartContainerViewModel _viewModel;
        public static readonly OfmViewModelFactory ViewModelFactory = new OfmViewModelFactory();

        /// <summary>
        /// Runs once before the type is first used, so gadget registration and the four factory
        /// mappings are shared by every bar chart instance rather than repeated per chart.
        /// </summary>
        static BarChartAnalysis()
        {
            BarGadgetsRegister.Register();

            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveBase),
                typeof(CurveViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(EntityIdentifier),
                typeof(EntityIdentifierViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveContainer),
                typeof(CurveContainerViewModel));
            ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmYAxis),
                typeof(YAxisViewModel));
        }

        /// <summary>
        /// Stored in the analysis property bag under the key "BarChart", which must match the name
        /// registered in CreateOfmType; the constructor seeds it with a new OfmBarChart.
        /// </summary>
        public OfmBarChart BarChart
        {
            get { return GetPropertyValue<OfmBarChart>("BarChart"); }
            set { SetPropertyValue(value, "BarChart"); }
        }

        /// <summary>
        /// Registers BarChart as an analysis property but hides it from both the properties pane
        /// and the ribbon.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder<BarChartAnalysis> typeBuilder)
        {
            typeBuilder.AddProperty(p => p.BarChart, "BarChart").
                SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        protected override void Initialize(IStatus status)
        {
            _viewModel = new BarChartContainerViewModel(this);
            // Requires _view to have been created by CreateView already; if it were still null
            // this assignment would throw.
            _view.DataContext = _viewModel;

            // Each subscription covers created, updated, deleted and complete actions on one
            // workspace path. The ones above the Unit path only refresh the view model. The Unit,
            // Variable, Multiplier, Color and GlobalSettings ones rebuild variable data first.
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Category", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\CategoryValue", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
                
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Completion", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
                
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Wellbore", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
                
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\PatternSet", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Pattern", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
                
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\FilterArchive", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
                
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Forecast", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\ForecastCase", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\ForecastPhase", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
                
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\PatternSet", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Pattern", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
                

            SubscribeToNotifications(x => GlobalVariableChangeUpdate(), @"\Unit", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
            
            SubscribeToNotifications(x => GlobalVariableChangeUpdate(), @"\Variable", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
            SubscribeToNotifications(x => GlobalVariableChangeUpdate(), @"\Multiplier", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
            SubscribeToNotifications(x => GlobalVariableChangeUpdate(), @"\Color", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
            SubscribeToNotifications(x => GlobalVariableChangeUpdate(), @"\GlobalSettings", ChangeAction.Created | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Complete);
            
        }


        /// <summary>
        /// True when there is no view model yet, or when it is locked or disposed; every refresh
        /// path checks this first, so notifications that arrive before Initialize do nothing.
        /// </summary>
        private bool IsNoActionRequiredOnViewModel
        {
            get { return (_viewModel == null || _viewModel.IsLocked || _viewModel.IsDisposed); }
        }

        /// <summary>
        /// Unlike the global refresh, an entity change only calls Update(true) and does not refresh
        /// the selector pane.
        /// </summary>
        protected override void HandleCurrentEntityChanged(IStatus status)
        {
            if (IsNoActionRequiredOnViewModel)
            {
                return;
            }

            _viewModel.Update(true);
        }


        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            GlobalChangeUpdateInternal();
        }


        /// <summary>
        /// The variable dictionary is rebuilt only when the workspace facade is the concrete
        /// WorkspaceService; otherwise only the cache clear and the refresh run. The cache is
        /// cleared before GlobalChangeUpdate, so the refresh does not read entity properties cached
        /// before the change.
        /// </summary>
        private void GlobalVariableChangeUpdate()
        {
            if ((OfmServices.WorkspaceFacade != null) && (OfmServices.WorkspaceFacade as WorkspaceService != null))
            {
                ((WorkspaceService)OfmServices.WorkspaceFacade).BuildVariableDictionary();
            }
            Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders.EntityExtensions.ClearEntityPropertiesCache();
            GlobalChangeUpdate();
        }


        private void GlobalChangeUpdate()
        {
            GlobalChangeUpdateInternal();
        }


        /// <summary>
        /// Refreshes the selector pane first and then applies the global change; the guard skips
        /// both when the view model is missing, locked or disposed.
        /// </summary>
        private void GlobalChangeUpdateInternal()
        {
            if (IsNoActionRequiredOnViewModel)
            {
                return;
            }

            _viewModel.UpdateSelectorPane();
            _viewModel.UpdateForGlobalChange();
        }

        /// <summary>
        /// Left empty: a current-category change causes no refresh, while workspace edits to
        /// categories still arrive through the \Category subscriptions set up in Initialize.
        /// </summary>
        protected override void HandleCurrentCategoryChanged(IStatus status) { }

        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            _view = new BarChartContainerView();
            return viewHandleBuilder.SetUIElementHandle(_view);
        }

        /// <summary>
        /// Builds the variable dictionary up front when the workspace facade is a WorkspaceService,
        /// then gives each new analysis its own empty OfmBarChart model.
        /// </summary>
        public BarChartAnalysis()
        {
            if ((OfmServices.WorkspaceFacade != null) && (OfmServices.WorkspaceFacade as WorkspaceService != null))
            {
                ((WorkspaceService)OfmServices.WorkspaceFacade).BuildVariableDictionary();
            }

            BarChart = new OfmBarChart();
        }

        protected override void HandleViewSave()
        {
            if (_viewModel != null)
            {
                _viewModel.IsClosing = true;
            }
        }

        /// <summary>
        /// Disposes the view model, if there is one, and drops the view reference. The _viewModel
        /// field is not cleared, so later refreshes rely on the guard's IsLocked and IsDisposed
        /// checks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _viewModel?.Dispose();
            _view = null;
        }


        /// <summary>
        /// Builds inspector items in a fixed order: chart area, legend, X axis, the Y axes, then
        /// one entry per curve series. With no view model the list is empty.
        /// </summary>
        public override IList<InspectorItem> AnalysisToItemList()
        {
            var resultsList = new List<InspectorItem>();

            if (_viewModel == null)
            {
                return resultsList;
            }
            // The key is the type name "BarChartViewModel", the same key that CurvesToItemList
            // uses, so every item exposes the bar chart view model under one name.
            var contextData = new Dictionary<string, object>
            {
                {typeof (BarChartViewModel).Name, _viewModel.BarChartViewModel}
            };

            var pickInfo = GetPickInfoFromSeriesViewModel(_viewModel.BarChartViewModel, _viewModel.AssociatedAnalysis, "Chart Area", contextData);
            resultsList.Add(new InspectorItem("Chart Area", pickInfo));

            pickInfo = GetPickInfoFromSeriesViewModel(_viewModel.BarChartViewModel.LegendViewModel, _viewModel.AssociatedAnalysis, "Legend", contextData);
            resultsList.Add(new InspectorItem("Legend", pickInfo));

            pickInfo = GetPickInfoFromSeriesViewModel(_viewModel.BarChartViewModel.XAxisViewModel, _viewModel.AssociatedAnalysis, "X Axis", contextData);
            resultsList.Add(new InspectorItem("X Axis", pickInfo));

            // Only Y axes holding at least one curve container are listed, numbered by position
            // among those. For axes with 2, 0 and 1 containers, the items are "Y Axis 1" and "Y
            // Axis 2".
            var yAxisList = _viewModel.BarChartViewModel.YAxes.Where(x => ((YAxisViewModel) x).CurveContainers.Count > 0).ToList();
            var count = 1;
            foreach (var yAxis in yAxisList)
            {
                pickInfo = GetPickInfoFromSeriesViewModel(yAxis, _viewModel.AssociatedAnalysis, "Y Axis " + count, contextData);
                resultsList.Add(new InspectorItem("Y Axis " + count, pickInfo));
                count += 1;
            }
            CurvesToItemList(resultsList);

            return resultsList;
        }

         /// <summary>
         /// Adds one item for each chart series whose Tag is a CurveViewModel, named after that
         /// curve. Nothing is added unless the chart's data context is a BarChartViewModel and the
         /// container has a bar chart view model.
         /// </summary>
         private void CurvesToItemList(List<InspectorItem> list)
        {
            var data = _view.View.xmDataChart.Series;
            foreach (var series in data)
            {
                if (series != null && (_view.View.xmDataChart.DataContext is BarChartViewModel && _viewModel.BarChartViewModel != null))
                {
                    var curveViewModel = series.Tag as CurveViewModel;
                    if (curveViewModel == null)
                    {
                        continue;
                    }
                    var extraItems = new Dictionary<string, object>();
                    extraItems.Add("BarChartViewModel", _viewModel.BarChartViewModel);
                    var pickInfo = new PickInfo(curveViewModel)
                    {
                        ChartName = _viewModel.AssociatedAnalysis.Name,
                        ObjectName = curveViewModel.Name,
                        ImageSource = ImageUtility.GetAnalysisImage<BarChartAnalysis>(),
                        ExtraDataItems =
                                {
                                    ["Analysis"] = _viewModel.AssociatedAnalysis
                                }
                    };
                    foreach (var extra in extraItems)
                    {
                        pickInfo.ExtraDataItems[extra.Key] = extra.Value;
                    }
                    list.Add(new InspectorItem(curveViewModel.Name, pickInfo));

                }
            }
        }

        /// <summary>
        /// Get the PickInfo object used by the Edit Ribbon items.
        /// </summary>
        /// <param name="obj">underlying subclass of BaseViewModel for which ribbon commands will be required.</param>
        /// <param name="objectName">name given to the picked object.</param>
        /// <param name="extraItems">Optional additional values to be added to the PickInfoObject</param>
        public static PickInfo GetPickInfoFromSeriesViewModel(object obj, Analysis analysis,
            string objectName = null, Dictionary<string, object> extraItems = null)
        {
            // Returns null instead of a PickInfo when either the object or the analysis is
            // missing.
            if (obj == null || analysis == null)
            {
                return null;
            }

            var pickInfo =  new PickInfo(obj)
                {
                    ChartName = analysis.Name,
                    ObjectName = objectName,
                    ImageSource = ImageUtility.GetAnalysisImage<BarChartAnalysis>(),
                    ExtraDataItems =
                                {
                                    ["Analysis"] = analysis
                                }
                };
            // Extra items are copied after "Analysis" is set, so an extra entry keyed "Analysis"
            // replaces the analysis assigned above.
            if (extraItems != null)
            {
                foreach (var extra in extraItems)
                {
                    pickInfo.ExtraDataItems[extra.Key] = extra.Value;
                }
            }

            return pickInfo;
        }
    }
}
