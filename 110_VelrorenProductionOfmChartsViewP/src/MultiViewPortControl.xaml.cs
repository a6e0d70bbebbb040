/*
 * Hosts an Infragistics XamDockManager and keeps its pane tree in step with a DockScene model made
 * of split zones, tab zones and dock ports. A scene becomes panes through LoadDockScene and the
 * recursive BuildPaneContainer; the reverse path, DockmanagerToDockScene with
 * ProcessPaneCollection, rewrites Scene.TopZone after adds, removals, drags, closes and resizes.
 * Every pane built here registers its IDockControl with one MultiViewMessenger, which the toolbar
 * message methods query and which nested IDockParent views share. Full screen either collapses
 * every other docked pane or enlarges a floating window, stashing each pane's earlier Visibility
 * in its Tag for the way back. The root split pane can also be moved into and out of a floating
 * window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.DockManager.Events;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;
using Velroren.Production.Ofm.Charts.ViewPort.Scene;
using Application = System.Windows.Application;
using Clipboard = System.Windows.Clipboard;
using Orientation = System.Windows.Controls.Orientation;
using UserControl = System.Windows.Controls.UserControl;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using Screen = System.Windows.Forms.Screen;
using Control = System.Windows.Controls.Control;
using MessageBox = System.Windows.Forms.MessageBox;
using ContextMenu = System.Windows.Controls.ContextMenu;

namespace Velroren.Production.Ofm.Charts.ViewPort
{
	public partial class MultiViewPortControl : UserControl, IDisposable, IMultiViewPortControl
	{
		/// <summary>
		/// Tool window most recently reported by the dock manager's ToolWindowLoaded event; its
		/// handlers are moved when a newer one arrives, and WindowTitle changes are pushed to it.
		/// </summary>
		private PaneToolWindow floatingWindow;
		public static readonly DependencyProperty HeaderBackgroundProperty = DependencyProperty.Register("HeaderBackground", typeof(Brush), typeof(MultiViewPortControl), new PropertyMetadata(Brushes.Gainsboro));

		public static readonly DependencyProperty HeaderForegroundProperty = DependencyProperty.Register("HeaderForeground", typeof(Brush), typeof(MultiViewPortControl), new PropertyMetadata(Brushes.Black));

		/// <summary>
		/// Any change rebuilds the dock manager from the new scene through UpdateNewScene, unless
		/// buildingSceneFromLayout is set.
		/// </summary>
		public static readonly DependencyProperty SceneProperty = DependencyProperty.Register("Scene", typeof(DockScene), typeof(MultiViewPortControl), new PropertyMetadata(null, OnSceneChanged));

		/// <summary>
		/// The switch itself happens in the coerce callback, which runs on each set and calls
		/// SetFullScreen before the value is stored.
		/// </summary>
		public static readonly DependencyProperty FullScreenProperty = DependencyProperty.Register("FullScreen", typeof(bool), typeof(MultiViewPortControl), new PropertyMetadata(false, OnFullScreenChanged, OnFullScreenCoerce));

		/// <summary>
		/// SetContentPaneHeaderHeight sets this to 0 when at most one pane is visible and back to
		/// 16 otherwise, but only while AllowFullScreenToggle is false.
		/// </summary>
		public static readonly DependencyProperty HeaderHeightProperty = DependencyProperty.Register("HeaderHeight", typeof(int), typeof(MultiViewPortControl), new PropertyMetadata(16, null));

		/// <summary>
		/// A change calls ToggleFloatWindow, which floats the root split pane when true and docks
		/// it again when false.
		/// </summary>
		public static readonly DependencyProperty FloatWindowProperty = DependencyProperty.Register("FloatWindow", typeof(bool), typeof(MultiViewPortControl), new PropertyMetadata(OnFloatWindowChanged));

		public static readonly DependencyProperty ShowSplittersProperty = DependencyProperty.Register("ShowSplitters", typeof(bool), typeof(MultiViewPortControl), new PropertyMetadata(true, null));

		public static readonly DependencyProperty ShowHeaderImageProperty = DependencyProperty.Register("ShowHeaderImage", typeof(bool), typeof(MultiViewPortControl), new PropertyMetadata(true, null));

		public static readonly DependencyProperty AllowPaneDraggingProperty = DependencyProperty.Register("AllowPaneDragging", typeof(bool), typeof(MultiViewPortControl), new PropertyMetadata(true, null));

		public static readonly DependencyProperty AllowFullScreenToggleProperty = DependencyProperty.Register("AllowFullScreenToggle", typeof(bool), typeof(MultiViewPortControl), new PropertyMetadata(true, null));

		public static readonly DependencyProperty AllowFloatingWindowProperty = DependencyProperty.Register("AllowFloatingWindow", typeof(bool), typeof(MultiViewPortControl), new PropertyMetadata(true, null));

		public static readonly DependencyProperty DockPaneHeaderVisibilityProperty = DependencyProperty.Register("DockPaneHeaderVisibility", typeof(Visibility), typeof(MultiViewPortControl), new PropertyMetadata(Visibility.Visible, null));

		public static readonly DependencyProperty AllowTabDockingProperty = DependencyProperty.Register("AllowTabDocking", typeof(bool), typeof(MultiViewPortControl), new PropertyMetadata(true, null));

		public static readonly DependencyProperty WindowTitleProperty = DependencyProperty.Register("WindowTitle", typeof(string), typeof(MultiViewPortControl), new PropertyMetadata(string.Empty, OnWindowTitleChanged));

		/// <summary>
		/// Setting a non-null control makes it the only active local control and selects it;
		/// SetIsActiveProperty writes this property when the dock manager's active pane changes.
		/// </summary>
		public static readonly DependencyProperty SelectedDockControlProperty = DependencyProperty.Register("SelectedDockControl", typeof(IDockControl), typeof(MultiViewPortControl), new PropertyMetadata(null, SelectedViewPortChanged));

		/// <summary>
		/// Read by BuildContentPane, so it only affects panes built after the value is set:
		/// HideDockPort maps to HidePane, anything else to RemovePane.
		/// </summary>
		public static readonly DependencyProperty CloseActionProperty = DependencyProperty.Register("CloseAction", typeof(DockPortCloseAction), typeof(MultiViewPortControl), new PropertyMetadata(DockPortCloseAction.HideDockPort, SelectedViewPortChanged));

		/// <summary>
		/// Raised from ContentPaneOnClosed, and only for panes whose close action removes them; it
		/// bubbles to ancestors.
		/// </summary>
		public static readonly RoutedEvent DockPortDeletedEvent = EventManager.RegisterRoutedEvent("DockPortDeleted", RoutingStrategy.Bubble, typeof(DockPortDeletedEventArgs), typeof(MultiViewPortControl));

		/// <summary>
		/// Raised at the end of LoadDockScene when at least one root pane was added.
		/// </summary>
		public static readonly RoutedEvent DockSceneLoadedEvent = EventManager.RegisterRoutedEvent("DockSceneLoaded", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(MultiViewPortControl));

		/// <summary>
		/// Raised when a content pane changes size, or when a pane holding an IDockControl changes
		/// visibility.
		/// </summary>
		public static readonly RoutedEvent DockSceneChangedEvent = EventManager.RegisterRoutedEvent("DockSceneChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(MultiViewPortControl));

		/// <summary>
		/// Filled from the visible panes while the floating window is closing and applied to them
		/// again once it has closed.
		/// </summary>
		private readonly PaneState vpState;

		/// <summary>
		/// Set when a floating split pane is enlarged for full screen; SetFullScreen(false) reads
		/// it to pick the floating restore path, which clears it.
		/// </summary>
		private bool startedAsFloatWindow;

		/// <summary>
		/// Pane that was active when SetFullScreen last ran; the full-screen helpers compare every
		/// pane against it.
		/// </summary>
		private ContentPane activePane;

		/// <summary>
		/// Floating position saved before full screen enlarges a window, put back by
		/// UnFullScreenFloatingContentPane.
		/// </summary>
		private Point lastFloatingLocation;

		/// <summary>
		/// Floating size saved alongside lastFloatingLocation.
		/// </summary>
		private Size lastFloatingSize;

		/// <summary>
		/// Source of the "ContentPaneStyle" style given to each content pane that BuildContentPane
		/// creates.
		/// </summary>
		private readonly ResourceDictionary rd;

		/// <summary>
		/// Only grows, so names made from it stay distinct for this control's lifetime: the first
		/// blank header yields "ContentPane1", the next "ContentPane2".
		/// </summary>
		private int paneCount;

		/// <summary>
		/// True only while DockmanagerToDockScene assigns a new Scene, so UpdateNewScene does not
		/// clear and rebuild the panes the scene is being read from.
		/// </summary>
		private bool buildingSceneFromLayout;

		/// <summary>
		/// BuildContentPane passes this same instance to the view of each nested IDockParent, so
		/// one messenger can cover a whole tree of nested controls.
		/// </summary>
		public MultiViewMessenger MessengerService { get; set; }

		/// <summary>
		/// RegisterClassHandler applies to all PaneTabItem instances in the process and cannot be
		/// removed, so it is registered once for the class. The final true also delivers
		/// mouse-downs already marked handled.
		/// </summary>
		static MultiViewPortControl()
		{
			// RegisterClassHandler applies to all PaneTabItem instances in the process and cannot
			// be removed, so it is registered once for the class.
			System.Windows.EventManager.RegisterClassHandler(typeof(PaneTabItem), System.Windows.Input.Mouse.PreviewMouseDownEvent, new RoutedEventHandler(OnPaneTabItemMouseDown), true);
		}

		/// <summary>
		/// Creates the messenger and the pane state store and loads the style dictionary; no panes
		/// exist until a Scene is set or LoadDockScene or one of the Add methods runs.
		/// </summary>
		public MultiViewPortControl()
		{
	
			this.InitializeComponent();
			this.MessengerService = new MultiViewMessenger(this);
			this.vpState = new PaneState();
			this.Loaded += this.MultiViewPortControlLoaded;
			this.rd = new ResourceDictionary
			{
				Source = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.ViewPort;component/MultiViewPortControlStyles.xaml")
			};
		}

		/// <summary>
		/// With full-screen toggling off, the header is hidden at load time whenever a single pane
		/// is showing.
		/// </summary>
		private void MultiViewPortControlLoaded(object sender, RoutedEventArgs e)
		{
			if (!this.AllowFullScreenToggle)
			{
				this.SetContentPaneHeaderHeight();
			}
		}

		public Brush HeaderBackground
		{
			get
			{
				return (Brush)base.GetValue(MultiViewPortControl.HeaderBackgroundProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.HeaderBackgroundProperty, value);
			}
		}

		public Brush HeaderForeground
		{
			get
			{
				return (Brush)base.GetValue(MultiViewPortControl.HeaderForegroundProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.HeaderForegroundProperty, value);
			}
		}

		public DockScene Scene
		{
			get
			{
				return (DockScene)base.GetValue(MultiViewPortControl.SceneProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.SceneProperty, value);
			}
		}

		private static void OnSceneChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			UpdateNewScene(dependencyObject);
		}

		/// <summary>
		/// Reached from the Scene change callback. Panes are cleared before the null check, so
		/// setting Scene to null leaves the dock manager empty, while a non-null scene is rebuilt
		/// from scratch.
		/// </summary>
		private static void UpdateNewScene(DependencyObject dependencyObject)
		{
			MultiViewPortControl multiViewPortControl = dependencyObject as MultiViewPortControl;
			if (multiViewPortControl == null)
			{
				return;
			}
			if (multiViewPortControl.buildingSceneFromLayout)
			{
				return;
			}
			multiViewPortControl.ClearViewPorts();
			if (multiViewPortControl.Scene == null)
			{
				return;
			}
			multiViewPortControl.LoadDockScene(multiViewPortControl.Scene);
		}

		public bool FullScreen
		{
			get
			{
				return (bool)base.GetValue(MultiViewPortControl.FullScreenProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.FullScreenProperty, value);
			}
		}

		private static void OnFullScreenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		/// <summary>
		/// Does its work as a side effect and always returns the value unchanged. When
		/// AllowFullScreenToggle is false the value is stored but no pane visibility changes.
		/// </summary>
		private static object OnFullScreenCoerce(DependencyObject d, object value)
		{
			MultiViewPortControl multiViewPortControl = d as MultiViewPortControl;
			if (multiViewPortControl == null)
			{
				return value;
			}
			if (!multiViewPortControl.AllowFullScreenToggle)
			{
				return value;
			}
			multiViewPortControl.SetFullScreen((bool)value);
			return value;
		}

		public int HeaderHeight
		{
			get
			{
				return (int)base.GetValue(MultiViewPortControl.HeaderHeightProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.HeaderHeightProperty, value);
			}
		}

		public bool FloatWindow
		{
			get
			{
				return (bool)base.GetValue(MultiViewPortControl.FloatWindowProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.FloatWindowProperty, value);
			}
		}

		/// <summary>
		/// AllowFloatingWindow is checked here and again inside ToggleFloatWindow; when it is false
		/// the stored FloatWindow value changes but the layout stays docked.
		/// </summary>
		private static void OnFloatWindowChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			MultiViewPortControl multiViewPortControl = dependencyObject as MultiViewPortControl;
			if (multiViewPortControl == null)
			{
				return;
			}
			if (!multiViewPortControl.AllowFloatingWindow)
			{
				return;
			}
			multiViewPortControl.ToggleFloatWindow();
		}

		public bool ShowSplitters
		{
			get
			{
				return (bool)base.GetValue(MultiViewPortControl.ShowSplittersProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.ShowSplittersProperty, value);
			}
		}

		public bool ShowHeaderImage
		{
			get
			{
				return (bool)base.GetValue(MultiViewPortControl.ShowHeaderImageProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.ShowHeaderImageProperty, value);
			}
		}

		public bool AllowPaneDragging
		{
			get
			{
				return (bool)base.GetValue(MultiViewPortControl.AllowPaneDraggingProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.AllowPaneDraggingProperty, value);
			}
		}

		public bool AllowFullScreenToggle
		{
			get
			{
				return (bool)base.GetValue(MultiViewPortControl.AllowFullScreenToggleProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.AllowFullScreenToggleProperty, value);
			}
		}

		public bool AllowFloatingWindow
		{
			get
			{
				return (bool)base.GetValue(MultiViewPortControl.AllowFloatingWindowProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.AllowFloatingWindowProperty, value);
			}
		}

		public Visibility DockPaneHeaderVisibility
		{
			get
			{
				return (Visibility)base.GetValue(MultiViewPortControl.DockPaneHeaderVisibilityProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.DockPaneHeaderVisibilityProperty, value);
			}
		}

		public bool AllowTabDocking
		{
			get
			{
				return (bool)base.GetValue(MultiViewPortControl.AllowTabDockingProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.AllowTabDockingProperty, value);
			}
		}

		public string WindowTitle
		{
			get
			{
				return (string)base.GetValue(MultiViewPortControl.WindowTitleProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.WindowTitleProperty, value);
			}
		}

		/// <summary>
		/// Only an existing floating window is retitled; a window created later takes the title in
		/// DockManagerOnToolWindowLoaded.
		/// </summary>
		private static void OnWindowTitleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			MultiViewPortControl multiViewPortControl = dependencyObject as MultiViewPortControl;
			if (((multiViewPortControl != null) ? multiViewPortControl.floatingWindow : null) != null)
			{
				multiViewPortControl.floatingWindow.Title = multiViewPortControl.WindowTitle;
			}
		}

		public IDockControl SelectedDockControl
		{
			get
			{
				return (IDockControl)base.GetValue(MultiViewPortControl.SelectedDockControlProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.SelectedDockControlProperty, value);
			}
		}

		/// <summary>
		/// A null value is ignored, so clearing SelectedDockControl leaves every control's IsActive
		/// and IsSelected as they were.
		/// </summary>
		private static void SelectedViewPortChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			MultiViewPortControl multiViewPortControl = dependencyObject as MultiViewPortControl;
			if (((multiViewPortControl != null) ? multiViewPortControl.SelectedDockControl : null) != null)
			{
				multiViewPortControl.ActivateDockPortByUserControl(multiViewPortControl.SelectedDockControl);
			}
		}

		public DockPortCloseAction CloseAction
		{
			get
			{
				return (DockPortCloseAction)base.GetValue(MultiViewPortControl.CloseActionProperty);
			}
			set
			{
				base.SetValue(MultiViewPortControl.CloseActionProperty, value);
			}
		}

		public event RoutedEventHandler DockPortDeleted
		{
			add
			{
				base.AddHandler(MultiViewPortControl.DockPortDeletedEvent, value);
			}
			remove
			{
				base.RemoveHandler(MultiViewPortControl.DockPortDeletedEvent, value);
			}
		}

		public event RoutedEventHandler DockSceneLoaded
		{
			add
			{
				base.AddHandler(MultiViewPortControl.DockSceneLoadedEvent, value);
			}
			remove
			{
				base.RemoveHandler(MultiViewPortControl.DockSceneLoadedEvent, value);
			}
		}

		public event RoutedEventHandler DockSceneChanged
		{
			add
			{
				base.AddHandler(MultiViewPortControl.DockSceneChangedEvent, value);
			}
			remove
			{
				base.RemoveHandler(MultiViewPortControl.DockSceneChangedEvent, value);
			}
		}

		/// <summary>
		/// Works in visible order over this dock manager's own controls, skipping nulls. With
		/// controls A, B and C, A's pane is activated and A marked active, B and C inactive, then A
		/// is selected across the messenger's list. With no controls the select call gets null and
		/// returns at once.
		/// </summary>
		public void ActivateFirstDockPort()
		{
			int position = 0;
			IDockControl firstDockControl = null;
			foreach (IDockControl dockControl in this.LocalDockControls)
			{
				if (dockControl != null)
				{
					if (position == 0)
					{
						(dockControl.DockParent as ContentPane)?.Activate();
						dockControl.IsActive = true;
						firstDockControl = dockControl;
					}
					else
					{
						dockControl.IsActive = false;
					}
					position++;
				}
			}
			this.SelectDockPortByUserControl(firstDockControl);
		}

		/// <summary>
		/// Does nothing for a control not hosted in this dock manager; otherwise exactly one local
		/// control ends up active and its pane activated, and selection is then set across the
		/// messenger's wider list.
		/// </summary>
		private void ActivateDockPortByUserControl(IDockControl userControl)
		{
			if (!this.LocalDockControls.Contains(userControl))
			{
				return;
			}
			foreach (IDockControl dockControl in this.LocalDockControls)
			{
				if (dockControl != null)
				{
					if (object.Equals(userControl, dockControl))
					{
						dockControl.IsActive = true;
						(dockControl.DockParent as ContentPane)?.Activate();
					}
					else
					{
						dockControl.IsActive = false;
					}
				}
			}
			this.SelectDockPortByUserControl(userControl);
		}

		/// <summary>
		/// Nested IDockParent controls are skipped so that selecting a container does not take
		/// selection from the controls inside it. Walks DockControls, which may include controls of
		/// nested views sharing the messenger, so only one of them stays IsSelected.
		/// </summary>
		private void SelectDockPortByUserControl(IDockControl userControl)
		{
			if(userControl == null)
			{
				return;
			}
			if(userControl is IDockParent)
			{
				return;
			}
			foreach (IDockControl dockControl in this.DockControls)
			{
				if(dockControl != null)
				{
					if(object.Equals(userControl,dockControl))
					{
						dockControl.IsSelected = true;
						ContentPane contentPane = dockControl.DockParent as ContentPane;
						if (contentPane != null)
						{
							contentPane.Activate();
							(contentPane as UIElement).Focus();
						}
					}
					else
					{
						dockControl.IsSelected = false;
					}
				}
			}
		}

		/// <summary>
		/// The messenger's registration list, not only the panes of this dock manager, so it can
		/// also hold controls from nested views.
		/// </summary>
		public List<IDockControl> DockControls
		{
			get
			{
				return MessengerService.DockPorts;
			}
		}

		public List<IDockControl> LocalDockControls
		{
			get
			{
				// Rebuilt on each read from the dock manager's content panes in visible order;
				// content that is not an IDockControl is dropped.
				return ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder).Select(pane => pane.Content).OfType<IDockControl>().ToList();
			}
		}
		public bool HasDockPort
		{
			get
			{
				// True when the dock manager reports any content pane, hidden ones included if the
				// library lists them in visible order.
				return ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder).Any();
			}
		}
		/// <summary>
		/// Returns the content of the first pane whose header equals the given text exactly, or
		/// null when there is no match or that content is not an IDockControl.
		/// </summary>
		public IDockControl GetDockControl(string header)
		{
			foreach(ContentPane cp in ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder))
			{
				if((string)cp.Header == header)
				{
					return cp.Content as IDockControl;
				}
			}
			return null;
		}

		/// <summary>
		/// Rebuilds from the current Scene without going through the change callback; does nothing
		/// when Scene is null.
		/// </summary>
		public void LoadDockScene()
		{
			if(this.Scene != null)
			{
				LoadDockScene(this.Scene);
			}
		}
		/// <summary>
		/// The new top element is placed under a root SplitPane docked left: a lone ContentPane or
		/// TabGroupPane is wrapped in a new horizontal split pane, while a SplitPane becomes the
		/// root itself. An unknown zone type yields null and adds nothing.
		/// </summary>
		private void LoadDockScene(DockScene scene)
		{
			this.ViewDockManager.Panes.Clear();
			// When the same instance is assigned again WPF raises no change callback, so calling
			// this from UpdateNewScene does not start another rebuild.
			this.Scene = scene;
			FrameworkElement frameworkElement = this.BuildPaneContainer(scene.TopZone);
			ContentPane contentPane = frameworkElement as ContentPane;
			if (contentPane != null)
			{
				SplitPane splitPane = new SplitPane
				{
					SplitterOrientation = Orientation.Horizontal
				};
				splitPane.Panes.Add(contentPane);
				this.ViewDockManager.Panes.Add(splitPane);
				XamDockManager.SetInitialLocation(splitPane, InitialPaneLocation.DockedLeft);
			}
			else if (frameworkElement is SplitPane)
			{
				SplitPane splitPane = frameworkElement as SplitPane;
				// If the dock manager rejects the split pane, the message is written to the
				// console and loading carries on with the remaining steps.
				try
				{
					this.ViewDockManager.Panes.Add(splitPane);
                }
                catch(Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
				XamDockManager.SetInitialLocation(frameworkElement, InitialPaneLocation.DockedLeft);
			}
			else if (frameworkElement is TabGroupPane)
			{
				SplitPane splitPane = new SplitPane
				{
					SplitterOrientation = Orientation.Horizontal
				};
				splitPane.Panes.Add(frameworkElement);
				this.ViewDockManager.Panes.Add(splitPane);
				XamDockManager.SetInitialLocation(splitPane, InitialPaneLocation.DockedLeft);
			}
			// Nested dock views are built only after their host panes exist, each from its own
			// Scene.
			foreach (IDockControl dockControl in this.LocalDockControls)
			{
				(dockControl as IDockParent)?.MultiViewPortView.LoadDockScene();
			}
			// An empty scene produces no root pane, so DockSceneLoaded is not raised for it.
			if (this.ViewDockManager.Panes.Count > 0)
			{
				this.RaiseEvent(new RoutedEventArgs(MultiViewPortControl.DockSceneLoadedEvent));
			}
		}

		private void DockManagerLayoutToScene()
		{
			if (this.Scene == null)
			{
				return;
			}
			this.DockmanagerToDockScene();
		}

		/// <summary>
		/// Recursively maps a scene element to a dock element: a DockPort becomes a ContentPane, a
		/// DockSplitZone a SplitPane with its orientation, a DockTabZone a TabGroupPane. Any other
		/// type, or null, gives null.
		/// </summary>
		private FrameworkElement BuildPaneContainer(IDockPane viewElement)
		{
			DockPort dockPort = viewElement as DockPort;
			if (dockPort != null)
			{
				return this.BuildContentPane(dockPort);
			}
			DockSplitZone dockSplitZone = viewElement as DockSplitZone;
			if (dockSplitZone != null)
			{
				SplitPane splitPane = new SplitPane
				{
					SplitterOrientation = dockSplitZone.SplitterOrientation
				};
				foreach (IDockPane dockPane in dockSplitZone.ViewPorts)
				{
					FrameworkElement child = this.BuildPaneContainer(dockPane);
					// The zone's integer RelativeSize is used for both axes, e.g. 30 gives
					// Size(30, 30); the split pane reads only the axis along its splitter, so the
					// other value has no effect on the layout.
					SplitPane.SetRelativeSize(child, new Size((double)dockPane.RelativeSize, (double)dockPane.RelativeSize));
					splitPane.Panes.Add(child);
				}
				return splitPane;
			}
			DockTabZone dockTabZone = viewElement as DockTabZone;
			if (dockTabZone != null)
			{
				TabGroupPane tabGroupPane = new TabGroupPane();
				foreach (IDockPane dockPane in dockTabZone.ViewPorts)
				{
					FrameworkElement frameworkElement = this.BuildPaneContainer(dockPane);
					tabGroupPane.Items.Add(frameworkElement);
				}
				return tabGroupPane;
			}
			return null;
		}

		/// <summary>
		/// Disposes each hosted control, empties the messenger's registrations, then removes every
		/// root pane, so the controls are unusable afterwards.
		/// </summary>
		private void ClearViewPorts()
		{
			foreach (ContentPane contentPane in this.ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder))
			{
				(contentPane.Content as IDockControl)?.Dispose();
			}
			this.MessengerService.Reset();
			this.ViewDockManager.Panes.Clear();
		}

		/// <summary>
		/// Creates the ContentPane for one port, links the port, its control and the pane both
		/// ways, and registers the control with the messenger. Pinning is offered only when the
		/// Scene exists and allows it.
		/// </summary>
		private ContentPane BuildContentPane(DockPort dockPort)
		{
			bool allowPinning = this.Scene != null && this.Scene.AllowPinning;
			string header = dockPort.Header;
			// The unique name is only used to derive Name: Header below is still taken from the
			// port, so a blank header stays blank on screen.
			string paneName = string.IsNullOrWhiteSpace(header) ? this.GetUniqueName() : header;
			if (string.IsNullOrWhiteSpace(dockPort.Name))
			{
				// Characters other than letters, digits and underscores become "_" (e.g. "Rate
				// 1/2" gives "Rate_1_2"), and a leading digit gets a "_" before it, since Name must
				// be a valid element name. A Name already set is kept as it is.
				dockPort.Name = Regex.Replace(Regex.Replace(paneName, "[^a-zA-Z0-9_]", "_"), "^([0-9])", "_$1");
			}
			ContentPane result = new ContentPane
			{
				Content = dockPort.Control,
                Header = dockPort.Header,
				AllowClose = dockPort.AllowClose,
				AllowPinning = allowPinning,
				AllowDocking = false,
				AllowDockingLeft = new bool?(true),
				AllowDockingBottom = new bool?(true),
				AllowDockingRight = new bool?(true),
				AllowDockingTop = new bool?(true),
				AllowDockingInTabGroup = this.AllowTabDocking,
				AllowInDocumentHost = false,
				PinButtonVisibility = (allowPinning ? Visibility.Visible : Visibility.Collapsed),
				CloseButtonVisibility = (dockPort.AllowClose ? Visibility.Visible : Visibility.Collapsed),
				Visibility = Visibility.Visible,
				WindowPositionMenuVisibility = Visibility.Collapsed,
				Name = dockPort.Name
			};
			// The pane's close behaviour is copied from this control's CloseAction at build time;
			// later changes to CloseAction leave existing panes unchanged.
			result.CloseAction = ((this.CloseAction == DockPortCloseAction.HideDockPort) ? PaneCloseAction.HidePane : PaneCloseAction.RemovePane);
			// Header image appears only when ShowHeaderImage is on and the port has a control.
			result.Image = (this.ShowHeaderImage && dockPort?.Control != null ? dockPort.Control.HeaderImage : null);
			result.Style = (this.rd["ContentPaneStyle"] as Style);
			if (dockPort.Control != null)
			{
				// The control keeps a reference to its pane, which GetActivePane and
				// GetSelectedPane read back through DockParent.
				dockPort.Control.DockParent = result;
				dockPort.Control.HeaderTitle = dockPort.Header;
				dockPort.Control.CanEditHeader = dockPort.CanEditHeader;
			}
			// These handlers keep the Scene and header height in step with the live layout;
			// Dispose detaches Closed and IsVisibleChanged again.
			result.Closed += this.ContentPaneOnClosed;
			result.IsVisibleChanged += this.ContentPaneOnIsVisibleChanged;
			result.SizeChanged += this.ContentPaneOnSizeChanged;
			dockPort.ContentPaneParent = result;
            // Content that is not an IDockControl is passed as null to the messenger.
            MessengerService.Register(result.Content as IDockControl);
            var val = result.Content as IDockParent;
            if (val != null)
            {
                // A nested view's own messenger is replaced here, so toolbar messages sent through
                // this control can reach its controls too.
                val.MultiViewPortView.MessengerService = MessengerService;
            }
            return result;

		}

		private string GetUniqueName()
		{
			this.paneCount++;
			return "ContentPane" + this.paneCount;
		}

		/// <summary>
		/// Each call overwrites RunType on the given message before handing it on, so the same
		/// message object can be reused across the query kinds below.
		/// </summary>
		public void ExecuteMessage(ToolbarMessage message)
		{
			message.RunType = ToolBarRunType.Execute;
			this.MessengerService.ExecuteMessage(message);
		}

		/// <summary>
		/// A null reply counts as false; any other reply is cast to bool.
		/// </summary>
		public bool CanExecuteMessage(ToolbarMessage message)
		{
			message.RunType = ToolBarRunType.CanExecute;
			object returnMessage = this.MessengerService.GetReturnMessage(message);
			if (returnMessage == null)
			{
				return false;
			}
			return (bool)returnMessage;
		}

		/// <summary>
		/// Same reply handling as CanExecuteMessage, with RunType set to GetState.
		/// </summary>
		public bool GetStateMessage(ToolbarMessage message)
		{
			message.RunType = ToolBarRunType.GetState;
			object returnMessage = this.MessengerService.GetReturnMessage(message);
			if (returnMessage == null)
			{
				return false;
			}
			return (bool)returnMessage;
		}

		/// <summary>
		/// Returns whatever option list the messenger builds for the message.
		/// </summary>
		public IEnumerable<object> OptionsMessage(ToolbarMessage message)
		{
			message.RunType = ToolBarRunType.Options;
			return this.MessengerService.GetOptionsMessage(message);
		}

		/// <summary>
		/// Returns the messenger's raw reply without conversion; it may be null.
		/// </summary>
		public object SelectedOptionsMessage(ToolbarMessage message)
		{
			message.RunType = ToolBarRunType.SelectedOption;
			return this.MessengerService.GetReturnMessage(message);
		}

		/// <summary>
		/// Each resize rewrites the scene, so RelativeSize values in Scene track the splitter
		/// positions.
		/// </summary>
		private void ContentPaneOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
		{
			this.DockManagerLayoutToScene();
			this.RaiseEvent(new RoutedEventArgs(MultiViewPortControl.DockSceneChangedEvent));
		}

		/// <summary>
		/// After updating the header height the pane's control is refreshed, since it may have been
		/// hidden while the layout changed.
		/// </summary>
		private void ContentPaneOnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (!this.AllowFullScreenToggle)
			{
				this.SetContentPaneHeaderHeight();
			}
			IDockControl dockControl = (sender as ContentPane)?.Content as IDockControl;
			if (dockControl == null)
			{
				return;
			}
			dockControl.Refresh();
			this.RaiseEvent(new RoutedEventArgs(MultiViewPortControl.DockSceneChangedEvent));
		}

		private void SetContentPaneHeaderHeight()
		{
			this.HeaderHeight = (this.IsOnlyOneWindowOpen(this.ViewDockManager) ? 0 : 16);
		}

		private bool IsOnlyOneWindowOpen(XamDockManager dockManager)
		{
			// Counts panes in activation order whose Visibility is Visible: zero or one gives
			// true, so the header height drops to 0.
			return dockManager.GetPanes(PaneNavigationOrder.ActivationOrder).Count((ContentPane pane) => pane.Visibility == Visibility.Visible) <= 1;
		}

		/// <summary>
		/// Activates and focuses the first pane still visible, raises DockPortDeleted only when the
		/// closed pane was removed rather than hidden, leaves full screen, then writes the layout
		/// back to Scene.
		/// </summary>
		private void ContentPaneOnClosed(object sender, PaneClosedEventArgs e)
		{
			ContentPane contentPane = this.ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder).FirstOrDefault<ContentPane>();
			if (contentPane != null)
			{
				contentPane.Activate();
				(contentPane as UIElement).Focus();
			}
			ContentPane closedPane = sender as ContentPane;
			if (closedPane != null && closedPane.CloseAction == PaneCloseAction.RemovePane)
			{
				// The event carries the removed pane's content when it is a FrameworkElement,
				// otherwise null.
				this.RaiseEvent(new DockPortDeletedEventArgs(MultiViewPortControl.DockPortDeletedEvent, closedPane.Content as FrameworkElement));
			}
			if (this.FullScreen)
			{
				this.FullScreen = false;
			}
			this.DockManagerLayoutToScene();
		}

		/// <summary>
		/// Cancelling here stops the drag before it starts when AllowPaneDragging is false.
		/// </summary>
		private void ViewDockManagerOnPaneDragStarting(object sender, PaneDragStartingEventArgs e)
		{
			if (!this.AllowPaneDragging)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// A drag can leave extra root split panes on other edges. When there is more than one, the
		/// bottom, top and right ones, in that order, are each passed with the left one to the dock
		/// manager's Move calls, and then Scene is rewritten.
		/// </summary>
		private void DockManagerOnPaneDragEnded(object sender, PaneDragEndedEventArgs e)
		{
			if (this.ViewDockManager.Panes.Count > 1)
			{
				SplitPane leftPane = this.GetSplitPaneByLocation(InitialPaneLocation.DockedLeft);
				SplitPane bottomPane = this.GetSplitPaneByLocation(InitialPaneLocation.DockedBottom);
				if (bottomPane != null)
				{
					this.ViewDockManager.MoveBottomPaneToLeftPane(bottomPane, leftPane);
				}
				SplitPane topPane = this.GetSplitPaneByLocation(InitialPaneLocation.DockedTop);
				if (topPane != null)
				{
					this.ViewDockManager.MoveTopPaneToLeftPane(topPane, leftPane);
				}
				SplitPane rightPane = this.GetSplitPaneByLocation(InitialPaneLocation.DockedRight);
				if (rightPane != null)
				{
					this.ViewDockManager.MoveRightPaneToLeftPane(rightPane, leftPane);
				}
			}
			this.DockManagerLayoutToScene();
		}

		private SplitPane GetSplitPaneByLocation(InitialPaneLocation location)
		{
			// Returns the first root split pane whose initial location matches, or null.
			return this.ViewDockManager.Panes.FirstOrDefault((SplitPane pane) => XamDockManager.GetInitialLocation(pane) == location);
		}

		/// <summary>
		/// Handlers are first removed from the previous window so one PaneToolWindow never holds
		/// two sets. A null window leaves floatingWindow null and stops here.
		/// </summary>
		private void DockManagerOnToolWindowLoaded(object sender, PaneToolWindowEventArgs e)
		{
			if (this.floatingWindow != null)
			{
				PaneToolWindow paneToolWindow = this.floatingWindow;
				paneToolWindow.PreviewMouseDoubleClick -= this.WindowOnPreviewMouseDoubleClick;
				paneToolWindow.Closing -= this.FloatingWindowOnClosing;
				paneToolWindow.Closed -= this.FloatingWindowOnClosed;
				paneToolWindow.Loaded -= this.FloatingWindowOnLoaded;
			}
			this.floatingWindow = e.Window;
			if (this.floatingWindow == null)
			{
				return;
			}
			// The tool window sits outside this control's visual tree, so the styles are merged
			// into its own resources; without them pane styles would not resolve there.
			ResourceDictionary resourceDictionary = new ResourceDictionary
			{
				Source = new Uri("/Velroren.Production.Ofm.Charts.ViewPort;component/MultiViewPortControlStyles.xaml", UriKind.RelativeOrAbsolute)
			};
			this.floatingWindow.Resources.MergedDictionaries.Add(resourceDictionary);
			this.ViewDockManager.DataContext = this;
			// An empty WindowTitle keeps the caption the dock manager chose for the window.
			if (!string.IsNullOrEmpty(this.WindowTitle))
			{
				this.floatingWindow.Title = this.WindowTitle;
			}
			this.floatingWindow.AllowClose = true;
			this.floatingWindow.PreviewMouseDoubleClick += this.WindowOnPreviewMouseDoubleClick;
			this.floatingWindow.Closing += this.FloatingWindowOnClosing;
			this.floatingWindow.Closed += this.FloatingWindowOnClosed;
			this.floatingWindow.Loaded += this.FloatingWindowOnLoaded;
		}

		/// <summary>
		/// Enables keyboard input in the WPF window that hosts the tool window while it runs
		/// modelessly alongside Windows Forms message handling.
		/// </summary>
		private void FloatingWindowOnLoaded(object sender, RoutedEventArgs routedEventArgs)
		{
			Window window = (sender as PaneToolWindow)?.Parent as Window;
			if (window != null)
			{
				System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(window);
			}
		}

		/// <summary>
		/// Restores the saved pane state and docks the root split pane again. The explicit
		/// ToggleFloatWindow call re-docks even when FloatWindow was already false, because setting
		/// an unchanged value raises no change callback.
		/// </summary>
		private void FloatingWindowOnClosed(object sender, EventArgs e)
		{
			this.vpState.RestoreState(this.ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder));
			this.FloatWindow = false;
			this.ToggleFloatWindow();
		}

		/// <summary>
		/// Saving happens while the panes are still in the floating window, before it closes.
		/// </summary>
		private void FloatingWindowOnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.vpState.SaveState(this.ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder));
		}

		private void WindowOnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
		}

		/// <summary>
		/// Panes with no IDockControl, or whose control implements INotActivatable, leave the
		/// active and selected flags untouched.
		/// </summary>
		private void DockManagerOnActivePaneChanged(object sender, RoutedPropertyChangedEventArgs<ContentPane> e)
		{
			IDockControl dockControl = e.NewValue?.Content as IDockControl;
			if (dockControl == null)
			{
				return;
			}
			if (dockControl is INotActivatable)
			{
				return;
			}
			this.SetIsActiveProperty(dockControl);
			this.SetIsSelectedProperty(dockControl);
		}

		/// <summary>
		/// Only acts on a control hosted in this dock manager; it becomes the sole active one and
		/// the SelectedDockControl.
		/// </summary>
		public void SetIsActiveProperty(IDockControl userControl)
		{
			if (this.LocalDockControls.Contains(userControl))
			{
				foreach (IDockControl dockControl in this.LocalDockControls)
				{
					if (dockControl != null)
					{
						if (object.Equals(userControl, dockControl))
						{
							dockControl.IsActive = true;
							// Setting SelectedDockControl runs its change callback and so
							// ActivateDockPortByUserControl. Assigning the same control again
							// raises no callback, which stops a repeat when that activation fires
							// ActivePaneChanged once more.
							this.SelectedDockControl = dockControl;
						}
						else
						{
							dockControl.IsActive = false;
						}
					}
				}
			}
		}

		public void SetIsSelectedProperty(IDockControl userControl)
		{	
			this.SelectDockPortByUserControl(userControl);	
		}

		/// <summary>
		/// Full screen toggles only when the double-click is at or above the top of the selected
		/// control and the visual hit is exactly a Border; the event is then marked handled.
		/// </summary>
		private void DockManagerOnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (!this.AllowFullScreenToggle)
			{
				return;
			}
			if (this.IsViewportHeaderMouseClicked(e))
			{
				HitTestResult hitTestResult = VisualTreeHelper.HitTest(this.ViewDockManager, e.GetPosition(this.ViewDockManager));
				if (hitTestResult != null && hitTestResult.VisualHit.GetType() == typeof(Border))
				{
					this.FullScreen = !this.FullScreen;
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// A Y of 0.01 or less in the selected control's coordinates means the click landed on or
		/// above its top edge, where the pane header sits. With no selected UIElement the result is
		/// false.
		/// </summary>
		private bool IsViewportHeaderMouseClicked(MouseButtonEventArgs e)
		{
			UIElement uiElement = this.SelectedDockControl as UIElement;
			return uiElement != null && e.GetPosition(uiElement).Y <= 0.01;
		}

		/// <summary>
		/// A mouse-down on the tab of an unpinned pane pins it and ends the event; pinned panes let
		/// the event continue to the tab item.
		/// </summary>
		private static void OnPaneTabItemMouseDown(object sender, RoutedEventArgs e)
		{
			ContentPane contentPane = (sender as PaneTabItem)?.Pane;
			if (contentPane == null)
			{
				return;
			}
			if (contentPane.IsPinned)
			{
				return;
			}
			contentPane.IsPinned = true;
			e.Handled = true;
		}

		/// <summary>
		/// Works only when there is exactly one root split pane. It is removed, given a new initial
		/// location and added back, so the dock manager places it afresh: floating when FloatWindow
		/// is true, docked left otherwise.
		/// </summary>
		private void ToggleFloatWindow()
		{
			if (!this.AllowFloatingWindow)
			{
				return;
			}
			if (this.ViewDockManager.Panes.Count != 1)
			{
				return;
			}
			SplitPane splitPane = this.ViewDockManager.Panes.First<SplitPane>();
			this.ViewDockManager.Panes.Remove(splitPane);
			if (this.FloatWindow)
			{
				this.ViewDockManager.FloatingWindowCaptionSource = FloatingWindowCaptionSource.UseContentPaneCaption;
				this.ViewDockManager.ShowFloatingWindowsInTaskbar = true;
				this.ViewDockManager.FloatingWindowVisibility = FloatingWindowVisibility.Visible;
				XamDockManager.SetInitialLocation(splitPane, InitialPaneLocation.FloatingOnly);
				// A floating size with an infinite side is replaced by the dock manager's current
				// size, so the window opens as large as the docked layout was.
				Size floatingSize = XamDockManager.GetFloatingSize(splitPane);
				if (double.IsInfinity(floatingSize.Width) || double.IsInfinity(floatingSize.Height))
				{
					XamDockManager.SetFloatingSize(splitPane, new Size(this.ViewDockManager.ActualWidth, this.ViewDockManager.ActualHeight));
				}
				if (XamDockManager.GetFloatingLocation(splitPane) == null)
				{
					Screen screenFromHandle = Screen.FromHandle(Process.GetCurrentProcess().MainWindowHandle);
					// Centres the window on the main window's screen: a 1920-wide working area and
					// a 1200-wide dock manager give x = (1920 − 1200) / 2 = 360. When the dock
					// manager is wider than the area the offset is clamped to 0.
					double x = Math.Max(0.0, screenFromHandle.WorkingArea.Width - this.ViewDockManager.ActualWidth) / 2.0;
					double y = Math.Max(0.0, screenFromHandle.WorkingArea.Height - this.ViewDockManager.ActualHeight) / 2.0;
					XamDockManager.SetFloatingLocation(splitPane, new Point(x, y));
				}
			}
			else
			{
				XamDockManager.SetInitialLocation(splitPane, InitialPaneLocation.DockedLeft);
                // The pane is forced visible on docking, as it may have been hidden while
                // floating.
                splitPane.Visibility = Visibility.Visible;
            }
			this.ViewDockManager.Panes.Add(splitPane);
			// Refreshes visible controls after the pane is re-added.
			this.RefreshViewPort();
		}

		/// <summary>
		/// Calls Refresh on each visible pane's content when it is a visible IDockControl.
		/// </summary>
		public void RefreshViewPort()
		{
			foreach (ContentPane contentPane in this.ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder))
			{
				FrameworkElement frameworkElement = contentPane.Content as FrameworkElement;
				// Null content yields the default Visibility, which is Visible, so the test
				// passes; the null-conditional call that follows then does nothing.
				if (!(((frameworkElement != null) ? new Visibility?(frameworkElement.Visibility) : null).GetValueOrDefault() != Visibility.Visible))
				{
					(frameworkElement as IDockControl)?.Refresh();
				}
			}
		}

		/// <summary>
		/// Needs an active pane, else returns. Entering picks the floating path from FloatWindow,
		/// leaving picks it from startedAsFloatWindow, which is only set when a floating window was
		/// enlarged.
		/// </summary>
		public void SetFullScreen(bool isFullScreen)
		{
			this.activePane = this.GetActivePane();
			if (this.activePane == null)
			{
				return;
			}
			if (isFullScreen)
			{
				if (this.FloatWindow)
				{
					this.FullScreenFloatingContentPane();
					return;
				}
				this.FullScreenDockedContentPane();
				return;
			}
			else
			{
				if (this.startedAsFloatWindow)
				{
					this.UnFullScreenFloatingContentPane();
					return;
				}
				this.UnFullScreenDockedContentPane();
				return;
			}
		}

		public ContentPane GetActivePane()
		{
			// First active local control's pane, or null if no control is active or its DockParent
			// is not a ContentPane.
			return (from control in (from control in this.LocalDockControls
									 where control != null
									 select control).Where((IDockControl control) => control.IsActive)
					select control.DockParent as ContentPane).FirstOrDefault<ContentPane>();
		}

		internal ContentPane GetSelectedPane()
		{
			// Like GetActivePane but reads IsSelected over the messenger's list, so the pane found
			// may belong to a nested view.
			return (from control in (from control in this.DockControls
									 where control != null
									 select control).Where((IDockControl control) => control.IsSelected)
					select control.DockParent as ContentPane).FirstOrDefault<ContentPane>();
		}

		/// <summary>
		/// Each pane's current Visibility is stored in Tag first. Other panes are collapsed only
		/// when the active pane is docked; when it floats only the Tags are written.
		/// </summary>
		private void FullScreenDockedContentPane()
		{
			foreach (ContentPane contentPane in this.ViewDockManager.GetPanes(PaneNavigationOrder.ActivationOrder))
			{
				contentPane.Tag = contentPane.Visibility;
				if (object.Equals(contentPane, this.activePane))
				{
					this.SetContentPaneVisible(contentPane);
				}
				else if (this.activePane.PaneLocation != PaneLocation.Floating && this.activePane.PaneLocation != PaneLocation.FloatingOnly)
				{
					contentPane.Visibility = Visibility.Collapsed;
				}
			}
		}

		private void SetContentPaneVisible(ContentPane contentPane)
		{
			contentPane.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// Makes every pane visible, whatever its Tag holds, so panes hidden before full screen
		/// reappear too.
		/// </summary>
		private void UnFullScreenDockedContentPane()
		{
			foreach (ContentPane contentPane in this.ViewDockManager.GetPanes(PaneNavigationOrder.ActivationOrder))
			{
				this.SetContentPaneVisible(contentPane);
			}
		}

		/// <summary>
		/// A floating split pane holding only the active pane, or a tab group, is enlarged to the
		/// screen; with siblings in the split, every pane under the topmost split pane except the
		/// active one is collapsed and the window keeps its size.
		/// </summary>
		private void FullScreenFloatingContentPane()
		{
			SplitPane splitPane = this.activePane.Parent as SplitPane;
			if (splitPane != null)
			{
				if (this.IsSingleContentPane(splitPane))
				{
					this.FullScreenSingleFloatingWindow(splitPane);
					return;
				}
				SplitPane topPaneFromContentPane = this.GetTopPaneFromContentPane(this.activePane);
				this.FullScreenMultiFloatingWindow(topPaneFromContentPane);
				return;
			}
			else if (this.activePane.Parent is TabGroupPane)
			{
				splitPane = this.GetTopPaneFromContentPane(this.activePane);
				if (splitPane == null)
				{
					return;
				}
				this.FullScreenSingleFloatingWindow(splitPane);
			}
		}

		/// <summary>
		/// Recurses through nested split panes and tab groups so every ContentPane below topPane is
		/// reached, including the active one, which stays visible.
		/// </summary>
		private void FullScreenMultiFloatingWindow(SplitPane topPane)
		{
			foreach (FrameworkElement frameworkElement in topPane.Panes)
			{
				SplitPane splitPane = frameworkElement as SplitPane;
				if (splitPane != null)
				{
					this.FullScreenMultiFloatingWindow(splitPane);
				}
				TabGroupPane tabGroupPane = frameworkElement as TabGroupPane;
				if (tabGroupPane != null)
				{
					this.SetTabGroupPaneVisibility(tabGroupPane);
				}
				if (frameworkElement is ContentPane)
				{
					this.SetContentPaneVisibility(frameworkElement);
				}
			}
		}

		/// <summary>
		/// Tab group items can be split panes, content panes or further tab groups; each kind is
		/// followed the same way as in FullScreenMultiFloatingWindow.
		/// </summary>
		private void SetTabGroupPaneVisibility(TabGroupPane tabPane)
		{
			foreach (object obj in tabPane.Items)
			{
				SplitPane splitPane = obj as SplitPane;
				if (splitPane != null)
				{
					this.FullScreenMultiFloatingWindow(splitPane);
				}
				ContentPane contentPane = obj as ContentPane;
				if (contentPane != null)
				{
					this.SetContentPaneVisibility(contentPane);
				}
				TabGroupPane tabGroupPane = obj as TabGroupPane;
				if (tabGroupPane != null)
				{
					this.SetTabGroupPaneVisibility(tabGroupPane);
				}
			}
		}

		/// <summary>
		/// Stores the pane's Visibility in Tag so RestoreContentPaneVisibility can bring it back.
		/// </summary>
		private void SetContentPaneVisibility(FrameworkElement pane)
		{
			ContentPane contentPane = pane as ContentPane;
			if (contentPane == null)
			{
				return;
			}
			contentPane.Tag = contentPane.Visibility;
			if (object.Equals(contentPane, this.activePane))
			{
				this.SetContentPaneVisible(contentPane);
				return;
			}
			contentPane.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Starts from the pane's own split pane, or the split pane holding its tab group, and
		/// climbs while the parent is exactly a SplitPane, returning the highest one. Returns null
		/// when neither parent exists.
		/// </summary>
		private SplitPane GetTopPaneFromContentPane(ContentPane pane)
		{
			SplitPane splitPane = pane.Parent as SplitPane;
			if (splitPane == null)
			{
				TabGroupPane tabGroupPane = pane.Parent as TabGroupPane;
				if (((tabGroupPane != null) ? tabGroupPane.Parent : null) == null)
				{
					return null;
				}
				splitPane = (tabGroupPane.Parent as SplitPane);
				if (splitPane == null)
				{
					return null;
				}
			}
			if (splitPane.Parent == null)
			{
				return splitPane;
			}
			// The parent must be SplitPane itself; a subclass or any other container stops the
			// climb.
			while (splitPane.Parent != null && !(splitPane.Parent.GetType() != typeof(SplitPane)))
			{
				splitPane = (SplitPane)splitPane.Parent;
				if (splitPane.Parent == null)
				{
					return splitPane;
				}
			}
			return splitPane;
		}

		private void FullScreenSingleFloatingWindow(SplitPane splitPane)
		{
			// Only a split pane with a floating location is enlarged; a docked one is left
			// unchanged.
			Point? floatingLocation = XamDockManager.GetFloatingLocation(splitPane);
			if (floatingLocation != null)
			{
				this.startedAsFloatWindow = true;
				this.lastFloatingLocation = floatingLocation.Value;
				this.lastFloatingSize = XamDockManager.GetFloatingSize(splitPane);
				System.Drawing.Point pt = new System.Drawing.Point((int)floatingLocation.Value.X, (int)floatingLocation.Value.Y);
				// Fills the working area of the screen under the saved position, inset by 5 on the
				// left and top: an area at (0, 0) sized 1920×1040 gives location (5, 5) and size
				// 1895×995.
				XamDockManager.SetFloatingLocation(splitPane, new Point?(new Point((double)(Screen.GetWorkingArea(pt).X + 5), (double)(Screen.GetWorkingArea(pt).Y + 5))));
				XamDockManager.SetFloatingSize(splitPane, new Size((double)(Screen.GetWorkingArea(pt).Width - 25), (double)(Screen.GetWorkingArea(pt).Height - 45)));
				this.FullScreenMultiFloatingWindow(splitPane);
			}
		}

		/// <summary>
		/// Puts back the saved location and size on the active pane's split pane, then restores
		/// each pane's visibility from its Tag. startedAsFloatWindow is cleared first, even when no
		/// split pane is found.
		/// </summary>
		private void UnFullScreenFloatingContentPane()
		{
			this.startedAsFloatWindow = false;
			SplitPane splitPane = this.activePane.Parent as SplitPane;
			if (splitPane == null && this.activePane.Parent is TabGroupPane)
			{
				splitPane = this.GetTopPaneFromContentPane(this.activePane);
			}
			if (splitPane == null)
			{
				return;
			}
			XamDockManager.SetFloatingLocation(splitPane, new Point?(this.lastFloatingLocation));
			XamDockManager.SetFloatingSize(splitPane, this.lastFloatingSize);
			this.RestoreMultiFloatingWindow(splitPane);
		}

		/// <summary>
		/// Mirror of FullScreenMultiFloatingWindow, walking the same shapes and restoring each
		/// ContentPane.
		/// </summary>
		private void RestoreMultiFloatingWindow(SplitPane topPane)
		{
			foreach (FrameworkElement frameworkElement in topPane.Panes)
			{
				SplitPane splitPane = frameworkElement as SplitPane;
				if (splitPane != null)
				{
					this.RestoreMultiFloatingWindow(splitPane);
				}
				TabGroupPane tabGroupPane = frameworkElement as TabGroupPane;
				if (tabGroupPane != null)
				{
					this.RestoreTabGroupPaneVisibility(tabGroupPane);
				}
				ContentPane contentPane = frameworkElement as ContentPane;
				if (contentPane != null)
				{
					this.RestoreContentPaneVisibility(contentPane);
				}
			}
		}

		private void RestoreTabGroupPaneVisibility(TabGroupPane tabPane)
		{
			foreach (object obj in tabPane.Items)
			{
				SplitPane splitPane = obj as SplitPane;
				if (splitPane != null)
				{
					this.RestoreMultiFloatingWindow(splitPane);
				}
				ContentPane contentPane = obj as ContentPane;
				if (contentPane != null)
				{
					this.RestoreContentPaneVisibility(contentPane);
				}
				TabGroupPane tabGroupPane = obj as TabGroupPane;
				if (tabGroupPane != null)
				{
					this.RestoreTabGroupPaneVisibility(tabGroupPane);
				}
			}
		}

		private void RestoreContentPaneVisibility(ContentPane pane)
		{
			ContentPane contentPane = pane;
			// A Tag without a Visibility, e.g. a pane never seen by full screen, restores as
			// Visible.
			Visibility? visibility = pane.Tag as Visibility?;
			contentPane.Visibility = (visibility ?? Visibility.Visible);
		}

		private bool IsSingleContentPane(SplitPane splitPane)
		{
			// True only for exactly one child that is a ContentPane; a lone tab group or split
			// pane gives false.
			return splitPane.Panes.Count == 1 && splitPane.Panes[0] is ContentPane;
		}

		/// <summary>
		/// Detaches this control's handlers from the floating window, the dock manager and each
		/// visible pane, and disposes pane contents that implement IDisposable.
		/// </summary>
		public void Dispose()
		{
			this.DeactivateMultiViewPortWindow();
			if (this.floatingWindow != null)
			{
				PaneToolWindow paneToolWindow = this.floatingWindow;
				paneToolWindow.PreviewMouseDoubleClick -= this.WindowOnPreviewMouseDoubleClick;
				paneToolWindow.Closing -= this.FloatingWindowOnClosing;
				paneToolWindow.Closed -= this.FloatingWindowOnClosed;
			}
            var vdm = this.ViewDockManager;
			if (vdm != null)
			{
                vdm.PreviewMouseDoubleClick -= this.DockManagerOnPreviewMouseDoubleClick;
				vdm.ActivePaneChanged -= this.DockManagerOnActivePaneChanged;
				vdm.ToolWindowLoaded -= this.DockManagerOnToolWindowLoaded;
				vdm.PaneDragEnded -= this.DockManagerOnPaneDragEnded;
                foreach (var cp in vdm.GetPanes(PaneNavigationOrder.VisibleOrder))
                {
                    IDisposable idispose = cp.Content as IDisposable;
                    idispose?.Dispose();
                    cp.Closed -= ContentPaneOnClosed;
                    cp.IsVisibleChanged -= ContentPaneOnIsVisibleChanged;
                }
			}
		}

		private void DeactivateMultiViewPortWindow()
		{
		}

        /// <summary>
        /// Matches the pane by reference to its content; an unknown control is ignored.
        /// </summary>
        public void SetHeader(IDockControl dockControl, string header)
        {
            ContentPane contentPane = ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder).FirstOrDefault(pane => pane.Content == dockControl);
            if (contentPane == null)
            {
                return;
            }
            contentPane.Header = header;
        }

		/// <summary>
		/// Wraps the control in a new DockPort carrying its title and edit flag; a null control
		/// returns null and adds nothing.
		/// </summary>
		public ContentPane AddDockControl(IDockControl dockControl, DockPortAddOrientation orientation)
		{
			if(dockControl == null)
			{
				return null;
			}
			DockPort dockPort = new DockPort
			{
				Header = dockControl.HeaderTitle,
				Control = dockControl,
				CanEditHeader = dockControl.CanEditHeader
			};
			if(orientation == DockPortAddOrientation.Horizontal)
			{
				return AddHorizontalDockPort(dockPort);
			}
			return AddVerticalDockPort(dockPort);
		}
		/// <summary>
		/// Adds the port to the first root split pane, creating a horizontal one docked left when
		/// there is none, and rewrites Scene afterwards.
		/// </summary>
		public ContentPane AddHorizontalDockPort(IDockPort dockPort)
		{
            if (dockPort == null)
            {
                return null;
            }
            // A port that is not a DockPort reaches BuildContentPane as null.
            ContentPane contentPane = BuildContentPane(dockPort as DockPort);
            SplitPane splitPaneParent = ViewDockManager.Panes.FirstOrDefault();
			if(splitPaneParent == null)
			{
				splitPaneParent = new SplitPane
				{
					SplitterOrientation = Orientation.Horizontal
				};
				ViewDockManager.Panes.Add(splitPaneParent);
				XamDockManager.SetInitialLocation(splitPaneParent, InitialPaneLocation.DockedLeft);
			}
			// A root holding just one tab group takes the new pane as another tab, whatever the
			// requested direction.
			if(splitPaneParent.Panes.Count == 1 && splitPaneParent.Panes.First() is TabGroupPane)
			{
				((TabGroupPane)(splitPaneParent.Panes.First())).Items.Add(contentPane);
				this.DockmanagerToDockScene();
				return contentPane;
			}
			if(splitPaneParent.SplitterOrientation == Orientation.Horizontal)
			{
				splitPaneParent.Panes.Add(contentPane);
				this.DockmanagerToDockScene();
				return contentPane;
			}
			// A vertical root is nested: with root V holding A and B, the new root is horizontal
			// [V, new pane], so the new pane sits beside the old group.
			SplitPane bottomSplitPane = splitPaneParent;
			ViewDockManager.Panes.Remove(splitPaneParent);
			SplitPane splitPane = new SplitPane
			{
				SplitterOrientation = Orientation.Horizontal
			};
			splitPane.Panes.Add(bottomSplitPane);
			splitPane.Panes.Add(contentPane);
			ViewDockManager.Panes.Add(splitPane);
			XamDockManager.SetInitialLocation(splitPane, InitialPaneLocation.DockedLeft);
            this.DockmanagerToDockScene();
            return contentPane;
        }

        /// <summary>
        /// Mirror of AddHorizontalDockPort with the orientations swapped: a new root is vertical,
        /// and a horizontal root ends up as the first child of a new vertical root.
        /// </summary>
        public ContentPane AddVerticalDockPort(IDockPort dockPort)
		{
            if(dockPort == null)
            {
                return null;
            }
            ContentPane contentPane = BuildContentPane(dockPort as DockPort);
            SplitPane splitPaneParent = ViewDockManager.Panes.FirstOrDefault();
			if(splitPaneParent == null)
			{
				splitPaneParent = new SplitPane
				{
					SplitterOrientation = Orientation.Vertical
				};
				ViewDockManager.Panes.Add(splitPaneParent);
				XamDockManager.SetInitialLocation(splitPaneParent, InitialPaneLocation.DockedLeft);
			}
			if(splitPaneParent.Panes.Count == 1 && splitPaneParent.Panes.First() is TabGroupPane)
			{
				((TabGroupPane)(splitPaneParent.Panes.First())).Items.Add(contentPane);
				this.DockmanagerToDockScene();
				return contentPane;
			}
			if(splitPaneParent.SplitterOrientation == Orientation.Vertical)
			{
				splitPaneParent.Panes.Add(contentPane);
				this.DockmanagerToDockScene();
				return contentPane;
			}
			SplitPane rightSplitPane = splitPaneParent;
			ViewDockManager.Panes.Remove(splitPaneParent);
			SplitPane splitPane = new SplitPane
			{
				SplitterOrientation = Orientation.Vertical
			};
			splitPane.Panes.Add(rightSplitPane);
			splitPane.Panes.Add(contentPane);
			ViewDockManager.Panes.Add(splitPane);
			XamDockManager.SetInitialLocation(splitPane, InitialPaneLocation.DockedLeft);
            this.DockmanagerToDockScene();
            return contentPane;
        }

		/// <summary>
		/// Forces the active pane to be closable and removed, so ContentPaneOnClosed raises
		/// DockPortDeleted, then rewrites Scene. Does nothing without an active pane.
		/// </summary>
		public void RemoveActiveDockPort()
		{
			ContentPane contentPane = this.GetActivePane();
			if(contentPane == null)
			{
				return;
			}
			contentPane.AllowClose = true;
			contentPane.CloseAction = PaneCloseAction.RemovePane;
			contentPane.ExecuteCommand(ContentPaneCommands.Close);
			this.DockmanagerToDockScene();
		}
		/// <summary>
		/// Closes the pane linked to the port by BuildContentPane, removes its control from the
		/// messenger and rewrites Scene; a null port or an unlinked one does nothing.
		/// </summary>
		public void RemoveDockPort(IDockPort dockPort)
		{
			ContentPane contentPane = dockPort?.ContentPaneParent;
			if(contentPane == null)
			{
				return;
			}
			contentPane.AllowClose = true;
			contentPane.CloseAction = PaneCloseAction.RemovePane;
			contentPane.ExecuteCommand(ContentPaneCommands.Close);
			this.MessengerService.UnRegister(contentPane.Content as IDockControl);
			this.DockmanagerToDockScene();
		}
		/// <summary>
		/// Closes only the first pane whose content is this control; Scene is rewritten only when
		/// one was found.
		/// </summary>
		public void RemoveDockControl(IDockControl dockControl)
		{
			bool removed = false;
			foreach(ContentPane contentPane in this.ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder))
			{
				if(contentPane.Content == dockControl)
				{
					contentPane.AllowClose = true;
					contentPane.CloseAction = PaneCloseAction.RemovePane;
					contentPane.ExecuteCommand(ContentPaneCommands.Close);
					removed = true;
					this.MessengerService.UnRegister(contentPane.Content as IDockControl);
					break;
				}
			}
			if(removed)
			{
				this.DockmanagerToDockScene();
			}
		}

		public void TabAllDockPorts()
		{
			// The list is copied first because detaching panes changes the tree being enumerated.
			List<ContentPane> list = this.ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder).ToList<ContentPane>();
			foreach (ContentPane contentPane in list)
			{
				(contentPane.Parent as SplitPane)?.Panes.Remove(contentPane);
				(contentPane.Parent as TabGroupPane)?.Items.Remove(contentPane);
			}
			SplitPane splitPane = new SplitPane
			{
				SplitterOrientation = Orientation.Horizontal
			};
			TabGroupPane tabGroupPane = new TabGroupPane();
			foreach (ContentPane contentPane in list)
			{
				tabGroupPane.Items.Add(contentPane);
			}
			splitPane.Panes.Add(tabGroupPane);
			this.ViewDockManager.Panes.Clear();
			this.ViewDockManager.Panes.Add(splitPane);
			this.DockmanagerToDockScene();
			// DockmanagerToDockScene creates the Scene when it is null, so Title can be set here.
			this.Scene.Title = "Tab layout";
		}

		/// <summary>
		/// Same detach and rebuild as TabAllDockPorts, but the panes sit side by side in one split
		/// pane of the given orientation and the title names the tile direction.
		/// </summary>
		public void TileAllDockPorts(Orientation orientation)
		{
			List<ContentPane> list = this.ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder).ToList<ContentPane>();
			foreach (ContentPane contentPane in list)
			{
				(contentPane.Parent as SplitPane)?.Panes.Remove(contentPane);
				(contentPane.Parent as TabGroupPane)?.Items.Remove(contentPane);
			}
			SplitPane splitPane = new SplitPane
			{
				SplitterOrientation = orientation
			};
			foreach (ContentPane contentPane in list)
			{
				splitPane.Panes.Add(contentPane);
			}
			this.ViewDockManager.Panes.Clear();
			this.ViewDockManager.Panes.Add(splitPane);
			this.DockmanagerToDockScene();
			this.Scene.Title = ((orientation == Orientation.Horizontal) ? "Horizontal tile layout" : "Vertical tile layout");
		}
		private bool DoesDockPortExist(string name)
		{
			// Compares the element Name that BuildContentPane derived from the header, not the
			// header itself.
			return this.ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder).Any((ContentPane pane) => pane.Name == name);
		}
		/// <summary>
		/// Rebuilds Scene.TopZone from the first root split pane, adding an empty docked-left one
		/// when none exists. Other root split panes are not read.
		/// </summary>
		private void DockmanagerToDockScene()
		{
			SplitPane splitPane = this.ViewDockManager.Panes.FirstOrDefault();
			if(splitPane == null)
			{
				splitPane = new SplitPane();
				this.ViewDockManager.Panes.Add(splitPane);
				XamDockManager.SetInitialLocation(splitPane, InitialPaneLocation.DockedLeft);
			}
			// The root's RelativeSize is taken along its own splitter orientation, since it has no
			// parent zone.
			DockSplitZone dockSplitZone = this.SplitPaneToDockSplitZone(splitPane, splitPane.SplitterOrientation);
			this.ProcessPaneCollection(splitPane, dockSplitZone);
			if (this.Scene == null)
			{
				// Scene is assigned under the flag so its change callback returns early and the
				// live panes are not cleared.
				this.buildingSceneFromLayout = true;
				try
				{
					this.Scene = new DockScene
					{
						TopZone = new DockSplitZone(Orientation.Horizontal)
					};
				}
				finally
				{
					this.buildingSceneFromLayout = false;
				}
			}
			// Sets a property of the scene object rather than Scene itself, so no rebuild is
			// triggered.
			this.Scene.TopZone = dockSplitZone;
		}

		/// <summary>
		/// Walks the pane tree and adds matching zone objects to currentZone: content panes become
		/// ports, nested split panes new split zones, tab groups tab zones. Each size is read along
		/// the axis of the parent zone.
		/// </summary>
		private void ProcessPaneCollection(object currentPane, IDockPaneContainer currentZone)
		{
			ContentPane contentPane = currentPane as ContentPane;
			if (contentPane != null)
			{
				IDockPort item = this.ContentPaneToDockPort(contentPane, this.GetOrientationOfZone(currentZone));
				currentZone.ViewPorts.Add(item);
				return;
			}
			SplitPane splitPane = currentPane as SplitPane;
			if (splitPane != null)
			{
				using (IEnumerator<FrameworkElement> enumerator = splitPane.Panes.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						FrameworkElement frameworkElement = enumerator.Current;
						SplitPane childSplitPane = frameworkElement as SplitPane;
						if (childSplitPane != null)
						{
							DockSplitZone dockSplitZone = this.SplitPaneToDockSplitZone(childSplitPane, this.GetOrientationOfZone(currentZone));
							currentZone.ViewPorts.Add(dockSplitZone);
							this.ProcessPaneCollection(childSplitPane, dockSplitZone);
							continue;
						}
						TabGroupPane childTabGroupPane = frameworkElement as TabGroupPane;
						if (childTabGroupPane != null)
						{
							DockTabZone dockTabZone = this.TabGroupPaneToDockTabZone(childTabGroupPane, this.GetOrientationOfZone(currentZone));
							currentZone.ViewPorts.Add(dockTabZone);
							this.ProcessPaneCollection(childTabGroupPane, dockTabZone);
							continue;
						}
						ContentPane childContentPane = frameworkElement as ContentPane;
						if (childContentPane != null)
						{
							this.ProcessPaneCollection(childContentPane, currentZone);
							continue;
						}
					}
					return;
				}
			}
			TabGroupPane tabGroupPane = currentPane as TabGroupPane;
			if (tabGroupPane != null)
			{
				// Only content panes inside a tab group are recorded; other item types are
				// skipped.
				foreach (object obj in tabGroupPane.Items)
				{
					if (obj is ContentPane)
					{
						this.ProcessPaneCollection(obj, currentZone);
					}
				}
			}
		}
		/// <summary>
		/// The relative size is read along the parent zone's axis and truncated to int, e.g. a
		/// height of 150.7 in a horizontal zone becomes 150. The port's Name is not copied from the
		/// pane.
		/// </summary>
		private IDockPort ContentPaneToDockPort(ContentPane pane, Orientation orientation)
		{
			return new DockPort
			{
				RelativeSize = ((orientation == Orientation.Horizontal) ? ((int)SplitPane.GetRelativeSize(pane).Height) : ((int)SplitPane.GetRelativeSize(pane).Width)),
				ShowViewPort = (pane.Visibility == Visibility.Visible),
				Control = (pane.Content as IDockControl),
				Header = (string)pane.Header,
				AllowClose = pane.AllowClose
			};
		}

		/// <summary>
		/// The zone keeps the pane's own splitter orientation, while the orientation argument only
		/// picks which size axis is stored.
		/// </summary>
		private DockSplitZone SplitPaneToDockSplitZone(SplitPane pane, Orientation orientation)
		{
			return new DockSplitZone(pane.SplitterOrientation)
			{
				RelativeSize = ((orientation == Orientation.Horizontal) ? ((int)SplitPane.GetRelativeSize(pane).Height) : ((int)SplitPane.GetRelativeSize(pane).Width))
			};
		}

		private DockTabZone TabGroupPaneToDockTabZone(TabGroupPane pane, Orientation orientation)
		{
			return new DockTabZone
			{
				RelativeSize = ((orientation == Orientation.Horizontal) ? ((int)SplitPane.GetRelativeSize(pane).Height) : ((int)SplitPane.GetRelativeSize(pane).Width))
			};
		}

		/// <summary>
		/// Only a DockSplitZone with a vertical splitter counts as vertical; tab zones and anything
		/// else count as horizontal.
		/// </summary>
		private Orientation GetOrientationOfZone(IDockPaneContainer currentZone)
		{
			Orientation result = Orientation.Horizontal;
			DockSplitZone dockSplitZone = currentZone as DockSplitZone;
			if (dockSplitZone != null && dockSplitZone.SplitterOrientation == Orientation.Vertical)
			{
				result = Orientation.Vertical;
			}
			return result;
		}

		/// <summary>
		/// Gives the control an empty horizontal scene when it has none and loads the scene when no
		/// content panes exist yet; the Loaded event is then marked handled.
		/// </summary>
		private void MultiViewPortControlOnLoaded(object sender, RoutedEventArgs e)
		{
			if (((this.Scene != null) ? this.Scene.TopZone : null) == null)
			{
				this.Scene = new DockScene
				{
					TopZone = new DockSplitZone(Orientation.Horizontal)
				};
			}
			if (!this.ViewDockManager.GetPanes(PaneNavigationOrder.VisibleOrder).Any<ContentPane>())
			{
				this.LoadDockScene(this.Scene);
			}
			e.Handled = true;
		}

		/// <summary>
		/// Event data for DockPortDeleted, carrying the removed pane's content element.
		/// </summary>
		public class DockPortDeletedEventArgs : RoutedEventArgs
		{
			private FrameworkElement Element { get; set; }

			public DockPortDeletedEventArgs(RoutedEvent routedEvent, FrameworkElement element) : base(routedEvent)
			{
				this.Element = element;
			}
		}
	}
}
