/*
 * Shows one raster set on an ArcGIS map as a single graphic filled with a bitmap picture.
 * Initialize does the setup: it takes the layer id and coordinate system from the raster set,
 * reuses a BitmapSymbol cached in the raster set's Custom slot or builds one when the raster's
 * file exists, then adds the graphic and picks a renderer. The graphic's rectangle is the raster
 * extent in the map's coordinate system, with a sized boundary around the origin as fallback. The
 * parameterless constructor leaves every field unset until a derived class calls Initialize.
 */
using System;
using Velroren.Production.Gis.ArcGisWpf.Renderer;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Utilities;
using Map = Velroren.Production.Gis.ArcGisWpf.Map.Map;

using ESRI.ArcGIS.Client.Geometry;
using ESRI.ArcGIS.Client.Symbols;
using Velroren.Production.Gis.ArcGisWpf.Utilities;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    public class RasterSetLayer : ESRI.ArcGIS.Client.GraphicsLayer, IBasicLayer, IDisposable
    {
        private IMap _map;
        private RasterSet _rasterSet;
        private SetCollection _rasterSetCollection;
        /// <summary>
        /// Holds the raster set's own coordinate system, or WGS84 when the raster set has none.
        /// </summary>
        private ICoordinateSystem _crs;
        /// <summary>
        /// Backs the explicit IBasicLayer.Id; writing through that property also sets the ArcGIS
        /// ID.
        /// </summary>
        private string _id;

        #region properties
        /// <summary>
        /// Hides the base property with the same name and type, and reads and writes the base value
        /// unchanged.
        /// </summary>
        public new ESRI.ArcGIS.Client.Geometry.SpatialReference SpatialReference
        {
            get { return base.SpatialReference; }
            set { base.SpatialReference = value; }
        }

        public object SymbolRenderer
        {
            get { return _renderer; }
            set { _renderer = value; }
        }

        public SetCollection SetCollection
        {
            get { return _rasterSetCollection; }
            set { _rasterSetCollection = value; }
        }

        public RasterSet RasterSet
        {
            get { return _rasterSet; }
            set { _rasterSet = value; }
        }
        #endregion

        #region variables
        // Map of graphics - IShape
        private System.Collections.Generic.Dictionary<ESRI.ArcGIS.Client.Graphic, IShape> _graphics = new System.Collections.Generic.Dictionary<ESRI.ArcGIS.Client.Graphic, IShape>();

        private object _renderer;
        #endregion

        public RasterSetLayer()
        {
        }

        /// <summary>
        /// Does all its setup through Initialize, so _map and _rasterSet are set before AddGraphic
        /// reads them.
        /// </summary>
        public RasterSetLayer(IMap map, RasterSet rasterSet, SetCollection rasterSetCollection)
        {
            Initialize(map, rasterSet, rasterSetCollection);
        }

        protected void Initialize(IMap map, RasterSet rasterSet, SetCollection rasterSetCollection)
        {
            Dispatcher.UnhandledException += Dispatcher_UnhandledException;
            _map = map;
            _rasterSet = rasterSet;
            _rasterSetCollection = rasterSetCollection;
            ((IBasicLayer)this).Id = rasterSet.Id;
            // The coordinate system is read before the try block, so a raster set that fails later
            // still leaves the layer with an Id and a coordinate system.
            _crs = rasterSet.Crs;
            if (_crs == null) // default to WGS84
                _crs = CoordinateSystem.GetWgs84();

            // Bitmap from Custom cache, or create from RasterSet
            BitmapSymbol raster = rasterSet.Custom as BitmapSymbol;
            // Any exception here is reported and not rethrown. The layer keeps its Id and coordinate
            // system but may have no graphic and no renderer.
            try
            {
                // access file - set min/max
                if (raster == null)
                {
                    raster = CreateRaster() as BitmapSymbol;
                    // The new symbol is cached on the raster set, so another layer built from the
                    // same raster set skips the file check. A null result leaves Custom null, and
                    // the next Initialize tries again.
                    rasterSet.Custom = raster;
                    if (raster != null)
                    {
                        rasterSet.MinValue = GetRasterMin(raster);
                        rasterSet.MaxValue = GetRasterMax(raster);
                    }
                }

                if (raster != null)
                {
                    CreateFromRaster(raster);
                    SetRenderer(raster);
                }
            }
            catch (Exception ex)
            {
                // _id was copied from the raster set before the try block, so the message names
                // the failing layer.
                MapUtilities.ShowException(ex, "Raster layer creation issue " + _id, false);
            }
        }

        private object CreateRaster()
        {
            // Returns null when no file exists at AccessPath, and Initialize then adds no graphic.
            if (GeneralUtilities.DoesFileExist(_rasterSet.AccessPath))
                return new BitmapSymbol
                {
                    Source = _rasterSet,
                };
            return null;
        }

        private void CreateFromRaster(BitmapSymbol raster)
        {
            AddGraphic(raster);
        }

        private void AddGraphic(BitmapSymbol raster)
        {
            ESRI.ArcGIS.Client.Graphic graphic = new ESRI.ArcGIS.Client.Graphic();
            IExtent extent = _rasterSet.Extent;
            PictureFillSymbol pictureSymbol = SymbolFactory.PictureFill(raster);
            graphic.Symbol = pictureSymbol;
            // Projects into the map's coordinate system, not into _crs.
            Geometry geometry = GeometryFactory.Envelope(extent, _map.Crs);
            if (geometry == null)
            {
                // Try to get the size
                double size = SymbolFactory.GetSize(pictureSymbol);
                // Fallback placement centres the picture on (0, 0). A size of zero or less keeps
                // geometry null, and the graphic is then added with no geometry.
                Velroren.Production.Gis.Shape.Point center = new Velroren.Production.Gis.Shape.Point(0, 0);
                if (size > 0)
                {
                    // The as cast yields null for any IMap other than the Map wrapper, and the
                    // EsriMap access then throws. Initialize catches that and reports it.
                    ESRI.ArcGIS.Client.Map map = (_map as Map.Map).EsriMap;
                    geometry = GeometryFactory.GetBoundary(map, center, size);
                }
            }
            graphic.Geometry = geometry;
            Graphics.Add(graphic);
        }

        private void SetRenderer(object raster)
        {
            // Read the desired renderer
            if (_rasterSet.Renderer == null)
            {
                SetDefaultRenderer(raster);
                return;
            }
            SetDefaultRenderer(raster);
        }

        private void SetDefaultRenderer(object raster)
        {
            object renderer = GetDefaultRenderer(raster);
            SymbolRenderer = renderer;
        }

        private object GetDefaultRenderer(object raster)
        {
            return null;
        }

        private double GetRasterMin(object raster)
        {
            return -1;
        }

        private double GetRasterMax(object raster)
        {
            return -1;
        }

        #region IBasicLayer
        string IBasicLayer.Id // separate variable for ArcGIS version
        {
            get { return _id; }
            // Copies the id into the ArcGIS ID as well, so both ids stay equal.
            set { _id = value; ID = _id; }
        }
        #endregion

        public void Dispose()
        {
            UnSubscribe();
        }

        private void UnSubscribe()
        {
        }

        /// <summary>
        /// Marks exceptions that MapUtilities counts as ignorable as handled. The handler then
        /// detaches itself, so only the first unhandled exception after Initialize passes through
        /// this check.
        /// </summary>
        private void Dispatcher_UnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            if (e != null)
                if (MapUtilities.IsIgnorableException(e.Exception))
                    e.Handled = true;
            Dispatcher.UnhandledException -= Dispatcher_UnhandledException;
        }
    }
}
