/*
 * Hosts a Wellbore element inside a WPF Canvas and turns mouse, wheel and drag-and-drop input into
 * selection, item dragging, label dragging, rubber-band selection and depth zooming on that
 * wellbore. The interaction in progress is held in the mode field, with dragState and prevMode.
 * Mouse down picks a mode, mouse move updates the wellbore's drag or zoom state and redraws an
 * overlay through RenderDrag, and mouse up commits the gesture and returns to None or SelectPath.
 * Selection is cached in selectionList, rebuilt lazily whenever selectionListInvalid is set, and
 * drives a single resize adorner. The canvas also re-raises the wellbore's events as its own,
 * renders itself to bitmap and XPS files, and runs staggered run-in animations of tubular strings
 * that can be recorded frame by frame into a movie file.
 */
#region
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Xps.Packaging;
using DashStyle = System.Windows.Media.DashStyle;
using Point = System.Windows.Point;

#endregion

namespace Velroren.Ocean.UI.WellboreSchematic
{
	/// <summary>
	/// The hosted Wellbore is inserted at the child index its predecessor had, which is 0 on first
	/// assignment, so the zoom labels, magnifier host and drag overlay added around it stay drawn
	/// above the diagram.
	/// </summary>
	public class WellboreSchematicCanvas : Canvas
	{
		/// <summary>
		/// Interaction state held in mode. SelectPath is the only mode kept across a zoom or label
		/// drag, through prevMode; every other gesture returns to None when it ends.
		/// </summary>
		private enum WellboreControlMode
		{
			None,
			Identify,
			EditItem,
			SelectPath,
			DragMode,
			ZoomMode,
			DragLabelMode,
			DragPathLabelMode,
			RubberbandSelect
		}

		/// <summary>
		///     This class is required to support mouse-based hit testing of the
		///     visuals in the drag drop container.
		/// </summary>
		internal class MyVisualHost : FrameworkElement
		{
			/// <summary>
			/// The single visual this host exposes to WPF rendering and hit testing.
			/// </summary>
			private readonly Visual visual;

			/// <summary>
			/// Registers the visual both as a visual and as a logical child, so it renders inside
			/// this element and mouse hit tests can reach it.
			/// </summary>
			public MyVisualHost(Visual v)
			{
				visual = v;
				AddVisualChild(visual);
				AddLogicalChild(visual);
			}

			/// <summary>
			/// Always one child, so the layout and render passes see exactly the wrapped visual.
			/// </summary>
			protected override int VisualChildrenCount
			{
				get { return 1; }
			}

			/// <summary>
			/// The index is ignored because VisualChildrenCount reports one child, so WPF only ever
			/// asks for index 0.
			/// </summary>
			protected override Visual GetVisualChild(int index)
			{
				return visual;
			}
		}

		/// <summary>
		/// Two-step gesture state shared by DragMode and ZoomMode. Propose means the button is down
		/// but nothing has happened yet; Accept means the gesture is live and will be committed on
		/// mouse up.
		/// </summary>
		private enum DragState
		{
			Propose,
			Accept
		}

		#region Member Variables

		/// <summary>
		/// Pixels the pointer must move, in X or Y, from dragModeStartPoint before an item or label
		/// drag begins. Pressing at (100,100) and moving to (103,100) starts nothing, since the
		/// difference 3 is not greater than 3; moving to (104,100) starts the drag.
		/// </summary>
		private const int Tolerance = 3;

		/// <summary>
		/// Read by CanDrag; when false, clicking an item still selects it but never enters
		/// DragMode.
		/// </summary>
		private bool isDraggingEnabled = true;

		private Wellbore wellbore;

		/// <summary>
		/// The layer the current adorner was added to; it is reset to null by every HideAdorner
		/// call.
		/// </summary>
		private AdornerLayer adornerLayer;
		/// <summary>
		/// At most one adorner exists at a time. ShowAdorner creates it for the whole
		/// selectionList, and HideAdorner removes and disposes it.
		/// </summary>
		private WellboreItemAdorner currentAdorner;

		/// <summary>
		/// Set between BeginUpdate and EndUpdate; while true, OnWellboreItemCreated swallows the
		/// created notification. It is a flag, not a counter, so with nested calls the first
		/// EndUpdate turns events back on.
		/// </summary>
		private bool isIgnoreEvents;

		/// <summary>
		/// Cleared on every preview mouse down and set once a label drag passes Tolerance;
		/// OnPreviewMouseUp only intercepts the button release when it is set.
		/// </summary>
		private bool itemMoved;

		/// <summary>
		/// Last pointer position, in this canvas's coordinates; most handlers translate it into
		/// wellbore coordinates before use.
		/// </summary>
		private Point currentMouseLocation;
		/// <summary>
		/// Top-left corner, in canvas coordinates, of the area the zoom window brush shows.
		/// </summary>
		private Point zoomWindowLocation;

		private bool isMagnifyingGlassVisible;
		private bool isAutoUpdateZoomWindow;
		/// <summary>
		/// Re-entrancy guard for OnContextMenuOpening. The event is re-raised on the item or
		/// wellbore and can come back here while the guard is set.
		/// </summary>
		private bool ignoreEvents;

		/// <summary>
		/// Primary selected item. It can be null while other items are still flagged selected, for
		/// example after a sibling or rubber-band selection.
		/// </summary>
		private BaseWellboreItem selectedItem;

		private WellboreControlMode mode;

		/// <summary>
		/// Mode to return to after a zoom or label drag: SelectPath if that was active, otherwise
		/// None.
		/// </summary>
		private WellboreControlMode prevMode;
		/// <summary>
		/// DepthMappingMode in effect before switching to the Trajectory3D view; OnPropertyChanged
		/// restores it when that view is left.
		/// </summary>
		private DepthMappingMode prevDepthMappingMode;

		/// <summary>
		/// Only meaningful while mode is DragMode or ZoomMode; mouse up resets it to Propose.
		/// </summary>
		private DragState dragState;

		private Label lblTopZoom;
		private Label lblBottomZoom;
		/// <summary>
		/// History for NavigateBackward, created on the first NavigateToWellbore call; its top
		/// entry is the wellbore shown before the current one.
		/// </summary>
		private Stack<Wellbore> navigationStack;
		/// <summary>
		/// Canvas point where the current gesture started. It is the origin for the Tolerance
		/// check, the rubber-band corner and drag item preparation.
		/// </summary>
		private Point dragModeStartPoint;
		/// <summary>
		/// Overlay redrawn by RenderDrag. Its children are the items being dragged, drawn at 60%
		/// opacity above the wellbore.
		/// </summary>
		private readonly DrawingVisual visualDrag;
		/// <summary>
		/// Magnifier circle; CreateZoomBox draws it at the origin and OnMouseMove moves it under
		/// the pointer.
		/// </summary>
		private readonly DrawingVisual visualZoom;

		/// <summary>
		/// Content of the zoom window panel, scaled by zoomWindowFactor.
		/// </summary>
		private readonly DrawingVisual visualZoomWindow;

		/// <summary>
		/// Paints the wellbore into the magnifier. Its viewbox is in absolute units and follows the
		/// pointer.
		/// </summary>
		private readonly VisualBrush zoomBrush;

		/// <summary>
		/// Paints the wellbore into the zoom window, with the viewbox placed by ZoomWindowLocation.
		/// </summary>
		private readonly VisualBrush zoomWindowBrush;

		private bool isReadOnly;

		/// <summary>
		/// Hosts that let the zoom and drag visuals live in Children and be hit-tested.
		/// </summary>
		private readonly MyVisualHost viewZoom;
		private readonly MyVisualHost viewZoomWindow;

		private readonly MyVisualHost viewDrag;
		/// <summary>
		/// Cached list of every wellbore item whose IsSelected is true. It is only cleared and
		/// refilled by RefreshSelectionList, and the adorner holds a reference to this same
		/// instance.
		/// </summary>
		private readonly List<BaseWellboreItem> selectionList;
		/// <summary>
		/// Items moved together during an accepted DragMode gesture; null outside a drag.
		/// </summary>
		private List<BaseWellboreItem> groupDragList;

		private bool isZoomEnabled = true;
		/// <summary>
		/// Default 2 means the zoom window shows its area at twice the canvas size.
		/// </summary>
		private double zoomWindowFactor = 2;
		/// <summary>
		/// Divides zoomBoxRadius to size the magnifier's source area; see OnMouseMove.
		/// </summary>
		private int zoomFactor = 10;
		private int zoomBoxRadius = 100;

		/// <summary>
		/// Set when the wellhead fade finishes. While false, emptying the animations list starts
		/// that fade.
		/// </summary>
		private bool wellHeadAnimationCompleted;
		/// <summary>
		/// Recorder for the current export. It is non-null from DoExportAnimation until
		/// TryCompressAnimationMovieExport finishes.
		/// </summary>
		private AnimationExport animationExport;
		/// <summary>
		/// Background in effect before an export forced white frames; StopAnimationExport puts it
		/// back.
		/// </summary>
		private Brush exportAnimationBackgroundBackup;
		/// <summary>
		/// Created on first GetZoomWindow call; DrawZoomWindow does nothing until it exists.
		/// </summary>
		private Grid zoomWindowPanel;
		/// <summary>
		/// Captures one frame per tick while an export runs.
		/// </summary>
		private DispatcherTimer animationExportTimer;
		/// <summary>
		/// Final movie path; the recorder first writes to a temporary file that is compressed into
		/// this path.
		/// </summary>
		private string animationExportFilePath;
		/// <summary>
		/// Timelines still expected to complete. Several can share a name, and each Completed
		/// removes one. When the list empties, the wellhead fade and then the export countdown
		/// follow.
		/// </summary>
		private readonly List<AnimationTimeline> animations = new List<AnimationTimeline>();
		/// <summary>
		/// Export countdown. -1 keeps recording; individualAnimation_Completed sets it to 2. A tick
		/// at 2 decrements to 1 and captures, a tick at 1 decrements to 0 and captures, and the
		/// next tick at 0 stops recording, so two trailing frames follow the last animation.
		/// </summary>
		private int animationExportTickIndex = -1;

		[SubjectToChange("Not recommended to use")] public bool IsSubSea { get; set; }

		#endregion
		#region Events

		/// <summary>
		///     Occurs when a new wellbore item is about to be docked and made static.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs when a new wellbore item is about to be docked and made static.")]
		public event EventHandler<WellboreEventArgs> WellboreItemDocking;

		/// <summary>
		///     Occurs when a new wellbore item is created.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs when a new wellbore item is created.")]
		public event EventHandler<WellboreEventArgs> WellboreItemCreated;

		/// <summary>
		///     Occurs when a wellbore item is docked to a new location.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs when a wellbore item is docked to a new location.")]
		public event EventHandler<WellboreEventArgs> WellboreItemMoved;

		/// <summary>
		///     Occurs when the wellbore item selection changes.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs when the wellbore item selection changes.")]
		public event EventHandler<WellboreEventArgs> WellboreItemSelected;

		/// <summary>
		///     Occurs when the wellbore items selection changes.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs when the wellbore items selection changes.")]
		public event EventHandler<WellBoreItemSelectingEventArgs> WellboreItemsSelected;

		/// <summary>
		///     Occurs when a wellbore item is about to be deleted.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs when a wellbore item is about to be deleted.")]
		public event EventHandler<WellboreEventArgs> WellboreItemDeleting;

		/// <summary>
		///     Occurs when a wellbore item is deleted.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs when a wellbore item is deleted.")]
		public event EventHandler<WellboreEventArgs> WellboreItemDeleted;

		/// <summary>
		///     Occurs when a wellbore item is being draged.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs when a wellbore item is being draged.")]
		public event EventHandler<WellboreEventArgs> WellboreItemDragStarted;

		/// <summary>
		///     Occurs when a draged wellbore item is being updated.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs when a draged wellbore item is being updated.")]
		public event EventHandler<WellboreEventArgs> WellboreItemDragUpdated;

		/// <summary>
		///     Occurs before the control starts measure pass.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs before the control starts measure pass.")]
		public event EventHandler Measuring;

		/// <summary>
		///     Occurs before navigating to a differernt wellbore.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs before navigating to a differernt wellbore.")]
		public event EventHandler<NavigateToWellboreEventArgs> NavigatingToWellbore;

		/// <summary>
		///     Occurs when a new tubular string was created
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Occurs when a new tubular string was created")]
		public event EventHandler<WellboreTubularAddedEventArgs> TubularStringCreated;

		/// <summary>
		/// Disables the radial / offset thumb for adorners
		/// </summary>
		public bool DisableRadialOffsetThumbForAdorners { get; set; }

		#endregion

		#region Dependency Properties

		/// <summary>
		/// Makes the inherited text properties apply to this element with render invalidation, a
		/// Tahoma 10 default font, and a default style looked up by this type.
		/// </summary>
		static WellboreSchematicCanvas()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof (WellboreSchematicCanvas),
			                                         new FrameworkPropertyMetadata(typeof (WellboreSchematicCanvas)));

			// Reuses TextElement's attached font family property so a value set here inherits down
			// to text drawn inside the wellbore.
			FontFamilyProperty = TextElement.FontFamilyProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsRender = true,
					DefaultValue = new FontFamily("Tahoma")
				});

			// Default size 10 in device-independent units; a change re-renders the canvas rather
			// than re-measuring it.
			FontSizeProperty = TextElement.FontSizeProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsRender = true,
					DefaultValue = 10.0
				});

			FontStretchProperty = TextElement.FontStretchProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsRender = true,
					DefaultValue = FontStretches.Normal
				});

			FontStyleProperty = TextElement.FontStyleProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsRender = true,
					DefaultValue = FontStyles.Normal
				});

			FontWeightProperty = TextElement.FontWeightProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsRender = true,
					DefaultValue = FontWeights.Normal
				});

			// Registers this type as an owner of LayoutTransform with empty metadata;
			// OnPropertyChanged watches the property to keep the adorner scale in step.
			LayoutTransformProperty.AddOwner(typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata());
		}

		#region FontFamily

		/// <summary>
		///     Identifies the FontFamily dependency property.
		/// </summary>
		private static readonly DependencyProperty FontFamilyProperty;

		/// <summary>
		///     Gets or sets the familyName for the wellbore control
		/// </summary>
		[Category("Appearance")]
		public FontFamily FontFamily
		{
			get { return (FontFamily)GetValue(FontFamilyProperty); }
			set { SetValue(FontFamilyProperty, value); }
		}

		#endregion
		#region FontSize

		/// <summary>
		///     Identifies the FontSize dependency property.
		/// </summary>
		private static readonly DependencyProperty FontSizeProperty;

		/// <summary>
		///     Gets or sets the font size for the wellbore control
		/// </summary>
		[Category("Appearance")]
		public double FontSize
		{
			get { return (double)GetValue(FontSizeProperty); }
			set { SetValue(FontSizeProperty, value); }
		}

		#endregion
		#region FontStretch

		/// <summary>
		///     Identifies the FontStretch dependency property.
		/// </summary>
		private static readonly DependencyProperty FontStretchProperty;

		/// <summary>
		///     Gets or sets the font stretch for the wellbore control
		/// </summary>
		[Category("Appearance")]
		public FontStretch FontStretch
		{
			get { return (FontStretch)GetValue(FontStretchProperty); }
			set { SetValue(FontStretchProperty, value); }
		}

		#endregion
		#region FontStyle

		/// <summary>
		///     Identifies the FontStyle dependency property.
		/// </summary>
		private static readonly DependencyProperty FontStyleProperty;

		/// <summary>
		///     Gets or sets the font style for the wellbore control
		/// </summary>
		[Category("Appearance")]
		public FontStyle FontStyle
		{
			get { return (FontStyle)GetValue(FontStyleProperty); }
			set { SetValue(FontStyleProperty, value); }
		}

		#endregion
		#region FontWeight

		/// <summary>
		///     Identifies the FontWeight dependency property.
		/// </summary>
		private static readonly DependencyProperty FontWeightProperty;

		/// <summary>
		///     Gets or sets the font weight for the wellbore control
		/// </summary>
		[Category("Appearance")]
		public FontWeight FontWeight
		{
			get { return (FontWeight)GetValue(FontWeightProperty); }
			set { SetValue(FontWeightProperty, value); }
		}

		#endregion
		#region IsDepthAxisVisible

		/// <summary>
		///     Identifies the IsDepthAxisVisible dependency property.
		/// </summary>
		private static readonly DependencyProperty IsDepthAxisVisibleProperty =
			Wellbore.IsDepthAxisVisibleProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsMeasure = true,
					Inherits = true
				});

		#endregion
		#region DepthAxisWidth

		/// <summary>
		///     Identifies the DepthAxisWidth dependency property.
		/// </summary>
		private static readonly DependencyProperty DepthAxisWidthProperty = Wellbore.DepthAxisWidthProperty.AddOwner(
			typeof (WellboreSchematicCanvas),
			new FrameworkPropertyMetadata
			{
				AffectsMeasure = true,
				Inherits = true,
				DefaultValue = 65.0,
			});

		/// <summary>
		///     Gets or sets the width of the depth axis
		/// </summary>
		[Category("Wellbore Control")]
		[Description("The width of the depth axis")]
		public double DepthAxisWidth
		{
			get { return (double) GetValue(DepthAxisWidthProperty); }
			set { SetValue(DepthAxisWidthProperty, value); }
		}

		#endregion
		#region FadeZoomHeight

		/// <summary>
		///     Identifies the FadeZoomHeight dependency property.
		/// </summary>
		private static readonly DependencyProperty FadeZoomHeightProperty =
			Wellbore.FadeZoomHeightProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsMeasure = true,
					Inherits = true
				});

		#endregion
		#region TrackingReference

		/// <summary>
		///     Identifies the TrackingReference dependency property.
		/// </summary>
		private static readonly DependencyProperty TrackingReferenceProperty =
			Wellbore.TrackingReferenceProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					Inherits = true
				});

		/// <summary>
		///     Identifies the IsTrackingActive dependency property.
		/// </summary>
		private static readonly DependencyProperty IsTrackingActiveProperty =
			Wellbore.IsTrackingActiveProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					Inherits = true
				});

		/// <summary>
		///     Identifies the DepthMappingMode dependency property.
		/// </summary>
		private static readonly DependencyProperty DepthMappingModeProperty = Wellbore.DepthMappingModeProperty.AddOwner(
			typeof (WellboreSchematicCanvas),
			new FrameworkPropertyMetadata
			{
				Inherits = true
			});

		/// <summary>
		///     Sets the reference that is used to make the tracking line.
		/// </summary>
		public double TrackingReference
		{
			get { return (double) GetValue(TrackingReferenceProperty); }
			set { SetValue(TrackingReferenceProperty, value); }
		}

		/// <summary>
		///     Sets the radius (in pixels) of the magnifying glass.
		/// </summary>
		public int ZoomBoxRadius
		{
			// Returning on an unchanged value avoids redrawing the magnifier for no change.
			get { return zoomBoxRadius; }
			set
			{
				if (value == zoomBoxRadius)
				{
					return;
				}
				zoomBoxRadius = value;
				// The circle is drawn once at this radius and moved afterwards, so a new radius
				// needs a redraw.
				CreateZoomBox();
			}
		}

		/// <summary>
		///     Gets or sets the factor by which the view is zoomed in.
		/// </summary>
		public int ZoomFactor
		{
			get { return zoomFactor; }
			// Only read in OnMouseMove, where it divides the integer radius. With radius 100 and
			// factor 10, a 20-pixel square is shown in a 200-pixel circle, a tenfold
			// magnification. A value of 0 makes that integer division throw once the magnifier is
			// visible.
			set { zoomFactor = value; }
		}

		/// <summary>
		///     Gets or sets the factor by which the zoom window is zoomed in.
		/// </summary>
		public double ZoomWindowFactor
		{
			get { return zoomWindowFactor; }
			set
			{
				zoomWindowFactor = value;
				// Uniform scale on the zoom window visual, so a factor of 2 draws the viewed area
				// at double size.
				visualZoomWindow.Transform = new ScaleTransform(value, value);
				DrawZoomWindow();
			}
		}

		/// <summary>
		///     Gets or sets whether the user can drag the tracking line.
		/// </summary>
		public bool IsTrackingActive
		{
			get { return (bool) GetValue(IsTrackingActiveProperty); }
			set
			{
				SetValue(IsTrackingActiveProperty, value);
				// The tracking line is painted by RenderDrag, so the overlay must be redrawn for
				// the change to show.
				RenderDrag();
			}
		}

		/// <summary>
		///     Sets a value that determines the mapping between depth and the 2D display.
		/// </summary>
		[Category("Wellbore Control")]
		public DepthMappingMode DepthMappingMode
		{
			get { return (DepthMappingMode) GetValue(DepthMappingModeProperty); }
			set { SetValue(DepthMappingModeProperty, value); }
		}

		/// <summary>
		///     Gets or sets whether the depth axis is visible.
		/// </summary>
		[Category("Wellbore Control")]
		public bool IsDepthAxisVisible
		{
			get { return (bool) GetValue(IsDepthAxisVisibleProperty); }
			set { SetValue(IsDepthAxisVisibleProperty, value); }
		}

		/// <summary>
		///     Gets or sets whether the magnifying glass is shown.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Show magnifying glass")]
		public bool IsMagnifyingGlassVisible
		{
			get { return isMagnifyingGlassVisible; }
			set
			{
				isMagnifyingGlassVisible = value;
				// CreateZoomBox draws the circle when visible and clears it when hidden.
				CreateZoomBox();
			}
		}

		/// <summary>
		///     Gets or sets whether the zoomWindow is automatically updating on zooming
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Auto updating zoom window")]
		public bool IsAutoUpdateZoomWindow
		{
			get { return isAutoUpdateZoomWindow; }
			set { isAutoUpdateZoomWindow = value; }
		}

		/// <summary>
		///     Gets or sets the wellbore view
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Show wellbore along trajectory")]
		public WellboreView View
		{
			get { return (WellboreView) GetValue(ViewProperty); }
			set { SetValue(ViewProperty, value); }
		}

		/// <summary>
		///     Identifies the View dependency property.
		/// </summary>
		private static readonly DependencyProperty ViewProperty =
			Wellbore.ViewProperty.AddOwner(typeof (WellboreSchematicCanvas),
			                               new FrameworkPropertyMetadata
			                               {
			                               	AffectsMeasure = true,
			                               	Inherits = true
			                               });

		/// <summary>
		///     Gets or sets whether the user can move wellbore items
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Moving items is enabled or not")]
		public bool IsDraggingEnabled
		{
			get { return isDraggingEnabled; }
			set { isDraggingEnabled = value; }
		}

		/// <summary>
		///     Gets or sets the height of the zoom fade-zone
		/// </summary>
		[Browsable(true)]
		[Category("Wellbore Control")]
		[Description("Height of zoom fade")]
		public double FadeZoomHeight
		{
			get { return (double) GetValue(FadeZoomHeightProperty); }
			set { SetValue(FadeZoomHeightProperty, value); }
		}

		/// <summary>
		///     Identifies the MaxViewDepth dependency property.
		/// </summary>
		private static readonly DependencyProperty MaxViewDepthProperty =
			Wellbore.MaxViewDepthProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					Inherits = true
				});

		/// <summary>
		///     Gets or sets the maximum depth to view within the control (in $[depth.unit]).
		/// </summary>
		[Browsable(true)]
		[Category("Wellbore Control")]
		[Description("Maximum View Depth. The items below this depth will not be visible.")]
		public double MaxViewDepth
		{
			get { return (double) GetValue(MaxViewDepthProperty); }
			set { SetValue(MaxViewDepthProperty, value); }
		}

		/// <summary>
		///     Identifies the MinViewDepth dependency property.
		/// </summary>
		private static readonly DependencyProperty MinViewDepthProperty =
			Wellbore.MinViewDepthProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					Inherits = true
				});

		/// <summary>
		///     Gets or sets the minimum depth to view within the control (in $[depth.unit]).
		/// </summary>
		[Browsable(true)]
		[Category("Wellbore Control")]
		[Description("Minimum View Depth. The items above this depth will not be visible.")]
		public double MinViewDepth
		{
			get { return (double) GetValue(MinViewDepthProperty); }
			set { SetValue(MinViewDepthProperty, value); }
		}

		/// <summary>
		///     Gets or sets if control is in read only mode
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Gets or sets if control is in read only mode")]
		public bool IsReadOnly
		{
			get { return isReadOnly; }
			set
			{
				// Returning early keeps the label cursors and tooltips from being reset when
				// nothing changed.
				if (isReadOnly == value)
				{
					return;
				}

				isReadOnly = value;

				// Only the zoom labels' cursor and tooltip change here; the mouse and drag
				// handlers check isReadOnly themselves.
				if (!isReadOnly)
				{
					lblTopZoom.ToolTip = WellboreResourceManager.GetInstance().GetString("TopZoomToolTip");
					lblBottomZoom.ToolTip = WellboreResourceManager.GetInstance().GetString("BottomZoomToolTip");
					lblTopZoom.Cursor = Cursors.Hand;
					lblBottomZoom.Cursor = Cursors.Hand;
				}
				else
				{
					lblTopZoom.ToolTip = null;
					lblBottomZoom.ToolTip = null;
					lblTopZoom.Cursor = null;
					lblBottomZoom.Cursor = null;
				}
			}
		}

		/// <summary>
		///     Gets or sets whether selected items can be resized through adorners
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Gets or sets if control is in read only mode")]
		public bool IsAllowResize { get; set; }

		/// <summary>
		///     Identifies the MaxDiagramWidth dependency property.
		/// </summary>
		private static readonly DependencyProperty MaxDiagramWidthProperty =
			Wellbore.MaxDiagramWidthProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsMeasure = true,
					Inherits = true
				});

		/// <summary>
		///     Gets or sets the maximum width of the Wellbore Diagram (in pixels).
		/// </summary>
		[Browsable(true)]
		[Category("Wellbore Control")]
		[Description("Maximum width used by the diagram portion of the control, in pixels.")]
		public double MaxDiagramWidth
		{
			get { return (double) GetValue(MaxDiagramWidthProperty); }
			set { SetValue(MaxDiagramWidthProperty, value); }
		}

		/// <summary>
		///     Identifies the MaxTubingWidth dependency property.
		/// </summary>
		private static readonly DependencyProperty MaxTubingWidthProperty =
			Wellbore.MaxTubingWidthProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsMeasure = true,
					Inherits = true
				});

		/// <summary>
		///     Gets or sets the maximum width for tubing (in pixels).
		/// </summary>
		[Browsable(true)]
		[Category("Wellbore Control")]
		[Description("Maximum width used by tubular items int the control, in pixels.")]
		public double MaxTubingWidth
		{
			get { return (double) GetValue(MaxTubingWidthProperty); }
			set { SetValue(MaxTubingWidthProperty, value); }
		}

		/// <summary>
		///     Identifies the MinLabelTrackWidth dependency property.
		/// </summary>
		private static readonly DependencyProperty MinLabelTrackWidthProperty =
			Wellbore.MinLabelTrackWidthProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsMeasure = true,
					Inherits = true
				});

		/// <summary>
		///     Gets or sets the desired minimum track width.
		/// </summary>
		[Browsable(true)]
		[Category("Wellbore Control")]
		[Description("Minimum width in pixels, given to each label track.")]
		public double MinLabelTrackWidth
		{
			get { return (double) GetValue(MinLabelTrackWidthProperty); }
			set { SetValue(MinLabelTrackWidthProperty, value); }
		}

		/// <summary>
		///     Identifies the FormationLeftMargin dependency property.
		/// </summary>
		private static readonly DependencyProperty FormationLeftMarginProperty =
			Wellbore.FormationLeftMarginProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					Inherits = true
				});

		/// <summary>
		///     Gets or sets the distance to the left of the diagram edge that Formation items will be drawn.
		/// </summary>
		[Browsable(true)]
		[Category("Wellbore Control")]
		[Description("Distance in pixels left of the diagram edge that Formation items will be drawn.")]
		public double FormationLeftMargin
		{
			get { return (double) GetValue(FormationLeftMarginProperty); }
			set { SetValue(FormationLeftMarginProperty, value); }
		}

		/// <summary>
		///     Identifies the FormationRightMargin dependency property.
		/// </summary>
		private static readonly DependencyProperty FormationRightMarginProperty =
			Wellbore.FormationRightMarginProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					Inherits = true
				});

		/// <summary>
		///     Gets or sets the distance to the right of the diagram edge that Formation items will be drawn.
		/// </summary>
		[Browsable(true)]
		[Category("Wellbore Control")]
		[Description("Distance in pixels right of the diagram edge that Formation items will be drawn.")]
		public double FormationRightMargin
		{
			get { return (double) GetValue(FormationRightMarginProperty); }
			set { SetValue(FormationRightMarginProperty, value); }
		}

		/// <summary>
		///     Gets or sets the percentage to scroll the control when it is zoomed in or out.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Category("Wellbore Control")]
		[Description("Percentage to scroll the control when it is zoomed in (0 to 1.0).")]
		public double ZoomDelta
		{
			// Values are clamped on write. Zero or below resets to the 0.3 default and above 1
			// caps at 1, so -2 becomes 0.3, 1.5 becomes 1 and 0.5 stays 0.5.
			get { return zoomDelta; }
			set
			{
				zoomDelta = value;
				if (zoomDelta <= 0)
				{
					zoomDelta = 0.3;
				}
				else if (zoomDelta > 1)
				{
					zoomDelta = 1;
				}
			}
		}

		/// <summary>
		/// Fraction of the wheel delta applied as a pixel shift in OnMouseWheel.
		/// </summary>
		private double zoomDelta = 0.3;

		#endregion

		#endregion

		#region Dependecny properties 1.0 (miscellaneous)

		/// <summary>
		///     Identifies the IsGridVisible dependency property.
		/// </summary>
		private static readonly DependencyProperty IsGridVisibleProperty =
			Wellbore.IsGridVisibleProperty.AddOwner(typeof(WellboreSchematicCanvas),
													new FrameworkPropertyMetadata
													{
														AffectsMeasure = true,
														Inherits = true
													});

		/// <summary>
		///     Identifies the IsTvdVisible dependency property.
		/// </summary>
		private static readonly DependencyProperty IsTvdVisibleProperty =
			DepthAxis.IsTvdVisibleProperty.AddOwner(
				typeof (WellboreSchematicCanvas), new FrameworkPropertyMetadata
				{
					AffectsMeasure = true,
					Inherits = true
				});
		#endregion

		/// <summary>
		///     Gets or sets whether the grid lines are displayed.
		/// </summary>
		public bool IsGridVisible
		{
			get { return (bool) GetValue(IsGridVisibleProperty); }
			set { SetValue(IsGridVisibleProperty, value); }
		}

		/// <summary>
		///     Gets or sets whether the TVD column is displayed.
		/// </summary>
		public bool IsTvdVisible
		{
			get { return (bool) GetValue(IsTvdVisibleProperty); }
			set { SetValue(IsTvdVisibleProperty, value); }
		}

		/// <summary>
		///     Sets whether or not zooming is enabled through mouse interaction.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Sets whether or not zooming is enabled through mouse interaction.")]
		[DefaultValue("true")]
		public bool IsZoomEnabled
		{
			get { return isZoomEnabled; }
			set
			{
				// Skipping an unchanged value avoids a needless measure pass.
				if (isZoomEnabled == value)
				{
					return;
				}
				isZoomEnabled = value;
				// Hides both zoom labels together; ArrangeOverride also applies this flag on each
				// arrange pass.
				lblTopZoom.Visibility = lblBottomZoom.Visibility = value ? Visibility.Visible : Visibility.Hidden;
				InvalidateMeasure();
			}
		}

		/// <summary>
		///     Controls the visibility of items labels.
		/// </summary>
		[Category("Wellbore Control")]
		[Description("Controls the visibility of items labels.")]
		public bool IsItemLabelsVisible
		{
			get
			{
				// True as soon as any one label track is visible; false when the wellbore has no
				// tracks at all.
				return wellbore.LabelTracks.Any(labelTrack => labelTrack.Visibility == Visibility.Visible);
			}
			set
			{
				var changed = false;
				// In the Trajectory3D view a request for true takes the else branch and hides
				// every track, so labels can never be shown in that view.
				if (value && !(wellbore.View.Equals(WellboreView.Trajectory3D)))
				{
					foreach (var labelTrack in wellbore.LabelTracks)
					{
						if (labelTrack.Visibility != Visibility.Visible)
						{
							labelTrack.Visibility = Visibility.Visible;
							changed = true;
						}
					}
				}
				else
				{
					foreach (var labelTrack in wellbore.LabelTracks)
					{
						if (labelTrack.Visibility == Visibility.Visible)
						{
							labelTrack.Visibility = Visibility.Hidden;
							changed = true;
						}
					}
				}
				// A measure pass is requested only if at least one track actually changed
				// visibility.
				if (!changed)
				{
					return;
				}
				InvalidateMeasure();
			}
				
		}
		
		#region Miscellaneous attributes 1.1
		/// <summary>
		///     Gets or sets the pen that is used to draw the border of the control.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		public Pen BorderPen
		{
			// A null pen suppresses the border in OnRender.
			get { return borderPen; }
			set
			{
				borderPen = value;
				// Invalidating measure also leads to arrange and render, which redraws the border
				// with the new pen.
				InvalidateMeasure();
			}
		}

		private Pen borderPen = new Pen(Brushes.Gray, BaseWellboreItem.BorderThickness);

		/// <summary>
		///     Identifies the DepthLinePen dependency property.
		/// </summary>
		private static readonly DependencyProperty DepthLinePenProperty = DepthAxis.DepthLinePenProperty.AddOwner(
			typeof (WellboreSchematicCanvas),
			new FrameworkPropertyMetadata
			{
				AffectsMeasure = true,
				Inherits = true
			});

		/// <summary>
		///     Gets or sets the pen that is used to draw the depth of the items.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		public Pen DepthLinePen
		{
			get { return (Pen) GetValue(DepthLinePenProperty); }
			set { SetValue(DepthLinePenProperty, value); }
		}
		#endregion
		#region Selection
		/// <summary>
		///     Gets the list of wellbore items currently selected.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public ReadOnlyCollection<BaseWellboreItem> SelectionList
		{
			get
			{
				// A stale cache is rebuilt here, which also recreates the adorner, so readers
				// never see outdated selection.
				if (selectionListInvalid)
				{
					ShowSelection();
				}

				// The wrapper is over the live list rather than a copy, so it reflects later
				// rebuilds.
				return new ReadOnlyCollection<BaseWellboreItem>(selectionList);
			}
		}

		/// <summary>
		/// Starts true so the first read builds the list from the wellbore.
		/// </summary>
		private bool selectionListInvalid = true;

		/// <summary>
		/// Turned on in the constructor. When off, modifier clicks and rubber-band selection never
		/// add to the selection.
		/// </summary>
		public bool AllowMultiSelection { get; set; }

		/// <summary>
		///     Gets or sets the currently selected wellbore item.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public BaseWellboreItem SelectedItem
		{
			get { return selectedItem; }
			set
			{
				// Returns early when the item is already the primary and still flagged selected,
				// or when both are null. Otherwise every cached selected item is cleared first, so
				// a non-null value becomes the only selected item.
				if (selectedItem == value && (value == null || value.IsSelected))
					return;

				ClearCurrentSelection();

				if (value != null)
				{
					// The flag is set even for a non-selectable value, but such a value is never
					// made the primary item below.
					value.IsSelected = true;
				}
				selectionListInvalid = true;
				// This setter does not itself reset selectedItem for a null value. That happens in
				// WellboreSchematicCanvas_PropertyChanged when the old item's IsSelected change
				// arrives as a PropertyChanged notification.
				if (value != null && value != selectedItem && value.IsSelectable)
				{
					selectedItem = value;
					OnWellboreItemSelected(new WellboreEventArgs(selectedItem));
				}
				ShowSelection();
			}
		}

		private void ClearCurrentSelection()
		{
			// Iterates a snapshot, so the loop is unaffected if selectionList is rebuilt while
			// flags change. It clears only items present in the cached list.
			foreach (var baseWellboreItem in new List<BaseWellboreItem>(selectionList))
			{
				baseWellboreItem.IsSelected = false;
			}
		}

		/// <summary>
		/// Removes and disposes the adorner if there is one. adornerLayer is cleared even when no
		/// adorner exists, so ShowAdorner always looks the layer up again.
		/// </summary>
		private void HideAdorner()
		{
			if (adornerLayer != null && currentAdorner != null)
			{
				adornerLayer.Remove(currentAdorner);
				currentAdorner.Dispose();
				currentAdorner = null;
			}
			adornerLayer = null;
		}

		private void ShowAdorner()
		{
			// Keeps a single adorner; callers that need a fresh one call HideAdorner first.
			if (currentAdorner != null)
				return;
			// No adorner for an empty selection, when resizing is off, in read-only mode, or in
			// trajectory view.
			if (selectionList.Count <= 0 || !IsAllowResize || IsReadOnly || Wellbore.IsTrajectoryView)
				return;
			adornerLayer = AdornerLayer.GetAdornerLayer(Wellbore);
			// The adorner gets the live selectionList and the current Scale; OnPropertyChanged
			// updates its Scale when the layout transform changes.
			currentAdorner = new WellboreItemAdorner(selectionList, Scale);
			if (adornerLayer != null)
			{
				adornerLayer.Add(currentAdorner);
			}
			else
			{
				// Without an adorner layer above the wellbore the adorner cannot be shown, so it
				// is discarded and the next call tries again.
				currentAdorner = null;
			}
			if (currentAdorner == null)
				return;
			// Copied at creation time only; changing DisableRadialOffsetThumbForAdorners later
			// does not affect an adorner that already exists.
			currentAdorner.DisableRadialOffsetThumb = DisableRadialOffsetThumbForAdorners;
		}

		private void ShowSelection()
		{
			// Work happens only after something invalidated the cache. OnRender calls this on
			// every render, so the check keeps repeated renders cheap.
			if (!selectionListInvalid)
				return;
			RefreshSelectionList();
			// The adorner is rebuilt because it was created around the old selection contents.
			HideAdorner();
			ShowAdorner();
		}

		/// <summary>
		///     updates the selection list.
		/// </summary>
		private void RefreshSelectionList()
		{
			try
			{
				// The list is emptied first, so an item deselected since the last rebuild drops
				// out.
				selectionList.Clear();
				var enumerator = wellbore.GetEnumerator();
				while (enumerator.MoveNext())
				{
					if (enumerator.Current != null && enumerator.Current.IsSelected)
					{
						selectionList.Add(enumerator.Current);
					}
				}
			}
			finally
			{
				// The flag is cleared even if enumeration throws, so a failing wellbore does not
				// trigger a rebuild on every SelectionList read.
				selectionListInvalid = false;
			}
		}

		#endregion
		#region Wellbore Property
		/// <summary>
		///     Gets or sets the wellbore to be viewed by the control.
		/// </summary>
		public Wellbore Wellbore
		{
			get { return wellbore; }
			set
			{
				// Defaults used when there is no previous wellbore: labels shown, and depth line
				// pen left at the new wellbore's value.
				var showLabels = true;
				Pen showDepthLine = null;
				var index = 0;
				if (wellbore != null)
				{
					// The selection belongs to the outgoing wellbore and is cleared before the
					// wellbore is detached.
					SelectedItem = null;

					// The child index is remembered so the new wellbore takes the same place under
					// the overlays.
					index = Children.IndexOf(wellbore);
					Children.Remove(wellbore);

					// Unsubscribing stops the old wellbore from raising canvas events after
					// replacement.
					Wellbore.WellboreItemDocking -= Wellbore_OnWellboreItemDocking;
					Wellbore.WellboreItemCreated -= Wellbore_OnWellboreItemCreated;
					Wellbore.WellboreItemMoved -= Wellbore_OnWellboreItemMoved;
					Wellbore.WellboreItemDeleting -= Wellbore_OnWellboreItemDeleting;
					Wellbore.WellboreItemDeleted -= Wellbore_OnWellboreItemDeleted;
					Wellbore.WellboreItemDragStarted -= Wellbore_WellboreItemDragStarted;
					Wellbore.WellboreItemDragUpdated -= Wellbore_WellboreItemDragUpdated;
					Wellbore.NavigateToWellbore -= Wellbore_OnNavigateToWellbore;
					Wellbore.WellboreItemDepthsUpdating -= Wellbore_WellboreItemDepthsUpdating;
					Wellbore.WellboreItemDephtsUpdated -= Wellbore_WellboreItemDephtsUpdated;
					Wellbore.TubularStringCreated -= Wellbore_TubularStringCreated;
					// Read before wellbore is nulled, because this getter reads
					// wellbore.LabelTracks.
					showLabels = IsItemLabelsVisible;
					showDepthLine = DepthLinePen;
					wellbore = null;
				}
				wellbore = value;
				// Assigning null leaves the canvas without a wellbore and the brushes still
				// pointing at the old one; most members dereference wellbore and need a non-null
				// value.
				if (value == null)
					return;
				Children.Insert(index, wellbore);
				// Both the magnifier and zoom window paint the live wellbore, so they follow it
				// without extra drawing code.
				zoomBrush.Visual = wellbore;
				zoomWindowBrush.Visual = wellbore;

				Wellbore.WellboreItemDocking += Wellbore_OnWellboreItemDocking;
				Wellbore.WellboreItemCreated += Wellbore_OnWellboreItemCreated;
				Wellbore.WellboreItemMoved += Wellbore_OnWellboreItemMoved;
				Wellbore.WellboreItemDeleting += Wellbore_OnWellboreItemDeleting;
				Wellbore.WellboreItemDeleted += Wellbore_OnWellboreItemDeleted;
				Wellbore.WellboreItemDragStarted += Wellbore_WellboreItemDragStarted;
				Wellbore.WellboreItemDragUpdated += Wellbore_WellboreItemDragUpdated;
				Wellbore.NavigateToWellbore += Wellbore_OnNavigateToWellbore;
				Wellbore.WellboreItemDepthsUpdating += Wellbore_WellboreItemDepthsUpdating;
				Wellbore.WellboreItemDephtsUpdated += Wellbore_WellboreItemDephtsUpdated;
				Wellbore.TubularStringCreated += Wellbore_TubularStringCreated;
				// Carries the previous wellbore's label visibility over to the new one.
				IsItemLabelsVisible = showLabels;
				if (showDepthLine != null)
				{
					DepthLinePen = showDepthLine;
				}
				// The new wellbore must be measured and arranged before it shows.
				InvalidateMeasure();
			}
		}
		#endregion

		#region Change-Event system
		/// <summary>
		///     Occurs when a property on the wellbore changes.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs> PropertyChanged
		{
			// The event is a routed event declared on Wellbore; handlers are attached to this
			// canvas, so they receive instances routed through it, including the canvas's own
			// handler added in the constructor.
			add { AddHandler(Wellbore.PropertyChangedEvent, value); }
			remove { RemoveHandler(Wellbore.PropertyChangedEvent, value); }
		}

		/// <summary>
		///     Occurs when a collection on the wellbore is changed.
		/// </summary>
		public event EventHandler<CollectionChangedEventArgs> CollectionChanged
		{
			// Same pattern as PropertyChanged, for the wellbore's collection-change routed event.
			add { AddHandler(Wellbore.CollectionChangedEvent, value); }
			remove { RemoveHandler(Wellbore.CollectionChangedEvent, value); }
		}
		#endregion

		#region Constructor

		/// <summary>
		///     Constructor
		/// </summary>
		public WellboreSchematicCanvas()
		{
			// Must run first: it creates the zoom labels that the code below and the IsReadOnly
			// and IsZoomEnabled setters use.
			InitializeComponent();

			Background = Brushes.White;

			//zoom-window
			visualZoom = new DrawingVisual();
			viewZoom = new MyVisualHost(visualZoom);
			Children.Add(viewZoom);

			// Absolute units make Viewbox rectangles pixel regions of the wellbore rather than
			// fractions of it.
			zoomBrush = new VisualBrush { ViewboxUnits = BrushMappingMode.Absolute };

			visualZoomWindow = new DrawingVisual();
			viewZoomWindow = new MyVisualHost(visualZoomWindow);
			visualZoomWindow.Transform = new ScaleTransform(zoomWindowFactor, zoomWindowFactor);
			zoomWindowBrush = new VisualBrush { ViewboxUnits = BrushMappingMode.Absolute };	
			// Runs before the wellbore exists; DrawZoomWindow returns at once because the panel
			// has not been created yet.
			ZoomWindowLocation = new Point(0, 0);

			// The brushes above must exist first, because the Wellbore setter assigns their
			// Visual. This first assignment skips the teardown branch, so it does not touch
			// selectionList, which is still unassigned.
			Wellbore = new Wellbore();

			visualDrag = new DrawingVisual();
			viewDrag = new MyVisualHost(visualDrag);
			visualDrag.Opacity = .6;
			// Added last so dragged items and hotspots paint over the wellbore and the other
			// children.
			Children.Add(viewDrag);

			lblTopZoom.ToolTip = WellboreResourceManager.GetInstance().GetString("TopZoomToolTip");
			lblBottomZoom.ToolTip = WellboreResourceManager.GetInstance().GetString("BottomZoomToolTip");
			lblTopZoom.MouseDown += lblTopZoom_MouseDown;
			// Both labels share one handler, which tells top from bottom by sender.
			lblBottomZoom.MouseDown += lblTopZoom_MouseDown;

			currentMouseLocation = new Point(0, 0);

			// Attaches to the wellbore's routed PropertyChanged event to track IsSelected and View
			// changes.
			PropertyChanged += WellboreSchematicCanvas_PropertyChanged;

			AllowDrop = true;

			// Readonly field, created here after the first Wellbore assignment and never replaced.
			selectionList = new List<BaseWellboreItem>();
			AllowMultiSelection = true;

			// Export frames are rendered at 48 dpi, half of 96, and kept at full width.
			ExportAnimationResolution = 48;
			ExportAnimationWidthFactor = 1;
		}

		/// <summary>
		/// Fixes issue with legend offset from control
		/// </summary>
		protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
		{
			// Any point tested against the canvas itself counts as a hit on it, so hit testing
			// resolves to the canvas wherever it is tested.
			return new PointHitTestResult(this, hitTestParameters.HitPoint);
		}

		private void WellboreSchematicCanvas_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var baseWellboreItem = e.OriginalSource as BaseWellboreItem;
			// An item's selection flag changed, so the cached list is stale and the primary item
			// may need updating.
			if (baseWellboreItem != null && e.PropertyName == "IsSelected")
			{
				selectionListInvalid = true;
				// The primary item was deselected, so there is no primary until another item is
				// selected; subscribers get a null item.
				if (baseWellboreItem == selectedItem && !baseWellboreItem.IsSelected)
				{
					selectedItem = null;
					OnWellboreItemSelected(new WellboreEventArgs(selectedItem));
				}
				else if (selectedItem == null && baseWellboreItem.IsSelected)
				{
					selectedItem = baseWellboreItem;
					OnWellboreItemSelected(new WellboreEventArgs(selectedItem));
				}
				// A render pass is requested so OnRender's ShowSelection rebuilds the list and the
				// adorner.
				InvalidateVisual();
				return;
			}

			// Beyond selection, only a View change on the wellbore itself matters here.
			if (!(e.OriginalSource is Wellbore) || e.PropertyName != "View")
				return;
			//remove selection adorner
			HideAdorner();
			ShowAdorner();
		}

		/// <summary>
		/// Builds the two zoom handles: 20-pixel-high labels with blank content, giving a clickable
		/// strip. ArrangeOverride places them just above and just below the wellbore's view
		/// rectangle.
		/// </summary>
		private void InitializeComponent()
		{
			lblTopZoom = new Label();
			lblBottomZoom = new Label();
			lblTopZoom.Cursor = Cursors.Hand;
			lblTopZoom.Name = "lblTopZoom";
			lblTopZoom.TabIndex = 0;
			lblTopZoom.Content = "           ";
			lblTopZoom.Height = 20;
			lblTopZoom.MouseDoubleClick += lblTopZoom_MouseDoubleClick;
			lblBottomZoom.Cursor = Cursors.Hand;
			lblBottomZoom.Name = "lblBottomZoom";
			lblBottomZoom.TabIndex = 0;
			lblBottomZoom.Content = "            ";
			lblBottomZoom.Height = 20;
			lblBottomZoom.MouseDoubleClick += lblBottomZoom_MouseDoubleClick;
			Children.Add(lblBottomZoom);
			Children.Add(lblTopZoom);
			ClipToBounds = true;
			Name = "WellboreControl";
		}
		#endregion

		/// <summary>
		/// Every call replaces the magnifier drawing. When the magnifier is hidden the context
		/// closes with nothing drawn, which clears it.
		/// </summary>
		private void CreateZoomBox()
		{
			var dc = visualZoom.RenderOpen();
			using (dc)
			{
				if (!isMagnifyingGlassVisible)
				{
					return;
				}

				// The circle is centered on (0,0); OnMouseMove translates the visual to the
				// pointer, so the radius only needs drawing once.
				dc.DrawEllipse(zoomBrush, new Pen(Brushes.Brown, 2),
				               new Point(0, 0), zoomBoxRadius, zoomBoxRadius);

				return;
			}
		}

		/// <summary>
		/// Commits the wellbore's current DragItem. Callers set wellbore.DragItem first, once for
		/// each item of a group drag.
		/// </summary>
		private void DropCurrentItem()
		{
			if (mode == WellboreControlMode.SelectPath)
				return;

			var wellboreItem = wellbore.DragItemDrop();

			// A null result means the wellbore did not place the item, and the selection is left
			// unchanged.
			if (wellboreItem == null)
				return;

			// A single drop makes the item the only selection. In a group drop each item is only
			// flagged, so the other dropped items stay selected.
			if (groupDragList == null || groupDragList.Count == 1)
				SelectedItem = wellboreItem;
			else
				wellboreItem.IsSelected = true;

			LayerItem(wellboreItem);
		}

		/// <summary>
		/// Moves a Service Tool one layer below every item of its tubular string, so the tool draws
		/// behind them. The minimum starts at 0: ZIndexes 2, 5 and -1 give -1 and the tool gets -2,
		/// while 3 and 4 give 0 and the tool gets -1.
		/// </summary>
		private static void LayerItem(BaseWellboreItem item)
		{
			if (item.Shape == null || item.Shape.Category != "Service Tool" || item.TubularString == null) return;
			var minZIndex = item.TubularString.TubularItems.Aggregate(
				0,
				(current, wbItem) => Math.Min(current, wbItem.ZIndex));
			minZIndex = item.TubularString.DownholeItems.Aggregate(
				minZIndex,
				(current, wbItem) => Math.Min(current, wbItem.ZIndex));
			item.ZIndex = minZIndex - 1;
		}

		#region Canvas method overrides

		/// <summary>
		///     Defaults the desired size of this control based on the size of the arranged wellbore.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			// A zero-sized slot returns an empty size without raising Measuring or measuring
			// children.
			if (availableSize.Width == 0 || availableSize.Height == 0)
			{
				return new Size();
			}

			OnMeasuring();

			//use the asked size
			wellbore.Measure(availableSize);
			// The overlay copies the wellbore's margin, so coordinates drawn in wellbore space
			// line up with it.
			viewDrag.Margin = wellbore.Margin;
			var infinite = new Size(double.PositiveInfinity, double.PositiveInfinity);
			foreach (UIElement child in InternalChildren)
			{
				if (child != null && child != wellbore)
				{
					// Labels, magnifier and overlay are measured with infinite space so they size
					// to their content.
					child.Measure(infinite);
				}
			}

			return new Size(wellbore.DesiredSize.Width, wellbore.DesiredSize.Height);
		}

		//arrangement
		protected override Size ArrangeOverride(Size finalSize)
		{
			// The wellbore is not clipped, so content it draws past its bounds stays visible in
			// the canvas.
			wellbore.ClipToBounds = false;

			//Arrange dt to be render the size of the best control
			wellbore.Arrange(new Rect(finalSize));
			// Cached drawings are discarded after each arrange, since sizes may have changed.
			DrawingCache.Instance.ClearAll();

			// The zoom handles are hidden in trajectory view; otherwise they follow IsZoomEnabled.
			if (wellbore.IsTrajectoryView)
			{
				lblTopZoom.Visibility = Visibility.Hidden;
				lblBottomZoom.Visibility = Visibility.Hidden;
			}
			else
			{
				lblTopZoom.Visibility = isZoomEnabled ? Visibility.Visible : Visibility.Hidden;
				lblBottomZoom.Visibility = isZoomEnabled ? Visibility.Visible : Visibility.Hidden;
			}

			// The top handle is placed its own height above the view rectangle's top-left. If that
			// corner lands at y = 40 on the canvas, the 20-pixel label goes to y = 20.
			var pt = Wellbore.TranslatePoint(Wellbore.Transform.ViewRect.TopLeft, this);
			pt.Y = pt.Y - lblTopZoom.Height;
			Canvas.SetTop(lblTopZoom, pt.Y);
			Canvas.SetLeft(lblTopZoom, pt.X);

			// The bottom handle hangs directly below the view rectangle's bottom-left corner.
			pt = Wellbore.TranslatePoint(Wellbore.Transform.ViewRect.BottomLeft, this);
			Canvas.SetTop(lblBottomZoom, pt.Y);
			Canvas.SetLeft(lblBottomZoom, pt.X);

			//arrange any children that are jumping out
			foreach (UIElement child in Children)
			{
				if (child != null && child != wellbore)
				{
					// Canvas attached properties are applied by hand, with Left over Right, Top
					// over Bottom, and 0 when unset. On a 500-wide canvas, a 100-wide child with
					// Right = 10 gets x = 500 - 100 - 10 = 390.
					var x = 0.0;
					var y = 0.0;
					var left = Canvas.GetLeft(child);
					if (!double.IsNaN(left))
					{
						x = left;
					}
					else
					{
						var right = Canvas.GetRight(child);
						if (!double.IsNaN(right))
						{
							x = finalSize.Width - child.DesiredSize.Width - right;
						}
					}
					var top = Canvas.GetTop(child);
					if (!double.IsNaN(top))
					{
						y = top;
					}
					else
					{
						var bottom = Canvas.GetBottom(child);
						if (!double.IsNaN(bottom))
						{
							y = finalSize.Height - child.DesiredSize.Height - bottom;
						}
					}
					// Each non-wellbore child is arranged at its desired size; the overlay and
					// magnifier hosts land at (0,0).
					child.Arrange(new Rect(new Point(x, y), child.DesiredSize));
				}
			}

			return finalSize;
		}
		#endregion

		#region Raising events
		/// <summary>
		/// Raised by the canvas with itself as sender; the same args object the wellbore produced
		/// is passed through.
		/// </summary>
		protected virtual void OnWellboreItemMoved(WellboreEventArgs e)
		{
			if (WellboreItemMoved == null)
			{
				return;
			}
			WellboreItemMoved(this, e);
		}

		protected virtual void OnWellboreItemDocking(WellboreEventArgs e)
		{
			if (WellboreItemDocking == null)
			{
				return;
			}
			WellboreItemDocking(this, e);
		}

		private void RaiseWellboreItemSelecting(WellBoreItemSelectingEventArgs e)
		{
			// The delegate is copied to a local, so the null check and the call use the same
			// invocation list.
			var eh = WellboreItemSelecting;
			if (eh == null)
			{
				return;
			}
			eh(this, e);
		}

		private void RaiseItemSelecting(CancelEventArgs e)
		{
			var eh = ItemSelecting;
			if (eh == null)
			{
				return;
			}
			eh(this, e);
		}

		[Description("Occurs when the wellbore item selection is about to change.")]
		[Category("Wellbore Control")]
		public event EventHandler<WellBoreItemSelectingEventArgs> WellboreItemSelecting;

		[Description("Occurs when the wellbore item selection is about to change.")]
		[Category("Wellbore Control")]
		public event EventHandler<CancelEventArgs> ItemSelecting;

		protected virtual void OnWellboreItemCreated(WellboreEventArgs e)
		{
			// During BeginUpdate or a wellbore update this returns early, so the created event is
			// not raised at all, not even to subscribers.
			if (isIgnoreEvents || wellbore.IsUpdating)
			{
				return;
			} 

			var tubularItem = e.Item as BaseTubularItem;
			if (tubularItem != null)
			{
				// For a hanger, the string run just before the one the item connects above is
				// found in run order and GetMaxDepth is called on it. An index of 0 or -1, meaning
				// first string or not found, skips the call.
				if (tubularItem.IsHangerMode)
				{
					var index = wellbore.TubularStringsSortedByRunOrder.IndexOf(tubularItem.ConnectedAbove.TubularString);
					if (index > 0)
					{
						var str = wellbore.TubularStringsSortedByRunOrder[index - 1];
						if (str != null) str.GetMaxDepth();
					}
				}

			}
			if (WellboreItemCreated == null)
			{
				return;
			}
			WellboreItemCreated(this, e);
		}

		protected virtual void OnWellboreItemSelected(WellboreEventArgs e)
		{
			if (WellboreItemSelected == null)
			{
				return;
			}
			WellboreItemSelected(this, e);
		}

		protected virtual void OnWellboreItemsSelected(WellBoreItemSelectingEventArgs e)
		{
			if (WellboreItemsSelected == null)
			{
				return;
			}
			WellboreItemsSelected(this, e);
		}

		protected virtual void OnWellboreItemDeleting(WellboreEventArgs e)
		{
			if (WellboreItemDeleting == null)
			{
				return;
			}
			WellboreItemDeleting(this, e);
		}

		protected virtual void OnWellboreItemDeleted(WellboreEventArgs e)
		{
			if (WellboreItemDeleted == null)
			{
				return;
			}
			WellboreItemDeleted(this, e);
		}

		protected virtual void OnWellboreItemDragStarted(WellboreEventArgs e)
		{
			if (WellboreItemDragStarted == null)
			{
				return;
			}
			WellboreItemDragStarted(this, e);
		}

		protected virtual void OnWellboreItemDragUpdated(WellboreEventArgs e)
		{
			if (WellboreItemDragUpdated == null)
			{
				return;
			}
			WellboreItemDragUpdated(this, e);
		}

		/// <summary>
		/// The same CancelEventArgs instance goes on to the wellbore, so a subscriber setting
		/// Cancel is seen by the code that raised it.
		/// </summary>
		protected virtual void OnWellboreItemsDepthsUpdating(CancelEventArgs ce)
		{
			if (WellboreItemDepthsUpdating == null)
			{
				return;
			}
			WellboreItemDepthsUpdating(this, ce);
		}

		/// <summary>
		///     Occurs when tubular item DepthsUpdating
		/// </summary>
		[Description("Occurs before tubular item depths are updated.")]
		[Category("Wellbore Control")]
		public event EventHandler<CancelEventArgs> WellboreItemDepthsUpdating;

		protected virtual void OnWellboreItemDepthsUpdated(EventArgs ea)
		{
			if (WellboreItemDephtsUpdated == null)
			{
				return;
			}
			WellboreItemDephtsUpdated(this, ea);
		}

		/// <summary>
		///     Occurs when tubular itemDepths are Updated
		/// </summary>
		[Description("Occurs after tubular item depths are updated.")]
		[Category("Wellbore Control")]
		public event EventHandler<EventArgs> WellboreItemDephtsUpdated;

		/// <summary>
		/// Raised after a mouse press moves the zoom window while IsAutoUpdateZoomWindow is on.
		/// </summary>
		protected virtual void OnZoomWindowLocationUpdated(EventArgs ea)
		{
			if (ZoomWindowLocationUpdated == null)
			{
				return;
			}
			ZoomWindowLocationUpdated(this, ea);
		}

		/// <summary>
		/// Occurs after the zoom window location is automatically updated.
		/// </summary>
		[Description("Occurs after zoom window location are automatically updated.")]
		[Category("Wellbore Control")]
		public event EventHandler<EventArgs> ZoomWindowLocationUpdated;

		/// <summary>
		/// Raised from CompressAnimationMovieExport, which runs on a thread-pool thread, so
		/// handlers run off the UI thread.
		/// </summary>
		protected virtual void OnAnimationExportBegining(EventArgs ea)
		{
			if (AnimationExportBegining == null)
			{
				return;
			}
			AnimationExportBegining(this, ea);
		}

		/// <summary>
		/// Raised in a finally block after compression, whether or not it succeeded; also off the
		/// UI thread.
		/// </summary>
		protected virtual void OnAnimationExportEnded(EventArgs ea)
		{
			if (AnimationExportEnded == null)
			{
				return;
			}
			AnimationExportEnded(this, ea);
		}

		/// <summary>
		/// Occurs when the compress and export of the animation is about to start.
		/// </summary>
		[Description("Occurs when the compress and export of the animation is about to start.")]
		[Category("Wellbore Control")]
		public event EventHandler AnimationExportBegining;

		/// <summary>
		/// Occurs when the compress and export of the animation have ended.
		/// </summary>
		[Description("Occurs when the compress and export of the animation have ended.")]
		[Category("Wellbore Control")]
		public event EventHandler AnimationExportEnded;

		/// <summary>
		/// Raised at the start of each measure pass that has a non-zero size, with null event args.
		/// </summary>
		protected virtual void OnMeasuring()
		{
			if (Measuring == null)
			{
				return;
			}

			Measuring(this, null);
		}

		protected virtual void OnTubularStringCreated(WellboreTubularAddedEventArgs e)
		{
			if (TubularStringCreated == null) return;
			TubularStringCreated(this, e);
		}
		#endregion
		#region previous mode

		private void RestoreSelectPathMode()
		{
			// Ends a drag gesture, going back to SelectPath if that was the saved mode and to None
			// otherwise.
			mode = prevMode == WellboreControlMode.SelectPath ? WellboreControlMode.SelectPath : WellboreControlMode.None;
			prevMode = WellboreControlMode.None;
		}
		#endregion
		#region SaveToBitmap Methods
		public void BeginUpdate()
		{
			// Pairs with EndUpdate. Besides suppressing created events, it lets the wellbore batch
			// its own updates.
			isIgnoreEvents = true;
			wellbore.BeginUpdate();
		}

		public void EndUpdate()
		{
			isIgnoreEvents = false;
			wellbore.EndUpdate();
		}

		/// <summary>
		/// Makes sure that the canvas and wellbore is arranged and thus prepared for render
		/// </summary>
		private void CheckArranged()
		{
			// cheching arrange and remeasureinvalidation, factual measurement takes place on image render
			if (!(IsArrangeValid && wellbore.IsArrangeValid))
			{
				// Runs layout by hand when either element is not arranged, for example before the
				// canvas is shown, so renders below have real sizes. The canvas is arranged at the
				// wellbore's actual size.
				Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
				Arrange(new Rect(0, 0, wellbore.ActualWidth, wellbore.ActualHeight));
			}
		}

		/// <summary>
		///     Retrieves a rendering of the control with specified dpi.
		/// </summary>
		public BitmapSource GetBitmapImage(double dpi)
		{
			// cheching arrange and remeasureinvalidation, factual measurement takes place on image render
			CheckArranged();

			// Pixel size is the larger of actual and desired size scaled by dpi/96, and at least
			// 1. An 800 x 600 canvas gives 1600 x 1200 pixels at 192 dpi and 400 x 300 at 48 dpi.
			var rtb = new RenderTargetBitmap(
				Math.Max(1, (int) (Math.Max(ActualWidth, DesiredSize.Width)*dpi/96)),
				Math.Max(1, (int) (Math.Max(ActualHeight, DesiredSize.Height)*dpi/96)),
				dpi,
				dpi,
				PixelFormats.Pbgra32);

			// When over the size limit, a warning is shown and the empty bitmap is returned
			// without rendering.
			if (IsImageSizeOutOfMemory(rtb))
			{
				ShowOutOfMemoryMessageBox();
			}
			else
			{
				rtb.Render(this);
			}

			return rtb;
		}

		protected static bool IsImageSizeOutOfMemory(RenderTargetBitmap image)
		{
			// Width times height times bits per pixel, computed as long so large sizes do not
			// overflow int, is compared with a fixed limit. 1600 x 1200 in Pbgra32 is 1600 * 1200
			// * 32 = 61,440,000, well under it.
			return ((long) image.PixelWidth*image.PixelHeight*image.Format.BitsPerPixel) > 598699200L;
		}

		[Obsolete("Not recommended to use.")]
		public static void ShowOutOfMemoryMessageBox()
		{
			MessageBox.Show("The operation caused out of memory exception, please select a smaller size.", "Warning",
			                MessageBoxButton.OK, MessageBoxImage.Warning);
		}

		/// <summary>
		///     Saves a rendering of the control to a bmp format with specified dpi.
		/// </summary>
		public void SaveToBmpFile(string fileName, double dpi)
		{
			// FileMode.Create overwrites an existing file with the same name.
			var bpitmapImage = GetBitmapImage(dpi);

			var encoder = new BmpBitmapEncoder();
			encoder.Frames.Add(BitmapFrame.Create(bpitmapImage));
			var outputStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			encoder.Save(outputStream);
			outputStream.Close();
		}

		/// <summary>
		///     Saves a rendering of the control to a png format with specified dpi.
		/// </summary>
		public void SaveToPngFile(string fileName, double dpi)
		{
			var bpitmapImage = GetBitmapImage(dpi);

			var encoder = new PngBitmapEncoder();
			encoder.Frames.Add(BitmapFrame.Create(bpitmapImage));
			var outputStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			encoder.Save(outputStream);
			outputStream.Close();
		}

		/// <summary>
		///	Saves a rendering of the control to a png format stored in a stream with specified dpi.
		/// </summary>
		public System.Drawing.Bitmap SaveToPngFile(double dpi)
		{
			// The PNG is encoded to memory and read back as a GDI+ bitmap;
			// animationExportTimer_Tick uses this overload to get frames.
			var bpitmapImage = GetBitmapImage(dpi);
			var encoder = new PngBitmapEncoder();
			encoder.Frames.Add(BitmapFrame.Create(bpitmapImage));
			using (var stream = new MemoryStream())
			{
				encoder.Save(stream);
				return new System.Drawing.Bitmap(stream);
			}
		}

		/// <summary>
		///     Saves a rendering of the control to a jpeg format with specified dpi.
		/// </summary>
		public void SaveToJpegFile(string fileName, double dpi, int qualityLevel)
		{
			var bpitmapImage = GetBitmapImage(dpi);

			// WPF's JPEG encoder accepts quality levels from 1 to 100.
			var encoder = new JpegBitmapEncoder {QualityLevel = qualityLevel};
			encoder.Frames.Add(BitmapFrame.Create(bpitmapImage));
			var outputStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			encoder.Save(outputStream);
			outputStream.Close();
		}

		/// <summary>
		///     Saves a rendering of the control to an xps format.
		/// </summary>
		public void SaveToXPS(string fileName)
		{
			// make sure arrange
			CheckArranged();
			// The canvas itself is written as a visual to a new XPS package; an existing file is
			// replaced.
			var container = Package.Open(fileName, FileMode.Create);
			using (var xpsDocument = new XpsDocument(container))
			{
				XpsDocument.CreateXpsDocumentWriter(xpsDocument).Write(this);
				xpsDocument.Close();
			}
			container.Close();
			// Layout is requested again, since CheckArranged may have arranged the canvas at a
			// size different from its normal layout slot.
			InvalidateMeasure();
		}

		/// <summary>
		///     Gets or sets the scale that the control is drawn.
		/// </summary>
		internal double Scale
		{
			get
			{
				if (LayoutTransform == null)
					return 1;

				// The inverse of the horizontal scale of LayoutTransform, taken by transforming
				// the unit vector (1,0). A 2x ScaleTransform maps it to (2,0) and gives 0.5, used
				// to keep pen widths constant on screen.
				return 1/LayoutTransform.Transform(new Point(1, 0)).X;
			}
		}
		#endregion
		#region Animation

		/// <summary>
		/// Gets or sets whether should export an animation.
		/// </summary>
		public bool ExportAnimation { get; set; }

		/// <summary>
		/// Gets or sets the resultion used to the export; default value is 48.
		/// </summary>
		public int ExportAnimationResolution { get; set; }

		/// <summary>
		/// Gets or sets the size factor to use in the export.
		/// </summary>
		public double ExportAnimationWidthFactor { get; set; }

		/// <summary>
		/// Starts an run animation with 3 seconds shift.
		/// </summary>
		public void StartRunAnimation()
		{
			// Animates every string in run order, with each one taking three seconds.
			StartRunAnimation(wellbore.TubularStringsSortedByRunOrder, 3);
		}

		/// <summary>
		/// Starts an run animation with custom shift.
		/// </summary>
		/// <param name="seconds">custom seconds</param>
		public void StartRunAnimation(int seconds)
		{
			StartRunAnimation(wellbore.TubularStringsSortedByRunOrder, seconds);
		}

		public TubularString SelectedActiveString
		{
			get 
			{ 
				// A non-null active string limits mouse selection to its own items; see
				// IsWellboreItemInActiveString.
				return Wellbore.SelectedActiveString;
			}
			set
			{
				Wellbore.SelectedActiveString = value;
			}
		}

		/// <summary>
		/// Gets or sets the boolean that either the animation is to be run using the drawing order
		/// or by the hanger depth.
		/// </summary>
		public bool UseDrawingOrderInseadOfRunOrder
		{
			get
			{
				return Wellbore.VerticalView.UseDrawingOrderInseadOfRunOrder;
			}
			set
			{
				Wellbore.VerticalView.UseDrawingOrderInseadOfRunOrder = value;
			}
		}

		/// <summary>
		///     Starts an run animation of tubing items. With 3 seconds shift
		/// </summary>
		public void StartTubingRunAnimation()
		{
			// Only strings flagged as tubing take part, still in run order.
			StartRunAnimation(wellbore.TubularStringsSortedByRunOrder.Where(str => str.IsTubing).ToList(), 3);
		}

		/// <summary>
		/// Starts an animation of the specified tubulars
		/// </summary>
		/// <param name="strings">tubular strings that should be used for animation</param>
		/// <param name="seconds">the custom shifting seconds</param>
		/// <param name="filePath">custom file path</param>
		public void StartRunAnimation(ICollection<TubularString> strings, int seconds, [Optional] string filePath)
		{
			// Rejects a null or empty list, negative durations and durations above 2147483646
			// seconds.
			if (strings == null || strings.Count == 0 || seconds < 0 || seconds > 2147483646)
			{
				return;
			}

			// Recording starts before setup so the first frames show the initial state. With an
			// empty or invalid path, DoExportAnimation does nothing and the animation still runs.
			if (ExportAnimation)
				DoExportAnimation(filePath);
			// The wellhead is hidden now and fades in only after every other animation has
			// completed.
			SetupWellheadForAnimation();

			wellbore.BeginUpdate();

			try
			{
				// One second in TimeSpan ticks (10,000,000), used to turn the running time in
				// seconds into BeginTime values.
				var tick = new TimeSpan(0, 0, 1).Ticks;
				var cnt = 1;
				var time = 0.0;
				// Each string starts shifted up by the pixel height of the deepest item and slides
				// down into place, so every string enters from above the view.
				var maxTubularTop = wellbore.GetMaxWellboreItemDepth();

				foreach (var str in strings)
				{
					var temp = false;
					// Short dual tubing steps back one slot so it runs in alongside the string
					// before it.
					if (str.IsShortDualTubing)
					{
						time -= (seconds + 0.3);
					}

					// if drill pipe, and not visible, make it visible
					if (str.TubularType == TubularType.DrillPipe)
					{
						time -= (seconds + 0.3);
						temp = str.Visibility != Visibility.Visible;
						if (temp)
							str.Visibility = Visibility.Visible;
					}

					// The labels and materials of this string fade in over one second once the
					// string arrives at time + seconds; for a temporarily shown drill pipe the
					// fade goes from 0 to 0.
					var labelAnim = SetupLabelsForAnimation(strings, seconds, time, temp, tick, cnt);

					if(str.TubularType == TubularType.OpenHole)
					{
						// A lone open hole is revealed with a moving clip; with other strings it
						// is made transparent, and the final Label completion makes it opaque
						// again.
						if (strings.Count == 1)
						{
							AnimateOpenHole(seconds, str, time, tick);
						}
						else
						{
							//hide the open hole section and show it afterwards
							str.Opacity = 0;
						}
					}
					else
					{
						// get the end depth of current all tubular items
						var maxDepth = maxTubularTop;
						// Short dual tubing starts from its own maximum depth instead of the
						// deepest item.
						if (str.IsShortDualTubing &&
							str.TubularType != TubularType.DrillPipe)
						{
							maxDepth = str.GetMaxDepth();
						}

						var start = -wellbore.Transform.ToYWellbore(maxDepth);
						var trans = new TranslateTransform(0, start);
						str.Transform = trans;

						// DecelerationRatio 1 makes the whole run decelerate, so the string slows
						// to a stop at its final position.
						var strAnim = new DoubleAnimation(start, 0,
						                                  new Duration(new TimeSpan(0, 0, seconds)));
						// Named "String" so individualAnimation_Completed can remove one such
						// entry from animations when it finishes.
						strAnim.Completed += individualAnimation_Completed;
						strAnim.Name = "String";
						animations.Add(strAnim);
						strAnim.DecelerationRatio = 1;
						// A temporary drill pipe goes in and comes back out. It ends with a
						// non-zero Y, which the Label completion handler uses to hide it again.
						strAnim.AutoReverse = temp;
						// With seconds = 3, ordinary strings start at 0, 3.3 and 6.6 seconds;
						// short dual tubing reuses the previous slot.
						strAnim.BeginTime = new TimeSpan((long) (time*tick));
						trans.BeginAnimation(TranslateTransform.YProperty, strAnim);

						var allmaterials = new List<Material>();
						allmaterials.AddRange(str.ExternalMaterials);
						allmaterials.AddRange(str.InternalMaterials);
						foreach (var material in allmaterials)
						{
							// Materials start invisible and fade in with the same timeline as the
							// labels.
							material.Opacity = 0;
							material.BeginAnimation(OpacityProperty, labelAnim);
						}

						if (temp)
						{
							// Together with the step back above, a temporary drill pipe occupies a
							// full slot of its own. After a string at 0 it starts at 0 and the
							// next string starts at 6.6.
							time += seconds + 0.3;
						}
					}
					AnimateLabels(str, labelAnim);

					if (str.TubularType != TubularType.OpenHole)
					{
						// An open hole does not advance time, so the next string starts at the
						// same moment.
						time += (seconds + 0.3);
					}

					// When cnt reaches the string count, SetupLabelsForAnimation registers that
					// string's label fade as the final "Label" timeline.
					cnt++;
				}
			}
			finally
			{
				wellbore.EndUpdate();
			}
		}

		/// <summary>
		/// Start an animation based on the custom animation index, which is stored in the tubular items
		/// </summary>
		/// <param name="strings">tubular strings that should be used for animation</param>
		/// <param name="seconds">the custom shifting seconds</param>
		/// <param name="filePath">custom file path</param>
		public void StartRunAnimationBasedOnAnimationIndex(ICollection<TubularString> strings, int seconds, [Optional] string filePath)
		{
			// Same guards as StartRunAnimation.
			if (strings == null || strings.Count == 0 || seconds < 0 || seconds > 2147483646)
			{
				return;
			}

			if (ExportAnimation)
				DoExportAnimation(filePath);
			SetupWellheadForAnimation();

			wellbore.BeginUpdate();

			try
			{
				var tick = new TimeSpan(0, 0, 1).Ticks;
				var cnt = 1;
				var time = 0.0;
				// Start time of the most recent string that advanced time; a temporary drill pipe
				// begins there instead of at the current time.
				var drillPipeTime = 0.0;
                
				TubularString lastStr = null;

				var maxTubularTop = wellbore.GetMaxWellboreItemDepth();

				foreach (var str in strings)
				{
					if (lastStr != null)
					{
						// Consecutive strings with the same AnimationOrderIndex, other than -1,
						// share a start slot. With seconds = 3, strings indexed 1, 1, 2 start at
						// 0, 0 and 3.3.
						if (str.AnimationOrderIndex != -1 &&
							str.AnimationOrderIndex == lastStr.AnimationOrderIndex)
						{
							time -= (seconds + 0.3);
						}
					}


					var temp = false;

					// if drill pipe, and not visible, make it visible
					if (str.TubularType == TubularType.DrillPipe)
					{
						temp = str.Visibility != Visibility.Visible;
						if (temp)
							str.Visibility = Visibility.Visible;
					}

					var labelAnim = SetupLabelsForAnimation(strings, seconds, time, temp, tick, cnt);

					if (str.TubularType == TubularType.OpenHole)
					{
						if (strings.Count == 1)
						{
							AnimateOpenHole(seconds, str, time, tick);
						}
						else
						{
							//hide the open hole section and show it afterwards
							str.Opacity = 0;
						}
					}
					else
					{
						// get the end depth of current all tubular items
						var maxDepth = maxTubularTop;
						if (str.IsShortDualTubing &&
							str.TubularType != TubularType.DrillPipe)
						{
							maxDepth = str.GetMaxDepth();
						}

						var start = -wellbore.Transform.ToYWellbore(maxDepth);
						var trans = new TranslateTransform(0, start);
						str.Transform = trans;

						var strAnim = new DoubleAnimation(start, 0,
															new Duration(new TimeSpan(0, 0, seconds)));
						strAnim.Completed += individualAnimation_Completed;
						strAnim.Name = "String";
						animations.Add(strAnim);
						strAnim.DecelerationRatio = 1;
						strAnim.AutoReverse = temp;
						// With seconds = 3, a string at 0 followed by a hidden drill pipe gives
						// the pipe a start of 0 and labels timed from 3.3, and the next string
						// starts at 9.9.
						strAnim.BeginTime = temp ? new TimeSpan((long) (drillPipeTime*tick)) : new TimeSpan((long) (time*tick));
						trans.BeginAnimation(TranslateTransform.YProperty, strAnim);

						var allmaterials = new List<Material>();
						allmaterials.AddRange(str.ExternalMaterials);
						allmaterials.AddRange(str.InternalMaterials);
						foreach (var material in allmaterials)
						{
							material.Opacity = 0;
							material.BeginAnimation(OpacityProperty, labelAnim);
						}

						if (temp)
						{
							time += seconds + 0.3;
						}
					}
					AnimateLabels(str, labelAnim);

					if (str.TubularType != TubularType.OpenHole)
					{
						drillPipeTime = time;
						time += (seconds + 0.3);
					}

					cnt++;
					lastStr = str;
				}
			}
			finally
			{
				wellbore.EndUpdate();
			}
		}

		/// <summary>
		/// Reveals an open hole by moving a clip instead of the string. The clip rectangle spans
		/// from the top to the hole's depth, starts shifted up by that depth plus the top margin
		/// plus 150 pixels, and slides down to 0.
		/// </summary>
		private void AnimateOpenHole(int seconds, TubularString str, double time, long tick)
		{
			var start = -wellbore.Transform.ToYWellbore(str.GetMaxDepth()) - Margin.Top - 150;
			var rect = wellbore.Transform.ViewRect;
			rect.Y = 0;
			rect.Height = wellbore.Transform.ToYWellbore(str.GetMaxDepth());
			Geometry clip = new RectangleGeometry(rect);
			var trans = new TranslateTransform(0, start);
			clip.Transform = trans;
			str.Clip = clip;
			var strAnim = new DoubleAnimation(start, 0,
												new Duration(new TimeSpan(0, 0, seconds)));
			strAnim.Completed += individualAnimation_Completed;
			// The name differs from "String", but it is still tracked in animations, so completion
			// waits for it.
			strAnim.Name = "OpenHole1";
			animations.Add(strAnim);
			strAnim.DecelerationRatio = 1;
			strAnim.BeginTime = new TimeSpan((long)(time * tick));
			trans.BeginAnimation(TranslateTransform.YProperty, strAnim);
		}

		/// <summary>
		/// Every item label of the string starts invisible and follows the shared fade timeline.
		/// </summary>
		private static void AnimateLabels(TubularString str, DoubleAnimation labelAnim)
		{
			foreach (var item in str.Items)
			{
				item.Label.Opacity = 0;
				item.Label.BeginAnimation(OpacityProperty, labelAnim);
			}
		}

		/// <summary>
		/// Builds one label fade per string, but only the call for the last string (cnt equal to
		/// the count) registers it as "Label". With four strings only the fourth call adds an
		/// entry, and its completion resets the whole scene.
		/// </summary>
		private DoubleAnimation SetupLabelsForAnimation(ICollection<TubularString> strings, int seconds, double time, bool isTempDrillPipe, long tick, int cnt)
		{
			var labelAnim = new DoubleAnimation(0, isTempDrillPipe ? 0 : 1,
												new Duration(new TimeSpan(0, 0, 1)));
			labelAnim.DecelerationRatio = 1;
			labelAnim.BeginTime = new TimeSpan((long) ((time + seconds)*tick));

			if (cnt == strings.Count)
			{
				labelAnim.Name = "Label";
				animations.Add(labelAnim);
				labelAnim.Completed += individualAnimation_Completed;
			}
			return labelAnim;
		}

		/// <summary>
		/// Runs once every tracked animation has finished. It adds a one-second "WellHead" fade to
		/// animations, so the export countdown waits for it too.
		/// </summary>
		private void AnimateWellhead()
		{
			//wellhead animation
			var wellhead = wellbore.WellHead as WellHead;
			if (wellhead != null)
			{
				var anim = new DoubleAnimation(0, 1, new Duration(TimeSpan.FromSeconds(1)));
				animations.Add(anim);
				anim.Completed += individualAnimation_Completed;
				anim.Name = "WellHead";
				wellhead.Opacity = 0;
				wellhead.BeginAnimation(OpacityProperty, anim);
				wellhead.Label.Opacity = 0;
				wellhead.Label.BeginAnimation(OpacityProperty, anim);
				wellHeadAnimationCompleted = false;
			}
		}

		/// <summary>
		/// Clearing any running opacity animation with null first lets the local value 0 take
		/// effect; an active animation would otherwise keep overriding it.
		/// </summary>
		private void SetupWellheadForAnimation()
		{
			var wellhead = wellbore.WellHead as WellHead;
			if (wellhead != null)
			{
				wellHeadAnimationCompleted = false;
				wellhead.BeginAnimation(OpacityProperty, null);
				wellhead.Opacity = 0;
				wellhead.Label.BeginAnimation(OpacityProperty, null);
				wellhead.Label.Opacity = 0;
			}
		}

		private void DoExportAnimation(string filePath)
		{
			// An empty path or a missing directory exits silently, and the animation then runs
			// without recording.
			if (string.IsNullOrEmpty(filePath) || !Directory.Exists(Path.GetDirectoryName(filePath)))
			{
				return;
			}
			if (File.Exists(filePath))
			{
				// An existing target is removed up front.
				File.Delete(filePath);
			}
			animationExportFilePath = filePath;
			string tempFilePath;
			do
			{
				// The frames go to a temporary movie in the local application data folder; a new
				// GUID name is drawn until it matches no existing file.
				tempFilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Guid.NewGuid() + ".avi";
			} while (File.Exists(tempFilePath));
			// Old entries are cleared so completion counting starts fresh. This is why the run
			// methods call this before creating any timeline.
			animations.Clear();
			animationExport = new AnimationExport(tempFilePath, true) { FramesPerSecond = 6 };
			exportAnimationBackgroundBackup = Background;
			Background = Brushes.White;
			animationExportTimer = new DispatcherTimer();
			animationExportTimer.Tick += animationExportTimer_Tick;
			// Integer division gives 1000 / 6 = 166 ms per tick, close to six frames a second.
			animationExportTimer.Interval = TimeSpan.FromMilliseconds(1000 / animationExport.FramesPerSecond);
			animationExportTimer.Start();
		}

		private void animationExportTimer_Tick(object sender, EventArgs e)
		{
			// The countdown has run out: recording stops and compression is handed to the thread
			// pool so the UI thread stays responsive.
			if (animationExportTickIndex == 0)
			{
				StopAnimationExport();
				ThreadPool.QueueUserWorkItem(CompressAnimationMovieExport);
				return;
			}
			if (animationExportTickIndex > 0)
			{
				animationExportTickIndex--;
			}
			// Each frame is a full render at ExportAnimationResolution dpi; at the default 48 dpi
			// an 800 x 600 canvas gives a 400 x 300 frame.
			var bmp = SaveToPngFile(ExportAnimationResolution);
			if (bmp == null)
				return;
			using (bmp)
			{
				// Only the left part of the frame is kept. A width factor of 0.5 on a 400-pixel
				// frame keeps 200 pixels; the full height always stays.
				var resultBounds = new System.Drawing.Rectangle(0, 0, (int) (bmp.Width*ExportAnimationWidthFactor), bmp.Height);
				var criticalArea = CropImage(bmp, resultBounds);
				using (criticalArea)
				{
					try
					{
						animationExport.AddFrame(criticalArea);
					}
					catch
					{
						// A failed frame ends the recording and tells the user; no compression is
						// queued from here.
						StopAnimationExport();
						MessageBox.Show("Failed to export animation", "Animation export error", MessageBoxButton.OK,
						                MessageBoxImage.Stop);
					}
				}
			}
		}

		private void StopAnimationExport()
		{
			// The countdown is reset first, so later ticks or completions do not see a stale
			// value.
			animationExportTickIndex = -1;
			if (animationExportTimer == null)
			{
				return;
			}
			animationExportTimer.Tick -= animationExportTimer_Tick;
			animationExportTimer.Stop();
			animationExportTimer = null;
			// The movie is closed so the compression step can reopen it.
			animationExport.CloseMovie();
			Background = exportAnimationBackgroundBackup;
		}

		private static System.Drawing.Bitmap CropImage(System.Drawing.Image img, System.Drawing.Rectangle cropArea)
		{
			// Copies the image into a new bitmap and returns a clone of the requested rectangle;
			// the intermediate copy is disposed and the clone belongs to the caller.
			using (var bmpImage = new System.Drawing.Bitmap(img))
			{
				return bmpImage.Clone(cropArea, bmpImage.PixelFormat);
			}
		}

		private void individualAnimation_Completed(object sender, EventArgs e)
		{
			// The sender is the AnimationClock whose timeline finished; the timeline name tells
			// which kind of animation it was.
			var clock = sender as AnimationClock;
			if (clock == null)
			{
				return;
			}


			// The final label fade means every string has arrived. All strings are put back to a
			// plain, fully visible state inside one wellbore update.
			if (clock.Timeline.Name == "Label")
			{
				wellbore.BeginUpdate();
				try
				{
					//reset all animations and change the translate transform to identity
					foreach (var str in wellbore.TubularStrings)
					{
						// Strings that never got a transform are skipped.
						if (str.Transform == null)
						{
							continue;
						}

						// An open hole was animated through opacity or clip, so those are reset
						// instead of a transform.
						if(str.TubularType == TubularType.OpenHole)
						{
							str.BeginAnimation(OpacityProperty, null);
							str.Opacity = 1;
							str.Clip = null;
						}
						else if (!(str.Transform).IsFrozen)
						{
							// A drill pipe whose translate is not back at 0 is one that ran in and
							// back out, and it is hidden again.
							if (str.TubularType == TubularType.DrillPipe && str.Transform is TranslateTransform 
								&& ((TranslateTransform)str.Transform).Y != 0)
							{
								str.Visibility = Visibility.Hidden;
							}

							// The animation is removed before the transform is replaced, so
							// nothing keeps driving the old transform.
							str.Transform.BeginAnimation(TranslateTransform.YProperty, null);
							str.Transform = Transform.Identity;
							str.MaterialLayer.BeginAnimation(OpacityProperty, null);
							str.MaterialLayer.Opacity = 1;
						}

						foreach (var item in str.Items)
						{
							item.Label.BeginAnimation(OpacityProperty, null);
							item.Label.Opacity = 1;
						}
						foreach (var material in str.ExternalMaterials)
						{
							material.BeginAnimation(OpacityProperty, null);
							material.Opacity = 1;
						}
						foreach (var material in str.InternalMaterials)
						{
							material.BeginAnimation(OpacityProperty, null);
							material.Opacity = 1;
						}

					}
				}
				finally
				{
					wellbore.EndUpdate();
				}
			}
			else if (clock.Timeline.Name == "WellHead")
			{
				wellHeadAnimationCompleted = true;
			}
			
			// One entry with this name is removed. Several "String" timelines share a name, so
			// each completion removes exactly one and the list empties only after all have
			// finished.
			var timeline = animations.FirstOrDefault((AnimationTimeline a) => a.Name == clock.Timeline.Name);
			if (timeline != null)
			{
				animations.Remove(timeline);
				timeline.Completed -= individualAnimation_Completed;
			}
			if (animations.Count != 0)
			{
				return;
			}
			// The wellhead fades in only after everything else is done. Its own completion sets
			// the flag, so the next empty list skips this.
			if (!wellHeadAnimationCompleted)
				AnimateWellhead();
			if (animationExport == null)
				return;
			// Starts the two-frame countdown described at animationExportTickIndex.
			animationExportTickIndex = 2;
		}

		/// <summary>
		/// Runs on a thread-pool thread, so the begin and end events and the message boxes come
		/// from that thread.
		/// </summary>
		private void CompressAnimationMovieExport(object state)
		{
			OnAnimationExportBegining(EventArgs.Empty);
			try
			{
				// Only the compression result decides which message is shown.
				if (TryCompressAnimationMovieExport())
				{
					MessageBox.Show("Animation successfully exported", "Animation Export",
					                MessageBoxButton.OK, MessageBoxImage.Information);
				}
				else
				{
					MessageBox.Show("Failed to export animation", "Animation Export", MessageBoxButton.OK, MessageBoxImage.Stop);
				}
			}
			finally
			{
				OnAnimationExportEnded(EventArgs.Empty);
			}
		}

		private bool TryCompressAnimationMovieExport()
		{
			AnimationExport animationCompressExport = null;
			try
			{
				// The temporary movie is reopened, with the second argument false, and compressed
				// into the path the caller asked for.
				animationCompressExport = new AnimationExport(animationExport.MovieFilePath, false);
				animationCompressExport.CompressMovie(animationExportFilePath);
				return true;
			}
			catch (AnimationExport.AnimationExportException)
			{
				return false;
			}
			finally
			{
				if (animationCompressExport != null)
				{
					animationCompressExport.CloseMovie();
				}
				try
				{
					// The temporary movie is deleted whatever the outcome; file errors during the
					// delete are ignored so they cannot hide the result.
					File.Delete(animationExport.MovieFilePath);
				}
				catch (ArgumentException)
				{
				}
				catch (DirectoryNotFoundException)
				{
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}

				// Cleared so a later export creates a fresh recorder.
				animationExport = null;
			}
		}
		#endregion
		#region Rendering the drag visual

		internal void RenderDrag()
		{
			// RenderOpen replaces the overlay's drawing, but the dragged items held as Children
			// stay in place.
			var dc = visualDrag.RenderOpen();
			using (dc)
			{
				wellbore.DrawHotspots(dc);

				// The zoom line and tracking line exist only along the depth axis, so they are
				// skipped in trajectory view.
				if (!wellbore.IsTrajectoryView)
				{
					wellbore.DepthAxis.RenderZoomLine(dc);
					wellbore.RenderTrackingLine(dc);
				}

				if (mode == WellboreControlMode.RubberbandSelect)
				{
					// The two corners can come in any order because Rect normalizes them; they are
					// translated into wellbore space, which the overlay shares through its copied
					// margin.
					var r = new Rect(TranslatePoint(dragModeStartPoint, wellbore),
					                 TranslatePoint(currentMouseLocation, wellbore));

					// Multiplying by Scale keeps the on-screen width at 0.75: under a 2x layout
					// transform, Scale is 0.5 and the pen is 0.375 units.
					var lineWidth = 0.75 * Scale;
					var pen = new Pen(Brushes.Black, lineWidth);

					// Guidelines offset by half the pen width snap the rectangle to device pixels
					// so the thin outline stays sharp.
					dc.PushGuidelineSet(new GuidelineSet
					                    	{
					                    		GuidelinesX = {r.Left - lineWidth/2, r.Right - lineWidth/2},
					                    		GuidelinesY = {r.Top - lineWidth/2, r.Bottom - lineWidth/2}
					                    	});
					dc.DrawRectangle(null, pen, r);

					// The dashed lime pen is drawn over the solid black one, so the outline
					// alternates lime and black; WPF dash lengths are multiples of the pen
					// thickness.
					var rubberPen = new Pen(Brushes.Lime, lineWidth) {DashStyle = new DashStyle(new double[] {4, 4}, 0)};
					dc.DrawRectangle(null, rubberPen, r);
				}
			}
		}

		#endregion
		#region Mouse Operations

		//hit test
		public FrameworkElement HitTest(Point pt)
		{
			// The canvas point is translated into wellbore coordinates first; a hit that is not a
			// FrameworkElement comes back as null.
			return wellbore.HitTest(TranslatePoint(pt, wellbore)) as FrameworkElement;
		}

		/// <summary>
		///     Converts world coordinates from the 2D coordinate system into 2D screen coordinates.
		/// </summary>
		/// <param name="diameter">The diameter of the item (in $[casing.diameter]).</param>
		/// <param name="depth">The Depth of the item (in $[depth.unit]).</param>
		/// <returns>The screen based position.</returns>
		public Point TranslateWorldToScreen(double diameter, double depth)
		{
			// World to screen: diameter and depth are mapped to wellbore pixels, bent onto the
			// trajectory in trajectory view, then translated into canvas coordinates.
			var pt = wellbore.Transform.ToWellbore(new Point(diameter, depth));

			if (wellbore.IsTrajectoryView)
			{
				pt = wellbore.ToTrajectoryViewFromWellbore(pt);
			}

			return wellbore.TranslatePoint(pt, this);
		}

		/// <summary>
		///     Converts screen coordinates into wellbore relative coordinates.
		/// </summary>
		public Point TranslateScreenToWellbore(Point point)
		{
			// Inverse of the last two steps of TranslateWorldToScreen, stopping at wellbore pixel
			// coordinates.
			point = TranslatePoint(point, wellbore);

			if (wellbore.IsTrajectoryView)
			{
				point = wellbore.ToWellboreFromTrajectoryView(point);
			}

			return point;
		}

		/// <summary>
		///     Converts screen coordinates into world coordinates.
		/// </summary>
		public void TranslateScreenToWorld(Point point, out double diameter, out double depth)
		{
			point = TranslatePoint(point, wellbore);

			if (wellbore.IsTrajectoryView)
			{
				point = wellbore.ToWellboreFromTrajectoryView(point);
			}

			// Final step from wellbore pixels to world units; X comes back as diameter and Y as
			// depth.
			point = wellbore.Transform.ToWorld(point);
			diameter = point.X;
			depth = point.Y;
		}
		#endregion

		#region Navigation methods

		private void Wellbore_OnNavigateToWellbore(object sender, NavigateToWellboreEventArgs e)
		{
			if (NavigatingToWellbore != null)
			{
				// Canvas subscribers get the wellbore as sender and the same args, so setting
				// Cancel stops the navigation below.
				NavigatingToWellbore(sender, e);
			}
			if (e.Cancel)
			{
				return;
			}
			// A null target means go back.
			if (e.TargetWellbore != null)
			{
				NavigateToWellbore(e.TargetWellbore);
			} else
			{
				NavigateBackward();
			}
		}

		/// <summary>
		///     Navigates to a different wellbore.
		/// </summary>
		public void NavigateToWellbore(Wellbore targetWellbore)
		{
			if (navigationStack == null)
			{
				navigationStack = new Stack<Wellbore>();
			}
			// The current wellbore is pushed before switching so NavigateBackward can return to
			// it.
			navigationStack.Push(Wellbore);
			// The target gets a backward navigator item, which NavigateBackward removes on the way
			// back.
			targetWellbore.AddBackwardNavigatorItem();
			Wellbore = targetWellbore;
			Wellbore.InvalidateMeasure();
		}

		/// <summary>
		///     Navigates backwards through the history of wellbores.
		/// </summary>
		public void NavigateBackward()
		{
			if (navigationStack == null)
			{
				return;
			}
			// With no history, going back does nothing.
			if (navigationStack.Count <= 0)
			{
				return;
			}
			Wellbore.RemoveBackwardNavigatorItem();
			Wellbore = navigationStack.Pop();
		}
		#endregion
		#region Overrides of the WPF framework element, for mouse actions

		protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
		{
			// Only an exact Control modifier qualifies, not Control plus Shift. The click goes
			// through the canvas's selection logic in the tunnelling phase, before any child
			// element can handle it.
			if (Keyboard.Modifiers == ModifierKeys.Control)
			{
				// overriding the regular selection order
				OnMouseDown(e);
				e.Handled = true;
			}

			// Every press starts with no label movement recorded.
			itemMoved = false;
			base.OnPreviewMouseDown(e);
		}

		protected override void OnPreviewMouseMove(MouseEventArgs e)
		{
			// During a label drag, moves are handled in the tunnelling phase so child elements
			// under the pointer cannot take the gesture.
			if (e.LeftButton == MouseButtonState.Pressed && mode == WellboreControlMode.DragLabelMode)
			{
				// overriding the regular drag order
				OnMouseMove(e);
				e.Handled = true;
			}

			base.OnPreviewMouseMove(e);
		}

		protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
		{
			// Intercepted only after the label actually moved. A click without movement still
			// reaches the ordinary OnMouseUp, which also ends DragLabelMode.
			if (mode == WellboreControlMode.DragLabelMode && itemMoved)
			{
				// overriding the regular mouse up order
				OnMouseUp(e);
				e.Handled = true;
			}

			base.OnPreviewMouseUp(e);
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);
			// This is where invalidated selection is rebuilt and the adorner refreshed; IsSelected
			// changes only request a render.
			ShowSelection();

			if (borderPen == null)
			{
				return;
			}

			// The rectangle is inset by half the pen width so the whole stroke stays inside the
			// canvas. A 2-unit pen on a 300 x 200 canvas draws (1, 1, 298, 198).
			var rect = new Rect(0, 0, ActualWidth, ActualHeight);
			rect.Inflate(-borderPen.Thickness/2, -borderPen.Thickness/2);
			drawingContext.DrawGeometry(null, borderPen, new RectangleGeometry(rect));
		}

		/// <summary>
		///     Raises the ItemSelecting event and returns whether the selection may proceed
		/// </summary>
		private bool CanSelectItem(object hitObject)
		{
			// The hit object is not passed on; any ItemSelecting subscriber setting Cancel vetoes
			// the selection.
			var newItemArgs = new CancelEventArgs();
			RaiseItemSelecting(newItemArgs);
			return !newItemArgs.Cancel;
		}

		// mouse buttons
		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			// The Trajectory3D view and read-only mode skip all selection and gesture handling.
			if (Wellbore.View == WellboreView.Trajectory3D || isReadOnly)
			{
				base.OnMouseDown(e);
				return;
			}

			currentMouseLocation = e.GetPosition(this);

			// identify a mouse down event for the left or right button
			if (e.ChangedButton == MouseButton.Left || e.ChangedButton == MouseButton.Right)
			{
				// Only single clicks select or start gestures; double clicks fall through to base
				// handling.
				if (e.ClickCount == 1)
				{
					// With auto-update on, each press also recentres the zoom window on the
					// pointer.
					UpdateZoomWindowLocation(e);

					var hitObject = wellbore.HitTest(TranslatePoint(currentMouseLocation, wellbore));

					var item = hitObject as BaseWellboreItem;
					// A vetoed item, or a hit that is not an item, clears the selection.
					if (item != null && CanSelectItem(item))
					{
						SetSelectedWellboreItem(item);
					}
					else
					{
						SelectedItem = null;
					}
					if (hitObject != null)
					{
						// mouse is over an item
						if (Velroren.Ocean.UI.WellboreSchematic.Wellbore.IsWellboreItemDraggable(SelectedItem))
						{
							//at item
							if (CanDrag())
							{
								UpdateDragInfo();
							}
						}
						// label is draggable for all label track and item labels
						// but not for label track title
						else if (hitObject is WellboreLabel && !(hitObject is LabelTrackTitle))
						{
							UpdateDragInfoForALabel();
						}
					}
					else
					{
						SelectedItem = null;
						// A left press on empty space starts a rubber band, but not in trajectory
						// view or while another mode such as SelectPath is active.
						if (e.ChangedButton == MouseButton.Left && !wellbore.IsTrajectoryView && mode == WellboreControlMode.None)
						{
							UpdateDragInfoForRubberBandSelect();
						}
					}
				}
			}
			base.OnMouseDown(e);
		}

		private void UpdateZoomWindowLocation(MouseButtonEventArgs e)
		{
			if (!isAutoUpdateZoomWindow)
			{
				return;
			}
			// The press position becomes the zoom window location, and listeners are told it
			// moved.
			ZoomWindowLocation = e.GetPosition(this);
			OnZoomWindowLocationUpdated(new EventArgs());
		}

		private void UpdateDragInfoForRubberBandSelect()
		{
			dragModeStartPoint = currentMouseLocation;
			mode = WellboreControlMode.RubberbandSelect;
			// Capturing the mouse keeps the release on this canvas even if it happens outside, so
			// the rubber band always ends.
			CaptureMouse();
		}

		private bool CanDrag()
		{
			// Dragging is refused in SelectPath mode, when disabled, or in read-only mode.
			return mode != WellboreControlMode.SelectPath &&
				   isDraggingEnabled && !isReadOnly;
		}

		private void UpdateDragInfoForALabel()
		{
			// A null result means no draggable label was under the pointer, and the mode is left
			// unchanged.
			if (wellbore.BeginDragLabel(TranslatePoint(currentMouseLocation, wellbore)) == null)
				return; //item label not clicked
			prevMode = mode == WellboreControlMode.SelectPath ? WellboreControlMode.SelectPath : WellboreControlMode.None;
			mode = WellboreControlMode.DragLabelMode;
			dragModeStartPoint = currentMouseLocation;
		}

		private void UpdateDragInfo()
		{
			// Only a proposal; OnMouseMove turns it into a drag after the Tolerance check.
			mode = WellboreControlMode.DragMode;
			dragState = DragState.Propose;
			dragModeStartPoint = currentMouseLocation;
		}

		private void SetSelectedWellboreItem(BaseWellboreItem item)
		{
			// Items outside the active string cannot be selected, and the click clears the
			// selection instead.
			if (!IsWellboreItemInActiveString(item))
			{
				SelectedItem = null;
				return;
			}

			// WellboreItemSelecting subscribers can cancel the selection or supply sibling items
			// to select with it.
			var args = RaiseWellboreItemSelectingEvent(item);
			if (args.Cancel)
			{
				SelectedItem = null;
				return;
			}

			// With Shift or Control held, the item and any siblings are added to the selection.
			// Reading SelectionList for the event args rebuilds it, so subscribers see the new
			// contents.
			if (IsShiftOrControlKeyPressed && AllowMultiSelection)
			{
				item.IsSelected = true;
				selectionListInvalid = true;
				if (args.HasSibblingSelectionItems)
				{
					DoSiblingSelection(args);
				}
				OnWellboreItemsSelected(new WellBoreItemSelectingEventArgs(item)
											{AllSelectedItems = SelectionList});
			}
			else
			{
				if (AllowMultiSelection && args.HasSibblingSelectionItems)
				{
					// Without modifiers a sibling group replaces the selection, except during a
					// rubber band, where each hit accumulates.
					if (mode != WellboreControlMode.RubberbandSelect)
					{
						ClearCurrentSelection();
					}
					foreach (var baseWellboreItem in args.RelatedMultiSelectionItems)
					{
						baseWellboreItem.IsSelected = true;
					}

					selectionListInvalid = true;
				}
				else
				{
					// Clicking an item that is already selected keeps the whole selection, so a
					// multi-selection can be dragged as a group.
					if (!SelectionList.Contains(item) && item.IsSelectable)
					{
						SelectedItem = item;
					}
				}
			}
		}

		private static void DoSiblingSelection(WellBoreItemSelectingEventArgs args)
		{
			foreach (var baseWellboreItem in args.RelatedMultiSelectionItems)
			{
				baseWellboreItem.IsSelected = true;
			}
		}

		private WellBoreItemSelectingEventArgs RaiseWellboreItemSelectingEvent(BaseWellboreItem item)
		{
			var args = CreateWellboreItemSelectingArgs(item);
			RaiseWellboreItemSelecting(args);
			return args;
		}

		private bool IsWellboreItemInActiveString(BaseWellboreItem item)
		{
			if (item == null)
			{
				return false;
			}
			// With no active string, every non-null item qualifies.
			return SelectedActiveString == null ||
				   (SelectedActiveString != null && SelectedActiveString.Items.Contains(item));

		}

		private WellBoreItemSelectingEventArgs CreateWellboreItemSelectingArgs(
			BaseWellboreItem item)
		{
			// The args carry the selection as it is before this click is applied.
			return new WellBoreItemSelectingEventArgs(item)
					{ AllSelectedItems = SelectionList };
		}

		private static bool IsShiftOrControlKeyPressed
		{
			// True when either Control or Shift is held, alone or together.
			get { return (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0; }
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// If the button was released while a gesture was active and the release never arrived,
			// a left-button up is synthesized so the gesture ends.
			if (e.LeftButton == MouseButtonState.Released && mode != WellboreControlMode.None)
			{
				OnMouseUp(new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left));
			}

			currentMouseLocation = e.GetPosition(this);

			if (isMagnifyingGlassVisible)
			{
				// Moves the magnifier circle to the pointer. Its source is a square of side 2 *
				// radius / factor around the pointer: 20 pixels for radius 100 and factor 10.
				visualZoom.Transform =
					new TranslateTransform(currentMouseLocation.X, currentMouseLocation.Y);
				zoomBrush.Viewbox = new Rect(
					currentMouseLocation.X - zoomBoxRadius/zoomFactor,
					currentMouseLocation.Y - zoomBoxRadius/zoomFactor,
					zoomBoxRadius*2/zoomFactor,
					zoomBoxRadius*2/zoomFactor);
			}
			// The magnifier still follows the pointer in the Trajectory3D view, but no gesture
			// updates run there.
			if (wellbore.View == WellboreView.Trajectory3D)
			{
				return;
			}
			if (mode == WellboreControlMode.DragMode)
			{
				if (dragState == DragState.Propose)
				{
					//Drag not initiated
					if (SelectedItem != null &&
						(Math.Abs(dragModeStartPoint.X - currentMouseLocation.X) > Tolerance ||
						 Math.Abs(dragModeStartPoint.Y - currentMouseLocation.Y) > Tolerance))
					{
						//Mouse moved far enough to initiate drag
						HideAdorner();

						// Annotation items drag with every other selected annotation item; any
						// other item drags alone.
						groupDragList = new List<BaseWellboreItem>();

						if (SelectedItem is AnnotationItem)
						{
							foreach (var wbItem in selectionList)
							{
								if(wbItem is AnnotationItem)
									groupDragList.Add(wbItem as AnnotationItem);
							}
						}
						else
						groupDragList.Add(SelectedItem);

						// Each item is prepared relative to the press point in wellbore
						// coordinates and added to the overlay; wellbore.DragItem ends up as the
						// last one prepared.
						visualDrag.Children.Clear();
						foreach (var item in groupDragList)
						{
							wellbore.PrepareDragItem(item, TranslateScreenToWellbore(dragModeStartPoint));
							visualDrag.Children.Add(wellbore.DragItem);
						}

						wellbore.DragItemUpdate(TranslateScreenToWellbore(currentMouseLocation));
						dragState = DragState.Accept;
					}
				}
				else if (DragState.Accept == dragState)
				{
					// The wellbore tracks one drag item at a time, so each group member is made
					// current and moved in turn.
					foreach (var item in groupDragList)
					{
						wellbore.DragItem = item;
						wellbore.DragItemUpdate(TranslateScreenToWellbore(currentMouseLocation));
					}
				}
				RenderDrag();
			}
			else if (mode == WellboreControlMode.DragLabelMode)
			{
				// A label drag also waits for Tolerance; once it passes, itemMoved lets
				// OnPreviewMouseUp handle the release.
				if (Math.Abs(dragModeStartPoint.X - currentMouseLocation.X) > Tolerance ||
					Math.Abs(dragModeStartPoint.Y - currentMouseLocation.Y) > Tolerance)
				{
					itemMoved = true;
					wellbore.UpdateDragLabel(TranslatePoint(currentMouseLocation, wellbore));
					RenderDrag();
				}
			}
			else if (mode == WellboreControlMode.ZoomMode)
			{
				if (dragState == DragState.Propose)
				{
					// The zoom stays proposed while the pointer is over either zoom label, so
					// pressing and releasing on a handle does not change the zoom range.
					if (VisualTreeHelper.HitTest(lblTopZoom, currentMouseLocation) == null
						&& VisualTreeHelper.HitTest(lblBottomZoom, currentMouseLocation) == null)
					{
						dragState = DragState.Accept;
						// ZoomReference follows the pointer's Y in wellbore coordinates, and the
						// redraw shows the zoom line there.
						wellbore.ZoomReference = TranslatePoint(currentMouseLocation, wellbore).Y;
						RenderDrag();
					}
				}
				else if (DragState.Accept == dragState)
				{
					wellbore.ZoomReference = TranslatePoint(currentMouseLocation, wellbore).Y;
					RenderDrag();
				}
			}
			else if (mode == WellboreControlMode.RubberbandSelect)
			{
				 // The band is redrawn from dragModeStartPoint to the new pointer position.
				 RenderDrag();
			}

			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseButtonEventArgs e)
		{
			currentMouseLocation = e.GetPosition(this);

			// Gestures are committed only on a single left click.
			if (e.ChangedButton == MouseButton.Left && e.ClickCount == 1)
			{
				if (mode == WellboreControlMode.DragMode)
				{
					if (DragState.Accept == dragState)
					{
						// Each dragged item leaves the overlay and is dropped at its current
						// position; a proposed drag that never moved drops nothing.
						foreach (var item in groupDragList)
						{
							visualDrag.Children.Remove(item);
							wellbore.DragItem = item;
							DropCurrentItem();
						}
					}

					groupDragList = null;
					ShowSelection();
					// The drag ends with the previous SelectPath mode or None.
					RestoreSelectPathMode();
					dragState = DragState.Propose;
				}
				else if (mode == WellboreControlMode.DragLabelMode)
				{
					wellbore.DropDragLabel(TranslatePoint(currentMouseLocation, wellbore));
					mode = prevMode == WellboreControlMode.SelectPath ? WellboreControlMode.SelectPath : WellboreControlMode.None;
				}
				else if (mode == WellboreControlMode.ZoomMode)
				{
					// The zoom range is updated only if the pointer left the handle; the cursors
					// go back to normal either way.
					wellbore.EndZooming();
					Cursor = null;
					lblTopZoom.Cursor = Cursors.Hand;
					lblBottomZoom.Cursor = Cursors.Hand;

					var referenceDepth = wellbore.ZoomReferenceDepth;
					if (DragState.Accept == dragState)
					{
						wellbore.UpdateZoomRange(referenceDepth);
					}
					mode = WellboreControlMode.None;
					dragState = DragState.Propose;
				}
				else if (mode == WellboreControlMode.RubberbandSelect)
				{
					if (AllowMultiSelection)
					{
						// Every item inside the band goes through the same selection path as a
						// click; with multi-selection off the band selects nothing.
						var r = new Rect(TranslatePoint(dragModeStartPoint, wellbore),
							TranslatePoint(currentMouseLocation, wellbore));
						foreach (var dependencyObject in wellbore.HitTest(new RectangleGeometry(r)))
						{
							var item = dependencyObject as BaseWellboreItem;
							if(item != null)
								SetSelectedWellboreItem(item);
						}
					}
					mode = WellboreControlMode.None;
					// Releases the capture taken when the band started.
					ReleaseMouseCapture();
				}
			}
			else if(e.ChangedButton == MouseButton.Right)
			{
				if (SelectedItem != null)
				{
					var cm = SelectedItem.ContextMenu;
				}
			}
			// Redrawn after the mode change, so a finished rubber band or zoom line disappears.
			RenderDrag();
			base.OnMouseUp(e);
		}

		protected override void OnContextMenuOpening(ContextMenuEventArgs e)
		{
			if (!ignoreEvents)
			{
				ignoreEvents = true;
				try
				{
					// The event is re-raised on the selected item, or else on the wellbore, so
					// their own context menus open; ignoreEvents stops the copy from being handled
					// here again.
					if (SelectedItem != null)
					{
						SelectedItem.RaiseEvent(e);
					}
					else if (Wellbore != null)
					{
						Wellbore.RaiseEvent(e);
					}
					else
					{
						base.OnContextMenuOpening(e);
					}
				}
				finally
				{
					ignoreEvents = false;
				}
			}
			else
			{
				base.OnContextMenuOpening(e);
			}
		}

		//zooming
		public void OnMouseWheel(double delta)
		{
			// Called by the host with a wheel delta, not by WPF; it only scrolls while the view is
			// zoomed at the top or bottom.
			if (!wellbore.IsTopZoomed && !wellbore.IsBottomZoomed)
				return;

			var yTop = wellbore.Transform.ToYWellbore(wellbore.ViewTopDepth);
			var yBottom = wellbore.Transform.ToYWellbore(wellbore.ViewBottomDepth);
			var dy = yBottom - yTop;
			var yWellboreMax = wellbore.Transform.ToYWellbore(wellbore.MaxWellboreItemDepth);
			var yWellboreMin = wellbore.Transform.ToYWellbore(wellbore.MinWellboreItemDepth);
			// The window moves by delta * zoomDelta pixels and keeps its height. With top 100,
			// bottom 300, delta 120 and zoomDelta 0.3 it moves up 36 to 64..264; with the
			// shallowest item at 80 it clamps to 80..280.
			var newYTop = yTop - delta*zoomDelta;
			var newYBottom = yBottom - delta*zoomDelta;
			if (newYTop < yWellboreMin)
			{
				newYTop = yWellboreMin;
				newYBottom = yWellboreMin + dy;
			}
			// The bottom clamp runs last, so if the window is taller than the item range the
			// bottom limit wins.
			if (newYBottom > yWellboreMax)
			{
				newYBottom = yWellboreMax;
				newYTop = newYBottom - dy;
			}
			wellbore.ViewTopDepth = wellbore.Transform.ToDepth(newYTop);
			wellbore.ViewBottomDepth = wellbore.Transform.ToDepth(newYBottom);
		}
		#endregion

		#region Overrides of the WPF framework element, for dnd actions

		protected virtual DragAndDropContainer GetDragAndDropData(IDataObject data)
		{
			// The default accepts only a DragAndDropContainer; an override can read other drag
			// formats.
			return data.GetData(typeof (DragAndDropContainer)) as DragAndDropContainer;
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			var itemSelected = false;
			// Read-only mode refuses every drop.
			if (isReadOnly)
			{
				e.Effects = DragDropEffects.None;
			}
			else
			{
				var data = GetDragAndDropData(e.Data);
				if (data == null)
				{
					// Foreign data is refused, and base handling is skipped for it.
					e.Effects = DragDropEffects.None;
					return;
				}
				e.Handled = true;
				// Entering with a new item clears the existing selection.
				SelectedItem = null;

				if (data.Item != null)
				{
					// The wellbore creates its drag item from the dropped item, which is also
					// shown in the overlay.
					wellbore.DragItemCreate(data.Item);

					visualDrag.Children.Clear();
					visualDrag.Children.Add(data.Item);
					itemSelected = true;
				}
				else
				{
					e.Effects = DragDropEffects.None;
				}

				if (itemSelected)
				{
					RenderDrag();
				}
			}
			base.OnDragEnter(e);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			e.Handled = true;
			// No drop is allowed by default; a drop is allowed, as a copy, only while a drag item
			// exists outside SelectPath mode.
			e.Effects = DragDropEffects.None;

			if (!isReadOnly)
			{
				if (wellbore.DragItem != null && mode != WellboreControlMode.SelectPath)
				{
					Point pt = TranslateScreenToWellbore(e.GetPosition(this));
                    var item = wellbore.DragItem as AnnotationItem;
                    if (item != null)
                    {
                        // The annotation item's centre point is passed to CalcDragOffset before
                        // each update.
                        item.CalcDragOffset(new Point(item.Location.X + item.Width / 2, item.Location.Y + item.Height / 2));
                    }
					
					wellbore.DragItemUpdate(pt);
					e.Effects = DragDropEffects.Copy;
					RenderDrag();
				}
			}
			base.OnDragOver(e);
		}

		protected override void OnDragLeave(DragEventArgs e)
		{
			e.Handled = true;

			if (mode != WellboreControlMode.SelectPath)
			{
				// Leaving the canvas discards the drag item and its overlay copy.
				visualDrag.Children.Remove(wellbore.DragItem);
				wellbore.DragItemDelete();
				RenderDrag();
			}
			base.OnDragLeave(e);
		}

		protected override void OnDrop(DragEventArgs e)
		{
			// The whole drop runs inside one undo transaction, and the end notification is sent in
			// finally even if dropping throws.
			RaiseBeginEndTransactionEvent(true);
			try
			{
				e.Handled = true;
				visualDrag.Children.Remove(wellbore.DragItem);
				DropCurrentItem();
				RenderDrag();
				base.OnDrop(e);
			}
			finally
			{
				RaiseBeginEndTransactionEvent(false);
			}
		}
		#endregion

		#region Hotspot events
		private void lblTopZoom_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Zoom handles do nothing when zooming is off or the canvas is read-only.
			if (!IsZoomEnabled || isReadOnly)
			{
				return;
			}
			currentMouseLocation = e.GetPosition(this);
			// A zoom gesture saves SelectPath so it can return to it.
			prevMode = mode == WellboreControlMode.SelectPath ? WellboreControlMode.SelectPath : WellboreControlMode.None;
			mode = WellboreControlMode.ZoomMode;
			dragState = DragState.Propose;
			dragModeStartPoint = currentMouseLocation;
			// The reference starts at the press point; OnMouseMove moves it once the pointer
			// leaves the handle.
			wellbore.ZoomReference = TranslatePoint(currentMouseLocation, wellbore).Y;
			// The sender tells which end of the view the gesture moves.
			if (sender == lblTopZoom)
			{
				wellbore.StartZooming(ZoomControl.Top);
				lblTopZoom.Cursor = Cursors.SizeNS;
			}
			else
			{
				wellbore.StartZooming(ZoomControl.Bottom);
				lblBottomZoom.Cursor = Cursors.SizeNS;
			}
			Cursor = Cursors.SizeNS;
		}

		private void lblTopZoom_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (!IsZoomEnabled || isReadOnly)
			{
				return;
			}
			// Double-clicking the top handle resets the view top to MinViewDepth, or to the
			// shallowest item depth when MinViewDepth is NaN.
			wellbore.ViewTopDepth = double.IsNaN(wellbore.MinViewDepth)
			                        	? wellbore.MinWellboreItemDepth
			                        	: wellbore.MinViewDepth;

			InvalidateMeasure();
		}

		private void lblBottomZoom_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (!IsZoomEnabled || isReadOnly)
			{
				return;
			}

			// Double-clicking the bottom handle resets the view bottom to MaxViewDepth, or to the
			// deepest item depth when MaxViewDepth is NaN.
			wellbore.ViewBottomDepth = double.IsNaN(wellbore.MaxViewDepth)
			                           	? wellbore.MaxWellboreItemDepth
			                           	: wellbore.MaxViewDepth;

			InvalidateMeasure();
		}

		#endregion

		#region Wellbore Events
		private void Wellbore_OnWellboreItemDocking(object sender, WellboreEventArgs e)
		{
			OnWellboreItemDocking(e);
		}

		private void Wellbore_OnWellboreItemCreated(object sender, WellboreEventArgs e)
		{
			// check to see if the new item has a collision
			e.CollidingItem = wellbore.CollisionDetect();
			OnWellboreItemCreated(e);
		}

		private void Wellbore_OnWellboreItemMoved(object sender, WellboreEventArgs e)
		{
			// check to see if the new item has a collision
			e.CollidingItem = wellbore.CollisionDetect();
			OnWellboreItemMoved(e);
		}

		private void Wellbore_OnWellboreItemDeleting(object sender, WellboreEventArgs e)
		{
			OnWellboreItemDeleting(e);
		}

		private void Wellbore_OnWellboreItemDeleted(object sender, WellboreEventArgs e)
		{
			// Subscribers are told first, then the selection is fixed up for the deleted item.
			OnWellboreItemDeleted(e);

			// remove the selection (if that were the selection being removed)
			if (e.Item.IsSelected)
			{
			    selectionListInvalid = true;
			}
			// Clearing SelectedItem here clears every cached selection flag as well.
			if (e.Item != null && e.Item == SelectedItem)
			{
				SelectedItem = null;
			}

			// reset the adorners
			InvalidateMeasure();
            // The adorner may reference the deleted item, so it is removed; the next selection
            // change creates a new one.
            HideAdorner();
		}

		private void Wellbore_WellboreItemDephtsUpdated(object sender, EventArgs e)
		{
			OnWellboreItemDepthsUpdated(e);
		}

		private void Wellbore_WellboreItemDepthsUpdating(object sender, CancelEventArgs e)
		{
			OnWellboreItemsDepthsUpdating(e);
		}

		private void Wellbore_WellboreItemDragStarted(object sender, WellboreEventArgs e)
		{
			OnWellboreItemDragStarted(e);
		}

		private void Wellbore_WellboreItemDragUpdated(object sender, WellboreEventArgs e)
		{
			OnWellboreItemDragUpdated(e);
		}

		private void Wellbore_TubularStringCreated(object sender, WellboreTubularAddedEventArgs e)
		{
			OnTubularStringCreated(e);
		}
		#endregion

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Leaving Trajectory3D restores the saved depth mapping; entering it saves the current
            // mapping and forces MD.
            if (e.Property == ViewProperty)
            {
                if (e.OldValue.Equals(WellboreView.Trajectory3D))
                {
                    DepthMappingMode = this.prevDepthMappingMode;
                }

                if (e.NewValue.Equals(WellboreView.Trajectory3D))
                {
                    prevDepthMappingMode = this.DepthMappingMode;
                    DepthMappingMode = DepthMappingMode.MD;
                }

                return;
            }

            if (e.Property == LayoutTransformProperty)
            {
                // The adorner keeps its handles a constant size on screen by following the new
                // Scale.
                if (currentAdorner != null)
                {
                    currentAdorner.Scale = this.Scale;
                }
                return;
            }

            if (e.Property == TrackingReferenceProperty || e.Property == IsTrackingActiveProperty)
            {
                // Both tracking properties are drawn by RenderDrag, so the overlay is redrawn.
                RenderDrag();
            }
        }

		#region zoomwindow

		/// <summary>
		/// Gets the panel containing the zoomwindow-visual.
		/// </summary>
		public Panel GetZoomWindow()
		{
			// The panel is created once and the same instance is returned every time, since the
			// zoom window host can have only one parent.
			if (zoomWindowPanel == null)
			{

				zoomWindowPanel = new Grid();
				zoomWindowPanel.Children.Add(viewZoomWindow);
				// Assigning the property to itself runs its setter again, which now draws into the
				// new panel.
				ZoomWindowLocation = ZoomWindowLocation;
			}

			return zoomWindowPanel;
		}

		/// <summary>
		/// Indicates the Location on Wellboreschematic, were the zoomWindow should be shown.
		/// </summary>
		public Point ZoomWindowLocation
		{
			get
			{
				return zoomWindowLocation;
			}
			set
			{
				zoomWindowLocation = value;
				// The brush shows a canvas-sized region starting at the location; the zoom window
				// scale enlarges it. With factor 2 on a 400 x 600 canvas, location (50, 100) shows
				// that region at 800 x 1200.
				zoomWindowBrush.Viewbox = new Rect(zoomWindowLocation.X, zoomWindowLocation.Y, ActualWidth, ActualHeight);
				DrawZoomWindow();
			}
		}

		private bool isZoomWindowEnable = true;

		/// <summary>
		/// Gets or sets whether the zoomWindow is showing
		/// </summary>
		public bool IsZoomWindowEnable
		{
			get
			{
				return isZoomWindowEnable;
			}
			set
			{
				isZoomWindowEnable = value;
				// Redrawn immediately, so disabling clears the zoom window.
				DrawZoomWindow();
			}
		}

		private void DrawZoomWindow()
		{
			// Before GetZoomWindow has been called there is nowhere to draw.
			if (zoomWindowPanel == null)
			{
				return;
			}
			zoomWindowPanel.InvalidateVisual();

			var dc = visualZoomWindow.RenderOpen();
			using (dc)
			{
				// When disabled the context closes empty, which clears the zoom window.
				if (!isZoomWindowEnable)
				{
					return;
				}

				dc.DrawRectangle(zoomWindowBrush, new Pen(Brushes.White, 1), new Rect(0, 0, ActualWidth, ActualHeight));

				return;
			}
		}

		#endregion

		/// <summary>
		/// Raising begin and end of transaction for undo/redo
		/// </summary>
		/// <param name="beginTransaction"></param>
		public void RaiseBeginEndTransactionEvent(bool beginTransaction)
		{
			// true raises BeginUndoTransaction and false raises EndUndoTransaction; callers such
			// as OnDrop pair the two with try/finally.
			if (beginTransaction)
			{
				OnBeginUndoTransaction();
				return;
			}
			OnEndUndoTransaction();
		}

		/// <summary>
		/// Raise begin transaction / undo event
		/// </summary>
		protected virtual void OnBeginUndoTransaction()
		{
			// The delegate is copied to a local before the null check, so the check and the call
			// use the same handler list.
			var handler = BeginUndoTransaction;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raise end transaction / undo event
		/// </summary>
		protected virtual void OnEndUndoTransaction()
		{
			// Same copy-then-invoke pattern as OnBeginUndoTransaction.
			var handler = EndUndoTransaction;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised at the beginning of an undoable transaction
		/// </summary>
		public event EventHandler BeginUndoTransaction;

		/// <summary>
		/// Raised at the end of an undoable transaction
		/// </summary>
		public event EventHandler EndUndoTransaction;
	}
}
