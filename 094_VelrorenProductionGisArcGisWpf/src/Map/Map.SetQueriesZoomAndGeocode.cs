/*
 * Implements the set lookup, zoom and geocoding members of the map wrapper around an ESRI map
 * control. GetSet finds a set by id by testing a chain of per-kind layer collections. The
 * enumeration helpers, GetSets and GetSetNames are all built on that lookup. Zoom requests for
 * every set kind end in ZoomToLayer, which reads the layer's full extent, may pad it on screen for
 * symbols and the status bar, and then zooms. WMS layers whose extent is not yet known are zoomed
 * later through a callback. Geocode and ReverseGeocode store the caller's input and callback in
 * fields before starting an asynchronous request, and the completion handlers read those fields
 * back, so the fields hold one pending request of each kind.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using GisMap = Velroren.Production.Gis.Map;
using GisData = Velroren.Production.Gis.Data;
using GisShape = Velroren.Production.Gis.Shape;
using GisSymbol = Velroren.Production.Gis.Symbol;
using MessageBox = System.Windows.MessageBox;
using ESRI.ArcGIS.Client.Bing;
using ESRI.ArcGIS.Client.Bing.GeocodeService;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using GisLayer = Velroren.Production.Gis.ArcGisWpf.Layer;

namespace Velroren.Production.Gis.ArcGisWpf.Map
{
    internal partial class Map : GisMap.IMapPart
    {
        #region IMap Members

        /// <summary>
        /// Tests each collection in a fixed order and returns the first match, cast to that
        /// collection's layer type, so an id present in two collections resolves to the earlier
        /// one. Returns null when no collection holds the id.
        /// </summary>
        public object GetSet(string id)
        {
            object set = null;

            if (_emptySetSetCollection.Contains(id))
            {
                set = ((GisLayer.EmptySetLayer)_emptySetSetCollection.GetLayer(id)).Set;
                return (set);
            }
            if (_animationSetCollection.Contains(id))
            {
                GisData.IAnimatableSet animationSet = ((GisLayer.AnimatableShapeRecordSetGraphicLayer)_animationSetCollection.GetLayer(id)).AnimatableSet;
                return animationSet;
            }
            if (_shapeRecordSetCollection.Contains(id))
            {
                GisData.ShapeRecordSet shapeRecordSet = ((GisLayer.ShapeRecordSetGraphicLayer)_shapeRecordSetCollection.GetLayer(id)).ShapeRecordSet;
                return shapeRecordSet;
            }
            if (_networkCollection.Contains(id))
            {
                GisData.NetworkSet networkSet = ((GisLayer.NetworkSetGraphicGroupLayer)_networkCollection.GetLayer(id)).Network;
                return networkSet;
            }
            if (_rasterSetCollection.Contains(id))
            {
                GisData.RasterSet rasterSet = ((GisLayer.RasterSetLayer)_rasterSetCollection.GetLayer(id)).RasterSet;
                return rasterSet;
            }
            if (_wrapperSetSetCollection.Contains(id))
            {
                GisData.WrapperSet wrapperSet = ((GisLayer.WrapperSetGraphicLayer)_wrapperSetSetCollection.GetLayer(id)).WrapperSet;
                return wrapperSet;
            }
            if (_animatedRasterSetCollection.Contains(id))
            {
                return (set);
            }
            if (_spatialFileSetCollection.Contains(id)) 
            {
                GisData.SpatialFileSet spatialFileSet = ((GisLayer.SpatialFileGraphicLayer)_spatialFileSetCollection.GetLayer(id)).SpatialFileSet;
                return spatialFileSet;
            }


            if (_mapServiceSetCollection.Contains(id))
            {
                GisData.MapServiceSet mapserviceSet = ((GisLayer.MapServiceSetLayer)this._mapServiceSetCollection.GetLayer(id)).MapServiceSet;
                return mapserviceSet;
            }

            return (set);
        }

        public void RemoveSets()
        {
            // remove map sets but not map layers
            ArrayList names = new ArrayList(_networkCollection.GetList());
            // The names are copied into a new ArrayList first, so RemoveSet can alter the
            // collection without disturbing this loop.
            foreach (string name in names)
            {
                GisLayer.NetworkSetGraphicGroupLayer gisLayer = _networkCollection.GetLayer(name) as GisLayer.NetworkSetGraphicGroupLayer;
                // Entries whose layer is not a network group layer are skipped rather than failing
                // the cast.
                if (gisLayer != null)
                {
                    GisData.NetworkSet set = gisLayer.Network;
                    RemoveSet(set);
                }
            }

            names = new ArrayList(_shapeRecordSetCollection.GetList());
            foreach (string name in names)
            {
                GisLayer.ShapeRecordSetGraphicLayer gisLayer = _shapeRecordSetCollection.GetLayer(name) as GisLayer.ShapeRecordSetGraphicLayer;
                if (gisLayer != null)
                {
                    GisData.ShapeRecordSet set = gisLayer.ShapeRecordSet;
                    RemoveSet(set);
                }
            }

            names = new ArrayList(_mapServiceSetCollection.GetList());
            foreach (string name in names)
            {
                // Only layers of the WMS map-service type are removed in this loop; other layers
                // in the map-service collection stay.
                GisLayer.WMSMapServiceLayer gisLayer = _mapServiceSetCollection.GetLayer(name) as GisLayer.WMSMapServiceLayer;
                if (gisLayer != null)
                {

                    GisData.MapServiceSet set = gisLayer.MapServiceSet;
                    RemoveSet(set);
                }
            }




        }

        /// <summary>
        /// Both events carry a string payload in StringEventArgs.
        /// </summary>
        public event EventHandler<GisData.StringEventArgs> OnMapSetDeleted;
        public event EventHandler<GisData.StringEventArgs> OnMapSetSelected;

        /// <summary>
        /// Handlers are invoked only when at least one is attached, so raising the event with no
        /// subscribers does nothing.
        /// </summary>
        internal virtual void RaiseMapSetSelectedEvent(GisData.StringEventArgs args)
        {
            if (OnMapSetSelected != null)
            {
                OnMapSetSelected(this, args);
            }
        }

        /// <summary>
        /// Gathers names from the shape record, animation, raster and map-service collections in
        /// that order. Each later helper gets the names gathered so far as its exclude list, so an
        /// id found in an earlier collection is not added twice. For example, "roads" in both the
        /// shape and raster collections appears once. Network sets are not gathered here.
        /// </summary>
        public List<string> GetSetNames()
        {
            List<object> sets = new List<object>();
            List<string> setNames = GetShapeRecordSets(sets, null);
            // A copy is taken so that AddRange below grows the running result without changing the
            // first helper's list.
            List<string> noReplySets = new List<string>(setNames);

            setNames = GetAnimationSets(sets, noReplySets);
            noReplySets.AddRange(setNames);

            setNames = GetRasterSets(sets, noReplySets);
            noReplySets.AddRange(setNames);

            setNames = GetMapServiceSets(sets, noReplySets);
            noReplySets.AddRange(setNames);

            return (noReplySets);
        }

        /// <summary>
        /// No extent is computed: the set itself is returned when it implements IExtent, otherwise
        /// null.
        /// </summary>
        public GisShape.IExtent GetSetExtent(object set)
        {
            GisShape.IExtent extent = set as GisShape.IExtent;
            return (extent);
        }

        /// <summary>
        /// Tests the layer types in order and the first match wins. Plugin graphic and element
        /// layers supply an extent directly, while shape-record and wrapper layer envelopes are
        /// converted through GeometryFactory. Any other ESRI GraphicsLayer uses its FullExtent.
        /// </summary>
        public GisShape.IExtent GetLayerExtent(object layer)
        {
            GisShape.IExtent extent = null;
            GraphicsLayer graphicsLayer = layer as GraphicsLayer;
            GisLayer.GraphicLayer gisLayer = layer as GisLayer.GraphicLayer;
            GisLayer.GraphicElementLayer gisElementLayer = layer as GisLayer.GraphicElementLayer;
            GisLayer.ShapeRecordSetGraphicLayer gisRecordLayer = layer as GisLayer.ShapeRecordSetGraphicLayer;
            GisLayer.WrapperSetGraphicLayer gisWrapperLayer = layer as GisLayer.WrapperSetGraphicLayer;

            if (gisLayer != null)
            {
                extent = gisLayer.Extent;
            }
            else if (gisElementLayer != null)
            {
                extent = gisElementLayer.Extent;
            }
            else if (gisRecordLayer != null)
            {
                extent = GeometryFactory.Extent(gisRecordLayer.Extent);
            }
            else if(gisWrapperLayer != null)
            {
                extent = GeometryFactory.Extent(gisWrapperLayer.Extent);
            }
            else if (graphicsLayer != null)
            {
                extent = GeometryFactory.Extent(graphicsLayer.FullExtent);
            }
            else
            {
                // A layer matching none of the types, including null, gets the whole-world box in
                // degrees.
                extent = new GisShape.Extent(-180, -90, 180, 90);
            }
            return (extent);
        }

        /// <summary>
        /// Returns -1 when the object does not implement ISpatialCount, so callers can tell "cannot
        /// count" from a count of zero. Otherwise it delegates to GetCount with the given extent.
        /// </summary>
        public int GetLayerCount(object layer, Velroren.Production.Gis.Shape.IExtent extent)
        {
            int count = -1;
            GisData.ISpatialCount spatialCount = layer as GisData.ISpatialCount;
            if (spatialCount != null)
            {
                count = spatialCount.GetCount(extent);
            }
            return (count);
        }

        /// <summary>
        /// Returns names for a single set kind; a null exclude list is passed, so nothing is
        /// filtered out. A kind with no branch leaves the list empty.
        /// </summary>
        public List<string> GetSetNames(GisData.SetType subtype)
        {
            List<object> exclude = new List<object>();
            List<string> setNames = new List<string>();   
            
            if (subtype == GisData.SetType.ShapeRecordSet)
            {
                setNames = GetShapeRecordSets(exclude, null);
            }
            else if (subtype == GisData.SetType.AnimatableSet)
            {
                setNames = GetAnimationSets(exclude, null);
            }
            else if (subtype == GisData.SetType.NetworkSet)
            {
                setNames = GetNetworkSets(exclude, null);
            }
            else if (subtype == GisData.SetType.RasterSet)
            {
                setNames = GetRasterSets(exclude, null);
            }
            else if (subtype == GisData.SetType.AnimatableRasterSet)
            {
               //  animated rasters are sent though rasterset for now
            }
            else if (subtype == GisData.SetType.MapServiceSet)
            {
                setNames = GetMapServiceSets(exclude, null);
            }
            return (setNames);
        }
        /// <summary>
        /// Performs the same gathering as GetSetNames but returns the set objects in collection
        /// order. The running name list serves only as the exclude list, so a set reachable from
        /// two collections is added once.
        /// </summary>
        public List<object> GetSets()
        {
            List<object> sets = new List<object>();
            List<string> setNames = GetShapeRecordSets(sets, null);
            List<string> noReplySets = new List<string>(setNames);

            setNames = GetAnimationSets(sets, noReplySets);
            noReplySets.AddRange(setNames);

            setNames = GetRasterSets(sets, noReplySets);
            noReplySets.AddRange(setNames);

            setNames = GetMapServiceSets(sets, noReplySets);
            noReplySets.AddRange(setNames);

            return (sets);
        }
        /// <summary>
        /// Fills a new list with the sets of one kind and ignores the names the helper returns.
        /// Unmatched kinds return an empty list.
        /// </summary>
        public List<object> GetSets(GisData.SetType subtype)
        {
            List<object> sets = new List<object>();
            if (subtype == GisData.SetType.ShapeRecordSet)
            {
                GetShapeRecordSets(sets, null);
            }
            else if (subtype == GisData.SetType.AnimatableSet)
            {
                GetAnimationSets(sets, null);
            }
            else if (subtype == GisData.SetType.NetworkSet)
            {
                GetNetworkSets(sets, null);
            }
            else if (subtype == GisData.SetType.RasterSet)
            {
                GetRasterSets(sets, null);
            }
            else if (subtype == GisData.SetType.AnimatableRasterSet)
            {
                // animated rasters are sent though rasterset for now
            }
            else if (subtype == GisData.SetType.MapServiceSet)
            {
                GetMapServiceSets(sets, null);
            }
            return (sets);
        }

        /// <summary>
        /// Resolves each name in the shape record collection through GetSet. The set and the name
        /// are appended only when the set is non-null and the name is not excluded; a null exclude
        /// filters nothing. The list argument is appended to, never cleared. The returned names
        /// line up index for index with the sets this call added. Because GetSet searches every
        /// collection in its own order, a name also held by an earlier collection yields that
        /// collection's set.
        /// </summary>
        private List<string> GetShapeRecordSets(List<object> list, List<string> exclude)
        {
            List<string> setNames = new List<string>();
            List<string> names = _shapeRecordSetCollection.GetList();
            foreach (string name in names)
            {
                object set = GetSet(name);
                if (set != null)
                {
                    if (exclude == null || !exclude.Contains(name))
                    {
                        list.Add(set);
                        setNames.Add(name);
                    }
                }
            }
            return (setNames);
        }

        /// <summary>
        /// Follows the same pattern as GetShapeRecordSets, over the network collection.
        /// </summary>
        private List<string> GetNetworkSets(List<object> list, List<string> exclude)
        {
            List<string> setNames = new List<string>();
            List<string> names = _networkCollection.GetList();
            foreach (string name in names)
            {
                object set = GetSet(name);
                if (set != null)
                {
                    if (exclude == null || !exclude.Contains(name))
                    {
                        list.Add(set);
                        setNames.Add(name);
                    }
                }
            }
            return (setNames);
        }
        /// <summary>
        /// Follows the same pattern as GetShapeRecordSets, over the animation collection.
        /// </summary>
        private List<string> GetAnimationSets(List<object> list, List<string> exclude)
        {
            List<string> setNames = new List<string>();
            List<string> names = _animationSetCollection.GetList();
            foreach (string name in names)
            {
                object set = GetSet(name);
                if (set != null)
                {
                    if (exclude == null || !exclude.Contains(name))
                    {
                        list.Add(set);
                        setNames.Add(name);
                    }
                }
            }
            return (setNames);
        }
        /// <summary>
        /// Follows the same pattern as GetShapeRecordSets, over the raster collection.
        /// </summary>
        private List<string> GetRasterSets(List<object> list, List<string> exclude)
        {
            List<string> setNames = new List<string>();
            List<string> names = _rasterSetCollection.GetList();
            foreach (string name in names)
            {
                object set = GetSet(name);
                if (set != null)
                {
                    if (exclude == null || !exclude.Contains(name))
                    {
                        list.Add(set);
                        setNames.Add(name);
                    }
                }
            }
            return (setNames);
        }
        /// <summary>
        /// Follows the same pattern as GetShapeRecordSets, over the map-service collection.
        /// </summary>
        private List<string> GetMapServiceSets(List<object> list, List<string> exclude)
        {
            List<string> setNames = new List<string>();
            List<string> names = _mapServiceSetCollection.GetList();
            foreach (string name in names)
            {
                object set = GetSet(name);
                if (set != null)
                {
                    if (exclude == null || !exclude.Contains(name))
                    {
                        list.Add(set);
                        setNames.Add(name);
                    }
                }
            }
            return (setNames);
        }




        public void AddGrid()
        {
            throw new NotImplementedException();
        }

        public void AddGrid(GisData.CrsGrid grid)
        {
            throw new NotImplementedException();
        }
        
        public void RemoveGrid()
        {
        }

        public void MoveSet(string name, GisData.MoveLayerPositionType type)
        {
            throw new NotImplementedException();
        }

        public void RenameSet(string oldName, string newName)
        {
            throw new NotImplementedException();
        }

        public void DeSelectSet(string name)
        {
        }

        public bool SingleNetworkSet
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Explicit interface implementation that hands the conversion to GeometryFactory with the
        /// target coordinate system.
        /// </summary>
        GisShape.IShape IMapAction.ConvertShape(GisShape.IShape shape, GisData.CoordinateSystem crs)
        {
            return (GeometryFactory.ConvertShape(shape, crs));
        }

        /// <summary>
        /// Only concrete ShapeRecordSet instances are zoomed; other implementations are ignored.
        /// Nothing happens unless the set's extent is valid. An envelope is then built in the map's
        /// coordinate system, but the matching graphic layer's extent replaces it when that layer
        /// exists. The zoom is made with rate 2.
        /// </summary>
        public void ZoomToSet(GisData.IShapeRecordSet ishapeRecordSet)
        {
            GisData.ShapeRecordSet recordSet = ishapeRecordSet as GisData.ShapeRecordSet;
            if (recordSet != null)
            {
                GisShape.IExtent extent = recordSet.Extent;
                GisLayer.ShapeRecordSetGraphicLayer shapeGraphicLayer = _shapeRecordSetCollection.GetLayer(recordSet.Id) as GisLayer.ShapeRecordSetGraphicLayer;

                if (extent.IsValid())
                {
                    ESRI.ArcGIS.Client.Geometry.Envelope envelope = GeometryFactory.Envelope(extent, GetMapCrs());
                    if (shapeGraphicLayer != null)
                    {
                        envelope = shapeGraphicLayer.Extent;
                    }
                    ZoomToExtent(_esriMap, envelope, 2);
                }
            }
        }


        /// <summary>
        /// Prefers the wrapped map's Crs, then a conversion of the ESRI map's spatial reference,
        /// and falls back to WGS84 when neither is set.
        /// </summary>
        internal GisData.CoordinateSystem GetMapCrs()
        {
            if (_map != null && _map.Crs != null)
            {
                return this._map.Crs;
            }
            if (_esriMap.SpatialReference != null)
            {
                return GeometryFactory.CoordinateSystem(this._esriMap.SpatialReference);
            }
            return GisData.CoordinateSystem.GetWgs84();
        }


        /// <summary>
        /// Zooms to the layer with this name at the default rate of 1, which enables the padding
        /// done in AdjustToView.
        /// </summary>
        public void ZoomToSet(string name)
        {
            ZoomToLayer(name);
        }

        /// <summary>
        /// Passes the caller's rate through; any rate other than 1 skips the padding in
        /// AdjustToView.
        /// </summary>
        public void ZoomToSet(string name, double rate)
        {
            ZoomToLayer(name, rate);
        }

        /// <summary>
        /// The set's Id is used as the layer name and is read directly, so the set must not be
        /// null.
        /// </summary>
        public void ZoomToNetwork(GisData.INetworkSet set)
        {
            ZoomToLayer(set.Id);
        }

        public void ZoomToSet(GisData.IAnimatableShapeRecordSet set)
        {
            ZoomToLayer(set.Id);
        }
        public void ZoomToSet(GisData.IAnimatableRasterSet set)
        {
            ZoomToLayer(set.Id);
        }
        public void ZoomToSet(GisData.IRasterSet set)
        {
            ZoomToLayer(set.Id);
        }
        /// <summary>
        /// Uses rate 1, so ZoomToLayer pads the extent through AdjustToView.
        /// </summary>
        public void ZoomToSet(object set)
        {
            ZoomToSet(set, 1);
        }

        /// <summary>
        /// Casts the object to each known set type, and the first non-null cast decides which Id
        /// names the layer. An object of any other type, or null, does nothing.
        /// </summary>
        public void ZoomToSet(object set, double rate)
        {
            GisData.AnimatableRasterSet animatableRasterSet = set as GisData.AnimatableRasterSet;
            GisData.AnimatableShapeRecordSet animatableShapeRecordSet = set as GisData.AnimatableShapeRecordSet;
            GisData.NetworkSet networkSet = set as GisData.NetworkSet;
            GisData.RasterSet rasterSet = set as GisData.RasterSet;
            GisData.ShapeRecordSet shapeRecordSet = set as GisData.ShapeRecordSet;
            GisData.MapServiceSet mapServiceSet = set as GisData.MapServiceSet;
            GisData.CustomRecordSet customRecordSet = set as GisData.CustomRecordSet;
            GisData.WrapperSet wrapperSet = set as GisData.WrapperSet;

            if (animatableRasterSet != null)
            {
                ZoomToLayer(animatableRasterSet.Id, rate);
            }
            else if (animatableShapeRecordSet != null)
            {
                ZoomToLayer(animatableShapeRecordSet.Id, rate);
            }
            else if (networkSet != null)
            {
                ZoomToLayer(networkSet.Id, rate);
            }
            else if (rasterSet != null)
            {
                ZoomToLayer(rasterSet.Id, rate);
            }
            else if (shapeRecordSet != null)
            {
                ZoomToLayer(shapeRecordSet.Id, rate);
            }
            else if (mapServiceSet != null)
            {
                ZoomToLayer(mapServiceSet.Id, rate);
            }
            else if (customRecordSet != null)
            {
                ZoomToLayer(customRecordSet.Id, rate);
            }
            else if (wrapperSet != null)
            {
                ZoomToLayer(wrapperSet.Id, rate); 
            }
        }

        /// <summary>
        /// Takes the combined full extent of the map from MapUtilities and zooms to it.
        /// </summary>
        public void ZoomToFullExtent()
        {
            Envelope extent = MapUtilities.GetFullExtent(_esriMap);
            MapUtilities.ZoomToExtent(_esriMap, extent);
        }

        /// <summary>
        /// Shows the wait pointer and stores the input text and callback for Geocode_Complete. It
        /// then starts an asynchronous geocode with the token read from the global "BingToken". If
        /// setup throws, the pointer is restored in the catch; otherwise Geocode_Complete restores
        /// it.
        /// </summary>
        public void Geocode(string serviceProviderName, string inputLocation, GisData.GeocodeLocationCallBack geocodeDataCallBack)
        {
            SetMousePointerWait();
            try
            {
                // serviceProviderName not used
                _geocodeInputLocation = inputLocation;
                // Both fields must be set before the request starts, because the completion
                // handler reads them.
                _geocodeLocationCallBack = geocodeDataCallBack;
                string token = GetGlobal("BingToken") as string;

                Geocoder geocoder = new Geocoder(token);
                geocoder.ServerType = ServerType.Staging;
                geocoder.Geocode(inputLocation, Geocode_Complete);
            }
            catch (System.Exception)
            {
                UnSetMousePointerWait();
            }

        }

        /// <summary>
        /// Runs when the geocode request finishes. Restores the pointer, adds a flag marker to the
        /// map for each result and collects each point under its display name. The caller's
        /// callback is then invoked, on failure as well.
        /// </summary>
        private void Geocode_Complete(object sender, GeocodeCompletedEventArgs args)
        {
            UnSetMousePointerWait();
            // A non-null Error discards the result, so the code below takes the failure branch.
            GeocodeResponse response = args.Error == null ? args.Result : null;
            bool success = true;
            // The key comes from the field captured when the request started, so the callback
            // reports the text that was searched.
            string key = _geocodeInputLocation;
            Dictionary<string, GisShape.IShape> dataValues = new Dictionary<string, GisShape.IShape>();

            if (response != null && response.Results.Count != 0)
            {
                int count = 0;
                foreach (GeocodeResult result in response.Results)
                {
                    Graphic graphic = new Graphic();
                    // Retrieve Latitude and Longitude
                    double lon = result.Locations[0].Longitude;
                    double lat = result.Locations[0].Latitude;

                    // Build MapPoint from Lat and Long
                    MapPoint mapPoint = new MapPoint(lon, lat, new ESRI.ArcGIS.Client.Geometry.SpatialReference(4326));
                    // The WGS 84 (WKID 4326) point is passed through GeometryFactory with the
                    // map's _crs. The result, point, is used for zooming, and gisPoint becomes the
                    // marker shape.
                    MapPoint point = GeometryFactory.Point((GisShape.IPoint)
                        GeometryFactory.InternalPoint(mapPoint), _crs);
                    GisShape.Point gisPoint = GeometryFactory.InternalPoint(point);

                    // Each result is drawn with a 32-pixel flag bitmap from the project resources.
                    GisSymbol.BitmapSymbol symbol = new GisSymbol.BitmapSymbol();
                    symbol.BitMap = Properties.Resources.flag_yellow_32;
                    symbol.Size = 32;
                    System.Drawing.Color transparentColor = System.Drawing.Color.FromArgb(0, 0, 211);
                    symbol.TransparentColor = transparentColor;
 
                    GisShape.GraphicShape graphicShape = new GisShape.GraphicShape();
                    graphicShape.Shape = gisPoint;
                    graphicShape.Symbol = symbol;

                    // The shape keeps the display name even when the dictionary key below is made
                    // unique.
                    string shapeName = result.DisplayName;
                    graphicShape.Shape.Name = shapeName;
                    ((IMapGraphics)_mapControl).Add(graphicShape);

                    // add shape to data values
                    if (dataValues.ContainsKey(shapeName))
                    {
                        // Duplicate display names get a GUID suffix so Dictionary.Add does not
                        // throw on a repeated key. For example, two results named "Main St" are
                        // keyed "Main St" and "Main St_<guid>".
                        shapeName = shapeName + "_" + Guid.NewGuid().ToString();
                    }
                    dataValues.Add(shapeName, gisPoint);

                    // Only the first result moves the view; later results just add markers.
                    if (count == 0)
                    {
                        // zoom to the first result
                        ESRI.ArcGIS.Client.Geometry.Envelope envelope = MapUtilities.GetZoomToPointEnvelope(point);
                        // When MapUtilities returns no envelope, the code pans instead, which
                        // centres the point without changing scale.
                        if (envelope != null)
                        {
                            _esriMap.ZoomTo(envelope);
                        }
                        else
                        {
                            _esriMap.PanTo(point);
                        }
                    }
                    count++;
                }
            }
            else
            {
                // There is no response or no result, so dataValues stays empty and the callback
                // still runs with success false.
                success = false;
            }

            // build data values then call back
            if (_geocodeLocationCallBack != null)
            {
                // The callback receives the success flag, the original input text and the
                // name-to-point map.
                _geocodeLocationCallBack(success, key, dataValues);
            }
        }

        /// <summary>
        /// Mirrors Geocode: stores the callback and input shape for ReverseGeocode_Complete,
        /// converts the shape to an ESRI MapPoint and starts the request. shapeLocation is expected
        /// to be a GisShape.Point, because it is cast with "as" before conversion.
        /// </summary>
        public void ReverseGeocode(string serviceProviderName, GisShape.IShape shapeLocation, GisData.ReverseGeocodeLocationCallBack reverseGeocodeDataCallBack)
        {
            SetMousePointerWait();
            try
            {
                _reverseGeocodeLocationCallBack = reverseGeocodeDataCallBack;
                _reverseGeocodeInputShape = shapeLocation;
                string token = GetGlobal("BingToken") as string;

                Geocoder geocoder = new Geocoder(token);
                geocoder.ServerType = ServerType.Staging;
                GisShape.Point point = shapeLocation as GisShape.Point;
                MapPoint mapPoint = GeometryFactory.Point((GisShape.IPoint)point);
                geocoder.ReverseGeocode(mapPoint, ReverseGeocode_Complete);
            }
            catch (System.Exception)
            {
                UnSetMousePointerWait();
            }

        }

        /// <summary>
        /// Uses only the first result's display name. On an error, a null result or an empty result
        /// list, success is false and the location stays "No results". When no callback is
        /// registered, the location is shown through MapUtilities.ShowException instead.
        /// </summary>
        private void ReverseGeocode_Complete(object sender, ReverseGeocodeCompletedEventArgs args)
        {
            UnSetMousePointerWait();
            bool success = true;
            string location = "No results";
            if (args.Error == null && args.Result != null && args.Result.Results.Count != 0)
            {
                GeocodeResult result = args.Result.Results[0];
                location = result.DisplayName;
            }
            else
            {
                success = false;
            }
            if (_reverseGeocodeLocationCallBack != null)
            {
                _reverseGeocodeLocationCallBack(success, _reverseGeocodeInputShape, location);
            }
            else
            {
                MapUtilities.ShowException(null, "Reverse geocode: location=" + location, false);
            }
        }

        /// <summary>
        /// Rate 1 is the default, and it also enables the AdjustToView padding in the overload
        /// below.
        /// </summary>
        public void ZoomToLayer(string name)
        {
            ZoomToLayer(name, 1);
        }

        /// <summary>
        /// Resolves the layer by name and zooms to its FullExtent. Non-ESRI layers and layers with
        /// no full extent are ignored. A WMS layer whose extent is not loaded yet is asked to fetch
        /// it. WmsZoomToLayerDelayed then re-enters this method with the same rate, and by then
        /// FullExtent is set.
        /// </summary>
        public void ZoomToLayer(string name, double rate)
        {
            object layer = GetLayer(name);
            if (layer != null)
            {
                ESRI.ArcGIS.Client.Layer esriLayer = layer as ESRI.ArcGIS.Client.Layer;
                if (esriLayer != null)
                {
                    Envelope envelope = null;
                    GisLayer.WMSMapServiceLayer wmsLayer = esriLayer as GisLayer.WMSMapServiceLayer;
                    if (wmsLayer != null && wmsLayer.FullExtent == null)
                    {
                        // The delegate is stored in a field, so it stays referenced while the
                        // fetch is pending.
                        this._fullExtentDelegate = new GisLayer.WMSMapServiceLayer.FullExtentDelegate(WmsZoomToLayerDelayed);

                        wmsLayer.GetFullExtent(this._fullExtentDelegate, rate);
                        // Returns at once; the zoom happens later in the callback.
                        return;
                    }
                    envelope = esriLayer.FullExtent;
                    if (envelope != null)
                    {
                        // Only the default rate pads the envelope; for example, ZoomToSet(set, 2)
                        // zooms to the raw extent.
                        if (rate == 1)
                        {
                            envelope = this.AdjustToView(_esriMap, esriLayer, envelope);
                            
                        }
                        ZoomToExtent(_esriMap, envelope, rate);
                    }
                }
            }
        }

        /// <summary>
        /// Callback target for WMSMapServiceLayer.GetFullExtent that reruns ZoomToLayer for the
        /// name and rate it reports.
        /// </summary>
        private void WmsZoomToLayerDelayed(string name, double rate) 
        {
            ZoomToLayer(name, rate);
        }

        /// <summary>
        /// Widens a layer envelope so that point symbols on its edges and the status bar do not
        /// hide features. The corners are projected to screen pixels and pushed outward by half the
        /// symbol size, scaled by a size ratio, with extra status bar height at the bottom. They
        /// are then projected back to map units. If either corner cannot be mapped back, the
        /// converted envelope is returned without padding.
        /// </summary>
        private Envelope AdjustToView(ESRI.ArcGIS.Client.Map esriMap, ESRI.ArcGIS.Client.Layer layer, Envelope envelope)
        {
            // The envelope is first converted to the map's spatial reference, so the screen
            // projection uses matching units.
            envelope = GeometryFactory.Envelope(envelope, GeometryFactory.CoordinateSystem(esriMap.SpatialReference));
            double xOffset = 0;
            double yOffset = 0;
            int symbolHalf = this.GetSymbolSize(layer) / 2;

            double xMax = envelope.XMax;
            double xMin = envelope.XMin;
            double yMax = envelope.YMax;
            double yMin = envelope.YMin;

            // The ratio compares mean side lengths. For example, an envelope with width plus
            // height of 2000 against a view with 4000 gives 0.5, so a 16-pixel symbol (half 8)
            // adds 4 pixels per edge.
            double mapMeters = (esriMap.Extent.Width + esriMap.Extent.Height) / 2;
            double envMeters = (envelope.Width + envelope.Height) / 2;
            double ratio = envMeters / mapMeters;

            // lowerPoint is the upper-left corner (xMin, yMax) and higherPoint the lower-right
            // (xMax, yMin), because screen Y grows downward. Subtracting from the first and adding
            // to the second moves both corners outward.
            MapPoint lowerPoint = new MapPoint(xMin, yMax);
            MapPoint higherPoint = new MapPoint(xMax, yMin);

            Point pOnScreenLower = esriMap.MapToScreen(lowerPoint);
            Point pOnScreenHigher = esriMap.MapToScreen(higherPoint);

            // Both offsets are zero, so the padding comes from the symbol half-size and the ratio
            // alone.
            double numOfPixels = (double)(symbolHalf + xOffset) * ratio;

            pOnScreenLower.X = pOnScreenLower.X - numOfPixels;
            pOnScreenHigher.X = pOnScreenHigher.X + numOfPixels;

            StatusBar.StatusBar statusBar = this.StatusBarPart as StatusBar.StatusBar;
            double statusBarHeight = 0;
            if (statusBar != null)
            {
                statusBarHeight = statusBar._mapViewModel.StatusBarHeight;
            }

            double numOfPixelsHeight = (double)(statusBarHeight + yOffset) * ratio;
            // The status bar height is added only at the bottom edge, scaled by the same ratio as
            // the symbol padding.
            pOnScreenHigher.Y = pOnScreenHigher.Y + numOfPixelsHeight + numOfPixels;
            pOnScreenLower.Y = pOnScreenLower.Y - numOfPixels;

            // Get modified FullExtent Data
            lowerPoint = esriMap.ScreenToMap(pOnScreenLower);
            higherPoint = esriMap.ScreenToMap(pOnScreenHigher);

            // ScreenToMap can return null; in that case the padded corners are dropped.
            if (higherPoint != null && lowerPoint != null)
            {
                // The arguments are xMin from the upper-left X, yMin from the lower-right Y, xMax
                // from the lower-right X and yMax from the upper-left Y. The envelope's own
                // coordinate system is kept.
                GisShape.Extent extent = new GisShape.Extent(
                    GeometryFactory.CoordinateSystem(envelope.SpatialReference), lowerPoint.X, higherPoint.Y, higherPoint.X, lowerPoint.Y);
                envelope = GeometryFactory.Envelope(extent);
            }
            return envelope;
        }
        #endregion
    }
}
