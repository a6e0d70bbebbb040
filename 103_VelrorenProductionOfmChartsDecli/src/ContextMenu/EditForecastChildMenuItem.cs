/*
 * Menu entry that opens a modal template manager for the forecast template of the
 * DcaCurveContainer passed as the command parameter, and keeps the DCA view in step while the
 * template is edited. Before the dialog opens, the command stores the template, the parent
 * DcaViewModel and the template's current x-axis type in fields. The property-changed handler
 * reads those fields on each change, saves dirty edits and rebuilds the charts. After the dialog
 * closes, the handler is detached, the template is saved once more and everything is rebuilt.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;
using Diag = System.Diagnostics;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Charts.Report;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.TemplateManager.View;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using Velroren.Production.Ofm.Api.Dca;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class EditForecastChildMenuItem : MenuItemViewModel
    {
        /// <summary>
        /// Fixed at construction from menuTitle and exposed through Title.
        /// </summary>
        private string MyTitle { get; }

        public override string Title => this.MyTitle;

        /// <summary>
        /// These fields are set on each command run and read by TemplateViewModelOnPropertyChanged,
        /// which is subscribed only while the dialog is open.
        /// </summary>
        private DcaViewModel dcaViewModel;
        private ForecastTemplateViewModel forecastTemplateViewModel;
        /// <summary>
        /// The x-axis type captured before the dialog opens. It is not updated afterwards, so every
        /// dirty change made while the type differs from this start value takes the axis
        /// relabelling path again.
        /// </summary>
        private ArpsAnalysisType lastXAxisType;
        private TemplateManagerViewModel templateViewModel;

        public EditForecastChildMenuItem(MultiChartViewModel chartViewModel, string menuTitle, DcaCurveContainer dcaContainer) : base(chartViewModel)
        {
            this.Command = new RelayCommand(p =>
            {
                // The container comes from the command parameter, not from the constructor's
                // dcaContainer. A missing container or template ends the command before any field
                // is touched.
                if (!(p is DcaCurveContainer curveContainer) ||
                    curveContainer.Template == null)
                {
                    return;
                }

                forecastTemplateViewModel = curveContainer.Template;

                dcaViewModel = this.ChartViewModel.Parent as DcaViewModel;
                if (dcaViewModel == null)
                {
                    return;
                }

                lastXAxisType = forecastTemplateViewModel.XAxisType;

                templateViewModel = new TemplateManagerViewModel(forecastTemplateViewModel);
                // Subscribing before ShowDialog lets edits in the dialog refresh the charts live.
                // The matching unsubscribe after the dialog stops the template manager from
                // calling back into this item once editing is over.
                templateViewModel.PropertyChanged += TemplateViewModelOnPropertyChanged;

                var tabbedDisplayWindow = new TabbedDisplayWindow
                {
                    ShowInTaskbar = true,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Title = "Template",
                    Width = 1000,
                    Height = 600,
                    WindowStyle = WindowStyle.ToolWindow,
                };

                var templateManager = new TemplateManager.View.TemplateManager(templateViewModel);
                tabbedDisplayWindow.Content = templateManager;
                // ShowDialog blocks until the window closes, so the save and rebuild below run
                // only after editing is finished.
                tabbedDisplayWindow.ShowDialog();

                templateViewModel.PropertyChanged -= TemplateViewModelOnPropertyChanged;

                templateViewModel.SaveEditTemplate();

                dcaViewModel.RebuildEverything();
            });

            this.MyTitle = menuTitle;
            this.Tag = dcaContainer;
        }

        /// <summary>
        /// Runs on every property change of the template manager but acts only when the forecast
        /// template is dirty. It saves the template, clears IsDirty so that further notifications
        /// don't save again, and rebuilds the DCA view.
        /// </summary>
        private void TemplateViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!forecastTemplateViewModel.IsDirty)
            {
                return;
            }
            templateViewModel.SaveEditTemplate();
            forecastTemplateViewModel.IsDirty = false;

            // For a cumulative x-axis, the numeric axis variable is replaced with the workspace
            // variable named by CumVariableName.
            if (forecastTemplateViewModel.XAxisType == ArpsAnalysisType.Cumulative)
            {
                var variable = DeclineCurvesAnalysis.WorkspaceService.GetVariableFromName(forecastTemplateViewModel.CumVariableName);
                dcaViewModel.XAxisNumeric.VariableViewModel = new ContainerVariableViewModel(variable);
            }

            // When the x-axis type differs from the one captured at open, the view is rebuilt, the
            // last chart is marked for both the cumulative and the date axis, and the axis-label
            // extent is refreshed on each DataChartControl under the view.
            if (lastXAxisType != forecastTemplateViewModel.XAxisType)
            {
                dcaViewModel.RebuildEverything();
                var builder = dcaViewModel.MultiChartViewModels.ToBuilder();
                DcaViewModel.MarkLastChart(builder, ChartXAxisType.Cumulative);
                DcaViewModel.MarkLastChart(builder, ChartXAxisType.Date);

                foreach (var dataChartControl in dcaViewModel.View.FindVisualChildren<DataChartControl>())
                {
                    // Each queued delegate captures its own control reference.
                    var localControl = dataChartControl;
                    // The refresh is queued at Input priority, so it runs after pending work of
                    // higher priority, such as rendering and layout, rather than immediately.
                    dcaViewModel?.View?.Dispatcher?.BeginInvoke(new Action(() =>
                        {
                            localControl.XmDataChart.UpdateAxisLabelSettingsExtent();
                        }),
                        DispatcherPriority.Input);
                }
            }
            else
            {
                dcaViewModel.RebuildEverything();
            }
        }
    }
}
