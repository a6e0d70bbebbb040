/*
 * Defines a WPF map series host that renders points located by latitude and longitude member paths
 * through a hosted OfmGeoBubbleSeries and an OfmGeographicBubbleSeriesView. Dependency properties
 * registered in the static constructor raise named change notifications, and
 * PropertyUpdatedOverride routes most of those names to matching hooks on the view, which applies
 * them. A right-button drag on a point moves that point's per-entity offset: OnMouseDown records
 * an anchor, OnPreviewMouseMove rewrites the offset and re-renders, and OnMouseUp clears the drag
 * state. Dispose drops the hosted series' buffers and the bitmaps of its view and super view, then
 * detaches the hosted series.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries
{
    /// <summary>
    /// Host control built on OfmGeographicMapSeriesHost for OfmGeoBubbleSeries; it holds the public
    /// bindable settings while the hosted series and view do the drawing, and it implements
    /// IDisposable so its owner can release the render buffers.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OfmGeographicBubbleSeries : OfmGeographicMapSeriesHost<OfmGeoBubbleSeries>, IDisposable
    {
        /// <summary>
        /// Backing dependency properties, all assigned in the static constructor; each one's change
        /// callback reports the old and new value under the property's own name.
        /// </summary>
        public static readonly DependencyProperty ColorScaleProperty;
        public static readonly DependencyProperty LatitudeMemberPathProperty;
        public static readonly DependencyProperty LongitudeMemberPathProperty;
        public static readonly DependencyProperty DefaultRadiusProperty;
        public static readonly DependencyProperty DefaultFillProperty;
        public static readonly DependencyProperty DefaultShapeProperty;
        public static readonly DependencyProperty PointSizeActionProperty;
        public static readonly DependencyProperty PointColorActionProperty;
        public static readonly DependencyProperty PointShapeActionProperty;
        public static readonly DependencyProperty UseHeatMapProperty;
        public static readonly DependencyProperty ShowLabelsProperty;
        public static readonly DependencyProperty ShowHighlightsProperty;
        public static readonly DependencyProperty LabelSettingsProperty;
        public static readonly DependencyProperty SplitOverlapsProperty;
        public static readonly DependencyProperty SizeByMaxProperty;
        public static readonly DependencyProperty SizeByMinProperty;
        public static readonly DependencyProperty ColorByMaxProperty;
        public static readonly DependencyProperty ColorByMinProperty;
        public static readonly DependencyProperty LabelNameTypeProperty;
        public static readonly DependencyProperty MinRadiusProperty;
        public static readonly DependencyProperty MaxRadiusProperty;
        
        /// <summary>
        /// Registered the same way as the others, but only ShowEmptyPoints and ShowZeroPoints have
        /// a case in PropertyUpdatedOverride; ShowHollowPoints gets no view hook in this class.
        /// </summary>
        public static readonly DependencyProperty ShowEmptyPointsProperty;
        public static readonly DependencyProperty ShowHollowPointsProperty;
        public static readonly DependencyProperty ShowZeroPointsProperty;

        /// <summary>
        /// Drag anchor: the cursor position at the right-button press minus the entity's offset at
        /// that moment, in this control's coordinates; null whenever no drag is in progress.
        /// </summary>
        private Point? mousePoint;
        /// <summary>
        /// Offset object of the entity being dragged, taken from the IGeoOffset in Tag;
        /// OnPreviewMouseMove writes to it and OnMouseUp sets this field back to null.
        /// </summary>
        private GeoPointOffset mouseOffset;

        /// <summary>
        /// Registers each property with a default value and a callback that casts the sender to
        /// this type and calls RaisePropertyChanged with the property name, which is the same
        /// string PropertyUpdatedOverride switches on, so a name changed in one place must be
        /// changed in the other.
        /// </summary>
        static OfmGeographicBubbleSeries()
        {
            // The two member paths default to the names Latitude and Longitude; each change
            // reaches its own view hook.
            OfmGeographicBubbleSeries.LatitudeMemberPathProperty = DependencyProperty.Register("LatitudeMemberPath", typeof(string), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)"Latitude", new PropertyChangedCallback((sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("LatitudeMemberPath", e.OldValue, e.NewValue))));
            OfmGeographicBubbleSeries.LongitudeMemberPathProperty = DependencyProperty.Register("LongitudeMemberPath", typeof(string), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)"Longitude", new PropertyChangedCallback((sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("LongitudeMemberPath", e.OldValue, e.NewValue))));
            // PointSizeAction, PointColorAction and PointShapeAction all start as
            // GeoPointAction.Global and each has a separate view hook.
            OfmGeographicBubbleSeries.PointSizeActionProperty = DependencyProperty.Register("PointSizeAction", typeof(GeoPointAction), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)GeoPointAction.Global, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("PointSizeAction", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.PointColorActionProperty = DependencyProperty.Register("PointColorAction", typeof(GeoPointAction), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)GeoPointAction.Global, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("PointColorAction", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.PointShapeActionProperty = DependencyProperty.Register("PointShapeAction", typeof(GeoPointAction), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)GeoPointAction.Global, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("PointShapeAction", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.UseHeatMapProperty = DependencyProperty.Register("UseHeatMap", typeof(bool), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)false, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("UseHeatMap", e.OldValue, e.NewValue)));
            // ColorScale starts as null, so the view sees no scale until one is assigned.
            OfmGeographicBubbleSeries.ColorScaleProperty = DependencyProperty.Register("ColorScale", typeof(OfmColorScale), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)null, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("ColorScale", e.OldValue, e.NewValue)));
            // Registered as int, so values must be boxed ints; SetValue rejects a value of another
            // type such as a double.
            OfmGeographicBubbleSeries.DefaultRadiusProperty = DependencyProperty.Register("DefaultRadius", typeof(int), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)4, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("DefaultRadius", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.DefaultFillProperty = DependencyProperty.Register("DefaultFill", typeof(Color), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)Colors.Green, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("DefaultFill", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.DefaultShapeProperty = DependencyProperty.Register("DefaultShape", typeof(GeoShape), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)GeoShape.Circle, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("DefaultShape", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.ShowLabelsProperty = DependencyProperty.Register("ShowLabels", typeof(bool), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)false, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("ShowLabels", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.ShowHighlightsProperty = DependencyProperty.Register("ShowHighlights", typeof(bool), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)false, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("ShowHighlights", e.OldValue, e.NewValue)));
            // The default AxisLabelSettings is created once in this static constructor, so every
            // series that never sets LabelSettings reads the same instance.
            OfmGeographicBubbleSeries.LabelSettingsProperty = DependencyProperty.Register("LabelSettings", typeof(AxisLabelSettings), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)new AxisLabelSettings(), (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("LabelSettings", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.SplitOverlapsProperty = DependencyProperty.Register("SplitOverlaps", typeof(bool), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)false, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("SplitOverlaps", e.OldValue, e.NewValue)));
            // SizeByMin, SizeByMax, ColorByMin and ColorByMax all default to 0.0 and have no case
            // in PropertyUpdatedOverride.
            OfmGeographicBubbleSeries.SizeByMinProperty = DependencyProperty.Register("SizeByMin", typeof(double), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)0.0, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("SizeByMin", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.SizeByMaxProperty = DependencyProperty.Register("SizeByMax", typeof(double), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)0.0, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("SizeByMax", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.ColorByMinProperty = DependencyProperty.Register("ColorByMin", typeof(double), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)0.0, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("ColorByMin", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.ColorByMaxProperty = DependencyProperty.Register("ColorByMax", typeof(double), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)0.0, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("ColorByMax", e.OldValue, e.NewValue)));
            // LabelNameType defaults to CompletionLabelType.EntityName and, like the bounds above,
            // has no view hook in the dispatch switch.
            OfmGeographicBubbleSeries.LabelNameTypeProperty = DependencyProperty.Register("LabelNameType", typeof(CompletionLabelType), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)CompletionLabelType.EntityName, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("LabelNameType", e.OldValue, e.NewValue)));
            // Radius defaults: MinRadius 3, MaxRadius 30 and DefaultRadius 4; nothing in this
            // class enforces an order between them.
            OfmGeographicBubbleSeries.MinRadiusProperty = DependencyProperty.Register("MinRadius", typeof(int), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)3, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("MinRadius", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.MaxRadiusProperty = DependencyProperty.Register("MaxRadius", typeof(int), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)30, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("MaxRadius", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.ShowEmptyPointsProperty = DependencyProperty.Register("ShowEmptyPoints", typeof(bool), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)false, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("ShowEmptyPoints", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.ShowHollowPointsProperty = DependencyProperty.Register("ShowHollowPoints", typeof(bool), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)false, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("ShowHollowPoints", e.OldValue, e.NewValue)));
            OfmGeographicBubbleSeries.ShowZeroPointsProperty = DependencyProperty.Register("ShowZeroPoints", typeof(bool), typeof(OfmGeographicBubbleSeries), new PropertyMetadata((object)false, (sender, e) => ((OfmGeographicBubbleSeries)sender).RaisePropertyChanged("ShowZeroPoints", e.OldValue, e.NewValue)));
        }

        /// <summary>
        /// Setting DefaultStyleKey makes WPF look up this control's default template by this type
        /// instead of by the base type.
        /// </summary>
        public OfmGeographicBubbleSeries()
        {
            DefaultStyleKey = typeof(OfmGeographicBubbleSeries);
        }

        /// <summary>
        /// Host factory override; passing this control lets the hosted series reach the settings
        /// exposed here.
        /// </summary>
        protected override OfmGeoBubbleSeries CreateSeries()
        {
            return new OfmGeoBubbleSeries(this);
        }

        /// <summary>
        /// OnViewCreated casts the view it receives to OfmGeographicBubbleSeriesView, so this
        /// factory and that cast must stay in agreement.
        /// </summary>
        protected override SeriesView CreateView()
        {
            return new OfmGeographicBubbleSeriesView(this);
        }

        protected override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);
            // A view of any other type would throw InvalidCastException here; the stored reference
            // is what the dispatch and drag code use.
            this.OfmBubbleView = (OfmGeographicBubbleSeriesView)view;
        }

        /// <summary>
        /// Runs the base handling first, then forwards each recognised name to one view hook.
        /// OfmBubbleView is used without a null check, so the names handled here expect the view to
        /// have been created. Names with no case, such as ShowHollowPoints, the SizeBy and ColorBy
        /// bounds and LabelNameType, get only the base handling.
        /// </summary>
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            switch (propertyName)
            {
                // SeriesViewer is not registered in this file, yet it arrives through the same
                // notification and is forwarded like the properties above.
                case "SeriesViewer":
                    this.OfmBubbleView.OnSeriesViewerUpdated();
                    break;
                case "LongitudeMemberPath":
                    this.OfmBubbleView.OnLongitudeMemberPathUpdated();
                    break;
                case "LatitudeMemberPath":
                    this.OfmBubbleView.OnLatitudeMemberPathUpdated();
                    break;
                case "PointSizeAction":
                    this.OfmBubbleView.OnPointSizeActionUpdated();
                    break;
                case "PointColorAction":
                    this.OfmBubbleView.OnPointColorActionUpdated();
                    break;
                case "PointShapeAction":
                    this.OfmBubbleView.OnPointShapeActionUpdated();
                    break;
                case "UseHeatMap":
                    this.OfmBubbleView.OnUseHeatMapUpdated();
                    break;
                case "ShowEmptyPoints":
                    this.OfmBubbleView.OnShowEmptyPointsUpdated();
                    break;
                case "ShowZeroPoints":
                    this.OfmBubbleView.OnShowZeroPointsUpdated();
                    break;
                case "ColorScale":
                    this.OfmBubbleView.OnColorScalePropertyUpdated();
                    break;
                case "DefaultRadius":
                    this.OfmBubbleView.OnDefaultRadiusPropertyUpdated();
                    break;
                case "DefaultFill":
                    this.OfmBubbleView.OnDefaultFillPropertyUpdated();
                    break;
                case "DefaultShape":
                    this.OfmBubbleView.OnDefaultShapePropertyUpdated();
                    break;
                case "ShowLabels":
                    this.OfmBubbleView.OnShowLabelsPropertyUpdated();
                    break;
                case "ShowHighlights":
                    this.OfmBubbleView.OnShowHighlightsPropertyUpdated();
                    break;
                case "LabelSettings":
                    this.OfmBubbleView.OnLabelSettingsPropertyUpdated();
                    break;
                case "SplitOverlaps":
                    this.OfmBubbleView.OnSplitOverlapsPropertyUpdated();
                    break;
                case "MinRadius":
                    this.OfmBubbleView.OnSplitOverlapsPropertyUpdated();
                    break;
                case "MaxRadius":
                    this.OfmBubbleView.OnSplitOverlapsPropertyUpdated();
                    break;
            }
        }

        public OfmColorScale ColorScale
        {
            get
            {
                return (OfmColorScale)this.GetValue(ColorScaleProperty);
            }
            set
            {
                this.SetValue(ColorScaleProperty, (object)value);
            }
        }

        public bool ShowEmptyPoints
        {
            get
            {
                return (bool)GetValue(ShowEmptyPointsProperty);
            }
            set
            {
                SetValue(ShowEmptyPointsProperty, value);
            }
        }

        public bool ShowHollowPoints
        {
            get
            {
                return (bool)GetValue(ShowHollowPointsProperty);
            }
            set
            {
                SetValue(ShowHollowPointsProperty, value);
            }
        }

        public bool ShowZeroPoints
        {
            get
            {
                return (bool)GetValue(ShowZeroPointsProperty);
            }
            set
            {
                SetValue(ShowZeroPointsProperty, value);
            }
        }

        /// <summary>
        /// Typed reference set in OnViewCreated; the property dispatch and the drag redraws reach
        /// the view and its model through it.
        /// </summary>
        internal OfmGeographicBubbleSeriesView OfmBubbleView { get; set; }

        public string LatitudeMemberPath
        {
            get
            {
                return (string)this.GetValue(LatitudeMemberPathProperty);
            }
            set
            {
                this.SetValue(LatitudeMemberPathProperty, (object)value);
            }
        }

        public string LongitudeMemberPath
        {
            get
            {
                return (string)this.GetValue(LongitudeMemberPathProperty);
            }
            set
            {
                this.SetValue(LongitudeMemberPathProperty, (object)value);
            }
        }

        public bool ShowLabels
        {
            get
            {
                return (bool)GetValue(ShowLabelsProperty);
            }
            set
            {
                SetValue(ShowLabelsProperty, value);
            }
        }

        public bool ShowHighlights
        {
            get
            {
                return (bool)GetValue(ShowHighlightsProperty);
            }
            set
            {
                SetValue(ShowHighlightsProperty, value);
            }
        }

        public bool SplitOverlaps
        {
            get
            {
                return (bool)GetValue(SplitOverlapsProperty);
            }
            set
            {
                SetValue(SplitOverlapsProperty, value);
            }
        }

        public AxisLabelSettings LabelSettings
        {
            get
            {
                return (AxisLabelSettings)GetValue(LabelSettingsProperty);
            }
            set
            {
                SetValue(LabelSettingsProperty, value);
            }
        }

        /// <summary>
        /// Getter casts straight to GeoPointAction, which holds because the property is registered
        /// with that type and a matching default.
        /// </summary>
        public GeoPointAction PointSizeAction
        {
            get
            {
                return (GeoPointAction)this.GetValue(PointSizeActionProperty);
            }
            set
            {
                this.SetValue(PointSizeActionProperty, (object)value);
            }
        }

        public GeoPointAction PointColorAction
        {
            get
            {
                return (GeoPointAction)this.GetValue(PointColorActionProperty);
            }
            set
            {
                this.SetValue(PointColorActionProperty, (object)value);
            }
        }

        public GeoPointAction PointShapeAction
        {
            get
            {
                return (GeoPointAction)this.GetValue(PointShapeActionProperty);
            }
            set
            {
                this.SetValue(PointShapeActionProperty, (object)value);
            }
        }

        /// <summary>
        /// UseHeatMap defaults to false; changes reach the view through OnUseHeatMapUpdated.
        /// </summary>
        public bool UseHeatMap
        {
            get
            {
                return (bool)GetValue(UseHeatMapProperty);
            }
            set
            {
                SetValue(UseHeatMapProperty, value);
            }
        }

        /// <summary>
        /// Getter casts straight to int, which holds because the property is registered as int with
        /// a default of 4.
        /// </summary>
        public int DefaultRadius
        {
            get
            {
                return (int)GetValue(DefaultRadiusProperty);
            }
            set
            {
                SetValue(DefaultRadiusProperty, value);
            }
        }

        /// <summary>
        /// Defaults to Colors.Green.
        /// </summary>
        public Color DefaultFill
        {
            get
            {
                return (Color)GetValue(DefaultFillProperty);
            }
            set
            {
                SetValue(DefaultFillProperty, value);
            }
        }
        /// <summary>
        /// Defaults to GeoShape.Circle.
        /// </summary>
        public GeoShape DefaultShape
        {
            get
            {
                return (GeoShape)GetValue(DefaultShapeProperty);
            }
            set
            {
                SetValue(DefaultShapeProperty, value);
            }
        }
        public int MaxRadius
        {
            get
            {
                return (int)GetValue(MaxRadiusProperty);
            }
            set
            {
                SetValue(MaxRadiusProperty, value);
            }
        }
        public int MinRadius
        {
            get
            {
                return (int)GetValue(MinRadiusProperty);
            }
            set
            {
                SetValue(MinRadiusProperty, value);
            }
        }

        /// <summary>
        /// Stored without validation; SizeByMin greater than SizeByMax is not rejected here.
        /// </summary>
        public double SizeByMin
        {
            get
            {
                return (double)this.GetValue(SizeByMinProperty);
            }
            set
            {
                this.SetValue(SizeByMinProperty, (object)value);
            }
        }

        public double SizeByMax
        {
            get
            {
                return (double)this.GetValue(SizeByMaxProperty);
            }
            set
            {
                this.SetValue(SizeByMaxProperty, (object)value);
            }
        }

        /// <summary>
        /// Same pattern as the SizeBy pair: double values defaulting to 0.0 with no check between
        /// minimum and maximum.
        /// </summary>
        public double ColorByMin
        {
            get
            {
                return (double)GetValue(ColorByMinProperty);
            }
            set
            {
                SetValue(ColorByMinProperty, value);
            }
        }

        public double ColorByMax
        {
            get
            {
                return (double)GetValue(ColorByMaxProperty);
            }
            set
            {
                SetValue(ColorByMaxProperty, value);
            }
        }

        /// <summary>
        /// Label name type
        /// </summary>
        public CompletionLabelType LabelNameType
        {
            get
            {
                return (CompletionLabelType)GetValue(LabelNameTypeProperty);
            }
            set
            {
                SetValue(LabelNameTypeProperty, value);
            }
        }

        /// <summary>
        /// 容许MouseLeave和MouseEnter使用延迟更新数据
        /// </summary>
        protected override bool UseDeferredMouseEnterAndLeave
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Starts a point drag. Only the right button counts; the click position is converted to
        /// world coordinates and hit-tested with GetItem, and only a GeoPoint result continues. The
        /// base OnMouseDown is not called.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Right)
            {
                return;
            }

            var point = e.GetPosition(this);
            var pos = GetItem(ToWorldPosition(point)) as GeoPoint;
            if (pos == null)
            {
                return;
            }

            // Offsets are kept per entity name by the object placed in Tag; without an IGeoOffset
            // there no anchor is recorded, yet the event is still marked handled because a point
            // was hit.
            IGeoOffset offset = Tag as IGeoOffset;
            if (offset != null)
            {
                mouseOffset = offset.GetOrAddOffset(pos.EntityName);
                // Anchor equals cursor minus current offset. Example: an offset of (10, 5) and a
                // press at (100, 100) give an anchor of (90, 95).
                mousePoint = new Point(point.X - mouseOffset.Offset.X, point.Y - mouseOffset.Offset.Y);
            }
            e.Handled = true;
        }

        /// <summary>
        /// The base runs first; the drag step acts only while both the anchor and the offset object
        /// set by OnMouseDown are present.
        /// </summary>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);

            if (!this.mousePoint.HasValue || mouseOffset == null)
            {
                return;
            }
            var point = e.GetPosition(this);
            // New offset equals cursor minus anchor, which is the starting offset plus the
            // cursor's movement since the press. Continuing the example, moving to (120, 110) sets
            // the offset to (30, 15).
            double x = point.X - this.mousePoint.Value.X;
            double y = point.Y - this.mousePoint.Value.Y;

            mouseOffset.Offset = new Point(x, y);
            // Redraws the model on every move event so the point follows the cursor; the same
            // false argument is used on release.
            OfmBubbleView.OfmGeographicBubbleModel.RenderSeries(false);

            e.Handled = true;
        }

        /// <summary>
        /// Ends the drag. The offset object keeps the value last written by the move handler; only
        /// this control's references are cleared, so later moves are ignored, and the series is
        /// redrawn once more.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);

            // A release without a drag in progress, including any left-button release, only gets
            // the base handling and stays unhandled.
            if (!this.mousePoint.HasValue || mouseOffset == null)
            {
                return;
            }
            mouseOffset = null;

            mousePoint = null;
            OfmBubbleView.OfmGeographicBubbleModel.RenderSeries(false);

            e.Handled = true;
        }

        /// <summary>
        /// Drops references to the hosted series' colour, index, pixel and value buffers, unbinds
        /// its ItemsSource, then clears the pixel and bitmap references of the series view and the
        /// super view. HostedSeries is dereferenced without a check and set to null at the end, so
        /// a second call dereferences null.
        /// </summary>
        public void Dispose()
        {
            this.HostedSeries._colors = null;
            this.HostedSeries._itemIndexes = null;
            this.HostedSeries._pixels = null;
            this.HostedSeries._values = null;

            this.HostedSeries.ItemsSource = null;
            // The view's buffers are cleared only when it is an OfmGeoBubbleSeriesView; a view of
            // any other type keeps them.
            var seriesView = this.HostedSeries.View as OfmGeoBubbleSeriesView;

            if (seriesView != null)
            {
                seriesView._pixels = null;
                // The null-conditional skips Freeze when no bitmap exists; the reference is
                // dropped in either case.
                seriesView._bitmap?.Freeze();
                seriesView._bitmap = null;
                seriesView._image = null;
            }

            var superView = this.HostedSeries.SuperView;
            if (superView != null)
            {
                superView._pixels = null;
                superView._bitmap = null;
            }

            // Done last because every step above reaches the hosted series through this property.
            this.HostedSeries = null;
        }
    }
}
