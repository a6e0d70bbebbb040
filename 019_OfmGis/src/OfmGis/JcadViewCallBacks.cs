/*
 * Connects a GIS map control to its host view. `CGisCallBacks` keeps a `CGisView` and registers
 * map operations and event handlers in `AssignCallbacks`; most handlers then pass map events
 * straight back to that view. `PerformAction` puts per-operation values into a shared parameter
 * dictionary, runs the operation and records it as the current action. The legend is a custom
 * graphic shape anchored to the top right, and its offsets go back and forth with the view as
 * hundredths. Polygon-zoom results become the well selection, and tile-collector events finish a
 * cache download. `UnhookFromEvents` detaches the handlers and clears the view reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using System.Security.Principal;

using Velroren.Production.Gis;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.ArcGisWpf;
using Velroren.Production.Gis.Menu;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.CrsEngine;
using Velroren.Production.Gis.Toc;

using Velroren.Production.Ofm.Utilities;

using Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls;
using Velroren.Production.Gis.ArcGisWpf.Map.Cache;

using System.Windows.Controls;


namespace OfmGis
{
    /// <summary>
    /// Each extension method casts the map to one of its other interfaces, so a map object that
    /// does not implement that interface throws `InvalidCastException` at the call.
    /// </summary>
    static class extInCallBacks
    {
        static public IMapLayers Layers(this IMap obj)
        {
            return ((IMapLayers)obj);
        }

        static public IMapAction Actions(this IMap obj)
        {
            return ((IMapAction)obj);
        }

        static public IMapContextMenu ContextMenu(this IMap obj)
        {
            return ((IMapContextMenu)obj);
        }

        static public IMapSets MapSets(this IMap obj)
        {
            return ((IMapSets)obj);
        }
    }

    // CGisCallBacks
	//
	// Implementation for callbacks all methods must be thin yet do the job required! And
	// at the same times be related to a task needing to be do on the GIS side.
	//
	// Depending on the level of compatibility between frameworks most of these methods
	// will be the same one after the other and not worth making into a framework.

	internal partial class CGisCallBacks : IDisposable
	{
		/// <summary>
		/// Message id sent to the main window after a polygon zoom has replaced the well selection.
		/// </summary>
		private const int WM_MAP_SELECT = 1070;

		/// <summary>
		/// Current map operation: `PerformAction` sets it after executing, and `OnMapPolyZoom`
		/// resets it to `PAN` once a polygon result arrives.
		/// </summary>
		public OperationType m_eAction;

		/// <summary>
		/// Created on first use in `OnConvertShape` and reused for every later conversion.
		/// </summary>
		public ShapeConverter m_shapeConverter;
		public String DefaultCacheDirectory;
		/// <summary>
		/// Starts as the default temp-based directory and is passed to the view when a tile
		/// download completes.
		/// </summary>
		public String m_CacheDirectory;
		public String sModuleDir;
		/// <summary>
		/// Layer name used to find the downloaded cache layer so it can be moved to index 0.
		/// </summary>
		public static String CacheLayerName = "Map Cache";
		public MapLayerTreeViewModel viewModel;
        /// <summary>
        /// The same dictionary is passed to every `ExecuteOperation` call, so keys persist between
        /// operations; a `Unit` set for a measurement is still present for a later pan.
        /// </summary>
        public Dictionary<String, Object> parameters;

		public Int32 m_layerCount;
		public Boolean m_bRestoreStart;

		public Boolean m_bLegendCreated;

        public Boolean m_bZoomtoWell;

        public IExtent m_PrintExtent = null;

        public Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls.MapGridTocModel mapTocModel = null;

        public static System.Drawing.Color red = System.Drawing.Color.Red;
        public static System.Drawing.Color yellow = System.Drawing.Color.Yellow;
        public static System.Drawing.Color gray = System.Drawing.Color.Gray;

		// hold a reference to the c++ class
		CGisView m_pGisView;

		/// <summary>
		/// Native null-terminated label, read into a .NET string to serve both as the legend shape
		/// id and as the entry left out of the legend filter.
		/// </summary>
		private static unsafe sbyte* m_pcstrLegendLabel;

		/// <summary>
		/// Builds the default cache path by appending `MapCache` directly to `GetTempPath`, which
		/// relies on that call returning a path with a trailing separator.
		/// </summary>
		public CGisCallBacks(CGisView pGisView)
		{
			m_pGisView = pGisView;
			m_shapeConverter = null;

			this.viewModel = null;

            parameters = new Dictionary<String, Object>();

			sModuleDir = System.IO.Path.GetTempPath();
			DefaultCacheDirectory = String.Format("{0}MapCache", sModuleDir);
			m_CacheDirectory = DefaultCacheDirectory;

            m_layerCount = 1;
            m_bRestoreStart = false;
			m_bLegendCreated = false;

			m_eAction = OperationType.PAN;

			m_bZoomtoWell = false;

			m_PrintExtent = null;
		}

		/// <summary>
		/// Each call adds another subscription to every event below, so it is meant to run once per
		/// view before the map is used. `PAN` is registered twice: plain, and with `LeftCtrl` as
		/// the map-sets pan with its own bitmap cursor.
		/// </summary>
		public void AssignCallbacks()
		{
			m_pGisView.Map.Actions().ConfigureOperation(OperationType.PAN, Key.None, OperationSubType.DEFAULT, null, false, true, null);
			#region IMapSetsControllerBehavior

			m_pGisView.Map.Actions().ConfigureOperation(OperationType.PAN, Key.LeftCtrl, OperationSubType.MAPSETSPAN, null, false, true, Velroren.Production.Ofm.Utilities.ImageUtilities.BitmapFromResource(@"pan_16"));

			#endregion

			#region Measurement

			m_pGisView.Map.Actions().ConfigureOperation(OperationType.MEASURE_AREA, Key.None, OperationSubType.DEFAULT, OnMapMeassureArea, false, true, System.Windows.Input.Cursors.Pen);
			m_pGisView.Map.Actions().ConfigureOperation(OperationType.MEASURE_DISTANCE, Key.None, OperationSubType.DEFAULT, OnMapMeassureDistance, false, true, System.Windows.Input.Cursors.Pen);

			#endregion

			#region PolyZoom

			m_pGisView.Map.Actions().ConfigureOperation(OperationType.POLYGON_ZOOM, Key.None, OperationSubType.DEFAULT, OnMapPolyZoom, false, false, null);

			#endregion

			m_pGisView.Map.Actions().ConfigureOperation(OperationType.NONE, Key.None, OperationSubType.DEFAULT, null, false, true, null);

			// Coordinate conversions requested by the map are routed to `OnConvertShape`, and map
			// exceptions go to `OnMapException`.
			m_pGisView.Map.ConvertDelegate = new ConvertDataCallBack(OnConvertShape);
			m_pGisView.Map.ExceptionDelegate = new ExceptionCallBack(OnMapException);
			m_pGisView.Map.OnMapExtentUpdated += new EventHandler<EventArgs>(OnMapExtentUpdated);
			m_pGisView.Map.OnMapMouseMove += new EventHandler<EventArgs>(OnMapMouseMove);
			m_pGisView.Map.OnMapMouseDown += new EventHandler<ShapeEventArgs>(OnMapMouseDown);

			m_pGisView.Map.OnMapKeyUp += new EventHandler<ValueEventArgs<Object>>(OnMapKeyUp);
			m_pGisView.Map.OnMapKeyDown += new EventHandler<ValueEventArgs<Object>>(OnMapKeyDown);
			m_pGisView.Map.OnMapResized += new EventHandler<EventArgs>(OnMapResized);
			m_pGisView.Map.OnMapAfterDraw += new EventHandler<EventArgs>(OnMapAfterDraw);

			m_pGisView.Map.Layers().OnMapLayerAdded += new EventHandler<StringEventArgs>(OnMapLayerAdded);
			m_pGisView.Map.Layers().OnMapLayerAddedFailed += new EventHandler<StringEventArgs>(OnMapLayerAddedFailed);
			m_pGisView.Map.Layers().OnMapLayerDeleted += new EventHandler<StringEventArgs>(OnMapLayerDeleted);
		}

        /// <summary>
        /// Fills in operation defaults before executing, so the map sees this call's values. If the
        /// unit mode is neither `Imperial` nor `Metric`, `Unit` keeps whatever value an earlier
        /// call left.
        /// </summary>
        public void PerformAction(OperationType actionType)
		{
			#region Update action default parameters

			switch (actionType)
			{
				case OperationType.MEASURE_AREA:
                    if (App.GetUnitMode() == UnitMode.Imperial)
						parameters["Unit"] = "Foot";
                    else if (App.GetUnitMode() == UnitMode.Metric)
						parameters["Unit"] = "Meter";
					break;
				case OperationType.MEASURE_DISTANCE:
					if (App.GetUnitMode() == UnitMode.Imperial)
						parameters["Unit"] = "Foot";
                    else if (App.GetUnitMode() == UnitMode.Metric)
						parameters["Unit"] = "Meter";
					break;
				// Selecting the well set first makes the polygon result a list of well ids, which
				// `OnMapPolyZoom` expects.
				case OperationType.POLYGON_ZOOM:					
					m_pGisView.Map.MapSets().SelectSet(CWellLayer.LayerName);
					break;
				default:
					break;
			}

			#endregion

			m_pGisView.Map.Actions().ExecuteOperation(actionType, parameters);
			m_eAction = actionType;
		}		

		/// <summary>
		/// Always removes the existing legend shape, found by its label id, so a redraw replaces it
		/// rather than stacking copies; when `bLegend` is 0 the method stops after that removal.
		/// </summary>
		public unsafe void DrawLegend()
		{
            String sLabel = new string(m_pcstrLegendLabel);
			m_pGisView.Map.Remove(sLabel);

			if (m_pGisView.bLegend != 0)
			{
				// Remember to change the legend font style and size in the TocModel constructor
				mapTocModel = new Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls.MapGridTocModel(m_pGisView.Map, CWellLayer.LayerName, GetLegendItemsFilter(m_pGisView.bLegend != 0));

				mapTocModel.IsLegend = true;

				mapTocModel.LayerFilter.Add(CWellLayer.LayerName);

				mapTocModel.BackgroundColor = System.Drawing.Color.White;

				mapTocModel.BackgroundOpacity = 1.0f;
				mapTocModel.BorderSize = 1.0f;

				CGisView gisview = m_pGisView;
				App.MapRedrawLegendIfHidden(gisview, bLegend: true);

				Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls.MapGridTocLegend tocLegend = new Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls.MapGridTocLegend(mapTocModel);

				GraphicShape shape = new GraphicShape();
				PointLocator pointLoc = new PointLocator();
				pointLoc.Placement = PointLocatorPlacement.RELATIVE_TOP_RIGHT;
				// Stored offsets are hundredths of the map size: `iLegendX` 25 gives 0.25. If
				// either value is negative, both are reset to 0.01 so the legend stays near the
				// top-right corner.
				double dX = m_pGisView.iLegendX / 100.0, dY = m_pGisView.iLegendY / 100.0;
				if (dX < 0 || dY < 0)
				{
                    dX = 0.01; dY = 0.01;
				}

				pointLoc.OffsetX = dX;
				pointLoc.OffsetY = dY;
				shape.Shape = pointLoc;
                shape.Shape.Id = sLabel;
				shape.Custom = tocLegend;

				m_pGisView.Map.Add(shape);

				// Removing before adding keeps exactly one handler on this locator, even if the
				// same handler were attached twice.
				pointLoc.PropertyChanged -= OnMapLegendPropertyChanged;
				pointLoc.PropertyChanged += OnMapLegendPropertyChanged;

				m_bLegendCreated = true;
			}
		}

        /// <summary>
        /// With `bShown` false, returns a list holding only the legend label. Otherwise it returns
        /// every legend item label except that one, keeping duplicates. `DrawLegend` calls it only
        /// with true.
        /// </summary>
        public unsafe System.Collections.Generic.List<String> GetLegendItemsFilter(bool bShown)
		{
			System.Collections.Generic.List<String> LegendItems = new System.Collections.Generic.List<String>();
			if (!(bShown))
			{
                LegendItems.Add(new string(m_pcstrLegendLabel));
				return LegendItems;
			}

            string sLabel = new string(m_pcstrLegendLabel);
			foreach (LegendItem item in m_pGisView.CompletionC.m_Legend)
			{
				if (item.Label != sLabel)
				{
					LegendItems.Add(item.Label);
				}
			}

			return LegendItems;
		}

		/// <summary>
		/// Mirrors `AssignCallbacks` for the event subscriptions and the exception delegate. After
		/// the view reference is cleared, `OnMapExtentUpdated` is the only handler here that checks
		/// it for null.
		/// </summary>
		public void UnhookFromEvents()
		{		
			m_pGisView.Map.ExceptionDelegate = null;
			m_pGisView.Map.OnMapExtentUpdated -= OnMapExtentUpdated;
			m_pGisView.Map.OnMapMouseMove -= OnMapMouseMove;
			m_pGisView.Map.OnMapMouseDown -= OnMapMouseDown;

			m_pGisView.Map.OnMapKeyUp -= OnMapKeyUp;
			m_pGisView.Map.OnMapKeyDown -= OnMapKeyDown;
			m_pGisView.Map.OnMapResized -= OnMapResized;
			m_pGisView.Map.OnMapAfterDraw -= OnMapAfterDraw;

			m_pGisView.Map.Layers().OnMapLayerAdded -= OnMapLayerAdded;
			m_pGisView.Map.Layers().OnMapLayerAddedFailed -= OnMapLayerAddedFailed;
			m_pGisView.Map.Layers().OnMapLayerDeleted -= OnMapLayerDeleted;

			// see in call back we remove this reference patch
			m_pGisView = null;
		}

		public void SubscribeToMapEvents()
		{
		}

		public void UnSubscribeToMapEvents()
		{
		}

		/// <summary>
		/// Opens the layer dialog directly; the handler does not read its sender or arguments, so
		/// nulls are acceptable.
		/// </summary>
		public void EditLayers()
		{
			OnContextMenuEditLayers(null, null);
		}

		// ---------------------------------------------------------------------------------------
		// Map Call Backs: these can be conglomerate into standard areas for a system!

		#region Map View related methods

		public void OnMapResized(object sender, EventArgs e)
		{
		}

		public void OnMapAfterDraw(object sender, EventArgs e)
		{
			m_pGisView.OnMapAfterDraw(sender, e);
		}

		#endregion Map View related methods

		#region Map Cache related methods

		/// <summary>
		/// Attaches the progress handler exactly once before starting the download, so step and
		/// completion events are received from the first step.
		/// </summary>
		private void MapCacheDownloadThread(Velroren.Production.Gis.ArcGisWpf.Map.Cache.TileCollector tileCollector)
		{
			tileCollector.PropertyChanged -= backgroundTileCollectorWorker_RunPropertyChanged;
			tileCollector.PropertyChanged += backgroundTileCollectorWorker_RunPropertyChanged;

			MapCacheDownloadThreadStart(tileCollector);
		}

		/// <summary>
		/// Applies styling by layer name only: the surveys layer gets red symbols, the wells layer
		/// gets yellow labels without a halo, and any other layer is left unchanged.
		/// </summary>
		private void SetDefaultProperties(object layer, string layerName)
		{
			if (layerName == CWellSurveysLayer.LayerName)
			{
				m_pGisView.Map.Layers().SetSymbolColor(layer, red);
			}
			else if (layerName == CWellLayer.LayerName)
			{
                m_pGisView.Map.Layers().SetLabelColor(layer, yellow);
                m_pGisView.Map.Layers().SetLabelHalo(layer, false);
			}
		}

		#endregion Map Cache related methods
		
		// ---------------------------------------------------------------------------------------
		// IMapAction Call Backs
		#region IMapAction Call Backs

		private void OnMapPolyZoom(OperationType mapActionType, OperationResultType mapActionResultType, object result)
		{
			// Ignores results from other operations and null results, but still refreshes well
			// names at the end. Each element is cast to `String`, and ids without a completion
			// item are skipped. An empty list leaves the selection untouched but still resets the
			// action to `PAN`.
			if (null != result && mapActionType == OperationType.POLYGON_ZOOM)
			{
				List<object> wells = (List<object>)result;
				if (null != wells && wells.Count > 0)
				{
                    CWellSelectHackZoomtoWell.CurrentSelection_Clear();

					foreach (String wellId in wells)
					{
						CCompletionItem pCI = m_pGisView.CompletionC.GetCompletionItem(wellId, true);
						if (pCI != null)
							CWellSelectHackZoomtoWell.CurrentSelection_Add(pCI, false);
					}

					IntPtr hWnd = App.AfxGetMainWnd();
					App.SendMessage(hWnd, WM_MAP_SELECT, (IntPtr)0, (IntPtr)0);
				}
				m_eAction = OperationType.PAN;
			}
			m_pGisView.CompletionC.ShowHideWellnames();
		}

		private void OnMapEntitySelect(OperationType mapActionType, OperationResultType mapActionResultType, object result)
		{
		}

		private void OnMapDefaultSelect(OperationType mapActionType, OperationResultType mapActionResultType, object result)
		{

		}

		private void OnMapEntityIdentify(OperationType mapActionType, OperationResultType mapActionResultType, object result)
		{
		}

		#endregion IMapAction Call Backs
		#region IMap Call Backs

		private void OnMapExtentUpdated(object sender, EventArgs e)
		{
			if (null != m_pGisView)
				m_pGisView.OnMapExtentUpdated(sender, e);
		}

		/// <summary>
		/// Runs when the user moves the legend and converts its offsets back to hundredths with
		/// truncation: 0.257 becomes 25. `DrawLegend` turns these values back into offsets.
		/// </summary>
		private void OnMapLegendPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			PointLocator pLocator = (PointLocator)sender;
			double dOffsetX = pLocator.OffsetX;
			double dOffsetY = pLocator.OffsetY;

			var pGIsView = m_pGisView;
			pGIsView.iLegendX = (int)(dOffsetX * 100);
			pGIsView.iLegendY = (int)(dOffsetY * 100);
		}

		/// <summary>
		/// Delegates to one shared converter and returns its list of shapes in the target
		/// coordinate system.
		/// </summary>
		private List<IShape> OnConvertShape(List<IShape> shapes, ICoordinateSystem fromCrs, ICoordinateSystem toCrs)
		{
			if (m_shapeConverter == null)
				m_shapeConverter = new ShapeConverter();

			return (m_shapeConverter.Convert((List<IShape>)shapes, fromCrs, toCrs));
		}

		#endregion Map Call Backs
		#region IMapAction Call Backs

		private void OnMapMouseMove(object sender, EventArgs e)
		{
			m_pGisView.OnMapMouseMove();
		}

		/// <summary>
		/// The sender must be the print window; it is closed only after `Print` returns.
		/// </summary>
		private void OnPrint(object sender, RoutedEventArgs e)
		{
			m_pGisView.Map.Actions().Print();

			((Window)sender).Close();
		}

		#endregion IMapAction Call Backs
		#region Key Callbacks

		private void OnMapKeyUp(object sender, ValueEventArgs<Object> e)
		{
		}

		private void OnMapKeyDown(object sender, ValueEventArgs<Object> e)
		{
		}

		#endregion Key Callbacks
		#region Layer Call Backs

		/// <summary>
		/// Success and failure both go to one routine, told apart by the flag.
		/// </summary>
		private void OnMapLayerAdded(object sender, StringEventArgs e)
		{
			OnMapLayerAddedOrFailed(sender, e, true);
		}

		private void OnMapLayerAddedFailed(object sender, StringEventArgs e)
		{
			OnMapLayerAddedOrFailed(sender, e, false);
		}

		private void OnMapLayerDeleted(object sender, StringEventArgs e)
		{
		}

		private void OnContextMenuOpening(object sender, ValueEventArgs<Object> e)
		{
			IContextMenuItem pMenuItem;

			// Delete is allowed only when a layer is selected and it is not the well layer. With
			// no selection, or with wells selected, the item is disabled.
			int iStatus = (m_pGisView.Map.Layers().SelectedLayerName != null && m_pGisView.Map.Layers().SelectedLayerName != CWellLayer.LayerName) ? 1 : 0;

			pMenuItem = m_pGisView.Map.ContextMenu().GetMenuItem("Delete Layer");
			if (pMenuItem != null)
				pMenuItem.Enabled = (iStatus == 1);
		}

		/// <summary>
		/// Builds a layer tree dialog with margin 5 and label width 100. It excludes the surveys
		/// layer from map tips and lets the view's flyover setting control whether the well layer's
		/// tips show. `ShowDialog` blocks until the dialog closes, after which the completion
		/// checks are brought in line with the edited layers.
		/// </summary>
		private void OnContextMenuEditLayers(object sender, ContextMenuItemEventArgs e)
		{
            RelatedProperties layerTOCProperties = new RelatedProperties();
            layerTOCProperties.Add(MapViewModel.MARGIN, 5);
            layerTOCProperties.Add(MapViewModel.LABELWIDTH, 100);

            viewModel = new MapLayerTreeViewModel(m_pGisView.Map, layerTOCProperties);
			
			viewModel.LayerViewModel.LayerNoMapTipFilter.Add(CWellSurveysLayer.LayerName);

            BitmapFrame homeIconFrame = ImageUtilities.BitmapFrameFromResource("i_home");

            MapLayerTreeView mapTreeView = new MapLayerTreeView(viewModel, global::OfmGis.Resources.Strings.QCLP_EDIT_LAYER, homeIconFrame);

			viewModel.LayerViewModel.SetPropertyManaged(CWellLayer.LayerName, MapLayerViewModel.LAYERMAPTIPVISIBLE, false, GetShowFlyOverCallBack);

			// Detaching first keeps a single `PropertyChanged` subscription on the layer view
			// model.
			viewModel.LayerViewModel.PropertyChanged -= PropertyChanged;
			viewModel.LayerViewModel.PropertyChanged += PropertyChanged;

			mapTreeView.ShowDialog();
			
			m_pGisView.CompletionC.UpdateChecked();
		}

		/// <summary>
		/// Returns a boxed bool: true when the view's floating well info display flag is non-zero.
		/// </summary>
		object GetShowFlyOverCallBack(String layerName)
		{
			return m_pGisView.iFloatingWellInfoDisplay != 0;
		}

		/// <summary>
		/// The three property names are checked independently. A step update only refreshes the
		/// progress bar, while completion and cancel both clear the cancel flag, end the main
		/// action and restore the cursor.
		/// </summary>
		private void backgroundTileCollectorWorker_RunPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			TileCollector tileCollector = (TileCollector)sender;

			if (e.PropertyName == TileCollector.RUNSTEPCOMPLETED)
				UpdateMapCacheProgressBar(tileCollector);

			if (e.PropertyName == TileCollector.RUNCOMPLETED)
			{
				// get the results			
				TileCollectorResult result = tileCollector.Result;
				double minuteCount = result.ElapseMinutes;
				long bytesCount = result.TotalByteSize;

				// flags											
				App.m_canceledDataLoad = false;
				App.EndMainAction();
				m_pGisView.Map.UnSetMousePointerWait();

				// The map configuration is created before the view is told, so the view receives a
				// finished collector together with the cache directory.
				tileCollector.CreateMapConfiguration();
				m_pGisView.OnTileDownloadCompleted(tileCollector, m_CacheDirectory);

				// Puts the new cache layer at index 0 and then removes the basemap layer.
				object cacheLayer = m_pGisView.Map.Layers().GetLayer(CacheLayerName);
				m_pGisView.Map.Layers().MoveLayer(cacheLayer, 0);
				m_pGisView.Map.Layers().DeleteLayer(CWellLayer.BasemapLayerName);
			}

			if (e.PropertyName == TileCollector.CANCELED)
			{
				App.m_canceledDataLoad = false;
				App.EndMainAction();
				m_pGisView.Map.UnSetMousePointerWait();
			}
		}

		/// <summary>
		/// Only raises the shared cancel flag; the collector's completion or cancel event clears it
		/// again.
		/// </summary>
		private void OnMapCachingCanceled(object sender, ValueEventArgs<Object> e)
		{
			App.m_canceledDataLoad = true;
		}

		#endregion Layer Call Backs

		/// <summary>
		/// Requests both map sets, then adds each default layer only if its view flag is 0. The
		/// flag is set before the `Add` call, and wells are added with labels hidden.
		/// `sOrder_Wells` is set only if both flags are non-zero afterwards.
		/// </summary>
		private void AddDefaultLayer()
		{
			m_pGisView.Map.MapSets().GetSet(CWellLayer.LayerName);
			m_pGisView.Map.MapSets().GetSet(CWellSurveysLayer.LayerName);

			if (m_pGisView.bWells == 0)
			{
				m_pGisView.bWells = 1;
				CWellLayer.Add(m_pGisView, hideLabel: true, deleteIfExists: null);
			}

			if (m_pGisView.bWellSurveys == 0)
			{
				m_pGisView.bWellSurveys = 1;
				CWellSurveysLayer.Add(m_pGisView);
			}

			if (m_pGisView.bWells != 0 && m_pGisView.bWellSurveys != 0)
			{
				m_pGisView.sOrder_Wells = true;
			}
		}

		private void ResetShapeFileClusterLimit(object layer, string layerName)
		{
		}

		#region IDisposable Members

		/// <summary>
		/// No resources are released here; the public `Dispose` calls this with true and suppresses
		/// finalization.
		/// </summary>
		protected virtual void Dispose(Boolean disposing)
		{
			if (!disposing) return;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
