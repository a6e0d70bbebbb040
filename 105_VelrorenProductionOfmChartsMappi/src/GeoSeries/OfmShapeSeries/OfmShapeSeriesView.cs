/*
 * Draws the shapes of an OfmShapeSeries as Path elements and manages a pool of markers placed over
 * them. The base view builds and styles one Path per shape. This class puts geometry into each
 * Path and falls back to the series brush and outline wherever no style sets them. Markers live in
 * a HashPool whose create, activate, deactivate and destroy callbacks are set here. A
 * NumericMarkerManager drives them through delegates that ask the series model for active indexes,
 * marker locations and the removal of unused markers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Shapes;
using Infragistics;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    public class OfmShapeSeriesView : OfmShapeSeriesViewBase
    {
        #region Properties

        internal NumericMarkerManager MarkerManager { get; }

        internal HashPool<object, Marker> Markers { get; set; }

        private OfmShapeSeries OfmShapeSeriesModel { get; }

        #endregion Properties

        #region Fields

        private bool _lightweightMode;

        /// <summary>
        /// Indexes and Locations are kept between calls and handed back to the model, which returns
        /// the array to keep for the next call.
        /// </summary>
        private int[] Indexes;

        private Point[] Locations;

        #endregion Fields

        #region Methods & Functions

        public OfmShapeSeriesView(OfmShapeSeries model)
            : base(model)
        {
            OfmShapeSeriesModel = model;
            Markers = new HashPool<object, Marker>();
            InitMarkers(Markers);
            // The manager reaches markers, items and positions only through these delegates. The
            // last one reads MarkerCollisionAvoidance each time it is called, so a later change on
            // the series takes effect without rebuilding the manager.
            MarkerManager = new NumericMarkerManager(
                (o) => Markers[o],
                (i) => OfmShapeSeriesModel.AxisInfoCache.FastItemsSource[i],
                RemoveUnusedMarkers,
                GetMarkerLocations,
                GetActiveIndexes,
                () => OfmShapeSeriesModel.MarkerCollisionAvoidance);
        }

        protected override void ApplyData(FrameworkElement element, PathGeometry data)
        {
            // Elements that are not Paths are left without geometry.
            var path = element as System.Windows.Shapes.Path;
            if (path != null)
                path.Data = data;
        }

        /// <summary>
        /// The base chooses the Style first. The static helper then fills Fill and Stroke only
        /// where that style left them null.
        /// </summary>
        protected override void ApplyStyling(FrameworkElement shape, object item)
        {
            base.ApplyStyling(shape, item);

            ApplyStyling(this, shape as System.Windows.Shapes.Path, item);
        }

        /// <summary>
        /// Binds ActualMarkerTemplate to the named property of the series viewer, replacing any
        /// binding set by BindMarkerTemplateToActual.
        /// </summary>
        internal void BindActualToMarkerTemplate(string p)
        {
            var b = new Binding(p) { Source = Model.SeriesViewer };
            Model.SetBinding(OfmShapeSeries.ActualMarkerTemplateProperty, b);
        }

        /// <summary>
        /// Each Bind...ToActual method clears the actual property and then binds it to the matching
        /// user-set property on the series, so the actual value follows that property.
        /// </summary>
        internal void BindMarkerBrushToActual()
        {
            Model.ClearValue(OfmShapeSeries.ActualMarkerBrushProperty);
            Binding b = new Binding("MarkerBrush") { Source = Model };
            Model.SetBinding(OfmShapeSeries.ActualMarkerBrushProperty, b);
        }

        internal void BindMarkerOutlineToActual()
        {
            Model.ClearValue(OfmShapeSeries.ActualMarkerOutlineProperty);
            Binding b = new Binding("MarkerOutline") { Source = Model };
            Model.SetBinding(OfmShapeSeries.ActualMarkerOutlineProperty, b);
        }

        internal void BindMarkerTemplateToActual()
        {
            Model.ClearValue(OfmShapeSeries.ActualMarkerTemplateProperty);
            Binding b = new Binding("MarkerTemplate") { Source = Model };
            Model.SetBinding(OfmShapeSeries.ActualMarkerTemplateProperty, b);
        }

        /// <summary>
        /// Resets the element pool count through the base and empties the marker pool.
        /// </summary>
        protected internal override void ClearRendering()
        {
            base.ClearRendering();
            Markers.Clear();
        }

        /// <summary>
        /// Fill and Stroke are cleared along with the Style, so the static ApplyStyling helper sees
        /// null and reapplies the series brush and outline to a reused Path.
        /// </summary>
        protected override void ClearValues(FrameworkElement element)
        {
            base.ClearValues(element);
            element.ClearValue(System.Windows.Shapes.Path.FillProperty);
            element.ClearValue(System.Windows.Shapes.Path.StrokeProperty);
        }

        internal void DoToAllMarkers(Action<Marker> action)
        {
            Markers.DoToAll(action);
        }

        /// <summary>
        /// Assigns the series' current template directly to each pooled marker and forces a layout
        /// pass on each one.
        /// </summary>
        internal void DoUpdateMarkerTemplates()
        {
            DoToAllMarkers(delegate (Marker m)
            {
                m.ContentTemplate = OfmShapeSeriesModel.ActualMarkerTemplate;
                m.UpdateLayout();
            });
        }

        protected virtual int[] GetActiveIndexes()
        {
            Indexes = OfmShapeSeriesModel.GetActiveIndexes(Markers, Indexes);
            return Indexes;
        }

        protected virtual Point[] GetMarkerLocations()
        {
            Locations = OfmShapeSeriesModel.GetMarkerLocations(this, Markers, Locations, WindowRect, Viewport);
            return Locations;
        }

        /// <summary>
        /// Shapes in this view are always built filled, so parts with fewer than three points
        /// become lines or dots rather than polygons.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        protected override PathGeometry GetShapeGeometry(int i, System.Collections.Generic.List<PointCollection> points)
        {
            return GetShapeGeometry(i, points, true);
        }

        internal void InitMarkers(HashPool<object, Marker> markers)
        {
            markers.Create = this.MarkerCreate;
            markers.Destroy = MarkerDestroy;
            markers.Activate = MarkerActivate;
            markers.Disactivate = MarkerDisactivate;
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Resolved upstream.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        protected internal void MarkerActivate(Marker marker)
        {
            marker.Visibility = Visibility.Visible;
            // A marker that already has a parent is only made visible again, so it is not added to
            // the canvas a second time.
            if (marker.Parent == null)
            {
                MarkerCanvas.Children.Add(marker);
            }
        }

        /// <summary>
        /// In lightweight mode the marker gets no DataContext content, so its Content carries no
        /// series or item. The template binding is set either way. The mode is read only here, so
        /// changing it affects only markers created afterwards.
        /// </summary>
        protected internal Marker MarkerCreate()
        {
            Marker result = new Marker();
            if (!_lightweightMode)
            {
                DataContext dc = new DataContext();
                dc.Series = Model;
                result.Content = dc;
            }

            var b = new Binding("ActualMarkerTemplate") { Source = Model };
            result.SetBinding(Marker.ContentTemplateProperty, b);

            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Resolved upsteam.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        protected internal void MarkerDestroy(Marker marker)
        {
            // Clears the Content and the template binding set in MarkerCreate before the marker is
            // taken off the canvas.
            marker.Content = null;
            marker.ClearValue(Marker.ContentTemplateProperty);
            if (marker.Parent is Panel)
            {
                MarkerCanvas.Children.Remove(marker);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Resolved upstream.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        protected internal void MarkerDisactivate(Marker marker)
        {
            // Deactivation keeps the marker on the canvas, collapsed and with its item cleared, so
            // MarkerActivate only needs to make it visible again.
            DataContext dc = marker.Content as DataContext;
            if (dc != null)
            {
                dc.Item = null;
            }
            marker.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The series does the work on this view's marker pool.
        /// </summary>
        protected virtual void RemoveUnusedMarkers(System.Collections.Generic.IDictionary<Object, OwnedPoint> list)
        {
            OfmShapeSeriesModel.RemoveUnusedMarkers(list, Markers);
        }

        internal void SetUseLightweightMode(bool useLightweight)
        {
            _lightweightMode = useLightweight;
        }
        #endregion Methods & Functions
    }
}
