/*
 * Builds the common behaviour of tubular items in a wellbore schematic. This covers linking each
 * item to its neighbours in a tubular string, docking and resizing it when a drag ends, keeping
 * its volume records, and drawing its fill, its join to the item above and an optional shoe.
 * Neighbour links come first from the item's position in its TubularString's item list and fall
 * back to private fields, so the string order overrides links that docking code stores. A drag
 * ends in TryDocking, which picks a target from the active hotspot or a hit test, then calls
 * DockToItem to set depth and snap OD/ID to the neighbour's thread size. OnRender draws the
 * connection and shoe, while RenderFill is the separate entry for the fill, brush-group bands and
 * markers, reusing cached pens and drawings between renders.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
    #region Namespaces

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    #endregion

    /// <summary>
    /// Abstract base: subclasses may supply a fixed fill geometry through the protected
    /// FillGeometry setter, and may override hotspot geometry, snapping rules and the line or shape
    /// connection drawing.
    /// </summary>
    public abstract class BaseTubularItem : BaseWellboreItem
    {
        internal readonly double InsertOffset = 1.0 / 9.0;
        /// <summary>
        /// In this class it is used by RenderConnectionShape to widen the upper connection block
        /// past the item width; with Bounds.Width 100 the block grows by about 12.3 units in total.
        /// </summary>
        internal readonly double ConnectionOffset = 1.123076923076923; // Picture with thread is 3.65 wide, without 3.25
        /// <summary>
        /// Registered in the static constructor; FillBrush and FillBrushGroup also request a parent
        /// re-arrange, while FillPen only requests a re-render.
        /// </summary>
        public static readonly DependencyProperty FillBrushProperty;
        public static readonly DependencyProperty FillBrushGroupProperty;
        public static readonly DependencyProperty FillPenProperty;
        /// <summary>
        /// Display names are read once from the resource manager and used by the TubularType setter
        /// to name an item that has no name yet.
        /// </summary>
        private static readonly string casingName;
        private static readonly string tubularName;
        private static readonly string shortTubularName;
        private static readonly string drillPipeName;
        private static readonly string coiledTubingName;
        private static readonly string rootName;
        private static readonly string unknownName;
        private static readonly string openHoleName;
        /// <summary>
        /// Volume records in list order; SplitVolumeAtDepth inserts right after the record it
        /// splits, and the depth lookups scan front to back, so they report the first match.
        /// </summary>
        private readonly List<VolumeInfo> volumeInfos = new List<VolumeInfo>();
        private ConnectionType connectionType = ConnectionType.Line;
        private bool isDockingEnabled = true;

        private Thickness offset = new Thickness(0);

        /// <summary>
        /// Pens and drawings cached by brush-group or marker index and reused on every render;
        /// Dispose detaches their brushes and empties the lists.
        /// </summary>
        private readonly List<GeometryDrawing> geoDrawingList = new List<GeometryDrawing>();
        private readonly List<GeometryDrawing> markerDrawingList = new List<GeometryDrawing>();
        private readonly List<Pen> penList = new List<Pen>();
        private readonly List<Pen> markerList = new List<Pen>();

        private bool isDrawShoe;
        private bool isAutoSize;
        private TubularItemType tubularItemType;
        /// <summary>
        /// Fallback neighbour links, returned by ConnectedAbove/ConnectedBelow only when the string
        /// order gives none; IsDocked and TranslatePoint read these fields directly.
        /// </summary>
        private BaseWellboreItem connectedBelow;
        private BaseWellboreItem connectedAbove;
        private TubularType tubularType;
        /// <summary>
        /// Set only through the protected FillGeometry setter; when non-null it is returned in
        /// place of any computed geometry.
        /// </summary>
        private Geometry fillGeometry; // Keep track of original geometry

        /// <summary>
        /// Labels do not attach at the middle, sizes snap automatically on docking, and length is
        /// treated as fixed by default.
        /// </summary>
        protected BaseTubularItem()
        {
            Label.IsAttachMiddle = false;
            isAutoSize = true;
            IsLengthFixed = true;
        }

        /// <summary>
        /// Runs once per type before first use, so every instance shares the same resource names
        /// and property registrations.
        /// </summary>
        static BaseTubularItem()
        {
            casingName = WellboreResourceManager.GetInstance().GetString("CasingName");
            tubularName = WellboreResourceManager.GetInstance().GetString("TubingName");
            shortTubularName = WellboreResourceManager.GetInstance().GetString("ShortTubularName");
            drillPipeName = WellboreResourceManager.GetInstance().GetString("DrillPipeName");
            coiledTubingName = WellboreResourceManager.GetInstance().GetString("CoiledTubingName");
            rootName = WellboreResourceManager.GetInstance().GetString("RootName");
            unknownName = WellboreResourceManager.GetInstance().GetString("UnknownName");
            openHoleName = WellboreResourceManager.GetInstance().GetString("OpenHole");
            // Points the default style key at this class, so subclasses that do not override it
            // pick up this class's default style.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(BaseTubularItem),
                new FrameworkPropertyMetadata(typeof(BaseTubularItem)));

            // List the dependency properties that this item needs
            var rendermetadata = new FrameworkPropertyMetadata
                                     {
                                         AffectsParentArrange = true,
                                         AffectsRender = true,
                                         DefaultValue = Brushes.White
                                     };      
            // FillBrush defaults to the shared white brush, so RenderFillVolume paints a white
            // fill unless the brush is set to null or Transparent.
            FillBrushProperty = DependencyProperty.Register(
                "FillBrush", typeof(Brush), typeof(BaseTubularItem), rendermetadata, null);
            var renderGroupmetadata = new FrameworkPropertyMetadata
                                          {
                                              AffectsParentArrange = true,
                                              AffectsRender = true,
                                              DefaultValue = null
                                          };
            FillBrushGroupProperty = DependencyProperty.Register(
                "FillBrushGroup", typeof(BrushGroup), typeof(BaseTubularItem), renderGroupmetadata, null);

            // FillPen has no default value set, so it starts null and RenderFillVolume may build a
            // pen from the fill brush instead.
            FillPenProperty = DependencyProperty.Register(
                "FillPen",
                typeof(Pen),
                typeof(BaseTubularItem),
                new FrameworkPropertyMetadata { AffectsRender = true });
        }

        /// <summary>
        /// Raises a property change but does not invalidate the visual here; OnRender reads the
        /// flag to decide whether RenderShoe runs.
        /// </summary>
        public bool IsDrawShoe
        {
            get { return isDrawShoe; }
            set
            {
                if (isDrawShoe == value)
                {
                    return;
                }

                isDrawShoe = value;
                OnPropertyChanged("IsDrawShoe");
            }
        }

        /// <summary>
        /// When false, DockToItem skips thread-size snapping and the 90 percent ID reset, and
        /// records the root as the snapped target.
        /// </summary>
        [DefaultValue(true)]
        public bool IsAutoSize
        {
            get { return isAutoSize; }
            set
            {
                if (isAutoSize == value)
                {
                    return;
                }

                isAutoSize = value;
                OnPropertyChanged("IsAutoSize");
            }
        }

        /// <summary>
        /// Governs only whether CreateHotspot adds a bottom hotspot; a top hotspot can still appear
        /// when CanShowTopHotSpot allows it.
        /// </summary>
        [DefaultValue(true)]
        public bool IsDockingEnabled
        {
            get { return isDockingEnabled; }
            set
            {
                if (isDockingEnabled == value)
                {
                    return;
                }

                isDockingEnabled = value;
                OnPropertyChanged("IsDockingEnabled");
            }
        }

        /// <summary>
        /// Chooses between a line join and a shape join in OnRender, and also changes
        /// SelectionGeometry and RenderSelection.
        /// </summary>
        [DefaultValue(ConnectionType.Line)]
        public ConnectionType ConnectionType
        {
            get { return connectionType; }
            set
            {
                if (connectionType == value)
                {
                    return;
                }

                connectionType = value;
                // The visual is invalidated before the change is announced because the join
                // drawing depends directly on this value.
                InvalidateVisual();
                OnPropertyChanged("ConnectionType");
            }
        }

        /// <summary>
        /// Found by name through the ShouldSerialize pattern; returning false keeps IsDrawShoe out
        /// of serialized output unless a subclass overrides it.
        /// </summary>
        public virtual bool ShouldSerializeIsDrawShoe()
        {
            return false;
        }

        public bool IsHangerMode
        {
            // True when the resolved neighbour above is a liner hanger or tubing hanger.
            get { return ConnectedAbove != null && (ConnectedAbove is LinerHanger || connectedAbove is TubingHanger); }
        }

        /// <summary>
        /// True only when the neighbour above, resolved through ConnectedAbove, is the very object
        /// held as Wellbore.Root; DrawHotspots uses this to decide whether to ring the root
        /// hotspot.
        /// </summary>
        public bool IsConnectedAtRoot
        {
            get { return ConnectedAbove != null && ConnectedAbove == (BaseTubularItem)Wellbore.Root; }
        }

        /// <summary>
        /// Holds only for short dual tubing whose neighbour above is a SplitTubular.
        /// </summary>
        public bool IsConnectedAtSplitBranch
        {
            get
            {
                return ConnectedAbove != null && ConnectedAbove is SplitTubular
                       && TubularType == TubularType.ShortDualTubing;
            }
        }

        /// <summary>
        /// True whenever no neighbour above is found through either the string order or the
        /// fallback field, which includes a free item that was never docked.
        /// </summary>
        public bool IsDockedAtRoot
        {
            get { return ConnectedAbove == null; }
        }

        /// <summary>
        ///   A value indicating if the item is docked
        /// </summary>
        public override bool IsDocked
        {
            // Counts as docked when the item has a string or either fallback field is set; an item
            // linked only through string order still counts through its TubularString.
            get { return TubularString != null || connectedAbove != null || connectedBelow != null; }
        }

        public override Rect LabelAttachBounds
        {
            get
            {
                var rect = Bounds;

                // Bounds should always be relative to the item
                // Transform it to be in the relative coordinates of its container.
                rect.X = rect.X + Location.X;
                rect.Y = rect.Y + Location.Y;

                if (Shape != null)
                {
                    // Picks the smaller nonzero thread percentage: Top when it is set and not
                    // larger than a nonzero Bottom, otherwise Bottom.
                    var threadSize = Shape.ThreadSize.Top;
                    if (threadSize == 0 || (threadSize > Shape.ThreadSize.Bottom && Shape.ThreadSize.Bottom > 0))
                    {
                        threadSize = Shape.ThreadSize.Bottom;
                    }

                    // Narrows the rectangle evenly to the thread width: with width 100 and a
                    // thread of 80 percent, each side moves in by 10, leaving 80; the height is
                    // unchanged.
                    rect.Inflate(-rect.Width * (1 - (threadSize / 100)) / 2, 0);
                }

                return rect;
            }
        }

        internal BaseWellboreItem PreviouslyDockedToItem { get; set; }

        internal TubularString PreviousTubularString { get; set; }

        public TubularItemType TubularItemType
        {
            get { return tubularItemType; }
            set
            {
                if (tubularItemType == value)
                {
                    return;
                }

                tubularItemType = value;
                OnPropertyChanged("TubularItemType");
            }
        }

        /// <summary>
        /// Setting a new type names an unnamed item from the resource strings, e.g. Casing gives
        /// the casing name and an unlisted type gives the unknown name.
        /// </summary>
        public TubularType TubularType
        {
            get { return tubularType; }
            set
            {
                if (TubularType == value)
                {
                    return;
                }

                tubularType = value;
                // Only an unnamed item gets a default name; once Name is set, later type changes
                // leave it, so a Casing item retyped to Tubing keeps the casing name.
                if (Name == null)
                {
                    Name = TubularType == TubularType.Root
                               ? rootName
                               : TubularType == TubularType.DrillPipe
                                     ? drillPipeName
                                     : TubularType == TubularType.CoiledTubing
                                           ? coiledTubingName
                                           : TubularType == TubularType.ShortDualTubing
                                                 ? shortTubularName
                                                 : TubularType ==
                                                   TubularType.Tubing
                                                       ? tubularName
                                                       : TubularType ==
                                                         TubularType.Casing
                                                             ? casingName
                                                             : TubularType ==
                                                               TubularType
                                                                   .OpenHole
                                                                   ? openHoleName
                                                                   : unknownName;
                }

                OnPropertyChanged("TubularType");
            }
        }

        /// <summary>
        /// The type is written out only when the item has no string or differs from its string's
        /// type, so a type inherited from the string is not repeated.
        /// </summary>
        public bool ShouldSerializeTubularType()
        {
            return TubularString == null || TubularString.TubularType != TubularType;
        }

        [Category("Appearance")]
        [Description("Gets or sets the tubular volume fill color of this item.")]
        public Brush FillBrush
        {
            get { return (Brush)GetValue(FillBrushProperty); }
            set { SetValue(FillBrushProperty, value); }
        }

        /// <summary>
        /// The attach and detach work lives in this CLR setter, so a value assigned straight
        /// through SetValue, as WPF bindings and XAML do, skips it.
        /// </summary>
        [Description("Gets or sets the tubular volume fill brush group color of this item.")]
        [Category("Appearance")]
        public BrushGroup FillBrushGroup
        {
            get { return (BrushGroup)GetValue(FillBrushGroupProperty); }
            set
            {
                // The previous group is detached first: its generic items are removed and its
                // string and parent links are cleared.
                var old = (BrushGroup)GetValue(FillBrushGroupProperty);
                if (old != null)
                {
                    old.RemoveGenericItems();
                    old.TubularString = null;
                    old.Parent = null;
                }

                SetValue(FillBrushGroupProperty, value);
                // The new group is attached only when the item already has a wellbore and a
                // string; otherwise it is stored unattached and AddGenericItems is not called
                // here.
                if (value != null && Wellbore != null && TubularString != null)
                {
                    value.TubularString = TubularString;
                    value.Parent = this;
                    value.AddGenericItems();
                }
            }
        }

        /// <summary>
        /// Unlike the setter, this leaves the group assigned to the property and only deletes its
        /// generic items and unlinks its string and parent; without a group it does nothing.
        /// </summary>
        internal void DeleteFillBrushGenericItems()
        {
            var old = (BrushGroup)GetValue(FillBrushGroupProperty);
            if (old == null)
            {
                return;
            }

            old.DeleteGenericItems();
            old.TubularString = null;
            old.Parent = null;
        }

        [Description("Gets or sets the tubular volume fill pen color of this item.")]
        [Category("Appearance")]
        public Pen FillPen
        {
            get { return (Pen)GetValue(FillPenProperty); }
            set { SetValue(FillPenProperty, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseWellboreItem ConnectedAbove
        {
            get
            {
                // Find out if we already have a connected above item
                var tubularString = TubularString;
                if (tubularString != null)
                {
                    // The string order wins: a position greater than zero gives the previous item,
                    // while the first item, or one absent from the list, falls back to the stored
                    // field.
                    var pos = tubularString.TubularItems.IndexOf(this);
                    if (pos > 0)
                    {
                        return tubularString.TubularItems[pos - 1];
                    }
                }

                return connectedAbove;
            }

            set
            {
                // Hookup the tubular string if missing
                if (TubularString == null && value != null)
                {
                    // Runs before the equality check, so reassigning the same neighbour still
                    // adopts its string; a null value never clears the string.
                    TubularString = value.TubularString;
                }

                if (connectedAbove == value)
                {
                    return;
                }

                connectedAbove = value;
                OnPropertyChanged("ConnectedAbove");
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseWellboreItem ConnectedBelow
        {
            get
            {
                // Find out if we already have a connected below item
                var tubularString = TubularString;
                if (tubularString != null)
                {
                    int pos = tubularString.TubularItems.IndexOf(this);
                    // A position of -1 (not in the list) and the last position both fall back to
                    // the stored field.
                    if (pos >= 0 && pos < tubularString.TubularItems.Count - 1)
                    {
                        return tubularString.TubularItems[pos + 1];
                    }
                }

                return connectedBelow;
            }

            set
            {
                // Hookup the tubular string if missing
                if (TubularString == null && value != null)
                {
                    TubularString = value.TubularString;
                }

                if (connectedBelow == value)
                {
                    return;
                }

                connectedBelow = value;
                OnPropertyChanged("ConnectedBelow");
            }
        }

        public Geometry FillGeometry
        {
            get
            {
                // A geometry set by a subclass through the protected setter is returned before
                // anything is computed below.
                if (fillGeometry != null)
                {
                    return fillGeometry;
                }

                // Use the user defined geometry
                if (Shape != null)
                {
                    // A shape without its own fill geometry means no fill, even in half or quarter
                    // view.
                    if (Shape.FillGeometry == null)
                    {
                        return null;
                    }

                    // FillGeometry is supposed to be independent and non-shared by each item.
                    // But Geometry is inheritted from base class which is not cloneable, so 
                    // GeometryGroup is used as a bridge to do the cloning.
                    var item = new GeometryGroup();
                    // The shape's geometry is wrapped in a new group so each item can carry its
                    // own transform without changing the shape's geometry.
                    item.Children.Add(Shape.FillGeometry);

                    // The group needs the drawing's transform; CalculateDrawing is tried once, and
                    // if there is still no drawing the item has no fill.
                    if (TransformedDrawing == null)
                    {
                        CalculateDrawing();
                    }

                    if (TransformedDrawing == null)
                    {
                        return null;
                    }

                    item.Transform = TransformedDrawing.Transform;

                    return item;
                }

                // No need to draw fill in full view if no geometry defined
                if (View != WellboreItemView.FULL)
                {
                    // In half view make sure fill is drawn over half the casing (minus the border thickness)
                    var bounds = new Rect(
                        new Point(LeftBounds.Left + RightBounds.Right - RightBounds.Left, LeftBounds.Top),
                        RightBounds.BottomLeft);
                    // The rectangle starts one right-wall width in from the left bound and ends at
                    // the right wall's inner edge, e.g. LeftBounds.Left 0 and RightBounds 80..100
                    // give x from 20 to 80; it then grows by half the border thickness above and
                    // below.
                    bounds.Y -= BorderThickness / 2;
                    bounds.Height += BorderThickness;

                    return new RectangleGeometry(bounds);
                }

                // In full view without a shape geometry there is no fill.
                return null;
            }

            protected set { fillGeometry = value; }
        }

        public IList<VolumeInfo> Volumes
        {
            // Returns the live list, so callers that add or remove records change what the depth
            // lookups and volume calculations see.
            get { return volumeInfos; }
        }

        /// <summary>
        ///   Gets the thread size at the top of this item
        /// </summary>
        public virtual double TopThreadSize
        {
            get
            {
                // Shape thread sizes are percentages of OD: OD 7 with a top thread of 90 gives
                // 6.3; a missing shape or a zero percentage gives the full OD.
                if (Shape == null || Shape.ThreadSize.Top == 0)
                {
                    return OD;
                }

                return (OD * Shape.ThreadSize.Top) / 100;
            }
        }

        /// <summary>
        ///   Gets the thread size at the bottom of this item
        /// </summary>
        public virtual double BottomThreadSize
        {
            get
            {
                // Same rule as TopThreadSize using the bottom percentage; OD 10 with a bottom
                // thread of 80 gives 8.
                if (Shape == null || Shape.ThreadSize.Bottom == 0)
                {
                    return OD;
                }

                return (OD * Shape.ThreadSize.Bottom) / 100;
            }
        }

        public Crossover AttachedCrossoverAbove { get; set; }

        public Crossover AttachedCrossoverBelow { get; set; }

        public bool IsTopFixed { get; set; }

        public bool IsBottomFixed { get; set; }

        public bool IsLengthFixed { get; set; }

        /// <summary>
        /// Static, so one handler sees requests from every tubular item; setting Cancel in the args
        /// stops CanCreateHotSpot before any type rules run.
        /// </summary>
        public static event EventHandler<WellboreEventArgs> CreatingHotSpot;

        protected virtual void OnRaiseCreatingHotSpot(WellboreEventArgs e)
        {
            if (CreatingHotSpot != null)
            {
                CreatingHotSpot(this, e);
            }
        }

        internal void AddVolume(double top, double bottom, BaseTubularItem innerItem)
        {
            // Without an inner item the record is flagged as having none; PctExcess is copied at
            // creation, so later changes to it do not reach records through this method.
            var item = innerItem == null
                           ? new VolumeInfo(top, bottom, this, null, false)
                           : new VolumeInfo(top, bottom, this, innerItem, true);
            volumeInfos.Add(item);
            item.PercentExcess = PctExcess;
        }

        internal void ClearSubVolumes()
        {
            // Only sub-volumes are cleared; the records themselves stay in the list.
            foreach (var v in volumeInfos)
            {
                v.ClearSubVolumes();
            }
        }

        internal void PartitionVolumeAtDepth(double depth)
        {
            VolumeInfo upperVolume, lowerVolume;
            // Only the upper of the two records found is partitioned; when no record contains the
            // depth nothing happens.
            if (!GetVolumeAtDepth(depth, out upperVolume, out lowerVolume))
            {
                return;
            }

            // partition upper
            upperVolume.PartitionSubVolumeAtDepth(depth);
        }

        internal void SplitVolumeAtDepth(double depth)
        {
            VolumeInfo upperVolume, newVolume, lowerVolume;
            if (!GetVolumeAtDepth(depth, out upperVolume, out lowerVolume))
            {
                return;
            }

            // Splits only strictly inside a record: a depth equal to its top or bottom leaves the
            // list unchanged.
            if ((upperVolume == null) || (upperVolume.TopDepth >= depth || upperVolume.BottomDepth <= depth))
            {
                return;
            }

            // A record from 100 to 300 split at 200 becomes 100 to 200, and its copy from 200 to
            // 300 is inserted directly after it so list order stays by depth.
            newVolume = upperVolume.ShallowCopy();
            newVolume.TopDepth = depth;
            upperVolume.BottomDepth = depth;
            volumeInfos.Insert(volumeInfos.IndexOf(upperVolume) + 1, newVolume);
        }

        /// <summary>
        /// Scans in list order for the first record that contains the depth and returns it in both
        /// outs; if the next record also contains the depth, that one becomes lowerVolume. Setting
        /// found ends the loop, so the extra index increment inside does not skip a match. Without
        /// a match it returns false and both outs are null.
        /// </summary>
        public bool GetVolumeAtDepth(double depth, out VolumeInfo upperVolume, out VolumeInfo lowerVolume)
        {
            var found = false;
            upperVolume = null;
            lowerVolume = null;
            for (var i = 0; !found && (i < volumeInfos.Count); i++)
            {
                if (!volumeInfos[i].ContainsDepth(depth))
                {
                    continue;
                }

                upperVolume = volumeInfos[i];
                lowerVolume = volumeInfos[i];
                if (++i < volumeInfos.Count && volumeInfos[i].ContainsDepth(depth))
                {
                    lowerVolume = volumeInfos[i];
                }

                found = true;
            }

            return found;
        }

        public ReadOnlyCollection<VolumeInfo> GetVolumesForRange(double topDepth, double bottomDepth)
        {
            // Keeps records that overlap the range by a positive length; touching ends do not
            // count, so a record from 100 to 200 is excluded for a range starting at 200. The
            // result is a read-only wrapper over a new filtered list.
            return
                new ReadOnlyCollection<VolumeInfo>(
                    volumeInfos.Where(info => info.TopDepth < bottomDepth && info.BottomDepth > topDepth).ToList());
        }

        // Show volume info if the ctrl-key is pressed, and we click inside the casing area
        public VolumeInfo HitTestVolume(Point point)
        {
            // Initailize the hit point using an offset.
            var offset = GetTubularStringOffsetAtWellboreY(point.Y);

            // Returns the first record, in list order, whose hit test succeeds with the string
            // offset taken at the point's height; null when none succeeds.
            VolumeInfo foundVolume = null;
            for (var i = 0; (foundVolume == null) && (i < volumeInfos.Count); ++i)
            {
                if (volumeInfos[i].HitTest(point, offset) != null)
                {
                    foundVolume = volumeInfos[i];
                }
            }

            return foundVolume;
        }

        internal void CalcVolume()
        {
            // Each record is recomputed with the wellbore's transform at call time, so a Wellbore
            // must be set and results follow the current scale.
            foreach (var info in volumeInfos)
            {
                info.CalcVolumeInfo(Wellbore.Transform);
            }
        }

        protected override void CalculateLocation()
        {
            // Packers and tubing hangers that are neither dragged nor given a radial offset are
            // placed here and skip the base placement.
            if (!IsDragged && double.IsNaN(RadialOffset))
            {
                //Set a packer's location on the tubular volume.
                if (TubularItemType == TubularItemType.Packer ||
                    TubularItemType == TubularItemType.TubingHanger)
                {
                    // Get the offset on the wellbore at the item's top depth
                    var offsetY = OuterRadius - Math.Abs(GetTubularStringOffsetAtDepth(TopDepth));
                    // offsetY is OuterRadius less the absolute string offset at TopDepth, so outer
                    // radius 5 with offset 1 puts the left edge at the wellbore x for -4. Top
                    // alignment pins the top to TopDepth, Bottom pins the lower edge to
                    // BottomDepth, and Center centres between them; any other alignment leaves
                    // Location as it was.
                    if (VerticalAlignment == VerticalAlignment.Top)
                    {
                        // Alter the location centered on the volume
                        Location = new Point(
                            Wellbore.Transform.ToXWellbore(-offsetY),
                            Wellbore.Transform.ToYWellbore(TopDepth));
                    }
                    else if (VerticalAlignment == VerticalAlignment.Bottom)
                    {
                        Location = new Point(
                            Wellbore.Transform.ToXWellbore(-offsetY),
                            Wellbore.Transform.ToYWellbore(BottomDepth) - Bounds.Height);
                    }
                    else if (VerticalAlignment == VerticalAlignment.Center)
                    {
                        Location = new Point(
                            Wellbore.Transform.ToXWellbore(-offsetY),
                            (Wellbore.Transform.ToYWellbore(TopDepth) + Wellbore.Transform.ToYWellbore(BottomDepth)) / 2 - Bounds.Height / 2);
                    }

                    // This return is reached for these types whatever the alignment, so
                    // base.CalculateLocation never runs for them.
                    return;
                }
            }

            base.CalculateLocation();

            // If we are dragging an item we needs to recalc the position
            // taking into account the snap item location and state
            if (!IsDragged || !IsDocked || ConnectedBelow == null)
            {
                return;
            }

            // While a docked item with a neighbour below is dragged, its bottom edge is pulled to
            // that neighbour's top and its x is kept.
            Location = new Point(Location.X, ConnectedBelow.Location.Y - Bounds.Height);
        }

        /// <summary>
        /// True only when the target has a Tag, the wellbore has a drag item that is not snapping
        /// on top, the target is tubular, and its neighbour above or below carries the same Tag.
        /// </summary>
        [Obsolete("Not recommended to use")]
        protected bool IsItemDraggedBetweenRepeaterIcons(BaseWellboreItem snapToItem)
        {
            if (snapToItem.Tag == null || Wellbore.DragItem == null)
            {
                return false;
            }

            var snapTubularItem = snapToItem as BaseTubularItem;
            return snapTubularItem != null && !Wellbore.DragItem.SnappedDragedItem.SnapOnTop
                   &&
                   ((snapTubularItem.ConnectedAbove != null &&
                     snapTubularItem.Tag == snapTubularItem.ConnectedAbove.Tag) ||
                    (snapTubularItem.ConnectedBelow != null &&
                     snapTubularItem.Tag == snapTubularItem.ConnectedBelow.Tag));
        }

        protected internal override void TryDocking()
        {
            // The item that owns the active hotspot is tried first as the docking target.
            var item = Wellbore.GetItemForActiveHotspot();
            if (item != null)
            {
                // A drop between repeater icons leaves the item linked to neither side and frees
                // the target hotspot.
                if (IsItemDraggedBetweenRepeaterIcons(item))
                {
                    ConnectedAbove = null;
                    ConnectedBelow = null;
                    item.IsHotspotOccupied = false;
                    return;
                }

                ConnectedBelow = null;
                DockToItem(item);
                item.IsHotspotOccupied = true;

                // Set the ID and OD based on the new parent item
                if (item is LinerHanger)
                {
                    // Dock to item snapped to our OD
                    OD = item.ID;
                    // Inside a liner hanger the OD matches the hanger ID and the ID becomes 90
                    // percent of it, so a hanger ID of 8 gives OD 8 and ID 7.2; this replaces any
                    // thread-size snap made in DockToItem.
                    ID = OD * 0.9;
                }
                else if (item is IDualStringContainer)
                {
                    TryDockingWhenActiveItemIsIDualStringContainer(item);
                }
                else if (item is Root)
                {
                    // Just let it dock
                }
                else
                {
                    // Determine the position in the tubular string
                    if (Location.Y < (item.Location.Y + (item.Bounds.Height / 2)))
                    {
                        // Dropped above the target's vertical middle, the item sits on top of it:
                        // it links downward and its top depth becomes the target's top minus its
                        // length, so top 1000 and length 300 give 700, while length 1200 would go
                        // negative and is clamped to 0.
                        ConnectedAbove = null;
                        ConnectedBelow = item;
                        TopDepth = item.TopDepth - Length;
                        if (TopDepth < 0)
                        {
                            TopDepth = 0;
                        }
                    }
                }
            }
            else
            {
                // With no active hotspot, a tubular item hit under this one is used, but only when
                // its string is enabled.
                var hitItem = Wellbore.GetTubularItemForItem(this);
                if (hitItem != null && hitItem.TubularString.IsEnabled)
                {
                    if (IsItemDraggedBetweenRepeaterIcons(hitItem))
                    {
                        ConnectedAbove = null;
                        ConnectedBelow = null;
                        hitItem.IsHotspotOccupied = false;
                        return;
                    }

                    DockToItem(hitItem);
                    hitItem.IsHotspotOccupied = true;

                    // Location within the wellbore
                    if (Location.Y < hitItem.Location.Y)
                    {
                        // This test is against the target's top edge rather than its middle,
                        // unlike the hotspot branch.
                        ConnectedAbove = null;

                        // Dock above and to the node below
                        ConnectedBelow = hitItem;
                        TopDepth = hitItem.TopDepth - Length;
                        if (TopDepth < 0)
                        {
                            TopDepth = 0;
                        }
                    }
                }
                else
                {
                    // With no target, docking to the root sets depth and snap state, then every
                    // link and the string are dropped, so IsDocked is false and the volume check
                    // below can run.
                    DockToItem(Wellbore.Root);
                    TubularString = null;
                    ConnectedBelow = null;
                    ConnectedAbove = null;
                }
            }

            // Do further checking to see if we are trying to dock a tubing hanger
            // or a packer within a horizontal patch volume where we would want to
            // snap the ID and OD of the item to that volume rather than docking
            // into the hole at the specified depth
            if (IsDocked || (TubularType != TubularType.Tubing && TubularType != TubularType.ShortDualTubing))
            {
                // Every docking branch above leaves a neighbour link set, so only an item that
                // ended undocked continues, and then only tubing or short dual tubing.
                return;
            }

            var tubingVolumeItem = Wellbore.GetItemForPtrOverTubularVolume();

            // If there is no for docking onto and we have a casing then just return
            if ((tubingVolumeItem == null) &&
                Wellbore.TubularStrings.Any(ts => ts.TubularType == TubularType.Casing))
            {
                // Without a volume under the pointer, any casing string ends the method; the item
                // keeps the root bottom depth set earlier.
                return;
            }

            // Use the drag item position to snap the depth too
            // Better for User to limit vertical movement than the mouse up point
            // which can be a little lower than expected causing items to snap the
            // the wrong volume
            double depth = Wellbore.Transform.ToDepth(GetTestPointForDragItem().Y);

            // Docking to the root again makes depth and snap state refer to it before the final
            // depth is applied.
            DockToItem(Wellbore.Root);
            if (tubingVolumeItem != null)
            {
                if (TubularItemType == TubularItemType.Packer ||
                    TubularItemType == TubularItemType.TubingHanger)
                {
                    // A packer or hanger over a volume takes the volume's ID as both ID and OD,
                    // and a hanger also moves to the volume's top depth; other types keep the
                    // pointer depth.
                    ID = OD = tubingVolumeItem.ID;
                    if (TubularItemType == TubularItemType.TubingHanger)
                    {
                        depth = tubingVolumeItem.TopDepth;
                    }
                }
            }

            TopDepth = depth;
        }

        /// <summary>
        /// Try to dock with the IDualStringContainer
        /// </summary>
        /// <param name="item">The item the dragged item was detected over</param>
        private void TryDockingWhenActiveItemIsIDualStringContainer(BaseWellboreItem item)
        {
            // Only a tubular container has depths to compare against, so anything else leaves the
            // size unchanged.
            var baseTubularItem = item as BaseTubularItem;
            if (baseTubularItem == null)
            {
                return;
            }

            // In both the secondary and primary cases, an item deeper than the container copies OD
            // and ID from the neighbour above, and otherwise from the neighbour below; equal
            // depths count as not deeper, and a missing neighbour leaves the size unchanged.
            var dualStringContainerItem = (IDualStringContainer)item;

            // If dragging over a Y-tool, determine which string:
            // If dragging over the secondary string so we can snap
            // it to the ID and the OD of the tubular string above
            // or below it.
            if (dualStringContainerItem.IsDragItemOverSecondaryString)
            {
                // Find out what to snap om to
                if (TopDepth > baseTubularItem.TopDepth)
                {
                    // Further down than the Y starting point so 
                    // see if we can snap to bottom of the item
                    if (dualStringContainerItem.SecondaryConnectedAbove == null)
                    {
                        return;
                    }

                    OD = dualStringContainerItem.SecondaryConnectedAbove.OD;
                    ID = dualStringContainerItem.SecondaryConnectedAbove.ID;
                }
                else
                {
                    // Item is higher up than the Y item so
                    // snap to the top of the item below
                    if (dualStringContainerItem.SecondaryConnectedBelow == null)
                    {
                        return;
                    }

                    OD = dualStringContainerItem.SecondaryConnectedBelow.OD;
                    ID = dualStringContainerItem.SecondaryConnectedBelow.ID;
                }
            }
            else
            {
                // Find out what to snap om to
                if (TopDepth > baseTubularItem.TopDepth)
                {
                    // Further down than the Y starting point so 
                    // see if we can snap to bottom of the item
                    if (baseTubularItem.ConnectedAbove == null)
                    {
                        return;
                    }

                    OD = baseTubularItem.ConnectedAbove.OD;
                    ID = baseTubularItem.ConnectedAbove.ID;
                }
                else
                {
                    // Item is higher up than the Y item so
                    // snap to the top of the item below
                    if (baseTubularItem.ConnectedBelow == null)
                    {
                        return;
                    }

                    OD = baseTubularItem.ConnectedBelow.OD;
                    ID = baseTubularItem.ConnectedBelow.ID;
                }
            }
        }

        protected internal override void CreateHotspot(BaseWellboreItem dragItem)
        {
            if (!CanCreateHotSpot(dragItem))
            {
                return;
            }

            // Hotspots are 10-unit squares; the top one is added first, so index 0 is the top
            // hotspot whenever it exists, and the array may hold zero, one or two entries.
            var rects = new List<Rect>();

            if (CanShowTopHotSpot())
            {
                rects.Add(GetTopHotSpot(10));
            }

            if (isDockingEnabled)
            {
                rects.Add(GetBottomHotSpot(10));
            }

            HotspotRects = rects.ToArray();
            // Visibility is set even when no rectangle was added.
            IsHotspotVisible = true;
        }

        protected virtual Rect GetBottomHotSpot(double width)
        {
            // Centred horizontally on the wellbore x for half the bottom thread size, shifted by
            // the string offset at the item's bottom, and vertically on the bottom edge; a width
            // of 10 reaches 5 either side.
            return new Rect(
                Wellbore.Transform.ToXWellbore((BottomThreadSize == 0 ? OD : BottomThreadSize) / 2) - (width / 2) +
                GetTubularStringOffsetAtWellboreY(Location.Y + Bounds.Bottom),
                Location.Y + Bounds.Bottom - (width / 2),
                width,
                width);
        }

        protected virtual bool CanShowTopHotSpot()
        {
            // A top hotspot is offered only when nothing is above, or the item above is the root
            // or a tubing hanger.
            return ConnectedAbove == null || ConnectedAbove is Root || ConnectedAbove is TubingHanger;
        }

        protected virtual Rect GetTopHotSpot(double width)
        {
            // Same layout as the bottom hotspot, but at the item's top edge, using the top thread
            // size and the string offset at that height.
            var offset = GetTubularStringOffsetAtWellboreY(Location.Y);
            return new Rect(
                Wellbore.Transform.ToXWellbore((TopThreadSize == 0 ? OD : TopThreadSize) / 2) - (width / 2) + offset,
                Location.Y - (width / 2),
                width,
                width);
        }

        protected virtual bool CanCreateHotSpot(BaseWellboreItem dragItem)
        {
            // The static event is raised first so a handler can cancel before the type rules below
            // are checked.
            var e = new WellboreEventArgs(dragItem);
            OnRaiseCreatingHotSpot(e);
            if (e.Cancel)
            {
                return false;
            }

            var canHotspotNow = false;

            var draggedTabular = dragItem as BaseTubularItem;
            if (draggedTabular != null)
            {
                // Casing docks only onto casing, an open hole docks onto casing only while no
                // string has open hole, and any other pair needs both sides to be non-casing, so
                // tubing dragged onto casing gets no hotspot; a non-tubular drag item never gets
                // one.
                canHotspotNow =
                    DraggedCasingIsDockingToCasing(draggedTabular) || DraggedOpenHoleIsDockingToCasing(draggedTabular) ||
                    DraggedItemAndCurrentItemAreNotCasing(draggedTabular);
            }

            return canHotspotNow;
        }

        private bool DraggedItemAndCurrentItemAreNotCasing(BaseTubularItem tubular)
        {
            return tubular.TubularType != TubularType.Casing && TubularType != TubularType.Casing;
        }

        private bool WellBoreHasOpenHole()
        {
            // Without a wellbore this reports no open hole, which lets an open hole dock onto
            // casing.
            if (Wellbore != null)
            {
                return Wellbore.TubularStrings.Where(ts => ts.HasOpenHole).Any();
            }

            return false;
        }

        private bool DraggedCasingIsDockingToCasing(BaseTubularItem draggedItem)
        {
            return draggedItem.TubularType == TubularType.Casing && TubularType == TubularType.Casing;
        }

        private bool DraggedOpenHoleIsDockingToCasing(BaseTubularItem draggedItem)
        {
            return draggedItem.TubularType == TubularType.OpenHole && TubularType == TubularType.Casing &&
                   !WellBoreHasOpenHole();
        }

        protected internal virtual bool CanSnapToSize(BaseTubularItem tubular)
        {
            // Snapping to the target's thread size is refused for a dual-string container target,
            // for a packer, or for a shape in the BOPItem category; DockToItem still links and
            // positions the item in those cases.
            var returnValue = true;

            if (tubular is IDualStringContainer)
            {
                returnValue = false;
            }
            else if (TubularItemType == TubularItemType.Packer)
            {
                returnValue = false;
            }
            else if (Shape != null
                     && Shape.Category == "BOPItem")
            {
                returnValue = false;
            }

            return returnValue;
        }

        protected internal virtual void DockToItem(BaseWellboreItem parentItem)
        {
            // A non-null parent becomes the neighbour above and this item starts at the parent's
            // bottom depth; a null parent changes no links and clears the snapped target below.
            if (parentItem != null)
            {
                ConnectedBelow = null;
                ConnectedAbove = parentItem;
                TopDepth = parentItem.BottomDepth;
            }

            var tubular = parentItem as BaseTubularItem;

            if (tubular != null)
            {
                if (IsAutoSize && !(tubular is Root))
                {
                    // A larger Location.Y means this item lies lower, so it snaps on top of the
                    // target with its top thread matched to the target's bottom thread; otherwise
                    // its bottom thread matches the target's top thread.
                    if (Location.Y > tubular.Location.Y)
                    {
                        SnappedDragedItem.SnappedToItem = parentItem;
                        SnappedDragedItem.SnapOnTop = true;
                        if (CanSnapToSize(tubular))
                        {
                            SnapToTopThreadSize(tubular.BottomThreadSize);
                        }
                    }
                    else
                    {
                        SnappedDragedItem.SnappedToItem = parentItem;
                        SnappedDragedItem.SnapOnTop = false;
                        if (CanSnapToSize(tubular))
                        {
                            SnapToBottomThreadSize(tubular.TopThreadSize);
                        }
                    }

                    // After either branch the ID is reset to 90 percent of the OD, replacing the
                    // ratio the snap kept, so OD 7 gives ID 6.3; this also runs when CanSnapToSize
                    // refused the snap.
                    ID = OD * 0.9;
                }
                else
                {
                    // The root target, or any target with auto-size off, is recorded as the root
                    // and the size is kept.
                    SnappedDragedItem.SnappedToItem = Wellbore.Root;
                }
            }
            else
            {
                SnappedDragedItem.SnappedToItem = null;
            }
        }

        protected internal override void UpdateDragLocation(Point ptMouse)
        {
            base.UpdateDragLocation(ptMouse);

            // Shifts the base drag position left by the OD converted to wellbore x units, keeping
            // y.
            Location = new Point(Location.X - Wellbore.Transform.ToDeltaXWellbore(OD), Location.Y);
        }

        public override bool Compare(BaseWellboreItem obj)
        {
            var item = obj as BaseTubularItem;
            if (item == null)
            {
                return base.Compare(obj);
            }

            // Tubular items must also match in TubularType; for other items the base comparison
            // alone decides.
            return base.Compare(item) && TubularType == item.TubularType;
        }

        protected internal override void Dispose()
        {
            base.Dispose();

            // Clearing links through the setters leaves TubularString as it is, since a null value
            // never touches it.
            ConnectedAbove = null;
            ConnectedBelow = null;

            // Each cached drawing and pen has its brush detached before its list is cleared.
            foreach (var drawing in geoDrawingList)
            {
                drawing.Brush = null;
            }

            geoDrawingList.Clear();

            foreach (var drawing in markerDrawingList)
            {
                drawing.Brush = null;
            }

            markerDrawingList.Clear();

            foreach (var pen in penList)
            {
                pen.Brush = null;
            }

            penList.Clear();

            foreach (var pen in markerList)
            {
                pen.Brush = null;
            }

            markerList.Clear();
        }

        public override string ToString()
        {
            return Name;
        }

        internal TubularString GetAdjacentString()
        {
            // Requires a TubularString.
            return TubularString.GetAdjacentString();
        }

        public void SnapToOD(double otherOD)
        {
            // Keeps the ID/OD ratio: OD 10 and ID 8 snapped to 5 give ID 4; with OD 0 the ratio
            // counts as 1, so the ID becomes the new OD.
            var ratio = OD == 0 ? 1 : ID / OD;

            OD = otherOD;
            ID = OD * ratio;
        }

        public void SnapToTopThreadSize(double threadSize)
        {
            // A zero thread size is ignored; otherwise the wellbore callback may give the OD, with
            // the snapped-to item as reference, before the shape percentage is used.
            if (threadSize == 0)
            {
                return;
            }

            var adjustedTopThreadSize = GetAdjustedTopThreadSize();
            UpdateODFromTopThread(threadSize, adjustedTopThreadSize);
        }

        public void SnapToTopThreadSize(BaseTubularItem snapTarget)
        {
            // Like the numeric overload, but it reads the target's bottom thread and passes the
            // target itself to the wellbore callback.
            if (snapTarget.BottomThreadSize == 0)
            {
                return;
            }

            var adjustedTopThreadSize = GetAdjustedTopThreadSize(snapTarget);

            UpdateODFromTopThread(snapTarget.BottomThreadSize, adjustedTopThreadSize);
        }

        private void UpdateODFromTopThread(double threadSize, double adjustedTopThreadSize)
        {
            // NaN from the callback means no override; otherwise the OD is set so this item's top
            // thread equals threadSize, e.g. 6.3 with a top percentage of 90 gives OD 7, and no
            // shape or a zero percentage gives OD equal to the thread size. The ID keeps the old
            // ratio, and the thread size is passed on to the string's repeater icons.
            var idOdRatio = GetIdOdRatio();

            if (!double.IsNaN(adjustedTopThreadSize))
            {
                OD = adjustedTopThreadSize;
            }
            else
            {
                if (Shape != null)
                {
                    OD = Shape.ThreadSize.Top != 0
                        ? threadSize / (Shape.ThreadSize.Top / 100)
                        : threadSize;
                }
                else
                {
                    OD = threadSize;
                }
            }

            ID = OD * idOdRatio;

            UpdateRepeaterIconTopThreadSizes(threadSize);
        }

        private double GetAdjustedTopThreadSize(BaseTubularItem tubularItem = null)
        {
            // Returns NaN when there is no wellbore or no callback, which tells the caller to
            // compute the OD from the shape.
            if (Wellbore != null && Wellbore.QueryTopThreadSize != null)
            {
                return Wellbore.QueryTopThreadSize(this, tubularItem ?? SnappedDragedItem.SnappedToItem as BaseTubularItem);
            }

            return double.NaN;
        }

        public void SnapToBottomThreadSize(BaseTubularItem snapTarget)
        {
            // Mirror of the top-thread snap: the target's top thread drives this item's bottom
            // thread.
            if (snapTarget.TopThreadSize == 0)
            {
                return;
            }

            var adjustedBottomThreadSize = GetAdjustedBottomThreadSize(snapTarget);

            UpdateODFromBottomThread(snapTarget.TopThreadSize, adjustedBottomThreadSize);
        }

        public void SnapToBottomThreadSize(double threadSize)
        {
            if (threadSize == 0)
            {
                return;
            }

            var adjustedBottomThreadSize = GetAdjustedBottomThreadSize();
            UpdateODFromBottomThread(threadSize, adjustedBottomThreadSize);
        }

        private void UpdateODFromBottomThread(double threadSize, double adjustedBottomThreadSize)
        {
            // Same steps as UpdateODFromTopThread using the bottom percentage, e.g. a thread of 8
            // with a bottom percentage of 80 gives OD 10.
            var idOdRatio = GetIdOdRatio();

            if (!double.IsNaN(adjustedBottomThreadSize))
            {
                OD = adjustedBottomThreadSize;
            }
            else
            {
                if (Shape != null)
                {
                    OD = Shape.ThreadSize.Bottom != 0
                        ? threadSize / (Shape.ThreadSize.Bottom / 100)
                        : threadSize;
                }
                else
                {
                    OD = threadSize;
                }
            }

            ID = OD * idOdRatio;

            UpdateRepeaterIconBottomThreadSizes(threadSize);
        }

        private double GetAdjustedBottomThreadSize(BaseTubularItem tubularItem = null)
        {
            if (Wellbore != null && Wellbore.QueryBottomThreadSize != null)
            {
                return Wellbore.QueryBottomThreadSize(this, tubularItem ?? SnappedDragedItem.SnappedToItem as BaseTubularItem);
            }

            return double.NaN;
        }

        private double GetIdOdRatio()
        {
            return OD == 0 ? 1 : ID / OD;
        }

        private void UpdateRepeaterIconBottomThreadSizes(double threadSize)
        {
            // Without a string nothing is passed on; items from UpdateRepeaterIcons that are not
            // tubular are skipped, and tubular ones snap to the same bottom thread size.
            if (TubularString == null)
            {
                return;
            }

            TubularString.UpdateRepeaterIcons(this, item =>
            {
                var tubularItem = item as BaseTubularItem;
                if (tubularItem == null)
                {
                    return;
                }

                tubularItem.SnapToBottomThreadSize(threadSize);
            });
        }

        private void UpdateRepeaterIconTopThreadSizes(double threadSize)
        {
            // Same as the bottom-thread case, but the repeater icons snap their top thread.
            if (TubularString == null)
            {
                return;
            }

            TubularString.UpdateRepeaterIcons(this, item =>
            {
                var tubularItem = item as BaseTubularItem;
                if (tubularItem == null)
                {
                    return;
                }

                tubularItem.SnapToTopThreadSize(threadSize);
            });
        }

        protected void RenderShoe(DrawingContext drawingContext)
        {
            if (drawingContext == null)
            {
                return;
            }

            // Calc triangle size
            var triWidth = LeftBounds.Width;
            // The triangle base is the left wall width clamped to 3..10, and its height is twice
            // that, capped at the item height; a wall 14 wide on an item 15 tall gives base 10 and
            // height 15.
            if (triWidth > 10)
            {
                triWidth = 10;
            }

            if (triWidth < 3)
            {
                triWidth = 3;
            }

            double triHeight = Math.Min(Bounds.Height, triWidth * 2);

            // Create the appropriate geometry for the shoe and vertical lines
            var outlineGeometry = new StreamGeometry();
            using (var sgc = outlineGeometry.Open())
            {
                // Left triangle
                sgc.BeginFigure(new Point(LeftBounds.Left, LeftBounds.Bottom), true, true);
                sgc.LineTo(new Point(LeftBounds.Left - triWidth, LeftBounds.Bottom), true, false);
                sgc.LineTo(new Point(LeftBounds.Left, LeftBounds.Bottom - triHeight), true, false);

                // Right triangle
                sgc.BeginFigure(new Point(RightBounds.Right, RightBounds.Bottom), true, true);
                sgc.LineTo(new Point(RightBounds.Right + triWidth, RightBounds.Bottom), true, false);
                sgc.LineTo(new Point(RightBounds.Right, RightBounds.Bottom - triHeight), true, false);
            }

            // Nothing is drawn without a border pen; its brush also fills the triangles.
            if (BorderPen == null)
            {
                return;
            }

            drawingContext.DrawGeometry(BorderPen.Brush, BorderPen, outlineGeometry);
        }

        protected virtual void RenderConnectionLine(DrawingContext drawingContext)
        {
            // Did find any item above to attach our drawing too
            if (drawingContext == null || ConnectedAbove == null || !(ConnectedAbove is BaseTubularItem)
                || ConnectedAbove.OD <= 0 || ConnectedAbove is Root || ConnectedAbove.Visibility != Visibility.Visible)
            {
                return;
            }

            // The dynamic connection pen is used while the item is dragged.
            var pen = IsDragged ? DynamicConnectionPen : BorderPen;

            // Adjust for shifting centers
            var aboveOuterRadius = ConnectedAbove.OuterRadius;
            var aboveInnerRadius = ConnectedAbove.InnerRadius;

            // Both ends use the wellbore y of this item's top depth; each side's border offset is
            // read at that height relative to its own location, and one string offset shifts both
            // ends alike.
            var depth = Wellbore.Transform.ToYWellbore(TopDepth);
            var thisOffset = GetBorderOffset(depth - Location.Y);
            var aboveOffset = ConnectedAbove.GetBorderOffset(depth - ConnectedAbove.Location.Y);

            // Test our offset at the top y point in the wellbore
            var offsetX = GetTubularStringOffsetAtWellboreY(depth);

            // Draws only when one item clears the other: the above item's inner radius exceeds our
            // outer radius, or our inner radius exceeds its outer radius. Above radii 5 and 4.5
            // with ours 3.5 take this branch; overlapping walls draw nothing.
            if (aboveOuterRadius > OuterRadius && aboveInnerRadius > OuterRadius)
            {
                // The item above is wider, so join our outer edge to its inner edge

                // Half the thickness of the border pen to account for GuideLines
                var penThiknessHalf = pen == null ? 0 : pen.Thickness / 2;

                var left = TranslatePoint(
                    new Point(
                        Wellbore.Transform.ToXWellbore(-OuterRadius) - thisOffset + offsetX,
                        depth));
                var aboveLeft = TranslatePoint(
                    new Point(
                        Wellbore.Transform.ToXWellbore(-aboveInnerRadius) - aboveOffset + offsetX,
                        depth));
                // Guidelines half a pen off the line edges snap it to device pixels; the right
                // side adds the half width where the left side subtracts it.
                drawingContext.PushGuidelineSet(
                    new GuidelineSet
                        {
                            GuidelinesY = { left.Y - penThiknessHalf },
                            GuidelinesX = { left.X - penThiknessHalf, aboveLeft.X - penThiknessHalf }
                        });
                drawingContext.DrawLine(pen, left, aboveLeft);
                drawingContext.Pop();

                var right = TranslatePoint(
                    new Point(
                        Wellbore.Transform.ToXWellbore(OuterRadius) + thisOffset + offsetX,
                        depth));
                var aboveRight = TranslatePoint(
                    new Point(
                        Wellbore.Transform.ToXWellbore(aboveInnerRadius) + aboveOffset + offsetX,
                        depth));
                drawingContext.PushGuidelineSet(
                    new GuidelineSet
                        {
                            GuidelinesY = { right.Y - penThiknessHalf },
                            GuidelinesX = { right.X + penThiknessHalf, aboveRight.X + penThiknessHalf }
                        });

                drawingContext.DrawLine(pen, right, aboveRight);
                drawingContext.Pop();
            }
            else if (aboveOuterRadius < OuterRadius && InnerRadius > aboveOuterRadius)
            {
                // The item above is narrower, so join our inner edge to its outer edge
                var left = TranslatePoint(
                    new Point(Wellbore.Transform.ToXWellbore(-InnerRadius) - thisOffset + offsetX, depth));
                var aboveLeft = TranslatePoint(
                    new Point(Wellbore.Transform.ToXWellbore(-aboveOuterRadius) - aboveOffset + offsetX, depth));
                drawingContext.DrawLine(pen, left, aboveLeft);

                var right = TranslatePoint(
                    new Point(Wellbore.Transform.ToXWellbore(InnerRadius) + thisOffset + offsetX, depth));
                var aboveRight = TranslatePoint(
                    new Point(Wellbore.Transform.ToXWellbore(aboveOuterRadius) + aboveOffset + offsetX, depth));
                drawingContext.DrawLine(pen, right, aboveRight);
            }
        }

        internal static Brush CreateGradientBrush(Color outer, Color inner)
        {
            // A left-to-right gradient with the outer colour at both edges and the inner colour in
            // the middle.
            var gradient = new LinearGradientBrush
                               {
                                   StartPoint = new Point(0, 0),
                                   EndPoint = new Point(1, 0)
                               };

            gradient.GradientStops.Add(new GradientStop(outer, 0));
            gradient.GradientStops.Add(new GradientStop(inner, 0.5));
            gradient.GradientStops.Add(new GradientStop(outer, 1));

            return gradient;
        }

        internal Brush CreateGradientBackgroundBrush()
        {
            // A background that is not a solid colour falls back to gray as the outer colour.
            return CreateGradientBrush(
                Background is SolidColorBrush ? ((SolidColorBrush)Background).Color : Colors.Gray, Colors.White);
        }

        public override Geometry SelectionGeometry
        {
            get
            {
                // Shape joins select the rectangle around all rendered content, so the connection
                // block is included along with the body.
                if (ConnectionType == ConnectionType.Shape)
                {
                    var bounds = VisualTreeHelper.GetContentBounds(this);
                    return new RectangleGeometry(bounds);
                }

                return base.SelectionGeometry;
            }
        }

        internal bool IsRenderConnectionShape
        {
            get
            {
                // The shape join is skipped below the root, a YTool, a PumpSub, the secondary part
                // of a dual packer, a tubing hanger, or a packer whose shape has no bottom thread;
                // with nothing above, or a non-tubular item above, it is drawn.
                if (ConnectedAbove != null)
                {
                    var baseUpperTubular = ConnectedAbove as BaseTubularItem;
                    if (baseUpperTubular is Root ||
                        baseUpperTubular is YTool ||
                        baseUpperTubular is PumpSub ||
                        baseUpperTubular is DualPacker.SecondaryDualPacker)
                    {
                        return false;
                    }

                    if (baseUpperTubular != null &&
                        ((baseUpperTubular.TubularItemType == TubularItemType.Packer &&
                          baseUpperTubular.Shape != null &&
                          baseUpperTubular.Shape.ThreadSize.Bottom == 0) ||
                         baseUpperTubular.TubularItemType == TubularItemType.TubingHanger))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        internal Thickness Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        internal override Rect GetTargetBounds(Rect bounds)
        {
            // A shape supplies its own target bounds; otherwise Offset values are percentages
            // trimmed from each side, so bounds 200 wide with Left 10 and Right 5 start 20 further
            // right and are 170 wide.
            if (Shape != null)
            {
                return Shape.GetTargetBounds(bounds);
            }

            return new Rect(
                bounds.X + (bounds.Width * offset.Left / 100),
                bounds.Y + (bounds.Height * offset.Top / 100),
                bounds.Width * (100 - offset.Left - offset.Right) / 100,
                bounds.Height * (100 - offset.Top - offset.Bottom) / 100);
        }

        internal override void RenderSelection(DrawingContext drawingContext)
        {
            // When using a shape connection to the item above then we will draw the selection matching that shape
            if (ConnectionType == ConnectionType.Shape)
            {
                // Without a selected pen nothing is drawn for shape joins; the render transform is
                // pushed and popped only when it exists, keeping the context balanced.
                if (SelectedPen == null)
                {
                    return;
                }

                // Apply the render transfom if we have one
                if (RenderTransform != null)
                {
                    drawingContext.PushTransform(RenderTransform);
                }

                drawingContext.DrawGeometry(SelectedBrush, SelectedPen, SelectionGeometry);
                if (RenderTransform == null)
                {
                    return;
                }

                drawingContext.Pop();
            }
            else
            {
                base.RenderSelection(drawingContext);
            }
        }


        // Creates the drawing needed to join the tubular to a shape comensurate with the shape above it.
        protected virtual void RenderConnectionShape(DrawingContext drawingContext)
        {
            // Read before the IsRenderConnectionShape check; it is null when nothing tubular is
            // above, and the thread sizes then come from this item alone.
            var baseUpperTubular = ConnectedAbove as BaseTubularItem;

            // Find the cross over item above
            if (!IsRenderConnectionShape)
            {
                return;
            }

            // Create a background fill based on the border colour
            var background = CreateGradientBackgroundBrush();
            // Without a border pen nothing is drawn; the pen is cloned so bevel joins can be set
            // without changing the border pen itself.
            if (BorderPen == null)
            {
                return;
            }

            var pen = BorderPen.Clone();
            pen.LineJoin = PenLineJoin.Bevel;

            double upperThreadsize, lowerThreadsize;
            if (baseUpperTubular != null)
            {
                // The upper block uses the larger of the above item's bottom thread and our top
                // thread, and the lower block the smaller, both in wellbore x units.
                upperThreadsize = Wellbore.Transform.ToDeltaXWellbore(Math.Max(
                baseUpperTubular.BottomThreadSize, TopThreadSize));
                lowerThreadsize = Wellbore.Transform.ToDeltaXWellbore(Math.Min(
                                    baseUpperTubular.BottomThreadSize, TopThreadSize));
            }
            else
            {
                var threadSize = Wellbore.Transform.ToDeltaXWellbore(TopThreadSize);
                upperThreadsize = threadSize;
                lowerThreadsize = threadSize;
            }

            // Define the areas to draw for the shaped connection block
            var upperBlock = new Rect(0, 0, Bounds.Width, Math.Min(upperThreadsize / 4.8, Bounds.Height));
            // upperThreadsize 120 gives a block height of 25 unless the item is shorter; the first
            // inflate sets the width to 120, and the second adds the ConnectionOffset share of
            // Bounds.Width, so with Bounds.Width 100 it grows about 6.15 per side to roughly
            // 132.3.
            upperBlock.Inflate((upperThreadsize - upperBlock.Width) / 2, 0);
            upperBlock.Inflate(((Bounds.Width * ConnectionOffset) - Bounds.Width) / 2, 0);

            var lowerBlock = new Rect(0, 0, Bounds.Width, 0);
            // The lower block has zero height and only marks x positions; it narrows by a third of
            // the pen per side while the upper block widens by the same amount.
            lowerBlock.Inflate((lowerThreadsize - lowerBlock.Width) / 2, 0);
            lowerBlock.Inflate(-pen.Thickness / 3, 0);
            upperBlock.Inflate(pen.Thickness / 3, 0);

            // Tab corners are cut at 1/65 of the upper block width, about 2 units for a block 133
            // wide.
            var tabSize = upperBlock.Width / 65;
            var offset = GetTubularStringOffsetAtWellboreY(Location.Y);
            // The whole shape shifts by the string offset at the item's top; no return follows
            // this push, so the Pop at the end always matches it.
            drawingContext.PushTransform(new TranslateTransform(offset, 0));

            // Render outer
            if (View != WellboreItemView.FULL)
            {
                // Outside full view the right profile is drawn with the plain Background brush:
                // from the lower block's right edge out to the tabbed upper block and back, with a
                // small inward point at mid height.
                var outerGeometry = new StreamGeometry();
                using (var sgc = outerGeometry.Open())
                {
                    sgc.BeginFigure(new Point(lowerBlock.Right, upperBlock.Top), true, true);

                    sgc.LineTo(new Point(upperBlock.Right - tabSize, upperBlock.Top), true, false);
                    sgc.LineTo(new Point(upperBlock.Right, upperBlock.Top + tabSize), true, false);
                    sgc.LineTo(new Point(upperBlock.Right, upperBlock.Bottom - tabSize), true, false);
                    sgc.LineTo(new Point(upperBlock.Right - tabSize, upperBlock.Bottom), true, false);
                    sgc.LineTo(new Point(lowerBlock.Right, upperBlock.Bottom), true, false);
                    sgc.LineTo(new Point(lowerBlock.Right - (upperBlock.Height / 12), upperBlock.Height / 2), true, false);
                }

                outerGeometry.Transform = GeometryTransform;
                drawingContext.DrawGeometry(Background, pen, outerGeometry);
            }

            switch (View)
            {
                // Half view mirrors the right profile onto the left side.
                case WellboreItemView.HALF:
                    // Draw the left side
                    var halfGeom = new StreamGeometry();
                    using (var sgc = halfGeom.Open())
                    {
                        sgc.BeginFigure(new Point(lowerBlock.Left, upperBlock.Top), true, true);
                        sgc.LineTo(new Point(upperBlock.Left + tabSize, upperBlock.Top), true, false);
                        sgc.LineTo(new Point(upperBlock.Left, upperBlock.Top + tabSize), true, false);
                        sgc.LineTo(new Point(upperBlock.Left, upperBlock.Bottom - tabSize), true, false);
                        sgc.LineTo(new Point(upperBlock.Left + tabSize, upperBlock.Bottom), true, false);
                        sgc.LineTo(new Point(lowerBlock.Left, upperBlock.Bottom), true, false);
                        sgc.LineTo(new Point(lowerBlock.Left + (upperBlock.Height / 12), upperBlock.Height / 2), true, false);
                    }

                    halfGeom.Transform = GeometryTransform;
                    drawingContext.DrawGeometry(Background, pen, halfGeom);
                    break;

                // Quarter view fills the left part up to the item's horizontal centre with the
                // gradient, in three figures: top tab band, middle, and bottom tab band.
                case WellboreItemView.QUARTER:
                    var quarterUpper = new StreamGeometry();

                    // Fill in the first quater shape with white
                    using (var sgc = quarterUpper.Open())
                    {
                        var center = (Bounds.Left + Bounds.Right) / 2;
                        sgc.BeginFigure(new Point(upperBlock.Left + tabSize, upperBlock.Top), true, true);
                        sgc.LineTo(new Point(center, upperBlock.Top), true, false);
                        sgc.LineTo(new Point(center, upperBlock.Top + tabSize), true, false);
                        sgc.LineTo(new Point(upperBlock.Left, upperBlock.Top + tabSize), true, false);

                        sgc.BeginFigure(new Point(upperBlock.Left, upperBlock.Top + tabSize), true, true);
                        sgc.LineTo(new Point(center, upperBlock.Top + tabSize), true, false);
                        sgc.LineTo(new Point(center, upperBlock.Bottom - tabSize), true, false);
                        sgc.LineTo(new Point(upperBlock.Left, upperBlock.Bottom - tabSize), true, false);

                        sgc.BeginFigure(new Point(upperBlock.Left, upperBlock.Bottom - tabSize), true, true);
                        sgc.LineTo(new Point(center, upperBlock.Bottom - tabSize), true, false);
                        sgc.LineTo(new Point(center, upperBlock.Bottom), true, false);
                        sgc.LineTo(new Point(upperBlock.Left + tabSize, upperBlock.Bottom), true, false);
                    }

                    quarterUpper.Transform = GeometryTransform;
                    drawingContext.DrawGeometry(background, pen, quarterUpper);
                    break;

                // Full view draws the same three bands across the whole upper block, and unlike
                // the other views it applies no GeometryTransform.
                case WellboreItemView.FULL:
                    // Draw the upper geometry
                    var upperGeometry = new StreamGeometry();

                    using (var sgc = upperGeometry.Open())
                    {
                        sgc.BeginFigure(new Point(upperBlock.Left + tabSize, upperBlock.Top), true, true);
                        sgc.LineTo(new Point(upperBlock.Right - tabSize, upperBlock.Top), true, false);
                        sgc.LineTo(new Point(upperBlock.Right, upperBlock.Top + tabSize), true, false);
                        sgc.LineTo(new Point(upperBlock.Left, upperBlock.Top + tabSize), true, false);

                        sgc.BeginFigure(new Point(upperBlock.Left, upperBlock.Top + tabSize), true, true);
                        sgc.LineTo(new Point(upperBlock.Right, upperBlock.Top + tabSize), true, false);
                        sgc.LineTo(new Point(upperBlock.Right, upperBlock.Bottom - tabSize), true, false);
                        sgc.LineTo(new Point(upperBlock.Left, upperBlock.Bottom - tabSize), true, false);

                        sgc.BeginFigure(new Point(upperBlock.Left, upperBlock.Bottom - tabSize), true, true);
                        sgc.LineTo(new Point(upperBlock.Right, upperBlock.Bottom - tabSize), true, false);
                        sgc.LineTo(new Point(upperBlock.Right - tabSize, upperBlock.Bottom), true, false);
                        sgc.LineTo(new Point(upperBlock.Left + tabSize, upperBlock.Bottom), true, false);
                    }

                    drawingContext.DrawGeometry(background, pen, upperGeometry);
                    break;
            }

            // Always pop to reset
            drawingContext.Pop();
        }

        protected virtual Point TranslatePoint(Point point)
        {
            // The item's own string maps a wellbore point into item coordinates; while dragged
            // without a string, the string of the item above is used; otherwise the point is
            // returned unchanged.
            if (TubularString != null)
            {
                return TubularString.TranslatePoint(point, this);
            }
            if (IsDragged && connectedAbove != null && connectedAbove.TubularString != null)
            {
                return connectedAbove.TubularString.TranslatePoint(point, this);
            }

            return point;
        }

        internal void RenderFill(DrawingContext drawingContext)
        {
            // OnRender below draws only the connection and the shoe; fill drawing goes through
            // this entry point.
            RenderFillVolume(drawingContext);
        }


        protected override void OnRender(DrawingContext drawingContext)
        {
            // The connection is drawn after the base rendering, and the shoe last so it sits over
            // both.
            base.OnRender(drawingContext);

            // Draw the connection to the item above depending on the state flag
            if (ConnectionType == ConnectionType.Line)
            {
                RenderConnectionLine(drawingContext);
            }
            else if (ConnectionType == ConnectionType.Shape)
            {
                RenderConnectionShape(drawingContext);
            }

            // Draw the shoe if need be
            if (!IsDrawShoe)
            {
                return;
            }

            RenderShoe(drawingContext);
        }

        protected virtual void RenderFillVolume(DrawingContext drawingContext)
        {
            // A null or Transparent fill brush skips the main fill, but brush-group bands and
            // markers below are still drawn.
            if (FillBrush != null && FillBrush != Brushes.Transparent)
            {
                var fillGeometry = FillGeometry;
                if (fillGeometry != null)
                {
                    var pen = FillPen;
                    if (SnapsToDevicePixels)
                    {
                        // If fill is without pen but a border has a pen than create a pen that
                        // uses the fill brush and the border pen thickness so the fill and the border
                        // rendering can be aligned
                        if (pen == null && BorderPen != null)
                        {
                            pen = new Pen(FillBrush, BorderPen.Thickness);
                        }

                        // Half the thickness of the border pen to account for GuideLines
                        var penThiknessHalf = pen == null ? 0 : pen.Thickness / 2;

                        // Ensure the fill is aligned with the border of the item, if we do not ensure this then you can
                        // get a small position shift between the two due to the border having a pen of a set thinkness
                        // and the fill geomentry not being shifted to account for the pen width.
                        var guideSet = new GuidelineSet
                                           {
                                               GuidelinesY = { fillGeometry.Bounds.Top - penThiknessHalf, fillGeometry.Bounds.Bottom - penThiknessHalf }
                                           };

                        drawingContext.PushGuidelineSet(guideSet);
                    }

                    // The fill is drawn first, then any fill drawing from the transformed shape,
                    // both with string offsets applied; the guideline push above is popped only
                    // when it was pushed.
                    drawingContext.DrawDrawing(
                        ApplyTubularStringOffsets(new GeometryDrawing(FillBrush, pen, fillGeometry)));
                    var transformedDrawing = TransformedDrawing;
                    if (transformedDrawing != null)
                    {
                        drawingContext.DrawDrawing(ApplyTubularStringOffsets(transformedDrawing.FillDrawing));
                    }

                    if (SnapsToDevicePixels)
                    {
                        drawingContext.Pop();
                    }
                }
            }

            // Bands and markers need a group that has at least one entry.
            if (FillBrushGroup == null || FillBrushGroup.Count <= 0)
            {
                return;
            }

            RenderFillBrushGroup(drawingContext, FillBrushGroup.BrushList, penList, geoDrawingList);
            RenderFillMarkers(drawingContext, FillBrushGroup.MarkerList, markerList, markerDrawingList);
        }

        internal bool IsInRange<T>(SortedList<double, T> brushGroup, int index, out double start, out double stop)
        {
            // A band runs from key index to the next key, or to BottomDepth for the last, clipped
            // to the item's depths; with keys 0, 500, 900 and an item from 300 to 800, index 0
            // gives 300..500, index 1 gives 500..800, and index 2 gives 900..800, which is
            // rejected.
            start = brushGroup.Keys[index];
            stop = index < (brushGroup.Count - 1) ? brushGroup.Keys[index + 1] : BottomDepth;
            if (start < TopDepth)
            {
                start = TopDepth;
            }

            if (stop > BottomDepth)
            {
                stop = BottomDepth;
            }

            return start < stop;
        }

        private void RenderFillBrushGroup(
            DrawingContext drawingContext,
            SortedList<double, BrushInfo> brushGroup,
            IList<Pen> pens,
            IList<GeometryDrawing> geomentryDrawing)
        {
            if (brushGroup.Count <= 0)
            {
                return;
            }

            // Each band is a rectangle as wide as the view, in item-local y measured from TopDepth
            // and widened by half the 1-unit pen, intersected with FillGeometry so only the fill
            // area is painted.
            for (var i = 0; i < brushGroup.Count; i++)
            {
                double start, stop;
                if (!IsInRange(brushGroup, i, out start, out stop))
                {
                    continue;
                }

                // Pens and drawings are reused by band index and appended only when the cache is
                // shorter than the index reached.
                var pen = i < pens.Count ? pens[i] : new Pen();
                if (i >= pens.Count)
                {
                    pens.Add(pen);
                }

                pen.Brush = null;
                pen.Brush = brushGroup.Values[i].Brush;
                pen.Thickness = 1;

                var penThiknessHalf = pen.Thickness / 2;
                var combineGeom = Geometry.Combine(
                    new RectangleGeometry(
                        new Rect(
                            new Point(
                                Wellbore.Transform.ViewRect.Left,
                                Wellbore.Transform.ToYWellbore(start) -
                                Wellbore.Transform.ToYWellbore(TopDepth) - penThiknessHalf),
                            new Point(
                                Wellbore.Transform.ViewRect.Right,
                                Wellbore.Transform.ToYWellbore(stop) -
                                Wellbore.Transform.ToYWellbore(TopDepth) + penThiknessHalf)
                            )),
                    FillGeometry,
                    GeometryCombineMode.Intersect,
                    null);

                var drawing = i < geomentryDrawing.Count ? geomentryDrawing[i] : new GeometryDrawing();
                if (i >= geomentryDrawing.Count)
                {
                    geomentryDrawing.Add(drawing);
                }

                drawing.Brush = null;
                drawing.Brush = brushGroup.Values[i].Brush;
                drawing.Pen = pen;
                drawing.Geometry = combineGeom;

                // Offset for Y-tools and etc.
                drawingContext.DrawDrawing(ApplyTubularStringOffsets(drawing));
            }
        }

        private void RenderFillMarkers(
            DrawingContext drawingContext,
            SortedList<double, MarkerInfo> brushGroup,
            IList<Pen> pens,
            IList<GeometryDrawing> geomentryDrawing)
        {
            if (brushGroup.Count <= 0)
            {
                return;
            }

            for (var i = 0; i < brushGroup.Count; i++)
            {
                // A marker is drawn only when its depth lies between TopDepth and BottomDepth
                // inclusive; its strip starts half a pen above the marker depth, is
                // MarkerThickness tall, and is clipped to the fill geometry.
                if (brushGroup.Keys[i] < TopDepth || brushGroup.Keys[i] > BottomDepth)
                {
                    continue;
                }

                var pen = i < pens.Count ? pens[i] : new Pen();
                if (i >= pens.Count)
                {
                    pens.Add(pen);
                }

                pen.Brush = null;
                pen.Brush = brushGroup.Values[i].Brush;
                pen.Thickness = 1;

                var penThiknessHalf = pen.Thickness / 2;
                var combineGeom = Geometry.Combine(
                    new RectangleGeometry(
                        new Rect(
                            new Point(
                                Wellbore.Transform.ViewRect.Left,
                                Wellbore.Transform.ToYWellbore(brushGroup.Keys[i]) -
                                Wellbore.Transform.ToYWellbore(TopDepth) - penThiknessHalf),
                            new Point(
                                Wellbore.Transform.ViewRect.Right,
                                Wellbore.Transform.ToYWellbore(brushGroup.Keys[i]) -
                                Wellbore.Transform.ToYWellbore(TopDepth) - penThiknessHalf +
                                brushGroup.Values[i].MarkerThickness))),
                    FillGeometry,
                    GeometryCombineMode.Intersect,
                    null);

                var drawing = i < geomentryDrawing.Count ? geomentryDrawing[i] : new GeometryDrawing();
                if (i >= geomentryDrawing.Count)
                {
                    geomentryDrawing.Add(drawing);
                }

                drawing.Brush = null;
                // A marker with zero or negative thickness gets a transparent fill, leaving only
                // the 1-unit pen outline.
                drawing.Brush = brushGroup.Values[i].MarkerThickness <= 0
                    ? Brushes.Transparent
                    : brushGroup.Values[i].Brush;
                drawing.Pen = pen;
                drawing.Geometry = combineGeom;

                // Offset for Y-tools and etc.
                drawingContext.DrawDrawing(ApplyTubularStringOffsets(drawing));
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // When Background changes from one solid colour to another and FillBrush is a linear
            // gradient, the old colour in the gradient is swapped for the new one and the whole
            // wellbore is redrawn; other changes do nothing here.
            if (e.Property == BackgroundProperty
                && e.OldValue is SolidColorBrush && e.NewValue is SolidColorBrush)
            {
                var gradientBrush = FillBrush as LinearGradientBrush;
                if (gradientBrush == null)
                {
                    return;
                }

                FillBrush = DrawingHelper.ChangeColor(
                    gradientBrush,
                    ((SolidColorBrush)e.OldValue).Color,
                    ((SolidColorBrush)e.NewValue).Color);

                if (Wellbore != null)
                {
                    Wellbore.InvalidateVisual();
                }
            }
        }

        internal override void DrawHotspots(DrawingContext g)
        {
            base.DrawHotspots(g);

            // Extra rings are drawn only while a tubular item is being dragged and this item shows
            // hotspots.
            if (!IsHotspotVisible || !(Wellbore.DragItem is BaseTubularItem))
            {
                return;
            }

            var item = (BaseTubularItem)Wellbore.DragItem;
            if (this == Wellbore.Root)
            {
                // On the root, the first hotspot is ringed with the occupied pen only when the
                // dragged item is snapped to the root and its neighbour above is the root.
                if (item.SnappedDragedItem.SnappedToItem != this || !item.IsConnectedAtRoot)
                {
                    return;
                }

                var hsr = HotspotRects[0];
                var hsc = new Point((hsr.Left + hsr.Right) / 2, (hsr.Top + hsr.Bottom) / 2);
                g.DrawEllipse(null, HotspotOccupiedPen, hsc, hsr.Width / 2, hsr.Height / 2);
                return;
            }

            // If dragged over a repeater icon then change the docking hotspot appearance.
            if (!IsItemDraggedBetweenRepeaterIcons(item) || HotspotRects.Length == 0)
            {
                // On other items, the first hotspot is ringed with the unoccupied pen when the
                // drop target sits between repeater icons, where TryDocking leaves the item
                // unlinked.
                return;
            }

            var incorrectDockingHotspotRect = HotspotRects[0];
            var incorrectDockingHotspotCenter = new Point(
                (incorrectDockingHotspotRect.Left + incorrectDockingHotspotRect.Right) /
                2, (incorrectDockingHotspotRect.Top + incorrectDockingHotspotRect.Bottom) / 2);
            g.DrawEllipse(
                null,
                HotspotUnoccupiedPen,
                incorrectDockingHotspotCenter,
                incorrectDockingHotspotRect.Width / 2,
                incorrectDockingHotspotRect.Height / 2);
        }
    }
}
