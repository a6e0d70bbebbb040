/*
 * Builds the geographic map series for each kind of map layer and ties their display properties to
 * that layer's view model through WPF data bindings, so the series follow later view-model changes
 * without further calls. GetDefaultSeries picks a builder from the GeoLayer value. Each builder
 * creates one or more series, sets fixed properties, binds the rest to the view model (or to
 * objects it holds), stores the view model in every series' Tag and returns the series in a new
 * list. All builders share one singleton's resource dictionary of styles and marker templates,
 * looked up by key. The contour and grid builders first create color scales from the view model's
 * dimensions and write them back onto the view model, and the annotation builder writes its series
 * back too.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    using Infragistics.Controls.Charts;
    using Infragistics.Controls.Maps;
    using Interface;
    using ViewModel;
    using Velroren.Production.Ofm.Charts.Common;
    using System;
    using System.Collections.Generic;
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Data;
    using Common = Velroren.Production.Ofm.Common;
    using OfmBubbleSeries = Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries;
    using OfmLabelSeries = Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmLabelSeries;

    /// <summary>
    /// Holds no per-layer state: one instance serves all layers, and each call builds fresh series
    /// objects, so series are never shared between two layers or two calls.
    /// </summary>
    public class GeoSeriesFactory
    {
        #region Singleton
        /// <summary>
        /// The constructor runs on the first read of Instance, not when the type loads.
        /// Lazy&lt;T&gt; in its default mode builds the value once even if first reads race, and if
        /// the constructor throws, the same exception is cached and rethrown on every later read.
        /// </summary>
        private static readonly Lazy<GeoSeriesFactory> Lazy = new Lazy<GeoSeriesFactory>(() =>
        {
            return new GeoSeriesFactory();
        });

        /// <summary>
        /// Every caller gets the same factory and so the same loaded resource dictionary. Nothing
        /// here resets or reloads it.
        /// </summary>
        public static GeoSeriesFactory Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
#endregion

        /// <summary>
        /// Holds the styles and data templates read by key in the builders, such as "LabelStyle",
        /// "ContourStyle" or "GeoCoordinateDataTemplate". Each lookup casts with `as`, so an entry
        /// of the wrong type becomes a null ShapeStyle or MarkerTemplate instead of an exception.
        /// </summary>
        private readonly ResourceDictionary resourceDictionary;

        /// <summary>
        /// Private, so Lazy is the only way to get an instance. Setting Source loads the XAML at
        /// once from Resources/ShapeStyles.xaml in the mapping assembly through a pack URI. If that
        /// resource cannot be loaded, the exception surfaces on the first read of Instance.
        /// </summary>
        private GeoSeriesFactory()
        {
            resourceDictionary = new ResourceDictionary()
                {
                    Source = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Mapping;component/Resources/ShapeStyles.xaml", UriKind.RelativeOrAbsolute)
                };
        }

        /// <summary>
        /// Returns the series that draw one layer, with the view model as their binding source. The
        /// caller gets a new list each time. Layers without a case get null, so callers must check
        /// for it before adding series to a map. For most layers the builder takes any
        /// IGeoSeriesViewModel, but several read members of a concrete view-model type (noted at
        /// each builder).
        /// </summary>
        public IList<Series> GetDefaultSeries(GeoLayer layer, IGeoSeriesViewModel viewModel)
        {
            switch (layer)
            {
                case GeoLayer.Annotation:
                    return DefaultAnnotationSeries(viewModel);
                case GeoLayer.Bubble:
                    return DefaultBubbleSeries(viewModel);
                case GeoLayer.Heat:
                    return DefaultHeatSeries(viewModel);
                case GeoLayer.Contour:
                    // Contour and Grid need a GeoAreaSeriesViewModel. The `as` cast passes null
                    // for any other type, and both builders use the view model on their first
                    // line, so that throws a NullReferenceException.
                    return DefaultContourSeries(viewModel as GeoAreaSeriesViewModel);
                case GeoLayer.Grid:
                    return DefaultGridSeries(viewModel as GeoAreaSeriesViewModel);
                case GeoLayer.ShapeFile:
                    return DefaultShapeSeries(viewModel);
                case GeoLayer.Coordinate:
                    return DefaultScaleSeries(viewModel);
                case GeoLayer.Deviation:
                    return DefaultDeviationSeries(viewModel);
                case GeoLayer.WellSpacing:
                    return DefaultWellSpacingSeries(viewModel);
                case GeoLayer.WellSymbol:
                    return DefaultWellSymbolSeries(viewModel);
                case GeoLayer.Bounded:
                    return DefaultBoundedSeries(viewModel);
                case GeoLayer.Label:
                    return DefaultLabelSeries(viewModel);
                case GeoLayer.MapServer:
                    return DefaultWmsSeries(viewModel);
                // Any GeoLayer value not listed above, including values added to the enum later,
                // ends up here and yields null rather than an empty list.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns two series in this order: a bubble series for the view model's PointList and a
        /// shape series for its LabelList. The view model must be a GeoBubbleSeriesViewModel,
        /// because FillColor and Label are read from the cast result while the bindings are built;
        /// any other type gives null there and throws.
        /// </summary>
        public IList<Series> DefaultBubbleSeries(IGeoSeriesViewModel viewModel)
        {
            var myViewModel = viewModel as GeoBubbleSeriesViewModel;
            // X and Y are the property names read from each PointList item for longitude and
            // latitude. ShowLabels and SplitOverlaps are given values here but are bound further
            // down, so the bindings decide what is shown. UseHeatMap is not bound and stays false.
            var bubbleSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries.OfmGeographicBubbleSeries
                    {
                        LatitudeMemberPath = "Y", //GeoPoint.Y
                        LongitudeMemberPath = "X", //GeoPoint.X
                        ShowLabels = false, //Define if label marker text should be displayed or not
                        SplitOverlaps = false, //Define if overlaping markers should be withen or splited
                        UseHeatMap = false, //Define if heat map representation of shapes should be used

                        Tag = viewModel,
                    };
            // Visibility follows the bool IsVisible through the converter, so the layer can be
            // hidden without removing its series from the map.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            // The three point actions (color, size, shape) decide per point or globally how each
            // marker is styled, and are all taken from the view model.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.PointColorActionProperty, new Binding("PointColorAction") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.PointSizeActionProperty, new Binding("PointSizeAction") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.PointShapeActionProperty, new Binding("PointShapeAction") { Source = viewModel });
            // The data source. With a binding, replacing the view model's PointList object, not
            // just editing it, reaches the series when the view model raises the change.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("PointList") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultRadiusProperty, new Binding("DefaultRadius") { Source = viewModel });
            // The binding Source is whatever object FillColor holds at this moment. Later changes
            // to that object's Color property flow through. If FillColor is later replaced with a
            // new object, this series stays attached to the old one.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultFillProperty, new Binding("Color") { Source = myViewModel.FillColor });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultShapeProperty, new Binding("DefaultShape") { Source = viewModel });
            // The size and color ranges bind to the ...Value names (SizeByMinValue,
            // ColorByMaxValue and so on). The well-spacing builder binds to names without the
            // suffix, so each view-model type must expose the names its builder uses.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.SizeByMinProperty, new Binding("SizeByMinValue") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.SizeByMaxProperty, new Binding("SizeByMaxValue") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ColorByMinProperty, new Binding("ColorByMinValue") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ColorByMaxProperty, new Binding("ColorByMaxValue") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ShowLabelsProperty, new Binding("ShowLabels") { Source = viewModel });
            // Highlighting is fixed on here and has no view-model property.
            bubbleSeries.ShowHighlights = true;
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.SplitOverlapsProperty, new Binding("SplitOverlaps") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.LabelNameTypeProperty, new Binding("LabelNameType") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            // The binding source is the DimensionsViewModel object held now, so replacing
            // DimensionsViewModel later leaves this series on the old one. Only ColorScale changes
            // on that object flow through.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ColorScaleProperty, new Binding("ColorScale") { Source = viewModel.DimensionsViewModel });
            // MinSize and MaxSize bound the bubble radius range, separately from DefaultRadius
            // above.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.MinRadiusProperty, new Binding("MinSize") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.MaxRadiusProperty, new Binding("MaxSize") { Source = viewModel });
            // The three Show... flags let the view model choose whether empty, hollow and
            // zero-valued points are drawn at all.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ShowEmptyPointsProperty, new Binding("ShowEmptyPoints") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ShowHollowPointsProperty, new Binding("ShowHollowPoints") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ShowZeroPointsProperty, new Binding("ShowZeroPoints") { Source = viewModel });

            // LabelSettings is computed by the converter from six inputs, passed in the order they
            // are added: the series itself, then the label font's name, size, bold flag, italic
            // flag and color. Reordering these Add calls changes which value reaches each
            // converter slot.
            var multiBinding = new MultiBinding
            {
                Converter = new Converter.AxisLabelConverter()
            };
            // A binding with RelativeSource.Self and no path yields the target object itself, here
            // the bubble series, as the first converter value.
            multiBinding.Bindings.Add(new Binding
            {
                RelativeSource = RelativeSource.Self
            });
            // Source is the Label object held now, so later font changes inside it recompute
            // LabelSettings, but a replaced Label object is not seen.
            multiBinding.Bindings.Add(new Binding("Font.Name") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.Size") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.IsBold") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.IsItalic") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.Color") { Source = myViewModel.Label });
            // With this flag, the binding raises the SourceUpdated event when a value is pushed
            // from the series back to the source.
            multiBinding.NotifyOnSourceUpdated = true;
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.LabelSettingsProperty, multiBinding);

            // The second series draws the view model's LabelList as shapes read from each item's
            // Points. The label text comes from the LabelTextDataTemplate markers. OmitAndShift
            // lets the chart move or drop markers that would overlap, unlike the None used by the
            // other shape series here.
            var labelSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicShapeSeries
                    {
                        ShapeMemberPath = "Points",
                        Tag = viewModel,
                        MarkerCollisionAvoidance = CollisionAvoidanceType.OmitAndShift,
                        ShapeStyle = resourceDictionary["LabelStyle"] as Style,
                        MarkerTemplate = resourceDictionary["LabelTextDataTemplate"] as DataTemplate
                    };
            // Shares IsVisible and Opacity with the bubble series above, so points and labels are
            // shown, hidden and faded together.
            labelSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            labelSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("LabelList") { Source = viewModel });
            labelSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });

            // The order in the list is the order the caller receives the series. Bubbles come
            // before labels.
            var seriesList = new List<Series>
                {
                    bubbleSeries,
                    labelSeries
                };

            return seriesList;
        }

        /// <summary>
        /// Returns one bubble series for PointList. Compared with the bubble layer, it binds no
        /// fill color, size or color ranges, color scale or radius limits. Those keep whatever
        /// values the series has by default. The view model must be a GeoWellSymbolSeriesViewModel
        /// because Label is read from the cast result below; other types throw there.
        /// </summary>
        public IList<Series> DefaultWellSymbolSeries(IGeoSeriesViewModel viewModel)
        {
            var myViewModel = viewModel as GeoWellSymbolSeriesViewModel;
            // UseHeatMap stays false. ShowLabels and SplitOverlaps are overridden by the bindings
            // further down.
            var bubbleSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries.OfmGeographicBubbleSeries
                    {
                        LatitudeMemberPath = "Y", //GeoPoint.Y
                        LongitudeMemberPath = "X", //GeoPoint.X
                        ShowLabels = false, //Define if label marker text should be displayed or not
                        SplitOverlaps = false, //Define if overlaping markers should be withen or splited
                        UseHeatMap = false, //Define if heat map representation of shapes should be used

                        Tag = viewModel,
                    };
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.PointColorActionProperty, new Binding("PointColorAction") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.PointSizeActionProperty, new Binding("PointSizeAction") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.PointShapeActionProperty, new Binding("PointShapeAction") { Source = viewModel });
            // Markers are read from PointList items through their X and Y properties, as in the
            // bubble layer.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("PointList") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultRadiusProperty, new Binding("DefaultRadius") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultShapeProperty, new Binding("DefaultShape") { Source = viewModel });
            // Highlighting is fixed on, as in the other bubble-based layers.
            bubbleSeries.ShowHighlights = true;
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.SplitOverlapsProperty, new Binding("SplitOverlaps") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ShowLabelsProperty, new Binding("ShowLabels") { Source = viewModel });

            // Same six-input LabelSettings binding as the bubble layer: first the series itself,
            // then the five font values of Label, in this order.
            var multiBinding = new MultiBinding
            {
                Converter = new Converter.AxisLabelConverter()
            };
            multiBinding.Bindings.Add(new Binding
            {
                RelativeSource = RelativeSource.Self
            });
            multiBinding.Bindings.Add(new Binding("Font.Name") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.Size") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.IsBold") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.IsItalic") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.Color") { Source = myViewModel.Label });
            multiBinding.NotifyOnSourceUpdated = true;
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.LabelSettingsProperty, multiBinding);

            // A one-element list. Callers should not expect a companion label series for this
            // layer.
            var seriesList = new List<Series>
                {
                    bubbleSeries,
                };

            return seriesList;
        }

        /// <summary>
        /// Returns one shape series for ShapeList with the "BoundedStyle" style and
        /// "BoundedMarkerTemplate" markers. There is no cast, so any IGeoSeriesViewModel works. A
        /// view model lacking ShapeList, IsVisible or Opacity only makes those bindings fail
        /// without an exception.
        /// </summary>
        public IList<Series> DefaultBoundedSeries(IGeoSeriesViewModel viewModel)
        {
            // Collision avoidance None draws every marker where its shape puts it, even when
            // markers overlap.
            var shapeSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicShapeSeries
                {
                    ShapeMemberPath = "Points",
                    Tag = viewModel,
                    MarkerCollisionAvoidance = CollisionAvoidanceType.None,
                    ShapeStyle = resourceDictionary["BoundedStyle"] as Style,
                    MarkerTemplate = resourceDictionary["BoundedMarkerTemplate"] as DataTemplate
                };

            shapeSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            shapeSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("ShapeList") { Source = viewModel });
            shapeSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });

            var seriesList = new List<Series>
                {
                    shapeSeries
                };

            return seriesList;
        }

        /// <summary>
        /// Returns a bubble series for PointList plus a line series for GeoGrid. The view model
        /// must be a GeoWellSpacingSeriesViewModel, since FillColor and Label are read from the
        /// cast result while the bindings are built; other types throw there.
        /// </summary>
        public IList<Series> DefaultWellSpacingSeries(IGeoSeriesViewModel viewModel)
        {
            var myViewModel = viewModel as GeoWellSpacingSeriesViewModel;
            // ShowLabels is not bound in this method, so this series keeps false and labels stay
            // off, even though LabelSettings is still bound below.
            var bubbleSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries.OfmGeographicBubbleSeries
            {
                LatitudeMemberPath = "Y", //GeoPoint.Y
                LongitudeMemberPath = "X", //GeoPoint.X
                ShowLabels = false, //Define if label marker text should be displayed or not
                SplitOverlaps = false, //Define if overlaping markers should be withen or splited
                UseHeatMap = false, //Define if heat map representation of shapes should be used

                Tag = viewModel,
            };
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.PointColorActionProperty, new Binding("PointColorAction") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.PointSizeActionProperty, new Binding("PointSizeAction") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.PointShapeActionProperty, new Binding("PointShapeAction") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("PointList") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultRadiusProperty, new Binding("DefaultRadius") { Source = viewModel });
            // As in the bubble layer, this binds to the FillColor object held now. A later
            // replacement of FillColor is not seen.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultFillProperty, new Binding("Color") { Source = myViewModel.FillColor });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultShapeProperty, new Binding("DefaultShape") { Source = viewModel });
            // These four bind to SizeByMin, SizeByMax, ColorByMin and ColorByMax, without the
            // ...Value suffix the bubble layer uses.
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.SizeByMinProperty, new Binding("SizeByMin") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.SizeByMaxProperty, new Binding("SizeByMax") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ColorByMinProperty, new Binding("ColorByMin") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ColorByMaxProperty, new Binding("ColorByMax") { Source = viewModel });
            bubbleSeries.ShowHighlights = true;
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.SplitOverlapsProperty, new Binding("SplitOverlaps") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.LabelNameTypeProperty, new Binding("LabelNameType") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });

            // Same six-input LabelSettings conversion as the other bubble layers, with the Label
            // object of this view model.
            var multiBinding = new MultiBinding
            {
                Converter = new Converter.AxisLabelConverter()
            };
            multiBinding.Bindings.Add(new Binding
            {
                RelativeSource = RelativeSource.Self
            });
            multiBinding.Bindings.Add(new Binding("Font.Name") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.Size") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.IsBold") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.IsItalic") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.Color") { Source = myViewModel.Label });
            multiBinding.NotifyOnSourceUpdated = true;
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.LabelSettingsProperty, multiBinding);

            // Draws the view model's GeoGrid items as shapes from their Points, using the
            // "VoronoiLineStyle" style and "WellSpacingMarkerTemplate" markers, with no collision
            // avoidance.
            var lineSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicShapeSeries
                    {
                        ShapeMemberPath = "Points",
                        Tag = viewModel,
                        MarkerCollisionAvoidance = CollisionAvoidanceType.None,
                        ShapeStyle = resourceDictionary["VoronoiLineStyle"] as Style,
                        MarkerTemplate = resourceDictionary["WellSpacingMarkerTemplate"] as DataTemplate
                    };
            lineSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            // This series reads GeoGrid, not PointList, so the lines and the bubbles have separate
            // item sources on the same view model.
            lineSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("GeoGrid") { Source = viewModel });
            lineSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });

            var seriesList = new List<Series>
                {
                    bubbleSeries,
                    lineSeries
                };

            return seriesList;
        }

        /// <summary>
        /// Returns one bubble-type series with UseHeatMap on, drawing PointList. Color comes from
        /// the DimensionsViewModel color scale. No point actions, size ranges or fill color are
        /// bound. The view model must be a GeoHeatSeriesViewModel, because Label is read from the
        /// cast result below; other types throw there.
        /// </summary>
        public IList<Series> DefaultHeatSeries(IGeoSeriesViewModel viewModel)
        {
            var myViewModel = viewModel as GeoHeatSeriesViewModel;
            // UseHeatMap is the only initial setting that differs from the plain bubble layer, and
            // it is not bound, so a heat series cannot be switched back to plain bubbles through
            // the view model.
            var heatSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries.OfmGeographicBubbleSeries
            {
                LatitudeMemberPath = "Y", //GeoPoint.Y
                LongitudeMemberPath = "X", //GeoPoint.X
                ShowLabels = false, //Define if label marker text should be displayed or not
                SplitOverlaps = false, //Define if overlaping markers should be withen or splited
                UseHeatMap = true, //Define if heat map representation of shapes should be used

                Tag = viewModel,
            };
            heatSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            heatSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("PointList") { Source = viewModel });
            heatSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultRadiusProperty, new Binding("DefaultRadius") { Source = viewModel });
            heatSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultShapeProperty, new Binding("DefaultShape") { Source = viewModel });
            heatSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ShowLabelsProperty, new Binding("ShowLabels") { Source = viewModel });
            // Highlighting is fixed on, as in the bubble layer.
            heatSeries.ShowHighlights = true;
            heatSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.SplitOverlapsProperty, new Binding("SplitOverlaps") { Source = viewModel });
            heatSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.LabelNameTypeProperty, new Binding("LabelNameType") { Source = viewModel });
            // The binding source is the DimensionsViewModel object held now, as in the bubble
            // layer.
            heatSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ColorScaleProperty, new Binding("ColorScale") { Source = viewModel.DimensionsViewModel });
            heatSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });

            // Same six-input LabelSettings conversion: the series itself first, then the five font
            // values of Label.
            var multiBinding = new MultiBinding
            {
                Converter = new Converter.AxisLabelConverter()
            };
            multiBinding.Bindings.Add(new Binding
            {
                RelativeSource = RelativeSource.Self
            });
            multiBinding.Bindings.Add(new Binding("Font.Name") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.Size") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.IsBold") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.IsItalic") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.Color") { Source = myViewModel.Label });
            multiBinding.NotifyOnSourceUpdated = true;
            heatSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.LabelSettingsProperty, multiBinding);

            var seriesList = new List<Series>
                {
                    heatSeries
                };

            return seriesList;
        }

        /// <summary>
        /// Returns a contour-line series over the triangulated Points and a polyline series for
        /// ShapeList. The view model's BrushScale is replaced first and then read back as the fill
        /// scale, so each call gives the view model a new scale. A series built by an earlier call
        /// keeps the old scale, which the view model no longer holds.
        /// </summary>
        public IList<Series> DefaultContourSeries(GeoAreaSeriesViewModel viewModel)
        {
            viewModel.BrushScale = DefaultCoutourFillScale(viewModel);
            // Each item in Points is read as Point.X and Point.Y for position and Value for the
            // contoured quantity. Each item in Triangles names the three corners of one triangle
            // through V1, V2 and V3, which the chart resolves against the point items.
            var contourSeries = new GeographicContourLineSeries
                {
                    LatitudeMemberPath = "Point.Y", //GeoPoint.Y
                    LongitudeMemberPath = "Point.X", //GeoPoint.X
                    ValueMemberPath = "Value", //ValueItem.Value
                    TriangleVertexMemberPath1 = "V1",
                    TriangleVertexMemberPath2 = "V2",
                    TriangleVertexMemberPath3 = "V3",
                    FillScale = viewModel.BrushScale,

                    Tag = viewModel,
                };
            contourSeries.SetBinding(GeographicContourLineSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            // Points and Triangles are bound separately. Both must describe the same point set
            // when they change, or the triangles will not match the point items.
            contourSeries.SetBinding(GeographicContourLineSeries.ItemsSourceProperty, new Binding("Points") { Source = viewModel });
            contourSeries.SetBinding(GeographicContourLineSeries.TrianglesSourceProperty, new Binding("Triangles") { Source = viewModel });
            contourSeries.SetBinding(GeographicContourLineSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            // The scale is not a FrameworkElement and has no SetBinding method, so
            // BindingOperations attaches the binding. ColorByMin and ColorByMax take over from the
            // values copied into the scale when it was built, so later range changes reach the
            // contour fill.
            BindingOperations.SetBinding(contourSeries.FillScale, ValueBrushScale.MinimumValueProperty, new Binding("ColorByMin"){ Source = viewModel });
            BindingOperations.SetBinding(contourSeries.FillScale, ValueBrushScale.MaximumValueProperty, new Binding("ColorByMax"){ Source = viewModel });
            // Clip takes ClipPath from the view model, so the contours can be cut to a region.
            // Both series in this layer use the same clip.
            contourSeries.SetBinding(GeographicContourLineSeries.ClipProperty, new Binding("ClipPath") { Source = viewModel });

            // Draws ShapeList as polylines with the "ContourStyle" style on top of the computed
            // contours. It shares the contour series' visibility, opacity and clip bindings.
            var contourValueSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicPolylineSeries
                {
                    ShapeMemberPath = "Points",
                    Tag = viewModel,
                    ShapeStyle = resourceDictionary["ContourStyle"] as Style,
                };
            contourValueSeries.SetBinding(GeographicContourLineSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            contourValueSeries.SetBinding(GeographicContourLineSeries.ItemsSourceProperty, new Binding("ShapeList") { Source = viewModel });
            contourValueSeries.SetBinding(GeographicContourLineSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            contourValueSeries.SetBinding(GeographicContourLineSeries.ClipProperty, new Binding("ClipPath") { Source = viewModel });

            var seriesList = new List<Series>
                {
                    contourSeries,
                    contourValueSeries
                };

            return seriesList;
        }

        /// <summary>
        /// Returns four series in drawing-list order: a colored scatter area, a grid-shape series,
        /// grid value lines and grid value labels. The view model's PaletteColorScale is replaced
        /// first and then read back as the area's color scale, so each call leaves the view model
        /// holding the newest scale only.
        /// </summary>
        public IList<Series> DefaultGridSeries(GeoAreaSeriesViewModel viewModel)
        {
            viewModel.PaletteColorScale = DefaultGridFillScale(viewModel);
            // Point items are read as Point.X, Point.Y and Value, and triangles from V1, V2 and V3
            // as in the contour layer. Value drives the color of each triangle through the
            // palette.
            var scatterAreaSeries = new GeographicScatterAreaSeries
                {
                    LatitudeMemberPath = "Point.Y", //GeoPoint.Y
                    LongitudeMemberPath = "Point.X", //GeoPoint.X
                    ColorMemberPath = "Value", //ValueItem.Value
                    TriangleVertexMemberPath1 = "V1",
                    TriangleVertexMemberPath2 = "V2",
                    TriangleVertexMemberPath3 = "V3",
                    ColorScale = viewModel.PaletteColorScale,
                    Tag = viewModel,
                };
            // The visibility of the colored area depends on two inputs, IsVisible and GridType,
            // combined by the converter in that order. Changing either one re-evaluates whether
            // the area is shown.
            var multiVisibility = new MultiBinding
                {
                    Converter = new Converter.GridTypeToVisibilityConverter()
                };
            multiVisibility.Bindings.Add(new Binding
                {
                    Path = new PropertyPath("IsVisible"),
                    Source = viewModel
                });
            multiVisibility.Bindings.Add(new Binding
                {
                    Path = new PropertyPath("GridType"),
                    Source = viewModel
                });
            // With this flag, the binding raises the SourceUpdated event when a value is pushed
            // from the series back to the source.
            multiVisibility.NotifyOnSourceUpdated = true;
            scatterAreaSeries.SetBinding(GeographicScatterAreaSeries.VisibilityProperty, multiVisibility);
            scatterAreaSeries.SetBinding(GeographicScatterAreaSeries.ItemsSourceProperty, new Binding("Points") { Source = viewModel });
            scatterAreaSeries.SetBinding(GeographicScatterAreaSeries.TrianglesSourceProperty, new Binding("Triangles") { Source = viewModel });
            scatterAreaSeries.SetBinding(GeographicScatterAreaSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            // The palette scale is not a FrameworkElement, so BindingOperations binds its range to
            // ColorByMin and ColorByMax. The values copied in by DefaultGridFillScale are only the
            // starting point.
            BindingOperations.SetBinding(scatterAreaSeries.ColorScale, CustomPaletteColorScale.MinimumValueProperty, new Binding("ColorByMin") { Source = viewModel });
            BindingOperations.SetBinding(scatterAreaSeries.ColorScale, CustomPaletteColorScale.MaximumValueProperty, new Binding("ColorByMax") { Source = viewModel });
            // Interpolation is a string on the color scale held now. The converter turns it into a
            // ColorScaleInterpolationMode, so later changes to the string update the mode that
            // DefaultGridFillScale chose.
            BindingOperations.SetBinding(scatterAreaSeries.ColorScale, CustomPaletteColorScale.InterpolationModeProperty, new Binding("Interpolation") { Source = viewModel.DimensionsViewModel.ColorScale, Converter = new Converter.InterpolationToInterpolationModeConverter() });
            scatterAreaSeries.SetBinding(GeographicScatterAreaSeries.ClipProperty, new Binding("ClipPath") { Source = viewModel });

            // The grid-shape series gets only its Tag here, and no member path. It is shown by
            // IsVisible alone, without the GridType check used for the colored area.
            var gridShapeSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmGridSeries.OfmGeographicGridSeries
                    {
                        Tag = viewModel
                    };
            gridShapeSeries.SetBinding(GeographicScatterAreaSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            gridShapeSeries.SetBinding(GeographicScatterAreaSeries.ItemsSourceProperty, new Binding("ShapeList") { Source = viewModel });
            gridShapeSeries.SetBinding(GeographicScatterAreaSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            gridShapeSeries.SetBinding(GeographicScatterAreaSeries.ClipProperty, new Binding("ClipPath") { Source = viewModel });

            var gridValueLineSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicPolylineSeries
                    {
                        ShapeMemberPath = "Points",
                        Tag = viewModel,
                        ShapeStyle = resourceDictionary["GridValueLineStyle"] as Style
                    };

            // The value lines come from ValueGrid and use the "GridValueLineStyle" style.
            gridValueLineSeries.SetBinding(GeographicScatterAreaSeries.ItemsSourceProperty, new Binding("ValueGrid") { Source = viewModel });
            // The value lines and the value labels share this MultiBinding. A binding object may
            // be applied to several targets, and each SetBinding creates its own expression. Both
            // series show when the converter accepts the IsVisible and ShowGridValues pair, passed
            // in that order.
            var multiBinding = new MultiBinding
                {
                    Converter = new Converter.GridValuesVisibilityConverter()
                };
            multiBinding.Bindings.Add(new Binding
            {
                Path = new PropertyPath("IsVisible"),
                Source = viewModel
            });
            multiBinding.Bindings.Add(new Binding
            {
                Path = new PropertyPath("ShowGridValues"),
                Source = viewModel
            });
            gridValueLineSeries.SetBinding(GeographicScatterAreaSeries.VisibilityProperty, multiBinding);
            gridValueLineSeries.SetBinding(GeographicScatterAreaSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            gridValueLineSeries.SetBinding(GeographicScatterAreaSeries.ClipProperty, new Binding("ClipPath") { Source = viewModel });

            // Labels for GridValuePoints are always enabled, skip NaN values, use a shift of 1 to
            // stay clear of their marker and never highlight. None of these settings is bound, so
            // the view model can change only the text width, visibility, opacity and clip.
            var labelValueSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmLabelSeries.OfmGeographicLabelSeries
                    {
                        LatitudeMemberPath = "Y", //GeoPoint.Y
                        LongitudeMemberPath = "X", //GeoPoint.X
                        ShowLabels = true, //Define if label marker text should be displayed or not
                        SplitOverlaps = false, //Define if overlaping markers should be withen or splited
                        ShowNaNValues = false, //Define if labels with value not a number should be displayed or not
                        LabelShift = 1, //Define the label shift length, avoids collision with marker shape
                        ShowHighlights = false,
                        Tag = viewModel
                    };


            labelValueSeries.SetBinding(GeographicScatterAreaSeries.VisibilityProperty, multiBinding);
            labelValueSeries.SetBinding(GeographicScatterAreaSeries.ItemsSourceProperty, new Binding("GridValuePoints") { Source = viewModel });
            labelValueSeries.SetBinding(GeographicScatterAreaSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            // MaxTextWidth from the view model caps how wide each value label may be drawn.
            labelValueSeries.SetBinding(OfmLabelSeries.OfmGeographicLabelSeries.MaxTextWidthProperty, new Binding("MaxTextWidth") { Source = viewModel });
            labelValueSeries.SetBinding(GeographicScatterAreaSeries.ClipProperty, new Binding("ClipPath") { Source = viewModel });

            var seriesList = new List<Series>
                {
                    scatterAreaSeries,
                    gridShapeSeries,
                    gridValueLineSeries,
                    labelValueSeries
                };

            return seriesList;
        }

        /// <summary>
        /// Returns three series for an imported shape layer, in this order: filled shapes, outlines
        /// of the same ShapeList, and points from PointList. There is no cast. The label font and
        /// point color are reached through the series' Tag, so the view model needs Font and
        /// PointColor members directly.
        /// </summary>
        public IList<Series> DefaultShapeSeries(IGeoSeriesViewModel viewModel)
        {
            // The outline series and the filled shapes below read the same ShapeList, each with
            // its own style ("ShapelineStyle" and "ShapefileStyle").
            var shapelineSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicPolylineSeries
                {
                    ShapeMemberPath = "Points",
                    Tag = viewModel,
                    ShapeStyle = resourceDictionary["ShapelineStyle"] as Style,
                };
            shapelineSeries.SetBinding(GeographicScatterAreaSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            shapelineSeries.SetBinding(GeographicScatterAreaSeries.ItemsSourceProperty, new Binding("ShapeList") { Source = viewModel });
            shapelineSeries.SetBinding(GeographicScatterAreaSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });

            // Filled shapes take their marker text from "ShapefileTextDataTemplate" and use no
            // collision avoidance.
            var shapefileSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicShapeSeries
                {
                    ShapeMemberPath = "Points",
                    Tag = viewModel,
                    MarkerCollisionAvoidance = CollisionAvoidanceType.None,
                    ShapeStyle = resourceDictionary["ShapefileStyle"] as Style,
                    MarkerTemplate = resourceDictionary["ShapefileTextDataTemplate"] as DataTemplate
                };
            shapefileSeries.SetBinding(GeographicScatterAreaSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            shapefileSeries.SetBinding(GeographicScatterAreaSeries.ItemsSourceProperty, new Binding("ShapeList") { Source = viewModel });
            shapefileSeries.SetBinding(GeographicScatterAreaSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });

            // All three point actions are fixed to Global, so every point uses the same color,
            // size and shape, with radius 5. The Lime fill and ShowLabels true are local values
            // that the SetBinding calls below replace.
            var pointSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries.OfmGeographicBubbleSeries
                    {
                        LatitudeMemberPath = "Y", //GeoPoint.Y
                        LongitudeMemberPath = "X", //GeoPoint.X
                        ShowLabels = true, //Define if label marker text should be displayed or not
                        SplitOverlaps = false, //Define if overlaping markers should be withen or splited
                        UseHeatMap = false, //Define if heat map representation of shapes should be used
                        PointColorAction = GeoPointAction.Global,
                        PointSizeAction = GeoPointAction.Global,
                        PointShapeAction = GeoPointAction.Global,
                        DefaultRadius = 5,
                        DefaultFill = Colors.Lime,

                        Tag = viewModel
                    };
            // Once this binding is set, it replaces the local true, so labels follow the view
            // model's ShowLabels.
            pointSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ShowLabelsProperty, new Binding("ShowLabels") { Source = viewModel }); //Define if label marker text should be displayed or not
            pointSeries.SetBinding(GeographicScatterAreaSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            pointSeries.SetBinding(GeographicScatterAreaSeries.ItemsSourceProperty, new Binding("PointList") { Source = viewModel });
            pointSeries.SetBinding(GeographicScatterAreaSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            // The path starts at the series itself and goes through Tag, so it resolves to the
            // view model's PointColor.Color. Because the path passes through PointColor, replacing
            // the PointColor object is also picked up, unlike the FillColor bindings of the bubble
            // layers.
            pointSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.DefaultFillProperty, new Binding("Tag.PointColor.Color") { RelativeSource = RelativeSource.Self });
            // LabelSettings gets the same six inputs in the same order as the other layers. Here
            // the five font values come through Tag.Font on the series itself rather than from a
            // separate Label object.
            var multiBinding = new MultiBinding
            {
                Converter = new Converter.AxisLabelConverter()
            };
            multiBinding.Bindings.Add(new Binding
            {
                RelativeSource = RelativeSource.Self
            });

            multiBinding.Bindings.Add(new Binding("Tag.Font.Name")
            {
                RelativeSource = RelativeSource.Self
            });
            multiBinding.Bindings.Add(new Binding("Tag.Font.Size")
            {
                RelativeSource = RelativeSource.Self
            });
            multiBinding.Bindings.Add(new Binding("Tag.Font.IsBold")
            {
                RelativeSource = RelativeSource.Self
            });
            multiBinding.Bindings.Add(new Binding("Tag.Font.IsItalic")
            {
                RelativeSource = RelativeSource.Self
            });
            multiBinding.Bindings.Add(new Binding("Tag.Font.Color")
            {
                RelativeSource = RelativeSource.Self
            });
            multiBinding.NotifyOnSourceUpdated = true;
            pointSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.LabelSettingsProperty, multiBinding);

            // The filled shapes come first, then the outlines, then the points.
            var seriesList = new List<Series>
                {
                    shapefileSeries,
                    shapelineSeries,
                    pointSeries,
                };

            return seriesList;
        }

        /// <summary>
        /// Returns one label series for PointList, named bubbleSeries although it is a label
        /// series. It uses AxisLabelLabelConverter instead of AxisLabelConverter for its
        /// LabelSettings. The view model must be a GeoLabelSeriesViewModel, because Label is read
        /// from the cast result below; other types throw there.
        /// </summary>
        public IList<Series> DefaultLabelSeries(IGeoSeriesViewModel viewModel)
        {
            var myViewModel = viewModel as GeoLabelSeriesViewModel;
            // ShowLabels true and SplitOverlaps false are starting values only, because both are
            // bound below.
            var bubbleSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmLabelSeries.OfmGeographicLabelSeries
                    {
                        LatitudeMemberPath = "Y", //GeoPoint.Y
                        LongitudeMemberPath = "X", //GeoPoint.X
                        ShowLabels = true, //Define if label marker text should be displayed or not
                        SplitOverlaps = false, //Define if overlaping markers should be withen or splited

                        Tag = viewModel,
                    };
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("PointList") { Source = viewModel });
            bubbleSeries.SetBinding(OfmLabelSeries.OfmGeographicLabelSeries.ShowLabelsProperty, new Binding("ShowLabels") { Source = viewModel });
            // SpaceLabels and LabelShift control label spacing and the offset from the marker, and
            // come from the view model here, while the grid layer fixes LabelShift at 1.
            bubbleSeries.SetBinding(OfmLabelSeries.OfmGeographicLabelSeries.SpaceLabelsProperty, new Binding("SpaceLabels") { Source = viewModel });
            bubbleSeries.SetBinding(OfmLabelSeries.OfmGeographicLabelSeries.LabelShiftProperty, new Binding("LabelShift") { Source = viewModel });
            // Highlighting is fixed off for this layer.
            bubbleSeries.ShowHighlights = false;
            bubbleSeries.SetBinding(OfmLabelSeries.OfmGeographicLabelSeries.SplitOverlapsProperty, new Binding("SplitOverlaps") { Source = viewModel });
            bubbleSeries.SetBinding(OfmLabelSeries.OfmGeographicLabelSeries.LabelNameTypeProperty, new Binding("LabelNameType") { Source = viewModel });
            bubbleSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            // Whether NaN and zero values get a label is chosen by the view model here, while the
            // grid labels fix NaN values off.
            bubbleSeries.SetBinding(OfmLabelSeries.OfmGeographicLabelSeries.ShowNaNValuesProperty, new Binding("ShowNaNValues") { Source = viewModel });
            bubbleSeries.SetBinding(OfmLabelSeries.OfmGeographicLabelSeries.ShowZeroValuesProperty, new Binding("ShowZeroValues") { Source = viewModel });

            // The series itself and the five font values of Label feed this converter in the same
            // order as AxisLabelConverter elsewhere.
            var multiBinding = new MultiBinding
            {
                Converter = new Converter.AxisLabelLabelConverter()
            };
            multiBinding.Bindings.Add(new Binding
            {
                RelativeSource = RelativeSource.Self
            });
            multiBinding.Bindings.Add(new Binding("Font.Name") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.Size") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.IsBold") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.IsItalic") { Source = myViewModel.Label });
            multiBinding.Bindings.Add(new Binding("Font.Color") { Source = myViewModel.Label });
            multiBinding.NotifyOnSourceUpdated = true;
            bubbleSeries.SetBinding(OfmLabelSeries.OfmGeographicLabelSeries.LabelSettingsProperty, multiBinding);

            var seriesList = new List<Series>
                {
                    bubbleSeries
                };

            return seriesList;
        }

        /// <summary>
        /// Returns a filled-shape series for ShapeList and a polyline series for PolylineList, both
        /// with the "FigureStyle" style. The view model must be a GeoAnnotationSeriesViewModel.
        /// Each series is stored on it right after it is built, so the view model can reach the
        /// series it draws into; another type throws at the first store.
        /// </summary>
        public IList<Series> DefaultAnnotationSeries(IGeoSeriesViewModel viewModel)
        {
            var myViewModel = viewModel as GeoAnnotationSeriesViewModel;

            var shapelineSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicPolylineSeries
            {
                ShapeMemberPath = "Points",
                Tag = viewModel,
                ShapeStyle = resourceDictionary["FigureStyle"] as Style,
            };
            shapelineSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            shapelineSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("PolylineList") { Source = viewModel });
            shapelineSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            // Stores the polyline series on the view model before the shape series is built. The
            // two assignments keep the view model pointing at the series returned in this call.
            myViewModel.PolylineSeries = shapelineSeries;

            // Filled figures use the "FigureTextDataTemplate" markers and no collision avoidance.
            var shapefileSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicShapeSeries
            {
                ShapeMemberPath = "Points",
                Tag = viewModel,
                MarkerCollisionAvoidance = CollisionAvoidanceType.None,
                ShapeStyle = resourceDictionary["FigureStyle"] as Style,
                MarkerTemplate = resourceDictionary["FigureTextDataTemplate"] as DataTemplate
            };
            shapefileSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            shapefileSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("ShapeList") { Source = viewModel });
            shapefileSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            // After this assignment the view model holds both series it needs. The returned list
            // puts the shapes before the polylines.
            myViewModel.ShapeSeries = shapefileSeries;

            var seriesList = new List<Series>
                {
                    shapefileSeries,
                    shapelineSeries
                };

            return seriesList;
        }

        /// <summary>
        /// Returns two series that both read GeoGrid, for the Coordinate layer: coordinate text
        /// markers and coordinate lines. There is no cast, so any view model with GeoGrid,
        /// IsVisible and Opacity works.
        /// </summary>
        public IList<Series> DefaultScaleSeries(IGeoSeriesViewModel viewModel)
        {
            // The lines are drawn from each GeoGrid item's Points with the
            // "GeoCoordinateLineStyle" style.
            var gridCoordinatesSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicPolylineSeries
            {
                ShapeMemberPath = "Points",
                Tag = viewModel,
                ShapeStyle = resourceDictionary["GeoCoordinateLineStyle"] as Style,
            };
            gridCoordinatesSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("GeoGrid") { Source = viewModel });
            gridCoordinatesSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            gridCoordinatesSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });

            // The text series reads each item's LabelPoint as its shape instead of Points. The
            // item is drawn as "GeoCoordinateDataTemplate" markers styled by "TextShapeStyle",
            // with no collision avoidance so every coordinate label is kept.
            var gridTextSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicShapeSeries
            {
                ShapeMemberPath = "LabelPoint",
                Tag = viewModel,
                MarkerCollisionAvoidance = CollisionAvoidanceType.None,
                MarkerTemplate = resourceDictionary["GeoCoordinateDataTemplate"] as DataTemplate,
                ShapeStyle = resourceDictionary["TextShapeStyle"] as Style
            };
            gridTextSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("GeoGrid") { Source = viewModel });
            gridTextSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            gridTextSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            // The text series comes first, then the lines.
            var seriesList = new List<Series>
                {
                    gridTextSeries,
                    gridCoordinatesSeries
                };

            return seriesList;
        }

        /// <summary>
        /// Returns one polyline series drawing DeviationList items from their Points with the
        /// "GeoDeviationLineStyle" style. There is no cast, so any view model with these properties
        /// works.
        /// </summary>
        public IList<Series> DefaultDeviationSeries(IGeoSeriesViewModel viewModel)
        {
            var deviationSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries.OfmGeographicPolylineSeries
                {
                    ShapeMemberPath = "Points",
                    Tag = viewModel,
                    ShapeStyle = resourceDictionary["GeoDeviationLineStyle"] as Style,
                };

            deviationSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.ItemsSourceProperty, new Binding("DeviationList") { Source = viewModel });
            deviationSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            deviationSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });

            var seriesList = new List<Series>
                {
                    deviationSeries
                };

            return seriesList;
        }

        /// <summary>
        /// Returns two tile series for a map-server layer, the project's own
        /// OfmGeographicTileSeries and the stock GeographicTileSeries. They share visibility and
        /// opacity. This method sets only ShapeMemberPath and Tag on them, with no tile source or
        /// items source.
        /// </summary>
        public IList<Series> DefaultWmsSeries(IGeoSeriesViewModel viewModel)
        {
            var serverTileSeriesSeries = new Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmTileSource.OfmGeographicTileSeries
                {
                    ShapeMemberPath = "Points",
                    Tag = viewModel
                };
            serverTileSeriesSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            serverTileSeriesSeries.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });
            
            var serverTileSeriesSeries2 = new GeographicTileSeries()
            {
                ShapeMemberPath = "Points",
                Tag = viewModel,
            };
            serverTileSeriesSeries2.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.VisibilityProperty, new Binding("IsVisible") { Source = viewModel, Converter = new Common.Converters.BoolToVisibilityConverter() });
            serverTileSeriesSeries2.SetBinding(OfmBubbleSeries.OfmGeographicBubbleSeries.OpacityProperty, new Binding("Opacity") { Source = viewModel });

            var seriesList = new List<Series>
                {
                    serverTileSeriesSeries,
                    serverTileSeriesSeries2
                };

            return seriesList;
        }

        /// <summary>
        /// Builds the palette scale for the grid layer from the dimension color scale. The
        /// interpolation mode is HSV when Interpolation equals the name of ColorInterpolation.LOG,
        /// and RGB for any other string. The comparison is an ordinal, case-sensitive ==, so "LOG"
        /// gives HSV but "log" gives RGB. Minimum and maximum are copied from ColorByMin and
        /// ColorByMax at this moment. It is public and static, so callers can build a scale without
        /// the singleton.
        /// </summary>
        public static CustomPaletteColorScale DefaultGridFillScale(GeoAreaSeriesViewModel viewModel)
        {
            var scale = viewModel.DimensionsViewModel.ColorScale;
            var ofmBrushScale = new Infragistics.Controls.Charts.CustomPaletteColorScale
                {
                    InterpolationMode = scale.Interpolation == ColorInterpolation.LOG.ToString() ? ColorScaleInterpolationMode.InterpolateHSV : ColorScaleInterpolationMode.InterpolateRGB,
                    MinimumValue = viewModel.ColorByMin,
                    MaximumValue = viewModel.ColorByMax
                };
            // Adds colors in the order GetColorArray returns them, so the first color maps to the
            // minimum end. An empty array leaves an empty palette.
            foreach (var color in scale.GetColorArray())
            {
                ofmBrushScale.Palette.Add(color);
            }
            return ofmBrushScale;
        }

        /// <summary>
        /// Builds the contour fill scale from the same dimension color scale, without choosing an
        /// interpolation mode. Each color is wrapped in a new SolidColorBrush in array order.
        /// Minimum and maximum are copied now and then kept in step by the bindings in
        /// DefaultContourSeries.
        /// </summary>
        private ValueBrushScale DefaultCoutourFillScale(GeoAreaSeriesViewModel viewModel)
        {
            var scale = viewModel.DimensionsViewModel.ColorScale;
            var ofmBrushScale = new ValueBrushScale
                {
                    MinimumValue = viewModel.ColorByMin,
                    MaximumValue = viewModel.ColorByMax
                };

            // The brush order follows the color array, so the first brush covers the low end of
            // the value range. An empty array gives a scale with no brushes.
            foreach (var color in scale.GetColorArray())
            {
                ofmBrushScale.Brushes.Add(new SolidColorBrush(color));
            }
            return ofmBrushScale;
        }
    }
}
