#region Using references

using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Data;
using System.Windows.Automation.Peers;

#endregion

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Represents a label that is associated with a zoom item
    /// </summary>
    [TypeConverter(typeof(WellboreLabelConverter))]
    public class WellboreLabel : FrameworkElement
    {
        #region Dependency properties

        /// <summary>
        /// Backing store for the Background property
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register("Background",
            typeof(Brush), typeof(FrameworkElement),
            new FrameworkPropertyMetadata(OnPropertyChanged) { AffectsRender = true });

        /// <summary>
        /// Backing store for the Foreground property
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground",
          typeof(Brush), typeof(FrameworkElement),
          new FrameworkPropertyMetadata(OnPropertyChanged) { AffectsRender = true });

        /// <summary>
        /// Backing store for the ShadowBrushProperty
        /// </summary>
        public static readonly DependencyProperty ShadowBrushProperty = DependencyProperty.Register("ShadowBrush",
                     typeof(Brush), typeof(FrameworkElement),
                     new FrameworkPropertyMetadata(OnPropertyChanged) { AffectsRender = true });

        /// <summary>
        /// Backing store for the BorderPenProperty
        /// </summary>
        public static readonly DependencyProperty BorderPenProperty = DependencyProperty.Register("BorderPen",
                    typeof(Pen), typeof(FrameworkElement),
                    new FrameworkPropertyMetadata(OnPropertyChanged) { AffectsRender = true });

        /// <summary>
        /// Backing store for the LineConnectionPen Property
        /// </summary>
        public static readonly DependencyProperty LineConnectionPenProperty = DependencyProperty.Register("LineConnectionPen",
       typeof(Pen), typeof(FrameworkElement),
       new FrameworkPropertyMetadata(OnPropertyChanged) { AffectsRender = true });

        /// <summary>
        /// FontFamily
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty;

        /// <summary>
        /// FontSize
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty;

        /// <summary>
        /// FontStretch
        /// </summary>
        public static readonly DependencyProperty FontStretchProperty;

        /// <summary>
        /// FontStyle
        /// </summary>
        public static readonly DependencyProperty FontStyleProperty;

        /// <summary>
        /// FontWeight
        /// </summary>
        public static readonly DependencyProperty FontWeightProperty;

        /// <summary>
        /// Backing store for the RadiusX Property.
        /// </summary>
        public static readonly DependencyProperty RadiusXProperty;

        /// <summary>
        /// Backing store for the RadiusY Property.
        /// </summary>
        public static readonly DependencyProperty RadiusYProperty;

        /// <summary>
        /// Backing store for the AttachPointDrawing Property
        /// </summary>
        public static readonly DependencyProperty AttachPointDrawingProperty;

        /// <summary>
        /// Registered on the label itself and coerced; a change re-measures it.
        /// </summary>
        internal static readonly DependencyProperty LabelSizeProperty = DependencyProperty.Register("LabelSize",
            typeof(double), typeof(WellboreLabel),
            new FrameworkPropertyMetadata(OnLabelSizeChanged) { DefaultValue = 0.0, AffectsMeasure = true, CoerceValueCallback = CoerceLabelSize });
        #endregion Dependency properties

        #region Private members
        private BaseWellboreItem item; //WellboreItem being labeled (if any)
        private LabelTrack labelTrack;
        private bool visible;
        private Rect fontBounds;
        private Point itemAttachPoint;
        private double minPtWellboreItem;
        private double maxPtWellboreItem;
        private double attachY;
        /// <summary>
        /// By default the connector meets the middle of the item's visible span.
        /// </summary>
        private bool isAttachMiddle = true;
        private bool isAttachCenter;
        private double horizontalAttachOffset;
        private bool isAttachTop;
        private bool isforceVisible;
        private FormattedText formattedText;
        private Control contentControl;
        private double rotationAngle;
        private string text;
        /// <summary>
        /// Fraction of the item's attach height at which the label's bottom edge sits.
        /// </summary>
        private double positionReference;
        private Point location;
        private bool isAnchored;
        [ThreadStatic]
        private static ContextMenu contextMenu;
        [ThreadStatic]
        private static MenuItem anchorMenuItem;
        [ThreadStatic]
        private static MenuItem hideLabelMenuItem;
        [ThreadStatic]
        private static MenuItem moveLabelMenuItem;
        private readonly DependencyPropertyDescriptor widthDescriptor, heightDescriptor;
        private bool isDraggable = true;
        /// <summary>
        /// NaN means no anchor at that end.
        /// </summary>
        private double topAnchorDepth = Double.NaN;
        private double bottomAnchorDepth = Double.NaN;
        #endregion Private members

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            var enableAutomation = AssemblyAdapter.GetEnableAutomationKeyValue();

            // A peer is made only when the setting is a boxed int other than 0; otherwise the
            // label has no automation peer.
            return enableAutomation is int && (int)enableAutomation != 0 ? new WellboreLabelAutomationPeer(this) : null;
        }
        #region Constructor
        public WellboreLabel()
        {
            // Fraction of the item's attach height where the label's bottom edge sits; see
            // UpdatePosition.
            positionReference = .9;
            widthDescriptor = DependencyPropertyDescriptor.FromProperty(WidthProperty, typeof(FrameworkElement));
            heightDescriptor = DependencyPropertyDescriptor.FromProperty(HeightProperty, typeof(FrameworkElement));
            // Lets Size_Changed grow a circle by LabelSize whenever Width or Height is set.
            widthDescriptor.AddValueChanged(this, Size_Changed);
            heightDescriptor.AddValueChanged(this, Size_Changed);
        }
        /// <summary>
        /// Initializes a new instance of the Label class
        /// </summary>
        /// <param name="ownerItem"></param>
        public WellboreLabel(BaseWellboreItem ownerItem)
            : this()
        {
            item = ownerItem;
            // The menu and its items are ThreadStatic because WPF elements belong to one thread.
            // They are built once per thread and shared by all labels on it. Handlers find the
            // clicked label through PlacementTarget.
            if (contextMenu == null)
            {

                contextMenu = new ContextMenu();

                anchorMenuItem = new MenuItem();
                contextMenu.Items.Add(anchorMenuItem);

                hideLabelMenuItem = new MenuItem
                { Header = WellboreResourceManager.GetInstance().GetString("HideLabel") };
                contextMenu.Items.Add(hideLabelMenuItem);

                moveLabelMenuItem = new MenuItem();
                moveLabelMenuItem.Click += moveLabelMenuItem_Click;
                contextMenu.Items.Add(moveLabelMenuItem);

                contextMenu.Opened += contextMenu_Opened;
                anchorMenuItem.Click += anchorMenuItem_Click;
                hideLabelMenuItem.Click += hideLabelMenuItem_Click;
            }
            ContextMenu = contextMenu;
        }

        /// <summary>
        /// Initializes a new instance of the Label class
        /// </summary>
        /// <param name="text">text of the label</param>
        public WellboreLabel(string text)
            : this()
        {
            this.text = text;
        }
        #endregion Constructor

        #region Constructor static
        static WellboreLabel()
        {
            // The default style is looked up by this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WellboreLabel), new FrameworkPropertyMetadata(typeof(WellboreLabel)));

            FrameworkPropertyMetadata metadataFontFamily = new FrameworkPropertyMetadata(OnPropertyChanged) { AffectsRender = true };
            // The font properties reuse TextElement's properties with this class as an extra
            // owner.
            FontFamilyProperty = TextElement.FontFamilyProperty.AddOwner(typeof(WellboreLabel), metadataFontFamily);

            FrameworkPropertyMetadata metadataFontSize = new FrameworkPropertyMetadata(OnPropertyChanged) { AffectsRender = true };
            FontSizeProperty = TextElement.FontSizeProperty.AddOwner(typeof(WellboreLabel), metadataFontSize);

            FrameworkPropertyMetadata metadataFontStretch = new FrameworkPropertyMetadata(OnPropertyChanged) { AffectsRender = true };
            FontStretchProperty = TextElement.FontStretchProperty.AddOwner(typeof(WellboreLabel), metadataFontStretch);

            FrameworkPropertyMetadata metadataFontStyle = new FrameworkPropertyMetadata(OnPropertyChanged) { AffectsRender = true };
            FontStyleProperty = TextElement.FontStyleProperty.AddOwner(typeof(WellboreLabel), metadataFontStyle);

            FrameworkPropertyMetadata metadataFontWeight = new FrameworkPropertyMetadata(OnPropertyChanged) { AffectsRender = true };
            FontWeightProperty = TextElement.FontWeightProperty.AddOwner(typeof(WellboreLabel), metadataFontWeight);

            FrameworkPropertyMetadata symbolWidthMetadata = new FrameworkPropertyMetadata(OnRadiusChanged)
            {
                AffectsRender = true,
                DefaultValue = Double.NaN
            };
            // NaN means no radius set. Registered for FrameworkElement so the item can hold it
            // too.
            RadiusXProperty = DependencyProperty.Register("RadiusX", typeof(double), typeof(FrameworkElement), symbolWidthMetadata);

            FrameworkPropertyMetadata symbolHeightMetadata = new FrameworkPropertyMetadata(OnRadiusChanged)
            {
                AffectsRender = true,
                DefaultValue = Double.NaN
            };
            RadiusYProperty = DependencyProperty.Register("RadiusY", typeof(double), typeof(FrameworkElement), symbolHeightMetadata);

            FrameworkPropertyMetadata attachPointDrawingMetadata = new FrameworkPropertyMetadata(OnPropertyChanged)
            {
                AffectsRender = true,
                DefaultValue = null
            };
            AttachPointDrawingProperty = DependencyProperty.Register("AttachPointDrawing", typeof(Drawing), typeof(FrameworkElement), attachPointDrawingMetadata);
        }
        #endregion Constructor static

        #region Public functions and properties
        /// <summary>
        /// Bounds of the label relative to the wellbore
        /// </summary>
        internal Rect RelativeBounds
        {
            get
            {
                // Needs a track with a wellbore.
                return new Rect(TranslatePoint(new Point(0, 0), labelTrack.Wellbore),
                        TranslatePoint(new Point(ActualWidth, ActualHeight), labelTrack.Wellbore));
            }
        }

        internal bool IsAttachMiddle
        {
            get { return isAttachMiddle; }
            set { isAttachMiddle = value; }
        }

        internal bool IsAttachTop
        {
            get { return isAttachTop; }
            set { isAttachTop = value; }
        }
        internal bool IsAttachLabelTopBottom { get; set; }

        internal bool IsInBounds
        {
            get
            {
                // True only when the whole label height fits in the viewport.
                return (Location.Y >= labelTrack.ViewPort.Top &&
                        (Location.Y + ActualHeight) <= labelTrack.ViewPort.Bottom);
            }
        }

        internal double MinItemAttachY
        {
            get { return minPtWellboreItem; }
        }

        internal double MaxItemAttachY
        {
            get { return maxPtWellboreItem; }
        }

        internal double ItemAttachY
        {
            get { return attachY; }
            set { attachY = value; }
        }

        /// <summary>
        /// AttachPoint of the label
        /// </summary>
        internal Point LabelAttachPoint
        {
            get
            {
                // The returned point is in label-track coordinates. A circle connects at its
                // centre. In trajectory view, with top/bottom attach on and the item's X inside
                // the label's width, the line meets the bottom centre when the item is lower and
                // the top centre otherwise.
                if (IsCircular)
                {
                    return location + new Vector(DesiredSize.Width / 2, DesiredSize.Height / 2);
                }

                if (IsAttachLabelTopBottom &&
                    labelTrack.Wellbore.IsTrajectoryView && (Location.X < itemAttachPoint.X &&
                    itemAttachPoint.X < Location.X + DesiredSize.Width))
                {
                    var width = DesiredSize.Width;
                    return itemAttachPoint.Y >= Location.Y ? location + new Vector(width / 2, DesiredSize.Height) :
                        location + new Vector(width / 2, 0);
                }
                if (labelTrack.Position != LabelTrackPosition.LeftOfWellbore)
                {
                    return new Point(labelTrack.Wellbore.IsTrajectoryView ? location.X + DesiredSize.Width : labelTrack.ViewPort.Right, location.Y + DesiredSize.Height / 2);
                }
                return new Point(location.X, location.Y + DesiredSize.Height / 2);
            }
        }

        /// <summary>
        /// Gets or sets the Shadow Offset property. This dependency property indicates the offset of the shadow from the object.
        /// </summary>
        internal Size ShadowOffset
        {
            get { return labelTrack.LabelShadowOffset; }
            set { labelTrack.LabelShadowOffset = value; }
        }

        /// <summary>
        /// Gets whether the label can be displayed:ie wellboreitem is shown
        /// </summary>
        [Category("Behavior")]
        [Description("Gets the visibility of the label.")]
        [DefaultValue(true)]
        internal bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// Gets or sets the WellboreItem to which the label is attached
        /// </summary>
        public BaseWellboreItem Item
        {
            get { return item; }
            internal set
            {
                item = value;
                // Attaches this thread's shared menu. It is null if no label with an item has been
                // built on this thread.
                ContextMenu = contextMenu;
            }
        }

        internal double DragOffset { get; set; }

        internal double RotationAngle
        {
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }

        internal bool IsCircular
        {
            get
            {
                // A label counts as circular only when both Width and Height equal 2 * (RadiusX +
                // LabelSize / 2); RadiusY plays no part. Example: RadiusX 10 and LabelSize 4 need
                // 24 x 24. A NaN RadiusX or an auto (NaN) size never compares equal, so such
                // labels are never circular.
                return (Width == 2 * (RadiusX + (LabelSize / 2)) && Height == 2 * (RadiusX + (LabelSize / 2)));
            }
        }

        internal bool IsAnchoredAtTopAndBottom
        {
            get
            {
                return isAnchored && !double.IsNaN(topAnchorDepth) && !double.IsNaN(bottomAnchorDepth);
            }
        }

        internal double AnchoredHeight
        {
            get
            {
                if (!IsAnchoredAtTopAndBottom || labelTrack == null)
                {
                    return 1;
                }
                // Pixel height between the two anchor depths, never below 1. It is 1 when not
                // anchored at both ends or not in a track.
                return Math.Max(1, labelTrack.Wellbore.Transform.ToYWellbore(bottomAnchorDepth) - labelTrack.Wellbore.Transform.ToYWellbore(topAnchorDepth));
            }
        }

        #region Public properties

        /// <summary>
        /// Gets or sets whether the user is allowed to drag the label (Location)
        /// </summary>
        [DefaultValue(true)]
        public bool IsDraggable
        {
            get { return isDraggable; }
            set
            {
                if (isDraggable == value)
                {
                    return;
                }

                isDraggable = value;
                OnPropertyChanged("IsDraggable");
            }
        }

        /// <summary>
        /// Gets or sets the amount of margin (in pixels) between the font and the border of the label
        /// </summary>
        /// <remarks>
        /// The default value is 2
        /// </remarks>
        [DefaultValue(2.0)]
        [Category("Layout")]
        [Description("Gets or sets the amount of margin (in pixels) between the font and the border of the label.")]
        public double MarginSize
        {
            // Stored on the track, so all labels in a track share one margin. Without a track it
            // reads 2 and writes are ignored.
            get { return LabelTrack == null ? 2.0 : LabelTrack.LabelMarginSize; }
            set
            {
                if (LabelTrack == null || LabelTrack.LabelMarginSize == value) return;
                labelTrack.LabelMarginSize = value;
                OnPropertyChanged("MarginSize");
            }
        }

        /// <summary>
        /// Gets or sets the Text property. This dependency property indicates the text shown in the label.
        /// </summary>
        /// <remarks>
        /// The default value is null
        /// </remarks>
        [Category("Appearance")]
        [Description("Gets or sets the text in the label.")]
        public string Text
        {
            // With no text of its own the label shows the item's ToString.
            get { return text == null && item != null ? item.ToString() : text; }
            set
            {
                // A null current text never short-circuits, so setting null again still raises a
                // change.
                if (text != null && text.Equals(value))
                {
                    return;
                }
                text = value;
                if (labelTrack != null)
                {
                    labelTrack.InvalidateMeasure();
                }
                OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// Gets or sets the Label Location property. This dependency property indicates the
        /// Top label. Only
        /// valid vertical positions will be accepted (must be within the zoom range).
        /// </summary>
        [Description("Gets or sets the Top label. Only " + "valid vertical positions will be accepted (must be within the zoom range).")]
        [Category("Layout")]
        internal Point Location
        {
            get { return location; }
            // Writes are clamped to the viewport and need a track.
            set { ProposeNewPosition(value); }
        }

        /// <summary>
        /// Gets or sets the Owner property. This dependency property indicates the LabelTrack the label is in.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LabelTrack LabelTrack
        {
            get
            {
                if (labelTrack != null)
                {
                    return labelTrack;
                }
                // Cached from the logical parent the first time it is read.
                var track = Parent as LabelTrack;
                if (track != null)
                {
                    labelTrack = track;
                }
                return labelTrack;
            }
            set
            {
                // Re-adds the label if the same track no longer holds it.
                if (labelTrack == value && (labelTrack == null || labelTrack.Children.Contains(this)))
                {
                    return;
                }

                if (labelTrack != null)
                {
                    labelTrack.Children.Remove(this);
                }

                labelTrack = value;

                if (labelTrack != null && labelTrack.Children != null && (!labelTrack.Children.Contains(this)))
                {
                    InvalidateMeasure();
                    labelTrack.Children.Add(this);
                }
                OnPropertyChanged("LabelTrack");
            }
        }

        internal Point ItemAttachPoint
        {
            get { return itemAttachPoint; }
            set { itemAttachPoint = value; }
        }

        /// <summary>
        /// Gets or sets the IsAttachCenter property. This dependency property
        /// indicates if the line from the WellboreItem to the label starts at the center of the item or
        /// on either side of the wellbore. This property only applies to label contained within a LabelTrack
        /// where the LabelTrack has a position of 'RightOfOwner'
        /// </summary>
        [DefaultValue(false)]
        public bool IsAttachCenter
        {
            get { return isAttachCenter; }
            set
            {
                if (isAttachCenter == value)
                {
                    return;
                }
                isAttachCenter = value;
                InvalidateMeasure();
                if (labelTrack != null)
                {
                    labelTrack.InvalidateVisual();
                }
                OnPropertyChanged("IsAttachCenter");
            }
        }

        /// <summary>
        /// Gets or sets the Horizontal Attach Offset property. This dependency property indicates
        /// the horizontal offset between the label and item it's attached to.
        /// </summary>
        [DefaultValue(0.0)]
        public double HorizontalAttachOffset
        {
            get { return horizontalAttachOffset; }
            set
            {
                if (horizontalAttachOffset == value)
                {
                    return;
                }
                horizontalAttachOffset = value;
                InvalidateMeasure();
                if (labelTrack != null)
                {
                    labelTrack.InvalidateVisual();
                }
                OnPropertyChanged("HorizontalAttachOffset");
            }
        }

        /// <summary>
        /// Gets or sets The content control property. This dependency property indicates the content
        /// to use for the body of the label.
        /// </summary>
        [DefaultValue(null)]
        public Control ContentControl
        {
            get { return contentControl; }
            set
            {
                // The old content leaves the visual and logical trees before the new one is added.
                if (contentControl != null)
                {
                    RemoveVisualChild(contentControl);
                    RemoveLogicalChild(contentControl);
                }

                contentControl = value;
                AddLogicalChild(contentControl);
                AddVisualChild(contentControl);
                InvalidateMeasure();
                if (labelTrack != null)
                {
                    labelTrack.InvalidateMeasure();
                }
                OnPropertyChanged("ContentControl");
            }
        }

        /// <summary>
        /// Gets or sets the Background property. This dependency property indicates the background used
        /// for the label.
        /// </summary>
        /// <remarks>
        /// The default value is null
        /// </remarks>
        [Category("Appearance")]
        [Description("Gets or sets the background color used for the label.")]
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Foreground property. This dependency property indicates the Foreground used
        /// for text.
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the color used for the text in the label.")]
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ShadowBrush property. This dependency property
        /// indicates the Brush to use for the shadow (drawn behind the label)
        /// </summary>
        /// <remarks>
        /// To remove the shadow set to brush to Brushes.Transparent
        /// </remarks>
        [Category("Appearance")]
        [Description("Gets or sets the color of the shadow drawn behind the label.  Set to Empty for none.")]
        public Brush ShadowBrush
        {
            get { return (Brush)GetValue(ShadowBrushProperty); }
            set { SetValue(ShadowBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the BorderPen property. This dependency property indicates the
        /// pen to use when rendering the border of the label.
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the border color used to draw the edge of the label.")]
        public Pen BorderPen
        {
            get { return (Pen)GetValue(BorderPenProperty); }
            set { SetValue(BorderPenProperty, value); }
        }

        /// <summary>
        /// Gets or sets the LineConnectionPen property. This dependency property indicates the color
        /// used to draw the line connecting the label to its item.
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the color used to draw the line that connects the label to it's item.")]
        public Pen LineConnectionPen
        {
            get { return (Pen)GetValue(LineConnectionPenProperty); }
            set { SetValue(LineConnectionPenProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font family used for text in the label.
        /// </summary>
        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font size (in logical units) used for text in the label.
        /// </summary>
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the amount of horizontal stretching applied to the font
        /// (must be a multiple of 25% (normal: 100%)).
        /// </summary>
        /// <remarks>
        /// The following values can be specified:
        /// UltraCondensed   "Narrower than ExtraCondensed."
        /// ExtraCondensed   "Narrower than Condensed."
        /// Condensed        "Narrower than SemiCondensed."
        /// SemiCondensed    "Narrower than Normal."
        /// Normal           "Normal (100%)."
        /// Medium           "Same as Normal.."
        /// SemiExpanded "Wider than Normal."
        /// Expanded         "Wider than SemiExpanded."
        /// ExtraExpanded    "Wider than Expanded."
        /// UltraExpanded    "Wider than ExtraExpanded."
        ///
        /// For more information see the FontStretch MSDN documentation.
        /// </remarks>
        public FontStretch FontStretch
        {
            get { return (FontStretch)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font style used to describe the label.
        /// </summary>
        /// <remarks>
        /// The following values can be specified:
        /// Normal       "Specifies that the style attribute of the text should be set to normal."
        /// Oblique      "Specifies that the style attribute of the text should be set to oblique."
        /// Italic       "Specifies that the style attribute of the text should be set to italic."
        ///
        ///
        /// For more information see the FontStyle MSDN documentation.
        /// </remarks>
        public FontStyle FontStyle
        {
            get { return (FontStyle)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the amount of weight (boldness) applied to the font (must be a multiple of 100).
        /// </summary>
        /// <remarks>
        ///
        /// The following values can be specified:
        /// Thin        "Specifies a thin weight of 100."
        /// ExtraLight  "Specifies an extra-light weight of 200."
        /// UltraLight  "Specifies an ultra-light weight of 200."
        /// Light       "Specifies a light weight of 300."
        /// Normal      "Specifies a normal weight of 400."
        /// Regular     "Specifies a regular weight of 400."
        /// Medium      "Specifies a medium weight of 500."
        /// DemiBold    "Specifies a demi-bold weight of 600."
        /// SemiBold    "Specifies a semi-bold weight of 600."
        /// Bold        "Specifies a bold weight of 700."
        /// ExtraBold   "Specifies an extra-bold weight of 800."
        /// UltraBold   "Specifies an ultra-bold weight of 800."
        /// Black       "Specifies a black weight of 900."
        /// Heavy       "Specifies a heavy weight of 900."
        /// ExtraBlack  "Specifies an extra-black weight of 950."
        /// UltraBlack  "Specifies an ultra-black weight of 950."
        ///
        /// For more information see the FontWeight MSDN documentation.
        ///
        /// </remarks>
        public FontWeight FontWeight
        {
            get { return (FontWeight)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the radius used to draw the ellipse that makes up the box of the label.
        /// </summary>
        [DefaultValue(Double.NaN)]
        public double RadiusX
        {
            get { return (double)GetValue(RadiusXProperty); }
            set { SetValue(RadiusXProperty, value); }
        }

        /// <summary>
        /// Gets or sets the radius used to draw the ellipse that makes up
        /// the box of the label.
        /// </summary>
        [DefaultValue(Double.NaN)]
        public double RadiusY
        {
            get { return (double)GetValue(RadiusYProperty); }
            set { SetValue(RadiusYProperty, value); }
        }

        /// <summary>
        /// Gets or sets a Drawing that appears at the end of the attach point
        /// line of the label any where the attach point of the wellboreitem is.
        /// </summary>
        public Drawing AttachPointDrawing
        {
            get { return (Drawing)GetValue(AttachPointDrawingProperty); }
            set { SetValue(AttachPointDrawingProperty, value); }
        }

        [DefaultValue(false)]
        public bool IsAnchored
        {
            // Also reports anchored whenever a top depth is set, even if the flag is off. The
            // setter compares the flag only. Turning it off clears both depths; turning it on
            // captures the current depth.
            get { return isAnchored || !Double.IsNaN(topAnchorDepth); }
            set
            {
                if (isAnchored == value)
                {
                    return;
                }

                if (!value)
                {
                    topAnchorDepth = Double.NaN;
                    bottomAnchorDepth = Double.NaN;
                }
                isAnchored = value;
                UpdateAnchorDepth();
                InvalidateMeasure();
                if (labelTrack != null)
                {
                    labelTrack.InvalidateVisual();
                }

                OnPropertyChanged("IsAnchored");
            }
        }

        [DefaultValue(Double.NaN)]
        public double TopAnchorDepth
        {
            get
            {
                // Reading has a side effect: an anchored label with no depth yet takes the depth
                // of its current Y.
                UpdateAnchorDepth();
                return topAnchorDepth;
            }
            set
            {
                topAnchorDepth = value;
                InvalidateMeasure();
                if (labelTrack != null)
                {
                    labelTrack.InvalidateVisual();
                }
                OnPropertyChanged("TopAnchorDepth");
            }
        }

        [DefaultValue(Double.NaN)]
        public double BottomAnchorDepth
        {
            get { return bottomAnchorDepth; }
            set
            {
                bottomAnchorDepth = value;
                InvalidateMeasure();
                if (labelTrack != null)
                {
                    labelTrack.InvalidateVisual();
                }
                OnPropertyChanged("BottomAnchorDepth");
            }
        }

        internal double LabelSize
        {
            get { return (double)GetValue(LabelSizeProperty); }
            // Calls the base SetValue so LabelSize stays on the label and is not redirected to the
            // item.
            set { base.SetValue(LabelSizeProperty, value); }
        }
        [Obsolete("Not recommended to use.")]
        public double ZoomFactor
        {
            get { return LabelSize / 2; }
        }
        #endregion Public properties
        #endregion Public functions and properties

        #region Protected methods
        /// <summary>
        /// Raises the Initialized event.
        /// </summary>
        /// <param name="e">Data about the event.</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The border defaults to the connection pen. Through the redirected SetValue this
            // value is written to the item.
            BorderPen = LineConnectionPen;
            // LabelSize follows LabelsSize of the nearest Wellbore ancestor. Without one the
            // binding has no source and the default 0 applies.
            SetBinding(LabelSizeProperty, new Binding("LabelsSize")
            {
                RelativeSource =
                    new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Wellbore), 1)
            });
        }
        /// <summary>
        /// Called by the control when it needs to dispose of its resources.
        /// </summary>
        internal void Dispose()
        {
            widthDescriptor.RemoveValueChanged(this, Size_Changed);
            heightDescriptor.RemoveValueChanged(this, Size_Changed);
            if (LabelTrack == null) return;

            LabelTrack.Children.Remove(this);
        }

        /// <summary>
        /// Hides DependencyObject.GetValue for calls made inside this class. A value set locally on
        /// the label wins. Otherwise the value is read from the labeled item when that item is a
        /// DependencyObject, so the label takes its styling from the item. If the item gives null
        /// or NaN, the label's own value (usually the default) is used instead.
        /// </summary>
        private object GetValue(DependencyProperty dp)
        {
            object value;

            if (DependencyPropertyHelper.GetValueSource(this, dp).BaseValueSource == BaseValueSource.Local)
            {
                value = base.GetValue(dp);
            }
            else
            {
                var dpobj = item as DependencyObject ?? this;
                value = dpobj.GetValue(dp);
                var doubleValue = value as double?;
                if (value == null || (doubleValue != null && Double.IsNaN((double)doubleValue)))
                {
                    value = base.GetValue(dp);
                }
            }
            return value;
        }
        /// <summary>
        /// Hides DependencyObject.SetValue for calls made inside this class. The value is written
        /// to the item when there is one, not to the label, so styling set through the label's
        /// public properties lands on the item. Font, radius and foreground changes alter the text
        /// size and so invalidate measure; every change invalidates the visual.
        /// </summary>
        private void SetValue(DependencyProperty dp, object value)
        {
            var itemOrThis = item as DependencyObject ?? this;
            itemOrThis.SetValue(dp, value);
            if (dp.Equals(FontSizeProperty) || dp.Equals(FontFamilyProperty) ||
                dp.Equals(FontStretchProperty) || dp.Equals(FontStyleProperty) ||
                dp.Equals(FontWeightProperty) || dp.Equals(RadiusXProperty) || dp.Equals(RadiusYProperty) || dp.Equals(ForegroundProperty))
            {
                InvalidateMeasure();
            }
            InvalidateVisual();
        }
        /// <summary>
        /// Brings the label to front of track.
        /// </summary>
        public void BringToFront()
        {
            if (LabelTrack == null)
            {
                return;
            }
            // Moving the label to the end of the children draws it above the others.
            LabelTrack.Children.Remove(this);
            LabelTrack.Children.Add(this);
        }

        /// <summary>
        /// Make sure that label can be shown. It can be hidden if it is overlapped with another label.
        /// </summary>
        public void ForceVisible()
        {
            isforceVisible = true;
            if (labelTrack != null && !IsInBounds && item != null)
            {
                // Recomputes positionReference so the label lands near the viewport top. Example:
                // viewport top 300, attach top 100, attach height 400, item height 40 gives
                // 200/400 + 40/400 * 0.5 = 0.55. isforceVisible is never cleared in this class, so
                // the label stays shown even when its item scrolls out.
                positionReference = (labelTrack.ViewPort.Top - item.LabelAttachBounds.Top) / item.LabelAttachBounds.Height + item.Height / item.LabelAttachBounds.Height * 0.5;
                InvalidateVisual();
            }
            visible = true;
        }
        /// <summary>
        /// Returns the string representation of the label.
        /// </summary>
        /// <returns>The text of the label</returns>
        public override string ToString()
        {
            return Text;
        }
        internal void UpdatePositions()
        {
            // Both steps need a track with a wellbore.
            UpdatePosition();
            UpdateConnectionPosition();
        }

        protected override Int32 VisualChildrenCount
        {
            get
            {
                // if there is no content control as visual child we return 0
                return contentControl != null ? 1 : 0;
            }
        }

        protected override IEnumerator LogicalChildren
        {
            get
            {
                // Track logical children
                return LogicalChildrenHelper.GetEnumerator(this);
            }
        }

        protected override Visual GetVisualChild(Int32 index)
        {
            if (index != 0)
            {
                return base.GetVisualChild(index);
            }
            // return contentControl as visual child at index 0
            return contentControl;
        }

        /// <summary>
        /// MeasureOverride
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            double availableSizeWidth = availableSize.Width;

            // A negative width gives an empty label.
            if (availableSizeWidth < 0.0)
            {
                return new Size(0.0, 0.0);
            }
            if (contentControl == null)
            {
                //Compute the required size of the border and text based on the available size.
                //Size of border et text are computed based on the margin already:availableSize - 2 * margin
                double availableWidth = availableSizeWidth - 2 * MarginSize;
                double availableHeight = availableSize.Height - 2 * MarginSize;
                // Floors the text limits at 0.1 so FormattedText never receives a zero or negative
                // maximum when the margin eats all the space.
                if (availableWidth <= 0)
                {
                    availableWidth = 0.1;
                }

                if (availableHeight <= 0)
                {
                    availableHeight = 0.1;
                }

                Typeface typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
                // The culture is fixed to en-us. The font grows by a quarter of LabelSize, e.g.
                // FontSize 12 with LabelSize 8 draws at 14. Long text is cut with an ellipsis once
                // it hits the width limit.
                formattedText = new FormattedText(Text ?? "",
                                                  System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                                                  FlowDirection.LeftToRight, typeface, FontSize + LabelSize / 4, Foreground)
                {
                    Trimming = TextTrimming.CharacterEllipsis
                };
                if (!Double.IsInfinity(availableWidth))
                {
                    // A circular label may use the whole width. Other labels reserve 2 * RadiusX
                    // for the rounded or pointed ends, unless RadiusX is NaN. The limit never
                    // drops below MarginSize. Example: available 100, margin 2, RadiusX 6 gives
                    // 100 - 4 - 12 = 84.
                    formattedText.MaxTextWidth = IsCircular ? Math.Max(MarginSize, availableWidth - (IsCircular || Double.IsNaN(RadiusX) ? 0 : 2 * (RadiusX + LabelSize / 2)))
                        : Math.Max(MarginSize, availableWidth - (IsCircular || Double.IsNaN(RadiusX) ? 0 : 2 * RadiusX));
                }
                if (!Double.IsInfinity(availableHeight))
                {
                    formattedText.MaxTextHeight = availableHeight;
                }

                // Wrapped text in a circle (taller than two font heights) is centred. Everything
                // else uses the track's alignment, so LabelTrack must be set before a text label
                // is measured.
                formattedText.TextAlignment = IsCircular
                                            && ((FontSize + LabelSize / 4) * 2 < formattedText.Height)
                                                ? TextAlignment.Center : (TextAlignment)LabelTrack.TextHorizontalAlignment;
                //the border is considered to have a margin, we have to add it top the size
                Size boundingBoxSize = IsCircular ? new Size(formattedText.Width + 2 * MarginSize,
                                  formattedText.Height + 2 * MarginSize) :
                                   new Size(formattedText.Width + (Double.IsNaN(RadiusX) ? 0 : 2 * RadiusX) + 2 * MarginSize,
                                  formattedText.Height + 2 * MarginSize);

                // Text offset that centres it inside the measured box. OnRender relies on this
                // value for alignments it does not recompute.
                fontBounds = new Rect(new Point((boundingBoxSize.Width - formattedText.Width) / 2,
                    (boundingBoxSize.Height - formattedText.Height) / 2),
                    new Size(formattedText.Width, formattedText.Height));

                //returned measured size for this control
                return boundingBoxSize;
            }
            // content control to measure and return desired size
            contentControl.Measure(availableSize);
            // Hosted content is measured without the label margin; its desired size is the label
            // size.
            return (contentControl.DesiredSize);
        }

        /// <summary>
        /// ArrangeOverride
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (contentControl != null)
            {
                //If the label hosts a content control, arrange it based on the final size computed.
                contentControl.Arrange(new Rect(finalSize));
            }

            // Return of instance of type Size, representing the actual size that was used by the derived type.
            return base.ArrangeOverride(finalSize);
        }

        private void UpdatePosition()
        {
            rotationAngle = 0;
            if (LabelTrack == null)
            {
                return;
            }

            // A label in the left track is right-aligned to the viewport when in trajectory view
            // or when it has a fixed Width. Every other label starts at the viewport's left edge.
            location.X = labelTrack.Position == LabelTrackPosition.LeftOfWellbore &&
                    (labelTrack.Wellbore.IsTrajectoryView || !Double.IsNaN(Width))
                        ? labelTrack.ViewPort.Right - DesiredSize.Width
                        : labelTrack.ViewPort.Left;

            // && binds tighter than ||. A label with no item, or an anchored label on a wellbore,
            // is placed at the Y of its top anchor depth through the clamping Location setter.
            if (item == null || isAnchored && labelTrack.Wellbore != null)
            {
                Location = new Point(location.X, labelTrack.Wellbore.Transform.ToYWellbore(TopAnchorDepth));
            }
            else if (!LabelTrack.IsAutoLayout) location.Y = item.LabelAttachBounds.Height * positionReference + item.LabelAttachBounds.Top - DesiredSize.Height;
        }

        #region Private methods

        private void UpdateConnectionPosition()
        {
            if (item == null)
            {
                visible = new Rect(labelTrack.Wellbore.Transform.ToXWellbore(0),
                    labelTrack.Wellbore.Transform.ToYWellbore(TopAnchorDepth),
                    0,
                    0).IntersectsWith(labelTrack.Wellbore.Transform.Viewport) || isforceVisible;
                maxPtWellboreItem = labelTrack.Wellbore.Transform.Viewport.Bottom;
                minPtWellboreItem = labelTrack.Wellbore.Transform.Viewport.Top;
            }
            else
            {
                Rect nextPosition = item.LabelAttachBounds;

                // Empty bounds leave the previous attach values in place.
                if (nextPosition.IsEmpty)
                {
                    return;
                }

                // Visibility is tested with the bounds moved to ToXWellbore(0), not at the item's
                // own X.
                nextPosition.X = labelTrack.Wellbore.Transform.ToXWellbore(0);

                var boolVisible = nextPosition.IntersectsWith(labelTrack.Wellbore.Transform.Viewport);
                if (item.TubularString != null)
                {
                    // A disabled tubular string hides its labels unless forced visible.
                    boolVisible &= item.TubularString.IsEnabled;
                }
                visible = boolVisible || isforceVisible;

                // The attach range is the part of the item inside the viewport.
                maxPtWellboreItem = Math.Min(item.LabelAttachBounds.Bottom, labelTrack.Wellbore.Transform.Viewport.Bottom);
                minPtWellboreItem = Math.Max(item.LabelAttachBounds.Top, labelTrack.Wellbore.Transform.Viewport.Top);
            }
            // Attach height on the item: the middle of the visible span, 5 below its top, or 10
            // above its bottom. If the span is too short for the chosen offset, the middle is
            // used. Example: min 100, max 106, bottom mode gives 96, which is below 100, so 103 is
            // used.
            attachY = isAttachMiddle ? (maxPtWellboreItem + minPtWellboreItem) / 2 :
                isAttachTop ? minPtWellboreItem + 5 : maxPtWellboreItem - 10;

            if (attachY < minPtWellboreItem)
            {
                attachY = (maxPtWellboreItem + minPtWellboreItem) / 2;
            }
            // The allowed range is narrowed by 5 at each end, after attachY is computed. A span of
            // 10 or less collapses to a 1-pixel range at its midpoint. Example: min 100, max 108
            // becomes max 104, min 103.
            if (minPtWellboreItem + 5 < maxPtWellboreItem - 5)
            {
                minPtWellboreItem += 5;
                maxPtWellboreItem -= 5;
            }
            else
            {
                maxPtWellboreItem = (maxPtWellboreItem + minPtWellboreItem) / 2;
                minPtWellboreItem = maxPtWellboreItem - 1;
            }
            itemAttachPoint.Y = attachY;
            itemAttachPoint.X = GetItemAttachPointX(itemAttachPoint.Y);
        }
        /// <summary>
        /// Calculates the attach point x for the particular attach poin y. If it is a tubular string, buffer offset is added.
        /// </summary>
        /// <param name="itemAttachPointY">y ordinate of the attach point.</param>
        /// <returns>X ordinate of the attach point.</returns>
        internal double GetItemAttachPointX(double itemAttachPointY)
        {
            if (item == null)
            {
                return labelTrack.Wellbore.Transform.ToXWellbore(0);
            }
            double itemtubularstringbuffer = item.GetTubularStringOffsetAtWellboreY(itemAttachPointY);

            if (isAttachCenter)
            {
                return (item.LabelAttachBounds.Right + item.LabelAttachBounds.Left) / 2
                    + itemtubularstringbuffer;
            }
            // Left-track labels attach at the item's left edge minus the offset, the rest at the
            // right edge plus it.
            return (LabelTrack.Position == LabelTrackPosition.LeftOfWellbore) ?
                item.LabelAttachBounds.Left - horizontalAttachOffset + itemtubularstringbuffer :
                item.LabelAttachBounds.Right + horizontalAttachOffset + itemtubularstringbuffer;
        }

        private void ProposeNewPosition(Point position)
        {
            double newTop = position.Y;

            // Only the vertical position is clamped to the viewport; X is taken as given. A label
            // that would cross the bottom is pulled up by its height plus the shadow's vertical
            // offset, so the shadow stays visible too.
            if (newTop + DesiredSize.Height >= labelTrack.ViewPort.Bottom)
            {
                newTop = labelTrack.ViewPort.Bottom - DesiredSize.Height - Math.Abs(ShadowOffset.Height);
            }
            else if (newTop < labelTrack.ViewPort.Top + 0)
            {
                newTop = labelTrack.ViewPort.Top;
            }
            location = new Point(position.X, newTop);
            if (item == null)
            {
                return;
            }
            // Stores the inverse of the placement formula in UpdatePosition, so a dragged label
            // keeps its relative spot on the item when the view rescales. Example: Y 260, height
            // 20, Top 100, Height 200 gives 0.9.
            positionReference = (location.Y + DesiredSize.Height - item.LabelAttachBounds.Top) / item.LabelAttachBounds.Height;
        }
        #endregion Private methods

        /// <summary>
        /// OnRender
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // && binds tighter than ||. Nothing is drawn, connector included, when the item's
            // label is hidden, the label is not visible or collapsed, or it has no area yet.
            if (Item != null && !Item.IsLabelVisible || !visible || Visibility != Visibility.Visible ||
                ActualWidth <= 0 || ActualHeight <= 0)
            {
                return;
            }

            Pen borderPen = BorderPen;
            Brush backgroundBrush = Background;
            Pen lineConectionPen = LineConnectionPen;

            if (LabelTrack != null)
            {
                //find the point of item attach in Wellbore
                Point itemAttachPointInWellbore =
                    labelTrack.Wellbore.TranslatePoint(itemAttachPoint, this);
                //find the point where the item attch
                Point attachPointInLabel = labelTrack.TranslatePoint(LabelAttachPoint, this);
                if (item != null && item.TubularString != null)
                {
                    // A tubular string shifts the whole label sideways by LabelsOffset, so the
                    // connector's label end moves with it.
                    attachPointInLabel.X += item.TubularString.LabelsOffset;
                }

                if (item != null && LineConnectionPen != null)
                {
                    //in the case of symbol adjust line will be limited to borders of label
                    if (IsCircular)
                    {
                        // A circular label shortens the connector so it ends at the circle's edge,
                        // less half the pen width. Example: length 50, RadiusX 10, LabelSize 4,
                        // pen 2 gives (50 - 12 - 1) / 50 = 0.74, a line of 37.
                        var unitvector = attachPointInLabel - itemAttachPointInWellbore;
                        var proportion = (unitvector.Length - (RadiusX + (LabelSize) / 2) - lineConectionPen.Thickness / 2) / unitvector.Length;
                        unitvector.X *= proportion;
                        unitvector.Y *= proportion;
                        attachPointInLabel = itemAttachPointInWellbore + unitvector;


                    }
                    var thisLineThickness = lineConectionPen.Thickness / 2;

                    // Snaps the connector to device pixels. This push is popped last, after the
                    // attach drawing's two transforms, so the pops must stay in this order.
                    drawingContext.PushGuidelineSet(new GuidelineSet(new double[] {
                        itemAttachPointInWellbore.X - thisLineThickness,
                        attachPointInLabel.X -thisLineThickness},
                            new double[] {
                                itemAttachPointInWellbore.Y - thisLineThickness,
                        attachPointInLabel.Y - thisLineThickness}));
                    drawingContext.DrawLine(lineConectionPen, itemAttachPointInWellbore, attachPointInLabel);
                    //Render the attachpointdrawing if any
                    if (AttachPointDrawing != null)
                    {
                        //to apply rotation of label we set the rendering context:
                        //first put the context is the center of the drawing:itemAttachPointInWellbore
                        drawingContext.PushTransform(new TranslateTransform(itemAttachPointInWellbore.X, itemAttachPointInWellbore.Y));
                        //apply the rotation
                        Vector b = itemAttachPointInWellbore - attachPointInLabel;
                        // Angle from the label toward the item. The attach drawing is drawn at the
                        // item point with its X axis rotated along the connector, pointing away
                        // from the label.
                        double d = Math.Atan2(b.Y, b.X);

                        // RotateTransform takes degrees, so the radian angle is converted.
                        drawingContext.PushTransform(new RotateTransform(180 / Math.PI * d));
                        //draw the drawing
                        drawingContext.DrawDrawing(AttachPointDrawing);
                        //restore
                        drawingContext.Pop();
                        drawingContext.Pop();
                    }
                    drawingContext.Pop();
                }
            }

            var box = new Rect(0, 0, ActualWidth, ActualHeight);
            if (item != null && item.TubularString != null)
            {
                box.Offset(item.TubularString.LabelsOffset, 0);
            }
            // The shadow is the same shape drawn first at ShadowOffset, then the box is moved
            // back. It is skipped only for null or the Brushes.Transparent instance itself,
            // compared by reference.
            if (ShadowBrush != Brushes.Transparent && ShadowBrush != null)
            {
                box.Offset(ShadowOffset.Width, ShadowOffset.Height);
                drawingContext.PushGuidelineSet(new GuidelineSet(new double[] {
                        0,
                        box.Width}, new double[] {
                         0,
                         box.Height}));
                if (contentControl == null)
                {
                    RenderBoundingBox(drawingContext, ShadowBrush, null, box);
                }
                else
                {
                    //Draw the shadow based on the calculated margin points
                    drawingContext.DrawRectangle(ShadowBrush, null, box);
                }
                drawingContext.Pop();
                box.Offset(-ShadowOffset.Width, -ShadowOffset.Height);
            }

            // Hosted content draws itself, so only the connector and the shadow are drawn here.
            if (contentControl != null) return;

            double buffer = 0;
            if (item != null && item.TubularString != null)
            {
                buffer = item.TubularString.LabelsOffset;
            }
            //Draw the border
            if (borderPen != null)
            {
                var borderThickness = borderPen.Thickness / 2;
                drawingContext.PushGuidelineSet(new GuidelineSet(new double[] { -borderThickness, ActualWidth + borderThickness},
              new double[] { -borderThickness , ActualHeight + borderThickness }));
                RenderBoundingBox(drawingContext, backgroundBrush, borderPen, box);
                drawingContext.Pop();
            }

            // Recomputes the text position with the tubular offset. Circular and Stretch labels
            // are centred both ways, and Center keeps the measured Y. Other alignments keep the
            // position from measure, which has no offset.
            if (IsCircular)
            {
                fontBounds = new Rect(new Point((ActualWidth - formattedText.Width) / 2 + buffer,
                                  (ActualHeight - formattedText.Height) / 2),
                                  new Size(formattedText.Width, formattedText.Height));
            }

            else
            {
                if (this.HorizontalAlignment == HorizontalAlignment.Center)
                {
                    fontBounds = new Rect(new Point((ActualWidth - formattedText.Width) / 2 + buffer,
                        fontBounds.Y),
                                      new Size(formattedText.Width, formattedText.Height));
                }

                else if (this.HorizontalAlignment == HorizontalAlignment.Stretch)
                {
                    fontBounds = new Rect(new Point((ActualWidth - formattedText.Width) / 2 + buffer,
                        (ActualHeight - formattedText.Height) / 2),
                                        new Size(formattedText.Width, formattedText.Height));
                }
            }

            //Draw formatted text
            drawingContext.DrawText(formattedText, fontBounds.TopLeft);
        }

        /// <summary>
        /// Render the drawingContext with the given geometry parameters
        /// </summary>
        /// <param name="drawingContext">current drawingcontext</param>
        /// <param name="brush">brush to draw the box</param>
        /// <param name="pen">pen to draw the border of the box, if null no border will be drawn</param>
        /// <param name="rect">bounds of the box</param>
        private void RenderBoundingBox(DrawingContext drawingContext, Brush brush, Pen pen, Rect rect)
        {
            double margin1 = RadiusX + LabelSize / 2;
            double margin2 = RadiusY + LabelSize / 2;

            // A positive end radius with no vertical radius gives a box with pointed ends at
            // mid-height instead of rounded corners. Example: a 60 x 20 box with margin 6 runs
            // (6,0), (54,0), (60,10), (54,20), (6,20), (0,10).
            if (margin1 > 0 && (Double.IsNaN(margin2) || DoubleUtil.AreClose(margin2, 0)))
            {
                //We want to have bot corner of the label with margin to interpolate
                StreamGeometry s = new StreamGeometry();
                using (StreamGeometryContext sgc = s.Open())
                {
                    sgc.BeginFigure(new Point(rect.Left + margin1, (rect.Top)), true, true);
                    sgc.LineTo(new Point(rect.Right - margin1, rect.Top), true, true);
                    sgc.LineTo(new Point(rect.Right, rect.Top + rect.Height / 2), true, true);
                    sgc.LineTo(new Point(rect.Right - margin1, rect.Bottom), true, true);
                    sgc.LineTo(new Point(rect.Left + margin1, rect.Bottom), true, true);
                    sgc.LineTo(new Point(rect.Left, rect.Top + rect.Height / 2), true, true);
                    sgc.LineTo(new Point(rect.Left + margin1, rect.Top), true, true);
                }
                drawingContext.DrawGeometry(brush, pen, s);
                return;
            }

            // A NaN radius means no rounding.
            margin1 = Double.IsNaN(margin1) ? 0 : margin1;
            margin2 = Double.IsNaN(margin2) ? 0 : margin2;
            drawingContext.DrawRoundedRectangle(brush, pen, rect, margin1, margin2);
        }

        private void UpdateAnchorDepth()
        {
            if (IsAnchored)
            {
                if (double.IsNaN(topAnchorDepth) && labelTrack != null)
                {
                    // Converts the current screen Y to a depth, so anchoring keeps the label where
                    // it is now.
                    topAnchorDepth = labelTrack.Wellbore.Transform.ToDepth(location.Y);
                }
            }
            else
            {
                topAnchorDepth = Double.NaN;
                bottomAnchorDepth = Double.NaN;
            }
        }

        private static void contextMenu_Opened(object sender, RoutedEventArgs e)
        {
            // Runs on every open of the shared menu, so the headers must be refreshed for the
            // label that opened it.
            if (sender != contextMenu) return;

            var label = contextMenu.PlacementTarget as WellboreLabel;
            if (label == null) return;

            anchorMenuItem.Header = WellboreResourceManager.GetInstance().GetString(
                label.IsAnchored ? "RemoveAnchorMenuText" : "AnchorMenuText");
            moveLabelMenuItem.Header = WellboreResourceManager.GetInstance().GetString(
                label.LabelTrack.Position == LabelTrackPosition.LeftOfWellbore ? "MoveLabelRight" : "MoveLabelLeft");
        }
        private static void moveLabelMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (sender != moveLabelMenuItem) return;

            var label = contextMenu.PlacementTarget as WellboreLabel;
            if (label == null) return;
            // Moves the label to the other side: a left-track label gets index 0, any other gets
            // index 1.
            label.Item.LabelTrackIndex = label.LabelTrack.Position == LabelTrackPosition.LeftOfWellbore ? 0 : 1;
        }

        private static void hideLabelMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (sender != hideLabelMenuItem) return;

            var label = contextMenu.PlacementTarget as WellboreLabel;
            if (label == null) return;

            // A label with an item is hidden through the item's flag. A free label is collapsed
            // and the track re-arranged to free its space.
            if (label.Item != null)
            {
                label.Item.IsLabelVisible = false;
            }
            else
            {
                label.Visibility = Visibility.Collapsed;
                label.labelTrack.InvalidateArrange();
            }
        }

        private static void anchorMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (sender != anchorMenuItem) return;

            var label = contextMenu.PlacementTarget as WellboreLabel;
            if (label == null) return;

            label.IsAnchored = !label.IsAnchored;
        }
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Only Visibility is reported here; the other properties report through their metadata
            // callbacks.
            if (e.Property != VisibilityProperty)
            {
                return;
            }
            OnPropertyChanged(e.Property.Name);
        }
        private void OnPropertyChanged(string propertyName)
        {
            // No change events while the wellbore is updating.
            if (Item != null && Item.Wellbore != null && Item.Wellbore.IsUpdating)
            {
                return;
            }
            RaiseEvent(new PropertyChangedEventArgs(propertyName,
                Wellbore.PropertyChangedEvent, this));
        }
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The properties are registered for FrameworkElement, so this callback also fires for
            // items holding the values; those are ignored.
            var label = d as WellboreLabel;
            if (label == null)
            {
                return;
            }
            label.OnPropertyChanged(e.Property.Name);
        }
        private static void OnLabelSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var label = d as WellboreLabel;
            // Resizes only a label that is circular at the old LabelSize, so the circle diameter
            // follows LabelSize. Example: RadiusX 10 and old size 4 give 24 x 24; new size 8 gives
            // 28 x 28. Labels with any other size are left alone.
            if (label == null || (label.Width != 2 * (label.RadiusX + (double)e.OldValue / 2) ||
                label.Height != 2 * (label.RadiusX + (double)e.OldValue / 2)))
            {
                return;
            }
            var i = 2 * (label.RadiusX + (double)e.NewValue / 2);
            label.Width = i;
            label.Height = i;
        }
        private static void OnRadiusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BaseWellboreItem item = d as BaseWellboreItem;
            WellboreLabel label = item == null ? null : item.Label;

            // This runs for whichever object owns the radius value, which is normally the item
            // because the redirected SetValue writes there. It only resizes a label that is still
            // sized at the bare 2 * RadiusX. It then grows the label by LabelSize so the circle
            // includes the zoom margin, and a negative diameter is clamped to 0.
            if (label != null && label.LabelSize != 0 && label.Width == 2 * label.RadiusX && label.Height == 2 * label.RadiusX)
            {
                var size = 2 * (label.RadiusX + label.LabelSize / 2);
                if (size >= 0)
                {
                    label.Width = size;
                    label.Height = size;
                }
                else
                {
                    label.Width = 0;
                    label.Height = 0;
                }
            }
            var label2 = d as WellboreLabel;
            if (label2 == null)
            {
                return;
            }
            label2.OnPropertyChanged(e.Property.Name);
        }
        private static object CoerceLabelSize(DependencyObject d, object value)
        {
            var label = d as WellboreLabel;
            var val = (double)value;
            // Rejects a LabelSize that would make the effective font size (FontSize + LabelSize /
            // 4) zero or negative, or a circular diameter negative. Returning UnsetValue keeps the
            // previous value. Example: with FontSize 12, a LabelSize of -48 is rejected.
            return label == null || (!(label.FontSize + val / 4 <= 0) &&
                    !(label.IsCircular && 2 * (label.RadiusX + (double)value / 2) < 0)) ? value : DependencyProperty.UnsetValue;
        }
        private void Size_Changed(object sender, EventArgs e)
        {
            // Only reacts when Width and Height were set to exactly 2 * RadiusX and LabelSize is
            // non-zero, and then widens both by LabelSize. Example: RadiusX 10, LabelSize 4, Width
            // set to 20 becomes 24. The resize fires this handler again, but 24 is no longer 20,
            // so it stops there.
            if (sender == null || !sender.Equals(this)
                || LabelSize == 0 || (Width != 2 * RadiusX || Height != 2 * RadiusX))
            {
                return;
            }
            var i = 2 * (RadiusX + LabelSize / 2);
            if (i >= 0)
            {
                Width = i;
                Height = i;
            }
            else
            {
                Width = 0;
                Height = 0;
            }
        }
        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            // The ContextMenu property is never serialized; it is set by the label itself.
            if (dp == FrameworkElement.ContextMenuProperty)
            {
                return false;
            }

            // Otherwise, do the default implementation, which will check that the value isn't the default
            return base.ShouldSerializeProperty(dp);
        }
        #endregion Protected methods
    }
}
