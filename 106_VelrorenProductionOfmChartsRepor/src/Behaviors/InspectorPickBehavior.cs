/*
 * Lets a report's data grid and its dock legend send clicks to the inspector service as picks.
 * Setting IsEnabled to true wires mouse handlers onto the element once. Clicks on column headers,
 * the date column, the grid's background or the legend's scroll area each build a PickInfo through
 * InspectProperty, which hands it to SpectorService and stores it in the shared static
 * lastPickInfo. When the grid's field layout is rebuilt, a delayed call to
 * SetPickInfoAfterReportInitialized looks for the new column whose key matches the remembered pick
 * and either re-picks it or clears the inspector.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Report.ViewModel;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.DockLegend;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DataPresenter = Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Report.Behaviors
{
    public class InspectorPickBehavior : DependencyObject
    {
        #region Private Static Fields

        /// <summary>
        /// One slot shared by every attached grid and legend, holding the most recent pick so it
        /// can be restored after a grid rebuilds its columns; null means there is nothing to
        /// restore.
        /// </summary>
        private static PickInfo lastPickInfo;

        /// <summary>
        /// Backing cache for AnalysisImage, filled on first use.
        /// </summary>
        private static ImageSource _analysisImage;

        /// <summary>
        /// Per-element flag that stops handlers being added twice; it is never set back to false,
        /// so turning IsEnabled off and on again adds nothing, and the handlers check GetIsEnabled
        /// at click time instead.
        /// </summary>
        private static readonly DependencyProperty IsAttachedProperty =
            DependencyProperty.RegisterAttached("IsAttached", typeof(bool), typeof(InspectorPickBehavior), new
                PropertyMetadata(false));

        #endregion Private Static Fields

        #region Public Static Fields

        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(InspectorPickBehavior), new
                PropertyMetadata(false, IsEnabledChangedCallBack));

        #endregion Public Static Fields

        #region Public Static Methods

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Acts only on a change to true for an element that is not yet attached; any other element
        /// type is still flagged but gets no handlers.
        /// </summary>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            if (!(bool)et.NewValue || (bool)d.GetValue(IsAttachedProperty))
            {
                return;
            }

            d.SetValue(IsAttachedProperty, true);

            if (d is DockLegend.DockLegend dockLegend)
            {
                ApplyInspection(dockLegend);
            }

            if (d is XamDataGrid xmDataGrid)
            {
                ApplyInspection(xmDataGrid);
            }
        }

        /// <summary>
        /// Wraps a different object in a new PickInfo that carries the template's object name,
        /// chart name, image and every extra data entry, with same-key entries overwritten.
        /// </summary>
        internal static PickInfo CreatePickInfoWithTemplateProperties(
            object pickedObject, PickInfo templatePickInfo)
        {
            var newPickInfo = new PickInfo(pickedObject)
            {
                ObjectName = templatePickInfo.ObjectName,
                ChartName = templatePickInfo.ChartName,
                ImageSource = templatePickInfo.ImageSource,
            };

            foreach (var extraItem in templatePickInfo.ExtraDataItems)
            {
                newPickInfo.ExtraDataItems[extraItem.Key] = extraItem.Value;
            }

            return newPickInfo;
        }

        /// <summary>
        /// Called after a layout rebuild; a grid without a ReportViewModel drops the memory, while
        /// a pick from a different analysis is left untouched, neither cleared nor re-picked.
        /// </summary>
        internal static void SetPickInfoAfterReportInitialized(XamDataGrid xmDataGrid)
        {
            if (lastPickInfo == null)
            {
                return;
            }

            var dataContext = xmDataGrid.DataContext as ReportViewModel;

            if (dataContext == null)
            {
                lastPickInfo = null;
                return;
            }

            // The key "Analysis" is the same string that InspectProperty writes through
            // nameof(Analysis). If it is absent, analysisKey is null and only a
            // report with a null AssociatedAnalysis would match.
            lastPickInfo.ExtraDataItems.TryGetValue("Analysis", out var analysisKey);
            // Picks that belong to another analysis stop here, so lastPickInfo stays as it was.
            if (analysisKey != dataContext.AssociatedAnalysis)
            {
                return;
            }

            PickInfo newPickInfo = null;

            // An exact type test, so subclasses of ReportEntityViewModel skip this branch. Columns
            // are matched by Key, not by reference, because the rebuilt fields carry their own
            // view model objects.
            if (lastPickInfo.PickedObject.GetType() == typeof(ReportEntityViewModel))
            {
                var viewModel = (ReportEntityViewModel)lastPickInfo.PickedObject;
                Field field = null;

                foreach (Field item in xmDataGrid.DefaultFieldLayout.Fields)
                {
                    if (item.Tag is ReportEntityViewModel lookupViewModel && lookupViewModel.Key == viewModel.Key)
                    {
                        field = item;
                        break;
                    }
                }

                // The restored pick keeps the old chart, image and extras but points at the new
                // column view model and takes its label as the name.
                if (field?.Tag is GridColumnBaseViewModel columnViewModel)
                {
                    newPickInfo = CreatePickInfoWithTemplateProperties(columnViewModel, lastPickInfo);

                    newPickInfo.ObjectName = columnViewModel.LabelText;
                }
            }

            if (lastPickInfo.PickedObject is ReportVariableViewModel variable)
            {
                Field field = null;
                foreach (Field item in xmDataGrid.DefaultFieldLayout.Fields)
                {
                    if (item.Tag is ReportVariableViewModel lookupViewModel
                        && lookupViewModel.Key == variable.Key)
                    {
                        field = item;
                        break;
                    }
                }

                if (field?.Tag is GridColumnBaseViewModel columnViewModel)
                {
                    newPickInfo = CreatePickInfoWithTemplateProperties(columnViewModel, lastPickInfo);

                    newPickInfo.ObjectName = columnViewModel.LabelText;
                }
            }

            // With no matching column the old pick is cleared and the memory becomes null;
            // otherwise the new pick is sent and remembered.
            if (SpectorService != null)
            {
                if (newPickInfo == null)
                {
                    SpectorService.Clear(lastPickInfo);
                }
                else
                {
                    SpectorService.Pick(newPickInfo);
                }
            }

            lastPickInfo = newPickInfo;
        }

        #endregion Public Static Methods

        #region Private Static Methods

        private static void ApplyInspection(XamDataGrid xmDataGrid)
        {
            // Created once per grid, so every layout event for this grid goes through the same
            // invoker.
            var SetPickInfoAfterRefreshInvoker = new DelayedActionInvoker(() =>
            {
                SetPickInfoAfterReportInitialized(xmDataGrid);
            });
            xmDataGrid.FieldLayoutInitialized += (x, y) =>
            {
                // With the inspector inactive the memory is dropped, so a later activation does
                // not bring back an old pick.
                if (!SpectorService.IsActivated)
                {
                    lastPickInfo = null;
                    return;
                }

                // While the left button is held, no restore follows the rebuild, so the pick made
                // by the click stands.
                if (Mouse.LeftButton != MouseButtonState.Pressed)
                {
                    SetPickInfoAfterRefreshInvoker.InvokeDelayed();
                }
            };
            xmDataGrid.PreviewMouseDown += (x, ev) =>
            {
                if (!GetIsEnabled(xmDataGrid) || !SpectorService.IsActivated || InteractionService.IsActivated)
                {
                    return;
                }

                // Headers are gathered again on each click because the visible columns can change
                // between clicks.
                var labels = xmDataGrid.FindVisualChildren<LabelPresenter>().ToList();
                var viewModel = xmDataGrid.DataContext as ReportViewModel;

                if (viewModel == null)
                {
                    return;
                }

                foreach (var label in labels)
                {
                    var point = ev.GetPosition(label);
                    // Hit test with a 5-pixel margin: for a 100 by 20 label, X from -5 up to below
                    // 105 and Y from -5 up to below 25 count as inside.
                    if (point.X + 5 >= 0 && point.X < label.ActualWidth + 5 && point.Y + 5 >= 0 && point.Y < label.ActualHeight + 5)
                    {
                        var field = label.Field;
                        // Extras hold the Field under its own name and the report view model under
                        // "ReportViewModel".
                        var dictionary = new Dictionary<string, object> { { field.Name, field }, { "ReportViewModel", viewModel } };

                        if (field.Tag is GridColumnBaseViewModel fieldViewModel)
                        {
                            lastPickInfo = InspectProperty(fieldViewModel, viewModel.AssociatedAnalysis,
                                fieldViewModel.LabelText, dictionary);
                        }

                        // The date column is identified by its Tag being the ReportViewModel; its
                        // pick also gets a "DateColumn" marker.
                        if (label.Field.Tag is ReportViewModel reportViewModel)
                        {
                            dictionary.Add("DateColumn", "DateColumn");
                            lastPickInfo = InspectProperty(reportViewModel, viewModel.AssociatedAnalysis, "Date", dictionary);
                        }

                        // Marking the event handled stops later handlers from also acting on a
                        // header click while the inspector is active.
                        if (SpectorService != null && SpectorService.IsActivated)
                        {
                            ev.Handled = true;
                        }

                        // The first header hit ends the search, even when its Tag matched neither
                        // type and lastPickInfo kept its previous value.
                        return;
                    }
                }

                // A click outside every header picks the grid's Tag, or the view model if there is
                // none, with no object name.
                lastPickInfo = InspectProperty(
                    xmDataGrid.Tag ?? viewModel,
                    viewModel.AssociatedAnalysis);
            };
        }

        private static void ApplyInspection(DockLegend.DockLegend dockLegend)
        {
            // Attaching a legend clears the shared memory of any earlier pick.
            lastPickInfo = null;
            dockLegend.PreviewMouseDown += (s, e) =>
            {
                if (!GetIsEnabled(dockLegend) || InteractionService.IsActivated)
                {
                    return;
                }

                // Only clicks whose element directly under the mouse is a ScrollViewer count;
                // clicks on anything else in the legend are ignored.
                if (!(Mouse.DirectlyOver is ScrollViewer))
                {
                    return;
                }

                var viewModel = dockLegend.DataContext as ReportViewModel;
                var dataSource = viewModel?.LegendViewModel;
                if (dataSource is null)
                {
                    return;
                }
                lastPickInfo = InspectProperty(
                                   dataSource,
                                   viewModel.AssociatedAnalysis,
                                   "Legend");
            };
        }

        /// <summary>
        /// Returns null without picking when the object or analysis is missing, and callers store
        /// that null as lastPickInfo. The analysis goes in under the key "Analysis" first, so an
        /// extra item with that key would replace it.
        /// </summary>
        private static PickInfo InspectProperty(
          object obj,
          Analysis analysis,
          string objectName = null,
          Dictionary<string, object> extraItems = null)
        {
            if (obj == null || analysis == null)
            {
                return null;
            }

            var pickInfo = new PickInfo(obj)
            {
                ChartName = analysis.Name,
                ObjectName = objectName,
                ImageSource = AnalysisImage,
                ExtraDataItems =
                            {
                                [nameof(Analysis)] = analysis
                            }
            };

            if (extraItems != null)
            {
                foreach (var item in extraItems)
                {
                    pickInfo.ExtraDataItems[item.Key] = item.Value;
                }
            }

            SpectorService.Pick(pickInfo);
            return pickInfo;
        }

        #endregion Private Static Methods

        #region Private Properties

        /// <summary>
        /// Lazy cache; if the utility returns null, it is asked again on the next access.
        /// </summary>
        private static ImageSource AnalysisImage =>
            _analysisImage ?? (_analysisImage = ImageUtility.GetAnalysisImage<ReportAnalysis>());

        /// <summary>
        /// Read from OfmServices on every access rather than kept.
        /// </summary>
        private static ISpectorService SpectorService => OfmServices.SpectorService;

        private static IInteractionService InteractionService => OfmServices.InteractionService;

        #endregion Private Properties
    }
}
