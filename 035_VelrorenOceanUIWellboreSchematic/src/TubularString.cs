using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Represents and draw String of Items containing Tubulars, Equipment and Tubular Items
    /// </summary>
    public class TubularString : FrameworkElement, ICustomData
    {
        /// <summary>
        /// Renders all eligible items associated with this TubularString.
        /// </summary>
        private readonly MaterialLayer materialLayer;

        /// <summary>
        /// Represents each downhole item included in the coordinates of the DownholeItemCollection in a Tubular String.
        /// </summary>  
        private readonly DownholeItemCollection downholeItems;

        /// <summary>
        /// Represents each tubular item included in the coordinates of the TubularItemCollection in a Tubular string.
        /// </summary>  
        private readonly TubularItemCollection tubularItems;

        private List<BaseWellboreItem> itemsSortedByZIndex;
        private int zIndex = -1;
        private TubularType tubularType;
        private Wellbore wellbore;
        private List<HoleSize> holeSizes;
        private string name;
        private readonly OffsetCollection offsets;

        private readonly OffsetCollection offsetsInVC;
        private bool isZOrderDirty = true;
        private bool isAutoCalcTubularDepths;
        private TubularString m_RelatedShortDualTubingString;
        private double labelsOffset;
        private Color backgroundColor;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="TubularString"/> class.
        /// </summary>
        public TubularString()
        {
            materialLayer = new MaterialLayer(this);
            tubularItems = new TubularItemCollection(this);
            downholeItems = new DownholeItemCollection(this);
            offsets = new OffsetCollection();
            offsetsInVC = new OffsetCollection();

            SnapsToDevicePixels = true;
            ClipToBounds = false;

            IsEnabledChanged += TubularString_IsEnabledChanged;
            IsVisibleChanged += TubularString_IsVisibleChanged;
            tubularItems.CollectionChanged += OnCollectionChanged;
            downholeItems.CollectionChanged += OnCollectionChanged;

            materialLayer.InternalMaterials.CollectionChanged += OnCollectionChanged;
            materialLayer.ExternalMaterials.CollectionChanged += OnCollectionChanged;
            offsets.CollectionChanged += OnCollectionChanged;
        }
        #endregion Constructor

        /// <summary>
        /// Recommended not to use
        /// </summary>
        [Obsolete("Recommended not to use")]
        public bool SuppressRedraw { get; set; }

        /// <summary>
        /// Calculates depths of tubular Top and Bottom for the tubular string against Well landing point.
        /// </summary>
        public bool IsAutoCalcTubularDepths
        {
            get { return isAutoCalcTubularDepths; }
            set
            {
                isAutoCalcTubularDepths = value;
                InvalidateMeasure();
            }
        }

        /// <summary>
        /// Gets a collection of objects for which tubular top and tubular bottom need to be calculated 
        /// from the previous objects bottom within a given Tubular string for all the tubulars.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TubularItemCollection TubularItems
        {
            get { return tubularItems; }
        }

        /// <summary>
        /// Gets a collection of objects which are shown on the screen and which cannot be an open hole tubular item.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DownholeItemCollection DownholeItems
        {
            get { return downholeItems; }
        }

        /// <summary>
        /// Gets collection of materials outside the equipment and casing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MaterialCollection ExternalMaterials
        {
            get { return materialLayer.ExternalMaterials; }
        }

        /// <summary>
        /// Gets collection of materials inside the equipment and the casing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MaterialCollection InternalMaterials
        {
            get { return materialLayer.InternalMaterials; }
        }

        /// <summary>
        /// Collection of all the diameters within an actual outer physical geometry of hole.
        /// </summary>
        public List<HoleSize> HoleSizes
        {
            get { return holeSizes ?? (holeSizes = new List<HoleSize>()); }
        }

        internal MaterialLayer MaterialLayer
        {
            get { return materialLayer; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is tubing.
        /// </summary>
        public bool IsTubing
        {
            get
            {
                return TubularType == TubularType.CoiledTubing ||
                    TubularType == TubularType.DrillPipe ||
                    TubularType == TubularType.Tubing ||
                    TubularType == TubularType.ShortDualTubing ||
                    TubularType == TubularType.InnerString;

            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get { return Name; } set { Name = value; } }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Arbitrary user data.
        /// </summary>
        /// <value>The custom data.</value>
        [DefaultValue(null)]
        public object CustomData { get; set; }

        /// <summary>
        /// Gets or sets zOrder.
        /// </summary>
        [DefaultValue(-1)]
        public int ZIndex
        {
            get { return zIndex; }
            set
            {
                if (zIndex == value)
                {
                    return;
                }
                zIndex = value;

                if (wellbore != null)
                {
                    wellbore.IsZOrderDirty = true;
                    wellbore.InvalidateVisual();
                }
                OnPropertyChanged("ZIndex");
            }
        }

        /// <summary>
        /// Gets or sets tubular types (eg drill pipe,casing).
        /// </summary>
        public TubularType TubularType
        {
            get { return tubularType; }
            set
            {
                if (tubularType == value)
                {
                    return;
                }
                tubularType = value;
                OnPropertyChanged("TubularType");
            }
        }

        /// <summary>
        /// Gets the object state that specifies the transformation of the coordinate system before drawing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Transform Transform
        {
            get { return RenderTransform; }
            set
            {
                RenderTransform = value;
                if (wellbore != null)
                {
                    wellbore.InvalidateVisual();
                }
                OnPropertyChanged("Transform");
            }
        }

        /// <summary>
        /// Gets the depth where Tubular string is started. 
        /// i.e. top depth for the first tubular.
        /// </summary>
        public double TopDepth
        {
            get { return TubularItems.Count == 0 ? 0.0 : TubularItems[0].TopDepth; }
        }

        /// <summary>
        /// Gets deepest bottom depth of all the Tubular Items.
        /// </summary>
        public double BottomDepth
        {
            get { return TubularItems.Count == 0 ? 0.0 : TubularItems[TubularItems.Count - 1].BottomDepth; }
        }

        /// <summary>
        /// Gets the bottom depth for offset calculation.
        /// </summary>
        /// <value>The bottom depth for offset calculation.</value>
        public virtual double BottomDepthForOffsetCalculation
        {
            get { return BottomDepth; }
        }

        /// <summary>
        /// Gets or sets zero, one or more wellbores.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Wellbore Wellbore
        {
            get { return wellbore; }
            internal set
            {
                if (wellbore == value)
                {
                    return;
                }
                // The material layer moves from the old wellbore's vertical view to the new one,
                // and the children are given the new wellbore before it is added.
                if (wellbore != null)
                {
                    wellbore.RemoveFromVerticalViewElementTree(materialLayer);
                }
                wellbore = value;
                SetWellboreOnChildren();
                if (wellbore != null)
                {
                    wellbore.AddToVerticalViewElementTree(materialLayer);
                }
                OnPropertyChanged("Wellbore");
            }
        }

        /// <summary>
        /// Gets the open hole section of this tubular string.
        /// </summary>
        /// <value>The open hole.</value>
        public BaseWellboreItem OpenHole
        {
            get
            {
                foreach (BaseTubularItem item in tubularItems)
                {
                    if (item is OpenHole)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this tubular string has open hole.
        /// </summary>
        internal bool HasOpenHole
        {
            // True when any tubular item is an OpenHole.
            get { return tubularItems.OfType<OpenHole>().Count() > 0; }
        }

        /// <summary>
        /// Gets the tubing outside diameter controlling the annular area.
        /// </summary>
        /// <value>The primary OD.</value>
        public double PrimaryOD
        {
            // The first Tubular sets the OD. When there is none, the first item's OD is used, and
            // an empty string gives 0.
            get
            {
                var od = 0.0;

                foreach (var item in TubularItems)
                {
                    if (item is Tubular)
                    {
                        return item.OD;
                    }
                }
                if (tubularItems.Count > 0)
                {
                    od = tubularItems[0].OD;
                }
                return od;
            }
        }

        /// <summary>
        /// Gets the tubing inside diameter controlling the annular area.
        /// </summary>
        /// <value>The inner of the primary.</value>
        public double PrimaryID
        {
            get
            {
                var id = 0.0;

                if (tubularItems.Count > 0)
                {
                    id = tubularItems[0].ID;
                }
                return id;
            }
        }

        /// <summary>
        /// Gets a list of BaseWellboreItems that are part of this TubularString.
        /// </summary>
        /// <value>The items.</value>
        public ReadOnlyCollection<BaseWellboreItem> Items
        {
            get
            {
                var result = new List<BaseWellboreItem>();

                foreach (var item in tubularItems)
                {
                    result.Add(item);
                }
                foreach (var item in downholeItems)
                {
                    result.Add(item);
                }
                foreach (var item in materialLayer.ExternalMaterials)
                {
                    result.Add(item);
                }
                foreach (var item in materialLayer.InternalMaterials)
                {
                    result.Add(item);
                }

                return new ReadOnlyCollection<BaseWellboreItem>(result);
            }
        }

        /// <summary>
        /// A lazily built list of tubular and downhole items ordered by ZIndex, with materials left
        /// out. It is rebuilt only when isZOrderDirty is set. Everything that adds, removes or
        /// re-indexes a child must set that flag, or the visual child indices will be stale.
        /// </summary>
        List<BaseWellboreItem> ItemsSortedByZOrder
        {
            get
            {
                if (isZOrderDirty)
                {
                    itemsSortedByZIndex = new List<BaseWellboreItem>(tubularItems.Count + downholeItems.Count);
                    foreach (var baseWellboreItem in tubularItems)
                    {
                        itemsSortedByZIndex.Add(baseWellboreItem);
                    }
                    foreach (var baseWellboreItem in downholeItems)
                    {
                        itemsSortedByZIndex.Add(baseWellboreItem);
                    }

                    itemsSortedByZIndex.Sort(new BaseWellboreItemZOrderComparer());
                    isZOrderDirty = false;
                }
                return itemsSortedByZIndex;
            }
        }

        internal bool IsZOrderDirty
        {
            get { return isZOrderDirty; }
            set { isZOrderDirty = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the user specified offset mapping from Total Measures Depth(TMD) to Horizontal Offsetin Vertical view.
        /// </summary>
        public OffsetCollection Offsets
        {
            get { return offsets; }
        }

        /// <summary>
        /// Try to serialize an offset collection if there are too many default-generated data.
        /// </summary>
        /// <returns>True if the offset collection would be serialized.</returns>
        public bool ShouldSerializeOffsets()
        {
            return offsets != null && offsets.Count > 0;
        }

        /// <summary>
        /// Gets an offset mapping from Total Measured Depth (TMD) to Horizonal Offset used in Wellbore's drawing. This value is different
        /// from offsets property is automatically generated for the dual-string during the wellbore drawing (e.g. AutoCalculateOffsetForDualString is true)
        /// or during this string is dragged on Vertical Viewer causing its Offsets changed.
        /// </summary>
        public OffsetCollection OffsetsInVC
        {
            get { return offsetsInVC; }
        }

        /// <summary>
        /// Gets the number of visual children contained in this element.
        /// </summary>
        /// <value></value>
        /// <returns>The number of visual child elements for this element.
        /// </returns>
        protected override int VisualChildrenCount
        {
            // This must match the length of ItemsSortedByZOrder, because GetVisualChild indexes
            // that list.
            get { return tubularItems.Count + downholeItems.Count; }
        }

        /// <summary>
        /// Gets a value indicating an enumerator for this element's logical children.
        /// </summary>
        /// <value></value>
        /// <returns>An enumerator for this element's logical children.
        /// </returns>
        protected override IEnumerator LogicalChildren
        {
            get { return LogicalChildrenHelper.GetEnumerator(this); }
        }

        internal delegate void RepeterIconUpdateMethod(BaseWellboreItem item);

        internal bool RepeatingIconUpdate { get; set; }

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> PropertyChanged
        {
            add { AddHandler(Wellbore.PropertyChangedEvent, value); }
            remove { RemoveHandler(Wellbore.PropertyChangedEvent, value); }
        }

        /// <summary>
        /// Occurs when [collection changed].
        /// </summary>
        public event EventHandler<CollectionChangedEventArgs> CollectionChanged
        {
            add { AddHandler(Wellbore.CollectionChangedEvent, value); }
            remove { RemoveHandler(Wellbore.CollectionChangedEvent, value); }
        }

        /// <summary>
        /// Gets or sets related short dual tubing string.
        /// </summary>
        /// <value>Related short dual tubing string.</value>
        public TubularString RelatedShortDualTubingString
        {
            get { return m_RelatedShortDualTubingString; }
            set
            {
                m_RelatedShortDualTubingString = value;
                OnPropertyChanged("RelatedShortDualTubingString");
            }
        }

        /// <summary>
        /// Gets or sets the labels offset.
        /// </summary>
        /// <value>The labels offset.</value>
        public double LabelsOffset
        {
            get { return labelsOffset; }
            set
            {
                if (value == labelsOffset)
                {
                    return;
                }
                labelsOffset = value;

                if (wellbore != null)
                {
                    wellbore.InvalidateModel();
                }
                OnPropertyChanged("LabelsOffset");
            }
        }

        /// <summary>
        /// Gets or sets the color of the background, which is applied to the location under WellHeadElevation,
        /// ie. the near area horizontal rendering under the WellHeadElevation.
        /// </summary>
        /// <value>The color of the background.</value>
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set
            {
                backgroundColor = value;
                OnPropertyChanged("BackgroundColor");
            }
        }

        /// <summary>
        /// Gets or sets the default color of the background to use the Wellbore's background color if any.
        /// Also it used as a reference to recover the background color when there is no tubular available for switching.
        /// </summary>
        /// <value>The default color of the background.</value>
        [SubjectToChange("Not recommended to use")]
        public Color DefaultBackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the index of the animation order.
        /// </summary>
        /// <value>The index of the animation order.</value>
        public int AnimationOrderIndex { get; set; }

        /// <summary>
        /// Gets or sets whether this item represents the inner string of a a short dual tubing.
        /// </summary>
        /// <value><c>true</c> if this item is an inner string; otherwise, <c>false</c>.</value>
        public bool IsInnerString { get; set; }

        /// <summary>
        /// Gets or sets whether this item represents a short dual tubing.
        /// </summary>
        /// <value><c>true</c> if this item is a short dual tubing ; otherwise, <c>false</c>.</value>
        public bool IsShortDualTubing { get; set; }


        /// <summary>
        /// Removing and re-adding each child in sorted order rebuilds the visual tree in z-order.
        /// The items must already be visual children when this runs.
        /// </summary>
        internal void InvalidateZOrder()
        {
            foreach (var item in ItemsSortedByZOrder)
            {
                RemoveVisualChild(item);
                AddVisualChild(item);
            }
        }

        private void TubularString_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (SuppressRedraw)
            {
                return;
            }

            RenderBackground();
        }

        /// <summary>
        /// A disabled string is drawn at 40% opacity and its items are deselected. RenderBackground
        /// skips any string below full opacity.
        /// </summary>
        private void TubularString_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Opacity = IsEnabled ? 1.0 : 0.4;

            if (!IsEnabled)
            {
                foreach (BaseWellboreItem item in Items)
                {
                    item.IsSelected = false;
                }
            }

            if (Wellbore == null)
            {
                return;
            }

            Wellbore.InvalidateMeasure();
        }

        /// <summary>
        /// Overrides the scenario where child visuals are dispalyed.
        /// </summary>
        /// <param name="index">The zero based index of the child visual being requested.</param>
        /// <returns>
        /// Returns the child at the specified<paramref name=" index"/>
        /// position.
        /// </returns>
        protected override Visual GetVisualChild(int index)
        {
            // I sort the tubular items by z-index so they are drawn in the appropriate
            // order based on their z-index.  If you wish to reorder the tubular items,
            // set their ZIndex property before adding them to the TubularString.
            return ItemsSortedByZOrder[index];
        }

        /// <summary>
        /// Measures the size in layout required for child elements and determines a size for the <see cref="FrameworkElement"/>-derived object.
        /// </summary>
        /// <param name="availableSize">The available size that parent can give to the child. 
        /// This is soft constraint an child can be larger than this.</param>
        /// <returns>
        /// The size that is required for the children given the specified 
        /// <paramref name="availableSize"/> constraints. It does not take
        /// the overall tubular string into account (<see cref="TopDepth"/> and <see cref="BottomDepth"/>).
        /// This method does not return an actually used size.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (BaseTubularItem tubular in tubularItems)
            {
                tubular.InvalidateMeasure();
                tubular.Measure(availableSize);
            }
            foreach (BaseDownholeItem item in downholeItems)
            {
                item.InvalidateMeasure();
                item.Measure(availableSize);
            }
            return new Size();
        }

        /// <summary>
        /// Arranges the tubular string child items during layout. This method updates
        /// the offsets for each tubular. The offsets are created from the main <see cref="Offsets"/> collection
        /// and this method makes sure there is always an offset entry at the top and bottom of the tubular string.
        /// </summary>
        /// <param name="finalSize">The final area of <see cref="FrameworkElement"/> is below <paramref name="finalSize"/></param>
        /// <returns>
        /// Returns <paramref name="finalSize"/> as actual used size.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Will be thrown according to the contract of <see cref="FrameworkElement.Arrange(Rect)"/>.
        /// </exception>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The offsets must be calculated before the bounds are updated, because item positions
            // depend on offsetsInVC. This needs a Wellbore.
            CalcOffsetsInVC();

            // All tubular bounds are updated before any tubular draws, because drawing may read
            // the bounds of its neighbours.
            foreach (BaseWellboreItem item in tubularItems)
            {
                item.UpdateBounds();
            }

            foreach (BaseTubularItem item in tubularItems)
            {
                item.UpdateDrawing();
                item.InvalidateVisual();
                item.Arrange(new Rect(item.Location, item.DesiredSize));
            }

            foreach (BaseWellboreItem item in downholeItems)
            {
                item.UpdateBounds();
            }

            // I go through the reversed for-loop to make sure the FirstChild links inside the subvolume are 
            // assigned correctly. If the FirstChild of tubular A has C as its FirstChild, when you are at A,
            // you loose connection to its FirstChild B.
            for (var i = downholeItems.Count - 1; i >= 0; i--)
            {
                var item = downholeItems[i];

                item.UpdateDrawing();
                item.InvalidateVisual();
                item.Arrange(new Rect(item.Location, item.DesiredSize));
            }

            // Invalidate z-index, because they can changed in UpdateBounds-method
            if (IsZOrderDirty)
            {
                InvalidateZOrder();
            }

            RenderBackground();

            return finalSize;
        }

        /// <summary>
        /// Redraws the fill of each tubular into the background visual of the material layer.
        /// Opening the visual and returning early clears it whenever this string is hidden or
        /// partly transparent.
        /// </summary>
        internal void RenderBackground()
        {
            using (DrawingContext drawingContext = materialLayer.BackgroundVisual.RenderOpen())
            {
                if (Opacity != 1.0 || Visibility != Visibility.Visible)
                {
                    return;
                }

                if (Transform != null)
                {
                    drawingContext.PushTransform(Transform);
                }

                if (Clip != null)
                {
                    drawingContext.PushClip(Clip);
                }

                // Tubulars are walked from the highest ZIndex down, so on this background the fill
                // of lower items paints over higher ones.
                for (int i = ItemsSortedByZOrder.Count - 1; i >= 0; i--)
                {
                    var itemAsTubular = ItemsSortedByZOrder[i] as BaseTubularItem;
                    if (itemAsTubular == null)
                    {
                        continue;
                    }

                    // Hidden or translucent tubulars leave no background fill.
                    if (itemAsTubular.Visibility != Visibility.Visible || itemAsTubular.Opacity != 1)
                    {
                        continue;
                    }

                    drawingContext.PushTransform(new TranslateTransform(itemAsTubular.Location.X + itemAsTubular.Bounds.X, itemAsTubular.Location.Y + itemAsTubular.Bounds.Y));
                    itemAsTubular.RenderFill(drawingContext);
                    drawingContext.Pop();
                }


                if (Clip != null)
                {
                    drawingContext.Pop();
                }

                // The Clip push has already been popped. Only the Transform push, if made, is left
                // to pop.
                if (Transform == null)
                {
                    return;
                }

                drawingContext.Pop();
            }
        }

        private void AddToLabelTrack(BaseWellboreItem item)
        {
            if (Wellbore == null)
            {
                return;
            }

            if (Wellbore.LabelTracks.Count == 0)
            {
                Wellbore.LabelTracks.AddLabelTrack(LabelTrackPosition.RightOfWellbore);
                Wellbore.LabelTracks.AddLabelTrack(LabelTrackPosition.LeftOfWellbore);
            }

            // The LabelTrackIndex is capped at the last track, so an index past the end falls back
            // to it. When no tracks exist, right and left tracks are created first.
            item.Label.LabelTrack = Wellbore.LabelTracks[Math.Min(item.LabelTrackIndex, Wellbore.LabelTracks.Count - 1)];
        }


        private void SetWellboreOnChildren()
        {
            foreach (Material item in materialLayer.ExternalMaterials)
            {
                item.Wellbore = wellbore;
                AddToLabelTrack(item);
            }
            foreach (Material item in materialLayer.InternalMaterials)
            {
                item.Wellbore = wellbore;
                AddToLabelTrack(item);
            }
            foreach (BaseTubularItem item in tubularItems)
            {
                item.Wellbore = wellbore;
                AddToLabelTrack(item);
            }
            foreach (var item in downholeItems)
            {
                item.Wellbore = wellbore;
                AddToLabelTrack(item);
            }
        }

        /// <summary>
        /// Rebuilds offsetsInVC from Offsets in wellbore pixel space, with depths measured from the
        /// string's top. The Wellbore must be set, because Transform is read before any null check.
        /// When Offsets is empty the result stays empty, and no top or bottom entries are added.
        /// </summary>
        private void CalcOffsetsInVC()
        {
            offsetsInVC.Clear();

            // Both ends are converted before the early return below, so Wellbore.Transform is
            // needed even when no offsets exist.
            var topDepthInVC = Wellbore.Transform.ToYWellbore(TopDepth);
            var bottomDepthInVC = Wellbore.Transform.ToYWellbore(BottomDepth);

            if (offsets.Count <= 0)
            {
                return;
            }
            foreach (var offset in offsets)
            {
                var depth = Wellbore.Transform.ToYWellbore(offset.Depth);
                var offsetInVC = Wellbore.Transform.ToDeltaXWellbore(offset.Offset);
                offsetsInVC.Add(new OffsetEntry(depth - topDepthInVC, offsetInVC));
            }

            // Ensure the start depth of the tubular is at zero.
            if (offsetsInVC.Count == 0 || !DoubleUtil.AreClose(offsetsInVC[0].Depth, 0.0))
            {
                offsetsInVC.Insert(0, new OffsetEntry(0.0, 0.0));
            }

            //  Ensure the end depth of the tubular is at bottom depth.
            if (DoubleUtil.LessThan(offsetsInVC[offsetsInVC.Count - 1].Depth, bottomDepthInVC - topDepthInVC))
            {
                offsetsInVC.Add(new OffsetEntry(bottomDepthInVC - topDepthInVC, 0.0));
            }
            // Ensure the end depth of the calculated offset shall be same with the dual string bottom depth.
            else if (DoubleUtil.GreaterThan(offsetsInVC[offsetsInVC.Count - 1].Depth, bottomDepthInVC - topDepthInVC))
            {
                // Entries are sorted on a copy so the index search sees them in ascending order,
                // while offsetsInVC itself stays in insertion order until the final Sort below.
                var sortedOffsets = offsetsInVC.OrderBy(o => o.Depth).ToList();
                var depths = sortedOffsets.Select(o => o.Depth).ToList();

                var index = FindOffsetIndex(bottomDepthInVC - topDepthInVC, depths);
                var referenceEntry = sortedOffsets[index];
                var nextEntry = sortedOffsets[index + 1];
                // The last entry lies deeper than the string bottom, so a bottom entry is added
                // whose offset scales between the sorted entry at index and the next one, the first
                // that reaches the bottom. With index 0 at depth 0 and offset 0, a next entry at
                // depth 200 with offset 10 and a bottom at 150, the result is 10 * 150 / 200 + 0 = 7.5.
                var newOffset = (nextEntry.Offset - referenceEntry.Offset)
                    * (bottomDepthInVC - topDepthInVC - referenceEntry.Depth) / (nextEntry.Depth - referenceEntry.Depth)
                    + referenceEntry.Offset;

                offsetsInVC.Add(new OffsetEntry(bottomDepthInVC - topDepthInVC, newOffset));
            }

            // Sorting comes last because the inserted top entry and the appended bottom entry may
            // fall outside the order of the user entries.
            offsetsInVC.Sort();
        }

        /// <summary>
        /// Returns the position just before the first depth that reaches currentDepth, or 0 for
        /// lists of two or fewer depths. It also returns 0 when currentDepth is at or above the
        /// first depth, when the first or second depth already reaches it, and when no depth
        /// reaches it, because FindIndex then returns -1. The list must be sorted ascending.
        /// </summary>
        private static int FindOffsetIndex(double currentDepth, List<double> depths)
        {
            if (depths.Count == 0 || depths.Count <= 2)
            {
                // Do not calculate since there is not current depths defined by the user.
                return 0;
            }

            if (currentDepth <= depths[0])
            {
                return 0;
            }

            // FindIndex returns -1 when every depth is shallower than currentDepth, and the branch
            // below maps that to 0.
            var index = depths.FindIndex(d => d >= currentDepth);

            if (index <= 1)
            {
                return 0;
            }
            else
            {
                return index - 1;
            }
        }

        internal void DrawHotspots(DrawingContext g)
        {
            foreach (BaseWellboreItem item in tubularItems)
            {
                item.DrawHotspots(g);
            }
            foreach (BaseWellboreItem item in downholeItems)
            {
                item.DrawHotspots(g);
            }
        }

        internal void ClearHotspots()
        {
            foreach (BaseWellboreItem wellboreItem in tubularItems)
            {
                wellboreItem.ClearHotspots();
            }
            foreach (BaseWellboreItem item in downholeItems)
            {
                item.ClearHotspots();
            }
        }

        /// <summary>
        /// Within each collection, the last item whose hotspot matches wins. Downhole items are
        /// tested only when no tubular hotspot matched.
        /// </summary>
        internal BaseWellboreItem GetItemForSelectedHotspot(Point ptTest)
        {
            BaseWellboreItem selectedItem = null;

            // Last item in the string takes precedence
            foreach (BaseTubularItem tubular in tubularItems)
            {
                if (tubular.IsPointOverHotspot(ptTest))
                {
                    selectedItem = tubular;
                }
            }

            if (selectedItem == null)
            {
                foreach (BaseDownholeItem item in downholeItems)
                {
                    if (item.IsPointOverHotspot(ptTest))
                    {
                        selectedItem = item;
                    }
                }
            }

            return selectedItem;
        }

        /// <summary>
        /// Selected items are drawn at their location, except while they are being dragged.
        /// </summary>
        private static void RenderSelection(DrawingContext dc, BaseWellboreItem item)
        {
            if (!item.IsSelected || item.IsDragged)
            {
                return;
            }

            dc.PushTransform(new TranslateTransform(item.Location.X, item.Location.Y));
            item.RenderSelection(dc);
            dc.Pop();
        }

        internal void RenderSelection(DrawingContext dc)
        {
            // An identity transform is not pushed, and the closing check below must use the same
            // condition, so that every push has exactly one Pop.
            if (Transform != null && Transform != Transform.Identity)
            {
                dc.PushTransform(Transform);
            }

            foreach (Material item in materialLayer.ExternalMaterials)
            {
                RenderSelection(dc, item);
            }
            foreach (Material item in materialLayer.InternalMaterials)
            {
                RenderSelection(dc, item);
            }
            foreach (BaseTubularItem tubular in tubularItems)
            {
                RenderSelection(dc, tubular);
            }
            foreach (BaseDownholeItem item in downholeItems)
            {
                RenderSelection(dc, item);
            }

            if (Transform == null || Transform == Transform.Identity)
            {
                return;
            }

            dc.Pop();
        }

        internal void ClearVolumeInfo()
        {
            foreach (BaseTubularItem tubular in tubularItems)
            {
                tubular.Volumes.Clear();
            }
        }

        internal void CalcVolumeInfo()
        {
            foreach (BaseTubularItem tubular in tubularItems)
            {
                tubular.CalcVolume();
            }
        }

        /// <summary>
        /// The first tubular whose volume hit is annular is returned. Non-annular hits are passed
        /// over.
        /// </summary>
        internal BaseWellboreItem GetItemForSelectedAnnularVolume(Point point)
        {
            BaseWellboreItem item = null;

            for (int i = 0; item == null && i < TubularItems.Count; i++)
            {
                var volume = TubularItems[i].HitTestVolume(point);
                if (volume != null && volume.IsAnnular)
                {
                    item = TubularItems[i];
                }
            }

            return item;
        }

        internal BaseWellboreItem GetItemForSelectedTubularVolume(Point point)
        {
            BaseWellboreItem item = null;

            for (int i = 0; item == null && i < TubularItems.Count; i++)
            {
                var volume = TubularItems[i].HitTestVolume(point);
                if (volume != null && !volume.IsAnnular)
                {
                    item = TubularItems[i];
                }
            }

            return item;
        }


        /// <summary>
        /// Can be used with inner string tubular strings to return an intersecting string.
        /// </summary>
        /// <param name="depth">
        /// Depth to be used as a test point.
        /// </param>
        public TubularString GetOuterTubularStringAtDepth(double depth)
        {
            BaseTubularItem tubularItem;

            // A null result covers both a failed lookup and an empty slot. When tubing and short
            // dual tubing are paired, the search goes one level further out, to the string around
            // the pair.
            if (!TubularItems.GetItemAtDepth(depth, out tubularItem, out var deeperItem))
            {
                return null;
            }

            if (tubularItem == null)
            {
                return null;
            }

            // This dereferences Wellbore, so the string must belong to a wellbore.
            var outerString = Wellbore.GetOuterTubularStringAtDepth(tubularItem.ID, depth);

            if (outerString != null && (outerString.IsShortDualTubing && TubularType == TubularType.Tubing ||
                outerString.TubularType == TubularType.Tubing && IsShortDualTubing))
            {
                var shortDualOuterNode = outerString.GetOuterTubularStringAtDepth(depth);

                return shortDualOuterNode;
            }

            return outerString;
        }

        /// <summary>
        /// Does nothing on an empty string, so any existing Offsets stay as they are.
        /// </summary>
        internal void OffsetDualString(double outerId, double space, bool left)
        {
            if (tubularItems.Count == 0)
            {
                return;
            }

            var offset = CalculateOffset(outerId, space, left);
            AddOffsetEntries(offset);
        }

        private IEnumerable<IDualStringCentralizer> GetDualStringCentralizers()
        {
            return TubularItems.OfType<IDualStringCentralizer>();
        }

        /// <summary>
        /// Gives the horizontal shift that places the string's outer wall at the requested
        /// clearance from the outer wall. For example, an outerId of 8.5, a PrimaryOD of 2.875 and
        /// a space of 0.5 give 4.25 - 1.4375 - 0.5 = 2.3125. The value is negated for the left
        /// side. An outerId of exactly zero always gives zero.
        /// </summary>
        private double CalculateOffset(double outerId, double space, bool left)
        {
            // in the dataset, jtOD=innerString tubular, csgOD=outerCasing.
            double offset = outerId / 2 //csgOD / 2
                    - PrimaryOD / 2 //tubOD/2 //in the dataset, jtOD is innerString tubing.
                    - space;  // (csgOD - tubOD) / 2 - minimum annulus

            if (left)
            {
                offset = -offset;
            }

            if (outerId == 0.0)
            {
                offset = 0.0;
            }

            return offset;
        }

        /// <summary>
        /// Replaces Offsets with entries generated from the dual-string centralizers.
        /// IgnoreUpdateOffsetCollection is raised for the whole rebuild, so these changes do not
        /// mark HasUserSetOffsets. The finally block lowers the flag again even when an add throws.
        /// </summary>
        internal void AddOffsetEntries(double offset)
        {
            IgnoreUpdateOffsetCollection = true;
            try
            {
                offsets.Clear();
                var ctzs = GetDualStringCentralizers();
                var depth = TopDepth;
                IDualStringCentralizer lastCtz = null;

                // A centralizer with CentralizeAbove runs from zero offset at its top to the full
                // offset at its bottom. Otherwise it runs from the full offset at its top back to
                // zero at its bottom. Only the first centralizer also adds an entry at the
                // string's top depth.
                foreach (var ctz in ctzs)
                {
                    if (ctz.CentralizeAbove)
                    {
                        if (lastCtz == null)
                        {
                            offsets.Add(new OffsetEntry(depth, 0.0));
                        }
                        offsets.Add(new OffsetEntry(ctz.TopDepth, 0.0));
                        offsets.Add(new OffsetEntry(ctz.BottomDepth, offset));
                    }
                    else
                    {
                        if (lastCtz == null)
                        {
                            offsets.Add(new OffsetEntry(depth, offset));
                        }
                        offsets.Add(new OffsetEntry(ctz.TopDepth, offset));
                        offsets.Add(new OffsetEntry(ctz.BottomDepth, 0.0));
                    }
                    depth = ctz.BottomDepth;
                    lastCtz = ctz;
                }

                // With no centralizer, the whole string is shifted by the full offset from its top
                // depth.
                if (lastCtz == null)
                {
                    offsets.Add(new OffsetEntry(depth, offset));
                }

                // The bottom entries are added only when the string ends shifted, that is with no
                // centralizer or with a last centralizer that centralizes above. A last
                // centralizer that centralizes below already brings the offset back to zero.
                if (lastCtz == null || lastCtz.CentralizeAbove)
                {
                    // add end extreme offset data
                    foreach (var offsetEntry in BottomOffset(offset))
                    {
                        offsets.Add(offsetEntry);
                    }
                }
            }
            finally
            {
                IgnoreUpdateOffsetCollection = false;
            }
        }

        /// <summary>
        /// Gets a list of initial offset entries used to calculate a dual string along a wellbore trajectory. When there are already
        /// offset entries. This method will not be invoked.
        /// </summary>
        /// <param name="offset">The offset calculated from the <see cref="CalculateOffset"/>method.</param>
        /// <returns>A list of <see cref="OffsetEntry"/>.</returns>
        /// <remarks>
        /// The default is to add two item, one at the bottom and one at the top an equal distance away. This helps to
        /// avoid drawing the string in the wrong direction at the start and end of the wellbore. For some type of dual strings
        /// (e.g. the short dual string), only one item will be added at the bottom depth.
        /// </remarks>
        public virtual IEnumerable<OffsetEntry> BottomOffset(double offset)
        {
            return new List<OffsetEntry>(new OffsetEntry[] { new OffsetEntry(BottomDepth, offset) });
        }

        /// <summary>
        /// Materials are handed to the MaterialLayer, which owns their visuals. Tubular and
        /// downhole items become visual and logical children of this element.
        /// </summary>
        internal void AfterAddChild(BaseWellboreItem item)
        {
            var aMaterial = item as Material;

            if (aMaterial != null)
            {
                MaterialLayer.AfterAddChild(aMaterial);
            }
            else
            {
                AddVisualChild(item);
                AddLogicalChild(item);

                {
                    var itemAsTubular = item as BaseTubularItem;

                    if (itemAsTubular != null)
                    {
                        AfterAddTubularItem(itemAsTubular);
                    }
                }

                // A downhole item with a ZIndex of at least 1000 is raised above every tubular and
                // downhole item already in the string, the new item included, so it draws on top.
                // A lower ZIndex is kept as given.
                if (item is BaseDownholeItem && item.ZIndex >= 1000)
                {
                    // Ensure that downhole items are always above tubular items.
                    var maxZIndex = -1;
                    foreach (var baseTubularItem in tubularItems)
                    {
                        maxZIndex = Math.Max(maxZIndex, baseTubularItem.ZIndex);
                    }
                    foreach (var middleItemZIndex in downholeItems)
                    {
                        maxZIndex = Math.Max(maxZIndex, middleItemZIndex.ZIndex);

                    }
                    item.ZIndex = Math.Max(item.ZIndex, maxZIndex + 1);
                }
            }

            // Adding a child invalidates the cached z-order here and in the wellbore, along with
            // the wellbore's run order. Dragged items do not raise the created event, so a move is
            // not reported as a new item.
            isZOrderDirty = true;
            if (wellbore != null)
            {
                wellbore.IsZOrderDirty = true;
                wellbore.IsRunOrderDirty = true;
                wellbore.InvalidateModel();
                if (!item.IsDragged)
                {
                    wellbore.OnWellboreItemCreated(new WellboreEventArgs(item));
                }
            }

            AddToLabelTrack(item);
        }


        /// <summary>
        /// Resets docking state for a tubular that has just joined this string. The link above is
        /// kept only in hanger mode or when it is a DualPacker. The link below is always cleared.
        /// </summary>
        private BaseWellboreItem AfterAddTubularItem(BaseTubularItem tubular)
        {
            tubular.PreviouslyDockedToItem = null;
            tubular.TubularString = this;

            if (!tubular.IsHangerMode && !(tubular.ConnectedAbove is DualPacker))
            {
                tubular.ConnectedAbove = null;
            }

            tubular.ConnectedBelow = null;

            // A string with no type yet takes the type of its first added tubular.
            if (TubularType == TubularType.NotDefined)
            {
                TubularType = tubular.TubularType;
            }

            // make sure there is only one shoe in this string
            // assume the last item is the shoe
            if (tubularItems.IndexOf(tubular) == tubularItems.Count - 1
               && tubular.TubularType == TubularType.Casing)
            {
                tubular.IsDrawShoe = true;
            }

            // make sure the one above doesn't draw a shoe
            if (!(tubular is OpenHole))
            {
                var nodeAbove = tubular.ConnectedAbove as BaseTubularItem;
                if (nodeAbove != null)
                {
                    nodeAbove.IsDrawShoe = false;
                }
            }

            // Trigger fill brush management
            tubular.FillBrushGroup = tubular.FillBrushGroup;

            return tubular;
        }

        /// <summary>
        /// Detaches the item before it leaves its collection, so it must run while the item is
        /// still in the collection. The index checks below depend on that.
        /// </summary>
        internal void BeforeRemoveChild(BaseWellboreItem item)
        {
            var itemAsMaterial = item as Material;

            if (itemAsMaterial != null)
            {
                itemAsMaterial.PreviouslyDockedToTubularString = itemAsMaterial.TubularString;
                MaterialLayer.BeforeRemoveChild(itemAsMaterial);
            }
            else
            {
                RemoveVisualChild(item);
                RemoveLogicalChild(item);

                var baseDownholeItem = item as BaseDownholeItem;
                if (baseDownholeItem != null)
                {
                    baseDownholeItem.PreviouslyDockedToTubularString = baseDownholeItem.TubularString;
                    // The item's former string and bottom depth are stored so that a drag can
                    // restore or re-dock it.
                    baseDownholeItem.PreviousDepth = baseDownholeItem.BottomDepth;
                    baseDownholeItem.SetPrevDimension();
                }
                else
                {
                    var baseTubular = item as BaseTubularItem;

                    if (baseTubular != null && tubularItems.Contains(baseTubular))
                    {
                        int count = tubularItems.Count;
                        // When the last tubular is removed and the one above it is casing, that
                        // casing takes over the shoe flag, so the string does not lose its shoe.
                        if (tubularItems.IndexOf(baseTubular) == count - 1 && count > 1)
                        {
                            var lastTubular = tubularItems[count - 2];
                            if (lastTubular != null && lastTubular.TubularType == TubularType.Casing)
                            {
                                lastTubular.IsDrawShoe = baseTubular.IsDrawShoe;
                            }
                        }

                        // First delete fill brush generic items and then clear FillBrushGroup.
                        baseTubular.DeleteFillBrushGenericItems();
                        if (baseTubular.FillBrushGroup != null)
                        {
                            baseTubular.FillBrushGroup.Clear();
                        }
                    }
                }
            }

            isZOrderDirty = true;
            if (wellbore != null)
            {
                wellbore.IsZOrderDirty = true;
                wellbore.IsRunOrderDirty = true;
            }

            item.TubularString = null;
            if (item.Label.LabelTrack == null)
            {
                return;
            }

            item.Label.LabelTrack.Children.Remove(item.Label);
        }


        /// <summary>
        /// Returns true only when the item was found and removed. When isSilent is false, the
        /// Deleting handlers can cancel the removal, and Deleted is raised only after a successful
        /// removal. Both events use wellbore, so a non-silent delete needs a Wellbore. Depths are
        /// recalculated after any removal that is not cancelled, even when nothing was removed.
        /// </summary>
        internal bool DeleteItem(BaseWellboreItem item, bool isSilent)
        {
            var result = false;
            var eventArgs = new WellboreEventArgs(item);
            if (!isSilent)
            {
                wellbore.OnWellboreItemDeleting(eventArgs);
            }

            if (!eventArgs.Cancel)
            {
                var itemAsMaterial = item as Material;
                if (itemAsMaterial != null)
                {
                    // Materials may be in either layer, so the internal list is tried only when
                    // the external list did not contain the item.
                    result = materialLayer.ExternalMaterials.Remove(itemAsMaterial);
                    if (!result)
                    {
                        result = materialLayer.InternalMaterials.Remove(itemAsMaterial);
                    }
                }
                else if (item is BaseDownholeItem)
                {
                    result = downholeItems.Remove(item as BaseDownholeItem);
                }
                else if (item is BaseTubularItem)
                {
                    // Remove an item should also move other connected tubulars
                    var itemAsTubular = item as BaseTubularItem;
                    // Neighbours are read before Remove, because removal clears or changes the
                    // connections.
                    var above = itemAsTubular.ConnectedAbove as BaseTubularItem;
                    var below = itemAsTubular.ConnectedBelow as BaseTubularItem;

                    result = tubularItems.Remove(item as BaseTubularItem);

                    // several cases to account for, how to resize or adjust offsets
                    if (above != null && below != null)
                    {
                        // The gap left by the removed tubular is closed on one side. When the item
                        // below is pinned from above or by bottom and length, and the item above
                        // is free in length and bottom, the item above grows by the removed
                        // length. When the item above is pinned and the item below is free at top
                        // and length, the item below moves up to the bottom of the item above and
                        // grows by the same length. In any other case the gap is left as it is.
                        if ((below.IsTopFixed || (below.IsBottomFixed && below.IsLengthFixed)) && ((!above.IsLengthFixed && !above.IsBottomFixed)))
                        {
                            above.Length += item.Length;
                        }
                        else if ((above.IsBottomFixed || above.IsLengthFixed) && (!below.IsTopFixed && !below.IsLengthFixed))
                        {
                            below.TopDepth = above.BottomDepth;
                            below.Length += item.Length;
                        }
                    }
                }
                TubularItems.UpdateDepths();

                if (result && !isSilent)
                {
                    wellbore.OnWellboreItemDeleted(new WellboreEventArgs(item));
                }
            }

            return result;
        }


        /// <summary>
        /// Removes all tubulars, down hole items, and external materials.
        /// </summary>
        public void Clear()
        {
            tubularItems.Clear();
            downholeItems.Clear();
            materialLayer.ExternalMaterials.Clear();
            materialLayer.InternalMaterials.Clear();

            // Opening and closing the visual straight away erases the background fill.
            using (materialLayer.BackgroundVisual.RenderOpen()) { }
        }

        internal void CreateHotspotForLastItem(BaseWellboreItem dragItem)
        {
            if (tubularItems.LastItem != null)
            {
                tubularItems.LastItem.CreateHotspot(dragItem);
            }
        }


        internal void CreateHotspots(BaseWellboreItem dragItem)
        {
            if (dragItem is BaseTubularItem)
            {
                foreach (BaseTubularItem tubular in tubularItems)
                {
                    if (tubular.IsVisible)
                    {
                        tubular.CreateHotspot(dragItem);
                    }
                }
            }
            foreach (BaseDownholeItem item in downholeItems)
            {
                item.CreateHotspot(dragItem);
            }
        }

        /// <summary>
        /// Gets a value indicating whether to drop the item at root level.
        /// </summary>
        /// <param name="item">
        /// Wellbore Item to be used as input in deciding whether to drop the item at root level.
        /// </param>
        /// <returns>
        /// Returns a value indicating if dropping given wellbore is allowed at root level.
        /// </returns>
        public bool AllowAtRoot(BaseWellboreItem item)
        {
            return item is BaseTubularItem;
        }

        /// <summary>
        /// Gets the max OD for all tubulars and down hole items excluding external materials.
        /// </summary>
        /// <returns>The maximum outer diameter for this element.</returns>
        public double GetMaxOD()
        {
            double maxOD = 0;
            foreach (BaseTubularItem item in tubularItems)
            {
                if (item.Visibility != Visibility.Visible)
                {
                    continue;
                }

                if (item.OD > maxOD)
                {
                    maxOD = item.OD;
                }
            }
            foreach (BaseDownholeItem item in downholeItems)
            {
                if (item.Visibility != Visibility.Visible)
                {
                    continue;
                }
                if (item.OD > maxOD)
                {
                    maxOD = item.OD;
                }
            }
            // Materials count only when the string has at least one tubular.
            if (tubularItems.Count > 0)
            {
                foreach (Material item in materialLayer.ExternalMaterials)
                {
                    if (item.Visibility != Visibility.Visible)
                    {
                        continue;
                    }
                    if (item.OD > maxOD)
                    {
                        maxOD = item.OD;
                    }
                }
                foreach (Material item in materialLayer.InternalMaterials)
                {
                    if (item.Visibility != Visibility.Visible)
                    {
                        continue;
                    }
                    if (item.OD > maxOD)
                    {
                        maxOD = item.OD;
                    }
                }
            }
            return maxOD;
        }

        /// <summary>
        /// Gets the max depth for all tubulars and down hole items.
        /// </summary>
        /// <returns>The maximum measured depth for this element.</returns>
        public double GetMaxDepth()
        {
            // The last tubular gives the base value. Downhole items can only make it deeper. An
            // empty string gives 0.
            var maxDepth = 0.0;

            if (tubularItems.LastItem != null)
            {
                maxDepth = tubularItems.LastItem.BottomDepth;
            }
            foreach (var item in downholeItems)
            {
                if (item.BottomDepth > maxDepth)
                {
                    maxDepth = item.BottomDepth;
                }
            }

            return maxDepth;
        }

        /// <summary>
        /// Gets the minimum depth for all tubulars and down hole items,
        /// not including annotations, cross sections or backward navigators.
        /// </summary>
        /// <returns>Minimum measured depth for tubular item.</returns>
        public double GetMinDepth()
        {
            // When the string has no tubulars and only skipped or no downhole items, the result is
            // PositiveInfinity.
            var minDepth = double.PositiveInfinity;

            if (tubularItems.FirstItem != null)
            {
                minDepth = tubularItems.FirstItem.TopDepth;
            }

            foreach (var item in downholeItems)
            {
                if (item is BackwardNavigator || item is AnnotationItem)
                {
                    continue;
                }

                if (item.TopDepth < minDepth)
                {
                    minDepth = item.TopDepth;
                }
            }

            return minDepth;
        }

        /// <summary>
        /// Gets the smallest ID for all the tubulars.
        /// </summary>
        /// <param name="toDepth">Depth  till which outer diameter is to calculated.</param>
        /// <returns>Minimum inner diameter.</returns>
        public double GetMinID(double toDepth)
        {
            // The search starts from the first tubular's ID and ends after the first tubular that
            // reaches below toDepth, so that tubular is still included.
            double minID = PrimaryID;
            foreach (BaseTubularItem tubular in tubularItems)
            {
                if (tubular.ID < minID)
                {
                    minID = tubular.ID;
                }

                if (tubular.BottomDepth > toDepth)
                {
                    break;
                }
            }

            return minID;
        }

        /// <summary>
        /// Gets the max Length for all tubulars and down hole items excluding external materials.
        /// </summary>
        /// <returns>Maximum length of the geometry.</returns>
        public double GetMaxLength()
        {
            double maxLength = 0;
            foreach (BaseTubularItem item in tubularItems)
            {
                if (item.Length > maxLength)
                {
                    maxLength = item.Length;
                }
            }
            foreach (BaseDownholeItem item in downholeItems)
            {
                if (item.Length > maxLength)
                {
                    maxLength = item.Length;
                }
            }
            if (tubularItems.Count > 0)
            {
                foreach (Material item in materialLayer.ExternalMaterials)
                {
                    if (item.Length > maxLength)
                    {
                        maxLength = item.Length;
                    }
                }
                foreach (Material item in materialLayer.InternalMaterials)
                {
                    if (item.Length > maxLength)
                    {
                        maxLength = item.Length;
                    }
                }
            }
            return maxLength;
        }

        /// <summary>
        /// Subvolumes are cleared, and then each tubular is split at the bottom depth of every
        /// downhole item inside it. Downhole items outside the string's tubulars cause no split.
        /// </summary>
        internal void PartitionMainVolumes()
        {
            // remove old children
            foreach (BaseTubularItem item in tubularItems)
            {
                item.ClearSubVolumes();
            }
            foreach (BaseDownholeItem item in downholeItems)
            {
                double depth = item.BottomDepth;

                BaseTubularItem tubularItem, deeperItem;  // Ignore this arg
                if (TubularItems.GetItemAtDepth(depth, out tubularItem, out deeperItem) && tubularItem != null)
                {
                    tubularItem.PartitionVolumeAtDepth(depth);
                }
            }
        }

        /// <summary>
        /// Do a volume hit test on this tubular string (includes all tubulars).
        /// </summary>
        /// <param name="point">2D Point for test volume.</param>
        /// <returns>The volume info, which may be null.</returns>
        public VolumeInfo GetVolInfoAtPoint(Point point)
        {
            // The first tubular with any volume hit ends the search.
            VolumeInfo volume = null;
            for (var i = 0; volume == null && i < tubularItems.Count; i++)
            {
                volume = tubularItems[i].HitTestVolume(point);
            }

            return volume;
        }

        /// <summary>
        /// Debug utility that walks the children of this <see cref="TubularString" />.
        /// </summary>
        public void DumpChildren()
        {
            for (var i = 0; i < TubularItems.Count; i++)
            {
                BaseTubularItem tubular = tubularItems[i];
            }
        }

        /// <summary>
        /// Returns a  <see cref="string"/> that represents TubularString as a string.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return Name ?? TubularType.ToString();
        }

        /// <summary>
        /// Raises the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        /// <exception cref="ArgumentException">
        /// Will be thrown by <see cref="PropertyChangedEventArgs"/> constructor.
        /// </exception>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Property-change events are suppressed while the wellbore is updating. With no
            // Wellbore attached they are still raised.
            if (Wellbore != null && Wellbore.IsUpdating)
            {
                return;
            }

            RaiseEvent(new PropertyChangedEventArgs(propertyName, Wellbore.PropertyChangedEvent, this));
        }


        /// <summary>
        /// Overridden to avoid serializing snaps to device pixels and clip to bounds properties.
        /// And not to serializing the tag property.
        /// </summary>
        /// <param name="dp">Dependency proprerty to determine whether it should serialize or not.</param>
        /// <returns>Tru is the passed dependency property should serialize.</returns>
        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            // These properties are set in the constructor or carry no model data, so they are left
            // out of serialization.
            return dp != SnapsToDevicePixelsProperty &&
              dp != ClipToBoundsProperty &&
              dp != TagProperty &&
              base.ShouldSerializeProperty(dp);
        }

        /// <summary>
        /// Called when a <see cref="DependencyProperty"/> changes.
        /// </summary>
        /// <param name="e">There is <see cref="DependencyPropertyChangedEventArgs"/> with information.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property != VisibilityProperty)
            {
                return;
            }

            materialLayer.Visibility = Visibility;
            OnPropertyChanged(e.Property.Name);
        }


        /// <summary>
        /// The event is also raised when Wellbore is null, since the condition only stops it during
        /// a wellbore update. Only direct changes to Offsets, outside AddOffsetEntries, set
        /// HasUserSetOffsets.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Wellbore == null || !Wellbore.IsUpdating)
            {
                RaiseEvent(new CollectionChangedEventArgs(e, Wellbore.CollectionChangedEvent, sender));
            }

            if (sender != Offsets || IgnoreUpdateOffsetCollection)
            {
                return;
            }

            HasUserSetOffsets = true;
        }

        internal bool IgnoreUpdateOffsetCollection { get; set; }

        internal bool HasUserSetOffsets { get; set; }

        /// <summary>
        /// Get whether this item represents a tubing which is either drill pipe, tubing or coiled tubing.
        /// </summary>
        /// <value><c>true</c> if this item is a long tubing; otherwise, <c>false</c>.</value>
        public bool IsLongTubing
        {
            get { return TubularType == TubularType.CoiledTubing || TubularType == TubularType.DrillPipe || TubularType == TubularType.Tubing; }
        }




        /// <summary>
        /// Gets related dual tubing tubular string. For example, inner string to the parent Short Dual Tubing
        /// tubular string and the tubing casing tubular string to the long tubing.
        /// </summary>
        /// <returns>A dual string if there is.</returns>
        public TubularString GetAdjacentString()
        {
            if (!IsTubing)
            {
                return null;
            }

            bool currentStringIsLong = IsLongTubing;
            bool currentStringIsShort = IsShortDualTubing;
            // Pairs long tubing with short dual tubing whose depth ranges overlap. The result is
            // the first match, or null when this string is not tubing or no pair exists.
            var elementsOnTopOf = Wellbore.TubularStrings.Where(tstring =>
                tstring != this && // exclude itself
                (tstring.IsShortDualTubing && currentStringIsLong || currentStringIsShort && tstring.IsLongTubing) &&
                tstring.TopDepth <= BottomDepth && // the tested item's top is above this one's top
                tstring.BottomDepth >= TopDepth // the tested item's bottom is below this one's bottom
                );

            TubularString adjacentString = null;
            if (elementsOnTopOf.Count() > 0)
            {
                adjacentString = elementsOnTopOf.FirstOrDefault();
            }

            return adjacentString;
        }

        /// <summary>
        /// Is this compatible with another other type of item?
        /// </summary>
        /// <returns><c>true</c> if this instance is compatible with other item object; otherwise, <c>false</c>.</returns>
        [Obsolete("Not Recommended to use")]
        public bool IsCompatible(BaseWellboreItem baseWellboreItem)
        {
            if (baseWellboreItem is IInnerStringItem)
            {
                if (IsInnerString || IsShortDualTubing)
                {
                    return false;
                }
                else
                {
                    var otherItem = TubularItems.FirstOrDefault(i => i is IInnerStringItem);
                    if (otherItem != null && otherItem != baseWellboreItem)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        internal void UpdateRepeaterIcons(BaseWellboreItem item, RepeterIconUpdateMethod updateMethod)
        {
            if (RepeatingIconUpdate || Tag == null)
            {
                return;
            }

            // The neighbouring items that share this item's Tag are updated in both directions.
            // The flag stops those updates from starting the walk again. It is not reset if
            // updateMethod throws.
            var index = Items.IndexOf(item);

            if (index < 0)
            {
                return;
            }

            RepeatingIconUpdate = true;
            // update backwards
            for (var i = index - 1; i >= 0 && Items[i].Tag == Items[index].Tag; i--)
            {
                updateMethod(Items[i]);
            }

            for (var i = index + 1; i < Items.Count && Items[i].Tag == Items[index].Tag; i++)
            {
                updateMethod(Items[i]);
            }
            RepeatingIconUpdate = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this element is enabled.
        /// </summary>
        public new bool IsEnabled
        {
            get { return base.IsEnabled; }
            set { base.IsEnabled = value; }
        }
    }
}
