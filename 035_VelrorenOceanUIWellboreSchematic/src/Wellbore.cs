/*
 * Lays out and draws a wellbore schematic as a single WPF element that owns a vertical view
 * (tubular strings, formation layers, annotation items), a depth axis, label tracks and any
 * sidetrack wellbores, and can switch the displayed visual to a 2D or 3D trajectory view. Model
 * changes set a dirty flag; the next MeasureOverride runs ProcessConfig to rebuild hole profiles,
 * depth statistics, volumes and view depths, then collects depth points, and ArrangeOverride turns
 * those points into a depth mapping on the shared WellboreTransform before placing children.
 * Dragging goes PrepareDragItem or DragItemCreate, repeated DragItemUpdate, then DragItemDrop,
 * with DragItemDelete clearing hotspots. BeginUpdate/EndUpdate silence change events during batch
 * edits.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Visual children are ordered as the current view, the depth axis, the label tracks in reverse
    /// order, then sidetrack wellbores; VisualChildrenCount, GetVisualChild and LogicalChildren all
    /// depend on that order.
    /// </summary>
    public class Wellbore : FrameworkElement, ICustomData
    {
        #region Fields (86) 

        /// <summary>
        /// Inherited and affecting measure, so a change relayouts this element and its descendants;
        /// OnFormationMarginChanged also remeasures the formation layer string directly.
        /// </summary>
        internal static readonly DependencyProperty FormationLeftMarginProperty = DependencyProperty.RegisterAttached("FormationLeftMargin", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(5.0, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(OnFormationMarginChanged)));
        internal static readonly DependencyProperty FormationRightMarginProperty = DependencyProperty.RegisterAttached("FormationRightMargin", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(5.0, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(OnFormationMarginChanged)));
        /// <summary>
        /// Raised by BeginUpdate, cleared by EndUpdate, and held temporarily by AddHoleProfile;
        /// while it is true, property and collection routed events and the item created, moved,
        /// deleted, deleting and string created events are not raised.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>
        /// Changing the view swaps which visual sits at child index 0 (see OnViewChanged) and,
        /// because of AffectsParentMeasure, also asks the parent to remeasure.
        /// </summary>
        internal static readonly DependencyProperty ViewProperty = DependencyProperty.RegisterAttached("View", typeof(WellboreView), typeof(Wellbore), new FrameworkPropertyMetadata(WellboreView.Vertical, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsParentMeasure, new PropertyChangedCallback(OnViewChanged)));

        /// <summary>
        /// Maps world coordinates (radial offset, depth) to pixels; its Viewport and ViewRect are
        /// written in both measure and arrange, and its world range by UpdateTransformWorldCoords.
        /// </summary>
        private readonly WellboreTransform transform;
        private DisplayUnits displayUnits;
        /// <summary>
        /// Records which end of the depth range the user is zooming; UpdateZoomRange reads it
        /// through ActiveZoomControl.
        /// </summary>
        private ZoomControl zoomControl;
        private bool isZooming = false;
        /// <summary>
        /// Zero means "not set": the getter then derives a height from the axis font, and
        /// ShouldSerializeFixedDepthMappingHeight skips serialization.
        /// </summary>
        private double fixedDepthMappingHeight = 0;
        /// <summary>
        /// Together with TrackingReference this drives RenderTrackingLine, which draws a horizontal
        /// line only while the flag is true.
        /// </summary>
        internal static readonly DependencyProperty IsTrackingActiveProperty = DependencyProperty.RegisterAttached("IsTrackingActive", typeof(bool), typeof(Wellbore), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnPropertyChanged)) { Inherits = true });
        /// <summary>
        /// A Y pixel position in wellbore coordinates, not a depth; ZoomReferenceDepth converts it
        /// and clamps values outside the viewport.
        /// </summary>
        private double zoomReference;
        internal static readonly DependencyProperty TrackingReferenceProperty = DependencyProperty.RegisterAttached("TrackingReference", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnPropertyChanged)) { Inherits = true });

        private readonly LabelTrackCollection labelTracks;
        private DepthAxis depthAxis;
        /// <summary>
        /// The three counters are rebuilt by each MeasureLabelTracks pass and count only tracks
        /// that have labels and at least one visible child; ArrangeOverride reads
        /// leftLabelTrackCount to drop trailing padding.
        /// </summary>
        private int flexLabelTrackCount = 0;
        private int leftLabelTrackCount = 0;
        private int rightLabelTrackCount = 0;
        /// <summary>
        /// Half the largest visible outer diameter (with the drag item included), set by
        /// MeasureMaxRadius; the non-sidetrack world X range is -maxRadius to +maxRadius.
        /// </summary>
        private double maxRadius = 0;
        /// <summary>
        /// Largest OD among visible tubing strings; MeasureLabelTracks uses it so tubing never
        /// draws wider than MaxTubingWidth.
        /// </summary>
        private double maxTubingOD = 0;

        private double labelTrackPadding = 10.0;
        /// <summary>
        /// This default must stay equal to the value tested in ShouldSerializeDiagramMargin, or
        /// unchanged margins will be serialized.
        /// </summary>
        private Thickness diagramMargin = new Thickness(20, 0, 20, 0);
        /// <summary>
        /// Written by AutoScale and reused by DragItemUpdate so a dragged item in a trajectory view
        /// is scaled like the rest of the diagram.
        /// </summary>
        private double scale;
        /// <summary>
        /// Set by UpdateArrange to request a light arrange: ArrangeOverride then keeps the current
        /// depth mapping, skips re-arranging the 2D trajectory views and AutoScale, and clears the
        /// flag; InvalidateModel also clears it.
        /// </summary>
        private bool isArranging = false;
        /// <summary>
        /// Between BeginArrangeUpdate and EndArrangeUpdate every InvalidateModel call returns
        /// immediately, so repeated model edits do not force full reprocessing.
        /// </summary>
        private bool isArrangeUpdating = false;

        private bool isAutoCalcHole = true;
        /// <summary>
        /// While true, the next MeasureOverride calls ProcessConfig before measuring;
        /// MeasureOverride clears it afterwards.
        /// </summary>
        private bool isConfigDirty = true;
        /// <summary>
        /// Consulted only for MD and TVD depth-mapping modes; the schematic and fixed-height modes
        /// rebuild the mapping on every full arrange regardless.
        /// </summary>
        private bool isDepthMappingDirty = true;
        /// <summary>
        /// One DepthStatCollection per distinct depth, each holding one DepthStat per tubular
        /// string in run order plus one extra entry; built by CreateDepthList, filled by
        /// UpdateDepthStats, read by ProcessMainVolumes, GetVolumes and
        /// GetVolumesForDualCompletion.
        /// </summary>
        private readonly List<DepthStatCollection> depthStats = new List<DepthStatCollection>();
        /// <summary>
        /// Sorted, de-duplicated depths rounded to two decimals that are passed to
        /// DepthMappingHelper to build schematic or fixed-height mappings.
        /// </summary>
        private readonly List<double> depthPoints = new List<double>();
        /// <summary>
        /// This same list instance is handed to the depth axis as DepthLineDepths, so
        /// UpdateDepthPoints refills it in place instead of replacing it.
        /// </summary>
        private readonly List<double> axisDepthPoints = new List<double>();
        /// <summary>
        /// Rebuilt and sorted by UpdateDepthPoints and passed with depthPoints to the depth-mapping
        /// helper.
        /// </summary>
        private readonly List<DepthConstraint> depthConstraints = new List<DepthConstraint>();
        /// <summary>
        /// The constructor subscribes to this trajectory's Stations so station edits raise the
        /// routed CollectionChanged event.
        /// </summary>
        private Trajectory trajectory = new Trajectory();
        /// <summary>
        /// True only while UpdateDepthPoints walks all wellbore items through GetEnumerator.
        /// </summary>
        internal bool internalEnumeration = false;
        public QueryThreadSizeDelegate QueryTopThreadSize;
        public QueryThreadSizeDelegate QueryBottomThreadSize;

        /// <summary>
        /// Identifies the DepthAxisWidth dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.DepthAxisWidth" /> dependency
        /// property.
        /// </returns>
        public static readonly DependencyProperty DepthAxisWidthProperty = DependencyProperty.RegisterAttached("DepthAxisWidth", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(45.0, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, OnPropertyChanged));

        /// <summary>
        /// Identifies the IsDepthAxisVisible dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.IsDepthAxisVisible" />
        /// dependency property.
        /// </returns>
        public static readonly DependencyProperty IsDepthAxisVisibleProperty = DependencyProperty.RegisterAttached("IsDepthAxisVisible", typeof(bool), typeof(Wellbore), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, OnPropertyChanged));

        /// <summary>
        /// Identifies the MaxDiagramWidth dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.MaxDiagramWidth" /> dependency
        /// property.
        /// </returns>
        public static readonly DependencyProperty MaxDiagramWidthProperty = DependencyProperty.RegisterAttached("MaxDiagramWidth", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(150d, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, OnPropertyChanged));

        /// <summary>
        /// Identifies the MaxTubingWidth dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.MaxTubingWidth" /> dependency
        /// property.
        /// </returns>
        public static readonly DependencyProperty MaxTubingWidthProperty = DependencyProperty.RegisterAttached("MaxTubingWidth", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(90d, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, OnPropertyChanged));

        /// <summary>
        /// Identifies the MinLabelTrackWidth dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.MinLabelTrackWidth" /> dependency
        /// property.
        /// </returns>
        public static readonly DependencyProperty MinLabelTrackWidthProperty = DependencyProperty.RegisterAttached("MinLabelTrackWidth", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(120.0, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, OnPropertyChanged));

        /// <summary>
        /// Identifies the ViewTopDepth dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.ViewTopDepth" /> dependency
        /// property.
        /// </returns>
        public static readonly DependencyProperty ViewTopDepthProperty = DependencyProperty.Register("ViewTopDepth", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsMeasure, OnPropertyChanged, CoerceViewTopDepth));

        /// <summary>
        /// Identifies the ViewBottomDepth dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.ViewBottomDepth" />
        /// dependency property.
        /// </returns>
        public static readonly DependencyProperty ViewBottomDepthProperty = DependencyProperty.Register("ViewBottomDepth", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsMeasure, OnPropertyChanged, CoerceViewBottomDepth));

        /// <summary>
        /// Identifies the MinViewDepth dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.MinViewDepth" /> dependency
        /// property.
        /// </returns>
        internal static readonly DependencyProperty MinViewDepthProperty = DependencyProperty.RegisterAttached("MinViewDepth", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, OnMinOrMaxViewDepthChanged));

        /// <summary>
        /// Identifies the LabelsSize dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.LabelsSize" /> dependency
        /// property.
        /// </returns>
        public static readonly DependencyProperty LabelsSizeProperty = DependencyProperty.Register("LabelsSize", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(0d));

        /// <summary>
        /// Identifies the MaxViewDepth dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.MaxViewDepth" /> dependency
        /// property.
        /// </returns>
        internal static readonly DependencyProperty MaxViewDepthProperty = DependencyProperty.RegisterAttached("MaxViewDepth", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, OnMinOrMaxViewDepthChanged));

        /// <summary>
        /// Identifies the FadeZoomHeight dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.FadeZoomHeight" />
        /// dependency property.
        /// </returns>
        internal static readonly DependencyProperty FadeZoomHeightProperty = DependencyProperty.RegisterAttached("FadeZoomHeight", typeof(double), typeof(Wellbore), new FrameworkPropertyMetadata(10d, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, OnPropertyChanged));

        private bool isRotateLabel;
        /// <summary>
        /// Non-null for the whole drag; MeasureOverride then returns the previous view size and
        /// ArrangeOverride skips layout of tracks and mapping, so the diagram stays still under the
        /// pointer.
        /// </summary>
        private BaseWellboreItem dragItem;
        /// <summary>
        /// Replaced with a fresh list at the start of each HitTest overload and filled by the
        /// hit-test result callbacks.
        /// </summary>
        private List<DependencyObject> hitResults;
        /// <summary>
        /// Set by BeginDragLabel and cleared by DropDragLabel; UpdateDragLabel and DropDragLabel
        /// dereference it, so they must only run between those calls with a label found.
        /// </summary>
        private WellboreLabel curDragLabel;

        /// <summary>
        /// Identifies the DepthMappingMode dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.DepthMappingMode" />
        /// dependency property.
        /// </returns>
        internal static readonly DependencyProperty DepthMappingModeProperty = DependencyProperty.RegisterAttached("DepthMappingMode", typeof(DepthMappingMode), typeof(Wellbore), new FrameworkPropertyMetadata(DepthMappingMode.Schematic, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(OnDepthMappingModeChanged)));

        /// <summary>
        /// The three trajectory views are created on first use in OnViewChanged and then kept as
        /// logical children; the vertical view always exists and is temporarily added as a visual
        /// child while measuring or arranging a trajectory view.
        /// </summary>
        private WellboreTrajectoryView trajectoryView = null;
        private WellboreTrajectoryViewFast trajectoryViewFast;
        private WellboreTrajectoryView3D trajectoryView3D = null;
        private readonly WellboreVerticalView verticalView;
        /// <summary>
        /// The visual returned as child 0; OnViewChanged swaps it and ArrangeChildren compares
        /// against it to decide which trajectory view to arrange.
        /// </summary>
        private Visual currentView;

        /// <summary>
        /// Identifies the IsGridVisible dependency property.
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="P:Velroren.Ocean.UI.WellboreSchematic.Wellbore.IsGridVisible" />
        /// dependency property.
        /// </returns>
        internal static readonly DependencyProperty IsGridVisibleProperty = DependencyProperty.RegisterAttached("IsGridVisible", typeof(bool), typeof(Wellbore), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure, OnIsGridVisibleChanged));

        private string name;
        private string description;
        private SideTrack anchor;
        /// <summary>
        /// Sidetrack wellbores shown in trajectory views; UpdateDepthPoints adds or removes them
        /// depending on the view, and they follow the label tracks in visual child order.
        /// </summary>
        private VisualCollection sideTracks;

        /// <summary>
        /// Supplies the offset calculators run by AlignDualString during ProcessConfig.
        /// </summary>
        private readonly OffsetCalculatorFactory offsetCalculatorFactory;

        /// <summary>
        /// Identifies the PropertyChanged routed event.
        /// </summary>
        /// <returns>
        /// An event identifier. This identifier is a static field of the
        /// <see cref="T:Velroren.Ocean.UI.WellboreSchematic.Wellbore" /> class.
        /// </returns>
        public static readonly RoutedEvent PropertyChangedEvent = EventManager.RegisterRoutedEvent("PropertyChanged", RoutingStrategy.Bubble, typeof(EventHandler<PropertyChangedEventArgs>), typeof(Wellbore));
        /// <summary>
        /// Identifies the CollectionChanged routed event.
        /// </summary>
        /// <returns>
        /// An event identifier. This identifier is a static field of the
        /// <see cref="T:Velroren.Ocean.UI.WellboreSchematic.Wellbore" /> class.
        /// </returns>
        public static readonly RoutedEvent CollectionChangedEvent = EventManager.RegisterRoutedEvent("CollectionChanged", RoutingStrategy.Bubble, typeof(EventHandler<CollectionChangedEventArgs>), typeof(Wellbore));

        /// <summary>
        /// Creates <see cref="T:System.Windows.Automation.Peers.AutomationPeer" /> implementations for specific
        /// control types. 
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.Windows.Automation.Peers.AutomationPeer" /> subclass for the
        /// control.
        /// </returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // The automation peer is created only when the adapter returns a boxed Int32 that is
            // not zero; any other type, null or zero yields no peer.
            var isEnabled = AssemblyAdapter.GetEnableAutomationKeyValue();
            bool isAccessAccessibilityFeaturesEnabled = isEnabled is Int32 && (Int32)isEnabled != 0;
            return isAccessAccessibilityFeaturesEnabled ? new WellboreAutomationPeer(this) : null;
        }

        #endregion Fields 

        #region Events (10) 

        /// <summary>
        /// Occurs when any wellbore item’s Top Depth or Length is changed by the user or by updating items.
        /// </summary>
        public event EventHandler<System.ComponentModel.CancelEventArgs> WellboreItemDepthsUpdating;

        /// <summary>
        /// Occurs when wellbore item’s depths are updated.
        /// </summary>
        public event EventHandler<EventArgs> WellboreItemDephtsUpdated;

        /// <summary>
        /// Occurs when the new item is being created by the user before docking it.
        /// </summary>
        public event EventHandler<WellboreEventArgs> WellboreItemDocking;

        /// <summary>
        /// Occurs when the wellbore item is being deleted by the user.
        /// </summary>
        public event EventHandler<WellboreEventArgs> WellboreItemDeleting;

        /// <summary>
        /// Occurs when the wellbore item is deleted by the user.
        /// </summary>
        public event EventHandler<WellboreEventArgs> WellboreItemDeleted;

        /// <summary>
        /// Occurs when the new item is created by the user.
        /// </summary>
        public event EventHandler<WellboreEventArgs> WellboreItemCreated;

        /// <summary>
        /// Occurs when the wellbore item is being moved by the user.
        /// </summary>
        public event EventHandler<WellboreEventArgs> WellboreItemMoved;

        /// <summary>
        /// Occures when a dragging is started.
        /// </summary>
        public event EventHandler<WellboreEventArgs> WellboreItemDragStarted;

        /// <summary>
        /// Occurs when a dragging is in progress.
        /// </summary>
        public event EventHandler<WellboreEventArgs> WellboreItemDragUpdated;

        /// <summary>
        /// Occurs when the wellbore takes action to navigate its grandparent wellbore.
        /// </summary>
        public event EventHandler<NavigateToWellboreEventArgs> NavigateToWellbore;

        /// <summary>
        /// Occurs when a new string of tubular items is created.
        /// </summary>
        public event EventHandler<WellboreTubularAddedEventArgs> TubularStringCreated;

        #endregion Events 

        #region Properties (262) 

        /// <summary>
        /// Gets or sets the description of the wellbore.
        /// </summary>
        /// <returns>
        /// The description of the wellbore
        /// </returns>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                // An unchanged value returns early without notification; when the current value is
                // null, any assignment, even of null, raises PropertyChanged.
                if (this.description != null && this.description.Equals(value))
                {
                    return;
                }

                this.description = value;
                this.OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets or sets the name of the wellbore.
        /// </summary>
        /// <returns>
        /// The name of the wellbore.
        /// </returns>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // Same rule as Description: only a non-null current value equal to the new one
                // suppresses the notification.
                if (this.name != null && this.name.Equals(value))
                {
                    return;
                }

                this.name = value;
                this.OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets a value that can be used to store custom information about this
        /// <see cref="T:System.Windows.IInputElement" />.
        /// </summary>
        /// <returns>
        /// A custom value appropriate to the application that contains this instance.
        /// </returns>
        [DefaultValue(null)]
        public object CustomData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the depth-mapping mode for the wellbore.
        /// </summary>
        /// <returns>
        /// The depth-mapping mode for the wellbore.
        /// </returns>
        [DefaultValue(DepthMappingMode.Schematic)]
        public DepthMappingMode DepthMappingMode
        {
            get { return (DepthMappingMode)GetValue(DepthMappingModeProperty); }
            set { SetValue(DepthMappingModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the fixed-schematic-depth-mapping height
        /// </summary>
        /// <returns>
        /// The fixed-schematic-depth-mapping height.
        /// </returns>
        public double FixedDepthMappingHeight
        {
            get
            {
                // Zero falls back to the axis font size plus two pixels, so a 12-point axis gives
                // 14 pixels per fixed-height row; any explicit non-zero value is returned as set.
                if (fixedDepthMappingHeight == 0)
                {
                    return DepthAxis.FontSize + 2;
                }

                return fixedDepthMappingHeight;
            }

            set
            {
                fixedDepthMappingHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the DisplayUnits of the wellbore.
        /// </summary>
        /// <returns>
        /// The DisplayUnits of the wellbore.
        /// </returns>
        public DisplayUnits DisplayUnits
        {
            get
            {
                return this.displayUnits;
            }

            set
            {
                // The handler is detached from the old units object first so it no longer triggers
                // remeasures or events for this wellbore.
                if (this.displayUnits != null)
                {
                    this.displayUnits.PropertyChanged -= new EventHandler<PropertyChangedEventArgs>(OnDisplayUnitsChanged);
                }
                
                this.displayUnits = value;
                
                this.InvalidateMeasure();

                // Null is accepted; the wellbore then simply has no units object to listen to.
                if (this.displayUnits != null)
                {
                    this.displayUnits.PropertyChanged += new EventHandler<PropertyChangedEventArgs>(OnDisplayUnitsChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the wellbore depth-mapping collection.
        /// </summary>
        /// <returns>
        /// The wellbore depth-mapping collection.
        /// </returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DepthMappingCollection DepthMapping
        {
            get { return transform.DepthMapping; }
            set
            {
                // Null and invalid collections are rejected before the transform is touched, so
                // the mapping in use always passed its IsValid check.
                if (value == null) { throw new ArgumentNullException("value"); }
                if (!value.IsValid) { throw new Exception(WellboreResourceManager.GetInstance().GetString("InvalidDepthmappingCollection")); }
                transform.DepthMapping = value;
                InvalidateMeasure();
                OnPropertyChanged("DepthMapping");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text item is rotateable
        /// </summary>
        /// <returns>
        /// value indicating whether the text item is rotateable
        /// </returns>
        internal bool IsRotateLabel
        {
            get
            {
                return isRotateLabel;
            }
            set
            {
                this.isRotateLabel = value;
                InvalidateMeasure();
                OnPropertyChanged("IsRotateLabel");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the wellbore is selected.
        /// </summary>
        /// <returns>
        /// value indicating whether the wellbore is selected.
        /// </returns>
        public bool IsSelectionVisible
        {
            get
            {
                // Selection state lives on the vertical view; this property only forwards to it.
                return verticalView.IsSelectionVisible;
            }

            set
            {                
                verticalView.IsSelectionVisible = value;
            }
        }

        /// <summary>
        /// Gets the collection of label tracks for the wellbore.
        /// </summary>
        /// <returns>
        /// The collection of label tracks for the wellbore.
        /// </returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LabelTrackCollection LabelTracks
        {
            get { return labelTracks; }
        }

        /// <summary>
        /// Gets or sets the width of the depth axis.
        /// </summary>
        /// <returns>
        /// The width of the depth axis.
        /// </returns>
        public double DepthAxisWidth
        {
            get { return (double)GetValue(DepthAxisWidthProperty); }
            // A negative width clears the local value rather than storing it, so the effective
            // width reverts to the inherited or default 45.
            set { SetValue(DepthAxisWidthProperty, value < 0 ? DependencyProperty.UnsetValue : (object)value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the depth axis is visible.
        /// </summary>
        /// <returns>
        ///  if the depth axis is visible; otherwise, .
        /// </returns>
        public bool IsDepthAxisVisible
        {
            get { return (bool)GetValue(IsDepthAxisVisibleProperty); }
            set { SetValue(IsDepthAxisVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the collection of stations that make up the trajectory of the wellbore.
        /// </summary>
        /// <returns>
        /// The collection of stations that make up the trajectory of the wellbore.
        /// </returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Trajectory Trajectory
        {
            get
            {
                return trajectory;
            }
            set
            {
                // Assigning a new trajectory marks the whole model dirty so the next measure
                // reprocesses everything.
                trajectory = value;
                InvalidateModel();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the top of the <see cref="T:Velroren.Ocean.UI.WellboreSchematic.Wellbore"
        /// /> is horizontally zoomed to a specific depth.
        /// value indicating whether the top of the <see cref="T:Velroren.Ocean.UI.WellboreSchematic.Wellbore" /> is
        /// horizontally zoomed to a specific depth.
        /// </summary>
        /// <returns>
        /// true when the top of the <see cref="T:Velroren.Ocean.UI.WellboreSchematic.Wellbore" /> is horizontally
        /// zoomed. Otherwise false.
        /// </returns>
        public bool IsTopZoomed { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether the bottom of the <see cref="T:Velroren.Ocean.UI.WellboreSchematic.Wellbore" /> is horizontally zoomed to a specific depth.
        /// </summary>
        /// <returns>
        /// true when the bottom of the <see cref="T:Velroren.Ocean.UI.WellboreSchematic.Wellbore" /> is horizontally zoomed. Otherwise false.
        /// </returns>
        public bool IsBottomZoomed { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether the zooming is active for the wellbore diagram.
        /// </summary>
        /// <returns>
        /// true when the zooming is active for the wellbore diagram. Otherwise false.
        /// </returns>
        internal bool IsZoomActive
        {
            get
            {
                // Set by StartZooming and cleared by EndZooming.
                return isZooming;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the depth tracker is active for the wellbore diagram.
        /// </summary>
        /// <returns>
        /// true when the depth tracker is active for wellbore diagram's. Otherwise false.
        /// </returns>
        internal bool IsTrackingActive
        {
            get { return (bool)GetValue(IsTrackingActiveProperty); }
            set { SetValue(IsTrackingActiveProperty, value); }
        }

        /// <summary>
        /// Gets the active zooming type for the wellbore diagram.
        /// </summary>
        /// <returns>Active zooming type for the wellbore diagram.</returns>
        internal ZoomControl ActiveZoomControl
        {
            get { return zoomControl; }
        }

        /// <summary>
        /// Gets a value indicating whether the wellbore is updating.
        /// A value indicating whether the wellbore is updating. A value is system
        /// generated.
        /// </summary>
        /// <returns>
        /// true when the wellbore is updating. Otherwise, false.
        /// </returns>
        public bool IsUpdating
        {
            get { return isUpdating; }
        }

        /// <summary>
        /// Gets or sets the wellbore's fade zoom height.
        /// </summary>
        /// <returns>
        /// The height of the wellbore's fade zoom.
        /// </returns>
        internal double FadeZoomHeight
        {
            get { return (double)GetValue(FadeZoomHeightProperty); }
            set { SetValue(FadeZoomHeightProperty, value); }
        }

        /// <summary>
        /// Gets the wellbore's transform.
        /// </summary>
        /// <returns>
        /// The wellbore's transform.
        /// </returns>
        public WellboreTransform Transform
        {
            get { return transform; }
        }

        /// <summary>
        /// Gets the wellbore's collection of tubular strings.
        /// </summary>
        /// <returns>
        /// The wellbore's collection of tubular strings.
        /// </returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TubularStringCollection TubularStrings
        {
            // Tubular strings are stored on the vertical view; the wellbore exposes the same
            // collection object.
            get { return verticalView.TubularStrings; }
        }

        /// <summary>
        /// Gets the tubular strings sorted by run order.
        /// A collection of the <see cref="T:Velroren.Ocean.UI.WellboreSchematic.TubularString" /> objects sorted by
        /// run order.
        /// </summary>
        /// <returns>
        /// The tubular strings sorted by run order.
        /// </returns>
        public ReadOnlyCollection<TubularString> TubularStringsSortedByRunOrder
        {
            get { return verticalView.TubularStringsSortedByRunOrder; }
        }

        /// <summary>
        /// Gets the tubular strings sorted by animation order.
        /// The tubular strings sorted by animation order.
        /// </summary>
        /// <returns>A collection of the sorted tubular strings.</returns>
        public ReadOnlyCollection<TubularString> TubularStringsSortedByAnimationOrder
        {
            get { return verticalView.TubularStringsSortedByAnimationOrder; }
        }

        /// <summary>
        /// Gets the wellbore's root object.
        /// The wellbore's root object.
        /// </summary>
        /// <returns>
        /// The wellbore's root object.
        /// </returns>
        public Root Root
        {
            get { return verticalView.Root; }
        }
        
        /// <summary>
        /// Gets the wellbore's parent wellbore.
        /// </summary>
        /// <returns>
        /// The wellbore's parent wellbore.
        /// </returns>
        protected internal SideTrack Anchor
        {
            get { return anchor; }
            internal set { anchor = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the wellbore is a sidetrack.
        /// </summary>
        /// <returns>
        /// true when the wellbore is a sidetrack. Otherwise, false.
        /// </returns>
        internal bool IsSideTrack
        {
            // A wellbore is a sidetrack exactly when it has an anchor; sidetracks borrow the
            // anchor wellbore's horizontal range and viewport width.
            get { return anchor != null; }
        }
        
        /// <summary>
        /// Gets the wellbore's formation layers collection.
        /// </summary>
        /// <returns>
        /// The wellbore's formation layers collection.
        /// </returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WellboreItemCollection<BaseDownholeItem> FormationLayers
        {
            get { return verticalView.FormationLayers.DownholeItems; }
        }

        /// <summary>
        /// Gets the wellbore's annotation items collection.
        /// The wellbore's annotation items collection.
        /// </summary>
        /// <returns>
        /// The wellbore's annotation items collection.
        /// </returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WellboreItemCollection<BaseDownholeItem> AnnotationItems
        {
            get { return verticalView.AnnotationItems.DownholeItems; }
        }

        internal WellboreItemCollection<BaseDownholeItem> BrushGroupItems
        {
            get { return verticalView.BrushGroupItems.DownholeItems; }
        }

        /// <summary>
        /// Gets the wellbore's formation layers tubular string.
        /// </summary>
        /// <returns>
        /// The wellbore's formation layers tubular string.
        /// </returns>
        internal TubularString FormationLayersTubularString
        {
            get { return verticalView.FormationLayers; }
        }

        /// <summary>
        /// Gets the wellbore's annotation items tubular string.
        /// </summary>
        /// <returns>
        /// The wellbore's annotation items tubular string.
        /// </returns>
        internal TubularString AnnotationItemsTubularString
        {
            get { return verticalView.AnnotationItems; }
        }

        /// <summary>
        /// Gets or sets the wellbore's formation layers margin to the left side of the wellbore.
        /// </summary>
        /// <returns>
        /// The wellbore's formation layers margin to the left side of the wellbore.
        /// </returns>
        public double FormationLeftMargin
        {
            get { return (double)GetValue(FormationLeftMarginProperty); }
            set { SetValue(FormationLeftMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the wellbore's formation layers margin to the right side of the wellbore.
        /// </summary>
        /// <returns>
        /// The wellbore's formation layers margin to the right side of the wellbore.
        /// </returns>
        public double FormationRightMargin
        {
            get { return (double)GetValue(FormationRightMarginProperty); }
            set { SetValue(FormationRightMarginProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the adjacent wellbore label track padding.
        /// </summary>
        /// <returns>
        /// The adjacent wellbore label track padding.
        /// </returns>
        [DefaultValue(10d)]
        public double LabelTrackPadding
        {
            get { return labelTrackPadding; }
            set
            {
                // DoubleUtil.AreClose is a tolerance comparison, so tiny floating changes do not
                // trigger a remeasure or notification.
                if (DoubleUtil.AreClose(labelTrackPadding, value)) { return; }
                labelTrackPadding = value;
                InvalidateMeasure();
                OnPropertyChanged("LabelTrackPadding");
            }
        }

        /// <summary>
        /// Gets or sets the Wellbore diagram margin.
        /// The Wellbore diagram margin /> class.
        /// </summary>
        /// <returns>
        /// The Wellbore diagram margin.
        /// </returns>
        public Thickness DiagramMargin
        {
            get { return diagramMargin; }
            set
            {
                // Equal margins return early to avoid needless layout passes.
                if (diagramMargin == value) { return; }
                diagramMargin = value;
                InvalidateMeasure();
                OnPropertyChanged("DiagramMargin");
            }
        }

        /// <summary>
        /// Gets the wellbore item that is currently being dragged.
        /// </summary>
        /// <returns>
        /// The wellbore item that is currently being dragged.
        /// </returns>
        public BaseWellboreItem DragItem
        {
            get { return dragItem; }
            internal set
            {
                // The drag-started event fires for every non-null assignment; clearing to null, as
                // DragItemDelete does, raises nothing.
                dragItem = value;
             
                if (value != null && WellboreItemDragStarted != null) 
                {
                    WellboreItemDragStarted(this, new WellboreEventArgs(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum width to given to automatically sized label tracks.
        /// The minimum width to given to automatically sized label tracks.
        /// </summary>
        /// <returns>
        /// The minimum width to given to automatically sized label tracks.
        /// </returns>
        public double MinLabelTrackWidth
        {
            get { return (double)GetValue(MinLabelTrackWidthProperty); }
            // Zero clears the local value so the default of 120 applies again; the same
            // zero-means-default rule is used for MaxDiagramWidth and MaxTubingWidth.
            set { SetValue(MinLabelTrackWidthProperty, value == 0 ? DependencyProperty.UnsetValue : (object)value); }
        }

        /// <summary>
        /// Gets or sets the maximum width of the wellbore diagram.
        /// </summary>
        /// <returns>
        /// The maximum width of the wellbore diagram.
        /// </returns>
        public double MaxDiagramWidth
        {
            get { return (double)GetValue(MaxDiagramWidthProperty); }
            // Zero reverts to the default 150 pixels, the cap MeasureLabelTracks starts from when
            // sizing the diagram.
            set { SetValue(MaxDiagramWidthProperty, value == 0 ? DependencyProperty.UnsetValue : (object)value); }
        }

        /// <summary>
        /// Gets or sets the maximum width of the tubing that is displayed in the wellbore diagram.
        /// The maximum width of the tubing that is displayed in the wellbore diagram.
        /// </summary>
        /// <returns>
        /// The maximum width of the tubing that is displayed in the wellbore diagram.
        /// </returns>
        public double MaxTubingWidth
        {
            get { return (double)GetValue(MaxTubingWidthProperty); }
            // Zero reverts to the default 90 pixels; MeasureLabelTracks narrows the diagram so
            // tubing never draws wider than this.
            set { SetValue(MaxTubingWidthProperty, value == 0 ? DependencyProperty.UnsetValue : (object)value); }
        }

        /// <summary>
        /// Gets the depth at which the zoom control zooms to depth.
        /// The depth at which the zoom control zooms to depth.
        /// </summary>
        /// <returns>
        /// The depth at which the zoom control zooms to depth.
        /// </returns>
        internal double ZoomReferenceDepth
        {
            get
            {
                // A reference above the viewport returns the shallowest item depth and one below
                // returns the deepest; for example with a viewport from 0 to 500 pixels, a
                // reference of -5 returns GetMinWellboreItemDepth instead of extrapolating.
                if (zoomReference < Transform.Viewport.Top)
                {
                    return GetMinWellboreItemDepth();
                }

                if (ZoomReference > Transform.Viewport.Bottom)
                {
                    return GetMaxWellboreItemDepth();
                }

                return transform.ToDepth(zoomReference);
            }
        }

        /// <summary>
        /// Gets or sets the X-depth location that the wellbore diagram uses to zoom.
        /// The X-depth location that the wellbore diagram uses to zoom.
        /// </summary>
        /// <returns>
        /// The X-depth location that the wellbore diagram uses to zoom.
        /// </returns>
        internal double ZoomReference
        {
            get
            {
                return zoomReference;
            }

            set
            {
                zoomReference = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that is used to determine what label formatting should be applied.
        /// The value that is used to determine what label formatting should be applied.
        /// </summary>
        /// <returns>
        /// The value that is used to determine what label formatting should be applied.
        /// </returns>
        internal double TrackingReference
        {
            get { return (double)GetValue(TrackingReferenceProperty); }
            set { SetValue(TrackingReferenceProperty, value); }
        }

        private bool IsOpenHoleIwellboreConfig
        {
            get
            {
                // The assignment inside the condition records whether this string has an open
                // hole, and the loop stops at the first string that does.
                var isOpenHole = false;
                foreach (var tubularString in verticalView.TubularStrings)
                {
                    if ((isOpenHole = tubularString.OpenHole != null))
                    {
                        break;
                    }
                }

                return isOpenHole;
            }
        }

        internal bool IsTrajectoryView
        {
            get
            {
                // Every non-vertical view counts, including the 3D trajectory view.
                return View != WellboreView.Vertical;
            }
        }

        [DefaultValue(true)]
        public bool IsAutoCalcHole
        {
            get { return isAutoCalcHole; }
            set { isAutoCalcHole = value; }
        }

        /// <summary>
        /// Gets or sets a value that displays the diagram using a different property that visualizes a shape with contracting gradient style. Set this property to WellboreView.Trajectory to display the wellbore in trajectory view.
        /// </summary>
        /// <returns></returns>
        [DefaultValue(WellboreView.Vertical)]
        public WellboreView View
        {
            get { return (WellboreView)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the horizontal gridlines of the wellbore diagram are visible.
        /// </summary>
        /// <returns>
        /// true when the horizontal gridlines of the wellbore diagram are visible. Otherwise, false.
        /// </returns>
        internal bool IsGridVisible
        {
            get { return (bool)GetValue(IsGridVisibleProperty); }
            set { SetValue(IsGridVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the z-order has been changed.
        /// </summary>
        /// <returns>
        /// true when the z-order has been changed. Otherwise, false.
        /// </returns>
        internal bool IsZOrderDirty
        {
            get { return verticalView.IsZOrderDirty; }
            set { verticalView.IsZOrderDirty = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the run order has been changed.
        /// </summary>
        /// <returns>
        /// true if the run order has been changed. Otherwise, false.
        /// </returns>
        internal bool IsRunOrderDirty
        {
            get { return verticalView.IsRunOrderDirty; }
            set { verticalView.IsRunOrderDirty = value; }
        }

        public DepthAxis DepthAxis
        {
            get { return depthAxis; }
            set
            {
                // A null axis throws; otherwise the previous axis is detached from both trees
                // before the new one is wired to this wellbore and to the shared axisDepthPoints
                // list.
                if (value == null)
                {
                    throw new ArgumentNullException(WellboreResourceManager.GetInstance().GetString("DepthAxisCanNotBeNull"));
                }

                if (depthAxis != null)
                {
                    RemoveLogicalChild(depthAxis);
                    RemoveVisualChild(depthAxis);
                }

                depthAxis = value;
                depthAxis.Wellbore = this;
                depthAxis.DepthLineDepths = axisDepthPoints;

                AddLogicalChild(depthAxis);
                AddVisualChild(depthAxis);
            }
        }

        public double MinWellboreItemDepth
        {
            get
            {
                // NaN marks the cache as stale; InvalidateModel and EndUpdate reset it, and
                // ProcessConfig overwrites it directly.
                if (double.IsNaN(minWellboreItemDepth))
                {
                    minWellboreItemDepth = GetMinWellboreItemDepth();
                }

                return minWellboreItemDepth;
            }
        }

        public double MaxWellboreItemDepth
        {
            get
            {
                // Lazily cached like the minimum; because GetMaxWellboreItemDepth never returns
                // less than 1, an empty wellbore reports 1 here.
                if (double.IsNaN(maxWellboreItemDepth))
                {
                    maxWellboreItemDepth = GetMaxWellboreItemDepth();
                }

                return maxWellboreItemDepth;
            }
        }
        private double minWellboreItemDepth = double.NaN;
        private double maxWellboreItemDepth = double.NaN;

        internal double MaxWellboreItemLength
        {
            get
            {
                // Cached until EndUpdate resets it to NaN; ProcessConfig also refreshes it, while
                // InvalidateModel leaves it unchanged.
                if (double.IsNaN(maxWellboreItemLength))
                {
                    maxWellboreItemLength = GetMaxWellboreItemLength();
                }

                return maxWellboreItemLength;
            }
        }
        private double maxWellboreItemLength = double.NaN;

        internal WellboreVerticalView VerticalView
        {
            get { return verticalView; }
        }

        public WellboreTrajectoryView3D TrajectoryView3D
        {
            get { return trajectoryView3D; }
        }

        public double ViewTopDepth
        {
            get { return (double)GetValue(ViewTopDepthProperty); }
            set { SetValue(ViewTopDepthProperty, value); }
        }
                
        public double ViewBottomDepth
        {
            get { return (double)GetValue(ViewBottomDepthProperty); }
            set { SetValue(ViewBottomDepthProperty, value); }
        }

        public double MinViewDepth
        {
            get { return (double)GetValue(MinViewDepthProperty); }
            set { SetValue(MinViewDepthProperty, value); }
        }

        public double MaxViewDepth
        {
            get { return (double)GetValue(MaxViewDepthProperty); }
            set { SetValue(MaxViewDepthProperty, value); }
        }

        protected override int VisualChildrenCount
        {
            // The constant 2 accounts for the current view and the depth axis, matching indexes 0
            // and 1 in GetVisualChild.
            get { return labelTracks.Count + sideTracks.Count + 2; }
        }

        protected override IEnumerator LogicalChildren
        {
            get
            {
                // In trajectory views the vertical view is not a visual child but remains a
                // logical child, so it is appended after the visual children.
                var visualChildCount = this.VisualChildrenCount;
                var logicalChildCount = visualChildCount;
                if (IsTrajectoryView)
                {
                    logicalChildCount++;
                }

                var list = new ArrayList(logicalChildCount);
                for (int i = 0; i < visualChildCount; i++)
                {
                    list.Add(GetVisualChild(i));
                }

                if (IsTrajectoryView)
                {
                    list.Add(verticalView);
                }

                return list.GetEnumerator();
            }
        }

        internal IWellHeadDocking WellHead { get; set; }

        public bool ShowUnoccupiedHotSpots { get; set; }

        /// <summary>
        /// Gets or sets labels label font size. The default value is 12. The limit value is 6. 
        /// </summary>
        /// <returns>Double value of the Font.</returns>
        public double LabelsSize
        {
            get { return (double)GetValue(LabelsSizeProperty); }
            set { SetValue(LabelsSizeProperty, value); }
        }

        #endregion Properties 

        #region Methods (74) 

        // Public Methods (48) 

        [Obsolete("Not recommended to use.")]
        public static bool IsPackerAccessoryIcon(BaseTubularItem tubularItem)
        {
            // Matches tubing items of unknown item type whose stencil name begins with the packer
            // accessory prefix.
            return (
                tubularItem != null
                && tubularItem.TubularType == TubularType.Tubing
                && tubularItem.TubularItemType == TubularItemType.Unknown
                && tubularItem.StencilName != null
                && tubularItem.StencilName.StartsWith("Packer Accessories"));
        }

        [Obsolete("Not recommended to use.")]
        public static bool IsPackerIcon(BaseTubularItem tubularItem)
        {
            // Requires a packer item type and shape category but excludes dual packers.
            return (
                tubularItem != null
                && tubularItem.TubularType == TubularType.Tubing
                && tubularItem.TubularItemType == TubularItemType.Packer
                && tubularItem.StencilName != null
                && tubularItem.Shape.Category == "Packer"
                && !(tubularItem is DualPacker));
        }

        [Obsolete("Not recommended to use.")]
        public static bool IsTubingIcon(BaseTubularItem tubularItem)
        {
            // Matches by item type and stencil name prefix only, regardless of the string's
            // tubular type.
            return (
                tubularItem != null
                && tubularItem.TubularItemType == TubularItemType.Tubing
                && tubularItem.StencilName != null
                && tubularItem.StencilName.StartsWith("Tubing"));
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> PropertyChanged
        {
            // Bubbling routed event, so ancestors in the element tree can handle changes of any
            // wellbore below them.
            add { this.AddHandler(PropertyChangedEvent, value); }
            remove { this.RemoveHandler(PropertyChangedEvent, value); }
        }

        /// <summary>
        /// Occurs when a collection of items changes.
        /// </summary>
        public event EventHandler<CollectionChangedEventArgs> CollectionChanged
        {
            add { this.AddHandler(CollectionChangedEvent, value); }
            remove { this.RemoveHandler(CollectionChangedEvent, value); }
        }

        /// <summary>
        /// Gets or sets the selected active string.
        /// </summary>
        public TubularString SelectedActiveString { get; set; }


        public bool IsIgnoreZoomingForDepths { get; set; }

        public bool IsBottomUp { get; set; }

        public Wellbore()
        {
            // The vertical view is created first because IsZOrderDirty, IsRunOrderDirty,
            // TubularStrings and Root all forward to it.
            verticalView = new WellboreVerticalView(this);
            sideTracks = new VisualCollection(this);
            AddLogicalChild(verticalView);
            AddVisualChild(verticalView);
            currentView = verticalView;
            labelTracks = new LabelTrackCollection(this);
            // Assigned through the property so the axis is attached to both trees and receives the
            // shared depth-line list.
            DepthAxis = new DepthAxis();
            transform = new WellboreTransform();
            IsZOrderDirty = true;
            IsRunOrderDirty = true;
            isConfigDirty = true;
            Margin = new Thickness(10, 30, 20, 20);
            // Clear runs after transform exists, so it also calls InvalidateModel, and after
            // labelTracks exists, so their children are cleared.
            Clear();
            SnapsToDevicePixels = true;
            // Station and label-track collection changes are forwarded as routed CollectionChanged
            // events unless an update is in progress.
            trajectory.Stations.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChanged);
            labelTracks.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChanged);
            // Assigned through the property so the units change handler is subscribed.
            DisplayUnits = new DisplayUnits();
            offsetCalculatorFactory = new OffsetCalculatorFactory(this);
            ShowUnoccupiedHotSpots = true;
        }

        static Wellbore()
        {
            // Points the default style key at this type so a theme style for Wellbore is applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Wellbore), new FrameworkPropertyMetadata(typeof(Wellbore)));
        }

        /// <summary>
        /// Gets the enumerator for this wellbore item.
        /// </summary>
        /// <returns>
        /// An enumerator.
        /// </returns>
        public System.Collections.Generic.IEnumerator<BaseWellboreItem> GetEnumerator()
        {
            // Each call returns a new WellboreItemEnumerator; UpdateDepthPoints uses it to visit
            // every item, including sidetrack items.
            return new WellboreItemEnumerator(this);
        }

        /// <summary>
        /// Use to invalidate the wellbore.
        /// </summary>
        public void InvalidateModel()
        {
            // Ignored during BeginArrangeUpdate/EndArrangeUpdate; otherwise drops any pending
            // light arrange, marks the configuration dirty and clears the cached depth extents so
            // the next measure recomputes them.
            if (isArrangeUpdating)
            {
                return;
            }

            isArranging = false;
            isConfigDirty = true;
            maxWellboreItemDepth = double.NaN;
            minWellboreItemDepth = double.NaN;
            InvalidateMeasure();
        }

        private void MeasureMaxRadius()
        {
            // The drag item's OD counts so the horizontal world range widens to fit a larger item
            // while it is dragged; for example strings up to 9.625 and a 13.375 drag item give
            // maxRadius 6.6875.
            double maxOD = GetMaxWellboreItemOD();
            if (DragItem != null && DragItem.OD > maxOD)
            {
                maxOD = DragItem.OD;
            }

            // A zero or near-zero maximum becomes 0.125 so the world range is never zero-width and
            // the radial mapping does not divide by zero.
            if (maxOD <= 1e-05)
            {
                maxOD = 0.125;
            }

            // Root OD is set only once, when it is still zero, so later larger items do not change
            // it.
            if (this.Root.OD == 0)
            {
                this.Root.OD = maxOD;
            }

            this.Root.MaxAttached = GetMaxWBItemODAtROOT();
            maxRadius = maxOD / 2.0;
            maxTubingOD = GetMaxTubingOD();
            UpdateTransformWorldCoords();
        }

        /// <summary>
        /// Returns the maximum OD.
        /// </summary>
        /// <returns>The maximum OD.</returns>
        private double GetMaxWBItemODAtROOT()
        {
            // Scans every string, visible or not, and returns 0 when there are none.
            double Max = 0.0d;
            foreach (var item in this.verticalView.TubularStrings)
            {
                double od = item.PrimaryOD;
                if (od > Max)
                {
                    Max = od;
                }
            }

            return Max;
        }

        /// <summary>
        /// Overrides System.Windows.Media.Visual.GetVisualChild(System.Int32index).
        /// </summary>
        /// <param name="index">
        /// The zero-based index of the child in the parent's visual collection.
        /// </param>
        /// <returns>
        /// The child at the specified index position.
        /// </returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index" /> is less than zero.- or -<paramref
        /// name="index" /> is greater than
        /// <see cref="P:System.Windows.Media.VisualCollection.Count" />.
        /// </exception>
        protected override Visual GetVisualChild(int index)
        {
            // Index 0 is the current view and 1 the depth axis; then label tracks in reverse, then
            // sidetracks. With two label tracks and one sidetrack, index 2 gives labelTracks[1], 3
            // gives labelTracks[0] and 4 gives sideTracks[0].
            if (index == 0)
            {
                return currentView;
            }

            index--;
            if (index == 0)
            {
                return depthAxis;
            }

            index--;
            if (index < labelTracks.Count)
            {
                return labelTracks[labelTracks.Count - 1 - index];
            }

            index -= labelTracks.Count;
            return sideTracks[index];

        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the System.Windows.FrameworkElement-derived class.
        /// </summary>
        /// <param name="availableSize">
        /// The available size that parent elements can give to the child elements.
        /// </param>
        /// <returns>
        /// The size that this element determines it needs during layout, based on its calculations of child element sizes.
        /// </returns>
        /// <exception cref="T:System.InvalidOperationException">
        /// This
        /// <see
        /// cref="M:System.Windows.FrameworkElement.MeasureOverride(System.Windows.Size)" />
        /// implementation includes legacy layout system
        /// accommodations. See Remarks.</exception>
        protected override Size MeasureOverride(Size availableSize)
        {
            // While dragging, the previous view size is returned so the layout, and with it the
            // depth mapping, stays fixed under the pointer.
            if (DragItem != null)
            {
                return Transform.ViewRect.Size;
            }

            if (isConfigDirty)
            {
                // Reprocesses hole profile, depth statistics, volumes and view depths before
                // anything is sized from them.
                ProcessConfig();
            }

            // The trajectory is updated before world coordinates are set so TVD data and
            // trajectory views see current stations.
            this.Trajectory.Update();

            UpdateTransformWorldCoords();

            // Showing TVD doubles the axis width, so the default 45 becomes 90 pixels.
            var labelTrackSize = depthAxis.IsTvdVisible ? 2 * DepthAxisWidth : DepthAxisWidth;
            depthAxis.Measure(new Size(labelTrackSize, availableSize.Height));

            // The axis is always measured, but its width counts toward the desired size only when
            // it is visible.
            var desiredSize = new Size() { Width = IsDepthAxisVisible ? labelTrackSize : 0 };
            var diagramX = desiredSize.Width + diagramMargin.Left;
            var diagramWidth = 0.0;
            // Adds label-track and diagram widths to desiredSize and shifts diagramX right past
            // the axis padding and left-hand tracks.
            MeasureLabelTracks(availableSize, ref desiredSize, ref diagramX, ref diagramWidth);

            // In trajectory views the vertical view is added as a visual child just for its
            // measure and removed again, because it still computes item geometry used by the
            // trajectory views.
            if (IsTrajectoryView)
            {
                AddVisualChild(verticalView);
            }

            // A preliminary viewport at least 20 pixels wide is needed before the vertical view
            // measures, since it converts depths and radii through the transform.
            Transform.Viewport = new Rect(new Point(diagramX, 0), new Size(Math.Max(20, diagramWidth - diagramMargin.Right - diagramMargin.Left), desiredSize.Height));
            Transform.ViewRect = new Rect(new Point(0, 0), desiredSize);
            verticalView.InvalidateMeasure();
            verticalView.Measure(availableSize);

            if (IsTrajectoryView)
            {
                RemoveVisualChild(verticalView);
            }

            // Pixel X of radial offset zero; annotation item X values are relative to it, so each
            // visible annotation can widen or heighten the desired size.
            var wellboreOriginX = Transform.ToXWellbore(0);
            foreach (var bd in AnnotationItems)
            {
                AnnotationItem ai = bd as AnnotationItem;
                if (ai != null && ai.Visibility == Visibility.Visible)
                {
                    desiredSize.Width = System.Math.Max(desiredSize.Width, wellboreOriginX + ai.X + bd.Width);
                    desiredSize.Height = System.Math.Max(desiredSize.Height, ai.Y + bd.Height);
                }
            }

            // Items tagged "Dynamic" are left out here so they do not influence the size computed
            // for the schematic mapping.
            UpdateDepthPoints(true);
            isConfigDirty = false;

            // In schematic and fixed-height modes the helper is called with an unlimited height to
            // learn how tall the diagram needs to be; in schematic mode the fixed row height
            // passed is 0.
            if (this.DepthMappingMode == DepthMappingMode.FixedHeight || this.DepthMappingMode == DepthMappingMode.Schematic)
            {
                var fixedHeight = this.DepthMappingMode == DepthMappingMode.FixedHeight ? this.FixedDepthMappingHeight : 0;
                var neededDiagramHeightInPixel = double.PositiveInfinity;
                DepthMappingHelper.CreateSchematicDepthMapping(this.ViewTopDepth, this.ViewBottomDepth, depthPoints, depthConstraints, ref neededDiagramHeightInPixel, fixedHeight, this.DepthAxis.FontSize + 2);
                desiredSize.Height = Math.Max(neededDiagramHeightInPixel, desiredSize.Height);
            }

            // The desired size is clamped to what the parent offers; any extra height is handled
            // by the depth mapping in arrange.
            if (availableSize.Height < desiredSize.Height)
            {
                desiredSize.Height = availableSize.Height;
            }

            if (availableSize.Width < desiredSize.Width)
            {
                desiredSize.Width = availableSize.Width;
            }
            else
            {
                // With enough width, trajectory views ask to be at least as wide as they are tall.
                if (IsTrajectoryView)
                {
                    desiredSize.Width = Math.Max(desiredSize.Height, desiredSize.Width);
                }
            }

            // A sidetrack takes its anchor's viewport width so both wellbores use the same
            // horizontal scale; a main wellbore keeps the diagram width minus margins, at least 20
            // pixels.
            Transform.Viewport = new Rect(new Point(diagramX, 0), new Size(!IsSideTrack ? Math.Max(20, diagramWidth - diagramMargin.Right - diagramMargin.Left) : anchor.Wellbore.Transform.Viewport.Width, desiredSize.Height));
            Transform.ViewRect = new Rect(new Point(0, 0), desiredSize);

            foreach (UIElement si in sideTracks)
            {
                // Sidetracks are given the full available size; ArrangeChildren later arranges
                // them at their desired size.
                si.Measure(availableSize);
            }

            return desiredSize;
        }

        private void MeasureLabelTracks(Size availableSize, ref Size desiredSize, ref double diagramX, ref double diagramWidth)
        {
            // First pass: count flexible and fixed tracks per side and add fixed widths; tracks
            // without labels or without a visible child take no space.
            flexLabelTrackCount = 0;
            leftLabelTrackCount = 0;
            rightLabelTrackCount = 0;
            foreach (var labelTrack in LabelTracks)
            {
                if (!labelTrack.HasLabels)
                {
                    continue;
                }

                var isLabelTrackVisible = false;
                foreach (UIElement labelAnchor in labelTrack.Children)
                {
                    if (labelAnchor.Visibility == Visibility.Visible)
                    {
                        isLabelTrackVisible = true;
                    }
                }

                if (!isLabelTrackVisible)
                {
                    continue;
                }

                // A NaN width marks a flexible track that shares the leftover width; explicit
                // widths are added up front.
                if (double.IsNaN(labelTrack.Width))
                {
                    flexLabelTrackCount++;
                }
                else
                {
                    desiredSize.Width += labelTrack.Width;
                }

                if (labelTrack.Position == LabelTrackPosition.LeftOfWellbore)
                {
                    leftLabelTrackCount++;
                }
                else
                {
                    rightLabelTrackCount++;
                }
            }

            var diagramWidthMax = MaxDiagramWidth;
            // Tubing is drawn at diagramWidthMax * maxTubingOD / (2 * maxRadius) pixels; if that
            // exceeds MaxTubingWidth the diagram is narrowed. For example, with 150, tubing OD 9
            // and largest OD 10, tubing would be 135 > 90, so the cap becomes 90 / 9 * 10 = 100.
            if (diagramWidthMax * maxTubingOD / (maxRadius * 2.0) > MaxTubingWidth)
            {
                diagramWidthMax = MaxTubingWidth / maxTubingOD * (maxRadius * 2.0);
            }

            // Used as is when the available width is infinite; the finite case below recomputes
            // it.
            diagramWidth = Math.Max(0, diagramWidthMax + diagramMargin.Left + diagramMargin.Right);

            var flexTrackWidth = availableSize.Width;
            // Each side gets one padding gap between adjacent tracks, so three left tracks with
            // padding 10 add 20 pixels and move the diagram 20 pixels right.
            var diagramPadding = Math.Max(0, leftLabelTrackCount - 1) * labelTrackPadding;
            var wellborePadding = Math.Max(0, rightLabelTrackCount - 1) * labelTrackPadding;
            desiredSize.Width += diagramPadding + wellborePadding;
            diagramX += diagramPadding;
            // With finite width the diagram gets what remains after fixed widths and minimum flex
            // widths, capped at the maximum and floored at 20 plus margins; for example 800
            // available, 65 used, two flex tracks of 120 gives 495, capped to 190, leaving each
            // flex track (800 - 65 - 190) / 2 = 272.5.
            if (availableSize.Width != double.PositiveInfinity)
            {
                var minLabelTrackWidth = MinLabelTrackWidth;

                diagramWidth = availableSize.Width - desiredSize.Width - minLabelTrackWidth * flexLabelTrackCount;
                diagramWidth = Math.Min(diagramWidth, diagramWidthMax + diagramMargin.Left + diagramMargin.Right);
                if (diagramWidth < 20 + diagramMargin.Left + diagramMargin.Right)
                {
                    diagramWidth = 20 + diagramMargin.Left + diagramMargin.Right;
                }

                flexTrackWidth = flexLabelTrackCount == 0 ? 0 : (availableSize.Width - desiredSize.Width - diagramWidth) / flexLabelTrackCount;
                if (flexTrackWidth < 0)
                {
                    flexTrackWidth = 0;
                }
            }

            desiredSize.Width += diagramWidth;

            // Second pass: measure each track with its fixed or flexible width; every track then
            // counts at least MinLabelTrackWidth, and left-hand tracks push the diagram origin to
            // the right.
            foreach (var labelTrack in LabelTracks)
            {
                if (!labelTrack.HasLabels)
                {
                    continue;
                }

                labelTrack.InvalidateMeasure();
                labelTrack.Measure(new Size(System.Math.Max(0, double.IsNaN(labelTrack.Width) ? flexTrackWidth : labelTrack.Width), availableSize.Height));
                var labelTrackWidth = Math.Max(MinLabelTrackWidth, labelTrack.DesiredSize.Width);
                desiredSize.Width += labelTrackWidth;
                desiredSize.Height = System.Math.Max(desiredSize.Height, labelTrack.DesiredSize.Height);
                if (labelTrack.Position == LabelTrackPosition.LeftOfWellbore)
                {
                    diagramX += labelTrackWidth;
                }
            }

            // The total is clamped to the available width even if tracks asked for more.
            if (desiredSize.Width <= availableSize.Width)
            {
                return;
            }

            desiredSize.Width = availableSize.Width;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // During a drag none of this runs; only world coordinates, change notification,
            // volumes, depth points and child arrangement are refreshed.
            if (DragItem == null)
            {
                // Only a full arrange rebuilds the depth mapping; a light arrange requested
                // through UpdateArrange keeps the current one.
                if (!isArranging)
                {
                    if (this.DepthMappingMode == DepthMappingMode.FixedHeight || this.DepthMappingMode == DepthMappingMode.Schematic)
                    {
                        var fixedHeight = this.DepthMappingMode == DepthMappingMode.FixedHeight ? this.FixedDepthMappingHeight : 0;
                        // The final height is the budget; if the schematic needs less and
                        // LabelsSize is 0, the element shrinks to the needed height instead of
                        // stretching the mapping.
                        var neededDiagramHeightInPixel = finalSize.Height;
                        Transform.DepthMapping = DepthMappingHelper.CreateSchematicDepthMapping(this.ViewTopDepth, this.ViewBottomDepth, depthPoints, depthConstraints, ref neededDiagramHeightInPixel, fixedHeight, this.DepthAxis.FontSize + 2);
                        if (neededDiagramHeightInPixel < finalSize.Height && LabelsSize == 0)
                        {
                            finalSize.Height = neededDiagramHeightInPixel;
                        }
                    }
                    else if (this.isDepthMappingDirty)
                        if (this.DepthMappingMode == DepthMappingMode.MD)
                        {
                            Transform.DepthMapping = null;
                        }
                        else if (this.DepthMappingMode == DepthMappingMode.TVD)
                        {
                            Transform.DepthMapping = DepthMappingHelper.CreateTvdDepthMapping(trajectory);
                        }

                    isDepthMappingDirty = false;
                }

                // Left-hand tracks are placed from the axis edge, each followed by one padding
                // gap.
                var labelTrackSize = depthAxis.IsTvdVisible ? 2 * DepthAxisWidth : DepthAxisWidth;
                var x = IsDepthAxisVisible ? labelTrackSize : 0.0;
                foreach (var labelTrack in labelTracks)
                {
                    var size = new Size(labelTrack.DesiredSize.Width, finalSize.Height);
                    if (labelTrack.HasLabels && labelTrack.Position == LabelTrackPosition.LeftOfWellbore)
                    {
                        labelTrack.ViewPort = new Rect(new Point(x, 0), size);
                        x += labelTrack.DesiredSize.Width + labelTrackPadding;
                    }
                }

                // The loop adds padding after the last left track as well, so one gap is removed
                // when any left track exists.
                if (leftLabelTrackCount > 0)
                {
                    x -= labelTrackPadding;
                }

                // The viewport keeps the width and top from measure and only moves horizontally
                // and takes the final height.
                var diagramX = x + diagramMargin.Left;
                Transform.Viewport = new Rect(new Point(diagramX, transform.Viewport.Top), new Size(Transform.Viewport.Width, finalSize.Height));
                Transform.ViewRect = new Rect(new Point(0, 0), finalSize);
                // Right-hand tracks start after the diagram and its right margin.
                var wellboreX = diagramX + Transform.Viewport.Width + diagramMargin.Right;

                foreach (var labelTrack in labelTracks)
                {
                    var size = new Size(labelTrack.DesiredSize.Width, finalSize.Height);
                    if (labelTrack.HasLabels && labelTrack.Position == LabelTrackPosition.RightOfWellbore)
                    {
                        labelTrack.ViewPort = new Rect(new Point(wellboreX, 0), size);
                        wellboreX += size.Width + labelTrackPadding;
                    }
                }
            }

            // World coordinates and change notification happen after the mapping is set so
            // listeners see the new depth range, and volume info is recalculated for each string
            // on every arrange.
            UpdateTransformWorldCoords();
            Transform.NotifyChanged();
            foreach (var ts in TubularStrings)
            {
                ts.CalcVolumeInfo();
            }

            // This time items tagged "Dynamic" are included; the refreshed points are used the
            // next time the mapping is built.
            UpdateDepthPoints(false);
            if (isArranging == false)
            {
                // The render transform is cleared before children arrange so AutoScale measures
                // unscaled descendant bounds.
                RenderTransform = null;
                ArrangeChildren(finalSize);
                // Always do auto zoom for trajectory views
                if (IsTrajectoryView && View != WellboreView.Trajectory3D && !IsSideTrack)
                {
                    // The 2D trajectory views of a main wellbore are always fitted into the view
                    // rectangle; 3D views and sidetracks are not.
                    AutoScale();
                }
            }
            else
            {
                // Light arrange path: children are arranged with the existing mapping and the
                // request flag is cleared.
                ArrangeChildren(finalSize);
                isArranging = false;
            }
            return finalSize;
        }

        private void ArrangeChildren(Size finalSize)
        {
            // As in measure, the vertical view becomes a visual child only for its arrange in
            // trajectory views.
            if (IsTrajectoryView)
            {
                AddVisualChild(verticalView);
            }

            var height = finalSize.Height;
            verticalView.InvalidateVisual();
            verticalView.Arrange(new Rect(new Size(finalSize.Width, height)));
            if (IsTrajectoryView)
            {
                RemoveVisualChild(verticalView);
            }

            // The 2D trajectory views are re-arranged only on a full arrange; the 3D view is
            // re-arranged on every pass.
            if (currentView == trajectoryView && !isArranging)
            {
                trajectoryView.InvalidateVisual();
                trajectoryView.Arrange(new Rect(new Size(finalSize.Width, height)));
            }
            else if (currentView == trajectoryViewFast && !isArranging)
            {
                trajectoryViewFast.InvalidateVisual();
                trajectoryViewFast.Arrange(new Rect(new Size(finalSize.Width, height)));
            }
            else if (currentView == trajectoryView3D)
            {
                trajectoryView3D.InvalidateVisual();
                trajectoryView3D.Arrange(new Rect(new Size(finalSize.Width, height)));
            }

            foreach (var labelTrack in labelTracks)
            {
                labelTrack.InvalidateArrange();
                // Each label track gets the full final rectangle; its own ViewPort, set in
                // ArrangeOverride, decides where it draws.
                labelTrack.Arrange(new Rect(finalSize));
            }

            depthAxis.InvalidateVisual();
            depthAxis.InvalidateArrange();
            // The axis is arranged at the origin with its desired size, which was measured from
            // the axis width and available height.
            depthAxis.Arrange(new Rect(depthAxis.DesiredSize));

            foreach (Wellbore si in sideTracks)
            {
                si.Arrange(new Rect(si.DesiredSize));
            }
        }

        internal void RenderSelection()
        {
            // In trajectory views the vertical view is not visual, so it is asked to render
            // selection directly instead of being invalidated.
            if (IsTrajectoryView)
            {
                verticalView.RenderSelection();
            }
            else
            {
                verticalView.InvalidateVisual();
            }
        }

        private TubularString AddTubularString(int nIndex)
        {
            var tubularString = new TubularString();
            // The created event is raised before the string is inserted, so handlers see a string
            // not yet in TubularStrings.
            OnTubularStringCreated(new WellboreTubularAddedEventArgs(tubularString));
            verticalView.TubularStrings.Insert(nIndex, tubularString);
            return tubularString;
        }

        private TubularString AddTubularString()
        {
            // Appends at the end of the string collection.
            return AddTubularString(verticalView.TubularStrings.Count);
        }

        private void ClearHotspots()
        {
            // Hotspots live on the root and on each string; both are cleared when a drag ends.
            if (this.Root != null)
            {
                this.Root.ClearHotspots();
            }

            foreach (var ts in verticalView.TubularStrings)
            {
                ts.ClearHotspots();
            }
        }

        internal BaseWellboreItem GetItemForActiveHotspot()
        {
            BaseWellboreItem result = null;
            // Requires an active DragItem; the root is tested first, then enabled strings in
            // collection order, and the first match wins.
            var testPoint = DragItem.GetTestPointForDragItem();
            if (this.Root.IsPointOverHotspot(testPoint))
            {
                result = Root;
            }

            if (result == null)
            {
                foreach (var wbts in verticalView.TubularStrings)
                {
                    if (!wbts.IsEnabled)
                    {
                        continue;
                    }

                    result = wbts.GetItemForSelectedHotspot(testPoint);
                    if (result != null)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        internal BaseTubularItem GetTubularItemForItem(BaseTubularItem item)
        {
            BaseTubularItem item2Return = null;
            double maximumIntersectArea = 0;
            // The dragged item's bounds are placed at its drag test point; the item whose bounds
            // overlap it most is returned, for example a 10x40 overlap beats a 20x15 one.
            var draggedBounds = new Rect(item.GetTestPointForDragItem(), item.Bounds.Size);
            if (draggedBounds.IsEmpty)
            {
                return null;
            }

            foreach (var wbts in verticalView.TubularStrings)
            {
                if (wbts.TubularItems.Count == 0)
                {
                    continue;
                }

                // Strings of the same tubular type are searched across all their items, including
                // dual-string items.
                if (wbts.TubularType == item.TubularType)
                {
                    // Include dual string items in the search.
                    foreach (var item1 in wbts.TubularItems)
                    {
                        Rect item1Bounds = new Rect(item1.Location, item1.Bounds.Size);
                        if (draggedBounds.IntersectsWith(item1Bounds))
                        {
                            item1Bounds.Intersect(draggedBounds);
                            var itemArea = item1Bounds.Size.Width * item1Bounds.Size.Height;
                            if (itemArea > maximumIntersectArea)
                            {
                                maximumIntersectArea = itemArea;
                                item2Return = item1;
                            }
                        }
                    }

                    continue;
                }

                // When dragging short dual tubing, tubing strings are also searched, but only
                // their dual-string container items.
                if (wbts.TubularType == TubularType.Tubing && item.TubularType == TubularType.ShortDualTubing)
                {
                    // include items with primary/secondary string
                    var items = wbts.TubularItems.OfType<IDualStringContainer>();
                    if (items.Count() > 0)
                    {
                        foreach (var item1 in items)
                        {
                            var tmpItem = item1 as BaseTubularItem;
                            if (tmpItem != null)
                            {
                                Rect item1Bounds = new Rect(tmpItem.Location, tmpItem.Bounds.Size);
                                if (draggedBounds.IntersectsWith(item1Bounds))
                                {
                                    item1Bounds.Intersect(draggedBounds);
                                    var itemArea = item1Bounds.Size.Width * item1Bounds.Size.Height;
                                    if (itemArea > maximumIntersectArea)
                                    {
                                        maximumIntersectArea = itemArea;
                                        item2Return = tmpItem;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return item2Return;
        }

        /// <summary>
        /// Gets the wellbore item for PTR point.
        /// </summary>
        /// <returns>The wellbore item for PTR point.</returns>
        internal BaseTubularItem GetItemForPtrOverTubularItem()
        {
            BaseTubularItem item2Return = null;
            // Requires an active DragItem; the first hit at its test point is returned if it is a
            // tubular item, otherwise null.
            var ptr = DragItem.GetTestPointForDragItem();
            item2Return = HitTest(ptr) as BaseTubularItem;
            return item2Return;
        }

        internal BaseWellboreItem GetItemForPtrOverAnnularVolume()
        {
            BaseWellboreItem item2Return = null;
            // The three volume lookups below all test the drag item's test point and delegate to
            // the string collection.
            var ptr = DragItem.GetTestPointForDragItem();
            item2Return = TubularStrings.GetItemWithAnnularVolumeAtPoint(ptr);
            return item2Return;
        }

        internal BaseWellboreItem GetItemForPtrOverTubularVolume()
        {
            BaseWellboreItem item2Return = null;
            var ptr = DragItem.GetTestPointForDragItem();
            item2Return = TubularStrings.GetItemWithTubularVolumeAtPoint(ptr);
            return item2Return;
        }

        internal BaseWellboreItem GetItemForPtOverCasingVolume()
        {
            BaseWellboreItem item2Return = null;
            var ptr = DragItem.GetTestPointForDragItem();
            item2Return = TubularStrings.GetInnerMostCasingVolumeAtPoint(ptr);
            return item2Return;
        }

        private void CreatePossibleHotspots()
        {
            // The string that already holds an open hole, if any, decides where an open hole or
            // tubular item may dock.
            var activeTubularString = GetTubularStringWhereOpenHoleAttached();
            if (DragItem is OpenHole)
            {
                // With no open hole yet, an open-hole item can dock at the root or after the last
                // item of any enabled string; otherwise only after the existing open-hole string.
                if (activeTubularString == null)
                {
                    Root.CreateHotspot(DragItem);
                    foreach (TubularString ts in TubularStrings)
                    {
                        if (ts.IsEnabled)
                        {
                            ts.CreateHotspotForLastItem(DragItem);
                        }
                    }
                }
                else
                {
                    activeTubularString.CreateHotspotForLastItem(DragItem);
                }

                return;
            }

            if (!(DragItem is BaseTubularItem))
            {
                return;
            }

            var isCollisionDetected = true;
            // If an open hole exists and its OD is smaller than the dragged item's OD, no hotspots
            // are created at all.
            if (activeTubularString != null && activeTubularString.OpenHole.OD < DragItem.OD)
            {
                isCollisionDetected = false;
            }

            if (!isCollisionDetected)
            {
                return;
            }

            // If you can dock at root then Root and all TS will highlight.
            var canCreateHotSpot = true;
            // The root offers a hotspot only if every string allows the item at the root, which is
            // true when there are no strings.
            foreach (var tubularString in verticalView.TubularStrings)
            {
                canCreateHotSpot &= tubularString.AllowAtRoot(DragItem);
            }

            if (canCreateHotSpot && Root.Visibility == Visibility.Visible)
            {
                Root.CreateHotspot(DragItem);
            }

            foreach (var wbts in verticalView.TubularStrings)
            {
                // Only fully opaque, enabled strings get hotspots.
                if (wbts.Opacity == 1 && wbts.IsEnabled)
                {
                    wbts.CreateHotspots(DragItem);
                }
            }
        }

        private BaseTubularItem AddTubularItemInternal(BaseTubularItem item)
        {
            TubularString ts = null;
            bool isParentFound = false;
            // New, root-connected, split-branch and hanger items need a string chosen or created;
            // other docked items join the string of the item they are connected to.
            if (!item.IsDocked || item.IsConnectedAtRoot || item.IsConnectedAtSplitBranch || item is TubingHanger)
            {
                if (item is TubingHanger)
                {
                    // A tubing hanger joins the short dual tubing string with the shallowest top
                    // depth.
                    var minimumTopDepth = double.NaN;
                    for (var i = 0; i < verticalView.TubularStringsSortedByRunOrder.Count; i++)
                    {
                        var item1 = verticalView.TubularStringsSortedByRunOrder[i];
                        if (item1.IsTubing && item1.IsShortDualTubing)
                        {
                            if ((double.IsNaN(minimumTopDepth) || minimumTopDepth > item1.TopDepth))
                            {
                                minimumTopDepth = item1.TopDepth;
                                ts = item1;
                            }
                            
                        }
                    }
                }
                else
                {
                    int index;
                    // Other items get a new string inserted before the first non-short-dual string
                    // in run order whose primary OD is smaller than the item's OD; that run-order
                    // index is used as the insert position in TubularStrings.
                    for (index = 0; index < verticalView.TubularStringsSortedByRunOrder.Count; index++)
                    {
                        var tubularString = verticalView.TubularStringsSortedByRunOrder[index];
                        if (!tubularString.IsShortDualTubing && item.OD > tubularString.PrimaryOD)
                        {
                            ts = AddTubularString(index);
                            var t = item as Tubular;
                            if (t != null && t.RelatedToShortDualTubingString != null)
                            {
                                ts.RelatedShortDualTubingString = t.RelatedToShortDualTubingString;
                            }

                            break;
                        }
                    }

                }

                // When no string qualified, a new string is appended.
                if (ts == null)
                {
                    ts = AddTubularString();
                }

                // A newly chosen or created string takes the item's tubular type.
                ts.TubularType = item.TubularType;
            }
            else
            {
                // A docked item joins the string of the item above it, or the one below when
                // nothing is above.
                ts = (item.ConnectedAbove == null ? item.ConnectedBelow.TubularString : item.ConnectedAbove.TubularString);
            }

            if (ts == null)
            {
                return item;
            }

            // By default the item goes at the end of its string.
            var insertIndex = ts.TubularItems.Count;

            if (item.ConnectedAbove is BaseTubularItem)
            {
                if (item.ConnectedAbove is Root & isParentFound)
                {
                    insertIndex = 1;
                }
                else
                {
                    // A hanger is always placed first in its string.
                    if (item is TubingHanger)
                    {
                        insertIndex = 0;
                    }
                    else
                    {
                        // Otherwise the item goes right after the item it is connected under.
                        insertIndex = ts.TubularItems.IndexOf(item.ConnectedAbove as BaseTubularItem) + 1;
                        if (insertIndex == -1 || insertIndex > ts.TubularItems.Count)
                        {
                            insertIndex = ts.TubularItems.Count;
                        }
                    }
                }
            }
            else if (item.ConnectedBelow is BaseTubularItem)
            {
                // With only an item below, the item goes right before it, or at the start if that
                // item is not in this string.
                insertIndex = ts.TubularItems.IndexOf(item.ConnectedBelow as BaseTubularItem);
                if (insertIndex == -1 || insertIndex > ts.TubularItems.Count)
                {
                    insertIndex = 0;
                }
            }

            // Only an item not already present is inserted, so re-adding is harmless.
            if (!ts.TubularItems.Contains(item))
            {
                ts.TubularItems.Insert(insertIndex, item);
                var itemAbove = item.ConnectedAbove as BaseTubularItem;
                var itemBelow = item.ConnectedBelow as BaseTubularItem;
                if (itemAbove != null && itemAbove != this.Root && itemBelow != null)
                {
                    // When inserted between two items and the item below is anchored while the one
                    // above is free, the upper item gives up the new item's length; for example
                    // above 1000-1500, new length 40, fixed below at 1500 gives above 1000-1460
                    // and new item at 1460.
                    if ((itemBelow.IsTopFixed || (itemBelow.IsLengthFixed && itemBelow.IsBottomFixed)) && !itemAbove.IsBottomFixed && !itemAbove.IsLengthFixed)
                    {
                        itemAbove.Length -= item.Length;
                        item.TopDepth = itemAbove.BottomDepth;
                    }
                    else if (itemAbove is TubingHanger)
                    {
                        // Below a hanger the new item is placed directly on top of an anchored
                        // item below it.
                        if (itemBelow.IsTopFixed || (itemBelow.IsLengthFixed && itemBelow.IsBottomFixed))
                        {
                            item.TopDepth = itemBelow.TopDepth - item.Length;
                        }
                    }
                }
            }

            // Depths are recomputed for the whole string, then the model is invalidated so the
            // next measure reprocesses it.
            ts.TubularItems.UpdateDepths();

            InvalidateModel();
            return item;
        }

        private void ClearVolumeInfo()
        {
            foreach (var ts in verticalView.TubularStrings)
            {
                ts.ClearVolumeInfo();
            }
        }


        private void ProcessMainVolumes()
        {
            // Volumes are rebuilt from scratch each time, and nothing is produced without depth
            // statistics.
            ClearVolumeInfo();

            if (depthStats.Count <= 0)
            {
                return;
            }

            // For each string column, depth rows are walked top to bottom; a span starts at the
            // first row and is closed whenever the item in this column or the item reported for
            // the next column changes, adding the span as a volume on the earlier item.
            for (int column = 0; column < verticalView.TubularStringsSortedByRunOrder.Count; column++)
            {
                var depth = depthStats[0].Depth;

                var row1Item = depthStats[0].GetItem(column);
                var row1NextItem = depthStats[0].GetNextItem(column + 1);

                for (int row = 1; row < depthStats.Count; row++)
                {
                    var depth2 = depthStats[row].Depth;
                    var row2Item = depthStats[row].GetItem(column);
                    var row2NextItem = depthStats[row].GetNextItem(column + 1);
                    if (row1Item != null)
                    {
                        // Example: rows 1000 (A), 1500 (A) and 2000 (B) add one volume on A from
                        // 1000 to 2000, not two shorter ones.
                        if (row1Item != row2Item)
                        {
                            if (depth < depth2)
                            {
                                row1Item.AddVolume(depth, depth2, row1NextItem);
                            }

                            depth = depth2;
                        }
                        else if (row1NextItem != row2NextItem)
                        {
                            if (depth < depth2)
                            {
                                row1Item.AddVolume(depth, depth2, row1NextItem);
                            }

                            depth = depth2;
                        }
                    }
                    else
                    {
                        // A row with no item in this column moves the span start to that row's
                        // depth.
                        depth = depth2;
                    }

                    row1Item = row2Item;
                    row1NextItem = row2NextItem;
                }
            }
        }

        private void ProcessSubVolumes()
        {
            // Sub-volumes can only be split once main volumes exist, so ProcessConfig calls this
            // after ProcessMainVolumes.
            foreach (var ts in verticalView.TubularStringsSortedByRunOrder)
            {
                ts.PartitionMainVolumes();
            }
        }

        private void CreateDepthList()
        {
            // Collects depth statistics from visible items of visible strings, sorts them and
            // drops exact duplicates; for example 0, 500, 500, 1200 becomes three rows.
            depthStats.Clear();
            var dl = new List<double>();
            for (var j = 0; j < verticalView.TubularStringsSortedByRunOrder.Count; j++)
            {
                var ts = verticalView.TubularStringsSortedByRunOrder[j];
                for (var k = 0; k < ts.TubularItems.Count; k++)
                {
                    var wbItem = ts.TubularItems[k];
                    if (ts.Visibility == Visibility.Visible && wbItem.Visibility == Visibility.Visible)
                    {
                        dl.AddRange(wbItem.DepthStats);
                    }
                }
            }

            dl.Sort();
            int i = 1;
            while (i < dl.Count)
            {
                if (dl[i] == dl[i - 1])
                {
                    dl.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            // Each row gets one empty DepthStat per string in run order plus one extra trailing
            // entry, so column indexes match run order.
            for (i = 0; i < dl.Count; i++)
            {
                depthStats.Add(new DepthStatCollection(dl[i]));
                for (int k = 0; k < this.verticalView.TubularStringsSortedByRunOrder.Count; k++)
                {
                    depthStats[i].Add(new DepthStat());
                }

                var ds = new DepthStat();
                depthStats[i].Add(ds);
            }
        }

        private void UpdateDepthPoints(bool ignoreDynamic)
        {
            // These locals shadow the fields on purpose; the fields are refilled only at the end,
            // after sorting and de-duplication.
            var points = new List<double>();
            var axisDepthPoints = new List<double>();
            depthConstraints.Clear();

            // Raised for the duration of the enumeration below and reset after it.
            internalEnumeration = true;                                                         // Helps improves property enumeration during drawing
            var wbItemsEnum = GetEnumerator();
            while (wbItemsEnum.MoveNext())
            {
                var wbItem = wbItemsEnum.Current;
                // The Tag must be exactly a string equal to "Dynamic" to be skipped, and only when
                // ignoreDynamic is true.
                if (ignoreDynamic && wbItem != null && wbItem.Tag != null && wbItem.Tag.GetType() == typeof(string) && String.Compare(wbItem.Tag.ToString(), "Dynamic") == 0)
                {
                    continue;
                }

                if (wbItem.TubularString.Visibility != Visibility.Visible || wbItem.Visibility != Visibility.Visible)
                {
                    continue;
                }

                // Rounding to two decimals lets depths that differ only slightly collapse into one
                // point, for example 1234.567 becomes 1234.57.
                var wbItemTopDepth = Math.Round(wbItem.TopDepth, 2);
                var wbItemBottomDepth = Math.Round(wbItem.BottomDepth, 2);

                var wbItemDepthStats = new List<double>(wbItem.DepthStats.Count);
                wbItemDepthStats.AddRange(wbItem.DepthStats.Select(depth => Math.Round(depth, 2)));

                // Top and bottom are removed from the intermediate stats so they enter the axis
                // only through the label checks below; List.Remove drops just the first equal
                // entry.
                wbItemDepthStats.Remove(wbItemTopDepth);
                wbItemDepthStats.Remove(wbItemBottomDepth);
                axisDepthPoints.AddRange(wbItemDepthStats);

                if (wbItem.IsTopDepthLabelVisible)
                {
                    axisDepthPoints.Add(wbItemTopDepth);
                }

                // A bottom label point needs a positive length, so a zero-length item adds only
                // its top.
                if (wbItem.IsBottomDepthLabelVisible && wbItem.Length > 0)
                {
                    axisDepthPoints.Add(wbItemBottomDepth);
                }

                points.AddRange(wbItemDepthStats);

                // Items excluded from depth mapping still contribute a boundary when that
                // boundary's depth label is visible.
                if (!wbItem.IsExcludeFromDepthMapping || wbItem.IsTopDepthLabelVisible)
                {
                    points.Add(wbItemTopDepth);
                }

                if (!wbItem.IsExcludeFromDepthMapping || wbItem.IsBottomDepthLabelVisible)
                {
                    points.Add(wbItemBottomDepth);
                }

                if (!wbItem.IsExcludeFromDepthMapping && wbItem.Length > 0)
                {
                    // In fixed-height mode only tubing and short dual tubing items add
                    // constraints, each passing its top depth.
                    if (DepthMappingMode == DepthMappingMode.FixedHeight)
                    {
                        BaseTubularItem tubularItem = wbItem as BaseTubularItem;
                        if (tubularItem != null && (tubularItem.TubularType == TubularType.Tubing || tubularItem.TubularType == TubularType.ShortDualTubing))
                        {
                            depthConstraints.Add(new DepthConstraint(wbItem, wbItem.TopDepth));
                        }
                    }
                    else
                    {
                        // In other modes an item keeping its aspect ratio is constrained with 1 /
                        // OD, and an item shorter than the longest item divided by ResizeFactor
                        // gets an infinite constraint value.
                        if (wbItem.IsKeepAspectRatio || wbItem.Length < MaxWellboreItemLength / BaseWellboreItem.ResizeFactor)
                        {
                            depthConstraints.Add(new DepthConstraint(wbItem, wbItem.IsKeepAspectRatio ? 1 / wbItem.OD : double.PositiveInfinity));
                        }
                    }
                }

                // Sidetrack items are handled differently per view; items without a sidetrack
                // wellbore are done here.
                var item = wbItemsEnum.Current as SideTrack;
                if (item == null || item.SideTrackWellbore == null)
                {
                    continue;
                }

                // In the vertical view a sidetrack wellbore is removed from this element's
                // children and gets this wellbore's margin and view back; it is only redrawn
                // through its item.
                if (View == WellboreView.Vertical)
                {
                    if (sideTracks.Contains(item.SideTrackWellbore))
                    {
                        sideTracks.Remove(item.SideTrackWellbore);
                        RemoveLogicalChild(item.SideTrackWellbore);
                        item.SideTrackWellbore.Margin = Margin;
                        item.SideTrackWellbore.View = View;
                        
                    }

                    item.InvalidateDrawing();
                    continue;
                }

                // Need to do in trajectory view otherwise some annoying things happen while using the design surface
                DepthConstraint dc = new DepthConstraint(null, double.PositiveInfinity);
                foreach (var s in trajectory.Stations)
                {
                    if (s.Inclination + item.KickoffAngle > 90)
                    {
                        dc.BottomDepth = s.MD;
                        break;
                    }
                }

                // The constraint is added only when such a station exists.
                if (dc.BottomDepth > 0)
                {
                    axisDepthPoints.Add(0);
                    points.Add(0);
                    points.Add(dc.BottomDepth);
                    dc.DesiredHeight = this.DesiredSize.Width;
                    depthConstraints.Add(dc);
                }

                // A sidetrack wellbore becomes a child only once; its top and left margins are
                // zeroed, its backward navigator is removed and it takes this view.
                if (!sideTracks.Contains(item.SideTrackWellbore))
                {
                    sideTracks.Add(item.SideTrackWellbore);
                    AddLogicalChild(item.SideTrackWellbore);
                    var m = item.SideTrackWellbore.Margin;
                    m.Top = 0;
                    m.Left = 0;
                    item.SideTrackWellbore.Margin = m;
                    item.SideTrackWellbore.RemoveBackwardNavigatorItem();
                    item.SideTrackWellbore.View = View;
                }

                item.InvalidateDrawing();
            }

            internalEnumeration = false;                                                        // Reset flag.

            // For a sidetrack, a one-unit band at the anchor depth is reserved with the anchor's
            // maximum offset height so the branch point has room.
            if (anchor != null)
            {
                DepthConstraint dc = new DepthConstraint(null, 0) { TopDepth = anchor.SideTrackAnchorDepth };
                dc.BottomDepth = dc.TopDepth + 1;
                dc.DesiredHeight = anchor.MaxOffsetHeight;
                points.Add(dc.TopDepth);
                points.Add(dc.BottomDepth);
                depthConstraints.Add(dc);
            }

            // Unless depth 0 is already present or the mode is fixed height, 0 is added with an
            // infinite constraint so the mapping ramps from the surface.
            if (!axisDepthPoints.Any(d => d <= 0) && this.DepthMappingMode != DepthMappingMode.FixedHeight)  // Ramp up from 0 with zero height.
            {
                axisDepthPoints.Add(0);
                points.Add(0);
                depthConstraints.Add(new DepthConstraint(null, double.PositiveInfinity));
            }

            // The view top and bottom are always included so the mapping and axis cover the full
            // visible range.
            axisDepthPoints.Add(Math.Round(ViewTopDepth, 2));
            axisDepthPoints.Add(Math.Round(ViewBottomDepth, 2));
            axisDepthPoints.Sort();

            points.Add(Math.Round(ViewTopDepth, 2));
            points.Add(Math.Round(ViewBottomDepth, 2));
            points.Sort();

            // Constraints are kept in sorted order for the mapping helper.
            depthConstraints.Sort();

            depthPoints.Clear();
            this.axisDepthPoints.Clear();
            depthPoints.Capacity = axisDepthPoints.Count;
            this.axisDepthPoints.Capacity = axisDepthPoints.Count;
            for (var i = 0; i < points.Count; i++)
            {
                // After sorting, equal neighbours are skipped so each depth appears once.
                if (i == 0 || points[i] != depthPoints[depthPoints.Count - 1])
                {
                    depthPoints.Add(points[i]);
                }
            }

            // The shared axis list is refilled in place, so the depth axis sees the new points
            // without being reassigned.
            for (var i = 0; i < axisDepthPoints.Count; i++)
            {
                if (i == 0 || axisDepthPoints[i] != this.axisDepthPoints[this.axisDepthPoints.Count - 1])
                {
                    this.axisDepthPoints.Add(axisDepthPoints[i]);
                }
            }
        }

        private void UpdateDepthStats()
        {
            // Rows are rebuilt first, then each visible string in run order fills its column.
            CreateDepthList();
            for (var col = 0; col < verticalView.TubularStringsSortedByRunOrder.Count; col++)
            {
                var ts = verticalView.TubularStringsSortedByRunOrder[col];
                if (ts.Visibility != Visibility.Visible)
                {
                    continue;
                }

                BaseWellboreItem lastItem = null;
                
                // update depths of each twbi item
                if (ts.IsAutoCalcTubularDepths)
                {
                    ts.TubularItems.UpdateDepths();
                }

                for (var row = 0; row < ts.TubularItems.Count; row++)
                {
                    var twbi = ts.TubularItems[row];

                    // Hidden items are skipped, but a secondary dual packer or inner string item
                    // still becomes lastItem so the next visible item stacks below it.
                    if (!twbi.Visibility.Equals(Visibility.Visible))
                    {
                        if (twbi is DualPacker.SecondaryDualPacker || twbi is IInnerStringItem)
                        {
                            lastItem = twbi;                                                // Inner items must behave as normal containers in sizing
                        }

                        continue;
                    }

                    // Stacking is skipped after a hanger, and a tubular predecessor only moves the
                    // current item when that item is not anchored by a fixed top or a fixed length
                    // with fixed bottom.
                    if (lastItem != null && !(lastItem is TubingHanger) &&
                        (!(lastItem is BaseTubularItem) ||
                        ((!((BaseTubularItem)twbi).IsTopFixed && !(((BaseTubularItem)twbi).IsLengthFixed && ((BaseTubularItem)twbi).IsBottomFixed)))))
                    {
                        if (lastItem is BaseTubularItem)
                        {
                            var bottomDepth = twbi.BottomDepth;
                            // The item moves up or down to start at the previous bottom; with a
                            // fixed bottom and free length it keeps its bottom, so previous 0-1000
                            // and item 1020-1500 becomes 1000-1500.
                            twbi.TopDepth = lastItem.BottomDepth;

                            if (twbi.IsBottomFixed && !twbi.IsLengthFixed)
                            {
                                twbi.Length = bottomDepth - twbi.TopDepth;
                            }
                        }
                        else
                        {
                            // A non-tubular predecessor is stretched or shrunk to reach the
                            // current item's top instead.
                            lastItem.Length = twbi.TopDepth - lastItem.TopDepth;
                        }
                    }

                    lastItem = twbi;
                    // Every depth row receives this item for column col through SetDepthStatAt.
                    foreach (var ds in depthStats)
                    {
                        ds.SetDepthStatAt(col, twbi);
                    }
                }
            }
        }

        // Private Methods (26) 

        private HitTestFilterBehavior WellboreHitTestFilterTrajectory(DependencyObject o)
        {
            // In trajectory views only the selection visual is excluded from hit testing.
            return o.Equals(verticalView.SelectionVisual) ? HitTestFilterBehavior.ContinueSkipSelfAndChildren : HitTestFilterBehavior.Continue;
        }

        private HitTestFilterBehavior WellboreHitTestFilter(DependencyObject o)
        {
            // In the vertical view, invisible framework elements and their children are excluded
            // too.
            return o.Equals(verticalView.SelectionVisual) || (o is FrameworkElement && !((FrameworkElement)o).IsVisible) ? HitTestFilterBehavior.ContinueSkipSelfAndChildren : HitTestFilterBehavior.Continue;
        }

        private HitTestResultBehavior WellboreGeometryHitTestResultCallback(HitTestResult r)
        {
            // Area selection keeps only visuals fully inside the geometry; crossing or containing
            // results continue the search, and any non-geometry result stops it.
            var boolHit = r as GeometryHitTestResult;
            if (boolHit != null)
            {
                switch (boolHit.IntersectionDetail)
                {
                    case IntersectionDetail.FullyInside:
                        hitResults.Add(boolHit.VisualHit);
                        return HitTestResultBehavior.Continue;
                    case IntersectionDetail.FullyContains:
                        return HitTestResultBehavior.Continue;
                    case IntersectionDetail.Intersects:
                        return HitTestResultBehavior.Continue;
                    default:
                        break;
                }
            }

            return HitTestResultBehavior.Stop;
        }

        private HitTestResultBehavior WellboreHitTestResultCallback(HitTestResult result)
        {
            if (result != null)
            {
                // The first wellbore item or label hit stops the search; annotation parts resolve
                // to their main item.
                if (result.VisualHit is BaseWellboreItem || result.VisualHit is WellboreLabel)
                {
                    var vh = result.VisualHit;
                    if ((vh as AnnotationItem) != null)
                    {
                        vh = (vh as AnnotationItem).MainItem;
                    }

                    hitResults.Add(vh);
                    return HitTestResultBehavior.Stop;
                }

                // A hit on a string's material background yields the string itself; HitTest later
                // resolves it to an item when possible.
                foreach (var ts in TubularStrings)
                {
                    if (result.VisualHit == ts.MaterialLayer.BackgroundVisual)
                    {
                        hitResults.Add(ts);
                        return HitTestResultBehavior.Stop;
                    }
                }
            }

            return HitTestResultBehavior.Continue;
        }

        public double GetMaxWellboreItemDepth()
        {
            // Starting at 1 means the result is at least 1 even with no items; hidden strings
            // count.
            var maxDepth = 1d;
            foreach (var ts in verticalView.TubularStrings)
            {
                var tmpDepth = ts.GetMaxDepth();
                if (tmpDepth > maxDepth)
                {
                    maxDepth = tmpDepth;
                }
            }

            var formationMaxDepth = verticalView.FormationLayers.GetMaxDepth();
            if (formationMaxDepth > maxDepth)
            {
                maxDepth = formationMaxDepth;
            }

            var annotationMaxDepth = verticalView.AnnotationItems.GetMaxDepth();
            if (annotationMaxDepth > maxDepth)
            {
                maxDepth = annotationMaxDepth;
            }

            return maxDepth;
        }

        public double GetMinWellboreItemDepth()
        {
            // Positive infinity survives only when nothing reported a depth, and then 0 is
            // returned.
            var minDepth = double.PositiveInfinity;
            foreach (var ts in verticalView.TubularStrings)
            {
                var tmpDepth = ts.GetMinDepth();
                if (tmpDepth < minDepth)
                {
                    minDepth = tmpDepth;
                }
            }

            var formationMinDepth = verticalView.FormationLayers.GetMinDepth();
            if (formationMinDepth < minDepth)
            {
                minDepth = formationMinDepth;
            }

            var annotationMinDepth = verticalView.AnnotationItems.GetMinDepth();
            if (annotationMinDepth < minDepth)
            {
                minDepth = annotationMinDepth;
            }

            if (minDepth == double.PositiveInfinity)
            {
                return 0;
            }

            return minDepth;
        }

        private double GetMaxWellboreItemLength()
        {
            // Largest item length over strings, formation layers and annotations, or 0 when empty.
            var size = 0.0;
            foreach (var ts in verticalView.TubularStrings)
            {
                var tmpSize = ts.GetMaxLength();
                if (tmpSize > size)
                {
                    size = tmpSize;
                }
            }

            var formationLength = verticalView.FormationLayers.GetMaxLength();
            if (formationLength > size)
            {
                size = formationLength;
            }

            var annotationLength = verticalView.AnnotationItems.GetMaxLength();
            if (annotationLength > size)
            {
                size = annotationLength;
            }

            return size;
        }

        private static object CoerceViewTopDepth(DependencyObject d, object value)
        {
            // NaN is replaced by the shallowest item depth and the result is clamped to
            // MinViewDepth; as a side effect IsTopZoomed is set when the top lies more than 0.01
            // below the shallowest item, for example 500 against 0.
            var viewTopDepth = (double)value;
            var wb = d as Wellbore;
            if (wb != null)
            {
                if (double.IsNaN(viewTopDepth))
                {
                    viewTopDepth = wb.MinWellboreItemDepth;
                }

                if (!double.IsNaN(wb.MinViewDepth) && viewTopDepth < wb.MinViewDepth)
                {
                    viewTopDepth = wb.MinViewDepth;
                }

                var wbItemMinDepth = wb.MinWellboreItemDepth;
                wb.IsTopZoomed = !double.IsNaN(viewTopDepth) && viewTopDepth > wbItemMinDepth + 0.01;
            }

            return viewTopDepth;
        }

        private static object CoerceViewBottomDepth(DependencyObject d, object value)
        {
            // Same rule at the bottom: NaN becomes the deepest item depth, the result is capped at
            // MaxViewDepth, and IsBottomZoomed is set when it ends more than 0.01 above the
            // deepest item.
            var viewBottomDepth = (double)value;
            var wb = d as Wellbore;
            if (wb != null)
            {
                if (double.IsNaN(viewBottomDepth))
                {
                    viewBottomDepth = wb.MaxWellboreItemDepth;
                }

                if (!double.IsNaN(wb.MaxViewDepth) && viewBottomDepth > wb.MaxViewDepth)
                {
                    viewBottomDepth = wb.MaxViewDepth;
                }

                var wbItemMaxDepth = wb.MaxWellboreItemDepth;
                wb.IsBottomZoomed = !double.IsNaN(viewBottomDepth) && viewBottomDepth < wbItemMaxDepth - 0.01;
            }

            // A NaN bottom is never stored; it becomes 0.
            return double.IsNaN(viewBottomDepth) ? 0 : viewBottomDepth;
        }

        /// <summary>
        /// Minimums or maximums the view depth changed.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The dependency property changed event.</param>
        private static void OnMinOrMaxViewDepthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Both view depths are re-coerced so new limits take effect at once.
            d.CoerceValue(ViewTopDepthProperty);
            d.CoerceValue(ViewBottomDepthProperty);
            OnPropertyChanged(d, e);
        }

        /// <summary>
        /// Called when [depth mapping mode changed].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnDepthMappingModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Wellbore wb = d as Wellbore;
            if (wb == null)
            {
                return;
            }

            // Marks the MD/TVD mapping for rebuild on the next full arrange.
            wb.isDepthMappingDirty = true;
            wb.InvalidateMeasure();
            OnPropertyChanged(wb, e);
        }

        /// <summary>
        /// Formations the margin changed.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnFormationMarginChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Wellbore wb = d as Wellbore;
            if (wb == null)
            {
                return;
            }

            // Only the formation layers depend on these margins, so only they are remeasured.
            wb.verticalView.FormationLayers.InvalidateMeasure();
            OnPropertyChanged(wb, e);
        }

        /// <summary>
        /// Called when the grid visibility changes.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnIsGridVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Wellbore wb = d as Wellbore;
            // Nothing happens, not even the property notification, until the 2D trajectory view
            // exists.
            if (wb == null || wb.trajectoryView == null)
            {
                return;
            }

            // With the grid visible edges are left unspecified, otherwise aliased.
            RenderOptions.SetEdgeMode(wb.trajectoryView, (bool)e.NewValue ? EdgeMode.Unspecified : EdgeMode.Aliased);
            OnPropertyChanged(wb, e);
        }

        /// <summary>
        /// Views the changed.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Wellbore wb = d as Wellbore;
            if (wb == null)
            {
                return;
            }

            wb.OnViewChanged((WellboreView)e.NewValue);
            OnPropertyChanged(wb, e);
        }

        /// <summary>
        /// Called when [view changed].
        /// </summary>
        /// <param name="view">The view.</param>
        private void OnViewChanged(WellboreView view)
        {
            // The old view leaves the visual tree first; the switch reads the property, which
            // already holds the new value.
            RemoveVisualChild(currentView);
            switch (View)
            {
                case WellboreView.Vertical:
                    currentView = verticalView;
                    break;
                case WellboreView.Trajectory:
                    if (trajectoryView == null)
                    {
                        // Each trajectory view is created once, becomes a logical child and is
                        // reused on later switches.
                        trajectoryView = new WellboreTrajectoryView(this);
                        AddLogicalChild(trajectoryView);
                    }

                    currentView = trajectoryView;
                    break;
                case WellboreView.TrajectoryFast:
                    if (trajectoryViewFast == null)
                    {
                        trajectoryViewFast = new WellboreTrajectoryViewFast(this);
                        AddLogicalChild(trajectoryViewFast);
                    }

                    currentView = trajectoryViewFast;
                    break;
                case WellboreView.Trajectory3D:
                    if (trajectoryView3D == null)
                    {
                        trajectoryView3D = new WellboreTrajectoryView3D();
                        // The flag is cleared while the wellbore is added to the 3D view's
                        // collection and set again afterwards.
                        trajectoryView3D.isWellboreChild = false;
                        trajectoryView3D.Wellbores.Add(this);
                        trajectoryView3D.isWellboreChild = true;
                        AddLogicalChild(trajectoryView3D);
                    }

                    currentView = trajectoryView3D;
                    break;
            }

            foreach (UIElement labelTrack in labelTracks)
            {
                // Label tracks are hidden in the 3D view and shown in every other view.
                labelTrack.Visibility = view != WellboreView.Trajectory3D ? Visibility.Visible : Visibility.Hidden;
            }

            AddVisualChild(currentView);

            // Sidetrack wellbores are switched to the same view.
            foreach (Wellbore sideTrack in sideTracks)
            {
                sideTrack.View = view;
            }

            InvalidateModel();
        }

        private void OnDisplayUnitsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Units changes always remeasure; the units object's own event args are re-raised only
            // outside an update.
            InvalidateMeasure();
            if (IsUpdating)
            {
                return;
            }

            RaiseEvent(e);
        }

        internal virtual void OnWellboreItemCreated(WellboreEventArgs e)
        {
            // During BeginUpdate/EndUpdate neither the model is invalidated nor the event raised.
            if (isUpdating)
            {
                return;
            }
            
            InvalidateModel();
            if (WellboreItemCreated != null)
            {
                WellboreItemCreated(this, e);
            }
        }

        internal virtual void OnWellboreItemMoved(WellboreEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            
            InvalidateModel();
            if (WellboreItemMoved != null)
            {
                WellboreItemMoved(this, e);
            }
        }

        internal virtual void OnWellboreItemDeleting(WellboreEventArgs e)
        {
            // Deleting only notifies handlers and does not invalidate the model.
            if (isUpdating || WellboreItemDeleting == null)
            {
                return;
            }

            WellboreItemDeleting(this, e);
        }

        internal virtual void OnWellboreItemDeleted(WellboreEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            InvalidateModel();
            // A deleted sidetrack's wellbore leaves the children; deleting a wellhead-docking item
            // clears WellHead.
            if (e.Item is SideTrack)
            {
                var sideTrackWellbore = ((SideTrack)e.Item).SideTrackWellbore;
                if (sideTrackWellbore != null && sideTracks.Contains(sideTrackWellbore))
                {
                    sideTracks.Remove(sideTrackWellbore);
                    RemoveLogicalChild(sideTrackWellbore);
                }
            }

            if (e.Item is IWellHeadDocking)
            {
                WellHead = null;
            }

            if (WellboreItemDeleted != null)
            {
                WellboreItemDeleted(this, e);
            }
        }

        internal virtual void OnWellboreItemDocking(WellboreEventArgs e)
        {
            // Raised even during updates, and twice on an accepted drop.
            if (WellboreItemDocking == null) { return; }
            WellboreItemDocking(this, e);
        }

        internal virtual void OnWellboreItemsDepthsUpdating(System.ComponentModel.CancelEventArgs ce)
        {
            if (WellboreItemDepthsUpdating != null)
            {
                WellboreItemDepthsUpdating(this, ce);
            }
        }

        internal virtual void OnWellboreItemDepthsUpdated(EventArgs ea)
        {
            if (WellboreItemDephtsUpdated != null)
            {
                WellboreItemDephtsUpdated(this, ea);
            }
        }

        internal virtual void OnTubularStringCreated(WellboreTubularAddedEventArgs e)
        {
            // Suppressed during updates, so strings created by AddHoleProfile raise no event.
            if (isUpdating || TubularStringCreated == null)
            {
                return;
            }

            TubularStringCreated(this, e);
        }

        #region Zoom related methods
        internal void UpdateZoomRange(double depth)
        {
            // With the top control active the top moves only if it stays above the bottom;
            // otherwise a depth below the top moves the bottom, so a top drag to 3000 past a
            // bottom of 2500 extends the bottom to 3000.
            if ( ActiveZoomControl == ZoomControl.Top && depth < ViewBottomDepth)
            {
                ViewTopDepth = depth;
            }
            else if (depth > ViewTopDepth)
            {
                ViewBottomDepth = depth;
            }
        }
        #endregion

        #region Hittest Methods
        internal void PrepareDragItem(BaseWellboreItem item, Point startPosition)
        {
            // Dragging an existing item records it, removes it from its string while saving its
            // previous position, marks it as existing and builds hotspots before the grab offset.
            if (item == null) { return; }

            DragItem = item;
            DragItem.IsDragged = true;
            RemoveWellboreItem(DragItem);
            DragItem.Wellbore = this;
            DragItem.IsDragItemExistingWBItem = true;
            DragItem.IsSelected = false;
            CreatePossibleHotspots();
            DragItem.CalcDragOffset(startPosition);
        }

        /// <summary>
        /// Begins the drag label operation.
        /// </summary>
        /// <param name="pt">The touching point.</param>
        /// <returns>The wellbore label that has to be dragged</returns>
        internal WellboreLabel BeginDragLabel(Point pt)
        {
            curDragLabel = null;
            // The offset between label top and pointer keeps the label from jumping; a top of 100
            // grabbed at 112 gives -12.
            if ((curDragLabel = GetDraggableLabel(pt)) != null)
            {
                curDragLabel.DragOffset = curDragLabel.RelativeBounds.TopLeft.Y - pt.Y;
            }

            return curDragLabel;
        }

        /// <summary>
        /// Updates the drag label location.
        /// </summary>
        /// <param name="pt">The touching point</param>
        internal void UpdateDragLabel(Point pt)
        {
            // Requires BeginDragLabel to have found a label; only Y follows the pointer,
            // translated into the label track's coordinates.
            LabelTrack lt = curDragLabel.LabelTrack;
            curDragLabel.Location = new Point(curDragLabel.Location.X, TranslatePoint(pt, lt).Y + curDragLabel.DragOffset);
            curDragLabel.InvalidateVisual();

            Size sz = curDragLabel.DesiredSize;
            if (!IsTrajectoryView)
            {
                // In the vertical view an auto-width label fills its track width.
                if (double.IsNaN(curDragLabel.Width))
                {
                    sz.Width = curDragLabel.LabelTrack.ViewPort.Width;
                }
            }

            // A label anchored at top and bottom uses its anchored height when its height is
            // automatic.
            if (curDragLabel.IsAnchoredAtTopAndBottom)
            {
                if (double.IsNaN(curDragLabel.Height))
                {
                    sz.Height = curDragLabel.AnchoredHeight;
                }
            }

            curDragLabel.Arrange(new Rect(curDragLabel.Location, sz));
        }

        /// <summary>
        /// Drops the drag label operation.
        /// </summary>
        /// <param name="pt">The touching point</param>
        internal void DropDragLabel(Point pt)
        {
            UpdateDragLabel(pt);
            if (curDragLabel.IsAnchored)
            {
                // Anchored labels store their new top as a depth so they follow later
                // depth-mapping changes.
                curDragLabel.TopAnchorDepth = transform.ToDepth(curDragLabel.Location.Y);
            }

            curDragLabel.DragOffset = 0;
            curDragLabel = null;
        }

        /// <summary>
        /// Creates a new item draging.
        /// </summary>
        /// <param name="item">The item</param>
        internal void DragItemCreate(BaseWellboreItem item)
        {
            // Any previous drag is ended first; the new item is not hit-testable so hit tests see
            // what lies beneath it.
            DragItemDelete();
            DragItem = item;
            DragItem.IsHitTestVisible = false;
            DragItem.IsDragged = true;
            DragItem.Wellbore = this;
            // The world range is widened for the new item's OD before hotspots are computed.
            MeasureMaxRadius();
            CreatePossibleHotspots();
        }

        /// <summary>
        /// Updates the current drag operation.
        /// </summary>
        /// <param name="pt">The touching point.</param>
        internal void DragItemUpdate(Point pt)
        {
            if (DragItem == null) { return; }

            // Docking state and diameters are captured before moving so a change can be detected
            // afterwards.
            var oldIsDocked = DragItem.IsDocked;
            var oldOD = DragItem.OD;
            var oldID = DragItem.ID;

            DragItem.UpdateDragLocation(pt);
            var newLocation = DragItem.Location;
            // TryDocking may snap the item to a hotspot and change its location, OD or ID.
            DragItem.TryDocking();

            if (WellboreItemDragUpdated != null)
            {
                WellboreItemDragUpdated(this, new WellboreEventArgs(DragItem));
            }

            // Changed docking or diameter, materials, and strings with offsets need a fresh
            // measure and redraw.
            if (DragItem.OD != oldOD || DragItem.ID != oldID || oldIsDocked != DragItem.IsDocked ||
                (DragItem as Material != null) || (DragItem.TubularString != null && DragItem.TubularString.Offsets.Count > 0))
            {
                // Dock status or OD has changed.
                DragItem.InvalidateMeasure();
                DragItem.InvalidateVisual();
            }

            DragItem.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            DragItem.UpdateBounds();
            DragItem.UpdateDrawing();
            // A docked item renders at its snapped location, otherwise at the free pointer
            // location; a docked item with an item below sits right on top of it.
            Point renderPoint = DragItem.IsDocked ? DragItem.Location : newLocation;
            if ((DragItem is BaseTubularItem) && (DragItem.IsDocked) && (((BaseTubularItem)DragItem).ConnectedBelow != null))
            {
                renderPoint.Y = ((BaseTubularItem)DragItem).ConnectedBelow.Location.Y - DragItem.Bounds.Height;
            }

            // In trajectory views the point is mapped into trajectory coordinates, scaled like the
            // diagram, and the item is rotated by the inclination at its depth plus any annotation
            // rotation.
            if (IsTrajectoryView)
            {
                renderPoint = Transform.ToTrajectoryViewFromWellbore(renderPoint);
                TransformGroup transForm = new TransformGroup();
                if (RenderTransform != null)
                {
                    renderPoint = RenderTransform.Transform(renderPoint);
                    transForm.Children.Add(new ScaleTransform(scale, scale));
                }

                double angle = Transform.GetInclinationAtYWellbore(DragItem.Location.Y);
                if (DragItem is AnnotationItem)
                {
                    angle += ((AnnotationItem)DragItem).RotationAngle;
                }

                transForm.Children.Add(new RotateTransform(-angle));
                DragItem.RenderTransform = transForm;
            }

            DragItem.Arrange(new Rect(renderPoint, DragItem.DesiredSize));
        }

        /// <summary>
        /// Ends the drag item to this <see cref="Wellbore"/>.
        /// </summary>
        internal BaseWellboreItem DragItemDrop()
        {
            bool isItemReDocked = false;
            BaseWellboreItem wbItem = null;
            // A missing drag item cancels the drop.
            WellboreEventArgs args = new WellboreEventArgs(DragItem);
            if (args.Item == null)
            {
                args.Cancel = true;
            }

            // Non-downhole items and existing items let docking handlers veto the drop before it
            // is committed.
            if (!(DragItem is BaseDownholeItem) || DragItem.IsDragItemExistingWBItem)
            {
                OnWellboreItemDocking(args);
            }

            // An item its string reports as incompatible is always cancelled.
            if (args.Item != null && args.Item.TubularString != null && !args.Item.TubularString.IsCompatible(args.Item))
            {
                args.Cancel = true;
            }

            if (args.Cancel == true)
            {
                DragItemDelete();
            }
            else
            {
                if (DragItem != null)
                {
                    // A new item that never docked is discarded; only docked or existing items are
                    // committed.
                    if (DragItem.IsDocked || DragItem.IsDragItemExistingWBItem)
                    {
                        if (IsTrajectoryView)
                        {
                            DragItem.RenderTransform = null;
                        }

                        var twbItem = DragItem as BaseTubularItem;
                        if (DragItem is OpenHole)
                        {
                            DragAndDropOpenHoleItem();
                        }
                        else if (twbItem != null)
                        {
                            if (twbItem is IDualStringContainer)
                            {
                                DragAndDropDualStringContainer(twbItem);
                            }
                            else if (twbItem.TubularType == TubularType.ShortDualTubing)
                            {
                                DragAndDropShortDualTubing(twbItem);
                            }
                            else if (twbItem.ConnectedAbove is YTool && ((BaseTubularItem)twbItem.ConnectedAbove).ConnectedBelow != null)
                            {
                                DragAndDropShortDualTubing(twbItem);
                            }

                            // An existing item released without docking returns to the item it was
                            // dragged from, and a hanger-mode item also gets its previous depth
                            // back.
                            if (twbItem.IsDragItemExistingWBItem && !twbItem.IsDocked)
                            {
                                isItemReDocked = true;
                                twbItem.DockToItem(twbItem.PreviouslyDockedToItem);
                                if (twbItem.IsHangerMode)
                                {
                                    twbItem.TopDepth = twbItem.PreviousDepth;
                                }
                            }
                            else if (twbItem.ConnectedAbove != null && twbItem.ConnectedAbove == twbItem.PreviouslyDockedToItem)
                            {
                                isItemReDocked = true;
                                BaseTubularItem connectedBelow = twbItem.ConnectedBelow as BaseTubularItem;
                                if (connectedBelow != null && twbItem.ConnectedAbove is TubingHanger)
                                {
                                    if (connectedBelow.IsTopFixed || (connectedBelow.IsLengthFixed && connectedBelow.IsBottomFixed))
                                    {
                                        twbItem.TopDepth = connectedBelow.TopDepth - twbItem.Length;
                                    }
                                }
                            }

                            // Re-docked items are reinserted into their previous string after the
                            // item above, or at the end, and their saved drag state is cleared.
                            if (isItemReDocked)
                            {
                                if (twbItem.PreviouslyDockedToItem is LinerHanger)
                                {
                                    ((LinerHanger)twbItem.PreviouslyDockedToItem).DockedTo = twbItem;
                                }

                                BaseTubularItem connectedAbove = twbItem.ConnectedAbove as BaseTubularItem;
                                if (connectedAbove != null)
                                {
                                    int spos = twbItem.PreviousTubularString.TubularItems.IndexOf(connectedAbove);
                                    if (spos == twbItem.PreviousTubularString.TubularItems.Count - 1)
                                    {
                                        twbItem.PreviousTubularString.TubularItems.Add(twbItem);
                                    }
                                    else if (spos != -1)
                                    {
                                        twbItem.PreviousTubularString.TubularItems.Insert(spos + 1, twbItem);
                                    }
                                }
                                else
                                {
                                    twbItem.PreviousTubularString.TubularItems.Add(twbItem);
                                }

                                twbItem.TubularString.TubularItems.UpdateDepths();
                                twbItem.PreviousTubularString = null;
                                twbItem.PreviouslyDockedToItem = null;
                                wbItem = twbItem;
                            }
                            else
                            {
                                // A new placement keeps an item already in a tubing string, such
                                // as one added by the short dual tubing handling above; otherwise
                                // AddTubularItemInternal places it.
                                bool isItemExists = false;
                                foreach (var tubularString in TubularStrings)
                                {
                                    if (tubularString.IsTubing)
                                    {
                                        isItemExists = tubularString.TubularItems.Contains(twbItem);
                                        if (isItemExists)
                                        {
                                            break;
                                        }
                                    }
                                }

                                wbItem = isItemExists ? twbItem : AddTubularItemInternal(twbItem);
                            }
                        }
                        else if (DragItem is BaseDownholeItem)
                        {
                            var dwbItem = (BaseDownholeItem)DragItem;
                            if (dwbItem.IsDragItemExistingWBItem && !DragItem.IsDocked)
                            {
                                // An existing downhole item released undocked returns to its
                                // previous depth, moved up by its length when that depth lies
                                // below its string's deepest point; 3010 with length 20 and
                                // maximum 3000 becomes 2990.
                                double depth = DragItem.PreviousDepth;
                                if (dwbItem.PreviouslyDockedToTubularString != null && DragItem.PreviousDepth > dwbItem.PreviouslyDockedToTubularString.GetMaxDepth() && DragItem.Length > 0)
                                {
                                    depth = DragItem.PreviousDepth - DragItem.Length;
                                }

                                dwbItem.DockToTubularString(dwbItem.PreviouslyDockedToTubularString, depth);
                                dwbItem.ResetDimension();
                            }

                            wbItem = DragItem;
                            // Annotations join the annotation collection; other downhole items
                            // join their string.
                            if (dwbItem.IsAnnotation)
                            {
                                dwbItem.Wellbore.AnnotationItems.Add(dwbItem);
                            }
                            else
                            {
                                dwbItem.TubularString.DownholeItems.Add(dwbItem);
                            }
                        }
                        else if (DragItem is Material)
                        {
                            var material = (Material)DragItem;
                            if (material.IsDragItemExistingWBItem && !material.IsDocked)
                            {
                                material.DockToTubularString(material.PreviouslyDockedToTubularString, material.PreviousDepth);
                                material.ResetDimension();
                            }

                            wbItem = material;
                            material.TubularString.InternalMaterials.Add(DragItem as Material);
                        }

                        // Unless re-docked, moved or created is raised, and created downhole items
                        // docked on neither casing nor open hole report that item as the colliding
                        // item.
                        if (!isItemReDocked)
                        {
                            if (DragItem.IsDragItemExistingWBItem)
                            {
                                OnWellboreItemMoved(new WellboreEventArgs(DragItem));
                            }
                            else
                            {
                                OnWellboreItemCreated(new WellboreEventArgs(DragItem));
                                var item = DragItem as BaseDownholeItem;
                                if (item != null && !(item.DockedAtTubularItem is Casing) && !(item.DockedAtTubularItem is OpenHole))
                                {
                                    args.CollidingItem = item.DockedAtTubularItem;
                                }
                            }

                            OnWellboreItemDocking(args);
                        }
                    }
                }
            }

            // Hit testing is restored to the item's selectability and the label shown again.
            InvalidateModel();
            if (DragItem != null)
            {
                DragItem.IsSelected = false;
                DragItem.IsHitTestVisible = DragItem.IsSelectable;
                DragItem.Label.Visible = true;
                DragItem.OnDragItemDrop();
                if (DragItem.IsDocked)
                {
                    // A docked wellhead item becomes WellHead; other items take their string's
                    // non-default background colour, and so does their label.
                    var item = DragItem as IWellHeadDocking;
                    if (item != null)
                    {
                        WellHead = item;
                    }
                    else if (DragItem.TubularString != null && DragItem.TubularString.BackgroundColor != DragItem.TubularString.DefaultBackgroundColor)
                    {
                        DragItem.Background = new SolidColorBrush(DragItem.TubularString.BackgroundColor);
                        if (DragItem.Label != null)
                        {
                            DragItem.Label.Background = new SolidColorBrush(DragItem.TubularString.BackgroundColor);
                            DragItem.Label.ShadowBrush = DragItem.Label.Background;
                        }
                    }
                }
            }

            // Always ends the drag and clears hotspots, whether the drop was committed or
            // cancelled.
            DragItemDelete();
            return wbItem;
        }

        private static void DragAndDropDualStringContainer(BaseTubularItem dragItemTubular)
        {
            var dualStringContainer = (IDualStringContainer)dragItemTubular;
            TubularString connectedTubularString = null;
            // The secondary string comes from the adjacent string of the item above, or below; an
            // item at the root gets none.
            if (!(dragItemTubular.ConnectedAbove is Root) && dragItemTubular.ConnectedAbove is BaseTubularItem)
            {
                connectedTubularString = ((BaseTubularItem)dragItemTubular.ConnectedAbove).GetAdjacentString();
            }
            else if (!(dragItemTubular.ConnectedAbove is Root) && dragItemTubular.ConnectedBelow is BaseTubularItem)
            {
                connectedTubularString = ((BaseTubularItem)dragItemTubular.ConnectedBelow).GetAdjacentString();
            }

            if (connectedTubularString == null)
            {
                return;
            }

            dualStringContainer.SecondaryTubularString = connectedTubularString;
        }

        private void DragAndDropShortDualTubing(BaseTubularItem dragItemTubular)
        {
            // Under a container that has a dual string, the item is placed only when over the
            // secondary side, starting at the container's bottom and docked under the last
            // secondary item.
            if (dragItemTubular.ConnectedAbove is IDualStringContainer && ((IDualStringContainer)dragItemTubular.ConnectedAbove).HasDualString)
            {
                var conAboveAsIDsc = (IDualStringContainer)dragItemTubular.ConnectedAbove;
                if (!conAboveAsIDsc.IsDragItemOverSecondaryString)
                {
                    return;
                }

                dragItemTubular.TopDepth = dragItemTubular.ConnectedAbove.BottomDepth;

                // get the last item from the stack if exists.
                var item = conAboveAsIDsc.SecondaryTubularString.TubularItems.LastOrDefault();
                if (item != null)
                {
                    dragItemTubular.DockToItem(item);
                }

                if (conAboveAsIDsc.SecondaryTubularString.TubularItems.Contains(dragItemTubular))
                {
                    return;
                }

                conAboveAsIDsc.SecondaryTubularString.TubularItems.Add(dragItemTubular);
            }
            else
            {
                // Otherwise the first short dual tubing string is used, or created and made the
                // selected active string.
                var activeDualStringContainer = GetActiveDualStringContainer();
                var shortDualTubingString = verticalView.TubularStringsSortedByRunOrder.Where(tubing => tubing.IsShortDualTubing).FirstOrDefault();
                bool isNewString = false;
                if (shortDualTubingString == null)
                {
                    shortDualTubingString = AddShortDualTubingString();
                    SelectedActiveString = shortDualTubingString;
                    isNewString = true;
                }

                // Below a dual packer the item docks to it, after the active container gets the
                // short string if it had none.
                if (dragItemTubular.ConnectedBelow is DualPacker)
                {
                    if (activeDualStringContainer != null && activeDualStringContainer.SecondaryTubularString == null)
                    {
                        activeDualStringContainer.SecondaryTubularString = shortDualTubingString;
                    }
                    
                    ((DualPacker)dragItemTubular.ConnectedBelow).DockBelowToDualPacker(dragItemTubular);
                    return;
                }

                // An active container takes the item into its secondary string.
                if (activeDualStringContainer != null)
                {
                    if (activeDualStringContainer.SecondaryTubularString == null)
                    {
                        activeDualStringContainer.SecondaryTubularString = shortDualTubingString;
                    }

                    activeDualStringContainer.DockItemToSecondaryString(dragItemTubular);
                    return;
                }
                
                // A new string always receives the item, an existing one only if the item is not
                // already in it.
                if (!isNewString && shortDualTubingString.TubularItems.Contains(dragItemTubular))
                {
                    return;
                }

                shortDualTubingString.TubularItems.Add(dragItemTubular);
            }
        }

        private IDualStringContainer GetActiveDualStringContainer()
        {
            IDualStringContainer activeDualStringContainer = null;
            // Scans tubing strings holding dual-string containers; the last container with a
            // non-empty active hotspot wins.
            foreach (var ts in verticalView.TubularStrings.Where(tubing => tubing.TubularType == TubularType.Tubing && tubing.TubularItems.OfType<IDualStringContainer>().FirstOrDefault() != null))
            {
                foreach (var twbItem in ts.TubularItems.OfType<IDualStringContainer>())
                {
                    if (!twbItem.ActiveHotSpot.IsEmpty)
                    {
                        activeDualStringContainer = twbItem;
                    }
                }
            }

            return activeDualStringContainer;
        }

        private void DragAndDropOpenHoleItem()
        {
            var oh = DragItem as OpenHole;
            // The first string with an open hole receives it; otherwise a new string named "Open
            // Hole" is created and added.
            TubularString ts = TubularStrings.Where(wb => wb.HasOpenHole).FirstOrDefault();
            if (ts == null)
            {
                ts = CreateOpenHole();
                TubularStrings.Add(ts);
            }

            ts.TubularItems.Add(oh);
        }

        private TubularString AddShortDualTubingString()
        {
            var ts = AddTubularString();
            ts.TubularType = TubularType.ShortDualTubing;
            ts.IsShortDualTubing = true;

            // The tubing string under the drag point, if any, is linked to the new short dual
            // tubing string.
            var primaryTubularString = GetItemForPtrOverTubularItem() != null ? GetItemForPtrOverTubularItem().TubularString : null;
            if (primaryTubularString != null)
            {
                primaryTubularString.RelatedShortDualTubingString = ts;
            }

            return ts;
        }

        private static TubularString CreateOpenHole()
        {
            var ts = new TubularString { Name = "Open Hole" };
            return ts;
        }

        /// <summary>
        /// Deletes this drag operation.
        /// </summary>
        internal void DragItemDelete()
        {

            if (DragItem != null)
            {
                // Only the drag flag is reset here; setting DragItem to null raises no event.
                DragItem.IsDragged = false;
            }

            DragItem = null;
            ClearHotspots();
        }

        /// <summary>
        /// When the dock item is dragged, Pull the wbitem out and holds its
        /// reference till drop or move.
        /// </summary>
        internal bool RemoveWellboreItem(BaseWellboreItem item)
        {
            var removed = false;
            var ts = item.TubularString;
            if (ts != null)
            {
                if (item is BaseTubularItem)
                {
                    var bti = item as BaseTubularItem;
                    // The neighbour above, the string, the pixel height and the top depth are
                    // saved before removal, because the drop uses them to re-dock.
                    bti.PreviouslyDockedToItem = bti.ConnectedAbove;
                    bti.PreviousTubularString = bti.TubularString;
                    bti.DynamicHeight = this.Transform.ToYWellbore(bti.BottomDepth) - this.Transform.ToYWellbore(bti.TopDepth);
                    bti.PreviousDepth = bti.TopDepth;                                       // This must be after everthing or causes intermittent 
                    ts.TubularItems.Remove(bti);                                            // issues while picking up something from the tubular string
                }
                else if (item is Material)
                {
                    // Materials are looked up first among external, then internal materials.
                    removed = ts.ExternalMaterials.Remove((Material)item);
                    if (!removed)
                    {
                        removed = ts.InternalMaterials.Remove((Material)item);
                    }
                }
                else if (item is BaseDownholeItem)
                {
                    removed = ts.DownholeItems.Remove((BaseDownholeItem)item);
                }
            }

            // Remeasure is requested regardless of item type.
            InvalidateMeasure();
            return removed;
        }

        internal void RaiseNavigationEvent(Wellbore nextWellbore)
        {
            if (NavigateToWellbore != null)
            {
                NavigateToWellbore(this, new NavigateToWellboreEventArgs(nextWellbore));
            }
        }

        internal void AddBackwardNavigatorItem()
        {
            // Only sidetracks get a backward navigator annotation.
            if (!IsSideTrack)
            {
                return;
            }

            AnnotationItems.Add(new BackwardNavigator());
        }

        internal void RemoveBackwardNavigatorItem()
        {
            BaseDownholeItem backwardNavigator = null;
            // Only the first backward navigator found is removed.
            foreach (BaseDownholeItem di in AnnotationItems)
            {
                if (di is BackwardNavigator)
                {
                    backwardNavigator = di;
                    break;
                }
            }

            if (backwardNavigator == null)
            {
                return;
            }

            AnnotationItems.Remove(backwardNavigator);
        }

        internal void AddToVerticalViewElementTree(UIElement element)
        {
            // The vertical view can be missing only while it is being constructed; then the call
            // is skipped.
            if (verticalView == null) { return; }
            verticalView.AddToElementTree(element);
        }

        internal void AddToElementTree(UIElement element)
        {
            AddLogicalChild(element);
            AddVisualChild(element);
        }

        internal void RemoveFromVerticalViewElementTree(UIElement element)
        {
            verticalView.RemoveFromElementTree(element);
        }

        internal void RemoveFromElementTree(UIElement element)
        {
            RemoveVisualChild(element);
            RemoveLogicalChild(element);
        }

        public void ClearOffsets()
        {
            // Clears the offsets of every string, visible or not.
            foreach (var ts in verticalView.TubularStrings)
            {
                ts.Offsets.Clear();
            }
        }

        public void AddHiddenAnnotationAtDepth(double depth)
        {
            // An invisible one-unit casing with every label turned off is added to the annotation
            // string at the given depth.
            Casing c = new Casing();
            VerticalView.AnnotationItems.TubularItems.Add(c);
            c.TopDepth = depth;
            c.Name = string.Empty;
            c.Label.Text = string.Empty;
            c.IsTopDepthLabelVisible = false;
            c.IsBottomDepthLabelVisible = false;
            c.IsLabelVisible = false;
            c.IsDepthLabelVisible = false;
            c.Visibility = Visibility.Hidden;

            c.Length = 1;
        }

        public void SetWellheadDepth(double depth)
        {
            this.Root.TopDepth = depth;
        }

        protected void AlignDualString()
        {
            // Each calculator from the factory runs only when it reports it can calculate.
            foreach (OffSetCalculator osc in offsetCalculatorFactory.Get())
            {
                if (osc.CanCalculate())
                {
                    osc.Calculate();
                }
            }
        }

        internal void StartZooming(ZoomControl control)
        {
            isZooming = true;
            zoomControl = control;
        }

        internal void EndZooming()
        {
            isZooming = false;
        }

        void UpdateTransformWorldCoords()
        {
            // A sidetrack reuses its anchor's radial range so both share one horizontal scale;
            // otherwise X runs from -maxRadius to +maxRadius and depth from view top to view
            // bottom.
            if (IsSideTrack)
            {
                Transform.SetWorldCoords(anchor.Wellbore.Transform.RadialMin, ViewTopDepth, anchor.Wellbore.Transform.RadialMax, ViewBottomDepth);
            }
            else
            {
                Transform.SetWorldCoords(-maxRadius, ViewTopDepth, maxRadius, ViewBottomDepth);
            }
        }

        public double GetMaxWellboreItemOD()
        {
            // Visible strings only; 0 when none.
            var maxOD = 0.0d;
            foreach (var ts in this.verticalView.TubularStrings)
            {
                if (ts.Visibility != Visibility.Visible)
                {
                    continue;
                }

                var tmpSize = ts.GetMaxOD();
                if (tmpSize > maxOD)
                {
                    maxOD = tmpSize;
                }
            }

            return maxOD;
        }

        public double GetMaxTubingOD()
        {
            // Visible tubing strings only; 0 makes MeasureLabelTracks apply no tubing width cap.
            var maxOD = 0.0d;
            foreach (var ts in this.verticalView.TubularStrings)
            {
                if (ts.Visibility != Visibility.Visible || !ts.IsTubing)
                {
                    continue;
                }

                var tmpSize = ts.GetMaxOD();
                if (tmpSize > maxOD)
                {
                    maxOD = tmpSize;
                }
            }

            return maxOD;
        }

        private IEnumerable<HoleSize> CalculateHoleProfile(out double topMD)
        {
            // Builds one hole-size list from all casing strings; topMD ends as the shallowest
            // casing top, or NaN when there are none.
            List<HoleSize> result = new List<HoleSize>();
            topMD = double.NaN;
            foreach (var ts in this.TubularStrings)
            {
                if (ts.TubularType != TubularType.Casing)
                {
                    continue;
                }

                var holeSizes = ts.HoleSizes;
                if (holeSizes.Count == 0)
                {
                    // A casing without hole sizes gets one per item at its bottom with 1.3 times
                    // its OD, for example 9.625 gives 12.5125; these are marked auto-calculated
                    // and stay on the string until RemoveHoleProfile.
                    foreach (var item in ts.TubularItems)
                    {
                        var hs = new HoleSize(item.BottomDepth, item.OD * 1.3, ts) { IsAutoCalcHoleSize = true };
                        holeSizes.Add(hs);
                    }
                }

                // This something to do with at least 1 casing going into the root
                if (ts.TopDepth < topMD)
                {
                    var hs = HoleSize.FindSection(holeSizes, topMD);
                    if (hs != null)
                    {
                        var hs1 = new HoleSize(topMD, hs.Size, hs.TubularString);
                        result.Insert(0, hs1);
                    }
                }

                if ((double.IsNaN(topMD)) || ts.TopDepth < topMD)
                {
                    topMD = ts.TopDepth;
                }

                // Add the sections to the
                for (var i = 0; i < holeSizes.Count; i++)
                {
                    var hs = holeSizes[i];
                    var hs1 = HoleSize.FindSection(result, hs.BottomDepth);
                    if (hs1 == null)
                    {
                        result.Add(hs);
                    }
                    else if (hs.Size > hs1.Size)
                    {
                        var index = result.IndexOf(hs1);
                        if (hs.BottomDepth == hs1.BottomDepth)
                        {
                            result.RemoveAt(index);
                        }

                        result.Insert(index, hs);
                    }
                }
            }

            return result;
        }

        private void RemoveHoleProfile()
        {
            TubularString openHoleTS = null;
            foreach (var ts in TubularStrings)
            {
                if (ts.TubularType == TubularType.Casing)
                {
                    // Iterating a copy lets auto-calculated hole sizes be removed from the live
                    // collection.
                    foreach (var hs in ts.HoleSizes.ToArray())
                    {
                        if (hs.IsAutoCalcHoleSize)
                        {
                            ts.HoleSizes.Remove(hs);
                        }
                    }
                }

                if (ts.TubularType == TubularType.OpenHole)
                {
                    openHoleTS = ts;
                    var i = 0;
                    while (i < ts.TubularItems.Count)
                    {
                        if (ts.TubularItems[i].Description == "AutoCalc")
                        {
                            ts.TubularItems[i].Delete(true);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }

            // The open-hole string is removed only when it exists and is now empty.
            if (openHoleTS == null || openHoleTS.TubularItems.Count != 0)
            {
                return;
            }

            TubularStrings.Remove(openHoleTS);
        }

        public void AddHoleProfile()
        {
            // The previous isUpdating value is saved and restored, and events stay suppressed
            // while items are regenerated.
            var maxUpdating = isUpdating;
            isUpdating = true;
            RemoveHoleProfile();
            TubularString openHoleTS = null;
            foreach (var ts in TubularStrings)
            {
                if (ts.TubularType == TubularType.OpenHole)
                {
                    // The open-hole string with the shallowest top is reused; otherwise one is
                    // created.
                    if (openHoleTS == null)
                    {
                        openHoleTS = ts;
                    }
                    else
                    {
                        if (openHoleTS.TopDepth > ts.TopDepth)
                        {
                            openHoleTS = ts;
                        }
                    }
                }
            }

            if (openHoleTS == null)
            {
                openHoleTS = new TubularString() { TubularType = TubularType.OpenHole };
                TubularStrings.Add(openHoleTS);
            }

            var topDepth = 0.0;

            var hss = CalculateHoleProfile(out topDepth);

            var index = 0;
            foreach (var hs in hss)
            {
                // Each auto open hole runs from the previous section bottom to this one with the
                // section size, hidden when its casing string is hidden; sections ending at 500
                // and 2000 from 0 give 0-500 and 500-2000.
                var oh = new OpenHole { Visibility = hs.TubularString == null || hs.TubularString.Visibility == Visibility.Visible ? Visibility.Visible : Visibility.Hidden, IsLabelVisible = false, IsShowBottom = false, Description = "AutoCalc", TopDepth = topDepth, Length = hs.BottomDepth - topDepth, OD = hs.Size };
                topDepth = hs.BottomDepth;
                // A manual open hole already at this index cuts the auto item short at its top,
                // and an item of zero or negative length is dropped.
                if (index < openHoleTS.TubularItems.Count && openHoleTS.TubularItems[index].TopDepth < oh.BottomDepth)
                {
                    oh.Length = openHoleTS.TubularItems[index].TopDepth - oh.TopDepth;
                }

                if (oh.Length > 0)
                {
                    openHoleTS.TubularItems.Insert(index, oh);
                    index++;
                }
            }

            isUpdating = maxUpdating;
        }

        private void AutoScale()
        {
            // Fits all descendants into the view rectangle but never enlarges; bounds 1000x600 in
            // a 500x600 view give 0.5.
            var objectRect = VisualTreeHelper.GetDescendantBounds(this);
            scale = Math.Min(1, Math.Min(Transform.ViewRect.Width / objectRect.Width, Transform.ViewRect.Height / objectRect.Height));
            var transF = new TransformGroup();
            // Descendants are moved to the origin first, then scaled; the transform is frozen
            // before use.
            transF.Children.Add(new TranslateTransform(-objectRect.Left, -objectRect.Top));
            transF.Children.Add(new ScaleTransform(scale, scale));
            transF.Freeze();
            RenderTransform = transF;
        }

        internal void DrawHotspots(DrawingContext g)
        {
            var draggedItem = DragItem as BaseTubularItem;
            // Snap mode is when a root-connected tubular item is snapping to the root.
            var makingSnapConnection = (draggedItem != null && DragItem.SnappedDragedItem.SnappedToItem == Root &&
                                        draggedItem.IsConnectedAtRoot);

            var notConnectedItems = new List<BaseWellboreItem>();
            foreach (var string1 in verticalView.TubularStrings)
            {
                string1.DrawHotspots(g);
                if (makingSnapConnection)
                {
                    notConnectedItems.AddRange(string1.TubularItems.Where(item => !(item is Casing) && !(item is TubingHanger) ? item.IsVisible : false).Cast<BaseWellboreItem>());
                }
            }

            var hotSpotRectangleFound = true;
            if (makingSnapConnection && notConnectedItems.Count > 0)
            {
                // The first call returns the shallowest item starting below the dragged item, the
                // second the deepest item ending above it; both start from the first collected
                // item.
                var itemAtMaximumLocation = GetItemAtMinimumdepth(notConnectedItems, draggedItem);
                var itemAtMinimumLocation = GetItemAtMaximumdepth(notConnectedItems, draggedItem);

                // An occupied marker is drawn on the deepest item above the dragged item or,
                // failing that, on the shallowest item below it, if it has hotspots in an enabled
                // string.
                if (draggedItem.TopDepth > itemAtMinimumLocation.BottomDepth && itemAtMinimumLocation.HotspotRects != null &&
                 itemAtMinimumLocation.HotspotRects.Length != 0 && itemAtMinimumLocation.TubularString.IsEnabled)
                {
                    Rect hotspot = itemAtMinimumLocation is IDualStringContainer ? ((IDualStringContainer)itemAtMinimumLocation).ActiveHotSpot : itemAtMinimumLocation.BottomMostHotSpot;
                    DrawOccupiedHotSpot(g, itemAtMinimumLocation, hotspot);
                    hotSpotRectangleFound = false;
                }
                else if (draggedItem.BottomDepth < itemAtMaximumLocation.TopDepth && itemAtMaximumLocation.HotspotRects != null &&
                 itemAtMaximumLocation.HotspotRects.Length != 0 && itemAtMaximumLocation.TubularString.IsEnabled)
                {
                    Rect hotspot = itemAtMaximumLocation is IDualStringContainer ? ((IDualStringContainer)itemAtMaximumLocation).ActiveHotSpot : itemAtMaximumLocation.TopMostHotSpot;
                    DrawOccupiedHotSpot(g, itemAtMaximumLocation, hotspot);
                    hotSpotRectangleFound = false;
                }
            }

            // Root hotspots show when nothing tubular is dragged, when snap mode found no occupied
            // marker, or when there are no strings.
            if (draggedItem == null)
            {
                this.Root.DrawHotspots(g);
            }
            else if (hotSpotRectangleFound && makingSnapConnection && draggedItem.IsConnectedAtRoot || TubularStrings.Count == 0)
            {
                this.Root.DrawHotspots(g);
            }

            if (DragItem == null || !IsDepthAxisVisible)
            {
                return;
            }

            // While dragging with the axis visible, a depth line marks the item's top depth.
            depthAxis.RenderDepthLine(g, Transform.ToYWellbore(DragItem.TopDepth), DragItem.TopDepth, true, false, false);
        }

        private void DrawOccupiedHotSpot(DrawingContext g, BaseWellboreItem depthItem, Rect hotSpot)
        {
            // The marker is an ellipse inscribed in the hotspot rectangle, mapped into trajectory
            // coordinates when needed.
            Point center = new Point((hotSpot.Left + hotSpot.Right) / 2, (hotSpot.Top + hotSpot.Bottom) / 2);
            if (IsTrajectoryView)
            {
                center = Transform.ToTrajectoryViewFromWellbore(center);
            }

            g.DrawEllipse(null, depthItem.HotspotOccupiedPen, center, hotSpot.Width / 2, hotSpot.Height / 2);
        }

        /// <summary>
        /// Determines the BaseWellboreItem's untill dragged item maximum depth.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="draggedTubularItem"></param>
        /// <returns></returns>
        private static BaseWellboreItem GetItemAtMinimumdepth(List<BaseWellboreItem> items, BaseTubularItem draggedTubularItem)
        {
            // Items of a different tubing type than the dragged item are skipped unless they are
            // dual-string containers; items[0] is returned when none qualifies.
            var itemAtMinimumLocation = items[0];
            var dragItemStringAsTubingType = draggedTubularItem.TubularType == TubularType.ShortDualTubing || draggedTubularItem.TubularType == TubularType.Tubing;
            foreach (var item in items)
            {
                var connectedItemStringAstubingType = item.TubularString != null && (item.TubularString.TubularType == TubularType.ShortDualTubing || item.TubularString.TubularType == TubularType.Tubing);
                if (dragItemStringAsTubingType && connectedItemStringAstubingType && draggedTubularItem.TubularType != item.TubularString.TubularType && !(item is IDualStringContainer))
                {
                    // High light the item itself not its state changed to this one.
                    continue;
                }

                if (item.TopDepth > draggedTubularItem.BottomDepth && item.TopDepth < itemAtMinimumLocation.TopDepth)
                {
                    itemAtMinimumLocation = item;
                }
            }

            return itemAtMinimumLocation;
        }

        /// <summary>
        /// Determines the BaseWellboreItem's from dragged item maximum depth.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="draggedTubularItem"></param>
        /// <returns></returns>
        private static BaseWellboreItem GetItemAtMaximumdepth(List<BaseWellboreItem> items, BaseTubularItem draggedTubularItem)
        {
            // Same filtering as GetItemAtMinimumdepth, but picks the item with the deepest bottom
            // still above the dragged item's top.
            var itemAtMaximumLocation = items[0];
            var dragItemStringAsTubingType = draggedTubularItem.TubularType == TubularType.ShortDualTubing || draggedTubularItem.TubularType == TubularType.Tubing;
            foreach (var item in items)
            {
                var connectedItemStringAsTubingType = item.TubularString != null && (item.TubularString.IsShortDualTubing || item.TubularString.TubularType == TubularType.Tubing);
                if (dragItemStringAsTubingType && connectedItemStringAsTubingType && draggedTubularItem.TubularType != item.TubularString.TubularType && !(item is IDualStringContainer))
                {
                    continue;
                }

                if (item.BottomDepth < draggedTubularItem.TopDepth && item.BottomDepth > itemAtMaximumLocation.BottomDepth)
                {
                    itemAtMaximumLocation = item;
                }
            }

            return itemAtMaximumLocation;
        }

        internal void RenderTrackingLine(DrawingContext g)
        {
            // Nothing is drawn when tracking is off or the reference depth lies outside the view
            // range.
            if (!IsTrackingActive || (TrackingReference < ViewTopDepth || TrackingReference > ViewBottomDepth))
            {
                return;
            }

            double y = Transform.ToYWellbore(TrackingReference);
            Pen p = new Pen(Brushes.Black, BaseWellboreItem.BorderThickness);
            // The line spans from 6 pixels inside the left edge to the right edge of the view
            // rectangle.
            Point pt1 = new Point(Transform.ViewRect.Left + 6, y);
            Point pt2 = new Point(Transform.ViewRect.Right, y);
            g.DrawLine(p, pt1, pt2);
        }

        internal BaseWellboreItem CollisionDetect()
        {
            // Compares each item with neighbouring strings in run order: at its top against the
            // next string and at its bottom against the previous one, ignoring overlaps of 0.1 or
            // less; the first collision's other item is returned.
            BaseTubularItem collidingItem = null;
            BaseTubularItem itemEndsHere = null;
            var hasCollision = false;
            // The last string is never tested as the starting string, only as a neighbour.
            for (var i = 0; !hasCollision && i < TubularStringsSortedByRunOrder.Count - 1; i++)
            {
                for (var j = 0; !hasCollision && j < TubularStringsSortedByRunOrder[i].TubularItems.Count; j++)
                {
                    var itemStartsHere = TubularStringsSortedByRunOrder[i].TubularItems[j];

                    // Try top...
                    var depth = itemStartsHere.TopDepth;
                    BaseTubularItem next;
                    if (TubularStringsSortedByRunOrder[i + 1].TubularItems.GetItemAtDepth(depth, out itemEndsHere, out next) &&
                        itemEndsHere != null && itemEndsHere.OD > itemStartsHere.ID && (itemEndsHere.BottomDepth - depth) > 0.1)
                    {
                        hasCollision = true;
                    }

                    // Try bottom if not already done..
                    if (i > 0)
                    {
                        var depth1 = itemStartsHere.BottomDepth;
                        if (!hasCollision && TubularStringsSortedByRunOrder[i - 1].TubularItems.GetItemAtDepth(depth1, out itemEndsHere, out next) && itemEndsHere != null)
                        {
                            var od = itemEndsHere.OD;
                            if (itemStartsHere.ID > od && (itemEndsHere.BottomDepth - depth1) > 0.1)
                            {
                                hasCollision = true;
                            }
                        }
                    }
                }
            }

            if (hasCollision)
            {
                collidingItem = itemEndsHere;
            }

            return collidingItem;
        }

        internal BaseWellboreItem GetDragableWellboreItem(Point pt)
        {
            // Returns the hit item only if it is draggable and its string is present and enabled.
            var wbItem = HitTest(pt) as BaseWellboreItem;
            if (!IsWellboreItemDraggable(wbItem))
            {
                return null;
            }

            return wbItem;
        }

        internal static bool IsWellboreItemDraggable(BaseWellboreItem item)
        {
            return (item != null && item.IsDraggable && item.TubularString != null && item.TubularString.IsEnabled);
        }

        public Point ToWellboreFromTrajectoryView(Point pt)
        {
            return Transform.ToWellboreFromTrajectoryView(pt);
        }

        public Point ToTrajectoryViewFromWellbore(Point pt)
        {
            return Transform.ToTrajectoryViewFromWellbore(pt);
        }

        public object HitTest(Point pt)
        {
            // In trajectory views only the vertical view is tested, with the point mapped back
            // into wellbore coordinates.
            hitResults = new List<DependencyObject>();
            if (IsTrajectoryView)
            {
                VisualTreeHelper.HitTest(verticalView,
                                        WellboreHitTestFilterTrajectory,
                                        WellboreHitTestResultCallback,
                                        new PointHitTestParameters(ToWellboreFromTrajectoryView(pt)));
            }
            else
            {
                VisualTreeHelper.HitTest(this,
                                        WellboreHitTestFilter,
                                        WellboreHitTestResultCallback,
                                        new PointHitTestParameters(pt));
            }

            DependencyObject hitObj = null;
            if (hitResults.Count > 0)
            {
                hitObj = hitResults[0];
                // A string background hit is resolved to the item whose bounds contain the point
                // in item-local coordinates; otherwise the string is returned.
                if (hitObj is TubularString)
                {
                    var wellborePt = IsTrajectoryView ? ToWellboreFromTrajectoryView(pt) : pt;
                    foreach (var item in ((TubularString)hitObj).TubularItems)
                    {
                        Point ptForItem = new Point(wellborePt.X - item.Location.X, wellborePt.Y - item.Location.Y);
                        if (item.Bounds.Contains(ptForItem))
                        {
                            return item;
                        }
                    }
                }
            }

            return hitObj;
        }

        public List<DependencyObject> HitTest(Geometry boundingGeometry)
        {
            // Area selection works only in the vertical view; in trajectory views the result is
            // empty.
            hitResults = new List<DependencyObject>();
            if (!IsTrajectoryView)
            {
                VisualTreeHelper.HitTest(this,
                                        WellboreHitTestFilter,
                                        WellboreGeometryHitTestResultCallback,
                                        new GeometryHitTestParameters(boundingGeometry));
               
                var result = new List<DependencyObject>();
                while (hitResults.Count > 0)
                {
                    var hit = hitResults[0];
                    var wd = hit as AnnotationItem;
                    if (wd != null)
                    {
                        // An annotation counts only when all its leaf parts were inside, and then
                        // it is reported once as its main item.
                        var allInside = true;
                        var mainItem = wd.MainItem;
                        foreach (var ai in mainItem.GetLeafChildren())
                        {
                            if (hitResults.Contains(ai))
                            {
                                hitResults.Remove(ai);
                            }
                            else
                            {
                                allInside = false;
                            }
                        }

                        if (allInside)
                        {
                            result.Add(mainItem);
                        }
                    }
                    else
                    {
                        result.Add(hit);
                    }

                    hitResults.Remove(hit);
                }

                hitResults = result;
            }

            return hitResults;
        }

        internal WellboreLabel GetDraggableLabel(Point pt)
        {
            // Only labels marked draggable are returned.
            var label = HitTest(pt) as WellboreLabel;
            if (label == null || !label.IsDraggable)
            {
                return null;
            }

            return label;
        }

        public void Clear()
        {
            // The vertical view and trajectory stations are cleared, then label track children.
            verticalView.Clear();
            trajectory.Stations.Clear();
            if (transform != null)
            {
                InvalidateModel();
            }

            if (labelTracks == null)
            {
                return;
            }

            foreach (var labelTrack in labelTracks)
            {
                labelTrack.Children.Clear();
            }
        }

        public BaseWellboreItem GetWellboreItemForPoint(Point point)
        {
            return HitTest(point) as BaseWellboreItem;
        }

        public TubularString GetTubularStringWhereOpenHoleAttached()
        {
            // The first string with an attached open hole is returned, or null.
            return verticalView.TubularStrings.FirstOrDefault(tubularString => tubularString.OpenHole != null);
        }

        public OpenHole GetOpenHoleInWellboreConfig()
        {
            OpenHole openHoleItem1 = null;
            foreach (var tubularString in verticalView.TubularStrings)
            {
                // A string whose OpenHole is not an OpenHole instance is skipped.
                openHoleItem1 = tubularString.OpenHole as OpenHole;
                if (openHoleItem1 != null)
                {
                    break;
                }
            }

            return openHoleItem1;
        }

        /// <summary>
        /// Determines the maximum OD at <paramref name="depth"/>.
        /// </summary>
        /// <param name="depth">The depth.</param>
        public double GetMaxODAtDepth(double depth)
        {
            var diameter = 0.0d;
            // Both the item at the depth and the next one count, so at a boundary the larger of
            // the two is used.
            foreach (var tubularString in TubularStringsSortedByRunOrder)
            {
                if (tubularString.Visibility != Visibility.Visible)
                    continue;

                BaseTubularItem item;
                BaseTubularItem nextItem;
                if (tubularString.TubularItems.GetItemAtDepth(depth, out item, out nextItem))
                {
                    if (item != null && item.OD > diameter)
                    {
                        diameter = item.OD;
                    }

                    if (nextItem != null && nextItem.OD > diameter)
                    {
                        diameter = nextItem.OD;
                    }
                }
            }

            return diameter;
        }

        /// <summary>
        /// Gets the outer tubular string based on <paramref name="diameter"/> and <paramref name="depth"/>.
        /// </summary>
        /// <param name="diameter">The diameter.</param>
        /// <param name="depth">The depth.</param>
        public virtual TubularString GetOuterTubularStringAtDepth(double diameter, double depth)
        {
            // Returns the visible string whose item at that depth has the smallest ID still larger
            // than the diameter; with 4.5 and IDs 6.1 and 8.8 the 6.1 string wins.
            TubularString ts = null;
            double diff = double.MaxValue;
            foreach (var tubularString in TubularStrings)
            {
                if (tubularString.Visibility != Visibility.Visible)
                {
                    continue;
                }

                BaseTubularItem item;
                BaseTubularItem nextItem;
                if (!tubularString.TubularItems.GetItemAtDepth(depth, out item, out nextItem))
                {
                    continue;
                }

                if (item != null && item.ID > diameter && item.OD > diameter && (item.ID - diameter) < diff)
                {
                    ts = item.TubularString;
                    diff = item.ID - diameter;
                }
            }

            return ts;
        }

        private int GetOuterVolumeIndex(TubularString tubularString)
        {
            // Normally the previous column in run order, which is -1 for the first string; strings
            // with an adjacent string use the outer string at their top instead.
            var index = TubularStringsSortedByRunOrder.IndexOf(tubularString) - 1;
            if (tubularString.GetAdjacentString() != null)
            {
                var adjacentString = tubularString.GetOuterTubularStringAtDepth(tubularString.TopDepth);
                if (adjacentString != null)
                {
                    index = TubularStringsSortedByRunOrder.IndexOf(adjacentString);
                }
            }

            return index;
        }

        /// <summary>
        /// Gets all the available volumes for <paramref name="referenceTubularString"/> between <paramref name="topDepth"/> and <paramref name="bottomDepth"/>.
        /// </summary>
        /// <param name="referenceTubularString">The reference tubular string.</param>
        /// <param name="topDepth">The top depth.</param>
        /// <param name="bottomDepth">The bottom depth.</param>
        /// <param name="outerVolumes">if set to <c>true</c> [outer volumes].</param>
        /// <returns>A collection of <see cref="VolumeInfo"/> for the tubular string.</returns>
        public ReadOnlyCollection<VolumeInfo> GetVolumes(TubularString referenceTubularString, double topDepth, double bottomDepth, bool outerVolumes)
        {
            // Rows from top to bottomDepth are scanned; rows above lastDepth are skipped so each
            // volume is taken once.
            var volumes = new List<VolumeInfo>();
            var lastDepth = double.MinValue;

            var columnIndex = outerVolumes
                ? GetOuterVolumeIndex(referenceTubularString)
                : TubularStringsSortedByRunOrder.IndexOf(referenceTubularString);
            if (columnIndex >= 0)
            {
                for (var i = 0; i < depthStats.Count; i++)
                {
                    var depthStat = depthStats[i];
                    if (depthStat.Depth < lastDepth || depthStat.Depth > bottomDepth)
                    {
                        continue;
                    }

                    var index = columnIndex;
                    BaseTubularItem item = null;
                    // From the column outwards, the first row entry with an outer item supplies
                    // the volume.
                    while (index >= 0)
                    {
                        item = depthStat[index--].OuterItem;
                        if (item != null)
                        {
                            break;
                        }
                    }

                    if (item == null)
                    {
                        continue;
                    }

                    VolumeInfo volumeAbove;
                    VolumeInfo volumeBelow;
                    item.GetVolumeAtDepth(depthStat.Depth, out volumeAbove, out volumeBelow);
                    // The volume below the row depth is preferred, else the one above; it is kept
                    // only if it overlaps the range.
                    if (volumeBelow != null)
                    {
                        if (volumeBelow.TopDepth <= bottomDepth && volumeBelow.BottomDepth >= topDepth)
                        {
                            volumes.Add(volumeBelow);
                        }

                        lastDepth = volumeBelow.BottomDepth;
                    }
                    else if (volumeAbove != null)
                    {
                        if (volumeAbove.TopDepth <= bottomDepth && volumeAbove.BottomDepth >= topDepth)
                        {
                            volumes.Add(volumeAbove);
                        }

                        lastDepth = volumeAbove.BottomDepth;
                    }

                    // Scanning stops once a volume extends past the bottom.
                    if (lastDepth > bottomDepth)
                    {
                        break;
                    }
                }
            }

            return new ReadOnlyCollection<VolumeInfo>(volumes);
        }

        /// <summary>
        /// Gets all the available volumes for <paramref name="referenceTubularString"/> between <paramref name="topDepth"/> and <paramref name="bottomDepth"/>. Used for dual completions.
        /// </summary>
        /// <param name="referenceTubularString">The reference tubular string.</param>
        /// <param name="topDepth">The top depth.</param>
        /// <param name="bottomDepth">The bottom depth.</param>
        /// <param name="outerVolumes">if set to <c>true</c> [outer volumes].</param>
        /// <returns>A collection of <see cref="VolumeInfo"/> for the tubular string.</returns>
        public ReadOnlyCollection<VolumeInfo> GetVolumesForDualCompletion(TubularString referenceTubularString, double topDepth, double bottomDepth, bool outerVolumes)
        {
            var volumes = new List<VolumeInfo>();
            var columnIndex = outerVolumes
                                  ? GetOuterVolumeIndex(referenceTubularString)
                                  : TubularStringsSortedByRunOrder.IndexOf(referenceTubularString);
            if (columnIndex >= 0)
            {
                // Unlike GetVolumes, every row inside the range is used and rows are not skipped
                // by the last volume's bottom.
                foreach (DepthStatCollection depthStat in depthStats)
                {
                    if (depthStat.Depth >= topDepth && depthStat.Depth <= bottomDepth)
                    {
                        var index = columnIndex;
                        BaseTubularItem item = null;
                        while (index >= 0)
                        {
                            item = depthStat[index--].OuterItem;
                            if (item != null)
                            {
                                break;
                            }
                        }

                        if (item != null)
                        {
                            VolumeInfo volumeAbove;
                            VolumeInfo volumeBelow;
                            item.GetVolumeAtDepth(depthStat.Depth, out volumeAbove, out volumeBelow);
                            if (volumeBelow != null)
                            {
                                if (volumeBelow.TopDepth <= bottomDepth && volumeBelow.BottomDepth >= topDepth)
                                {
                                    volumes.Add(volumeBelow);
                                }
                            }
                            else if (volumeAbove != null)
                            {
                                if (volumeAbove.TopDepth <= bottomDepth && volumeAbove.BottomDepth >= topDepth)
                                {
                                    volumes.Add(volumeAbove);
                                }
                            }
                        }
                    }
                    else if (depthStat.Depth > bottomDepth)
                    {
                        break;
                    }
                }
            }

            return new ReadOnlyCollection<VolumeInfo>(volumes);
        }

        internal virtual void ProcessConfig()
        {
            // Hole profiles are generated only with auto-calculation on and some string having
            // hole sizes, or casing or unknown strings having external materials; otherwise
            // generated ones are removed.
            var forceHole = false;
            if (IsAutoCalcHole)
            {
                foreach (var ts in TubularStrings)
                {
                    if (ts.HoleSizes.Count > 0 || ((ts.TubularType == TubularType.Casing || ts.TubularType == TubularType.Unknown) && ts.ExternalMaterials.Count > 0))
                    {
                        forceHole = true;
                    }
                }
            }

            if (forceHole)
            {
                AddHoleProfile();
            }
            else
            {
                RemoveHoleProfile();
            }

            // Depth statistics come after the hole profile, which adds open-hole items; main
            // volumes need them, and dual strings are aligned before sub-volumes.
            UpdateDepthStats();
            ProcessMainVolumes();
            AlignDualString();
            ProcessSubVolumes();
            // Unless disabled, cached extents are refreshed and only ends not zoomed follow them;
            // assigning the view depths runs their coercion.
            if (!IsIgnoreZoomingForDepths)
            {
                minWellboreItemDepth = GetMinWellboreItemDepth();
                maxWellboreItemDepth = GetMaxWellboreItemDepth();
                if (!IsTopZoomed)
                {
                    ViewTopDepth = minWellboreItemDepth;
                }

                if (!IsBottomZoomed)
                {
                    ViewBottomDepth = maxWellboreItemDepth;
                }
            }

            // The radius comes after view depths because it also sets the world range.
            MeasureMaxRadius();
            maxWellboreItemLength = GetMaxWellboreItemLength();
        }

        public void BeginUpdate()
        {
            // A single flag, not a counter: one EndUpdate ends any number of BeginUpdate calls.
            isUpdating = true;
        }

        public void EndUpdate()
        {
            isUpdating = false;
            // With a clean configuration nothing is reset.
            if (!isConfigDirty)
            {
                return;
            }

            IsZOrderDirty = true;
            IsRunOrderDirty = true;
            isConfigDirty = true;
            // NaN view depths are coerced back to the item extents, which also clears both zoom
            // flags.
            ViewTopDepth = double.NaN;
            ViewBottomDepth = double.NaN;
            // Reset any set min/max depths
            maxWellboreItemDepth = double.NaN;
            minWellboreItemDepth = double.NaN;
            InvalidateModel();
            maxWellboreItemLength = double.NaN;
        }

        public void BeginArrangeUpdate()
        {
            isArrangeUpdating = true;
        }

        public void EndArrangeUpdate()
        {
            isArrangeUpdating = false;
            // Ending the arrange update requests a light arrange instead of full reprocessing.
            UpdateArrange();
        }

        internal void UpdateArrange()
        {
            // A light arrange already pending is not requested twice.
            if (isArranging)
            {
                return;
            }

            isArranging = true;
            InvalidateArrange();
        }

        public void DumpConfig()
        {
            // Strings are dumped in run order, then formation layers and annotations.
            for (var j = 0; j < this.verticalView.TubularStringsSortedByRunOrder.Count; j++)
            {
                var ts = this.verticalView.TubularStringsSortedByRunOrder[j];
                ts.DumpChildren();
            }

            verticalView.FormationLayers.DumpChildren();
            verticalView.AnnotationItems.DumpChildren();
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // During updates no notification is raised.
            if (isUpdating)
            {
                return;
            }

            RaiseEvent(new PropertyChangedEventArgs(propertyName, PropertyChangedEvent, this));
        }

        protected static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Wellbore wb = d as Wellbore;
            // Shared by the dependency property callbacks, which pass on the property name.
            if (wb == null || wb.IsUpdating) { return; }
            wb.OnPropertyChanged(e.Property.Name);
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes to stations or label tracks are re-raised as the bubbling CollectionChanged
            // event with the collection as source.
            if (isUpdating)
            {
                return;
            }

            RaiseEvent(new CollectionChangedEventArgs(e, CollectionChangedEvent, sender));
        }

        public bool ShouldSerializeDiagramMargin()
        {
            // Only margins differing from the field default are serialized.
            return (diagramMargin != new Thickness(20, 0, 20, 0));
        }

        public bool ShouldSerializeLabelTracks()
        {
            // The default layout counts as two tracks with unlimited maximum width, no minimum
            // width and no title; anything else is serialized.
            if (labelTracks.Count != 2)
            {
                return true;
            }

            foreach (LabelTrack lt in LabelTracks)
            {
                if (!double.IsPositiveInfinity(lt.MaxWidth) || lt.MinWidth > 0 || !string.IsNullOrEmpty(lt.Title.Text))
                {
                    return true;
                }
            }

            return false;
        }

        public bool ShouldSerializeFixedDepthMappingHeight()
        {
            return (fixedDepthMappingHeight != 0);
        }

        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            // View depths, render transform, tag and a few rendering flags are never serialized.
            return ((dp != UIElement.SnapsToDevicePixelsProperty) && (dp != UIElement.ClipToBoundsProperty) && (dp != FrameworkElement.TagProperty) &&
                    (dp != UIElement.RenderTransformProperty) && (dp != ViewTopDepthProperty) && (dp != ViewBottomDepthProperty) && base.ShouldSerializeProperty(dp));
        }

        #endregion

        #endregion Methods 

        #region Note: Wellbore Brush Overlap solving methods are moved here because there are more things used
        //                      on wellbore directly.


        public List<T> FindDownholeItems<T>() where T : BaseDownholeItem
        {
            // Collects downhole items of type T from tubing strings only, ordered by bottom depth.
            var items = new List<T>();
            foreach (var ts in this.TubularStrings.Where(str => str.IsTubing))
            {
                items.AddRange(ts.DownholeItems.OfType<T>());
            }

            items.Sort((x, y) => x.BottomDepth.CompareTo(y.BottomDepth));
            return items;
        }

        public IEnumerable<T> FindItemsAtDepthRange<T>(double topDepth, double bottomDepth) where T : BaseWellboreItem
        {
            List<T> items = new List<T>();
            // Searches downhole and tubular items of every string plus annotations, returning each
            // item once.
            foreach (var ts in this.VerticalView.TubularStrings)
            {
                items.AddRange(ts.DownholeItems.OfType<T>().Where(item => CheckItemIsAtRange(item, topDepth, bottomDepth)));
                items.AddRange(ts.TubularItems.OfType<T>().Where(item => CheckItemIsAtRange(item, topDepth, bottomDepth)));
            }

            items.AddRange(this.AnnotationItems.OfType<T>().Where(item => CheckItemIsAtRange(item, topDepth, bottomDepth)));
            
            return items.Distinct();
        }

        public IEnumerable<T> FindItemsAtDepthRange<T>(TubularString tubularString, double topDepth, double bottomDepth) where T : BaseWellboreItem
        {
            List<T> items = new List<T>();
            // A null string yields an empty result.
            if (tubularString == null)
            {
                return items;
            }

            items.AddRange(tubularString.DownholeItems.OfType<T>().Where(item => CheckItemIsAtRange(item, topDepth, bottomDepth)));
            items.AddRange(tubularString.TubularItems.OfType<T>().Where(item => CheckItemIsAtRange(item, topDepth, bottomDepth)));            
            items.AddRange(this.AnnotationItems.OfType<T>().Where(item => CheckItemIsAtRange(item, topDepth, bottomDepth)));                        
            return items.Distinct();           
        }        

        /// <summary>
        /// This method is placed here because for now we can not change it to use Tubulars at different components.        
        /// </summary>
        public virtual IEnumerable<TubularString> GetAdjacentTubingStrings(TubularString shortDualTubing, double shortTopDepth, double shortBottomDepth)
        {
            // Returns tubing strings other than the short dual string that strictly overlap its
            // depth range.
            return from ts in this.VerticalView.TubularStrings
                   where ts.TubularType == TubularType.Tubing && ts != shortDualTubing && shortTopDepth < ts.BottomDepth && shortBottomDepth > ts.TopDepth
                   select ts;
        }

        private static bool CheckItemIsAtRange<T>(T item, double topDepth, double bottomDepth) where T : BaseWellboreItem
        {
            // An item counts when it is visible and covers topDepth, when it covers bottomDepth,
            // or when it lies wholly inside the range.
            if ((item.Visibility == Visibility.Visible && item.TopDepth <= topDepth && item.BottomDepth >= topDepth) || (item.BottomDepth >= bottomDepth && item.TopDepth <= bottomDepth))
            {
                return true;
            }
            else
            {
                return item.TopDepth >= topDepth && item.BottomDepth <= bottomDepth;
            }
        }

        #endregion

        internal double GetTopMostProductionCasingDepth()
        {
            double res = double.NaN;
            // Pairs casing strings with their items, excluding wellhead-docking items.
            var casingItemsCollection = from ts in TubularStrings
                                        where ts.TubularType == TubularType.Casing
                                        from item in ts.Items
                                        where !(item is IWellHeadDocking)
                                        select new { cs = ts, item = item };

            var minValueExpr = casingItemsCollection.Select((data) => data.item.TopDepth);
            // NaN is returned when there are no casing items; otherwise the shallowest top depth.
            if (minValueExpr.Count() > 0)
                res = minValueExpr.Min();

            return res;
        }

        internal double GetTopMostProductionCasingId()
        {
            double res = double.NaN;
            // Returns the ID of the shallowest non-wellhead casing item; on equal depths the first
            // one found wins, and NaN means there is none.
            var casingTubularStringOrItsEnd = from ts in TubularStrings
                                              where ts.TubularType == TubularType.Casing
                                              select ts;
            double minDepth = double.NaN;
            foreach (var tbs in casingTubularStringOrItsEnd)
            {
                foreach (var item in tbs.Items)
                {
                    if (item is IWellHeadDocking) continue;
                    if (double.IsNaN(minDepth) || minDepth > item.TopDepth)
                    {
                        minDepth = item.TopDepth;
                        res = item.ID;
                    }
                }
            }

            return res;
        }
    }
}
