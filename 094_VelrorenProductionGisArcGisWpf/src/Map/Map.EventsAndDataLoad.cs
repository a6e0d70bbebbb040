/*
 * Part of the Map class that raises map events, reports data-load progress, passes shared settings
 * through to a singleton and opens map documents. Each public event is stored in a private
 * delegate field, and each Raise method copies that field to a local variable before invoking it.
 * Progress reports from SetDataLoad, or from a layer that is loading, go through SetSystemDataLoad
 * on the UI dispatcher. SetSystemDataLoad updates the user control's progress bar and raises the
 * loading or canceled event. CancelDataLoad either forwards to the loading layer or sets
 * _cancelDataLoad, which the next progress report reads. Globals and callback delegates are read
 * from and written to MapGlobalSingleton.Instance, so every Map instance shares the same values.
 */
namespace Velroren.Production.Gis.ArcGisWpf.Map
{
    #region Namespace

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using ESRI.ArcGIS.Client;
    using ESRI.ArcGIS.Client.Bing.GeocodeService;
    using ESRI.ArcGIS.Client.Geometry;
    using ESRI.ArcGIS.Client.Symbols;
    using ESRI.ArcGIS.Client.Tasks;
    using ESRI.ArcGIS.Client.Toolkit;
    using Velroren.Production.Gis.ArcGisWpf.Layer;
    using Velroren.Production.Gis.ArcGisWpf.Renderer;
    using Velroren.Production.Gis.ArcGisWpf.Symbol;
    using Velroren.Production.Gis.ArcGisWpf.ToolBar;
    using Velroren.Production.Gis.ArcGisWpf.Utilities;
    using Velroren.Production.Gis.Data;
    using Velroren.Production.Gis.Map;
    using Velroren.Production.Gis.Renderer;
    using Velroren.Production.Gis.Shape;
    using Velroren.Production.Gis.Symbol;
    using Velroren.Production.Gis.ToolBar;

    #endregion

    /// <summary>
    /// ArcGIS Map class
    /// </summary>
    internal partial class Map : IMap
    {
        /// <summary>
        /// These fields hold the event subscribers and are null while nobody is subscribed; the
        /// event accessors below add and remove handlers with += and -=.
        /// </summary>
        private EventHandler<EventArgs> _mapResized, _mapAfterDraw, _mapMouseMove, _mapCrsChanged;
        private EventHandler<ShapeEventArgs> _mapMouseDown, _mapMouseUp;
        private EventHandler<ValueEventArgs<object>> _mapKeyDown, _mapKeyUp;
        private EventHandler<HyperLinkEventArgs> _mapHyperLink;
        private EventHandler<ValueEventArgs<MapSubType>> _mapModeChanged;
        private EventHandler<ValueEventArgs<String>> _mapDoubleClick;

        #region Event

        #region Resize

        /// <summary>
        ///     Map Resized Event
        /// </summary>
        public event EventHandler<EventArgs> OnMapResized
        {
            add { _mapResized += value; }
            remove { _mapResized -= value; }
        }

        /// <summary>
        /// Raises OnMapResized with null arguments, so resize handlers must not read members of
        /// their EventArgs.
        /// </summary>
        private void _esriMap_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RaiseMapResizedEvent(null);
        }

        internal virtual void RaiseMapResizedEvent(EventArgs args)
        {
            // Copying the field to a local first means that a handler removed between the null
            // check and the call cannot make the invocation throw; every Raise method here does
            // the same.
            EventHandler<EventArgs> handler = _mapResized;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region AfterDraw

        /// <summary>
        ///     Map data load event
        /// </summary>
        public event EventHandler<EventArgs> OnMapAfterDraw
        {
            add { _mapAfterDraw += value; }
            remove { _mapAfterDraw -= value; }
        }

        internal virtual void RaiseMapAfterDrawEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = _mapAfterDraw;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region MouseDown

        /// <summary>
        ///     Map mouse down event
        /// </summary>
        public event EventHandler<ShapeEventArgs> OnMapMouseDown
        {
            add { _mapMouseDown += value; }
            remove { _mapMouseDown -= value; }
        }

        /// <inheritdoc />
        public virtual void RaiseMapMouseDownEvent(ShapeEventArgs args)
        {
            EventHandler<ShapeEventArgs> handler = _mapMouseDown;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region MouseUp

        /// <summary>
        ///     Map mouse up event
        /// </summary>
        public event EventHandler<ShapeEventArgs> OnMapMouseUp
        {
            add { _mapMouseUp += value; }
            remove { _mapMouseUp -= value; }
        }

        /// <inheritdoc />
        public virtual void RaiseMapMouseUpEvent(ShapeEventArgs args)
        {
            EventHandler<ShapeEventArgs> handler = _mapMouseUp;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region MouseMove

        /// <summary>
        ///     Map mouse move event
        /// </summary>
        public event EventHandler<EventArgs> OnMapMouseMove
        {
            add { _mapMouseMove += value; }
            remove { _mapMouseMove -= value; }
        }

        /// <inheritdoc />
        public virtual void RaiseMapMouseMoveEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = _mapMouseMove;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region KeyDown

        /// <summary>
        ///     Map key down event
        /// </summary>
        public event EventHandler<ValueEventArgs<object>> OnMapKeyDown
        {
            add { _mapKeyDown += value; }
            remove { _mapKeyDown -= value; }
        }

        internal virtual void RaiseMapKeyDownEvent(ValueEventArgs<Object> args)
        {
            EventHandler<ValueEventArgs<Object>> handler = _mapKeyDown;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region KeyUp

        /// <summary>
        ///     Map key up event
        /// </summary>
        public event EventHandler<ValueEventArgs<Object>> OnMapKeyUp
        {
            add { _mapKeyUp += value; }
            remove { _mapKeyUp -= value; }
        }

        internal virtual void RaiseMapKeyUpEvent(ValueEventArgs<Object> args)
        {
            EventHandler<ValueEventArgs<Object>> handler = _mapKeyUp;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region HyperLink

        /// <summary>
        ///     Map HyperLink event
        /// </summary>
        public event EventHandler<HyperLinkEventArgs> OnMapHyperLink
        {
            add { _mapHyperLink += value; }
            remove { _mapHyperLink -= value; }
        }

        /// <inheritdoc />
        public virtual void RaiseMapHyperLinkEvent(HyperLinkEventArgs args)
        {
            EventHandler<HyperLinkEventArgs> handler = _mapHyperLink;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region CrsChanged

        /// <summary>
        ///     Map coordinate system changed event
        /// </summary>
        public event EventHandler<EventArgs> OnMapCrsChanged
        {
            add { _mapCrsChanged += value; }
            remove { _mapCrsChanged -= value; }
        }

        #endregion

        #region ModeChanged

        /// <summary>
        ///     Map view mode changed event
        /// </summary>
        public event EventHandler<ValueEventArgs<MapSubType>> OnMapModeChanged
        {
            add { _mapModeChanged += value; }
            remove { _mapModeChanged -= value; }
        }

        internal virtual void RaiseMapModeChangedEvent(ValueEventArgs<MapSubType> args)
        {
            EventHandler<ValueEventArgs<MapSubType>> handler = _mapModeChanged;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region MapDoubleClick

        /// <summary>
        ///     Map double click event
        /// </summary>
        public event EventHandler<ValueEventArgs<String>> OnMapDoubleClick
        {
            add { _mapDoubleClick += value; }
            remove { _mapDoubleClick -= value; }
        }

        internal virtual void RaiseMapDoubleClickEvent(ValueEventArgs<String> args)
        {
            EventHandler<ValueEventArgs<String>> handler = _mapDoubleClick;
            if (handler != null) handler(this, args);
        }

        #endregion

        #endregion

        #region LoadData

        /// <summary>
        /// Cancel data loading
        /// </summary>
        /// <returns>Success or failure</returns>
        public bool CancelDataLoad()
        {
            // A layer that implements ILoadableLayer cancels its own load. Otherwise the flag is
            // set, and the next SetSystemDataLoad report stops the progress bar and raises the
            // canceled event. Both branches return true.
            var layer = LoadingLayer as ILoadableLayer;
            if (layer != null)
                layer.CancelLoad();
            else
                _cancelDataLoad = true;
            return true;
        }

        private void RaiseMapDataLoading(KeyValuePair<String, KeyValuePair<Int32, Int32>> args)
        {
            // The string id and the current/max pair are boxed into a ValueEventArgs<object>, so
            // subscribers must cast Value back to KeyValuePair<String, KeyValuePair<Int32,
            // Int32>>.
            var valueEventArgs = new ValueEventArgs<object>(args);
            EventHandler<ValueEventArgs<object>> handler = OnMapDataLoading;
            if (handler != null) handler(this, valueEventArgs);
        }

        private void RaiseMapDataLoadingCanceled(KeyValuePair<String, KeyValuePair<Int32, Int32>> args)
        {
            var valueEventArgs = new ValueEventArgs<object>(args);
            EventHandler<ValueEventArgs<object>> handler = OnMapDataLoadingCanceled;
            if (handler != null) handler(this, valueEventArgs);
        }

        /// <summary>
        /// Define the data load within the SLBmap control
        /// </summary>
        /// <param name="keyValuePair">Integer representing the numberOfData loaded over the total number of data to load</param>
        public void SetDataLoad(KeyValuePair<Int32, Int32> keyValuePair)
        {
            // StartProgress runs only when no load is active, so repeated calls during one load
            // keep the same bar instead of resetting it. The fixed id becomes LoadingLayer until
            // StopProgress clears it.
            String id = "UserDrivenDataLoad";
            if (LoadingLayer == null)
                StartProgress(id);
            var valueEventArgs = new KeyValuePair<String, KeyValuePair<Int32, Int32>>(id, keyValuePair);
            SetSystemDataLoad(valueEventArgs);
        }

        private void SetSystemDataLoad(KeyValuePair<String, KeyValuePair<Int32, Int32>> keyValuePairPair)
        {
            // When called from another thread, the report is queued on the map's dispatcher and
            // the method returns at once, so the bar and the events update later on the UI thread.
            if (_esriMap.Dispatcher.CheckAccess() == false)
            {
                _esriMap.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new SetSystemDataLoadDelegate(SetSystemDataLoad), keyValuePairPair);
                return;
            }
            Int32 currentValue, maxValue;
            KeyValuePair<Int32, Int32> keyValuePair = keyValuePairPair.Value;
            currentValue = keyValuePair.Key;
            maxValue = keyValuePairPair.Value.Value;
            // A current value of 1 or less marks the start of a new load and clears a cancel flag
            // left over from an earlier cancel. For example, after a cancel, the next load's
            // report of 1 runs normally again.
            if (currentValue <= 1)
                _cancelDataLoad = false;
            // While the flag stays set, every report with a current value above 1 lands here,
            // stopping progress and raising the canceled event again.
            if (_cancelDataLoad)
            {
                StopProgress();
                RaiseMapDataLoadingCanceled(keyValuePairPair);
            }
            else if (currentValue <= maxValue)
            {
                _userControl.ProgressDataValue = currentValue;
                _userControl.ProgressDataMax = maxValue;
                // StopProgress runs before the loading event, so handlers of the final report
                // already see LoadingLayer cleared.
                if (currentValue == maxValue)
                    StopProgress();
                RaiseMapDataLoading(keyValuePairPair);
            }
            else
                StopProgress();
        }

        private void StartProgress(object loadingLayer)
        {
            // The wait cursor is set only if it is not already showing. LoadingLayer is assigned
            // before ChangeProgress, which reads _loadingLayer to decide whether to show the bar.
            if (HasMousePointerWait() == false)
                SetMousePointerWait();
            LoadingLayer = loadingLayer;
            ChangeProgress(true);
        }

        private void StopProgress()
        {
            // LoadingLayer is cleared last; a null LoadingLayer is what lets the next SetDataLoad
            // call start a fresh progress.
            UnSetMousePointerWait();
            ChangeProgress(false);
            LoadingLayer = null;
        }

        private void ChangeProgress(bool on)
        {
            // UI-thread check as in SetSystemDataLoad: a call from another thread is re-queued on
            // the dispatcher with the same flag.
            if (_esriMap.Dispatcher.CheckAccess() == false)
            {
                _esriMap.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ChangeProgressDelegate(ChangeProgress), on);
                return;
            }
            Boolean change = true;
            Boolean progressDataVisibility = _userControl.ProgressDataVisibility;
            // Turning on always resets the bar to 0 of 1, but shows it only when a loading layer
            // is set and the bar is hidden. Turning off hides it only if it is visible.
            if (on)
            {
                _userControl.ProgressDataValue = 0;
                _userControl.ProgressDataMax = 1;
                if (_loadingLayer == null)
                    change = false;
                else if (progressDataVisibility == on)
                    change = false;
            }
            else if (progressDataVisibility == on)
                change = false;
            // Whenever visibility actually changes, the value and maximum are reset to 0 of 1, so
            // a shown or hidden bar never keeps the previous load's numbers.
            if (change)
            {
                _userControl.ProgressDataVisibility = on;
                _userControl.ProgressDataValue = 0;
                _userControl.ProgressDataMax = 1;
            }
        }

        #endregion

        /// <inheritdoc />
        public void Switch()
        {
        }

        /// <summary>
        /// Test
        /// </summary>
        public void Test()
        {
            // Clears the allowed operations and the toolbar's default controls, then empties the
            // primary and secondary subtypes and the cursor of the "MapClick" control.
            _allowExecuteOperation.Clear();
            var tb = _toolBar as Velroren.Production.Gis.ArcGisWpf.ToolBar.ToolBar;
            tb.ClearDefaultControls();
            var cc = tb.GetControl("MapClick");
            cc.SubTypesPrimary.Clear();
            cc.SubTypesSecondary.Clear();
            cc.Cursor = null;
        }

        private void TestGeocode_Complete(object sender, GeocodeCompletedEventArgs args)
        {
            GeocodeResponse response = args.Result;
            if (response.Results.Count == 0)
                return;
            foreach (GeocodeResult result in response.Results)
            {
                var graphic = new Graphic();
                var pt = new ESRI.ArcGIS.Client.Geometry.MapPoint(result.Locations[0].Longitude, result.Locations[0].Latitude, new SpatialReference(4326));

            }
        }

        #region ILibrairy & IMapContextMenu & IMapAction

        /// <inheritdoc />
        public Dictionary<string, string> Globals
        {
            // Reads and writes go to MapGlobalSingleton.Instance, so every Map instance sees the
            // same dictionary and the same global values.
            get { return MapGlobalSingleton.Instance.Globals; }
        }

        /// <inheritdoc />
        public object GetGlobal(string globalName)
        {
            return MapGlobalSingleton.Instance.GetGlobal(globalName);
        }

        /// <inheritdoc />
        public bool SetGlobal(string globalName, object globalObject)
        {
            return MapGlobalSingleton.Instance.SetGlobal(globalName, globalObject);
        }

        #endregion

        /// <summary>
        /// Test
        /// </summary>
        public void Test2()
        {
            // Builds a set of 50 random point records drawn with one bitmap symbol, then adds the
            // set to the map and zooms to it.
            var shapeRecordSet = new ShapeRecordSet();
            var field = new Velroren.Production.Gis.Data.Field();
            field.Type = Velroren.Production.Gis.Data.FieldType.Double;
            Random r = new Random();
            for (int i = 0; i < 50; i++)
            {
                var shapeRecord = new ShapeRecord();

                // r.Next(-9600, -9000) returns -9600 to -9001, so x ranges from -96.00 to -90.01.
                // Likewise y ranges from 28.00 to 29.99. Both are in WGS84 degrees.
                var x = r.Next(-9600, -9000) / 100d;
                var y = r.Next(2800, 3000) / 100d;
                var point = new Velroren.Production.Gis.Shape.Point(x, y, CoordinateSystem.GetWgs84());
                
                // Every record stores its point under the single field created above the loop.
                shapeRecord.SetValue(field, point);
                shapeRecordSet.Add(shapeRecord);
            }
            
            var bitmapSymbol =
                new BitmapSymbol();
            bitmapSymbol.BitMapPath = @"D:\Documents\ProductionKernel\Presentations\well32.bmp";
            bitmapSymbol.Size = 24;
            // One BasicRenderer draws every record in the set with the same bitmap symbol.
            var renderer = new BasicRenderer {Symbol = bitmapSymbol};
            shapeRecordSet.SymbolRenderer = renderer;
            // The set is added before ZoomToSet so the map already holds it when zooming to its
            // extent.
            AddSet(shapeRecordSet);
            ZoomToSet(shapeRecordSet);
        }

        private void TestCluster()
        {
            // The layer's graphics are filled in graphicsLayer_Initialized. The handler is
            // attached before the layer is added to the map so that its initialization reaches the
            // handler.
            var clusterLayer = new GraphicsLayer();
            clusterLayer.ID = "Test";
            clusterLayer.Initialized += new EventHandler<EventArgs>(graphicsLayer_Initialized);

            BitmapSymbol bitmapSymbol = new BitmapSymbol();
            bitmapSymbol.BitMapPath = @"D:\Documents\Visual Studio 2008\Projects\Velroren.Production.Gis.TestHarness.Global\Velroren.Production.Gis.TestHarness.Global\Images\well_32.bmp";
            bitmapSymbol.Size = 32;
            // Pixels of the colour RGB(211, 211, 211) in the bitmap are drawn as transparent.
            Color tranparentColor = System.Drawing.Color.FromArgb(211, 211, 211);
            bitmapSymbol.TransparentColor = tranparentColor;

            ClusterRenderer rendererCluster = new ClusterRenderer();
            rendererCluster.DefaultSymbol = bitmapSymbol;
            rendererCluster.Symbol = bitmapSymbol;
            // Cluster symbols are scaled from the bitmap's own size of 32 up to a maximum of 64,
            // with labels turned off.
            rendererCluster.Minsize = bitmapSymbol.Size;
            rendererCluster.Maxsize = 64;
            rendererCluster.Label = false;

            // The clusterer receives the renderer, the ESRI map and this layer; assigning it to
            // the layer makes the layer group its graphics through it.
            CustomSymbolClusterer clusterer = new CustomSymbolClusterer(rendererCluster, _esriMap, clusterLayer);
            clusterLayer.Clusterer = clusterer;

            _esriMap.Layers.Add(clusterLayer);
        }

        private void graphicsLayer_Initialized(object sender, EventArgs e)
        {
            BitmapSymbol bitmapSymbol = new BitmapSymbol();
            bitmapSymbol.BitMapPath = @"D:\Documents\Visual Studio 2008\Projects\Velroren.Production.Gis.TestHarness.Global\Velroren.Production.Gis.TestHarness.Global\Images\well_32.bmp";
            bitmapSymbol.Size = 32;
            Color tranparentColor = System.Drawing.Color.FromArgb(211, 211, 211);
            bitmapSymbol.TransparentColor = tranparentColor;

            // The bitmap symbol is converted to an ESRI symbol once and shared by all 250000
            // graphics.
            Symbol symb = Velroren.Production.Gis.ArcGisWpf.Symbol.SymbolFactory.Create(bitmapSymbol) as Symbol;

            int LastLoop = 250000;
            Random r = new Random();
            GraphicsLayer clusterLayer = sender as GraphicsLayer;
            GraphicCollection graphicCollection = new GraphicCollection();

            for (int i = 1; i <= LastLoop; i++)
            {
                Graphic g = new Graphic();

                ESRI.ArcGIS.Client.Geometry.MapPoint Pt = new ESRI.ArcGIS.Client.Geometry.MapPoint();

                // r.Next(180) - 90 gives -90 to 89, and r.Next(360) - 180 gives -180 to 179, in
                // whole degrees.
                double y = r.Next(180) - 90;
                double x = r.Next(360) - 180;
                Pt.X = y;
                Pt.Y = x;
                // Each point takes the map's current spatial reference.
                Pt.SpatialReference = _esriMap.SpatialReference;

                g.Geometry = Pt;

                g.Symbol = symb;
                graphicCollection.Add(g);

            }

            // The whole collection is assigned to the layer in one step after it is filled.
            clusterLayer.Graphics = graphicCollection;
        }

        /// <inheritdoc />
        public bool Refresh
        {
            get { return _refreshMap; }
            set { _refreshMap = true; }

        }
        #region storing of delegate pointer

        /// <inheritdoc />
        public ExceptionCallBack ExceptionDelegate
        {
            get
            {
                // The exception and convert callbacks are kept on the singleton, so setting them
                // through one Map replaces them for all instances.
                return MapGlobalSingleton.Instance.ExceptionDelegate;
            }
            set
            {
                MapGlobalSingleton.Instance.ExceptionDelegate = value;
            }
        }

        /// <inheritdoc />
        public ConvertDataCallBack ConvertDelegate
        {
            get
            {
                return MapGlobalSingleton.Instance.ConvertDelegate;
            }
            set
            {
                MapGlobalSingleton.Instance.ConvertDelegate = value;
            }
        }
        #endregion
        #region Load map
        /// <inheritdoc />
        public String Load()
        {
            // The dialog's result is kept as _filePath and LoadMap runs only when it is non-null;
            // null loads nothing and is returned to the caller unchanged.
            String extension = MapUtilities.LoadMapDocumentDialog();
            if (extension != null)
            {
                _filePath = extension;
                LoadMap();
            }
            return extension;
        }

        /// <inheritdoc />
        public void Load(string filePath)
        {
            // The single-argument and two-argument overloads all lead to the three-argument
            // overload, passing no parent form where none is given and false for differedLoad
            // where it is omitted.
            Load(null, filePath);
        }

        /// <inheritdoc />
        public void Load(string filePath, bool differedLoad)
        {
            Load(null, filePath, differedLoad);
        }

        /// <inheritdoc />
        public void Load(Object parentForm, string filePath)
        {
            Load(parentForm, filePath, false);
        }
        #endregion
    }
}
