/*
 * Builds the context-menu entry that opens forecast templates for editing. The constructor keeps
 * the distinct forecast containers that have a template. With one container it acts directly; with
 * several it becomes a submenu of child items; with none it is hidden. The command opens a modal
 * template window. While that window is open, each IsDirty change pushes the plan to the API,
 * rebuilds the charts and refreshes the axis labels. Closing the window detaches the handler and
 * saves the edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.TemplateManager.View;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class EditForecastMenuItem : MenuItemViewModel
    {
        List<DcaCurveContainer> _containers;
        /// <summary>
        /// Set each time the command runs. The handler reads it, and the handler is attached only
        /// after this field is set.
        /// </summary>
        DcaViewModel _dcaViewModel;

        public EditForecastMenuItem(MultiChartViewModel chartViewModel)
            : base(chartViewModel)
        {
            List<DcaCurveContainer> tmp = DeclineCurveHelper.ToRateContainers(chartViewModel).ToList();
            _containers = new List<DcaCurveContainer>();
            foreach (var con in tmp)
            {
                // Skips containers with no template and those that are not of forecast type.
                // Contains uses the containers' own equality to drop repeats.
                if (con.Template != null)
                    if (con.ContainerType == CurveContainerType.Forecast && !_containers.Contains(con))
                    {
                        // Copies the container's forecast identifier onto its template, so the
                        // template carries it into editing.
                        con.Template.ForecastIdentifier = con.ForecastIdentifier;
                        _containers.Add(con);
                    }
            }

            // The parameter must be a DcaCurveContainer with a template. Anything else makes the
            // command return without action.
            Command = new RelayCommand(p =>
                   {
                       var container = p as DcaCurveContainer;
                       var template = container?.Template;
                       if (template == null)
                           return;

                       _dcaViewModel = ChartViewModel.Parent as DcaViewModel;
                       if (_dcaViewModel == null)
                           return;

                       var templateMgrViewModel = new TemplateManagerViewModel(template);

                       // The handler is attached only for the dialog's lifetime. The finally block
                       // detaches it and saves the edited template even if showing the window
                       // throws.
                       try
                       {
                           template.PropertyChanged += TemplateViewModelOnPropertyChanged;
                           var window = new TabbedDisplayWindow
                                            {
                                                ShowInTaskbar = true,
                                                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                                                Title = "Template",
                                                Width = 1000,
                                                Height = 600,
                                                WindowStyle = System.Windows.WindowStyle.ToolWindow
                                            };

                           var templateMgr = new TemplateManager.View.TemplateManager(templateMgrViewModel);
                           window.Content = templateMgr;
                           window.ShowDialog();
                       }
                       finally
                       {
                           template.PropertyChanged -= TemplateViewModelOnPropertyChanged;
                           templateMgrViewModel.SaveEditTemplate();
                       }
                   });

            // With no containers, MyTitle stays null and Visibility collapses the item.
            if (_containers.Count <= 0)
                return;
            // A single container is kept in Tag. Several containers each get a child item named by
            // TemplateMenuName.
            if (_containers.Count == 1)
            {
                MyTitle = "Edit Template " + TemplateMenuName(_containers[0].Template);
                Tag = _containers[0];
            }
            else
            {
                MyTitle = "Edit Forecast Template";
                
                foreach (var con in _containers)
                    ChildMenuItems.Add(new EditForecastChildMenuItem(chartViewModel, TemplateMenuName(con.Template), con));
            }
        }

        /// <summary>
        /// Acts only when IsDirty turns true on a template that has a selected plan. It clears
        /// IsDirty after pushing the plan, and the change notification from that reset then stops
        /// at the IsDirty check.
        /// </summary>
        void TemplateViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName != "IsDirty")
                return;
            var template = sender as ForecastTemplateViewModel;
            if (template == null)
                return;
            if (!template.IsDirty)
                return;
            var plan = template.SelectedPlan;
            if (plan == null)
                return;

            plan.UpdateApiForecastPlan();
            template.IsDirty = false;
            // For cumulative-by-rate analysis, the numeric x axis switches to the template's
            // cumulative variable, looked up by name.
            if (template.XAxisType == Api.Dca.ArpsAnalysisType.CumByRate)
            {
                var cumVar = DeclineCurvesAnalysis.WorkspaceService.GetVariableFromName(template.CumVariableName);
                _dcaViewModel.XAxisNumeric.VariableViewModel = new Common.ViewModels.ContainerVariableViewModel(cumVar);
            }
            // Copies the DCA type option to the first view-model template with the same name. If
            // no template matches, nothing is copied.
            var tmp = _dcaViewModel.ForecastTemplates.FirstOrDefault(x => x.TemplateName == template.TemplateName);
            if (tmp?.SelectedPlan != null)
                tmp.SelectedPlan.DcaTypeOption = template.SelectedPlan.DcaTypeOption;
            // The last time chart and the last cumulative chart are marked after the rebuild, so
            // the marks apply to the new chart list.
            _dcaViewModel.BuildMultiCharts(true);
            var multiChartViewModels = _dcaViewModel.MultiChartViewModels.ToBuilder();
            DcaViewModel.MarkLastChart(multiChartViewModels, ChartXAxisType.Time);
            DcaViewModel.MarkLastChart(multiChartViewModels, ChartXAxisType.Cumulative);

            // Label extents are refreshed for each chart control in the view, queued on the
            // dispatcher at Input priority.
            foreach (var control in WPFUtility.FindVisualChildren<CustomSeries.LineChartControl.DataChartControl>(_dcaViewModel.View))
            {
                _dcaViewModel?.View?.Dispatcher?.BeginInvoke(new Action(() => { control.XmDataChart.UpdateAxisLabelSettingsExtent(); }), System.Windows.Threading.DispatcherPriority.Input);
            }
        }

        string MyTitle { get; }

        public override string Title => MyTitle;

        public override System.Windows.Visibility Visibility => _containers.Count > 0 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

        /// <summary>
        /// A ratio template gives "DisplayName-PhaseName". Any other template adds its plan's
        /// forecast type, so it needs a SelectedPlan.
        /// </summary>
        string TemplateMenuName(ForecastTemplateViewModel template)
        {
            return !template.IsRatio
                ? String.Concat(template.DisplayName, "-", template.PhaseName, "-", template.SelectedPlan.ForecastTypeOption)
                : template.DisplayName + "-" + template.PhaseName;
        }
    }
}
