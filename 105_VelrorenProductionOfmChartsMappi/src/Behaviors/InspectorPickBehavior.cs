/*
 * Turns mouse clicks on a geographic map, its positioned text items, its docked legend and a
 * dimension grid into pick messages for the inspector service, switched on by the IsEnabled
 * attached property. Setting IsEnabled to true on one of these elements adds type-specific
 * handlers once. Each handler builds a PickInfo through InspectProperty, which sends it to the
 * spector service and returns it to be stored in the static lastPickInfo. That single field is
 * shared by every element wired here, so the latest pick from any of them replaces the rest. After
 * a map refresh rebuilds its series, SetPickInfoAfterChartRefresh, queued through
 * DelayedActionInvoker, finds the matching new series view model and re-sends the pick, or clears
 * it when none matches.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Behaviors
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interactivity;
    using System.Windows.Media;

    using Api.PlugIn;

    using Infragistics.Controls.Charts;
    using Infragistics.Controls.Maps;

    using Velroren.Production.Ofm.Charts.Mapping.Drawing;
    using Velroren.Production.Ofm.Charts.Mapping.Interface;
    using Velroren.Production.Ofm.Charts.Mapping.Model;
    using Velroren.Production.Ofm.Charts.Mapping.Utility;
    using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common.Interfaces;
    using Velroren.Production.Ofm.Common.Utilities;
    using Velroren.Production.Ofm.DockLegend;

    using Common.Controls;
    using Common.Interfaces;
    using Common.ViewModels;

    #endregion

    /// <summary>
    /// Mapping chart inspector pick behavior.
    /// </summary>
    public class InspectorPickBehavior : DependencyObject
    {
        #region Public Methods

        /// <summary>
        /// Builds a pick for a new object that copies the template's object name, chart name, image
        /// and extra data, so callers can then overwrite single values, as
        /// SetPickInfoAfterChartRefresh does with ObjectName.
        /// </summary>
        internal static PickInfo CreatePickInfoWithTemplateProperties(object pickedObject, PickInfo templatePickInfo)
        {
            //Fill the target pick info with the blank pick info values(Object name and Image source) so that when its return back to context manager, instead of rendering a new TreeNode, it finds the existing TreeNode and update its content
            var pickInfo = new PickInfo(pickedObject)
                               {
                                   ObjectName = templatePickInfo.ObjectName, ChartName = templatePickInfo.ChartName, ImageSource = templatePickInfo.ImageSource
                               };

            // Copying carries the template's "Analysis" entry forward, which the next
            // SetPickInfoAfterChartRefresh call compares against the map's current analysis;
            // values are assigned through the indexer, so a key already on the new pick takes the
            // template's value.
            foreach (var item in templatePickInfo.ExtraDataItems)
            {
                pickInfo.ExtraDataItems[item.Key] = item.Value;    
            }

            return pickInfo;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Sets the pick info after the chart refresh.
        /// </summary>
        /// <param name="xmGeoMap">The  xam geo map.</param>
        internal static void SetPickInfoAfterChartRefresh(XamGeographicMap xmGeoMap)
        {
            // Nothing picked, or the last pick already cleared, leaves nothing to restore.
            if (lastPickInfo == null)
            {
                return;
            }

            // Clear all the data before exit
            void ResetData()
            {
                // Only the stored pick is dropped here; the inspector is not told and keeps
                // whatever it last showed.
                lastPickInfo = null;
            }

            var viewModel = xmGeoMap.DataContext as MappingViewModel;
            // Without a MappingViewModel the pick cannot be checked against an analysis, so it is
            // forgotten.
            if (viewModel == null)
            {
                ResetData();
                return;
            }

            // The GeoAnalysis has changed events raised, ignore the clear.
            lastPickInfo.ExtraDataItems.TryGetValue("Analysis", out var analysisAssociated);
            // The pick must hold the very same analysis instance the view model holds now;
            // otherwise the method returns with lastPickInfo and the inspector untouched.
            // TryGetValue leaves analysisAssociated null when the key is missing, so that case
            // also returns unless AssociatedAnalysis is null too.
            if (!ReferenceEquals(analysisAssociated, viewModel.AssociatedAnalysis))
            {
                return;
            }

            PickInfo msg = null;
            // Only series picks are restored; a pick of the map, legend, text collection or
            // dimension takes the else branch and stays as it is.
            if (lastPickInfo.PickedObject is IGeoSeriesViewModel)
            {
                var curViewModel = (IGeoSeriesViewModel)lastPickInfo.PickedObject;

                var allSeies = new List<Series>();
                foreach (var item in xmGeoMap.Series)
                    allSeies.Add(item);

                if(allSeies.Count == 0)
                    allSeies = xmGeoMap.Series.ToList();

                // Find a new view model same with the viewModel before recreated.
                var newSeries = allSeies.FirstOrDefault(xt => xt.Tag as IGeoSeriesViewModel == curViewModel) ??
                                allSeies.FirstOrDefault(xt =>
                                    {
                                // Second pass, reached only when no series still carries the same
                                // view model instance: the first series whose view model has equal
                                // Variables is taken. Tags that are not IGeoSeriesViewModel are
                                // skipped by the null check.
                                var item = xt.Tag as IGeoSeriesViewModel;
                                return item != null && Equals(item.Variables, curViewModel.Variables);
                            });
                // newSeries is null when neither pass matched, which leaves msg null and clears
                // the pick below.
                var newViewModel = newSeries?.Tag as IGeoSeriesViewModel;
                if (newViewModel != null)
                {
                    msg = CreatePickInfoWithTemplateProperties(newViewModel, lastPickInfo);
                    // The new pick keeps the old pick's chart name, image and extras but shows the
                    // refreshed view model's current Name.
                    msg.ObjectName = newViewModel.Name;
                }
            }
            else
            {
                return;
            }

            // With no service nothing is sent, yet lastPickInfo is still updated below.
            if (SpectorService != null)
            {
                if (msg == null)
                {
                    // No matching series survived the refresh, so the old pick is removed from the
                    // inspector.
                    SpectorService.Clear(lastPickInfo);
                }
                else 
                {                   
                    SpectorService.Pick(msg);
                }
            }
            // Null here when the series vanished, so the next refresh returns at the first check.
            lastPickInfo = msg;
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Identifies the IsEnabled Attached Property
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached(
            "IsEnabled", typeof(bool), typeof(InspectorPickBehavior), new PropertyMetadata(false, IsEnabledChangedCallBack));

        /// <summary>
        /// Per-element flag recording that handlers were already added, so switching IsEnabled to
        /// false and back to true adds no second set. The mouse handlers read GetIsEnabled
        /// themselves, which is how false silences them.
        /// </summary>
        private static readonly DependencyProperty IsAttachedProperty = DependencyProperty.RegisterAttached(
            "IsAttached", typeof(bool), typeof(InspectorPickBehavior), new PropertyMetadata(false));

        /// <summary>
        /// Gets the IsEnabled Attached Property from the specified object.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The IsEnabled Attached Property
        /// </returns>
        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        /// <summary>
        /// Sets the IsEnabled Attached Property to the specified object.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <param name="value">
        /// value to be associated with property
        /// </param>
        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            // Setting true the first time on an element runs IsEnabledChangedCallBack, which wires
            // that element's handlers.
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Hooks up inspection by the runtime type of the element the property is set on. Elements
        /// of other types are ignored. The handlers are added once, the first time the value becomes
        /// true, and do nothing while it is false.
        /// </summary>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            if (!(bool)et.NewValue || (bool)d.GetValue(IsAttachedProperty))
            {
                return;
            }

            d.SetValue(IsAttachedProperty, true);

            // Each supported type has its own ApplyInspection overload. An element matching none
            // of the casts is still marked attached and is not examined again.
            var map = d as XamGeographicMap;
            if (map != null)
            {
                ApplyInspection(map);
            }

            var items = d as PositionableItemsControl;
            if (items != null)
            {
                ApplyInspection(items);
            }

            var legend = d as DockLegend;
            if (legend != null)
            {
                ApplyInspection(legend);
            }

            var grid = d as Grid;
            if (grid != null)
            {
                ApplyInspection(grid);
            }
        }

        #endregion

        #region // Inspectors

        /// <summary>
        /// Adds two handlers to the map, both capturing xmMap and sharing lastPickInfo: one
        /// restores the series pick after each refresh, the other hit-tests figures and series on a
        /// left click to pick what was hit.
        /// </summary>
        private static void ApplyInspection(XamGeographicMap xmMap)
        {
            // One invoker per map, built here and reused by every refresh to queue
            // SetPickInfoAfterChartRefresh.
            var setPickInfoAfterRefreshInvoker = new DelayedActionInvoker(() =>
                {
                    SetPickInfoAfterChartRefresh(xmMap);
                });

            void RefreshCompleted(object x, EventArgs y)
            {
                // While the inspector is inactive the stored pick is discarded, so a later
                // activation starts empty instead of restoring an old series.
                if (SpectorService.IsActivated == false)
                {
                    lastPickInfo = null;
                    return;
                }

                // Chart is refreshed while dragging, no need to set pick info
                if (Mouse.LeftButton != MouseButtonState.Pressed)
                {
                    // A refresh during a left-button drag queues nothing, so the pick is restored
                    // only on the first refresh after the button is released.
                    setPickInfoAfterRefreshInvoker.InvokeDelayed();
                }
            }

            // Listen X Map events 
            xmMap.RefreshCompleted += RefreshCompleted;

            // event handler of xmMap object
            void Inspections(object s, MouseButtonEventArgs e)
            {
                // Returning here leaves e.Handled false, so the click keeps routing to other
                // handlers.
                if (!GetIsEnabled(xmMap) || !SpectorService.IsActivated || InteractionService.IsActivated)
                {
                    return;
                }

                // Get view-model associated with map element
                var viewModel = xmMap.DataContext as MappingViewModel;
                // A map without a MappingViewModel gets no pick at all, not even the default "Map"
                // pick.
                if (viewModel == null)
                    return;

                // A click on a drawn figure wins over the series hit tests. The Tag of the source
                // element supplies the annotation view model; when it holds none, a new
                // GeoAnnotationSeriesViewModel over an empty model is picked instead.
                var figure = e.OriginalSource.GetFigure();
                var element = e.Source as FrameworkElement;
                if (figure != null && element != null)
                {
                    var seriesViewModel = element.Tag as GeoAnnotationSeriesViewModel ?? new GeoAnnotationSeriesViewModel(new Model.GeoAnnotationSeriesModel());

                    var extraData = new Dictionary<string, object>
                                        {
                                            { "MappingViewModel", viewModel },
                                            { "SeriesViewModel", seriesViewModel },
                                            { "Source", e.OriginalSource }
                                        };

                    lastPickInfo = InspectProperty(seriesViewModel, viewModel.AssociatedAnalysis, seriesViewModel.Name, extraData);

                    // Marking the event handled stops it from routing further once a pick is made.
                    e.Handled = true;
                    return;
                }
                else
                {
                    // Series are tested from last to first in the collection and the first hit
                    // wins. When nothing is hit, or a hit series matches none of the types below,
                    // the loop moves on and the map itself is picked as "Map" afterward, with the
                    // event left unhandled.
                    foreach (Series series in xmMap.Series.Reverse())
                    {
                        var seriesViewModel = series.Tag as IGeoSeriesViewModel;

                        // Series whose Tag is not a series view model are still hit-tested but
                        // match no type below; hidden series are skipped.
                        if (seriesViewModel == null || seriesViewModel.IsVisible)
                        {
                            // The click is converted from the series' own coordinates to world
                            // coordinates, which GetItem uses to find the item there; a null item
                            // means the series has no value at that point.
                            var p = series.ToWorldPosition(e.GetPosition(series));

                            // Exclude the series without valid values at the position
                            var item = series.GetItem(p);

                            if (item != null)
                            {
                                // Grid picks also carry the Series itself, while contour, heat,
                                // bubble, well symbol, scale and deviation picks carry only the
                                // map view model.
                                var geoGridSeriesViewModel = seriesViewModel as GeoGridSeriesViewModel;
                                if (geoGridSeriesViewModel != null)
                                {
                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel }, 
                                                            { "Series", series } 
                                                        };

                                    lastPickInfo = InspectProperty(geoGridSeriesViewModel, viewModel.AssociatedAnalysis, geoGridSeriesViewModel.Name, extraData);

                                    e.Handled = true;
                                    return;                            
                                }                        

                                var geoContourSeriesViewModel = seriesViewModel as GeoContourSeriesViewModel;
                                if (geoContourSeriesViewModel != null)
                                {
                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel }                                               
                                                        };

                                    lastPickInfo = InspectProperty(geoContourSeriesViewModel, viewModel.AssociatedAnalysis, geoContourSeriesViewModel.Name, extraData);

                                    e.Handled = true;
                                    return;
                                }

                                var geoHeatSeriesViewModel = seriesViewModel as GeoHeatSeriesViewModel;
                                if (geoHeatSeriesViewModel != null)
                                {
                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel }
                                                        };

                                    lastPickInfo = InspectProperty(geoHeatSeriesViewModel, viewModel.AssociatedAnalysis, geoHeatSeriesViewModel.Name, extraData);

                                    e.Handled = true;
                                    return;
                                }

                                var geoBubbleSeriesViewModel = seriesViewModel as GeoBubbleSeriesViewModel;
                                if (geoBubbleSeriesViewModel != null)
                                {
                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel }
                                                        };

                                    lastPickInfo = InspectProperty(geoBubbleSeriesViewModel, viewModel.AssociatedAnalysis, geoBubbleSeriesViewModel.Name, extraData);

                                    e.Handled = true;
                                    return;
                                }

                                var geoWellSymbolSeriesViewModel = seriesViewModel as GeoWellSymbolSeriesViewModel;
                                if (geoWellSymbolSeriesViewModel != null)
                                {
                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel }
                                                        };

                                    lastPickInfo = InspectProperty(geoWellSymbolSeriesViewModel, viewModel.AssociatedAnalysis, geoWellSymbolSeriesViewModel.Name, extraData);

                                    e.Handled = true;
                                    return;
                                }

                                // Label, shape and annotation picks add their own view model under
                                // "SeriesViewModel", and the annotation pick also adds the clicked
                                // element under "Source".
                                var geoLabelSeriesViewModel = seriesViewModel as GeoLabelSeriesViewModel;
                                if (geoLabelSeriesViewModel != null)
                                {
                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel },
                                                            { "SeriesViewModel", geoLabelSeriesViewModel }
                                                        };

                                    lastPickInfo = InspectProperty(geoLabelSeriesViewModel, viewModel.AssociatedAnalysis, geoLabelSeriesViewModel.Name, extraData);


                                    e.Handled = true;
                                    return;
                                }

                                var geoShapeFileSeriesViewModel = seriesViewModel as GeoShapeSeriesViewModel;
                                if (geoShapeFileSeriesViewModel != null)
                                {
                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel },
                                                            { "SeriesViewModel", geoShapeFileSeriesViewModel }
                                                        };

                                    lastPickInfo = InspectProperty(geoShapeFileSeriesViewModel, viewModel.AssociatedAnalysis, geoShapeFileSeriesViewModel.Name, extraData);              

                                    e.Handled = true;
                                    return;
                                }

                                var geoAnnotationSeriesViewModel = seriesViewModel as GeoAnnotationSeriesViewModel;
                                if (geoAnnotationSeriesViewModel != null)
                                {                            
                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel },
                                                            { "SeriesViewModel", geoAnnotationSeriesViewModel },
                                                            { "Source", e.OriginalSource }
                                                        };

                                    lastPickInfo = InspectProperty(geoAnnotationSeriesViewModel, viewModel.AssociatedAnalysis, geoAnnotationSeriesViewModel.Name, extraData);

                                    e.Handled = true;
                                    return;
                                }

                                var geoScaleFookSeriesViewModel = seriesViewModel as GeoScaleSeriesViewModel;
                                if (geoScaleFookSeriesViewModel != null)
                                {
                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel }
                                                        };

                                    lastPickInfo = InspectProperty(geoScaleFookSeriesViewModel, viewModel.AssociatedAnalysis, geoScaleFookSeriesViewModel.Name, extraData);

                                    e.Handled = true;
                                    return;
                                }

                                var geoDeviationSeriesViewModel = seriesViewModel as GeoDeviationSeriesViewModel;
                                if (geoDeviationSeriesViewModel != null)
                                {                            
                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel }
                                                        };

                                    lastPickInfo = InspectProperty(geoDeviationSeriesViewModel, viewModel.AssociatedAnalysis, geoDeviationSeriesViewModel.Name, extraData);

                                    e.Handled = true;
                                    return;
                                }

                                var geoWellSpacingViewModel = seriesViewModel as GeoWellSpacingSeriesViewModel;
                                if (geoWellSpacingViewModel != null)
                                {
                                    // The hit item is resolved to its polyline: a TextBlock holds
                                    // it in Tag, any other element through a DataContext whose
                                    // Item is a GeoPolyLine. polyLine stays null when neither
                                    // applies, and the pick is still made.
                                    var element2 = item as FrameworkElement;
                                    GeoPolyLine polyLine;
                                    if (element2 is TextBlock)
                                    {
                                        // TextBlock is not DataContext2 
                                        polyLine = (item as TextBlock)?.Tag as GeoPolyLine;
                                    }
                                    else
                                    {
                                        polyLine = (element2?.DataContext as DataContext)?.Item as GeoPolyLine;
                                    }

                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel },
                                                            { "GeoPolyLine", polyLine }                                
                                                        };
                                    lastPickInfo = InspectProperty(geoWellSpacingViewModel, viewModel.AssociatedAnalysis, geoWellSpacingViewModel.Name, extraData);

                                    e.Handled = true;
                                    return;
                                }
               
                                var geoBoundedSeriesViewModel = seriesViewModel as GeoBoundedSeriesViewModel;
                                if (geoBoundedSeriesViewModel != null)
                                {
                                    // Same polyline lookup as for the well spacing layer.
                                    var element2 = item as FrameworkElement;
                                    GeoPolyLine polyLine;
                                    if (element2 is TextBlock)
                                    {
                                        // TextBlock is not DataContext2 
                                        polyLine = (item as TextBlock)?.Tag as GeoPolyLine;
                                    }
                                    else
                                    {
                                        polyLine = (element2?.DataContext as DataContext)?.Item as GeoPolyLine;
                                    }

                                    var extraData = new Dictionary<string, object>
                                                        {
                                                            { "MappingViewModel", viewModel },
                                                            { "GeoPolyLine", polyLine }                                                    
                                                        };

                                    // With a polyline the object name joins the series name and
                                    // the shape title, for example "Boundaries" and "Lease A" give
                                    // "Boundaries - Lease A"; without one it is only the series
                                    // name.
                                    var name = polyLine == null ? geoBoundedSeriesViewModel.Name : $"{geoBoundedSeriesViewModel.Name} - {polyLine.ShapeViewModel.Title}";
                                    lastPickInfo = InspectProperty(geoBoundedSeriesViewModel, viewModel.AssociatedAnalysis, name, extraData);

                                    e.Handled = true;
                                    return;
                                }
                            }
                        }
                    }
                }

                // default
                lastPickInfo = InspectProperty(viewModel, viewModel.AssociatedAnalysis, "Map");
            }

            // Listen xmMap MouseDown
            xmMap.MouseLeftButtonDown += Inspections;
        }

        /// <summary>
        /// Wires text-item picking and tracking of removals for the positioned text overlay. Wiring
        /// resets lastPickInfo, which also drops a pick made through any other element.
        /// </summary>
        private static void ApplyInspection(PositionableItemsControl positionalItemsControl)
        {
            // Reset data
            lastPickInfo = null;

            // Listen positionalItemsControl MouseDown
            positionalItemsControl.PreviewMouseDown += (s, e) =>
                {
                    // Reacts only while IsEnabled is true, the inspector is active and no
                    // interaction mode is on.
                    if (!GetIsEnabled(positionalItemsControl) || !SpectorService.IsActivated || InteractionService.IsActivated)
                    {
                        return;
                    }

                    // update associated datacontext pick info
                    var viewModel = positionalItemsControl.DataContext as MappingViewModel;
                    if (viewModel == null)
                        return;

                    // Only clicks whose direct target is a ScrollViewer pick a collection. A
                    // selected chart text takes precedence over a selected calculated-variable
                    // text, and with neither selected nothing is picked.
                    if (Mouse.DirectlyOver is ScrollViewer)
                    {
                        if (viewModel.ChartTextCollectionViewModel.Any(i => i.IsSelected))
                        {
                            lastPickInfo = InspectProperty(viewModel.ChartTextCollectionViewModel, viewModel.AssociatedAnalysis, InspectConstants.ChartTextObjects);
                        }
                        else if (viewModel.CalculatedVariableTextCollectionViewModel.Any(i => i.IsSelected))
                        {
                            lastPickInfo = InspectProperty(viewModel.CalculatedVariableTextCollectionViewModel, viewModel.AssociatedAnalysis, InspectConstants.CalculatedVariableObjects);
                        }

                        return;
                    }
                };

            // Listen positionalItemsControl ItemsChanged
            positionalItemsControl.ItemContainerGenerator.ItemsChanged += (s, e) =>
                {
                    // Get view-model associated with map element
                    var viewModel = positionalItemsControl.DataContext as MappingViewModel;
                    if (viewModel == null)
                        return;

                    // Only removals matter: when the picked text view model is no longer in its
                    // collection, the inspector is cleared so it does not show a deleted item. An
                    // emptied collection makes All return true, so the pick is cleared then as
                    // well; other kinds of picks are left alone.
                    if (lastPickInfo != null && e.Action == NotifyCollectionChangedAction.Remove)
                    {
                        if (lastPickInfo.PickedObject is ChartTextViewModel)
                        {                           
                            if (viewModel.ChartTextCollectionViewModel.All(i => i != lastPickInfo.PickedObject))
                            {
                                SpectorService.Clear(lastPickInfo);
                                lastPickInfo = null;
                            }
                        }
                        else if (lastPickInfo.PickedObject is CalculatedVariableTextViewModel)
                        {                         
                            if (viewModel.CalculatedVariableTextCollectionViewModel.All(i => i != lastPickInfo.PickedObject))
                            {
                                SpectorService.Clear(lastPickInfo);
                                lastPickInfo = null;
                            }
                        }                        
                    }
                };
        }

        /// <summary>
        /// Legend clicks pick the map's legend view model under the name "Legend"; wiring resets
        /// lastPickInfo like the other overloads.
        /// </summary>
        private static void ApplyInspection(DockLegend dockLegend)
        {
            // Reset data
            lastPickInfo = null;

            dockLegend.PreviewMouseDown += (s, e) =>
                {
                    if (!GetIsEnabled(dockLegend) || InteractionService.IsActivated)
                    {
                        return;
                    }

                    // Only clicks landing directly on a ScrollViewer in the legend pick it.
                    if (!(Mouse.DirectlyOver is ScrollViewer))
                    {
                        return;
                    }

                    var viewModel = dockLegend.DataContext as MappingViewModel;                             

                    LegendViewModel legendViewModel;
                    // A missing map view model or legend view model ends the handler without a
                    // pick.
                    if (viewModel?.LegendViewModel == null)
                        return;
                    else
                        legendViewModel = viewModel.LegendViewModel;

                    // update associated datacontext pick info
                    lastPickInfo = InspectProperty(legendViewModel, viewModel.AssociatedAnalysis, "Legend");
                };
        }

        /// <summary>
        /// Grid clicks pick the dimension bound as the grid's DataContext, named by its DisplayName
        /// and tied to its own AssociatedAnalysis.
        /// </summary>
        private static void ApplyInspection(Grid grid)
        {
            // Reset data
            lastPickInfo = null;

            // Listen grid MouseDown
            grid.PreviewMouseDown += (s, e) =>
                {
                   if (!GetIsEnabled(grid))
                   {
                       return;
                   }

                   // The static field is shared by every wired grid, overwritten on each click,
                   // and set to null when the DataContext is not a dimension.
                   dimension = grid.DataContext as IDimension;
                   if (dimension == null)
                   {
                       return;
                   }

                   lastPickInfo = InspectProperty(dimension, dimension.AssociatedAnalysis, dimension.DisplayName);
                };
        }

        /// <summary>
        /// Creates the pick info for the specified object and passes it to the inspector.
        /// </summary>
        /// <param name="analysis"></param>
        private static PickInfo InspectProperty(object obj, Analysis analysis, string objectName = null, Dictionary<string, object> extraItems = null)
        {
            // A null object or analysis returns null without a call to the service; callers store
            // that null in lastPickInfo, so the previous pick is forgotten.
            if (obj == null || analysis == null)
            {
                return null;
            }

            // Every pick starts with the analysis under "Analysis", which
            // SetPickInfoAfterChartRefresh later compares by reference.
            var msg = new PickInfo(obj)
                          {
                              ChartName = analysis.Name,
                              ObjectName = objectName,
                              ImageSource = AnalysisImage,
                              ExtraDataItems = { ["Analysis"] = analysis }
                          };
            // Extras are copied after "Analysis" is set, so a caller's "Analysis" key would
            // replace it.
            if (extraItems != null)
            {
                foreach (var item in extraItems)
                {
                    msg.ExtraDataItems[item.Key] = item.Value;
                }
            }

            // The pick is sent before it is returned, so lastPickInfo holds exactly what the
            // service last received from here.
            SpectorService.Pick(msg);
            return msg;
        }
       
        #endregion

        #region Private Static Fields

        private static IDimension dimension;
        /// <summary>
        /// Most recent pick from any wired element across all maps, item controls, legends and
        /// grids; null means there is nothing to restore or clear.
        /// </summary>
        private static PickInfo lastPickInfo;
        /// <summary>
        /// Filled on first use by AnalysisImage and reused for every pick after that.
        /// </summary>
        private static ImageSource analysisImage;

        #endregion

        #region Private Static Properties

        /// <summary>
        /// Gets the analysis image.
        /// </summary>
        /// <value>
        /// The analysis image.
        /// </value>
        private static ImageSource AnalysisImage => analysisImage ?? (analysisImage = ImageUtility.GetAnalysisImage<MappingAnalysis>());

        /// <summary>
        /// Gets the spector service.
        /// </summary>
        /// <value>
        /// The spector service.
        /// </value>
        private static ISpectorService SpectorService => OfmServices.SpectorService;

        /// <summary>
        /// The interaction service
        /// </summary>
        private static IInteractionService InteractionService => OfmServices.InteractionService;

        #endregion
    }
}
