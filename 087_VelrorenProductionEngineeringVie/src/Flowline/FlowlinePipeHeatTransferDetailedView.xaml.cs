/*
 * Code-behind for a WPF control that shows flowline pipe heat-transfer details: geothermal survey
 * grids, heat-transfer fields and a coating sketch. It attaches a geothermal survey validation
 * rule to a survey grid's binding group when the grid loads, and again when the data context
 * changes, then commits the group so the rule runs. On load it subscribes to model and view-model
 * change events so that it can refresh fields, recommit the grid matching the flowline type, and
 * redraw the coating sketch. A dispose request from the view model removes the heat-transfer and
 * pipe view-model subscriptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Grid;


namespace Velroren.Production.Engineering.Views.Flowline
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class FlowlinePipeHeatTransferDetailedView : UserControl
    {  
        /// <summary>
        /// Binding group captured from a survey grid that loaded with a FlowlineViewModel context.
        /// It stays null until then, so the data-context and U-value handlers skip revalidation.
        /// </summary>
        private BindingGroup gridBindingGroup;

        public FlowlinePipeHeatTransferDetailedView()
        {
            this.InitializeComponent();
            pipeCoatingDetails.SizeChanged += pipeCoatingDetails_SizeChanged;
            Loaded += FlowlinePipeHeatTransferDetailedView_Loaded;
            // Removing the handler before adding it keeps it registered only once.
            DataContextChanged -= GeoSurveysView_DataContextChanged;
            DataContextChanged += GeoSurveysView_DataContextChanged;
        }

        private void GeoSurveysView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }
            FlowlineViewModel flowlineContext = DataContext as FlowlineViewModel;

            // Moves the dispose subscription from the old view model to the new one, so a later
            // disposal of the old model no longer reaches this view.
            FlowlineViewModel oldFlowlineContext = e.OldValue as FlowlineViewModel;
            if (oldFlowlineContext != null)
            {
                oldFlowlineContext.DisposeNotificationRequest -= ViewModel_DisposeNotificationRequest;
            }
            
            FlowlineViewModel newDataContext = e.NewValue as FlowlineViewModel;
            if (newDataContext != null)
            {
                newDataContext.DisposeNotificationRequest += ViewModel_DisposeNotificationRequest;
            }
            
            if (flowlineContext != null && gridBindingGroup != null)
            {
                // BeginEdit and CommitEdit bracket the rule swap, and committing runs the new rule
                // against the current rows. Clearing first leaves exactly one rule, built on the
                // current view model.
                this.gridBindingGroup.BeginEdit();
                FlowlineRiserGeothermalSurveyValidation geoTemperatureValidation = new FlowlineRiserGeothermalSurveyValidation(flowlineContext);
                this.gridBindingGroup.ValidationRules.Clear();
                this.gridBindingGroup.ValidationRules.Add(geoTemperatureValidation);
                this.gridBindingGroup.CommitEdit();
            }
        }

        /// <summary>
        /// Unhooks this view from a view model being disposed, so its events stop calling into this
        /// control.
        /// </summary>
        private void ViewModel_DisposeNotificationRequest(object sender, EventArgs e)
        {
            FlowlineViewModel flowline = sender as FlowlineViewModel;

            if (flowline != null)
            {
                flowline.DisposeNotificationRequest -= ViewModel_DisposeNotificationRequest;
                flowline.DataSource.Section.HeatTransfer.Changed -= SectionHeatTransfer_Changed;
                flowline.PipeHeatTransferViewModel.PropertyChanged -= PipeHeatTransferViewModel_PropertyChanged;
                
            }
        }

        private void surveyGrid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CustomDataGrid grid = sender as CustomDataGrid;
            if (grid != null)
            {
                // Creates a binding group when none is set, with NotifyOnValidationError on so
                // that failed rules raise validation error events.
                if (grid.BindingGroup == null)
                {
                    grid.BindingGroup = new BindingGroup { NotifyOnValidationError = true };
                }

                // Without a context the grid keeps an empty binding group and gridBindingGroup is
                // not set here.
                if (DataContext == null)
                {
                    return;
                }
                FlowlineViewModel flowlineContext = DataContext as FlowlineViewModel;
                if (flowlineContext != null)
                {
                    grid.BindingGroup.BeginEdit();
                    FlowlineRiserGeothermalSurveyValidation geoTemperatureValidation = new FlowlineRiserGeothermalSurveyValidation(flowlineContext);
                    grid.BindingGroup.ValidationRules.Clear();
                    grid.BindingGroup.ValidationRules.Add(geoTemperatureValidation);
                    grid.BindingGroup.CommitEdit();
                    // Keeps this group so that later data-context and U-value changes can
                    // revalidate the same grid.
                    gridBindingGroup = grid.BindingGroup;
                }
            }
        }

        private void FlowlinePipeHeatTransferDetailedView_Loaded(object sender, RoutedEventArgs e)
        {
            FlowlineViewModel viewContext = DataContext as FlowlineViewModel;

            if (viewContext != null)
            {
                // These subscriptions are made on Loaded, when the DataContext is expected to be
                // present.
                viewContext.DataSource.Section.HeatTransfer.Changed += SectionHeatTransfer_Changed;
                viewContext.PipeHeatTransferViewModel.PropertyChanged += PipeHeatTransferViewModel_PropertyChanged;
                viewContext.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            FlowlineViewModel flowlineContext = sender as FlowlineViewModel;
            // Only survey field changes trigger revalidation. The commit is queued through the
            // dispatcher rather than run inside the notification, and the flowline type picks the
            // Land or Subsea grid; other types do nothing.
            if (e.PropertyName == "Temperature" || e.PropertyName == "HorizontalDistance" || e.PropertyName == "MeasuredDistance")
            {
                if (flowlineContext != null)
                {
                    switch (flowlineContext.FlowlineType)
                    {
                        case FlowlineType.Land:
                            Dispatcher.SafeBeginInvoke(new Action(() =>
                            {
                                LandGeothermalGrid.BindingGroup.CommitEdit();
                            }));
                            break;
                        case FlowlineType.Subsea:
                            Dispatcher.SafeBeginInvoke(new Action(() =>
                            {
                                SubseaGeothermalGrid.BindingGroup.CommitEdit();
                            }));
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void SectionHeatTransfer_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // One change event can list several properties, so each matching name queues its own
            // refresh. For example, an event naming both SurroundingFluidVelocity and
            // GroundConductivity queues two refreshes.
            foreach (string propertyName in e.PropertyNames)
            {
                switch (propertyName)
                {
                    case "SurroundingFluidVelocity":
                        Dispatcher.SafeBeginInvoke(new Action(() =>
                        {
                            windSpeed.Refresh();
                        }));
                        break;
                    case "GroundConductivity":
                        Dispatcher.SafeBeginInvoke(new Action(() =>
                        {
                            groundConductivity.Refresh();
                        }));
                        break;
                    default:
                        break;
                }
            }
        }

        private void PipeHeatTransferViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the HasChanged notification redraws the sketch; other pipe property changes are
            // ignored.
            if (e.PropertyName == "HasChanged")
            {
                coatingSketch.PlotLayers();
            }
        }

        private void pipeCoatingDetails_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Redraws the layers whenever the container is resized, so the sketch follows the new
            // size.
            coatingSketch.PlotLayers();
        }

        private void comboUValueOptions_SelectedValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Recommits so the survey rule runs again after the U-value option changes. This is
            // skipped until a grid has supplied its binding group.
            if (gridBindingGroup != null && DataContext != null)
            {
                gridBindingGroup.CommitEdit();
            }
        }
    }
}
