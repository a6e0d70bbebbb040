/*
 * Hosts an ArcGIS WPF map inside a user control and exposes it through IMapControl, whose map,
 * overview map, TOC, toolbar, status bar, layout, layer, set, background, bookmark, graphics,
 * animation and license interfaces are implemented explicitly here. The constructor sets a view
 * model as data context, loads the XAML, publishes resources to a global store and creates a
 * rectangle Draw object. ConfigureMapInterfaces then builds the map, overview map, toolbar and
 * status bar parts in that order and links them to one another through IMapParts. Most interface
 * members forward to one of these part fields, some after a null check and some without one.
 * Events flow from the map part into inner handlers that re-raise them to this control's
 * subscribers with the original sender, and a file dragged onto the map is loaded through the map
 * part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Toolkit;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.OverviewMap;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.StatusBar;
using Velroren.Production.Gis.ToolBar;
using Velroren.Production.Gis.Toc;
using System.IO;
using ESRI.ArcGIS.Client.Symbols;
using System.Reflection;


namespace Velroren.Production.Gis.ArcGisWpf
{
  public partial class MapControlArcGisWpf : UserControl, IMapControl
  {
    #region Data

    /// <summary>
    /// Main map part. Most IMap, IMapSets, IMapLayers, IMapAction, background and context-menu
    /// members forward to it through an interface cast, so replacing it through IMapParts.MapPart
    /// redirects all of them. The event subscriptions made in ConfigureMapInterfaces stay on the
    /// part that was current when they were made.
    /// </summary>
    Velroren.Production.Gis.Map.IMapPart _map = null;
    /// <summary>
    /// Nothing in this file creates a layout part, so this stays null until IMapParts.LayoutPart
    /// assigns one; every use of it is either null-checked or goes through SetVisibility and
    /// GetVisibility, which treat null as no part.
    /// </summary>
    Velroren.Production.Gis.Layout.ILayoutPart _layout = null;
    /// <summary>
    /// Built once in ConfigureMapInterfaces and hidden straight away; the toolbar receives it as a
    /// constructor argument, so it has to exist before the toolbar is created.
    /// </summary>
    IOverviewMapPart _overviewMap = null;
    Velroren.Production.Gis.StatusBar.IStatusBarPart _statusBar = null;
    Velroren.Production.Gis.ToolBar.IToolBarPart _toolBar = null;
    /// <summary>
    /// Only IMapParts.TocPart assigns this field, so it is null after construction; some TOC
    /// members check for that and some do not.
    /// </summary>
    Velroren.Production.Gis.Toc.ITocPart _toc = null;

    /// <summary>
    /// Cached visibility flags returned by the Get...Visibility helpers. Each Set...Visibility
    /// helper writes its flag even when the matching part is null, but the public Visible getters
    /// consult a flag only while the part field is non-null, because GetVisibility dispatches on
    /// the part's runtime type.
    /// </summary>
    bool _tocVisible = true;
    /// <summary>
    /// Starts false, yet ILayout.Visible reports true while _layout is null, because
    /// GetVisibility(null) falls through to its final return of true.
    /// </summary>
    bool _layoutVisible = false;
    bool _toolBarVisible = true;
    bool _statusBarVisible = true;
    bool _mapVisible = true;
    /// <summary>
    /// Overwritten during construction: ConfigureMapInterfaces sets it to false, and BuildMapLayout
    /// then stores whatever the new overview map part reports as its Visible.
    /// </summary>
    bool _overviewMapVisible = true;

    /// <summary>
    /// Backs IMapContainer.MouseWheel; in this file it is only stored and returned.
    /// </summary>
    bool _autoMouseWheel = true;

    /// <summary>
    /// Chooses which element ShowPopup adds to LayoutRoot: true adds the map's popup element, false
    /// its info window. Nothing in this file assigns it after its initializer.
    /// </summary>
    bool _doMapPopup = true;
    /// <summary>
    /// Rectangle-drawing helper bound to BaseMap in the constructor and handed to the toolbar part,
    /// so it must be created before BuildMapLayout runs.
    /// </summary>
    Draw _mapDrawObject = null;

    #endregion Data

    #region Events

    /// <summary>
    /// Subscriber list behind IStatusBar.OnStatusBarUpdated, invoked by RaiseStatusBarUpdatedEvent.
    /// </summary>
    private EventHandler<StatusBarEventArgs> OnStatusBarUpdated = null;


    //IMap
    private EventHandler<EventArgs> OnMapExtentUpdated = null;
    /// <summary>
    /// These private delegate fields hold the handlers that outside code attaches through the
    /// explicit interface events further down. The map part's own events are wired to the inner
    /// ...Event methods, which invoke these fields with the same sender and arguments.
    /// </summary>
    private EventHandler<EventArgs> OnMapAfterDraw = null;
    private EventHandler<EventArgs> OnMapResized = null;

    // this event handles Mouse Down event. It can be used to identify the shape under mouse. 
    private EventHandler<ShapeEventArgs> OnMapMouseDown = null;

    // mouse moved events. 
    private EventHandler<EventArgs> OnMapMouseMove = null;

    // this event handles Double Click event. It can be used to identify the shape under mouse. 
    private EventHandler<ValueEventArgs<string>> OnMapDoubleClick = null;

    // Key Down events.
    private EventHandler<ValueEventArgs<object>> OnMapKeyDown = null;


    // this event handles Mouse Up event. It can be used to identify the shape under mouse. 
    private EventHandler<ShapeEventArgs> OnMapMouseUp = null;

    // Key Up events.
    private EventHandler<ValueEventArgs<object>> OnMapKeyUp = null;

    // this event handles hyperlink event.
    private EventHandler<HyperLinkEventArgs> OnMapHyperLink = null;

    /// <summary>
    /// Map and overview map CRS notifications use separate lists, so a subscriber to
    /// IMap.OnMapCrsChanged receives nothing from the overview map.
    /// </summary>
    private EventHandler<EventArgs> OnMapCrsChanged = null;
    private EventHandler<EventArgs> OnOverviewMapCrsChanged = null;

    //IToc Events
    private EventHandler<TocMapSelectedEventArgs> OnTocMapSelected = null;
    /// <summary>
    /// Subscriber lists for the IToc events, invoked by RaiseTocMapSelectedEvent and
    /// RaiseTocLayerSelectedEvent.
    /// </summary>
    private EventHandler<TocLayerSelectedEventArgs> OnTocLayerSelected = null;

    //IMapSets
    private EventHandler<StringEventArgs> OnMapSetDeleted = null;
    /// <summary>
    /// Set-level notifications; the map part's IMapSets events are wired into OnMapSetDeletedEvent
    /// and OnMapSetSelectedEvent, which invoke these fields.
    /// </summary>
    private EventHandler<StringEventArgs> OnMapSetSelected = null;

    //IMapLayers
    private EventHandler<StringEventArgs> OnMapLayerSelected = null;
    /// <summary>
    /// Layer notifications forwarded from the map part's IMapLayers events; each carries a
    /// StringEventArgs from the map part unchanged.
    /// </summary>
    private EventHandler<StringEventArgs> OnMapLayerMoved = null;
    private EventHandler<StringEventArgs> OnMapLayerUnSelected = null;
    private EventHandler<StringEventArgs> OnMapLayerAdded = null;
    private EventHandler<StringEventArgs> OnMapLayerAddedFailed = null;
    private EventHandler<StringEventArgs> OnMapLayerDeleted = null;
    /// <summary>
    /// Tuple is written with its full namespace because System and the Data namespace are both
    /// imported, so an unqualified Tuple would be ambiguous with System.Tuple.
    /// </summary>
    private EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> OnMapLayerVisibilityChanged = null;
    private EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> OnMapLayerChanged = null;

    /// <summary>
    /// Background load outcomes for the main map and for the overview map are kept in separate
    /// lists with separate interface events.
    /// </summary>
    private EventHandler<StringEventArgs> OnMapAddBackgroundSucceeded = null;
    private EventHandler<StringEventArgs> OnMapAddBackgroundFailed = null;
    private EventHandler<StringEventArgs> OnOverviewMapAddBackgroundSucceeded = null;
    private EventHandler<StringEventArgs> OnOverviewMapAddBackgroundFailed = null;

    /// <summary>
    /// Data-loading start and cancellation notifications forwarded from the map part's IMap events.
    /// </summary>
    private EventHandler<ValueEventArgs<object>> OnMapDataLoading = null;
    private EventHandler<ValueEventArgs<object>> OnMapDataLoadingCanceled = null;

    /// <summary>
    /// Unlike the fields above, these two are public field-like events. OnMenuOpening also serves
    /// as the backing list for IMapContextMenu.OnMapMenuOpened, so both routes add to the same
    /// subscribers.
    /// </summary>
    public event EventHandler<ValueEventArgs<MapSubType>> OnMapModeChanged;
    public event EventHandler<ValueEventArgs<object>> OnMenuOpening;

    #endregion Events

    #region Properties
    /// <summary>
    /// Created before InitializeComponent and set as DataContext; the status bar part is given this
    /// same instance in ConfigureMapInterfaces.
    /// </summary>
    private MapControlArcGisWpfViewModel _mapControlArcGisWpfViewModel = null;


    /// <summary>
    /// CLR wrapper over ProgressDataValueProperty. WPF bindings and styles set the dependency
    /// property directly without calling this wrapper, so logic added to it would not run for them.
    /// </summary>
    public double ProgressDataValue
    {
      get
      {
        return (double) GetValue(ProgressDataValueProperty);
      }
      set
      {
        SetValue(ProgressDataValueProperty, (double)value);
      }
    }

    /// <summary>
    /// Pairs with ProgressDataValue; both default to 0.0 as registered below.
    /// </summary>
    public double ProgressDataMax
    {
      get
      {
        return (double)GetValue(ProgressDataMaxProperty);
      }
      set
      {
        SetValue(ProgressDataMaxProperty, (double)value);
      }

    }


    /// <summary>
    /// A bool with default false, not a WPF Visibility value.
    /// </summary>
    public bool ProgressDataVisibility
    {
      get
      {
        return (bool)GetValue(ProgressDataVisibilityProperty);
      }
      set
      {
        SetValue(ProgressDataVisibilityProperty, value);
      }
    }
    #endregion Properties

    #region Dependency Properties
    /// <summary>
    /// Registered with this control as owner; the 0.0 metadata default applies to every instance
    /// until a local value, style or binding replaces it.
    /// </summary>
    public static DependencyProperty ProgressDataValueProperty = DependencyProperty.Register(
            "ProgressDataValue",
            typeof(double),
            typeof(MapControlArcGisWpf),
            new PropertyMetadata((double)(0.0)));

    /// <summary>
    /// Same registration pattern as ProgressDataValueProperty, also defaulting to 0.0.
    /// </summary>
    public static DependencyProperty ProgressDataMaxProperty = DependencyProperty.Register(
            "ProgressDataMax",
            typeof(double),
            typeof(MapControlArcGisWpf),
            new PropertyMetadata((double)(0.0)));

    /// <summary>
    /// Default false in the metadata; the wrapper above reads and writes it unconverted.
    /// </summary>
    public static DependencyProperty ProgressDataVisibilityProperty = DependencyProperty.Register(
            "ProgressDataVisibility",
            typeof(bool),
            typeof(MapControlArcGisWpf),
            new PropertyMetadata((bool)(false)));
    #endregion Dependency Properties

    /// <summary>
    /// The order of steps matters. The view model becomes DataContext before InitializeComponent,
    /// so XAML bindings find it when they are first created. SetGlobals and the Draw object use
    /// named elements and resources that exist only after InitializeComponent. The Draw object must
    /// exist before BuildMapLayout hands it to the toolbar, and the final ConfigureOperation call
    /// needs the map part that BuildMapLayout creates.
    /// </summary>
    public MapControlArcGisWpf()
    {
        _mapControlArcGisWpfViewModel = new MapControlArcGisWpfViewModel();

      this.DataContext = _mapControlArcGisWpfViewModel;

      InitializeComponent();

      SetGlobals();

      // Runs before any map part is built.
      Velroren.Production.Gis.ArcGisWpf.Symbol.SymbolFactory.FreeAvailableStaticImageBrushes();
      // Draws rectangles with the DefaultFillSymbol and DefaultLineSymbol resources of
      // BaseMapRoot. The 'as' casts leave a symbol null when its resource is missing or of another
      // type, instead of throwing.
      _mapDrawObject = new Draw(BaseMap)
      {
        FillSymbol = this.BaseMapRoot.Resources["DefaultFillSymbol"] as FillSymbol,
        LineSymbol = this.BaseMapRoot.Resources["DefaultLineSymbol"] as LineSymbol,
        DrawMode = DrawMode.Rectangle,
      };

      // Turns off the ArcGIS logo overlay on BaseMap.
      BaseMap.IsLogoVisible = false;

      // Creates and links the parts. It has to run before the ConfigureOperation call below,
      // because IMapAction.ConfigureOperation does nothing while _map is null, which would leave
      // the default pan operation unconfigured.
      BuildMapLayout();

      (this as IMapAction).ConfigureOperation(OperationType.Pan, Key.None, OperationSubType.CursorPoint, null, true, true, null);

    }

    #region GloalVaiables
    /// <summary>
    /// Publishes BaseMapRoot's resource dictionary under the key "Resources" in the shared
    /// MapGlobalSingleton and sets the legend icon size to 32 through MapUtilities. Both are
    /// process-wide settings rather than per-control state.
    /// </summary>
    private void SetGlobals()
    {
      Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.SetGlobal("Resources",
          BaseMapRoot.Resources);
      Velroren.Production.Gis.ArcGisWpf.Utilities.MapUtilities.SetLegendIconSize(32);
    }

    #endregion GlobalVaiables

    #region Map Layout

    /// <summary>
    /// Creates the parts, then passes each part's own Visible value back through
    /// IMapContainer.SetVisibility so the local flags match the parts. TOC and layout are forced to
    /// false and the overview map is marked as not displayed. The arguments read the parts'
    /// Visible, not this control's cached flags.
    /// </summary>
    private void BuildMapLayout()
    {
      // Must come first: the casts on the next line read _map, _overviewMap, _toolBar and
      // _statusBar, which are null until this call creates them.
      ConfigureMapInterfaces();
      (this as IMapContainer).SetVisibility((_map as IMap).Visible, (_overviewMap as IOverviewMap).Visible, false, false, (_toolBar as IToolBar).Visible,
          (_statusBar as IStatusBar).Visible, false);
    }

    /// <summary>
    /// Builds each part at most once thanks to the null guards, in dependency order: map, overview
    /// map, toolbar, status bar. The link assignments outside the guards run on every call, so a
    /// repeated call rewires links without adding duplicate event subscriptions.
    /// </summary>
    private void ConfigureMapInterfaces()
    {
      // The map part receives this control and the ArcGIS BaseMap element. Every map event is
      // subscribed to an inner handler that re-raises it to this control's subscribers.
      if (_map == null)
      {
        _map = new Velroren.Production.Gis.ArcGisWpf.Map.Map(this, BaseMap);
        (_map as IMap).OnMapExtentUpdated += OnMapExtentUpdatedEvent;
        (_map as IMap).OnMapAfterDraw += OnMapAfterDrawEvent;
        (_map as IMap).OnMapModeChanged += OnMapModeChangedEvent;
        (_map as IMap).OnMapResized += OnMapResizedEvent;
        (_map as IMap).OnMapMouseDown += OnMapMouseDownEvent;
        (_map as IMap).OnMapMouseUp += OnMapMouseUpEvent;
        (_map as IMap).OnMapMouseMove += OnMapMouseMoveEvent;
        (_map as IMap).OnMapDoubleClick += OnMapDoubleClickEvent;
        (_map as IMap).OnMapKeyDown += OnMapKeyDownEvent;
        (_map as IMap).OnMapKeyUp += OnMapKeyUpEvent;
        (_map as IMap).OnMapHyperLink += OnMapHyperLinkEvent;
        (_map as IMap).OnMapCrsChanged += OnMapCrsChangedEvent;

        // Set and layer events are subscribed through typed locals. Their handlers invoke the
        // matching field directly, without a separate Raise method.
        IMapSets mapSets = _map as IMapSets;
        mapSets.OnMapSetDeleted += OnMapSetDeletedEvent;
        mapSets.OnMapSetSelected += OnMapSetSelectedEvent;

        IMapLayers mapLayers = _map as IMapLayers;
        mapLayers.OnMapLayerSelected += OnMapLayerSelectedEvent;
        mapLayers.OnMapLayerMoved += OnMapLayerMovedEvent;
        mapLayers.OnMapLayerUnSelected += OnMapLayerUnSelectedEvent;
        mapLayers.OnMapLayerAdded += OnMapLayerAddedEvent;
        mapLayers.OnMapLayerAddedFailed += OnMapLayerAddedFailedEvent;
        mapLayers.OnMapLayerDeleted += OnMapLayerDeletedEvent;
        mapLayers.OnMapLayerVisibilityChanged += OnMapLayerVisibilityChangedEvent;
        mapLayers.OnMapLayerChanged += OnMapLayerChangedEvent;

        (_map as IMapBackground).OnMapAddBackgroundSucceeded += OnMapAddBackgroundSucceededEvent;
        (_map as IMapBackground).OnMapAddBackgroundFailed += OnMapAddBackgroundFailedEvent;
        (_map as IMapContextMenu).OnMapMenuOpened += OnMapMenuOpeningEvent;
        (_map as IMap).OnMapDataLoading += OnMapDataLoadingEvent;
        (_map as IMap).OnMapDataLoadingCanceled += OnMapDataLoadingCanceledEvent;
      }
      (_map as IMapParts).TocPart = _toc;
      (_map as IMapParts).LayoutPart = _layout;
      (_map as IMapParts).ParentControl = this;

      // Built over BaseMap and the XAML overview containers, then linked to the map in both
      // directions and hidden at once.
      if (_overviewMap == null)
      {
        _overviewMap = new Velroren.Production.Gis.ArcGisWpf.OverviewMap.OverviewMap(this, OverviewMapParent, OverviewMapRoot, BaseMap, this.OverviewMap);
        (_overviewMap as IMapParts).MapPart = _map;
        // The local flag and the part are both set to false before BuildMapLayout reads the part's
        // Visible, so the two agree after construction.
        _overviewMapVisible = false;
        (_overviewMap as IOverviewMap).Visible = _overviewMapVisible;
        (_map as IMapParts).OverviewMapPart = _overviewMap;
      }

      // The toolbar takes the overview map and the Draw object in its constructor, so both must
      // already exist. ToolBarPart on the map is relinked on every call.
      if (_toolBar == null)
      {
        _toolBar = new Velroren.Production.Gis.ArcGisWpf.ToolBar.ToolBar(this, ToolbarRoot, BaseMap, _overviewMap, Toolbar, _mapDrawObject, BaseMapRoot.Resources);
        (_toolBar as IMapParts).MapPart = _map;
      }
      (_map as IMapParts).ToolBarPart = _toolBar;

      // Shares the view model given to DataContext. After creation it is linked into both the
      // toolbar and the map on every call.
      if (_statusBar == null)
      {
        _statusBar = new Velroren.Production.Gis.ArcGisWpf.StatusBar.StatusBar(this, _mapControlArcGisWpfViewModel, BaseMap);
        (_statusBar as IMapParts).MapPart = _map;
      }
      (_toolBar as IMapParts).StatusBarPart = _statusBar;
      (_map as IMapParts).StatusBarPart = _statusBar;
    }
    #endregion Map Layout

    #region Progress Bar

    /// <summary>
    /// Cancels through this control's IMapAction, which forwards to the map part's CancelDataLoad;
    /// the returned bool is not used.
    /// </summary>
    private void ProgressCancelButton_Click(object sender, RoutedEventArgs e)
    {
      (this as IMapAction).CancelDataLoad();
    }

    #endregion Progress Bar

    #region IMapContainer

    /// <summary>
    /// Closes only the map part; the overview map, toolbar and status bar are not touched. With no
    /// map part nothing happens.
    /// </summary>
    void IMapContainer.Close()
    {
      if (_map != null)
      {
        _map.Close();
      }
    }

    /// <summary>
    /// Shows the version of the assembly this code is compiled into. GetName().Version carries all
    /// four components, so the text reads "Version: " followed by four dot-separated numbers.
    /// </summary>
    void IMapContainer.Help()
    {
      String assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
      MessageBox.Show("Version: "+assemblyVersion);
    }

    /// <summary>
    /// Returns the ArcGIS Map element itself, the same object as the MapControl property below.
    /// </summary>
    object IMapContainer.MapHwnd()
    {
      return this.BaseMap;
    }

    /// <summary>
    /// Measures the whole user control, not just BaseMap. ActualWidth is truncated, so 640.8
    /// becomes 640, and it is 0 before the first layout pass. MapHeight below behaves the same way.
    /// </summary>
    int IMapContainer.MapWidth()
    {
      return (int)this.ActualWidth;
    }

    int IMapContainer.MapHeight()
    {
      return (int)this.ActualHeight;
    }

    /// <summary>
    /// Requires the map part to be the concrete Map.Map. Any other IMapPart assigned through
    /// IMapParts.MapPart makes the 'as' cast yield null, and the call then throws.
    /// </summary>
    System.Drawing.Bitmap IMapContainer.MapBitMap()
    {
      return (_map as Map.Map).MapBitMap();
    }

    /// <summary>
    /// Applies each flag through the type-dispatching SetVisibility. A null part, such as the TOC
    /// or layout before they are set, is skipped and its flag stays as it was. Displayed is set
    /// only when an overview map part exists.
    /// </summary>
    void IMapContainer.SetVisibility(bool map, bool overviewMap, bool displayOverviewMap, bool toc, bool toolBar, bool statusBar, bool layout)
    {
      SetVisibility(_map, map);
      SetVisibility(_overviewMap, overviewMap);
      if (_overviewMap != null)
      {
        (_overviewMap as IOverviewMap).Displayed = displayOverviewMap;
      }
      SetVisibility(_toc, toc);
      SetVisibility(_toolBar, toolBar);
      SetVisibility(_statusBar, statusBar);
      SetVisibility(_layout, layout);
    }

    /// <summary>
    /// Borrows parts from another control so two controls can share them. The first visible local
    /// part decides which branch runs, in the order map, TOC, overview map. Inside that branch the
    /// first visible part of the other control is shared, so at most one kind of part is rebound
    /// per call. The TOC and layout parts exist only once set from outside, so they are checked
    /// for null; the other local parts are always created.
    /// </summary>
    void IMapContainer.BindMapControl(IMapControl otherMapControl)
    {
      // Each 'as' cast gives null when the other control lacks that interface; the branches below
      // test for null before reading Visible.
      IOverviewMap otherOverviewMap = otherMapControl as IOverviewMap;
      IToc otherToc = otherMapControl as IToc;
      IMap otherMap = otherMapControl as IMap;

      // Reads the local map part's own Visible, not the cached _mapVisible flag.
      if ((_map as IMap).Visible)
      {
        if (otherToc != null && otherToc.Visible)
        {
          // The TOC part is taken from the other control's IMapParts, so that control must
          // implement IMapParts even though only IToc was tested.
          Velroren.Production.Gis.Toc.ITocPart toc = (otherMapControl as IMapParts).TocPart;
          (_map as IMapParts).TocPart = toc;
          if (_overviewMap != null)
          {
            (_overviewMap as IMapParts).TocPart = toc;
          }
          (_toolBar as IMapParts).TocPart = toc;
          (_statusBar as IMapParts).TocPart = toc;
          if (_layout != null)
          {
            (_layout as IMapParts).TocPart = toc;
          }
        }
        else if (otherOverviewMap != null && otherOverviewMap.Visible)
        {
          // Example: the local map is visible and the other control shows no TOC but shows an
          // overview map. That control's overview map part is pushed into the local map, TOC,
          // toolbar, status bar and layout parts, while this control's own _overviewMap field
          // stays the same.
          Velroren.Production.Gis.OverviewMap.IOverviewMapPart overviewMap = (otherMapControl as IMapParts).OverviewMapPart;
          (_map as IMapParts).OverviewMapPart = overviewMap;
          if (_toc != null)
          {
            (_toc as IMapParts).OverviewMapPart = overviewMap;
          }
          (_toolBar as IMapParts).OverviewMapPart = overviewMap;
          (_statusBar as IMapParts).OverviewMapPart = overviewMap;
          if (_layout != null)
          {
            (_layout as IMapParts).OverviewMapPart = overviewMap;
          }
        }
      }

      else if (_toc != null && (_toc as IToc).Visible)
      {
        // The local map is hidden and the local TOC is visible. The other control's map part
        // replaces the MapPart of each local part, while this control's _map field and the events
        // wired to it stay as they were.
        if (otherMap != null && otherMap.Visible)
        {
          Velroren.Production.Gis.Map.IMapPart map = (otherMapControl as IMapParts).MapPart;
          (_toc as IMapParts).MapPart = map;
          (_overviewMap as IMapParts).MapPart = map;
          (_toolBar as IMapParts).MapPart = map;
          (_statusBar as IMapParts).MapPart = map;
          if (_layout != null)
          {
            (_layout as IMapParts).MapPart = map;
          }
          (_statusBar as IMapParts).MapPart = map;
        }
        else if (otherOverviewMap != null && otherOverviewMap.Visible)
        {
          // Same overview map sharing as in the map branch, applied when the local TOC rather than
          // the local map is the visible part.
          Velroren.Production.Gis.OverviewMap.IOverviewMapPart overviewMap = (otherMapControl as IMapParts).OverviewMapPart;
          (_map as IMapParts).OverviewMapPart = overviewMap;
          (_toc as IMapParts).OverviewMapPart = overviewMap;
          (_toolBar as IMapParts).OverviewMapPart = overviewMap;
          (_statusBar as IMapParts).OverviewMapPart = overviewMap;
          if (_layout != null)
          {
            (_layout as IMapParts).OverviewMapPart = overviewMap;
          }
          (_statusBar as IMapParts).OverviewMapPart = overviewMap;
        }
      }

      else if (_overviewMap != null && (_overviewMap as IOverviewMap).Visible)
      {
        // Reached when neither the local map nor the TOC is visible but the overview map is.
        // _overviewMap is created in the constructor, so its null test only matters after
        // IMapParts.OverviewMapPart has set it to null.
        if (otherMap != null && otherMap.Visible)
        {
          Velroren.Production.Gis.Map.IMapPart map = (otherMapControl as IMapParts).MapPart;
          if (_toc != null)
          {
            (_toc as IMapParts).MapPart = map;
          }
          (_overviewMap as IMapParts).MapPart = map;
          (_toolBar as IMapParts).MapPart = map;
          (_statusBar as IMapParts).MapPart = map;
          if (_layout != null)
          {
            (_layout as IMapParts).MapPart = map;
          }
          (_statusBar as IMapParts).MapPart = map;
        }
        else if (otherToc != null && otherToc.Visible)
        {
          // Shares the other control's TOC part when that control shows no map but does show its
          // TOC.
          Velroren.Production.Gis.Toc.ITocPart toc = (otherMapControl as IMapParts).TocPart;
          (_map as IMapParts).TocPart = toc;
          (_overviewMap as IMapParts).TocPart = toc;
          (_toolBar as IMapParts).TocPart = toc;
          (_statusBar as IMapParts).TocPart = toc;
          if (_layout != null)
          {
            (_layout as IMapParts).TocPart = toc;
          }
          (_statusBar as IMapParts).TocPart = toc;
        }
      }
    }

    /// <summary>
    /// Same element as MapHwnd: the ArcGIS Map.
    /// </summary>
    object IMapContainer.MapControl
    {
      get
      {
        return this.BaseMap;
      }
    }

    /// <summary>
    /// No null check, so calling this after the map part has been set to null throws.
    /// </summary>
    void IMapContainer.SetDragDropObject(Velroren.Production.Gis.Map.DragDropObject dragDropObject, object control)
    {
      _map.SetDragDropObject(dragDropObject, control);
    }

    bool IMapContainer.MouseWheel
    {
      get
      {
        return _autoMouseWheel;
      }
      set
      {
        _autoMouseWheel = value;
      }
    }

    /// <summary>
    /// Maps true and false onto Visible and Collapsed of the XAML Navigation element. Collapsed
    /// also gives up its layout space, and any other value such as Hidden reads back as false.
    /// </summary>
    bool IMapContainer.Navigator
    {
      get
      {
        return this.Navigation.Visibility == Visibility.Visible;
      }
      set
      {
        if (value)
        {
          this.Navigation.Visibility = Visibility.Visible;
        }
        else
        {
          this.Navigation.Visibility = Visibility.Collapsed;
        }
      }
    }

    #endregion IMapContainer

    #region IMapParts

    /// <summary>
    /// The IMapParts accessors only read or replace fields. Nothing is subscribed, unsubscribed or
    /// relinked, so a part swapped in here is not known to the other parts until
    /// ConfigureMapInterfaces or another control's BindMapControl links it.
    /// </summary>
    Velroren.Production.Gis.Toc.ITocPart IMapParts.TocPart
    {
      get
      {
        return _toc;
      }
      set
      {
        _toc = value;
      }
    }

    IOverviewMapPart IMapParts.OverviewMapPart
    {
      get
      {
        return _overviewMap;
      }
      set
      {
        _overviewMap = value;
      }
    }

    Velroren.Production.Gis.Map.IMapPart IMapParts.MapPart
    {
      get
      {
        return _map;
      }
      set
      {
        _map = value;
      }
    }

    Velroren.Production.Gis.StatusBar.IStatusBarPart IMapParts.StatusBarPart
    {
      get
      {
        return _statusBar;
      }
      set
      {
        _statusBar = value;
      }
    }

    Velroren.Production.Gis.Layout.ILayoutPart IMapParts.LayoutPart
    {
      get
      {
        return _layout;
      }
      set
      {
        _layout = value;
      }
    }

    Velroren.Production.Gis.ToolBar.IToolBarPart IMapParts.ToolBarPart
    {
      get
      {
        return _toolBar;
      }
      set
      {
        _toolBar = value;
      }
    }

    /// <summary>
    /// Opaque slot for caller data; in this file it is only stored and returned.
    /// </summary>
    private object _custom = null;
    object IMapParts.Custom
    {
      get
      {
        return _custom;
      }
      set
      {
        _custom = value;
      }
    }

    /// <summary>
    /// Holds whatever IMapParts.ParentControl is set to. ConfigureMapInterfaces gives the map part
    /// this control as its parent, which is separate from this field.
    /// </summary>
    private object _parent = null;
    object IMapParts.ParentControl
    {
      get
      {
        return _parent;
      }
      set
      {
        _parent = value;
      }
    }
    #endregion IMapParts

    #region IMap

    /// <summary>
    /// The IMap members forward to the map part. Most have no null check and throw once the part is
    /// null; GetScales, ToPixel, ToMap and DisplayedSubSet return defaults instead, and Visible
    /// uses the cached flag.
    /// </summary>
    CoordinateSystem IMap.Crs
    {
      get
      {
        return (_map as IMap).Crs;
      }
      set
      {
        (_map as IMap).Crs = value;
      }
    }

    /// <summary>
    /// Also reached from ProgressCancelButton_Click through this explicit interface member.
    /// </summary>
    bool IMapAction.CancelDataLoad()
    {
      return (_map as IMapAction).CancelDataLoad();
    }

    void IMapAction.SetDataLoad(KeyValuePair<int, int> keyValuePair)
    {
      (_map as IMapAction).SetDataLoad(keyValuePair);
    }

    /// <summary>
    /// Private duplicate of IMapAction.SetDataLoad that forwards the pair unchanged and can be
    /// called without casting this control to the interface.
    /// </summary>
    void SetDataLoad(KeyValuePair<int, int> keyValuePair)
    {
      (_map as IMapAction).SetDataLoad(keyValuePair);
    }

    Unit IMap.Unit
    {
      get
      {
        return (_map as IMap).Unit;
      }
    }
    Unit IMap.DisplayUnit
    {
      get
      {
        return (_map as IMap).DisplayUnit;
      }
      set
      {
        (_map as IMap).DisplayUnit = value;
      }
    }

    Unit IMap.DisplayZUnit
    {
      get
      {
        return (_map as IMap).DisplayZUnit;
      }
      set
      {
        (_map as IMap).DisplayZUnit = value;
      }
    }
    double IMap.Scale
    {
      get
      {
        return (_map as IMap).Scale;
      }
      set
      {
        (_map as IMap).Scale = value;
      }

    }

    /// <summary>
    /// scales is set to an empty list first so the out parameter is always assigned. Without a map
    /// part the result is false with that empty list; with one, the callee supplies both the list
    /// and the result.
    /// </summary>
    bool IMap.GetScales(out List<String> scales)
    {
      scales = new List<string>();
      return _map == null ? false : (_map as IMap).GetScales(out scales);
    }

    /// <summary>
    /// Reads the cached _mapVisible through GetVisibility rather than asking the part; while _map
    /// is null it returns true regardless of what was last set.
    /// </summary>
    bool IMap.Visible
    {
      get
      {
        return GetVisibility(_map);
      }
      set
      {
        SetVisibility(_map, value);
      }
    }

    /// <summary>
    /// Dispatches on the runtime type of part, testing TOC, map, overview map, layout, toolbar and
    /// status bar in that order. A part that implements several of these is handled as the first
    /// match only. A null part matches none, so nothing happens and no flag changes: with _layout
    /// null, ILayout.Visible = true leaves _layoutVisible false.
    /// </summary>
    private void SetVisibility(object part, bool visibility)
    {
      if (part is Velroren.Production.Gis.Toc.ITocPart)
      {
        SetTocVisibility(visibility);
        return;
      }
      if (part is Velroren.Production.Gis.Map.IMapPart)
      {
        SetMapVisibility(visibility);
        return;
      }
      if (part is IOverviewMapPart)
      {
        SetOverviewMapVisibility(visibility);
        return;
      }
      if (part is Velroren.Production.Gis.Layout.ILayoutPart)
      {
        SetLayoutVisibility(visibility);
        return;
      }
      if (part is Velroren.Production.Gis.ToolBar.IToolBarPart)
      {
        SetToolBarVisibility(visibility);
        return;
      }
      if (part is Velroren.Production.Gis.StatusBar.IStatusBarPart)
      {
        SetStatusBarVisibility(visibility);
        return;
      }
    }

    /// <summary>
    /// Like the other Set...Visibility helpers, this writes the flag even when there is no part, so
    /// a part assigned later does not receive the earlier value.
    /// </summary>
    private void SetStatusBarVisibility(bool visibility)
    {
      if (_statusBar != null)
      {
        (_statusBar as IStatusBar).Visible = visibility;
      }
      _statusBarVisible = visibility;
    }

    private void SetToolBarVisibility(bool visibility)
    {
      if (_toolBar != null)
      {
        (_toolBar as IToolBar).Visible = visibility;
      }
      _toolBarVisible = visibility;
    }

    private void SetLayoutVisibility(bool visibility)
    {
      if (_layout != null)
      {
        (_layout as ILayout).Visible = visibility;
      }
      _layoutVisible = visibility;
    }

    private void SetOverviewMapVisibility(bool visibility)
    {
      if (_overviewMap != null)
      {
        (_overviewMap as IOverviewMap).Visible = visibility;
      }
      _overviewMapVisible = visibility;
    }

    /// <summary>
    /// Sets only the part's Displayed and keeps no cached flag, so IOverviewMap.Displayed always
    /// reads from the part itself.
    /// </summary>
    private void SetOverviewMapDisplayed(bool b)
    {
      if (_overviewMap != null)
      {
        (_overviewMap as IOverviewMap).Displayed = b;
      }
    }

    private void SetMapVisibility(bool visibility)
    {
      if (_map != null)
      {
        (_map as IMap).Visible = visibility;
      }
      _mapVisible = visibility;
    }

    private void SetTocVisibility(bool visibility)
    {
      if (_toc != null)
      {
        (_toc as IToc).Visible = visibility;
      }
      _tocVisible = visibility;
    }

    /// <summary>
    /// Follows the same type order as SetVisibility but returns the cached flag instead of asking
    /// the part. Null or unrecognised parts fall through to true, so a missing TOC or layout
    /// reports visible.
    /// </summary>
    private bool GetVisibility(object part)
    {
      if (part is Velroren.Production.Gis.Toc.ITocPart)
      {
        return GetTocVisibility();
      }
      if (part is Velroren.Production.Gis.Map.IMapPart)
      {
        return GetMapVisibility();
      }
      if (part is IOverviewMapPart)
      {
        return GetOverviewMapVisibility();
      }
      if (part is Velroren.Production.Gis.Layout.ILayoutPart)
      {
        return GetLayoutVisibility();
      }
      if (part is Velroren.Production.Gis.ToolBar.IToolBarPart)
      {
        return GetToolBarVisibility();
      }
      if (part is Velroren.Production.Gis.StatusBar.IStatusBarPart)
      {
        return GetStatusBarVisibility();
      }
      return true;
    }

    private bool GetStatusBarVisibility()
    {
      return _statusBarVisible;
    }

    private bool GetToolBarVisibility()
    {
      return _toolBarVisible;
    }

    private bool GetLayoutVisibility()
    {
      return _layoutVisible;
    }

    private bool GetOverviewMapVisibility()
    {
      return _overviewMapVisible;
    }

    private bool GetMapVisibility()
    {
      return _mapVisible;
    }

    private bool GetTocVisibility()
    {
      return _tocVisible;
    }

    /// <summary>
    /// Type, FullExtent, CurrentExtent and DataExtent read straight from the map part with no null
    /// check.
    /// </summary>
    MapSubType IMap.Type
    {
      get
      {
        return (_map as IMap).Type;
      }
      set
      {
        (_map as IMap).Type = value;
      }
    }

    IExtent IMap.FullExtent
    {
      get
      {
        return (_map as IMap).FullExtent;
      }
    }

    IExtent IMap.CurrentExtent
    {
      get
      {
        return (_map as IMap).CurrentExtent;
      }
    }

    IExtent IMap.DataExtent
    {
      get
      {
        return (_map as IMap).DataExtent;
      }
    }

    /// <summary>
    /// new Point() is already (0,0), so that origin is the result both when no map part exists and
    /// when the input maps to the top-left pixel.
    /// </summary>
    System.Windows.Point IMap.ToPixel(IPoint input)
    {
      System.Windows.Point pixelPoint = new System.Windows.Point();
      pixelPoint.X = 0.0;
      pixelPoint.Y = 0.0;
      if (_map != null)
      {
        pixelPoint = (_map as IMap).ToPixel(input);
      }
      return pixelPoint;
    }

    /// <summary>
    /// Returns null when no map part exists.
    /// </summary>
    IPoint IMap.ToMap(System.Windows.Point p)
    {
      IPoint point = null;
      if (_map != null)
      {
        point = (_map as IMap).ToMap(p);
      }
      return point;
    }

    /// <summary>
    /// No null check; pixelPosition is filled in by the map part.
    /// </summary>
    Velroren.Production.Gis.Shape.IPoint IMap.MousePosition(out System.Windows.Point pixelPosition)
    {
      return (_map as IMap).MousePosition(out pixelPosition);
    }

    /// <summary>
    /// No null check; throws once the map part is null.
    /// </summary>
    MapMouseButtonState IMap.MouseState(MapMouseButtonType type)
    {
      return (_map as IMap).MouseState(type);
    }
    /// <summary>
    /// Returns null when no map part exists; otherwise the map part decides the subset.
    /// </summary>
    ShapeRecordSet IMap.DisplayedSubSet(ShapeRecordSet shapeRecordSet)
    {
      ShapeRecordSet displayedShapeRecordSet = null;
      if (_map != null)
      {
        displayedShapeRecordSet = (_map as IMap).DisplayedSubSet(shapeRecordSet);
      }
      return displayedShapeRecordSet;
    }

    /// <summary>
    /// The handler is stored as given. Removal matches because delegates compare by target and
    /// method, so an equal handler passed to remove takes it out.
    /// </summary>
    event EventHandler<EventArgs> IMap.OnMapExtentUpdated
    {
      add
      {
        OnMapExtentUpdated += value;
      }
      remove
      {
        OnMapExtentUpdated -= value;
      }
    }


    /// <summary>
    /// Subscribes a wrapper delegate whose target is the caller's handler and whose method is its
    /// Invoke. A null handler throws NullReferenceException here. Removal finds the wrapper only
    /// when it is given the same handler instance that was added, because delegate equality
    /// compares targets by reference. The events below use the same wrapping.
    /// </summary>
    event EventHandler<ValueEventArgs<object>> IMap.OnMapDataLoading
    {
      add
      {
        OnMapDataLoading += value.Invoke;
      }
      remove
      {
        OnMapDataLoading -= value.Invoke;
      }
    }

    /// <summary>
    /// Same Invoke wrapping as OnMapDataLoading; fed by OnMapDataLoadingCanceledEvent.
    /// </summary>
    event EventHandler<ValueEventArgs<object>> IMap.OnMapDataLoadingCanceled
    {
      add
      {
        OnMapDataLoadingCanceled += value.Invoke;
      }
      remove
      {
        OnMapDataLoadingCanceled -= value.Invoke;
      }
    }

    /// <summary>
    /// Invoke wrapping as above; fed by the map part's OnMapResized through RaiseMapResizedEvent.
    /// </summary>
    event EventHandler<EventArgs> IMap.OnMapResized
    {
      add
      {
        OnMapResized += value.Invoke;
      }
      remove
      {
        OnMapResized -= value.Invoke;
      }
    }

    /// <summary>
    /// Fed by the map part's OnMapAfterDraw through RaiseMapAferDrawEvent.
    /// </summary>
    event EventHandler<EventArgs> IMap.OnMapAfterDraw
    {
      add
      {
        OnMapAfterDraw += value.Invoke;
      }
      remove
      {
        OnMapAfterDraw -= value.Invoke;
      }
    }

    /// <summary>
    /// Mouse move arrives with plain EventArgs; subscribers read positions through
    /// IMap.MousePosition.
    /// </summary>
    event EventHandler<EventArgs> IMap.OnMapMouseMove
    {
      add
      {
        OnMapMouseMove += value.Invoke;
      }
      remove
      {
        OnMapMouseMove -= value.Invoke;
      }
    }

    /// <summary>
    /// Fed by RaiseMapMouseDownEvent with the ShapeEventArgs the map part produced.
    /// </summary>
    event EventHandler<ShapeEventArgs> IMap.OnMapMouseDown
    {
      add
      {
        OnMapMouseDown += value.Invoke;
      }
      remove
      {
        OnMapMouseDown -= value.Invoke;
      }
    }

    event EventHandler<ShapeEventArgs> IMap.OnMapMouseUp
    {
      add
      {
        OnMapMouseUp += value.Invoke;
      }
      remove
      {
        OnMapMouseUp -= value.Invoke;
      }
    }

    /// <summary>
    /// Key events carry the key data as an untyped ValueEventArgs&lt;object&gt;, passed on from the
    /// map part unchanged.
    /// </summary>
    event EventHandler<ValueEventArgs<object>> IMap.OnMapKeyUp
    {
      add
      {
        OnMapKeyUp += value.Invoke;
      }
      remove
      {
        OnMapKeyUp -= value.Invoke;
      }
    }

    event EventHandler<ValueEventArgs<object>> IMap.OnMapKeyDown
    {
      add
      {
        OnMapKeyDown += value.Invoke;
      }
      remove
      {
        OnMapKeyDown -= value.Invoke;
      }
    }

    event EventHandler<HyperLinkEventArgs> IMap.OnMapHyperLink
    {
      add
      {
        OnMapHyperLink += value.Invoke;
      }
      remove
      {
        OnMapHyperLink -= value.Invoke;
      }
    }

    /// <summary>
    /// Fires only for the main map; the overview map's CRS changes go to
    /// IOverviewMap.OnOverviewMapCrsChanged.
    /// </summary>
    event EventHandler<EventArgs> IMap.OnMapCrsChanged
    {
      add
      {
        OnMapCrsChanged += value.Invoke;
      }
      remove
      {
        OnMapCrsChanged -= value.Invoke;
      }
    }

    /// <summary>
    /// Backed by the public OnMenuOpening event, so handlers added here and handlers added directly
    /// to OnMenuOpening share one list and both run when the map part opens its menu.
    /// </summary>
    event EventHandler<ValueEventArgs<object>> IMapContextMenu.OnMapMenuOpened
    {
      add
      {
        OnMenuOpening += value.Invoke;
      }
      remove
      {
        OnMenuOpening -= value.Invoke;
      }
    }

    /// <summary>
    /// Fed by the private OnMapDoubleClickEvent, which has no Raise counterpart.
    /// </summary>
    event EventHandler<ValueEventArgs<string>> IMap.OnMapDoubleClick
    {
      add
      {
        OnMapDoubleClick += value.Invoke;
      }
      remove
      {
        OnMapDoubleClick -= value.Invoke;
      }
    }

    //IMapBackground Added Evenets

    internal virtual void OnMapAddBackgroundSucceededEvent(object sender, StringEventArgs e)
    {
      // Inner handler subscribed to the map part in ConfigureMapInterfaces. Because the On/Raise
      // pair is internal virtual, a subclass in the same assembly can override either step.
      RaiseMapAddBackgroundSucceededEvent(sender, e);
    }

    internal virtual void RaiseMapAddBackgroundSucceededEvent(object sender, StringEventArgs args)
    {
      // Copying the field to a local before the null test means a handler removed on another
      // thread between test and call cannot make the invoked reference null. Every Raise method
      // below repeats this pattern.
      EventHandler<StringEventArgs> handler = OnMapAddBackgroundSucceeded;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    internal virtual void OnMapAddBackgroundFailedEvent(object sender, StringEventArgs e)
    {
      RaiseMapAddBackgroundFailedEvent(sender, e);
    }

    internal virtual void RaiseMapAddBackgroundFailedEvent(object sender, StringEventArgs args)
    {
      EventHandler<StringEventArgs> handler = OnMapAddBackgroundFailed;
      if (handler != null)
      {
        handler(sender, args);
      }
    }
    //IOverviewMapBackground Added Events
    internal virtual void OnOverviewMapAddBackgroundSucceededEvent(object sender, StringEventArgs e)
    {
      // Overview map counterparts of the background handlers above, writing to the overview lists.
      RaiseOverviewMapAddBackgroundSucceededEvent(sender, e);
    }

    internal virtual void RaiseOverviewMapAddBackgroundSucceededEvent(object sender, StringEventArgs args)
    {
      EventHandler<StringEventArgs> handler = OnOverviewMapAddBackgroundSucceeded;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    internal virtual void OnOverviewMapAddBackgroundFailedEvent(object sender, StringEventArgs e)
    {
      RaiseOverviewMapAddBackgroundFailedEvent(sender, e);
    }

    internal virtual void RaiseOverviewMapAddBackgroundFailedEvent(object sender, StringEventArgs args)
    {
      EventHandler<StringEventArgs> handler = OnOverviewMapAddBackgroundFailed;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    /// <summary>
    /// Private and without a Raise method, unlike the other map event handlers; it invokes
    /// OnMapDoubleClick directly with the map part as sender.
    /// </summary>
    private void OnMapDoubleClickEvent(object sender, ValueEventArgs<string> args)
    {
      EventHandler<ValueEventArgs<string>> handler = OnMapDoubleClick;
      if (handler != null)
      {
        handler(sender, args);
      }
    }
    internal virtual void OnMapAfterDrawEvent(object sender, EventArgs e)
    {
      RaiseMapAferDrawEvent(sender, e);
    }

    internal virtual void RaiseMapAferDrawEvent(object sender, EventArgs args)
    {
      EventHandler<EventArgs> handler = OnMapAfterDraw;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    /// <summary>
    /// Re-raises the map part's mode change through the public OnMapModeChanged event, keeping the
    /// map part as sender.
    /// </summary>
    internal virtual void OnMapModeChangedEvent(object sender, ValueEventArgs<MapSubType> e)
    {
      RaiseMapModeChangedEvent(sender, e);
    }

    internal virtual void RaiseMapModeChangedEvent(object sender, ValueEventArgs<MapSubType> args)
    {
      EventHandler<ValueEventArgs<MapSubType>> handler = OnMapModeChanged;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    /// <summary>
    /// Mouse down and mouse up pass the ShapeEventArgs from the map part straight to subscribers.
    /// </summary>
    internal virtual void OnMapMouseDownEvent(object sender, ShapeEventArgs e)
    {
      RaiseMapMouseDownEvent(sender, e);
    }

    internal virtual void RaiseMapMouseDownEvent(object sender, ShapeEventArgs args)
    {
      EventHandler<ShapeEventArgs> handler = OnMapMouseDown;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    internal virtual void OnMapMouseUpEvent(object sender, ShapeEventArgs e)
    {
      RaiseMapMouseUpEvent(sender, e);
    }

    internal virtual void RaiseMapMouseUpEvent(object sender, ShapeEventArgs args)
    {
      EventHandler<ShapeEventArgs> handler = OnMapMouseUp;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    internal virtual void OnMapMouseMoveEvent(object sender, EventArgs e)
    {
      RaiseMapMouseMoveEvent(sender, e);
    }

    internal virtual void RaiseMapMouseMoveEvent(object sender, EventArgs args)
    {
      EventHandler<EventArgs> handler = OnMapMouseMove;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    internal virtual void OnMapKeyDownEvent(object sender, ValueEventArgs<object> e)
    {
      RaiseMapKeyDownEvent(sender, e);
    }

    internal virtual void RaiseMapKeyDownEvent(object sender, ValueEventArgs<object> args)
    {
      EventHandler<ValueEventArgs<object>> handler = OnMapKeyDown;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    internal virtual void OnMapKeyUpEvent(object sender, ValueEventArgs<object> e)
    {
      RaiseMapKeyUpEvent(sender, e);
    }

    internal virtual void RaiseMapKeyUpEvent(object sender, ValueEventArgs<object> args)
    {
      EventHandler<ValueEventArgs<object>> handler = OnMapKeyUp;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    internal virtual void OnMapHyperLinkEvent(object sender, HyperLinkEventArgs e)
    {
      RaiseMapHyperLinkEvent(sender, e);
    }

    internal virtual void RaiseMapHyperLinkEvent(object sender, HyperLinkEventArgs args)
    {
      EventHandler<HyperLinkEventArgs> handler = OnMapHyperLink;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    internal virtual void OnMapCrsChangedEvent(object sender, EventArgs e)
    {
      RaiseMapCrsChangedEvent(sender, e);
    }

    internal virtual void RaiseMapCrsChangedEvent(object sender, EventArgs args)
    {
      EventHandler<EventArgs> handler = OnMapCrsChanged;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    /// <summary>
    /// Writes to the overview CRS list, separate from OnMapCrsChanged.
    /// </summary>
    internal virtual void OnOverviewMapCrsChangedEvent(object sender, EventArgs e)
    {
      RaiseOverviewMapCrsChangedEvent(sender, e);
    }

    internal virtual void RaiseOverviewMapCrsChangedEvent(object sender, EventArgs args)
    {
      EventHandler<EventArgs> handler = OnOverviewMapCrsChanged;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    /// <summary>
    /// Extent changes from the map part reach IMap.OnMapExtentUpdated subscribers here; the sender
    /// they see is the map part, not this control.
    /// </summary>
    internal virtual void OnMapExtentUpdatedEvent(object sender, EventArgs e)
    {
      RaiseMapExtentUpdatedEvent(sender, e);
    }

    internal virtual void RaiseMapExtentUpdatedEvent(object sender, EventArgs args)
    {
      EventHandler<EventArgs> handler = OnMapExtentUpdated;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    //IMapSetEvents
    internal virtual void OnMapSetDeletedEvent(object sender, StringEventArgs e)
    {
      // The set and layer handlers from here on invoke their field directly rather than through
      // Raise methods, passing the argument object on unchanged.
      EventHandler<StringEventArgs> handler = OnMapSetDeleted;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    internal virtual void OnMapSetSelectedEvent(object sender, StringEventArgs e)
    {
      EventHandler<StringEventArgs> handler = OnMapSetSelected;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    internal virtual void OnMapLayerSelectedEvent(object sender, StringEventArgs e)
    {
      EventHandler<StringEventArgs> handler = OnMapLayerSelected;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    internal virtual void OnMapLayerMovedEvent(object sender, StringEventArgs e)
    {
      EventHandler<StringEventArgs> handler = OnMapLayerMoved;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    internal virtual void OnMapLayerUnSelectedEvent(object sender, StringEventArgs e)
    {
      EventHandler<StringEventArgs> handler = OnMapLayerUnSelected;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    internal virtual void OnMapLayerAddedEvent(object sender, StringEventArgs e)
    {
      EventHandler<StringEventArgs> handler = OnMapLayerAdded;
      if (handler != null)
      {
        handler(sender, e );
      }
    }

    internal virtual void OnMapLayerAddedFailedEvent(object sender, StringEventArgs e)
    {
      EventHandler<StringEventArgs> handler = OnMapLayerAddedFailed;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    internal virtual void OnMapLayerDeletedEvent(object sender, StringEventArgs e)
    {
      EventHandler<StringEventArgs> handler = OnMapLayerDeleted;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    internal virtual void OnMapLayerVisibilityChangedEvent(object sender, ValueEventArgs<Velroren.Production.Gis.Data.Tuple> e)
    {
      EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> handler = OnMapLayerVisibilityChanged;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    /// <summary>
    /// Feeds the public OnMenuOpening event, which IMapContextMenu.OnMapMenuOpened also adds to.
    /// </summary>
    private void OnMapMenuOpeningEvent(object sender, ValueEventArgs<object> e)
    {
      EventHandler<ValueEventArgs<object>> handler = OnMenuOpening;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    /// <summary>
    /// The data-loading handlers are private and are subscribed only to the map part's IMap events.
    /// </summary>
    private void OnMapDataLoadingEvent(object sender, ValueEventArgs<object> e)
    {
      EventHandler<ValueEventArgs<object>> handler = OnMapDataLoading;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    private void OnMapDataLoadingCanceledEvent(object sender, ValueEventArgs<object> e)
    {
      EventHandler<ValueEventArgs<object>> handler = OnMapDataLoadingCanceled;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    internal virtual void OnMapLayerChangedEvent(object sender, ValueEventArgs<Velroren.Production.Gis.Data.Tuple> e)
    {
      EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> handler = OnMapLayerChanged;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    internal virtual void OnMapResizedEvent(object sender, EventArgs e)
    {
      RaiseMapResizedEvent(sender, e);
    }

    internal virtual void RaiseMapResizedEvent(object sender, EventArgs args)
    {
      EventHandler<EventArgs> handler = OnMapResized;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    /// <summary>
    /// Internal virtual pair like the map handlers; raises IStatusBar.OnStatusBarUpdated with the
    /// sender it receives.
    /// </summary>
    internal virtual void OnStatusBarUpdatedEvent(object sender, StatusBarEventArgs e)
    {
      RaiseStatusBarUpdatedEvent(sender, e);
    }

    internal virtual void RaiseStatusBarUpdatedEvent(object sender, StatusBarEventArgs args)
    {
      EventHandler<StatusBarEventArgs> handler = OnStatusBarUpdated;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    void IMap.Switch(MapSubType type)
    {
    }

    /// <summary>
    /// Forwarded with no null check, like Test below.
    /// </summary>
    void IMap.Switch()
    {
      (_map as IMap).Switch();
    }

    void IMap.Test()
    {
      (_map as IMap).Test();
    }

    /// <summary>
    /// Global accessors go to the map part with no null check.
    /// </summary>
    Dictionary<String, String> IMap.Globals
    {
      get
      {
        return (_map as IMap).Globals;
      }
    }

    object IMap.GetGlobal(string globalName)
    {
      return (_map as IMap).GetGlobal(globalName);
    }

    bool IMap.SetGlobal(string globalName, object globalObject)
    {
      return (_map as IMap).SetGlobal(globalName, globalObject);
    }

    /// <summary>
    /// Forwarded to the map part in both directions with no null check.
    /// </summary>
    bool IMap.Refresh
    {
      get
      {
        return (_map as IMap).Refresh;
      }
      set
      {
        (_map as IMap).Refresh = value;
      }
    }

    /// <summary>
    /// The wait-cursor calls reach the map part only; a null map part makes them throw.
    /// </summary>
    void IMap.SetMousePointerWait()
    {
      (_map as IMap).SetMousePointerWait();
    }

    void IMap.UnSetMousePointerWait()
    {
      (_map as IMap).UnSetMousePointerWait();
    }

    /// <summary>
    /// The callback delegates are stored by the map part, not by this control.
    /// </summary>
    ExceptionCallBack IMap.ExceptionDelegate
    {
      get
      {
        return (_map as IMap).ExceptionDelegate;
      }
      set
      {
        (_map as IMap).ExceptionDelegate = value;
      }
    }

    ConvertDataCallBack IMap.ConvertDelegate
    {
      get
      {
        return (_map as IMap).ConvertDelegate;
      }
      set
      {
        (_map as IMap).ConvertDelegate = value;
      }
    }

    #endregion IMap

    #region IMapBackground

    //IMapBackground
    string IMapBackground.Load()
    {
      // The IMapBackground Load overloads have no null check and throw once the map part is null.
      return (_map as IMapBackground).Load();
    }

    /// <summary>
    /// Passes null as the parent form.
    /// </summary>
    void IMapBackground.Load(string filePath)
    {
      (_map as IMapBackground).Load(null, filePath);
    }

    void IMapBackground.Load(string filePath, bool differedLoad)
    {
      (_map as IMapBackground).Load(null, filePath, differedLoad);
    }

    void IMapBackground.Load(object parentForm, string filePath)
    {
      (_map as IMapBackground).Load(null, filePath);
    }

    void IMapBackground.Load(object parentForm, string filePath, bool differedLoad)
    {
      (_map as IMapBackground).Load(parentForm, filePath, differedLoad);
    }

    string IMapBackground.ProjectPath
    {
      get
      {
        return (_map as IMapBackground).ProjectPath;
      }
    }

    bool IMapBackground.NeedBackground
    {
      get
      {
        return (_map as IMapBackground).NeedBackground;
      }
      set
      {
        (_map as IMapBackground).NeedBackground = value;
      }
    }
    /// <summary>
    /// Same Invoke wrapping as the map events; fed by RaiseMapAddBackgroundSucceededEvent and
    /// RaiseMapAddBackgroundFailedEvent.
    /// </summary>
    event EventHandler<StringEventArgs> IMapBackground.OnMapAddBackgroundSucceeded
    {
      add
      {
        OnMapAddBackgroundSucceeded += value.Invoke;
      }
      remove
      {
        OnMapAddBackgroundSucceeded -= value.Invoke;
      }
    }

    event EventHandler<StringEventArgs> IMapBackground.OnMapAddBackgroundFailed
    {
      add
      {
        OnMapAddBackgroundFailed += value.Invoke;
      }
      remove
      {
        OnMapAddBackgroundFailed -= value.Invoke;
      }
    }

    /// <summary>
    /// The background members from here on check for a null map part and then do nothing or return
    /// a default, except BackgroundMaximumSteps, AddBackgroundType and LazyLoadStategy, which throw
    /// without one.
    /// </summary>
    void IMapBackground.BackgroundTimeout(double timeOut)
    {
      if (_map != null)
      {
        (_map as IMapBackground).BackgroundTimeout(timeOut);
      }
    }

    void IMapBackground.MoveBackground(MoveLayerPositionType type)
    {
      if (_map != null)
      {
        (_map as IMapBackground).MoveBackground(type);
      }
    }

    void IMapBackground.AddBackground()
    {
      if (_map != null)
      {
        (_map as IMapBackground).AddBackground();
      }
    }

    void IMapBackground.AddBackground(BackgroundStepIncrementedCallBack callBack)
    {
      if (_map != null)
      {
        (_map as IMapBackground).AddBackground(callBack);
      }
    }

    void IMapBackground.AddBackground(string name, BackgroundStepIncrementedCallBack callBack)
    {
      if (_map != null)
      {
        (_map as IMapBackground).AddBackground(name, callBack);
      }
    }

    int IMapBackground.BackgroundMaximumSteps
    {
      get
      {
        return (_map as IMapBackground).BackgroundMaximumSteps;
      }
    }

    void IMapBackground.AddBackground(string name)
    {
      if (_map != null)
      {
        (_map as IMapBackground).AddBackground(name);
      }
    }

    void IMapBackground.SetBackground(string name)
    {
      if (_map != null)
      {
        (_map as IMapBackground).SetBackground(name);
      }
    }

    MoveLayerPositionType IMapBackground.AddBackgroundType
    {
      get
      {
        return (_map as IMapBackground).AddBackgroundType;
      }
      set
      {
        (_map as IMapBackground).AddBackgroundType = value;
      }
    }

    /// <summary>
    /// Without a map part a new empty list is returned on each call, so adding to it changes
    /// nothing.
    /// </summary>
    List<string> IMapBackground.BackgroundList
    {
      get
      {
        if (_map != null)
        {
          return (_map as IMapBackground).BackgroundList;
        }
        return new List<String>();
      }
    }

    void IMapBackground.RemoveBackground()
    {
      if (_map != null)
      {
        (_map as IMapBackground).RemoveBackground();
      }
    }

    /// <summary>
    /// False without a map part.
    /// </summary>
    bool IMapBackground.HasBackground()
    {
      bool has = false;
      if (_map != null)
      {
        has = (_map as IMapBackground).HasBackground();
      }
      return has;
    }

    bool IMapBackground.CanAddBackground()
    {
      bool can = false;
      if (_map != null)
      {
        can = (_map as IMapBackground).CanAddBackground();
      }
      return can;
    }

    MapLazyLoadStategy IMapBackground.LazyLoadStategy
    {
      get
      {
        return (_map as IMapBackground).LazyLoadStategy;
      }
      set
      {
        (_map as IMapBackground).LazyLoadStategy = value;
      }
    }

    #endregion IMapBackground

    #region IMapContextMenu
    /// <summary>
    /// The implicit assignment of _map to IMapContextMenu compiles only because the map part type
    /// extends that interface, so no runtime cast is involved.
    /// </summary>
    void IMapContextMenu.AddMenuItem(IContextMenuItem menuItem)
    {
      if (_map != null)
      {
        IMapContextMenu mapContextMenu = _map;
        mapContextMenu.AddMenuItem(menuItem);
      }
    }

    void IMapContextMenu.RemoveMenuItem(IContextMenuItem menuItem)
    {
      if (_map != null)
      {
        IMapContextMenu mapContextMenu = _map;
        mapContextMenu.RemoveMenuItem(menuItem);
      }
    }

    /// <summary>
    /// Returns null when there is no map part.
    /// </summary>
    IContextMenuItem IMapContextMenu.GetMenuItem(string name)
    {
      IContextMenuItem menuItem = null;
      if (_map != null)
      {
        IMapContextMenu mapContextMenu = _map;
        menuItem = mapContextMenu.GetMenuItem(name);
      }
      return menuItem;
    }

    /// <summary>
    /// Returns a new empty list when there is no map part.
    /// </summary>
    List<IContextMenuItem> IMapContextMenu.GetMenuItems()
    {
      List<IContextMenuItem> menuItems = new List<IContextMenuItem>();
      if (_map != null)
      {
        IMapContextMenu mapContextMenu = _map;
        menuItems = mapContextMenu.GetMenuItems();
      }
      return menuItems;
    }

    bool IMapContextMenu.SetMenuItem(string name, IContextMenuItem menuItem)
    {
      bool set = false;
      if (_map != null)
      {
        IMapContextMenu mapContextMenu = _map;
        set = mapContextMenu.SetMenuItem(name, menuItem);
      }
      return set;
    }

    /// <summary>
    /// Returns -1 when there is no map part.
    /// </summary>
    int IMapContextMenu.Count()
    {
      int count = -1;
      if (_map != null)
      {
        IMapContextMenu mapContextMenu = _map;
        count = mapContextMenu.Count();
      }
      return count;
    }
    #endregion IMapContextMenuMember

    #region IMapGraphics

    /// <summary>
    /// _map converts implicitly to IMapGraphics, which compiles only because the map part type
    /// extends that interface; the local is used only after the null test.
    /// </summary>
    void IMapGraphics.Add(IGraphicShape shape)
    {
        IMapGraphics mapGraphics = _map;
        if (_map != null)
        {
            mapGraphics.Add(shape);
        }
    }

    /// <summary>
    /// The list and text overloads use an 'as' cast instead of the implicit conversion, with the
    /// same null guard.
    /// </summary>
    void IMapGraphics.Add(List<IGraphicShape> shapes)
    {
      if (_map != null)
      {
        (_map as IMapGraphics).Add(shapes);
      }
    }

    void IMapGraphics.Add(IGraphicShape shape, Velroren.Production.Gis.Symbol.IGraphicText text)
    {
      if (_map != null)
      {
        (_map as IMapGraphics).Add(shape, text);
      }
    }

    void IMapGraphics.Remove(string id)
    {
      IMapGraphics mapGraphics = _map;
      if (_map != null)
      {
        mapGraphics.Remove(id);
      }
    }

    void IMapGraphics.Clear()
    {
      IMapGraphics mapGraphics = _map;
      if (_map != null)
      {
        mapGraphics.Clear();
      }
    }

    /// <summary>
    /// Null when no map part exists.
    /// </summary>
    IExtent IMapGraphics.GraphicsExtent
    {
      get
      {
        IMapGraphics mapGraphics = _map;
        IExtent extent = null;
        if (_map != null)
        {
          extent = mapGraphics.GraphicsExtent;
        }
        return extent;
      }
    }

    #endregion IMapGraphics

    #region IMapBookmarks

    /// <summary>
    /// Every bookmark member checks for a map part first; without one, Bookmarks is a fresh empty
    /// list, GetBookmarkExtent returns null and the others do nothing.
    /// </summary>
    List<string> IMapBookmarks.Bookmarks
    {
      get
      {
        if (_map != null)
        {
          return (_map as IMapBookmarks).Bookmarks;
        }
        return new List<string>();
      }
    }

    void IMapBookmarks.AddBookmark(string bookmarkName)
    {
      if (_map != null)
      {
        (_map as IMapBookmarks).AddBookmark(bookmarkName);
      }
    }

    void IMapBookmarks.AddBookmark(string bookmarkName, IExtent extent)
    {
      if (_map != null)
      {
        (_map as IMapBookmarks).AddBookmark(bookmarkName, extent);
      }
    }

    void IMapBookmarks.RemoveBookmark(string bookmarkName)
    {
      if (_map != null)
      {
        (_map as IMapBookmarks).RemoveBookmark(bookmarkName);
      }
    }

    void IMapBookmarks.ClearBookmarks()
    {
      if (_map != null)
      {
        (_map as IMapBookmarks).ClearBookmarks();
      }
    }

    IExtent IMapBookmarks.GetBookmarkExtent(string bookmarkName)
    {
      IExtent extent = null;
      if (_map != null)
      {
        extent = (_map as IMapBookmarks).GetBookmarkExtent(bookmarkName);
      }
      return extent;
    }

    #endregion IMapBookmarks

    #region IOverviewMap

    /// <summary>
    /// Apart from Visible, these overview map members read the part directly with no null check.
    /// </summary>
    bool IOverviewMap.ZoomByRatio
    {
      get
      {
        return (_overviewMap as IOverviewMap).ZoomByRatio;
      }
      set
      {
        (_overviewMap as IOverviewMap).ZoomByRatio = value;
      }
    }

    CoordinateSystem IOverviewMap.Crs
    {
      get
      {
        return (_overviewMap as IOverviewMap).Crs;
      }
      set
      {
        (_overviewMap as IOverviewMap).Crs = value;
      }
    }

    /// <summary>
    /// Uses the cached _overviewMapVisible flag, the same path as IMap.Visible.
    /// </summary>
    bool IOverviewMap.Visible
    {
      get
      {
        return GetVisibility(_overviewMap);
      }
      set
      {
        SetVisibility(_overviewMap, value);
      }
    }

    bool IOverviewMap.Displayed
    {
      get
      {
        return (_overviewMap as IOverviewMap).Displayed;
      }
      set
      {
        (_overviewMap as IOverviewMap).Displayed = value;
      }
    }

    IExtent IOverviewMap.CurrentExtent
    {
      get
      {
        return (_overviewMap as IOverviewMap).CurrentExtent;
      }
    }

    IExtent IOverviewMap.DataExtent
    {
      get
      {
        return (_overviewMap as IOverviewMap).DataExtent;
      }
    }

    IExtent IOverviewMap.FullExtent
    {
      get
      {
        return (_overviewMap as IOverviewMap).FullExtent;
      }
    }

    /// <summary>
    /// Same Invoke wrapping as the map events; fed by RaiseOverviewMapCrsChangedEvent.
    /// </summary>
    event EventHandler<EventArgs> IOverviewMap.OnOverviewMapCrsChanged
    {
      add
      {
        OnOverviewMapCrsChanged += value.Invoke;
      }
      remove
      {
        OnOverviewMapCrsChanged -= value.Invoke;
      }
    }

    #endregion IOverviewMap

    #region IOverviewMapBackground

    /// <summary>
    /// The overview background members have no null check, except CanAddBackground, which returns
    /// false without an overview map part.
    /// </summary>
    string IOverviewMapBackground.Load()
    {
      return (_overviewMap as IOverviewMapBackground).Load();
    }

    void IOverviewMapBackground.Load(string projectPath)
    {
      (_overviewMap as IOverviewMapBackground).Load(projectPath);
    }

    void IOverviewMapBackground.Load(object control, string filePath)
    {
      (_overviewMap as IOverviewMapBackground).Load(control, filePath);
    }

    /// <summary>
    /// Unlike IMapBackground.ProjectPath, this one can also be set.
    /// </summary>
    string IOverviewMapBackground.ProjectPath
    {
      get
      {
        return (_overviewMap as IOverviewMapBackground).ProjectPath;
      }
      set
      {
        (_overviewMap as IOverviewMapBackground).ProjectPath = value;
      }
    }

    bool IOverviewMapBackground.NeedBackground
    {
      get
      {
        return (_overviewMap as IOverviewMapBackground).NeedBackground;
      }
      set
      {
        (_overviewMap as IOverviewMapBackground).NeedBackground = value;
      }
    }

    void IOverviewMapBackground.AddBackground()
    {
      (_overviewMap as IOverviewMapBackground).AddBackground();
    }

    void IOverviewMapBackground.RemoveBackground()
    {
      (_overviewMap as IOverviewMapBackground).RemoveBackground();
    }

    bool IOverviewMapBackground.HasBackground()
    {
      return (_overviewMap as IOverviewMapBackground).HasBackground();
    }

    bool IOverviewMapBackground.CanAddBackground()
    {
      bool can = false;
      if (_overviewMap != null)
      {
        can = (_overviewMap as IOverviewMapBackground).CanAddBackground();
      }
      return can;
    }

    /// <summary>
    /// Invoke wrapping into the overview background lists; fed by the overview Raise methods.
    /// </summary>
    event EventHandler<StringEventArgs> IOverviewMapBackground.OnOverviewMapAddBackgroundSucceeded
    {
      add
      {
        OnOverviewMapAddBackgroundSucceeded += value.Invoke;
      }
      remove
      {
        OnOverviewMapAddBackgroundSucceeded -= value.Invoke;
      }
    }

    event EventHandler<StringEventArgs> IOverviewMapBackground.OnOverviewMapAddBackgroundFailed
    {
      add
      {
        OnOverviewMapAddBackgroundFailed += value.Invoke;
      }
      remove
      {
        OnOverviewMapAddBackgroundFailed -= value.Invoke;
      }
    }

    #endregion IOverviewMapBackground
 
    #region IMapSets
    /// <summary>
    /// Every IMapSets member forwards to the map part without a null check. The typed overloads are
    /// chosen at compile time from the argument's static type, so a RasterSet held in an object
    /// variable goes to AddSet(object), not AddSet(RasterSet).
    /// </summary>
    void IMapSets.AddSet(ShapeRecordSet set)
    {
      (_map as IMapSets).AddSet(set);
    }

    void IMapSets.ReplaceSet(ShapeRecordSet shapeRecordSet)
    {
      (_map as IMapSets).ReplaceSet(shapeRecordSet);
    }

    void IMapSets.RemoveSet(ShapeRecordSet shapeRecordSet)
    {
      (_map as IMapSets).RemoveSet(shapeRecordSet);
    }

    void IMapSets.AddSet(NetworkSet network)
    {
      (_map as IMapSets).AddSet(network);
    }

    void IMapSets.ReplaceSet(NetworkSet network)
    {
      (_map as IMapSets).ReplaceSet(network);

    }

    void IMapSets.RemoveSet(NetworkSet network)
    {
      (_map as IMapSets).RemoveSet(network);
    }

    void IMapSets.AddSet(AnimatableShapeRecordSet animation)
    {
      (_map as IMapSets).AddSet(animation);
    }

    void IMapSets.ReplaceSet(AnimatableShapeRecordSet animation)
    {
      (_map as IMapSets).ReplaceSet(animation);
    }

    void IMapSets.RemoveSet(AnimatableShapeRecordSet animation)
    {
      (_map as IMapSets).RemoveSet(animation);
    }

    /// <summary>
    /// Removes by name, unlike the typed overloads that take the set object.
    /// </summary>
    void IMapSets.RemoveSet(string name)
    {
      (_map as IMapSets).RemoveSet(name);
    }

    void IMapSets.AddSet(RasterSet raster)
    {
      (_map as IMapSets).AddSet(raster);
    }

    void IMapSets.ReplaceSet(RasterSet raster)
    {
      (_map as IMapSets).ReplaceSet(raster);
    }

    void IMapSets.RemoveSet(RasterSet raster)
    {
      (_map as IMapSets).RemoveSet(raster);
    }


    void IMapSets.AddSet(AnimatableRasterSet raster)
    {
      (_map as IMapSets).AddSet(raster);
    }

    void IMapSets.ReplaceSet(AnimatableRasterSet raster)
    {
      (_map as IMapSets).ReplaceSet(raster);
    }

    void IMapSets.RemoveSet(AnimatableRasterSet raster)
    {
      (_map as IMapSets).RemoveSet(raster);
    }

    void IMapSets.SelectSet(string name)
    {
      (_map as IMapSets).SelectSet(name);
    }

    void IMapSets.SelectSet(ShapeRecordSet set)
    {
      (_map as IMapSets).SelectSet(set);
    }

    void IMapSets.SelectSet(NetworkSet set)
    {
      (_map as IMapSets).SelectSet(set);
    }
    void IMapSets.SelectSet(AnimatableShapeRecordSet set)
    {
      (_map as IMapSets).SelectSet(set);
    }

    void IMapSets.SelectSet(RasterSet set)
    {
      (_map as IMapSets).SelectSet(set);
    }

    void IMapSets.SelectSet(AnimatableRasterSet set)
    {
      (_map as IMapSets).SelectSet(set);
    }

    /// <summary>
    /// SelectedSet and SelectedSetName come straight from the map part.
    /// </summary>
    object IMapSets.SelectedSet
    {
      get
      {
        return (_map as IMapSets).SelectedSet;
      }
    }

    string IMapSets.SelectedSetName
    {
      get
      {
        return (_map as IMapSets).SelectedSetName;
      }
    }

    void IMapSets.AddSet(object set)
    {
      (_map as IMapSets).AddSet(set);
    }

    void IMapSets.ReplaceSet(object set)
    {
      (_map as IMapSets).ReplaceSet(set);
    }

    void IMapSets.RemoveSet(object set)
    {
      (_map as IMapSets).RemoveSet(set);
    }

    void IMapSets.SelectSet(object set)
    {
      (_map as IMapSets).SelectSet(set);
    }

    /// <summary>
    /// Result comes from the map part; throws when there is no map part.
    /// </summary>
    bool IMapSets.HasSet(object set)
    {
      return (_map as IMapSets).HasSet(set);
    }

    object IMapSets.GetSet(string id)
    {
      return (_map as IMapSets).GetSet(id);
    }

    void IMapSets.RemoveSets()
    {
      (_map as IMapSets).RemoveSets();
    }

    List<object> IMapSets.GetSets()
    {
      return (_map as IMapSets).GetSets();
    }

    List<object> IMapSets.GetSets(SetType subType)
    {
      return (_map as IMapSets).GetSets(subType);
    }

    List<string> IMapSets.GetSetNames()
    {
      return (_map as IMapSets).GetSetNames();

    }

    IExtent IMapSets.GetSetExtent(object set)
    {
      return (_map as IMapSets).GetSetExtent(set);
    }

    List<string> IMapSets.GetSetNames(SetType subType)
    {
      return (_map as IMapSets).GetSetNames(subType);
    }

    /// <summary>
    /// The grid members go to the map part like the other set members.
    /// </summary>
    void IMapSets.AddGrid()
    {
      (_map as IMapSets).AddGrid();
    }

    void IMapSets.AddGrid(CrsGrid grid)
    {
      (_map as IMapSets).AddGrid(grid);
    }

    void IMapSets.RemoveGrid()
    {
      (_map as IMapSets).RemoveGrid();
    }

    void IMapSets.MoveSet(string name, MoveLayerPositionType type)
    {
      (_map as IMapSets).MoveSet(name, type);
    }

    void IMapSets.RenameSet(string oldName, string newName)
    {
      (_map as IMapSets).RenameSet(oldName, newName);
    }

    void IMapSets.DeSelectSet(string name)
    {
      (_map as IMapSets).DeSelectSet(name);
    }

    /// <summary>
    /// Read and written on the map part with no null check.
    /// </summary>
    bool IMapSets.SingleNetworkSet
    {
      get
      {
        return (_map as IMapSets).SingleNetworkSet;
      }
      set
      {
        (_map as IMapSets).SingleNetworkSet = value;
      }
    }

    #endregion IMapSets
 
    #region IToc

    /// <summary>
    /// Null handling differs between TOC members. AllowDelete reads false and ignores writes
    /// without a TOC part. EnablePlayer ignores writes, but its getter throws. UpdateAllowed,
    /// SetAllowDelete, SelectLayer and SetEnableExport throw.
    /// </summary>
    bool IToc.Visible
    {
      get
      {
        return GetVisibility(_toc);
      }
      set
      {
        SetVisibility(_toc, value);
      }
    }

    bool IToc.AllowDelete
    {
      get
      {
        return _toc == null ? false : (_toc as IToc).AllowDelete;
      }
      set
      {
        if (_toc != null)
        {
          (_toc as IToc).AllowDelete = value;
        }
      }
    }

    bool IToc.UpdateAllowed
    {
      get
      {
        return (_toc as IToc).UpdateAllowed;
      }
      set
      {
        (_toc as IToc).UpdateAllowed = value;
      }
    }

    bool IToc.EnablePlayer
    {
      get
      {
        return (_toc as IToc).EnablePlayer;
      }
      set
      {
        if (_toc != null)
        {
          (_toc as IToc).EnablePlayer = value;
        }
      }
    }

    void IToc.SetAllowDelete(string layerName, bool allow)
    {
      (_toc as IToc).SetAllowDelete(layerName, allow);
    }

    /// <summary>
    /// Same Invoke wrapping as the map events; fed by RaiseTocMapSelectedEvent.
    /// </summary>
    event EventHandler<TocMapSelectedEventArgs> IToc.OnTocMapSelected
    {
      add
      {
        OnTocMapSelected += value.Invoke;
      }
      remove
      {
        OnTocMapSelected -= value.Invoke;
      }
    }

    /// <summary>
    /// Internal virtual pair that raises the TOC map selection to subscribers with the sender
    /// received.
    /// </summary>
    internal virtual void OnTocMapSelectedEvent(object sender, TocMapSelectedEventArgs e)
    {
      RaiseTocMapSelectedEvent(sender, e);
    }

    internal virtual void RaiseTocMapSelectedEvent(object sender, TocMapSelectedEventArgs args)
    {
      EventHandler<TocMapSelectedEventArgs> handler = OnTocMapSelected;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    event EventHandler<TocLayerSelectedEventArgs> IToc.OnTocLayerSelected
    {
      add
      {
        OnTocLayerSelected += value.Invoke;
      }
      remove
      {
        OnTocLayerSelected -= value.Invoke;
      }
    }

    /// <summary>
    /// Same On/Raise pattern for TOC layer selection.
    /// </summary>
    internal virtual void OnTocLayerSelectedEvent(object sender, TocLayerSelectedEventArgs e)
    {
      RaiseTocLayerSelectedEvent(sender, e);
    }

    internal virtual void RaiseTocLayerSelectedEvent(object sender, TocLayerSelectedEventArgs args)
    {
      EventHandler<TocLayerSelectedEventArgs> handler = OnTocLayerSelected;
      if (handler != null)
      {
        handler(sender, args);
      }
    }

    void IToc.SelectLayer(object layer)
    {
      (_toc as IToc).SelectLayer(layer);
    }

    void IToc.SetEnableExport(LayerExportType layerExportType, bool allow)
    {
      (_toc as IToc).SetEnableExport(layerExportType, allow);
    }

    #endregion IToc

    #region IMapAction

    /// <summary>
    /// The IMapAction members that test _map first are ZoomToSet(name, rate), Geocode,
    /// ReverseGeocode, both ConfigureOperation overloads, ExecuteOperation, GetOperationInfo and
    /// the ISelectableSet Select and UnSelect. The rest throw once the map part is null.
    /// </summary>
    Velroren.Production.Gis.Shape.IShape IMapAction.ConvertShape(Velroren.Production.Gis.Shape.IShape shape, CoordinateSystem crs)
    {
      IMapAction mapAction = (_map as IMapAction);
      return mapAction.ConvertShape(shape, crs);
    }

    void IMapAction.ZoomToSet(string name)
    {
      (_map as IMapAction).ZoomToSet(name);
    }

    void IMapAction.ZoomToSet(IShapeRecordSet shapeRecordSet)
    {
      (_map as IMapAction).ZoomToSet(shapeRecordSet);
    }

    void IMapAction.ZoomToSet(string name, double rate)
    {
      if (_map != null)
      {
        IMapAction mapAction = (_map as IMapAction);
        mapAction.ZoomToSet(name, rate);
      }
    }

    /// <summary>
    /// Calls the map part's ZoomToSet overload that C# picks for an INetworkSet argument, not its
    /// ZoomToNetwork.
    /// </summary>
    void IMapAction.ZoomToNetwork(INetworkSet network)
    {
      (_map as IMapAction).ZoomToSet(network);
    }

    void IMapAction.ZoomToSet(IAnimatableShapeRecordSet animationSet)
    {
      (_map as IMapAction).ZoomToSet(animationSet);
    }

    void IMapAction.ZoomToSet(IAnimatableRasterSet animationSet)
    {
      (_map as IMapAction).ZoomToSet(animationSet);
    }

    void IMapAction.ZoomToSet(IRasterSet rasterSet)
    {
      (_map as IMapAction).ZoomToSet(rasterSet);
    }

    void IMapAction.ZoomToSet(object set)
    {
      (_map as IMapAction).ZoomToSet(set);
    }

    void IMapAction.ZoomToFullExtent()
    {
      (_map as IMapAction).ZoomToFullExtent();
    }

    void IMapAction.Geocode(string serviceProviderName, string inputLocation, GeocodeLocationCallBack geocodeDataCallBack)
    {
      if (_map != null)
      {
        IMapAction mapAction = (_map as IMapAction);
        mapAction.Geocode(serviceProviderName, inputLocation, geocodeDataCallBack);
      }

    }

    void IMapAction.ReverseGeocode(string serviceProviderName, Velroren.Production.Gis.Shape.IShape shapeLocation, ReverseGeocodeLocationCallBack geocodeDataCallBack)
    {
      if (_map != null)
      {
        IMapAction mapAction = (_map as IMapAction);
        mapAction.ReverseGeocode(serviceProviderName, shapeLocation, geocodeDataCallBack);
      }
    }

    /// <summary>
    /// The constructor uses the longer overload below to make Pan the starting operation.
    /// </summary>
    void IMapAction.ConfigureOperation(OperationType operationType, OperationCallBack operationCallBack)
    {
      if (_map != null)
      {
        IMapAction mapAction = (_map as IMapAction);
        mapAction.ConfigureOperation(operationType, operationCallBack);
      }
    }

    void IMapAction.ConfigureOperation(OperationType operationType, Key key, OperationSubType operationSubType, OperationCallBack operationCallBack, bool repeat, bool primary, object mouseCursor)
    {
      if (_map != null)
      {
        IMapAction mapAction = (_map as IMapAction);
        mapAction.ConfigureOperation(operationType, key, operationSubType, operationCallBack, repeat, primary, mouseCursor);
      }
    }

    void IMapAction.ExecuteOperation(OperationType mapActionType, Dictionary<string, object> parameters)
    {
      if (_map != null)
      {
        IMapAction mapAction = (_map as IMapAction);
        mapAction.ExecuteOperation(mapActionType, parameters);
      }
    }

    /// <summary>
    /// Null when there is no map part.
    /// </summary>
    object IMapAction.GetOperationInfo(OperationType mapActionType, Velroren.Production.Gis.Data.OperationInfoType mapActionInfoType, string key)
    {
      if (_map != null)
      {
        IMapAction mapAction = (_map as IMapAction);
        return mapAction.GetOperationInfo(mapActionType, mapActionInfoType, key);
      }
      else
        return null;
    }


    /// <summary>
    /// PanTo and LoadData forward without a null check.
    /// </summary>
    void IMapAction.PanTo(Velroren.Production.Gis.Shape.IShape shape)
    {
      (_map as IMapAction).PanTo(shape);
    }

    void IMapAction.LoadData(string fileInfo)
    {
      (_map as IMapAction).LoadData(fileInfo);
    }

    /// <summary>
    /// The map part's ShowPopup runs first, then its popup or info window element is added to
    /// LayoutRoot. The Contains test stops the element being added a second time, which WPF rejects
    /// for an element that already has a parent. This requires the concrete Map.Map, and the map
    /// part's result is returned unchanged.
    /// </summary>
    bool IMapAction.ShowPopup(PointFeature pointFeature, RelatedProperties properties)
    {
        bool result = (_map as IMapAction).ShowPopup(pointFeature, properties);
        if (!_doMapPopup)
      {
        if (!this.LayoutRoot.Children.Contains((_map as Map.Map)._infoWindow))
        {
          this.LayoutRoot.Children.Add((_map as Map.Map)._infoWindow);
        }
      }
      else
      {
        if (!this.LayoutRoot.Children.Contains((_map as Map.Map)._mapPopup))
        {
          this.LayoutRoot.Children.Add((_map as Map.Map)._mapPopup);
        }
      }
      return result;
    }

    /// <summary>
    /// No null check; the tolerance is passed through as given.
    /// </summary>
    IList<IShapeFeature> IMapAction.Identify(Velroren.Production.Gis.Shape.IShape shape, double tolerance)
    {
      return (_map as IMapAction).Identify(shape, tolerance);
    }

    void IMapAction.Print()
    {
      (_map as IMapAction).Print();
    }



    /// <summary>
    /// Extent and layer zooms forward without a null check.
    /// </summary>
    void IMapAction.ZoomToExtent(Velroren.Production.Gis.Shape.IExtent extent)
    {
      (_map as IMapAction).ZoomToExtent(extent);
    }

    void IMapAction.ZoomToLayer(string name)
    {
      (_map as IMapAction).ZoomToLayer(name);
    }

    void IMapAction.ZoomToLayer(string name, double rate)
    {
      (_map as IMapAction).ZoomToLayer(name, rate);
    }

    /// <summary>
    /// Selection by extent forwards to the map part unchanged.
    /// </summary>
    void IMapAction.SelectFromCurrentExtent()
    {
      (_map as IMapAction).SelectFromCurrentExtent();
    }

    void IMapAction.SelectFromExtent(Velroren.Production.Gis.Shape.IExtent extent)
    {
      (_map as IMapAction).SelectFromExtent(extent);
    }

    void IMapAction.Select()
    {
      (_map as IMapAction).Select();
    }

    void IMapAction.UnSelect()
    {
      (_map as IMapAction).UnSelect();
    }

    void IMapAction.Select(IShapeRecordSet shapeRecordSet)
    {
      (_map as IMapAction).Select(shapeRecordSet);
    }

    void IMapAction.UnSelect(IShapeRecordSet shapeRecordSet)
    {
      (_map as IMapAction).UnSelect(shapeRecordSet);
    }

    void IMapAction.Select(IShapeRecordSet shapeRecordSet, IShapeRecord shapeRecord, bool flash)
    {
      (_map as IMapAction).Select(shapeRecordSet, shapeRecord, flash);
    }

    /// <summary>
    /// Flash takes a general ISet and item here; the overload further down takes a shape record set
    /// and record.
    /// </summary>
    void IMapAction.Flash(ISet set, object item, bool flag)
    {
      (_map as IMapAction).Flash(set, item, flag);
    }
    void IMapAction.UnSelect(IShapeRecordSet shapeRecordSet, IShapeRecord shapeRecord)
    {
      (_map as IMapAction).UnSelect(shapeRecordSet, shapeRecord);
    }

    void IMapAction.Flash(IShapeRecordSet shapeRecordSet, IShapeRecord shapeRecord)
    {
      (_map as IMapAction).Flash(shapeRecordSet, shapeRecord);
    }

    void IMapAction.SelectByQuery(IShapeRecordSet shapeRecordSet, FieldValue queryValue)
    {
      (_map as IMapAction).SelectByQuery(shapeRecordSet, queryValue);
    }

    void IMapAction.UnSelectByQuery(IShapeRecordSet shapeRecordSet, FieldValue queryValue)
    {
      (_map as IMapAction).UnSelectByQuery(shapeRecordSet, queryValue);
    }

    /// <summary>
    /// No null check, unlike the ISelectableSet overloads just below.
    /// </summary>
    void IMapAction.SelectByFieldValue(IFieldSelectableSet fieldSet, FieldValue fieldValue, bool flash)
    {
       (_map as IMapAction).SelectByFieldValue(fieldSet, fieldValue, flash);
    }

    void IMapAction.Select(ISelectableSet fieldSet)
    {
      if (_map != null)
      {
        IMapAction mapAction = (_map as IMapAction);
        mapAction.Select(fieldSet);
      }
    }

    void IMapAction.UnSelect(ISelectableSet fieldSet)
    {
      if (_map != null)
      {
        IMapAction mapAction = (_map as IMapAction);
        mapAction.UnSelect(fieldSet);
      }
    }

    void IMapAction.UnSelectByFieldValue(IFieldSelectableSet fieldSet, FieldValue fieldValue)
    {
        (_map as IMapAction).UnSelectByFieldValue(fieldSet, fieldValue);
    }
    void IMapAction.Select(INetworkSet networkSet)
    {
        (_map as IMapAction).Select(networkSet);
    }

    void IMapAction.Select(INetworkSet networkSet, IEdge edge, bool flash)
    {
        (_map as IMapAction).Select(networkSet, edge, flash);
    }

    void IMapAction.Select(INetworkSet networkSet, IJunction junction, bool flash)
    {
        (_map as IMapAction).Select(networkSet, junction, flash);
    }

    /// <summary>
    /// The ArrayList overloads pass the list object itself to the map part.
    /// </summary>
    void IMapAction.Select(INetworkSet networkSet, ArrayList list, bool flash)
    {
        (_map as IMapAction).Select(networkSet,  list, flash);
    }

    void IMapAction.UnSelect(INetworkSet networkSet)
    {
        (_map as IMapAction).UnSelect(networkSet);
    }

    void IMapAction.UnSelect(INetworkSet networkSet, IEdge edge)
    {
        (_map as IMapAction).UnSelect(networkSet, edge);
    }

    void IMapAction.UnSelect(INetworkSet networkSet, IJunction junction)
    {
        (_map as IMapAction).UnSelect(networkSet, junction);
    }

    void IMapAction.UnSelect(INetworkSet networkSet, ArrayList list)
    {
        (_map as IMapAction).UnSelect(networkSet,  list);
    }

    /// <summary>
    /// Both Query overloads return the map part's result without a null check.
    /// </summary>
    ISpatialSet IMapAction.Query(ISpatialSet spatialSet, Velroren.Production.Gis.Shape.IExtent extent)
    {
      return (_map as IMapAction).Query(spatialSet, extent);
    }

    ISpatialSet IMapAction.Query(ISpatialSet spatialSet)
    {
      return (_map as IMapAction).Query(spatialSet);
    }


    /// <summary>
    /// Read and written on the map part with no null check.
    /// </summary>
    bool IMapAction.SelectAddMode
    {
      get
      {
        return (_map as IMapAction).SelectAddMode;
      }
      set
      {
        (_map as IMapAction).SelectAddMode = value;
      }
    }

    #endregion IMapAction

    #region IToolBar

    /// <summary>
    /// Visible uses the cached _toolBarVisible flag; every other toolbar member forwards to the
    /// part with no null check.
    /// </summary>
    bool IToolBar.Visible
    {
      get
      {
        return GetVisibility(_toolBar);
      }
      set
      {
        SetVisibility(_toolBar, value);
      }
    }

    Hashtable IToolBar.GetAllControls()
    {
      return (_toolBar as IToolBar).GetAllControls();
    }

    ArrayList IToolBar.GetAllNames()
    {
      return (_toolBar as IToolBar).GetAllNames();
    }

    Velroren.Production.Gis.ToolBar.Control IToolBar.GetControl(string name)
    {
      return (_toolBar as IToolBar).GetControl(name);
    }

    Hashtable IToolBar.GetControls(ComponentTarget target)
    {
      return (_toolBar as IToolBar).GetControls(target);
    }

    ArrayList IToolBar.GetNames(ComponentTarget target)
    {
      return (_toolBar as IToolBar).GetNames(target);
    }

    Hashtable IToolBar.GetControls()
    {
      return (_toolBar as IToolBar).GetControls();
    }

    ArrayList IToolBar.GetNames()
    {
      return (_toolBar as IToolBar).GetNames();
    }

    bool IToolBar.HasControls()
    {
      return (_toolBar as IToolBar).HasControls();
    }

    bool IToolBar.IsCurrentToolMouseDownSelectable()
    {
      return (_toolBar as IToolBar).IsCurrentToolMouseDownSelectable();
    }

    #endregion IToolBar

    #region IToolBarAction

    /// <summary>
    /// No null check; the command name goes to the toolbar part unchanged.
    /// </summary>
    void IToolBarAction.RunControl(string commandName)
    {
      (_toolBar as IToolBarAction).RunControl(commandName);
    }

    #endregion IToolBarAction 

    #region IStatusBar

    bool IStatusBar.Visible
    {
      get
      {
        return GetVisibility(_statusBar);
      }
      set
      {
        SetVisibility(_statusBar, value);
      }
    }

    /// <summary>
    /// Same Invoke wrapping as the map events, into OnStatusBarUpdated.
    /// </summary>
    event EventHandler<StatusBarEventArgs> IStatusBar.OnStatusBarUpdated
    {
      add
      {
        OnStatusBarUpdated += value.Invoke;
      }
      remove
      {
        OnStatusBarUpdated -= value.Invoke;
      }
    }

    #endregion IStatusBar

    #region IMapAnimation
    /// <summary>
    /// The animation members read from the map part with no null check.
    /// </summary>
    Velroren.Production.Gis.Animation.IAnimationPlayer IMapAnimation.AnimationPlayer
    {
      get
      {
        return (_map as IMapAnimation).AnimationPlayer;
      }
    }

    Velroren.Production.Gis.Animation.IAnimationPlayer IMapAnimation.GetAnimationPlayer(string name)
    {
      return (_map as IMapAnimation).GetAnimationPlayer(name);
    }

    Velroren.Production.Gis.Animation.IAnimationCreator IMapAnimation.GetAnimationCreator(string name)
    {
      return (_map as IMapAnimation).GetAnimationCreator(name);
    }

    #endregion IMapAnimation

    #region ILayout
    /// <summary>
    /// While _layout is null, setting this changes nothing and the getter returns true; for
    /// example, after ILayout.Visible = false it still reads true.
    /// </summary>
    bool ILayout.Visible
    {
      get
      {
        return GetVisibility(_layout);
      }
      set
      {
        SetVisibility(_layout, value);
      }
    }
    #endregion ILayout

    #region IMapLayers

    /// <summary>
    /// The layer members mostly guard on the argument rather than on _map: a null filePath or layer
    /// returns a default without calling the map part, while a null map part still throws.
    /// </summary>
    bool IMapLayers.AddLayer(string filePath)
    {
      bool added = false;
      if (filePath != null)
      {
        added = (_map as IMapLayers).AddLayer(filePath);
      }
      return added;
    }

    bool IMapLayers.MoveLayer(object layer, MoveLayerPositionType type)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).MoveLayer(layer, type);
      }
      return done;
    }

    bool IMapLayers.MoveLayer(object layer, int index)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).MoveLayer(layer, index);
      }
      return done;
    }

    /// <summary>
    /// With a null layer both index and maxIndex are -1; otherwise both come from the map part.
    /// </summary>
    int IMapLayers.GetLayerIndex(object layer, out int maxIndex)
    {
      int index = -1;
      maxIndex = -1;
      if (layer != null)
      {
        index = (_map as IMapLayers).GetLayerIndex(layer, out maxIndex);
      }
      return index;
    }

    /// <summary>
    /// A null layer yields true, unlike the bool getters below, which default to false.
    /// </summary>
    bool IMapLayers.CanExecuteOperation(OperationType operationType, object layer)
    {
      bool can = true;
      if (layer != null)
      {
        can = (_map as IMapLayers).CanExecuteOperation(operationType, layer);
      }
      return can;
    }

    void IMapLayers.AllowExecuteOperation(OperationType operationType, object layer, bool allow)
    {
      if (layer != null)
      {
        (_map as IMapLayers).AllowExecuteOperation(operationType, layer, allow);
      }
    }

    /// <summary>
    /// Both DeleteLayer overloads forward without any null check.
    /// </summary>
    bool IMapLayers.DeleteLayer(string layerName)
    {
      return (_map as IMapLayers).DeleteLayer(layerName);
    }

    bool IMapLayers.DeleteLayer(object layer)
    {
      return (_map as IMapLayers).DeleteLayer(layer);
    }

    /// <summary>
    /// Each field-name getter returns a new empty list for a null layer.
    /// </summary>
    List<string> IMapLayers.GetFieldNames(object layer)
    {
      List<string> fields = new List<string>(); ;
      if (layer != null)
      {
        fields = (_map as IMapLayers).GetFieldNames(layer);
      }
      return fields;
    }

    List<string> IMapLayers.GetStandardFieldNames(object layer)
    {
      List<string> fields = new List<string>(); ;
      if (layer != null)
      {
        fields = (_map as IMapLayers).GetStandardFieldNames(layer);
      }
      return fields;
    }

    List<string> IMapLayers.GetLabeledFieldNames(object layer)
    {
      List<string> fields = new List<string>(); ;
      if (layer != null)
      {
        fields = (_map as IMapLayers).GetLabeledFieldNames(layer);
      }
      return fields;
    }

    /// <summary>
    /// Writes are skipped for a null layer, while a null labeledFieldNames list is passed on.
    /// </summary>
    void IMapLayers.SetLabeledFieldNames(object layer, List<string> labeledFieldNames)
    {
      if (layer != null)
      {
        (_map as IMapLayers).SetLabeledFieldNames(layer, labeledFieldNames);
      }
    }

    /// <summary>
    /// Returns 0.0 for a null layer.
    /// </summary>
    double IMapLayers.GetTransparency(object layer)
    {
      double transparency = 0.0;
      if (layer != null)
      {
        transparency = (_map as IMapLayers).GetTransparency(layer);
      }
      return transparency;
    }

    void IMapLayers.SetTransparency(object layer, double transparency)
    {
      if (layer != null)
      {
        (_map as IMapLayers).SetTransparency(layer, transparency);
      }
    }

    bool IMapLayers.CanLabel(object layer)
    {
      bool can = false;
      if (layer != null)
      {
        IMapLayers mapLayers = (_map as IMapLayers);
        can = mapLayers.CanLabel(layer);
      }
      return can;
    }

    bool IMapLayers.GetLabelDisplayed(object layer)
    {
      bool label = false;
      if (layer != null)
      {
        label = (_map as IMapLayers).GetLabelDisplayed(layer);
      }
      return label;
    }

    bool IMapLayers.SetLabelDisplayed(object layer, bool displayed)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetLabelDisplayed(layer, displayed);
      }
      return done;
    }

    /// <summary>
    /// Size getters return 0 for a null layer.
    /// </summary>
    int IMapLayers.GetLabelSize(object layer)
    {
      int size = 0;
      if (layer != null)
      {
        size = (_map as IMapLayers).GetLabelSize(layer);
      }
      return size;
    }
    double IMapLayers.GetLabelHaloSize(object layer)
    {
      double size = 0;
      if (layer != null)
      {
        size = (_map as IMapLayers).GetLabelHaloSize(layer);
      }
      return size;
    }
    bool IMapLayers.SetLabelSize(object layer, int size)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetLabelSize(layer, size);
      }
      return done;
    }
    bool IMapLayers.SetLabelHaloSize(object layer, double size)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetLabelHaloSize(layer, size);
      }
      return done;
    }

    /// <summary>
    /// Color getters return Black for a null layer.
    /// </summary>
    System.Drawing.Color IMapLayers.GetLabelColor(object layer)
    {
      System.Drawing.Color color = System.Drawing.Color.Black;
      if (layer != null)
      {
        color = (_map as IMapLayers).GetLabelColor(layer);
      }
      return color;
    }

    bool IMapLayers.SetLabelColor(object layer, System.Drawing.Color color)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetLabelColor(layer, color);
      }
      return done;
    }

    System.Drawing.Color IMapLayers.GetLabelHaloColor(object layer)
    {
      System.Drawing.Color color = System.Drawing.Color.Black;
      if (layer != null)
      {
        color = (_map as IMapLayers).GetLabelHaloColor(layer);
      }
      return color;
    }

    bool IMapLayers.SetLabelHaloColor(object layer, System.Drawing.Color color)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetLabelHaloColor(layer, color);
      }
      return done;
    }

    bool IMapLayers.GetLabelHalo(object layer)
    {
      bool halo = false;
      if (layer != null)
      {
        halo = (_map as IMapLayers).GetLabelHalo(layer);
      }
      return halo;
    }

    bool IMapLayers.SetLabelHalo(object layer, bool halo)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetLabelHalo(layer, halo);
      }
      return done;
    }

    /// <summary>
    /// The symbol setters report false for a null layer without calling the map part.
    /// </summary>
    bool IMapLayers.SetSymbolColor(object layer, System.Drawing.Color color)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetSymbolColor(layer, color);
      }
      return done;
    }

    bool IMapLayers.SetSymbolSize(object layer, int size)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetSymbolSize(layer, size);
      }
      return done;
    }

    bool IMapLayers.SetSymbolOutlineSize(object layer, int size)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetSymbolOutlineSize(layer, size);
      }
      return done;
    }

    System.Drawing.Color IMapLayers.GetSymbolColor(object layer)
    {
      System.Drawing.Color color = System.Drawing.Color.Black;
      if (layer != null)
      {
        color = (_map as IMapLayers).GetSymbolColor(layer);
      }
      return color;
    }

    int IMapLayers.GetSymbolSize(object layer)
    {
      int size = 0;
      if (layer != null)
      {
        size = (_map as IMapLayers).GetSymbolSize(layer);
      }
      return size;
    }

    int IMapLayers.GetSymbolOutlineSize(object layer)
    {
      int size = 0;
      if (layer != null)
      {
        size = (_map as IMapLayers).GetSymbolOutlineSize(layer);
      }
      return size;
    }


    System.Drawing.Color IMapLayers.GetSymbolOutlineColor(object layer)
    {
      System.Drawing.Color color = System.Drawing.Color.Black;
      if (layer != null)
      {
        IMapLayers mapLayers = (_map as IMapLayers);
        color = mapLayers.GetSymbolOutlineColor(layer);
      }
      return color;
    }

    bool IMapLayers.SetSymbolOutlineColor(object layer, System.Drawing.Color color)
    {
      bool done = false;
      if (layer != null)
      {
        IMapLayers mapLayers = (_map as IMapLayers);
        done = mapLayers.SetSymbolOutlineColor(layer, color);
      }
      return done;
    }

    /// <summary>
    /// The default is the localized display text of LabelFontStyle.Default; it is computed on every
    /// call, even when a layer is given.
    /// </summary>
    string IMapLayers.GetLabelFontStyle(object layer)
    {
      string style = ResourceEnumConverter.GetLocalizedEnumValueText(LabelFontStyle.Default);
      if (layer != null)
      {
        style = (_map as IMapLayers).GetLabelFontStyle(layer);
      }
      return style;
    }

    /// <summary>
    /// The font name and label placement getters return null for a null layer.
    /// </summary>
    string IMapLayers.GetLabelFontName(object layer)
    {
      string name = null;
      if (layer != null)
      {
        name = (_map as IMapLayers).GetLabelFontName(layer);
      }
      return name;
    }

    bool IMapLayers.SetLabelFontStyle(object layer, LabelFontStyle style)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetLabelFontStyle(layer, style);
      }
      return done;
    }

    bool IMapLayers.SetLabelFontName(object layer, string name)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetLabelFontName(layer, name);
      }
      return done;
    }

    /// <summary>
    /// Returns ShapeType.Unknown for a null layer.
    /// </summary>
    ShapeType IMapLayers.GetLayerShapeType(object layer)
    {
      ShapeType st = ShapeType.Unknown;
      if (layer != null)
      {
        st = (_map as IMapLayers).GetLayerShapeType(layer);
      }
      return st;
    }

    string IMapLayers.GetLabelPlacement(object layer)
    {
      string placement = null;
      if (layer != null)
      {
        placement = (_map as IMapLayers).GetLabelPlacement(layer);
      }
      return placement;
    }

    bool IMapLayers.SetLabelPlacement(object layer, string placement)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetLabelPlacement(layer, placement);
      }
      return done;
    }

    double IMapLayers.GetLabelOffset(object layer)
    {
      double placement = 0;
      if (layer != null)
      {
        placement = (_map as IMapLayers).GetLabelOffset(layer);
      }
      return placement;
    }

    bool IMapLayers.SetLabelOffset(object layer, double offset)
    {
      bool done = false;
      if (layer != null)
      {
        done = (_map as IMapLayers).SetLabelOffset(layer, offset);
      }
      return done;
    }

    /// <summary>
    /// Scales travel as strings and are passed to the map part unparsed.
    /// </summary>
    void IMapLayers.SetMinScale(object layer, string scale)
    {
      if (layer != null)
      {
        (_map as IMapLayers).SetMinScale(layer, scale);
      }
    }

    void IMapLayers.SetMaxScale(object layer, string scale)
    {
      if (layer != null)
      {
        (_map as IMapLayers).SetMaxScale(layer, scale);
      }
    }

    void IMapLayers.RemoveMinMaxScale(object layer)
    {
      if (layer != null)
      {
        (_map as IMapLayers).RemoveMinMaxScale(layer);
      }
    }


    /// <summary>
    /// The selection members check _map instead of the argument, so a null name or layer is passed
    /// on to the map part.
    /// </summary>
    void IMapLayers.SelectLayer(string name)
    {
      if (_map != null)
      {
        (_map as IMapLayers).SelectLayer(name);
      }

    }

    void IMapLayers.SelectLayer(object layer)
    {
      if (_map != null)
      {
        (_map as IMapLayers).SelectLayer(layer);
      }
    }
    /// <summary>
    /// Null when there is no map part.
    /// </summary>
    object IMapLayers.SelectedLayer
    {
      get
      {
        object layer = null;
        if (_map != null)
        {
          layer = (_map as IMapLayers).SelectedLayer;
        }
        return layer;
      }
    }
    string IMapLayers.SelectedLayerName
    {
      get
      {
        string name = null;
        if (_map != null)
        {
          name = (_map as IMapLayers).SelectedLayerName;
        }
        return name;
      }
    }

    /// <summary>
    /// No null check in either direction.
    /// </summary>
    List<string> IMapLayers.SelectableLayerNames
    {
      get
      {
        List<string> layerNames = (_map as IMapLayers).SelectableLayerNames;
        return layerNames;
      }
      set
      {
        (_map as IMapLayers).SelectableLayerNames = value;
      }
    }

    /// <summary>
    /// No null check; the value comes from the map part.
    /// </summary>
    object IMapLayers.EditedLayer
    {
      get
      {
        return (_map as IMapLayers).EditedLayer;
      }
    }
    /// <summary>
    /// Public rather than explicit, so it is reachable on the control type itself; it throws
    /// without a map part.
    /// </summary>
    public bool SelectedEqualsEdited
    {
      get
      {
        return (_map as IMapLayers).SelectedEqualsEdited;
      }
      set
      {
        (_map as IMapLayers).SelectedEqualsEdited = value;
      }

    }

    /// <summary>
    /// The set and layer events below use the same Invoke wrapping; they are fed by the inner
    /// handlers subscribed in ConfigureMapInterfaces.
    /// </summary>
    event EventHandler<StringEventArgs> IMapSets.OnMapSetDeleted
    {
      add
      {
        OnMapSetDeleted += value.Invoke;
      }
      remove
      {
        OnMapSetDeleted -= value.Invoke;
      }
    }

    event EventHandler<StringEventArgs> IMapSets.OnMapSetSelected
    {
      add
      {
        OnMapSetSelected += value.Invoke;
      }
      remove
      {
        OnMapSetSelected -= value.Invoke;
      }
    }

    event EventHandler<StringEventArgs> IMapLayers.OnMapLayerSelected
    {
      add
      {
        OnMapLayerSelected += value.Invoke;
      }
      remove
      {
        OnMapLayerSelected -= value.Invoke;
      }
    }

    event EventHandler<StringEventArgs> IMapLayers.OnMapLayerMoved
    {
      add
      {
        OnMapLayerMoved += value.Invoke;
      }
      remove
      {
        OnMapLayerMoved -= value.Invoke;
      }
    }
    event EventHandler<StringEventArgs> IMapLayers.OnMapLayerUnSelected
    {
      add
      {
        OnMapLayerUnSelected += value.Invoke;
      }
      remove
      {
        OnMapLayerUnSelected -= value.Invoke;
      }
    }


    event EventHandler<StringEventArgs> IMapLayers.OnMapLayerAdded
    {
      add
      {
        OnMapLayerAdded += value.Invoke;
      }
      remove
      {
        OnMapLayerAdded -= value.Invoke;
      }
    }

    event EventHandler<StringEventArgs> IMapLayers.OnMapLayerAddedFailed
    {
      add
      {
        OnMapLayerAddedFailed += value.Invoke;
      }
      remove
      {
        OnMapLayerAddedFailed -= value.Invoke;
      }
    }

    event EventHandler<StringEventArgs> IMapLayers.OnMapLayerDeleted
    {
      add
      {
        OnMapLayerDeleted += value.Invoke;
      }
      remove
      {
        OnMapLayerDeleted -= value.Invoke;
      }
    }

    event EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> IMapLayers.OnMapLayerVisibilityChanged
    {
      add
      {
        OnMapLayerVisibilityChanged += value.Invoke;
      }
      remove
      {
        OnMapLayerVisibilityChanged -= value.Invoke;
      }
    }

    event EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> IMapLayers.OnMapLayerChanged
    {
      add
      {
        OnMapLayerChanged += value.Invoke;
      }
      remove
      {
        OnMapLayerChanged -= value.Invoke;
      }
    }

    /// <summary>
    /// A new empty list when there is no map part.
    /// </summary>
    List<string> IMapLayers.GetLayerNames()
    {
      List<String> l = new List<string>();
      if (_map != null)
      {
        IMapLayers mapLayers = (_map as IMapLayers);
        l = mapLayers.GetLayerNames();
      }
      return l;
    }

    /// <summary>
    /// No null check on either the map part or the layer.
    /// </summary>
    LegendItemCollection IMapLayers.GetLayerLegend(object layer)
    {
      IMapLayers mapLayers = (_map as IMapLayers);
      return mapLayers.GetLayerLegend(layer);
    }

    /// <summary>
    /// The base map layer name members forward to the map part unchanged.
    /// </summary>
    List<string> IMapLayers.GetBaseMapLayerNames()
    {
      return (_map as IMapLayers).GetBaseMapLayerNames();
    }

    void IMapLayers.SetBaseMapLayerNames(string baseMapName, List<string> layerNames)
    {
      (_map as IMapLayers).SetBaseMapLayerNames(baseMapName, layerNames);
    }

    List<string> IMapLayers.GetLayerNames(LayerSubType subType)
    {
      List<string> layerNames = new List<string>(); ;
      return (_map as IMapLayers).GetLayerNames(subType);
    }

    /// <summary>
    /// The remaining layer lookups forward without null checks.
    /// </summary>
    string IMapLayers.GetLayerName(object layer)
    {
      return (_map as IMapLayers).GetLayerName(layer);
    }

    List<object> IMapLayers.GetLayers()
    {
      return (_map as IMapLayers).GetLayers();
    }

    object IMapLayers.GetLayer(string name)
    {
      return (_map as IMapLayers).GetLayer(name);
    }

    IExtent IMapLayers.GetLayerExtent(object layer)
    {
      return (_map as IMapLayers).GetLayerExtent(layer);
    }

    int IMapLayers.GetLayerCount(object layer, IExtent extent)
    {
      return (_map as IMapLayers).GetLayerCount(layer, extent);
    }

    bool IMapLayers.HasLayer(string name)
    {
      return (_map as IMapLayers).HasLayer(name);
    }

    List<object> IMapLayers.GetLayers(LayerSubType subType)
    {
      return (_map as IMapLayers).GetLayers(subType);
    }

    /// <summary>
    /// Visibility and map tip state are read and written on the map part with no null check.
    /// </summary>
    bool IMapLayers.GetLayerVisibility(object olayer)
    {
      return (_map as IMapLayers).GetLayerVisibility(olayer);
    }

    void IMapLayers.SetLayerVisibility(object layer, bool visibility)
    {
      (_map as IMapLayers).SetLayerVisibility(layer, visibility);
    }

    bool IMapLayers.GetLayerMapTipVisibility(object layer)
    {
      return (_map as IMapLayers).GetLayerMapTipVisibility(layer);
    }

    void IMapLayers.SetLayerMapTipVisibility(object layer, bool visibility)
    {
      (_map as IMapLayers).SetLayerMapTipVisibility(layer, visibility);
    }

    #endregion IMapLayers

    #region ILicense

    /// <summary>
    /// Every license member reports success with a null message. The overloads taking an object
    /// first cast it to LicensedFunctions, so an argument that cannot be converted throws
    /// InvalidCastException instead of returning.
    /// </summary>
    bool IMapLicense.HasLicense(object licensedObject, out string message)
    {
      Velroren.Production.Gis.ArcGisWpf.Data.LicensedFunctions lic = (Velroren.Production.Gis.ArcGisWpf.Data.LicensedFunctions)licensedObject;
      message = null;
      return true;
    }


    bool IMapLicense.CheckOutLicense(object licensedObject, out string message)
    {
      Velroren.Production.Gis.ArcGisWpf.Data.LicensedFunctions lic = (Velroren.Production.Gis.ArcGisWpf.Data.LicensedFunctions)licensedObject;
      message = null;
      return true;
    }

    bool IMapLicense.CheckInLicense(object licensedObject, out string message)
    {
      Velroren.Production.Gis.ArcGisWpf.Data.LicensedFunctions lic = (Velroren.Production.Gis.ArcGisWpf.Data.LicensedFunctions)licensedObject;
      message = null;
      return true;
    }

    /// <summary>
    /// The parameterless overloads skip the cast and return true with a null message.
    /// </summary>
    bool IMapLicense.HasLicense(out string message)
    {
      message = null;
      return true;
    }


    bool IMapLicense.CheckOutLicense(out string message)
    {
      message = null;
      return true;
    }

    bool IMapLicense.CheckInLicense(out string message)
    {
      message = null;
      return true;
    }
    #endregion ILicense

    #region Druid Test

    private void Toolbar_Loaded(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Shows the selected toolbar item's text in StatusTextBlock.
    /// </summary>
    private void Toolbar_ToolbarIndexChanged(object sender, SelectedToolbarItemArgs e)
    {
      StatusTextBlock.Text = e.Item.Text;
    }

    private void MyMagnifyImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
    }

    #endregion Druid Test

    #region FileDrop

    /// <summary>
    /// Enter, leave and over all share ManageDrag, so the offered effect is recomputed on each drag
    /// event.
    /// </summary>
    private void BaseMap_DragEnter(object sender, DragEventArgs e)
    {
      ManageDrag(sender, e);
    }

    private void BaseMap_DragLeave(object sender, DragEventArgs e)
    {
      ManageDrag(sender, e);
    }

    private void BaseMap_DragOver(object sender, DragEventArgs e)
    {
      ManageDrag(sender, e);
    }
    /// <summary>
    /// Acts only when the sender is the ArcGIS Map, so drag events raised by other elements are
    /// left unhandled. Copy is offered for accepted files and None otherwise, and Handled stops
    /// further routing.
    /// </summary>
    private void ManageDrag(object sender, DragEventArgs e)
    {
      if (sender is ESRI.ArcGIS.Client.Map)
      {
        if (CanDropFile(e))
        {
          e.Effects = DragDropEffects.Copy;
          e.Handled = true;
        }
        else
        {
          e.Effects = DragDropEffects.None;
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Looks only at the first dropped path. GetExtension followed by ToLower makes the test
    /// case-insensitive, so "Roads.SHP" gives ".shp" and is accepted, while a path with no
    /// extension gives "" and is refused.
    /// </summary>
    private bool CanDropFile(DragEventArgs e)
    {
      bool canDrop = false;
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        string[] filenames = e.Data.GetData(DataFormats.FileDrop, true) as string[];
        string filename = filenames[0];
        string extension = Path.GetExtension(filename).ToLower();
        canDrop = (extension == ".shp") || (extension == ".xml") || (extension == ".txt") || (extension == ".xlsx");
      }
      return canDrop;
    }

    /// <summary>
    /// Loads only the first dropped path.
    /// </summary>
    private void BaseMap_Drop(object sender, DragEventArgs e)
    {
      string[] filenames = e.Data.GetData(DataFormats.FileDrop, true) as string[];
      DragDropLoadFile(filenames[0]);
    }

    /// <summary>
    /// Calls LoadData on the concrete Map.Map rather than through IMapAction; either way the call
    /// reaches the object held in _map.
    /// </summary>
    void DragDropLoadFile(string filePath)
    {
      (_map as Map.Map).LoadData(filePath);
    }

    #endregion FileDrop
  }
}
