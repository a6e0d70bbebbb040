/*
 * Wraps an inner chart series of type T inside an outer geographic series, so the outer one can
 * sit in a map while the inner one does the drawing. The inner series comes from CreateSeries
 * during construction; replacing it disables its cursor events and notifies the host view.
 * Rendering, item lookup and visual-data export are forwarded to the inner series, and
 * SeriesViewer, SyncLink and Index changes are copied onto it. The inner series is also collapsed
 * whenever the viewer's window width exceeds VisibleFromScale, and this is rechecked on each
 * window change.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Infragistics.Controls;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.VisualData;
using Infragistics;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmGridSeries;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries
{
    /// <summary>
    /// T is the concrete inner series type; derived classes supply it through CreateSeries.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public abstract class OfmGeographicMapSeriesHost<T> : Series where T : Series
    {
        private T _hostedSeries;
        protected internal T HostedSeries
        {
            get => _hostedSeries;
            internal set
            {
                // Assigning the same instance does nothing. Only a different value, including
                // null, is stored and triggers OnHostedSeriesUpdated.
                if (!Equals(HostedSeries, value))
                {
                    _hostedSeries = value;
                    OnHostedSeriesUpdated();
                }
            }
        }

        internal OfmHostSeriesView<T> HostView { get; set; }

        public override bool IsGeographic => true;

        /// <summary>
        /// Defaults to 1.0. The change callback raises the property-changed notification under the
        /// name matched by the VisibleFromScale case in PropertyUpdatedOverride, which reapplies
        /// the visibility rule.
        /// </summary>
        public static readonly DependencyProperty VisibleFromScaleProperty = DependencyProperty.Register(
            nameof(VisibleFromScale), typeof(double), typeof(OfmGeographicMapSeriesHost<T>),
            new PropertyMetadata(1.0d, (sender, e) =>
            { ((OfmGeographicMapSeriesHost<T>)sender).RaisePropertyChanged(nameof(VisibleFromScale), e.OldValue, e.NewValue); }));

        protected abstract T CreateSeries();

        protected OfmGeographicMapSeriesHost()
        {
            // CreateSeries is called from the base constructor, before any derived constructor
            // body runs, so overrides must not depend on state set there.
            HostedSeries = CreateSeries();
        }

        private void ApplyVisibleFromScale()
        {
            if (SeriesViewer != null && HostedSeries != null)
            {
                // The comparison is strict greater-than. With VisibleFromScale 0.25, a width of
                // 0.5 collapses the inner series, while a width of 0.2 or exactly 0.25 shows it.
                // Only the inner series' visibility changes; the outer series is untouched.
                HostedSeries.Visibility = SeriesViewer.ActualWindowRect.Width > VisibleFromScale ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        protected override SeriesView CreateView()
        {
            return new OfmHostSeriesView<T>(this);
        }

        public double VisibleFromScale
        {
            get => (double)GetValue(VisibleFromScaleProperty);
            set => SetValue(VisibleFromScaleProperty, value);
        }

        protected override void ExportVisualDataOverride(SeriesVisualData svd)
        {
            base.ExportVisualDataOverride(svd);

            if (HostedSeries != null)
            {
                // Inner shapes and markers are appended to the outer export, but Pixels and
                // PixelWidth are replaced outright by the inner values rather than merged.
                var visualData = HostedSeries.ExportVisualData();
                foreach (var shape in visualData.Shapes)
                {
                    svd.Shapes.Add(shape);
                }
                foreach (var markerVisualData in visualData.MarkerShapes)
                {
                    svd.MarkerShapes.Add(markerVisualData);
                }
                svd.Pixels = visualData.Pixels;
                svd.PixelWidth = visualData.PixelWidth;
            }
        }

        public override object GetItem(Point world)
        {
            // Looks up the item at the same world point in the inner series, returning null when
            // none is hosted.
            return HostedSeries == null ? null : GetSeriesItem(HostedSeries, world);
        }

        protected virtual void OnHostedSeriesUpdated()
        {
            if (HostedSeries == null)
            {
                return;
            }

            // Cursor events are turned off on the new inner series before the view is notified. A
            // null series skips both steps.
            DisableCursorEventsForSeries(HostedSeries);
            HostView.OnHostedSeriesUpdated();
        }

        protected override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);
            // CreateView here builds an OfmHostSeriesView<T>, so the cast holds for that view. The
            // cached HostView receives the forwarded notifications below.
            HostView = (OfmHostSeriesView<T>) view;
        }

        // This does not support setters for yMemberPath, xMemberPath, zMemberPath or label
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            switch (propertyName)
            {
                case "SeriesViewer":
                    // Without an inner series, this case returns before the window-rect
                    // subscription is moved, so no handler is attached to the new viewer.
                    if (HostedSeries == null)
                    {
                        return;
                    }

                    HostedSeries.SeriesViewer = SeriesViewer;

                    // Detaching from the previous viewer and attaching to the new one keeps a
                    // single window-rect handler, so only the current viewer drives
                    // ApplyVisibleFromScale.
                    if (oldValue is SeriesViewer prevSeriesViewer)
                    {
                        prevSeriesViewer.ActualWindowRectChanged -= SeriesViewer_ActualWindowRectChanged;
                    }

                    if (SeriesViewer != null)
                    {
                        SeriesViewer.ActualWindowRectChanged += SeriesViewer_ActualWindowRectChanged;
                    }

                    ApplyVisibleFromScale();
                    break;
                case "SyncLink":
                    if (HostedSeries != null)
                    {
                        HostedSeries.SyncLink = SyncLink;
                    }

                    break;
                case "VisibleFromScale":
                    ApplyVisibleFromScale();
                    break;
                case "Index":
                    if (HostedSeries != null)
                    {
                        HostedSeries.Index = Index;
                    }

                    break;
                case "ItemsSource":
                    // These four cases leave the inner series alone and let the host view react to
                    // the change.
                    HostView.OnItemsSourceUpdated();
                    break;
                case "Resolution":
                    HostView.OnResolutionUpdated();
                    break;
                case "TransitionDuration":
                    HostView.OnTransitionDurationUpdated();
                    break;
                case "Opacity":
                    HostView.OnOpacityUpdated();
                    break;
            }
        }

        public override void RenderAlternateView(Rect viewportRect, Rect windowRect, RenderSurface surface, string viewIdentifier,
            double effectiveScalingRatio)
        {
            // Only the inner series renders into alternate views; the outer series draws nothing
            // there itself.
            HostedSeries?.RenderAlternateView(viewportRect, windowRect, surface, viewIdentifier, effectiveScalingRatio);
        }

        public override void RenderSeries(bool animate)
        {
            base.RenderSeries(animate);

            // Base rendering runs first, then the inner series renders with the same animate flag.
            HostedSeries?.RenderSeries(animate);
        }

        protected override Series ResolveHostedSeries()
        {
            // Reports the inner series to the chart framework as the series this one hosts.
            return HostedSeries;
        }

        private void SeriesViewer_ActualWindowRectChanged(object sender, RectChangedEventArgs e)
        {
            // Runs on every change of the current viewer's actual window rect, so visibility
            // follows the window width as it changes.
            ApplyVisibleFromScale();
        }
    }
}
