using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Represents a physical material found in a well/wellbore. 
    /// Material in Wellbore has the authority to get attached to and removed from a TubularString/Wellbore.
    /// A material has a top and bottom depths which can determine its position in a wellbore.
    /// </summary>
    public class Material : BaseWellboreItem, ICloneable
    {
        /// <summary>
        /// Fluid Level Property
        /// </summary>
        public static readonly DependencyProperty FluidLevelProperty;
        private TubularString previouslyDocketoTubularString;
        private bool isOutside;
        private Geometry fillGeometry;
        private static string materialName = WellboreResourceManager.GetInstance().GetString("MaterialName");
        /// <summary>
        /// Both borders start shown, matching the DefaultValue(true) on their properties.
        /// </summary>
        private bool isShowBottomBorder = true;
        private bool isShowTopBorder = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="Material" /> class.
        /// </summary>
        public Material()
        {
            //For better performance, set it to true, to avoid the wpf from pixel rendering in case of gradient and image brushes.
            SnapsToDevicePixels = true;
            // Every new material starts with the shared localized name, read once when the type is
            // first used.
            Name = materialName;
        }

        static Material()
        {
            // AffectsRender only repaints; the depth and drawing updates that a new level needs
            // are done in OnPropertyChanged.
            FluidLevelProperty = DependencyProperty.Register(
                "FluidLevel",
                typeof(double),
                typeof(Material),
                new FrameworkPropertyMetadata
                {
                    AffectsRender = true
                },
                null);


            // Points the default style lookup at this type, so a theme style keyed on Material
            // applies instead of the base item's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Material), new FrameworkPropertyMetadata(typeof(Material)));
        }

        /// <summary>
        /// Gets or sets the fluid level.
        /// </summary>
        /// <value>
        /// The fluid level.
        /// </value>
        public double FluidLevel
        {
            get { return (double)GetValue(FluidLevelProperty); }
            set { SetValue(FluidLevelProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        public override bool IsSelected
        {
            get
            {
                return base.IsSelected;
            }

            set
            {
                base.IsSelected = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Specifies whether the material resides in outside of tubular string.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is outside of tubular strings; otherwise, <c>false</c>.
        /// </value>
        internal bool IsOutside
        {
            get
            {
                return isOutside;
            }

            set
            {
                // Setting the same value returns early, so no repaint and no change notification
                // are raised.
                if (isOutside == value)
                {
                    return;
                }

                isOutside = value;
                InvalidateVisual();
                OnPropertyChanged("IsOutside");
            }
        }

        /// <summary>
        /// Specifies whether to show the top border of the material.
        /// </summary>
        /// <value>
        /// <c>true</c> if top border is shown; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(true)]
        public bool IsShowTopBorder
        {
            get { return isShowTopBorder; }
            set
            {
                // Returns early on an unchanged value, so no repaint and no change notification
                // are raised.
                if (isShowTopBorder == value)
                {
                    return;
                }

                isShowTopBorder = value;
                InvalidateVisual();
                OnPropertyChanged("IsShowTopBorder");
            }
        }

        /// <summary>
        /// Specifies whether to show the bottom border of the material.
        /// </summary>
        /// <value>
        /// <c>true</c> if bottom border is shown; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(true)]
        public bool IsShowBottomBorder
        {
            get { return isShowBottomBorder; }
            set
            {
                // Returns early on an unchanged value, so no repaint and no change notification
                // are raised.
                if (isShowBottomBorder == value)
                {
                    return;
                }

                isShowBottomBorder = value;
                InvalidateVisual();
                OnPropertyChanged("IsShowBottomBorder");
            }
        }

        internal TubularString PreviouslyDockedToTubularString
        {
            get
            {
                return this.previouslyDocketoTubularString;
            }

            set
            {
                this.previouslyDocketoTubularString = value;
            }
        }

        /// <summary>
        /// Determines what happens when the dependency properties of the <see cref="T:System.Windows.Media.Visual"/> are changed through dependency property system.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.DependencyPropertyChangedEventArgs"/> that contains information about the event.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property != FluidLevelProperty)
            {
                return;
            } 

            // The bottom is read before TopDepth changes, so the bottom stays fixed and only the
            // top follows the level. Example: bottom 1000 and level 800 give top 800 and length
            // 200. A level below the bottom gives a negative length.
            var length = BottomDepth;
            TopDepth = FluidLevel;
            Length = length - TopDepth;
            // Bounds and drawing are rebuilt here because the new top changes the fill geometry.
            UpdateBounds();
            UpdateDrawing();
        }

        /// <summary>
        /// Gets the bounds for label attachment.
        /// </summary>
        /// <value>The label attach bounds.</value>
        public override Rect LabelAttachBounds
        {
            get
            { 
                var attachBounds = Bounds;
                if (!attachBounds.IsEmpty)
                {
                    // Shrinks the width by 5% on each side and keeps the height, so labels attach
                    // inside the fill. Example: width 200 becomes 180, starting 10 further right.
                    attachBounds.Inflate(-attachBounds.Width * 0.05, 0);
                    // Moves the box back by the string's offset at the top depth, so the label
                    // sits at the material's drawn position.
                    attachBounds.X -= GetTubularStringOffsetAtWellboreY(this.Wellbore.Transform.ToYWellbore(TopDepth));
                }

                return attachBounds;
            }
        }

        /// <summary>
        /// Calculates the Drawing and Label location.
        /// </summary>
        protected override void CalculateLocation()
        {
            // The fill geometry is already built in wellbore coordinates, so the element itself
            // sits at the origin.
            Location = new Point(0, 0);
        }

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Nothing is drawn until CalculateDrawing has produced a geometry, or when no volume
            // yields one.
            if (fillGeometry == null)
            {
                return;
            }

            // Half the pen width lets the border line sit fully inside the fill edge and not
            // straddle it.
            double penAdjustment = BorderPen == null ? 0 : BorderPen.Thickness / 2;
            if (SnapsToDevicePixels)
            {
                // Guidelines at the top and bottom depth lines snap those edges to device pixels,
                // so the borders stay sharp and do not blur.
                drawingContext.PushGuidelineSet(new GuidelineSet
                {
                    GuidelinesY =
                    {
                        Wellbore.Transform.ToYWellbore(TopDepth) - penAdjustment,
                        Wellbore.Transform.ToYWellbore(BottomDepth) - penAdjustment
                    }
                });
            }

            drawingContext.DrawDrawing(RenderedDrawing);
            if (IsShowTopBorder && BorderPen != null)
            {
                // Pushes a shift and a clip that must be popped together, two Pops for two Pushes.
                // The clip keeps the full-width line inside the material's shape.
                drawingContext.PushTransform(new TranslateTransform(0, -penAdjustment));
                drawingContext.PushClip(fillGeometry);
                var topBorderY = Wellbore.Transform.ToYWellbore(TopDepth) + penAdjustment;
                drawingContext.DrawLine(
                    BorderPen,
                    new Point(Wellbore.Transform.ViewRect.Left, topBorderY),
                    new Point(Wellbore.Transform.ViewRect.Right, topBorderY));
                drawingContext.Pop();
                drawingContext.Pop();
            }

            if (IsShowBottomBorder && BorderPen != null)
            {
                // The same paired push and clip as the top border, shifted down here.
                drawingContext.PushTransform(new TranslateTransform(0, penAdjustment));
                drawingContext.PushClip(fillGeometry);

                var bottomBorderY = Wellbore.Transform.ToYWellbore(BottomDepth) - penAdjustment;
                drawingContext.DrawLine(
                    BorderPen,
                    new Point(Wellbore.Transform.ViewRect.Left, bottomBorderY),
                    new Point(Wellbore.Transform.ViewRect.Right, bottomBorderY));
                drawingContext.Pop();
                drawingContext.Pop();
            }

            if (!IsSelected)
            {
                return;
            }

            RenderSelection(drawingContext);
        }

        /// <summary>
        /// Called when drawing needs to be calculated and the composite drawing stored.
        /// </summary>
        /// <returns>A new calculated GeometryDrawing.</returns>
        protected override Drawing CalculateDrawing()
        {
            // A docked item, or one not being dragged, is shaped from the wellbore volumes. A free
            // drag shows only a small marker rectangle at the pointer.
            if (!IsDragged || IsDocked)
            {
                Geometry overAllGeometry = null;
                ReadOnlyCollection<VolumeInfo> volumes = Wellbore.GetVolumes(TubularString, TopDepth, BottomDepth, isOutside);
                // When the material spans more than one volume, the label goes to the top, because
                // the middle may fall between separate pieces.
                if (volumes.Count > 1)
                {
                    Label.IsAttachTop = true;
                    Label.IsAttachMiddle = false;
                }

                foreach (VolumeInfo volume in volumes)
                {
                    double penAdjustment = BorderPen == null ? 0 : BorderPen.Thickness / 2;
                    // The span is limited to where this material and this volume overlap. Half the
                    // pen width is added above and below so the borders are not clipped away.
                    var r = new Rect(
                        new Point(
                            Wellbore.Transform.ViewRect.Left,
                            Wellbore.Transform.ToYWellbore(Math.Max(TopDepth, volume.TopDepth)) - penAdjustment),
                        new Point(
                            Wellbore.Transform.ViewRect.Right,
                            Wellbore.Transform.ToYWellbore(Math.Min(BottomDepth, volume.BottomDepth)) + penAdjustment));

                    var currentGeometry = new GeometryGroup();
                    // A volume is filled when it has no inner item, or when the inner and outer
                    // radii differ and both items are visible. The && binds tighter than ||. A
                    // volume whose inner item is hidden or fills the whole space is skipped.
                    if (volume.InnerItem == null || volume.OuterRadius != volume.InnerRadius && volume.InnerItem.Visibility == Visibility.Visible && volume.OuterItem.Visibility == Visibility.Visible)
                    {
                        Geometry outerClipPathGeometry = volume.OuterItem.FillGeometry;
                        PathGeometry outerPathGeometry;
                        if (outerClipPathGeometry != null)
                        {
                            currentGeometry.Children.Add(volume.OuterItem.ApplyTubularStringOffsets(outerClipPathGeometry));
                            currentGeometry.Transform =
                                new TranslateTransform(
                                    volume.OuterItem.Location.X,
                                    volume.OuterItem.Location.Y);
                            // The outer item's shape is clipped to the depth band, giving this
                            // volume's part of the fill.
                            outerPathGeometry = Geometry.Combine(
                                new RectangleGeometry(r),
                                currentGeometry,
                                GeometryCombineMode.Intersect,
                                null);
                        }
                        else
                        {
                            outerPathGeometry = PathGeometry.CreateFromGeometry(outerClipPathGeometry);
                        }

                        if (volume.InnerItem != null && outerPathGeometry != null)
                        {
                            var innerGeometry = new GeometryGroup();
                            Geometry innerClipPathGeometry = volume.InnerItem.FillGeometry;
                            if (innerClipPathGeometry != null)
                            {
                                innerGeometry.Children.Add(volume.InnerItem.ApplyTubularStringOffsets(innerClipPathGeometry));
                                innerGeometry.Transform =
                                    new TranslateTransform(
                                        volume.InnerItem.Location.X,
                                        volume.InnerItem.Location.Y);

                                // Cuts out the inner item's area, leaving the annulus between the
                                // two items.
                                outerPathGeometry = Geometry.Combine(
                                    outerPathGeometry,
                                    innerGeometry,
                                    GeometryCombineMode.Exclude,
                                    null);
                            }
                        }

                        if (overAllGeometry == null)
                        {
                            overAllGeometry = outerPathGeometry;
                        }
                        else if (outerPathGeometry != null)
                        {
                            // Each volume's piece is merged into one geometry, so the whole
                            // material fills and clips as a single shape.
                            overAllGeometry = Geometry.Combine(
                                overAllGeometry,
                                outerPathGeometry,
                                GeometryCombineMode.Union,
                                null);
                        }
                    }
                }

                fillGeometry = overAllGeometry;
            }
            else
            {
                Point dragLocation = DragReferencePoint;
                // The marker size follows the view height. Example: a view 500 high gives ptrWidth
                // 20, so the marker is 40 wide and 20 tall, centred on the pointer.
                double ptrWidth = Wellbore.Transform.ViewRect.Height / 25.0;
                fillGeometry = new RectangleGeometry
                    (
                            new Rect
                            {
                                X = dragLocation.X - ptrWidth,
                                Width = ptrWidth * 2,
                                Y = dragLocation.Y - ptrWidth / 2,
                                Height = ptrWidth
                            }
                    );
            }

            // The geometry above already includes the tubular string offsets.
            IsTubularStringOffsetApplied = true;
            GeometryDrawing geoDrawing = null;
            if (fillGeometry != null)
            {
                Bounds = fillGeometry.Bounds;
                geoDrawing = CreateGeometryDrawing(fillGeometry);
                // No pen is set on the fill because OnRender draws the borders itself, only where
                // they are enabled.
                geoDrawing.Pen = null;
            }
            else
            {
                // With no geometry the bounds collapse to an empty area at the origin.
                Bounds = new Rect(0, 0, 0, 0);
            }

            return geoDrawing;
        }

        /// <summary>
        /// Renders the selection.
        /// </summary>
        /// <param name="drawingContext">The drawing context.</param>
        internal override void RenderSelection(DrawingContext drawingContext)
        {
            drawingContext.DrawGeometry(
                SelectedBrush,
                SelectedPen,
                DrawingHelper.GetSkeletonGeometry(RenderedDrawing));
        }

        /// <summary>
        /// Updates the drag location.
        /// </summary>
        /// <param name="ptMouse">The pt mouse.</param>
        protected internal override void UpdateDragLocation(Point ptMouse)
        {
            DragReferencePoint = ptMouse;
            // Dragging detaches the material from its string, so CalculateDrawing takes the
            // drag-marker branch until it docks again.
            TubularString = null;
        }

        /// <summary>
        /// Gets tries to dock to tubular string.
        /// </summary>
        protected internal override void TryDocking()
        {
            BaseWellboreItem targetItem = Wellbore.GetItemForPtrOverTubularVolume() ?? Wellbore.GetItemForPtrOverAnnularVolume();
            double topDepth = Wellbore.Transform.ToDepth(GetTestPointForDragItem().Y);
            int totalCount = Wellbore.TubularStrings.GetDownholeItemsAtDepth(topDepth).Count;
            // Docking is refused when the pointer is not over a volume, or when any downhole item
            // already sits at the drop depth.
            if (targetItem == null || totalCount > 0)
            {
                return;
            }

            DockToTubularString(targetItem.TubularString, topDepth);
        }

        /// <summary>
        /// Docks to tubular string.
        /// </summary>
        /// <param name="parent">The Tubular string the material to dock to.</param>
        /// <param name="depth">The depth of the top depth to set.</param>
        /// <exception cref="System.ArgumentNullException">parent;Parent tubularString must not be null.</exception>
        internal void DockToTubularString(TubularString parent, double depth)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", WellboreResourceManager.GetInstance().GetString("ParentTubularStringMustNotBeNull"));
            }

            TubularString = parent;
            TopDepth = depth;
            IsOutside = false;
            // An existing length is kept. Only a material with zero or negative length gets a
            // default one.
            if (Length > 0)
            {
                return;
            }

            // Example: a maximum item depth of 5000 gives a default length of 500.
            Length = Wellbore.MaxWellboreItemDepth * 0.10; //take roughly 10% of the height of the wellbore.
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            var clonedMaterial = new Material();
            clonedMaterial.Wellbore = Wellbore;
            clonedMaterial.IsOutside = IsOutside;
            clonedMaterial.Length = Length;
            clonedMaterial.TopDepth = TopDepth;
            clonedMaterial.Foreground = Foreground;
            clonedMaterial.Background = Background;
            clonedMaterial.BorderPen = BorderPen;
            clonedMaterial.IsShowTopBorder = IsShowTopBorder;
            clonedMaterial.IsShowBottomBorder = IsShowBottomBorder;
            clonedMaterial.Name = Name;
            clonedMaterial.ID = ID;
            clonedMaterial.OD = OD;
            clonedMaterial.IsLabelVisible = IsLabelVisible;
            clonedMaterial.IsSelectable = IsSelectable;
            clonedMaterial.IsSelected = IsSelected;

            // Label values are copied after TubularString, so the automatic values it sets do not
            // overwrite them.
            clonedMaterial.TubularString = TubularString; //Set the tubularstring last, as it may reset some automatic values set above.
            clonedMaterial.Label.Text = Label.Text;
            clonedMaterial.Label.HorizontalAttachOffset = Label.HorizontalAttachOffset;
            clonedMaterial.Label.IsAttachCenter = Label.IsAttachCenter;
            clonedMaterial.Label.ItemAttachY = Label.ItemAttachY;
            clonedMaterial.Label.IsAttachMiddle = Label.IsAttachMiddle;

            return clonedMaterial;
        }
    }
}
