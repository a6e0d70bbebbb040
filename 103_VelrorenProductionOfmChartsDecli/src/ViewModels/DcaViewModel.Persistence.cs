/*
 * Keeps this chart's view model in step with its OfmLineGraph model in both directions for the
 * graph name and the annotation display state. It also tracks the curves whose styling should be
 * stored, and sends a clicked curve to a new report pane. PersistCurve keeps persistanceDictionary
 * and CurvePropertyList in agreement and then rebuilds the chart series. GetPersistedCurveModel
 * reads that same dictionary. The explicit interface members at the end forward to the class's own
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Input;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Results;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
using Velroren.Production.Ofm.Charts.Report;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Charts.Report.ViewModel;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.TemplateManager;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using SeriesType = Velroren.Production.Ofm.Common.Series.OfmSeriesType;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    public partial class DcaViewModel : GraphViewModelBase, ISupportCommanding, IAnnotationServiceReceiver, IServiceReceiver, ITooltip, IInteraction, IXAxis, IYAxes, IDataChartViewModel, IPersistCurve, ILasso, IZoomable
    {
        /// <summary>
        /// Registers, by property name, the actions that copy view-model values into the model.
        /// Nothing is registered unless the model is an OfmLineGraph. Each action compares the
        /// values first, so the model is written only when a value actually differs.
        /// </summary>
        protected override void PopulateVmToModelTranslationDictionary()
        {
            if (_ofmModel is OfmLineGraph graph)
            {
                // The model stores the annotation state as the enum name in text, so the two sides
                // are compared as strings.
                vmToModelTranslationDictionary["IsAnnotationsVisible"] = () =>
                {
                    if (IsAnnotationsVisible.ToString() != graph.Annotations.DisplayState)
                    {
                        graph.Annotations.DisplayState = IsAnnotationsVisible.ToString();
                    }
                };

                // Reads the backing field name rather than the Name property.
                vmToModelTranslationDictionary["Name"] = () =>
                {
                    if (name != graph.Name)
                    {
                        graph.Name = name;
                    }
                };
            }
        }

        /// <summary>
        /// Copies the model's values into the view model, the reverse of the actions registered
        /// above, and again only when an OfmLineGraph model is present.
        /// </summary>
        protected override void PopulateModelToViewModel()
        {
            if (_ofmModel is OfmLineGraph model)
            {
                // Compares against the backing field but assigns through the Name property, so
                // that property's setter runs.
                if (name != model.Name)
                {
                    Name = model.Name;
                }

                if (IsAnnotationsVisible.ToString() != model.Annotations.DisplayState)
                {
                    // The stored text is parsed back into the enum, with ShowRecommended passed as
                    // the default for the parse.
                    IsAnnotationsVisible =
                        model.Annotations.DisplayState.ParseEnum(AnnotationDisplayState.ShowRecommended);
                }
            }
        }

        /// <summary>
        /// There are four cases. A curve that is neither persistable nor stored returns at once,
        /// without a series rebuild. A stored curve that is no longer persistable is removed from
        /// both the dictionary and the model list. A stored curve that is still persistable has its
        /// model replaced. A new persistable curve is added to both. Every case except the first
        /// ends with a series rebuild.
        /// </summary>
        public void PersistCurve(IPersistableCurve curve)
        {
            var persistedModelExists = persistanceDictionary.ContainsKey(curve.Key);

            if (!IsPersistable(curve))
            {
                if (!persistedModelExists) return; // curve does not exist and it is not persistable, do nothing!
                persistanceDictionary.Remove(curve.Key);
                CurvePropertyList.Remove(curve.CurveModel); // Notify Model to remove from its list
            }
            else if (persistedModelExists)
            {
                // The dictionary entry now points at the new curve model, but CurvePropertyList
                // still holds the old instance. The list is therefore rebuilt from the dictionary
                // values and reassigned as a whole.
                persistanceDictionary[curve.Key] = curve.CurveModel;

                var newOfmList = new OfmList<OfmCurveBase>();
                foreach (var curveModel in persistanceDictionary.Values)
                {
                    newOfmList.Add(curveModel);
                }

                CurvePropertyList = newOfmList;
            }
            else
            {
                persistanceDictionary.Add(curve.Key, curve.CurveModel);
                CurvePropertyList.Add(curve.CurveModel); //Notify Model to add to its list
            }

            // Rebuilds the series for all chart view models, so the curve's persisted or default
            // style takes effect.
            RebuildSeriesData(MultiChartViewModels, false, true);
        }

        /// <summary>
        /// Decides whether a curve's style must be stored. Labels that are shown, or labels that
        /// are not spaced, force persistence, and so do step-line and area series. Otherwise the
        /// curve is stored only when its style is not the default. For example, a
        /// ChartCurveViewModel with ShowLabels false, SpaceLabels true and the default style
        /// returns false.
        /// </summary>
        private bool IsPersistable(IPersistableCurve curve)
        {
            if (curve is ChartCurveViewModel trendLineCurveViewModel)
            {
                if (trendLineCurveViewModel.ShowLabels) return true;

                if (!trendLineCurveViewModel.SpaceLabels) return true;
            }

            if (curve is LineCurveViewModel lineCurveViewModel)
            {
                if (lineCurveViewModel.SeriesType == SeriesType.StepLine.ToString()) return true;
                if (lineCurveViewModel.IsAreaChart) return true;
            }

            return !curve.IsDefaultCurveStyle;
        }

        /// <summary>
        /// Returns null when no curve model is stored under the key.
        /// </summary>
        public IPersistableCurveModel GetPersistedCurveModel(string key)
        {
            return persistanceDictionary.TryGetValue(key, out var curveModel) ? curveModel : null;
        }

        /// <summary>
        /// Sends the curve under the mouse to a report. It does nothing unless the sender is a
        /// CurveContainerSeries whose hit series is tagged with an ICurveViewModel.
        /// </summary>
        private void SendCurveToReport(object obj)
        {
            var curveContainer = obj as CurveContainerSeries;
            var series = curveContainer?.GetSeriesUnderMouse(Mouse.GetPosition(curveContainer), false) as CurveSeries;
            if (!(series?.Tag is ICurveViewModel curveViewModel))
            {
                return;
            }
          
            // Checks that YAxes is neither null nor empty before it searches the axes.
            if (YAxes?.Any() ?? false)
            {
                // Takes the first curve container on any Y axis that holds a curve with the same
                // CurveId. Its variable and category settings are copied into the report.
                var container = YAxes.OfType<IYAxisViewModel>().SelectMany(x => x.CurveContainers.OfType<ICurveContainer>()).FirstOrDefault(x => x.GetCurves().Any(xt => xt.CurveId == curveViewModel.CurveId));
                if (container != null)
                {
                    if (View.DockControlManager?.Parent != null)
                    {
                        // Each sibling dock manager is checked. Every one that hosts a report
                        // analysis and can create a dock control gets a new pane.
                        foreach (var dockControlManager in View.DockControlManager.Parent)
                        {
                            if (!(dockControlManager is DockControlManager reportDockManager)) continue;

                            // Skips analysis types with no full name, because the comparison below
                            // calls Equals on that name.
                            if (reportDockManager.AnalysisType.Type.FullName == null) continue;

                            if (!reportDockManager.AnalysisType.Type.FullName.Equals(typeof(ReportAnalysis).FullName) || !reportDockManager.CanCreateDockControl()) continue;

                            if (!(reportDockManager.CreateDockControl() is IDockControl pane && pane.DataContext is ReportViewModel reportViewModel)) continue;

                            // Whatever state the report is in, the last variable group is
                            // selected, so the curve's variable is added there.
                            if (reportViewModel.VariableColumnCollection != null && // for some reason the next line respond with null reference exception if VariableColumnCollection is empty, so I added this verification
                                reportViewModel.VariableColumnCollection.Count > 0) //always ensure new chart is created, no matter whats the report state
                            {
                                reportViewModel.VariableColumnCollection.SelectedVariableColumnViewModel = reportViewModel.VariableColumnCollection.LastOrDefault() as ReportVariableGroupViewModel;
                            }

                            reportViewModel.VariableColumnCollection?.SelectedVariableColumnViewModel?.AddEntityColumnContainer(container.ContainerVariable);

                            var entityColumnContainerViewModel = reportViewModel.VariableColumnCollection?.SelectedVariableColumnViewModel?.SelectedEntityColumnContainer;
                            if (entityColumnContainerViewModel != null)
                            {
                                // A single-entity list is built from the curve's entity. It is
                                // assigned to the view model and, when one exists, to the first
                                // model column container, so both describe the same entity.
                                var entity = curveViewModel.Entity.ToEntityIdentifier();
                                var list = new OfmList<EntityIdentifier> {entity};
                                var orderedByList = new OfmListViewModel(DeclineCurvesAnalysis.ViewModelFactory, list);

                                entityColumnContainerViewModel.EntityIdentifierList = orderedByList;
                                if (reportViewModel.VariableColumnCollection?.SelectedVariableColumnViewModel?.VariableColumn?.EntityColumnContainers?.FirstOrDefault() is OfmEntityColumnContainer columnContainer)
                                    columnContainer.EntityIdentifiers = list;

                                entityColumnContainerViewModel.SplitByCategory = container.SplitByCategory;

                                // The color-by category is copied only when it names a non-blank
                                // category value.
                                if (!string.IsNullOrWhiteSpace(container.DimensionsViewModel.ColorByCategory?.CategoryValueName))
                                {
                                    entityColumnContainerViewModel.DimensionsViewModel.ColorByCategory = container.DimensionsViewModel.ColorByCategory;
                                }
                                // The color-by variable is copied only when it is set and valid.
                                if (container.DimensionsViewModel.ColorByVariable != null && container.DimensionsViewModel.ColorByVariable.IsValid())
                                {
                                    entityColumnContainerViewModel.DimensionsViewModel.ColorByVariable = container.DimensionsViewModel.ColorByVariable;
                                }

                                entityColumnContainerViewModel.SplitByCategory = null; 
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These explicit interface implementations simply forward to the class properties of the
        /// same names, so the interface and the class share one state.
        /// </summary>
        bool ITooltip.IsVisibleToolTip
        {
            get => IsVisibleToolTip;
            set => IsVisibleToolTip = value;
        }

        bool ILasso.CanDrawLasso
        {
            get => CanDrawLasso;
            set => CanDrawLasso = value;
        }

        ICurveContainer ILasso.LassoContainer
        {
            get => LassoContainer;
            set => LassoContainer = value;
        }
    }
}
