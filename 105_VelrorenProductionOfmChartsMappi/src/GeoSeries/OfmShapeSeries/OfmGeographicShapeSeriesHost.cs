/*
 * Wraps a second Series, created through CreateSeries in the constructor, and makes it act as part
 * of this one on a geographic viewer. Viewer, sync link and index changes are copied straight onto
 * the hosted series. Items source, resolution, transition duration and opacity changes go through
 * the OfmHostShapeSeriesView kept in HostView. Rendering and visual-data export delegate to the
 * hosted series, and GetItem hit-tests the visuals under the mouse. The hosted series is collapsed
 * or shown by comparing the viewer's window width with VisibleFromScale, and this is rechecked
 * whenever that window changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.VisualData;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    public abstract class OfmGeographicShapeSeriesHost<T>
        : Series where T : Series
    {
        #region "VisibleFromScale" const members and properties.

        /// <summary>
        /// Default is 1.0. The callback raises the name matched by the VisibleFromScale case below,
        /// so visibility is reapplied as soon as the threshold changes.
        /// </summary>
        public static readonly DependencyProperty VisibleFromScaleProperty =
            DependencyProperty.Register("VisibleFromScale", typeof(double), typeof(OfmGeographicShapeSeriesHost<T>), new PropertyMetadata(
                                                                                                                                           1.0,
                                                                                                                                           (
                                                                                                                                               sender,
                                                                                                                                               e
                                                                                                                                               ) =>
                                                                                                                                           {
                                                                                                                                               var series =
                                                                                                                                                   sender as
                                                                                                                                                       OfmGeographicShapeSeriesHost<T>;
                                                                                                                                               series.RaisePropertyChanged("VisibleFromScale", e.OldValue, e.NewValue);
                                                                                                                                           }));
        #endregion

        #region Protected Properties



/// <summary>
/// The setter is private and ignores a value equal to the current one, so OnHostedSeriesUpdated
/// runs only when a different series is assigned. In this class that happens once, from the
/// constructor.
/// </summary>
protected internal T HostedSeries { get { return _hostedSeries; } private set { if (!object.Equals(this.HostedSeries, value)) { _hostedSeries = value; this.OnHostedSeriesUpdated(); } } }
private T _hostedSeries;
internal OfmHostShapeSeriesView<T> HostView { get; set; }
        
protected abstract T CreateSeries();
#endregion
        static OfmGeographicShapeSeriesHost()
        {
}
/// <summary>
/// This list is reused by every GetItem call and cleared first each time. It holds at most one
/// element, because the hit-test callback stops after its first match.
/// </summary>
private readonly List<DependencyObject> hitResultsList = new List<DependencyObject>() ; protected OfmGeographicShapeSeriesHost()
        {
// The virtual CreateSeries runs here, before any derived constructor body. The assignment goes
// through the setter, so OnHostedSeriesUpdated fires immediately.
HostedSeries = CreateSeries();
}

/// <summary>
/// Example: with VisibleFromScale 0.25, a window width of 0.5 collapses the hosted series and a
/// width of 0.2 shows it. A width exactly equal to the threshold counts as visible. Nothing changes
/// while the viewer or the hosted series is null.
/// </summary>
private void ApplyVisibleFromScale()
{
                // apply visibility strategy to the hosted series explicitly.
                if (this.SeriesViewer != null && this.HostedSeries != null)
                        HostedSeries.Visibility = SeriesViewer.ActualWindowRect.Width > this.VisibleFromScale ? Visibility.Collapsed : Visibility.Visible;
}
protected override SeriesView CreateView()
{
return new OfmHostShapeSeriesView<T>(this);
}
/// <summary>
/// Appends the hosted series' shapes and marker shapes to this export and takes its pixel buffer
/// and width outright.
/// </summary>
protected override void ExportVisualDataOverride(SeriesVisualData svd)
{
base.ExportVisualDataOverride(svd);

if (null != this.HostedSeries)
{
SeriesVisualData hsvd = this.HostedSeries.ExportVisualData();
foreach (var p in hsvd.Shapes) svd.Shapes.Add(p);
foreach (var p in hsvd.MarkerShapes) svd.MarkerShapes.Add(p);
svd.Pixels = hsvd.Pixels;
svd.PixelWidth = hsvd.PixelWidth;
}
}
public override object GetItem(Point world)
{
// The world argument is not used; the position comes from the current mouse location relative to
// this series.
Point screenPoint = Mouse.GetPosition(this);
hitResultsList.Clear();
VisualTreeHelper.HitTest(this, null, ShapeSeriesHitTestResult, new PointHitTestParameters(screenPoint));
// Returns the hit element itself, not its data item, or null when nothing qualified.
return hitResultsList.FirstOrDefault();
}
public HitTestResultBehavior ShapeSeriesHitTestResult(HitTestResult result)
{if (result != null)
{
var element = result.VisualHit as FrameworkElement;
// An element qualifies only if its DataContext is a DataContext with a non-null Item. The walk
// stops at the first match, so the topmost qualifying element wins.
if (null != (element?.DataContext as DataContext)?.Item)
{
hitResultsList.Add(element);
return HitTestResultBehavior.Stop;
}
}
return HitTestResultBehavior.Continue;
}
        protected virtual void OnHostedSeriesUpdated()
        {
            DisableCursorEventsForSeries(HostedSeries);
            this.HostView.OnHostedSeriesUpdated();
        }

        protected override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);

            this.HostView = (OfmHostShapeSeriesView<T>)view;
        }
protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
{
// Returns before even the base handler, so crosshair moves cause no work here.
if (propertyName == "CrosshairPoint") return;

base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
switch(propertyName)
{
case "SeriesViewer":
this.HostedSeries.SeriesViewer = this.SeriesViewer;

// Moves the window-change subscription from the previous viewer to the new one, so only the
// current viewer drives visibility. Visibility is then applied at once for the new window.
var oldSeriesViewer = oldValue as SeriesViewer;
if (oldSeriesViewer != null)
        oldSeriesViewer.ActualWindowRectChanged -= SeriesViewer_ActualWindowRectChanged;

if (this.SeriesViewer != null)
this.SeriesViewer.ActualWindowRectChanged += SeriesViewer_ActualWindowRectChanged;
ApplyVisibleFromScale();
break;
case "SyncLink":
this.HostedSeries.SyncLink = this.SyncLink;
break;
case "VisibleFromScale":
ApplyVisibleFromScale();
break;
case "Index":
HostedSeries.Index = Index;
break;
case "ItemsSource":
this.HostView.OnItemsSourceUpdated();
break;
case "Resolution":
this.HostView.OnResolutionUpdated();
break;
case "TransitionDuration":
this.HostView.OnTransitionDurationUpdated();
break;
case "Opacity":
this.HostView.OnOpacityUpdated();
break;
}
}
public override void RenderAlternateView(Rect viewportRect, Rect windowRect, RenderSurface surface, string viewIdentifier, double effectiveScalingRatio)
{
// There is no base call, so only the hosted series draws alternate views, and nothing is drawn
// when it is null.
this.HostedSeries?.RenderAlternateView(viewportRect, windowRect, surface, viewIdentifier, effectiveScalingRatio);
}
public override void RenderSeries(bool animate)
{
// The wrapper renders first, then the hosted series with the same animate flag.
base.RenderSeries(animate);

this.HostedSeries?.RenderSeries(animate);
}
protected override Series ResolveHostedSeries()
{
return HostedSeries;
}
private void SeriesViewer_ActualWindowRectChanged(object sender, Infragistics.RectChangedEventArgs e)
{
ApplyVisibleFromScale();
}
        public override bool IsGeographic => true;

        public double VisibleFromScale
        {
            get
            {
                return (double)this.GetValue(OfmGeographicShapeSeriesHost<T>.VisibleFromScaleProperty);
            }
            set
            {
                base.SetValue(OfmGeographicShapeSeriesHost<T>.VisibleFromScaleProperty, value);
            }
        }
    }
}
