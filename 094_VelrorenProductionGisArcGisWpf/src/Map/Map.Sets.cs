/*
 * Manages the map's data sets (raster, network, animation, map service, empty and other kinds) by
 * wrapping each one in an ESRI layer and tracking it in a collection for its kind. AddSet(object)
 * records the set's id in _existingSets and sends the set to a typed overload by its runtime type.
 * Each typed overload makes sure the set has an id, removes any layer already under that id,
 * builds the wrapper layer, stores it in its collection and passes it to AddLayer, which puts it
 * on the ESRI map and indexes it in _layers by ID. Network and animation sets are re-queued on the
 * map's dispatcher until IsReady is set by the initialization-succeeded handler. DeleteSet
 * reverses an add: it disposes the wrapper, drops it from its collection, optionally deletes the
 * map layer and raises OnMapSetDeleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using ESRI.ArcGIS.Client.Toolkit;
using Velroren.Production.Gis.Animation;
using Velroren.Production.Gis.ArcGisWpf.Data;
using Velroren.Production.Gis.ArcGisWpf.Layer;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.StatusBar;
using Velroren.Production.Gis.Utilities;
using System.Windows.Threading;
using Velroren.Production.Gis.Map;

namespace Velroren.Production.Gis.ArcGisWpf.Map
{
    internal partial class Map : IMap
    {

        #region Event

        /// <summary>
        /// Runs when a map-service layer finishes initializing. It marks the map ready, which lets
        /// deferred network and animation adds go ahead, and clears the wait cursor. It then either
        /// hands off to the server-layer path or zooms to the layer's extent.
        /// </summary>
        private void mapServiceSetLayer_OnInitializationSucceeded(object sender, ValueEventArgs<object> e)
        {
            IsReady = true;
            UnSetMousePointerWait();

            var ml = sender as MapServiceSetLayer;
            // SERVER-class services that are not REST skip the zoom below and go through
            // serverLayer_Initialized instead, with null event arguments.
            if (ml.MapServiceSet.ServiceClass == MapServiceClass.SERVER && ml.MapServiceSet.ServiceType != MapServiceType.Rest)
            {
               serverLayer_Initialized(sender, null);
               return;
            }

          
            // A null extent leaves the current view unchanged.
            Envelope extent = ml.GetExtent();
            if (extent !=null)
            {
                // Reprojection is only attempted when other layers already exist and the extent's
                // WKID differs from the map's. When this is the only layer, its extent is used as
                // it is.
                if(_esriMap.Layers.Count>1 &&  extent.SpatialReference.WKID !=_esriMap.SpatialReference.WKID)
                {
                   // The envelope is turned into an IExtent and rebuilt as an envelope in the
                   // map's coordinate system, so the zoom target matches the map's units.
                   IExtent layerExtent= GeometryFactory.Extent(extent);
                   extent=GeometryFactory.Envelope(layerExtent, new  CoordinateSystem  (_esriMap.SpatialReference.WKID));
                }
              
               MapUtilities.ZoomToExtent(_esriMap, extent);
            }

        }

        #endregion EVent


        #region MapService

        /// <summary>
        /// Registers the wrapper in _mapServiceSetCollection first, so the DeleteSet lookups find
        /// it whichever branch follows. The name parameter is not used here.
        /// </summary>
        private void AddMapServiceSetLayer(MapServiceSetLayer mapServiceSetLayer, String name)
        {
            _mapServiceSetCollection.Add(mapServiceSetLayer);

            // A layer takes the server path when its class is SERVER or Geocode and its type is
            // anything other than Rest. For example, a Geocode service of type Rest is added as an
            // ordinary layer.
            var isServerLayer = (mapServiceSetLayer.MapServiceSet.ServiceClass == MapServiceClass.SERVER
                || mapServiceSetLayer.MapServiceSet.ServiceClass == MapServiceClass.Geocode)
                && !(mapServiceSetLayer.MapServiceSet.ServiceType == MapServiceType.Rest);

            if (isServerLayer)
            { 
                // Both initialization handlers are detached so this layer's initialization no
                // longer reaches the handlers in this file. The service's XML goes to Load instead
                // of the layer object being added directly.
                mapServiceSetLayer.OnInitializationSucceeded -= this.mapServiceSetLayer_OnInitializationSucceeded;
                mapServiceSetLayer.OnInitializationFailed -= this.mapServiceSetLayer_OnInitializationFailed;
                this.Load(mapServiceSetLayer.MapServiceSet.Xml);
            }


            else
            {
                // AddKinLayer casts to an ESRI layer, so a Layer value that is not one is dropped
                // silently.
                AddKinLayer(mapServiceSetLayer.Layer);
            }

            
        }

        #endregion
   


        #region ShapeRecordSet

        /// <summary>
        /// The graphic layer is added before its label layer, so the labels enter the map's layer
        /// list after the shapes they belong to.
        /// </summary>
        private void AddShapeRecordSetGraphicLayer(ShapeRecordSetGraphicLayer shapeRecordSetGraphicLayer, String name)
        {
            _shapeRecordSetCollection.Add(shapeRecordSetGraphicLayer);
            AddKinLayer(shapeRecordSetGraphicLayer);

            //add label layer
            AddLayer(shapeRecordSetGraphicLayer.LabelLayer as ESRI.ArcGIS.Client.Layer);

        }


        #endregion

        #region RasterSet


        /// <summary>
        /// Unlike the network and animation overloads, this one does not wait for IsReady.
        /// </summary>
        public void AddSet(RasterSet rasterSet)
        {

            if (rasterSet == null)
            {
                return;
            }

            String name = rasterSet.Id;
            // A null or empty id is replaced by a generated name with the "Raster" prefix. The
            // name is written back to the set so later lookups by rasterSet.Id find this layer.
            if (name == null || name.Length == 0)
            {
                name = MapUtilities.GetUniqueName("Raster");
                rasterSet.Id = name;
            }

            //replace layer if there is a layer with same id
            if (HasMapLayer(_esriMap, name))
            {
                DeleteLayer(name);
            }

            // The wrapper receives the raster collection as well as the map.
            var rasterSetLayer = new RasterSetLayer(this, rasterSet,_rasterSetCollection);

            AddRasterSetLayer(rasterSetLayer, name);
            // The newly added set becomes the active layer.
            ActiveLayer = rasterSetLayer;

        }

        private void AddRasterSetLayer(RasterSetLayer rasterSetLayer, String name)
        {
            _rasterSetCollection.Add(rasterSetLayer);

            AddLayer(rasterSetLayer);

        }

        #endregion


        /// <summary>
        /// Accepts any object. Anything that is not an ESRI layer becomes null after the cast, and
        /// AddLayer then ignores it.
        /// </summary>
        private void AddKinLayer(object kinLayer)
        {
            AddLayer(kinLayer as ESRI.ArcGIS.Client.Layer);
        }

        /// <summary>
        /// Common entry point that puts a wrapper layer on the map. A null layer is ignored.
        /// </summary>
        private void AddLayer(ESRI.ArcGIS.Client.Layer layer)
        {
            if (layer == null)
            {
                return;
            }

            try
            {
                // The layer is added to the map before the first-layer setup, because SetCrs reads
                // the map's spatial reference.
                _esriMap.Layers.Add(layer);
                // Coordinate system and units are set up once, for the first layer that adds
                // without an exception. Later layers never repeat this.
                if (_firstLayer)
                {
                    _firstLayer = false;

                    SetCrs();
                    SetUnit();
                }

                // _layers is written through the indexer, so a second layer with the same ID
                // overwrites the entry rather than adding a duplicate. HasMapLayer reads this
                // dictionary.
                _layers[layer.ID] = layer;
                //listen to the layer property change event
                layer.PropertyChanged += layer_PropertyChanged;

                // Runs after every add, so graphic layers are restacked each time a layer of any
                // kind arrives.
                MoveGraphicLayersToTop();

            }
            catch (Exception e)
            {
                // A failure is reported in a message and in the added-failed event. Which of the
                // steps above have already run depends on where the exception occurred.
                MapUtilities.ShowException(null, "Cannot add layer: " + e.Message, false);
                var mapEventArgs = new StringEventArgs(layer.ID);
                RaiseMapLayerAddedFailedEvent(mapEventArgs);
            }


        }
        /// <summary>
        /// Forwards only changes to the Visible property, as an (ID, Visible) tuple, for example
        /// ("roads", false). Every other property change is ignored.
        /// </summary>
        void layer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var layer = (ESRI.ArcGIS.Client.Layer)sender;
            if (e.PropertyName == "Visible")
            {

                var tuple1 = new Velroren.Production.Gis.Data.Tuple(layer.ID, layer.Visible);
                var args = new ValueEventArgs<Velroren.Production.Gis.Data.Tuple>(tuple1);
                RaiseMapLayerVisibilityChangedEvent(args);


            }
        }
   
        /// <summary>
        /// Resets the full and initial extents to the standard world extent for Web Mercator or
        /// WGS84. A null reference or any other WKID leaves both extents unchanged.
        /// </summary>
        private void ResetExtents(SpatialReference spatialReference)
        {
            
           
                //for _initial and _full extent
                if (spatialReference != null)
                {

                    //for 102100 and 3857 will use the "standard" extent for map
                    if (spatialReference.WKID == CoordinateSystem.WEBMERCATOR)
                    { 
                        // The full extent and the initial extent get separate WebMercatorExtent()
                        // calls.
                        _fullExtent = GeometryFactory.WebMercatorExtent();


                        //#3923 send the initial extent for 3857 as well. To address display issues for very large servgroup images, after refresh self group and zoomin.
                         _initialExtent = GeometryFactory.WebMercatorExtent();
                    }
                    else if (spatialReference.WKID == CoordinateSystem.WGS84)
                    {

                        // The WGS84 case sets the full and initial extents the same way, each from
                        // its own Wgs84Extent() call.
                        _fullExtent = GeometryFactory.Wgs84Extent();
                        _initialExtent = GeometryFactory.Wgs84Extent();
                    }
                
                }

            
        }

       

        /// <summary>
        /// Returns true only when the layer has a spatial reference and its WKID equals
        /// coordinateSystem.Code. A layer with no spatial reference is never treated as equal.
        /// </summary>
        private Boolean IsLayerSpatialReferenceEqual(ESRI.ArcGIS.Client.Layer layer, CoordinateSystem coordinateSystem)
        {
            Boolean isEqual = true;
            SpatialReference spatialReference = layer.SpatialReference;
            if (spatialReference != null)
            {
                int code = coordinateSystem.Code;
                isEqual = spatialReference.WKID == code;
            }
            else
            {
                isEqual = false;
            }

            return isEqual;
        }

        #region crs
        /// <summary>
        /// Converts the map's current spatial reference into a CoordinateSystem. Any exception is
        /// swallowed, so on failure _crs, the status bar and listeners keep their previous state
        /// and no change event is raised.
        /// </summary>
        private void SetCrs()
        {
            try
            {
                CoordinateSystem  crs= GeometryFactory.CoordinateSystem(_esriMap.SpatialReference);
                SetCrs(crs);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Stores the CRS, shows its Id in the status bar and notifies listeners. The event is
        /// raised with null as its first argument.
        /// </summary>
        private void SetCrs(CoordinateSystem crs)
        {

          _crs = crs;
            ((IStatusBarInfo)_statusBar).Crs = crs.Id;

            RaiseMapCrsChangedEvent(null, new EventArgs());
        }


        /// <summary>
        /// Rebuilds the unit info from the map control and updates the scale bar and the status-bar
        /// units to match.
        /// </summary>
        private void SetUnit()
        {
            
            _mapUnit = new MapUnit(_mapControl);

         
            // With latitude/longitude units the scale bar is made fully transparent. It stays in
            // the layout but cannot be seen. Any other unit shows it at full opacity.
            if (_mapUnit.Unit == Unit.LatLon)
            {
                (_mapControl as MapControlArcGisWpf).Scalebar.Opacity = 0d;
            }
            else
            {
                (_mapControl as MapControlArcGisWpf).Scalebar.Opacity = 1d;
            }

            // The status bar is refreshed after _mapUnit is replaced, so it reads the new unit.
            _statusBar.setUnits();
            
   
        }

        #endregion

        #region map layer

        /// <summary>
        /// Checks only the _layers dictionary filled by AddLayer. The esriMap argument is not
        /// consulted. A null name returns false without a lookup.
        /// </summary>
        private Boolean HasMapLayer(ESRI.ArcGIS.Client.Map esriMap, String name)
        {
            Boolean hasLayer = false;


            if (name != null)
            {

                hasLayer = _layers.ContainsKey(name);
            }

            return hasLayer;
        }

       
        #endregion


        #region NetworkSet

        /// <summary>
        /// Adds a network set as a graphic group layer. The layer is seeded with an extent derived
        /// from the current view.
        /// </summary>
        public void AddSet(NetworkSet networkSet)
        {

            if (networkSet == null)
            {
                return;
            }


            //
            // GIS-5212 Cannot add ArcGisWpf network set if the map does not finish loading. The problem happens in case for instance if the first network is to redisplay after previously been undisplayed
            //
            if (!IsReady)
            {
                _esriMap.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new AddSetDelegate(AddSet), networkSet);
                return;
            }           

            
            String name = networkSet.Id;
            // Ids are generated the same way as for rasters, here with the "Network" prefix.
            if (name == null || name.Length == 0)
            {
                name = MapUtilities.GetUniqueName("Network");
                networkSet.Id = name;
            }

            //replace layer if there is a layer with same id
            if (HasMapLayer(_esriMap, name))
            {
                DeleteLayer(name);
            }

           
            // The valid part of the current extent is expressed in the map's CRS, passed to
            // MapUtilities.Expand with factors of 0.8 on both axes, and converted to an IExtent
            // for the layer.
            Envelope extent = GeometryFactory.Envelope(this.CurrentExtent.ValidExtent, this.GetMapCrs());
            extent = MapUtilities.Expand(extent, 0.8, 0.8 );
            IExtent extent3 = GeometryFactory.Extent(extent);

     

            // Besides the extent, the layer gets the network and shape-record collections.
            NetworkSetGraphicGroupLayer networkSetGraphicLayer = new NetworkSetGraphicGroupLayer(this, networkSet,_networkSetCollection, _shapeRecordSetCollection, extent3);
            AddNetworkSetGraphicLayer(networkSetGraphicLayer, name);
            ActiveLayer = networkSetGraphicLayer;

        }

        /// <summary>
        /// Stores the layer in _networkSetCollection. DeleteSet checks for network sets in
        /// _networkCollection.
        /// </summary>
        private void AddNetworkSetGraphicLayer(NetworkSetGraphicGroupLayer networkSetGraphicLayer, String name)
        {
            _networkSetCollection.Add(networkSetGraphicLayer);
            AddLayer(networkSetGraphicLayer);

        }
        #endregion

        #region AnimationSet
        /// <summary>
        /// Follows the network pattern: a null set is ignored, and the call re-queues itself on the
        /// dispatcher until IsReady. Missing ids get the generic "Layer" prefix.
        /// </summary>
        public void AddSet(AnimatableShapeRecordSet animationSet)
        {
            if (animationSet == null)
            {
                return;
            }

            if (!IsReady)
            {
                
                _esriMap.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new AddSetDelegate(AddSet), animationSet);
                return;
            }

            String name = animationSet.Id;
            if (name == null || name.Length == 0)
            {
                name = MapUtilities.GetUniqueName("Layer");
                animationSet.Id = name;
            }

            //replace layer if there is a layer with same id
            if (HasMapLayer(_esriMap, name))
            {
                DeleteLayer(name);
            }


            AnimatableShapeRecordSetGraphicLayer animationLayer = new AnimatableShapeRecordSetGraphicLayer(this, animationSet);
                
            AddAnimatableShapeRecordSetGraphicLayer(animationLayer, name);
            ActiveLayer = animationLayer;

        }

        /// <summary>
        /// The most recently added animation layer becomes the map's animation player, replacing
        /// any earlier one.
        /// </summary>
        private void AddAnimatableShapeRecordSetGraphicLayer(AnimatableShapeRecordSetGraphicLayer animatableShapeRecordSetGraphicLayer, String name)
        {
            _animationSetCollection.Add(animatableShapeRecordSetGraphicLayer);
            AddKinLayer(animatableShapeRecordSetGraphicLayer);
            _animationPlayer = (IAnimationPlayer)animatableShapeRecordSetGraphicLayer;

            // SetFirst is called only after the layer has been handed to the map.
            animatableShapeRecordSetGraphicLayer.SetFirst();
        }

        /// <summary>
        /// Empty body: the call returns without changing the map.
        /// </summary>
        public void ReplaceSet(AnimatableShapeRecordSet set)
        {
            
        }

        /// <summary>
        /// Removes a set by id through DeleteSet, which also drops the id from _existingSets.
        /// </summary>
        public void RemoveSet(String name)
        {
            DeleteSet(name);
        }
        public void AddSet(AnimatableRasterSet set)
        {

        }

        public void ReplaceSet(AnimatableRasterSet set)
        {


        }

        #endregion



        /// <summary>
        /// Generic add that dispatches on runtime type. The first matching check wins, so the order
        /// of the checks decides the handler for any type that passes more than one of them. An
        /// object that matches none is only recorded.
        /// </summary>
        public void AddSet(object set)
        {
            // The set is read as an IIdentifier for its Id.
            var rs = set as IIdentifier;

            // The id is recorded as it stands before dispatch. An id that a typed overload
            // generates later is not the one recorded here.
            if (!_existingSets.Contains(rs.Id))
            {
                _existingSets.Add(rs.Id);
            }


            if (set is ShapeRecordSet)
            {
                AddSet(set as ShapeRecordSet);
            }
            else if (set is NetworkSet)
            {
                AddSet(set as NetworkSet);
            }
            else if (set is AnimatableShapeRecordSet)
            {
                AddSet(set as AnimatableShapeRecordSet);
            }
            else if (set is RasterSet)
            {
                AddSet(set as RasterSet);
            }
            else if (set is AnimatableRasterSet)
            {
                AddSet(set as AnimatableRasterSet);
            }
            else if (set is MapServiceSet)
            {
                AddMapServiceSet(set as MapServiceSet);
            }
            else if (set is SpatialFileSet)
            {
                AddSpatialFileSet(set as SpatialFileSet);
            }
            else if (set is CustomRecordSet)
            {
                AddCustomRecordSet(set as CustomRecordSet);
            }
            else if (set is WrapperSet)
            {
                AddWrapperSet(set as WrapperSet);
            }
            else if (set is EmptySet)
            {
                AddEmptySet(set as EmptySet);
            }
        }

        #region Empty Set

        /// <summary>
        /// Same id handling as the other kinds, with the "EmptySet" prefix.
        /// </summary>
        private void AddEmptySet(EmptySet emptySet)
        {

            String name = emptySet.Id;
            if (name == null || name.Length == 0)
            {
                name = MapUtilities.GetUniqueName("EmptySet");
                emptySet.Id = name;
            }

            //replace layer if there is a layer with same id
            if (HasMapLayer(_esriMap, name))
            {
                DeleteLayer(name);
            }

           
            EmptySetLayer emptySetLayer = new EmptySetLayer(emptySet);
            // The layer's own Id is passed on, not the local name.
            AddEmptySetLayer(emptySetLayer, emptySetLayer.Id);
            ActiveLayer = emptySetLayer;

        }

        private void AddEmptySetLayer(EmptySetLayer emptySetLayer, String name)
        {
            _emptySetSetCollection.Add(emptySetLayer);
            AddLayer(emptySetLayer);

        }

        #endregion

        /// <summary>
        /// Dispatches replacement for network, raster, shape-record and map-service sets. Other
        /// objects, and null, are ignored.
        /// </summary>
        public void ReplaceSet(object set)
        {
            var networkSet = set as NetworkSet;
            var rasterSet = set as RasterSet;
            var setShapeRecordSet = set as ShapeRecordSet;
            var mapServiceSet = set as MapServiceSet;

            if (networkSet != null)
            {
                ReplaceSet(networkSet);
            }
            else if (rasterSet != null)
            {
                ReplaceSet(rasterSet);
            }
            else if (setShapeRecordSet != null)
            {
                ReplaceSet(setShapeRecordSet);
            }
            else if (mapServiceSet != null)
            {
                ReplaceSet(mapServiceSet);
            }
        }
        #region replace set

        /// <summary>
        /// Replacement is a full delete followed by an add through the typed AddSet, not
        /// AddSet(object). The id therefore leaves _existingSets and is not added back.
        /// </summary>
        public void ReplaceSet(NetworkSet networkSet)
        {
            String name = networkSet.Id;
            // The result of this check is discarded.
            HasMapLayer(_esriMap, name);
            DeleteSet(name);

            AddSet(networkSet);

        }

        private Boolean IsNetworkSetLayer(String name)
        {
            return _networkCollection.GetLayer(name) != null;
        }
        
        /// <summary>
        /// Removes the id from _existingSets before tearing down the wrapper layers, so afterwards
        /// HasSet depends only on the collections.
        /// </summary>
        private void DeleteSet(String name)
        {
            if (_existingSets.Contains(name))
            {
                _existingSets.Remove(name);
            }

            DeleteSet(name, true);
        }

        /// <summary>
        /// Each kind is tested separately, not with else-if, so a name found in several collections
        /// is torn down in each and raises a deleted event for each. deleteLayer lets a caller keep
        /// the map layer when removal is handled elsewhere.
        /// </summary>
        private void DeleteSet(string name, bool deleteLayer)
        {
            if (IsEmptySet(name))
            {
                // The `as` cast means only an EmptySetLayer is disposed here.
                var layer = _emptySetSetCollection.GetLayer(name) as EmptySetLayer;
                if (layer != null) ((IDisposable)layer).Dispose();
                _emptySetSetCollection.Remove(name);

                //for empty set, no delete layer event in deleteLayer(name),ShapeRecordSet is self-defined layer
                if (deleteLayer)
                {
                    DeleteLayer(name);
                }

                this.RaiseMapSetDeletedEvent(new StringEventArgs(name));
            }


            if (IsSpatialFileSetLayer(name))
            {
                // The wrapper is disposed before it leaves the collection. The explicit
                // IDisposable cast requires the stored layer to implement IDisposable.
                var layer = _spatialFileSetCollection.GetLayer(name);
                if (layer != null) ((IDisposable)layer).Dispose();
                var _ = _spatialFileSetCollection.GetLayer(name);
                _spatialFileSetCollection.Remove(name);

               //for special layer, no delete layer event in deleteLayer(name)
               if (deleteLayer)
               {
                   DeleteLayer(name);
               }

               this.RaiseMapSetDeletedEvent(new StringEventArgs(name));
            }

            if (IsShapeRecordSetLayer(name))
            {
                // Same sequence as the previous block: dispose, remove, optionally delete the map
                // layer, raise the event.
                var layer = _shapeRecordSetCollection.GetLayer(name);
                if (layer != null) ((IDisposable)layer).Dispose();
                var _ = _shapeRecordSetCollection.GetLayer(name);
                _shapeRecordSetCollection.Remove(name);

              //for special layer, no delete layer event in deleteLayer(name)
              if (deleteLayer)
              {
                  DeleteLayer(name);
              }

                 this.RaiseMapSetDeletedEvent(new StringEventArgs(name));
            }

            if (IsNetworkSetLayer(name))
            {
                // Network teardown works on _networkCollection.
                var layer = _networkCollection.GetLayer(name);
                if (layer != null) ((IDisposable)layer).Dispose();
                var _ = _networkCollection.GetLayer(name);
                _networkCollection.Remove(name);

               //for special layer, no delete layer event in deleteLayer(name)
                if (deleteLayer)
                {
                    DeleteLayer(name);
                }

                this.RaiseMapSetDeletedEvent(new StringEventArgs(name));
            }

            if (IsRasterSetLayer(name))
            {
                var layer = _rasterSetCollection.GetLayer(name);
                if (layer != null) ((IDisposable)layer).Dispose();
                var _ = _rasterSetCollection.GetLayer(name);
                _rasterSetCollection.Remove(name);

               //for special layer, no delete layer event in deleteLayer(name)
                if (deleteLayer)
                {
                    DeleteLayer(name);
                }

                  this.RaiseMapSetDeletedEvent(new StringEventArgs( name));
            }


            if (IsMapServiceSetLayer(name))
            {
                var layer = _mapServiceSetCollection.GetLayer(name);
                if (layer != null) ((IDisposable)layer).Dispose();
                var _ = _mapServiceSetCollection.GetLayer(name);
                _mapServiceSetCollection.Remove(name);

               //for special layer, no delete layer event in deleteLayer(name)
                if (deleteLayer)
                {
                    DeleteLayer(name);
                }

                this.RaiseMapSetDeletedEvent(new StringEventArgs(name));
            }
           
            
            if (IsAnimationSetLayer(name))
            {
                // Uses `as IDisposable`, so a layer that does not implement it is skipped instead
                // of cast.
                var layer = _animationSetCollection.GetLayer(name) as IDisposable;
                if (layer != null) layer.Dispose();
                _animationSetCollection.Remove(name);

               //for special layer, no delete layer event in deleteLayer(name)
                if (deleteLayer)
                {
                    DeleteLayer(name);
                }

                this.RaiseMapSetDeletedEvent(new StringEventArgs(name));
            }

            if (IsWrapperSetLayer(name))
            {

                var layer = _wrapperSetSetCollection.GetLayer(name);
                if (layer != null) ((IDisposable)layer).Dispose();

                var _ = _wrapperSetSetCollection.GetLayer(name);
                _wrapperSetSetCollection.Remove(name);

               //for special layer, no delete layer event in deleteLayer(name)
                if (deleteLayer)
                {
                    DeleteLayer(name);
                }

                this.RaiseMapSetDeletedEvent(new StringEventArgs(name));
            }
        }

        /// <summary>
        /// Copies the delegate to a local so the null check and the invocation see the same handler
        /// list, even if a subscriber detaches in between.
        /// </summary>
        internal virtual void RaiseMapSetDeletedEvent(StringEventArgs args)
        {
            var handler = OnMapSetDeleted;
            if (handler != null) handler(this, args);
        }


        public void ReplaceSet(RasterSet rasterSet)
        {
            String name =  rasterSet.Id;
            HasMapLayer(_esriMap, name);
            DeleteSet(name);

            AddSet(rasterSet);

        }

        public void ReplaceSet(ShapeRecordSet shapeRecordSet)
        {
            var name = shapeRecordSet.Id;

            HasMapLayer(_esriMap, name);
            DeleteSet(name);
            AddSet(shapeRecordSet);
        }
       
        private Boolean IsSpatialFileSetLayer(String name)
        {
            return _spatialFileSetCollection.GetLayer(name) != null;
        }

        private Boolean IsShapeRecordSetLayer(String name)
        {
            return _shapeRecordSetCollection.GetLayer(name) != null;
        }

        private Boolean IsMapServiceSetLayer(String name)
        {
            return _mapServiceSetCollection.GetLayer(name) != null;
        }
        private Boolean IsEmptySet(String name)
        {
            return _emptySetSetCollection.GetLayer(name) != null;
        }
        private Boolean IsWrapperSetLayer(String name)
        {
            return _wrapperSetSetCollection.GetLayer(name) != null;
        }

        public void ReplaceSet(MapServiceSet mapServiceSet)
        {
            String name = mapServiceSet.Id;
            HasMapLayer(_esriMap, name);
            DeleteSet(name);

            AddSet(mapServiceSet);

        }
        /// <summary>
        /// Dispatches removal by type, checking wrapper and spatial-file sets first. Map-service
        /// sets are removed by id through RemoveSet(String). Other objects and null are ignored.
        /// </summary>
        public void RemoveSet(object set)
        {
            var ns = set as NetworkSet;
            var rs = set as RasterSet;
            var shapeRecordSet = set as ShapeRecordSet;
            var ms = set as MapServiceSet;
            var emptySet = set as EmptySet;
            var spatialFileSet = set as SpatialFileSet;
            var wrapperSet =set as WrapperSet ;

            if (wrapperSet != null)
            {
                RemoveSet(wrapperSet );
            }
            else if (spatialFileSet != null)
            {
                RemoveSet(spatialFileSet);
            }
            else if (ns != null)
            {
                RemoveSet(ns);
            }
            else if (rs != null)
            {
                RemoveSet(rs);
            }
            else if (shapeRecordSet != null)
            {
                RemoveSet(shapeRecordSet);
            }
            else if (ms != null)
            {
                RemoveSet(ms.Id);
            }
            else if (emptySet != null)
            {
                RemoveSet(emptySet);
            }

        }
        
        #endregion


        #region set active

        /// <summary>
        /// The animatable types are tested before the plain ones. Each typed overload reduces the
        /// set to its Id and selects through SelectSet(String).
        /// </summary>
        public void SelectSet(object set)
        {
            var ars = set as AnimatableRasterSet;
            var ashs = set as AnimatableShapeRecordSet;
            var ns = set as NetworkSet;
            var rs = set as RasterSet;
            var shapeRecordSet = set as ShapeRecordSet;
            var ms = set as MapServiceSet;


            if (ars != null)
            {
                SelectSet(ars);
            }
            else if (ashs != null)
            {
                SelectSet(ashs);
            }
            else if (ns != null)
            {
                SelectSet(ns);
            }
            else if (rs != null)
            {
                SelectSet(rs);
            }
            else if (shapeRecordSet != null)
            {
                SelectSet(shapeRecordSet);
            }
            else if (ms != null)
            {
                SelectSet(ms);
            }

        }

       


        /// <summary>
        /// Looks the layer up by name and selects it only if the result is an ESRI layer. An
        /// unknown name does nothing.
        /// </summary>
        public void SelectSet(String name)
        {
            var layer = GetLayer(name) as ESRI.ArcGIS.Client.Layer;
            if (layer != null)
            {
                SelectLayer(layer);
            }
        }

        public void SelectSet(ShapeRecordSet set)
        {
            if (set != null)
            {
                var name = set.Id;
                SelectSet(name);
            }
        }

        public void SelectSet(NetworkSet set)
        {
            if (set != null)
            {
                var name = set.Id;
                SelectSet(name);
            }
        }

    
        public void SelectSet(AnimatableShapeRecordSet set)
        {
            if (set != null)
            {
                var name = set.Id;
                SelectSet(name);
            }
        }


        public void SelectSet(RasterSet set)
        {
            if (set != null)
            {
                var name = set.Id;
                SelectSet(name);
            }
        }



        public void SelectSet(AnimatableRasterSet set)
        {
            if (set != null)
            {
                var name = set.Id;
                SelectSet(name);
            }
        }

        public void SelectSet(MapServiceSet set)
        {
            if (set != null)
            {
                var name = set.Id;
                SelectSet(name);
            }
        }

        #endregion

        #region Get Set
        /// <summary>
        /// Return the selected set in the MapControl, which is the attached by the layer
        /// </summary>
        public object SelectedSet
        {
            get
            {
                // The selected layer is mapped back to its set through the layer's ID. With no
                // selection, or a selection that is not an ESRI layer, the result is null.
                var layer = this.SelectedLayer;
                return GetSet(layer);
            }
        }

        public String SelectedSetName
        {
            get
            {
                // Reports the selected layer's name, but only when that layer resolves to a set.
                // Otherwise it returns null. The SelectedSet getter runs a full lookup on each
                // call.
                String setName = null;
                if (SelectedSet != null)
                {
                    setName = this.SelectedLayerName;
                }

                return setName;
            }
        }

        private Object GetSet(Object olayer)
        {

            Object set = null;
            if (olayer != null)
            {
                var layer= olayer as ESRI.ArcGIS.Client.Layer;
                if (layer != null)
                {
                    set = GetSet(layer.ID);
                }
            }

            return set;
        }

        #endregion
      

        #region has set

        /// <summary>
        /// A setName is sent to function or a setObject is sent
        /// Check whether this setName is in the _shapeRecordSet, or the setfileSet or the network, etc.
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public Boolean HasSet(Object set)
        {
            // A string argument is used directly as the name. Any other object is reduced to a
            // name by GetSetName, and a type it does not recognise yields false.
            Boolean has = false;
            String setName =null;
            if (set != null)
            {
                if (set is string)
                {
                    setName = set as string;
                }
                else
                {
                    setName = GetSetName(set);
                }

                if (setName != null)
                {

                    // The collection that holds the name is checked first. Names that no
                    // collection reports, such as map-service sets, which GetSetCollection does
                    // not search, are then looked up in _existingSets.
                    SetCollection collection = GetSetCollection(setName);
                    if (collection != null)
                    {
                        has = collection.Contains(setName);
                    }

                    if (!has)
                    {
                        has = _existingSets.Contains(setName);
                    }
                }

            }
            return has;
        }

        /// <summary>
        /// Returns the first collection that contains the name, searched in a fixed order starting
        /// with animation. It returns null when none does. _mapServiceSetCollection is not among
        /// those searched.
        /// </summary>
        private SetCollection GetSetCollection(String setName)
        {
            SetCollection collection = null;
            if (setName != null)
            {
                if (_animationSetCollection.Contains(setName))
                {
                    collection = _animationSetCollection;
                }
                else if (_shapeRecordSetCollection.Contains(setName))
                {
                    collection = _shapeRecordSetCollection;
                }
                else if (_networkCollection.Contains(setName))
                {
                    collection = _networkCollection;
                }
                else if (_rasterSetCollection.Contains(setName))
                {
                    collection = _rasterSetCollection;
                }
                else if (_wrapperSetSetCollection.Contains(setName))
                {
                    collection = _wrapperSetSetCollection;
                }
                else if (_emptySetSetCollection.Contains(setName))
                {
                    collection = _emptySetSetCollection;
                }
                else if (_spatialFileSetCollection.Contains(setName))
                {
                    collection = _spatialFileSetCollection;
                }
                
              
            }

            return collection;
        }

        /// <summary>
        /// ShapeRecordSet, SpatialFileSet and WrapperSet inherits from Id.
        /// AnimatableShapeRecordSet and NetworkSet and RasterSet and MapServiceSet class has id field.
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        private String GetSetName(Object set)
        {
            // Tries each known set type in turn and takes the Id of the first match. An object of
            // any other type gives null.
            String name = null;
            if (set != null)
            {
                var wrapperSet = set as WrapperSet;
                if (wrapperSet != null)
                {
                    name = wrapperSet.Id;
                }
                else
                {
                    var spatialFileSet = set as SpatialFileSet;
                    if (spatialFileSet != null)
                    {
                        name = spatialFileSet.Id;
                    }
                    
                    else
                    {
                        var shapeRecordSet = set as ShapeRecordSet;
                        if (shapeRecordSet != null)
                        {
                            name = shapeRecordSet.Id;
                        }
                        else
                        {
                            var emptySet = set as EmptySet;
                            if (emptySet != null)
                            {
                                name = emptySet.Id;
                            }
                            else
                            {

                                var animationSet = set as AnimatableShapeRecordSet;
                                if (animationSet != null)
                                {
                                    name = animationSet.Id;
                                }
                                else
                                {
                                    var networkSet = set as NetworkSet;
                                    if (networkSet != null)
                                    {
                                        name = networkSet.Id;
                                    }
                                    else
                                    {
                                        var rasterSet = set as RasterSet;
                                        if (rasterSet != null)
                                        {
                                            name = rasterSet.Id;
                                        }
                                        else
                                        {
                                            var mapServiceSet = set as MapServiceSet;
                                            if (mapServiceSet != null)
                                            {
                                                name = mapServiceSet.Id;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return name;

        }
#endregion
    }

}
