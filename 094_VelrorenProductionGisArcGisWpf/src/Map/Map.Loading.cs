/*
 * Loads base-map (background) layers into the ESRI WPF map, from either a map file on disk or an
 * XML string that describes a map service. Load picks the path: files go straight to LoadMap,
 * while service strings go through AddServerLayer, which then calls LoadMap. LoadMap moves to the
 * map's dispatcher thread and calls LoadLayers. LoadLayers saves the user's layers, sets, graphics
 * and layer properties into the _reprojected* fields, clears the map and adds the new base layer.
 * When that layer raises Initialized, Initialize restores the saved content in the new spatial
 * reference, sets the extent and raises the succeeded or failed event.
 */
namespace Velroren.Production.Gis.ArcGisWpf.Map
{
  using System;
  using System.Collections.Generic;
  using System.Net;
  using System.Runtime.InteropServices;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Interop;
  using System.Windows.Media.Imaging;
  using System.Windows.Threading;
  using System.Xml;
  using Velroren.Production.Gis.ArcGisWpf.Layer;
  using Velroren.Production.Gis.ArcGisWpf.Shape;
  using Velroren.Production.Gis.ArcGisWpf.Utilities;
  using Velroren.Production.Gis.Data;
  using Velroren.Production.Gis.Map;
  using Velroren.Production.Gis.Shape;
  using Velroren.Production.Gis.Utilities;

  using ESRI.ArcGIS.Client;
  using ESRI.ArcGIS.Client.Bing;
  using ESRI.ArcGIS.Client.Geometry;
  using ESRI.ArcGIS.Client.Toolkit.DataSources;

  internal partial class Map : IMapPart
  {
    /// <summary>
    /// Entry point for switching the base map; a null path is ignored. Loading the path that is
    /// already current does nothing, so repeated calls are cheap.
    /// </summary>
    public void Load(object parentForm, string filePath, bool differedLoad)
    {
      if (filePath != null)
      {
        if (!IsMapService(filePath))
        {
          if (!GeneralUtilities.DoesFileExist(filePath))
          {
            // The missing file is only reported (the last argument is false); execution still
            // reaches the IsLoaded check below.
            MapUtilities.ShowException(null, filePath + " does not exist", false);
          }
          // IsLoaded compares against the last loaded path. For example, calling Load twice with
          // the same file reloads nothing on the second call.
          if (!IsLoaded(filePath))
          {
            // Tiled service layers from the previous base map are removed before the new file's
            // layers are built.
            RemoveServerLayers(_esriMap);
            // LoadMap takes no argument and reads _filePath, possibly later on the dispatcher
            // thread, so the path must be stored first.
            _filePath = filePath;
            LoadMap();
          }
        }
        else
        {
          // For a service, the whole XML string serves as the layer name and, once loaded, as
          // _filePath.
          string serverLayerName = filePath;
          if (!HasLayer(serverLayerName))
          {
            AddServerLayer(serverLayerName);
          }
          _filePath = filePath;
        }
      }
    }

    /// <summary>
    /// For a service XML string, stores it as _filePath and runs the full LoadMap path. Any other
    /// name is treated as an ArcGIS Online service name, placed between the fixed services prefix
    /// and "/MapServer", and added as a tiled layer with ID "BaseMapLayer".
    /// </summary>
    private void AddServerLayer(string serverLayerName)
    {
      if (IsMapService(serverLayerName))
      {
        _filePath = serverLayerName;
        LoadMap();
      }
      else
      {
        // Stored before the layer initializes so that serverLayer_InitializationFailed can report
        // which layer failed.
        _serverLayerName = serverLayerName;
        ArcGISTiledMapServiceLayer serverLayer = new ArcGISTiledMapServiceLayer();
        serverLayer.Initialized += serverLayer_Initialized;
        serverLayer.InitializationFailed += serverLayer_InitializationFailed;
        serverLayer.ID = "BaseMapLayer";
        // Requests use the current Windows user's credentials.
        serverLayer.Credentials = CredentialCache.DefaultCredentials;
        string alldataserver = @"http://server.arcgisonline.com/ArcGIS/rest/services/" + serverLayerName + @"/MapServer";
        serverLayer.Url = alldataserver;
        AddLayer(serverLayer);
      }
    }

    /// <summary>
    /// Remove all the layer from the map that cannot stay between to different servers
    /// </summary>
    /// <param name="esriMap">esri map</param>
    public void RemoveServerLayers(ESRI.ArcGIS.Client.Map esriMap)
    {
      // Iterates a copied list rather than _layers itself while DeleteLayer runs. Only
      // ArcGISTiledMapServiceLayer instances are deleted; the esriMap argument is not read.
      foreach (ESRI.ArcGIS.Client.Layer esriLayer in GetCachedLayers())
      {
        ArcGISTiledMapServiceLayer tiledLayer = esriLayer as ArcGISTiledMapServiceLayer;
        if (tiledLayer != null)
        {
          DeleteLayer(esriLayer.ID);
        }
      }
    }

    /// <summary>
    /// Returns a new list holding the current values of _layers, so callers may change _layers
    /// while walking it.
    /// </summary>
    private List<ESRI.ArcGIS.Client.Layer> GetCachedLayers()
    {
      List<ESRI.ArcGIS.Client.Layer> layers = new List<ESRI.ArcGIS.Client.Layer>();
      foreach (ESRI.ArcGIS.Client.Layer layer in _layers.Values)
      {
        layers.Add(layer);
      }
      return layers;
    }

    /// <summary>
    /// When called off the UI thread, LoadMap queues itself with BeginInvoke and returns at once,
    /// so the load finishes asynchronously.
    /// </summary>
    public void LoadMap()
    {
      if (!_esriMap.Dispatcher.CheckAccess())
      {
         _esriMap.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new LoadMapDelegate(LoadMap));
      }
      else
      {
        lock (_locker)
        {
          // Stays false until an initialization handler, the failure handler or the matching-layer
          // shortcut in LoadLayers sets it back to true.
          IsReady = false;
          // making hide and show work in this case
          _baseMapLayerNames = GetBaseMapLayerNames(_filePath);
          LoadLayers(_esriMap, _filePath);
        }
      }
    }

    /// <summary>
    /// Returns the layers added by this call. If a Layer element lacks Family, Class, CrsId, or Url
    /// (Url is not required for OpenStreetMap), an empty list is returned at once. Layers already
    /// added from earlier elements stay on the map but are missing from that list.
    /// </summary>
    internal List<ESRI.ArcGIS.Client.Layer> LoadLayers(ESRI.ArcGIS.Client.Map esriMap, string filePath)
    {
      List<ESRI.ArcGIS.Client.Layer> layersLoaded = new List<ESRI.ArcGIS.Client.Layer>();
      string family = null;
      string classe = null;
      string crsId = null;

      string layerId = null;
      string layerType = null;
      string layerUrl = null;
      string layerToken = null;
      string layerUser = null;
      string layerPassword = null;
      // default
      int currentEsriWkid = CoordinateSystem.WGS84;
      int loadedEsriWkid = -1;

      try
      {
        XmlDocument doc = new XmlDocument();
        // With no resolver, external DTDs and entities referenced by the XML are not fetched.
        doc.XmlResolver = null;
        // A service string is the XML itself, so it is parsed with LoadXml; anything else is
        // treated as a path and opened with Load.
        if (IsMapService(filePath))
        {
          doc.LoadXml(filePath);
        }
        else
        {
          doc.Load(filePath);
        }

        // extract background layer Informations
        string tagName = "Layer";
        // Matches every element named "Layer" at any depth, in document order; each one is
        // processed as a base layer.
        XmlNodeList mapLayerList = doc.GetElementsByTagName(tagName);
        foreach (XmlNode node in mapLayerList)
        {
          if (!MapUtilities.GetXmlLayerKeyword(node, "Family", out family)) return new List<ESRI.ArcGIS.Client.Layer>();
          if (!MapUtilities.GetXmlLayerKeyword(node, "Class", out classe)) return new List<ESRI.ArcGIS.Client.Layer>();
          if (family != MapServiceSet.OPENSTREETFAMILY && !MapUtilities.GetXmlLayerKeyword(node, "Url", out layerUrl)) return new List<ESRI.ArcGIS.Client.Layer>();
          if (!MapUtilities.GetXmlLayerKeyword(node, "CrsId", out crsId)) return new List<ESRI.ArcGIS.Client.Layer>();
          // Any CRS other than the two supported ones is reported and then treated as WGS84. For
          // example, a file with an unsupported CrsId shows the message, and the element proceeds
          // with WGS84 extents.
          if (crsId != CoordinateSystem.WGS84.ToString() && crsId != CoordinateSystem.WEBMERCATOR.ToString())
          {
            MapUtilities.ShowException(null, "Coordinate system not supported " + crsId + " use " + CoordinateSystem.WGS84 + " or " + CoordinateSystem.WEBMERCATOR + " assuming WGS84",false);
            crsId = CoordinateSystem.WGS84.ToString();
          }
          if (crsId == CoordinateSystem.WGS84.ToString())
          {
            _fullExtent = GeometryFactory.Wgs84Extent();
            _initialExtent = GeometryFactory.Wgs84Extent();
          }
          else
          {
            _fullExtent = GeometryFactory.WebMercatorExtent();
            _initialExtent = GeometryFactory.WebMercatorExtent();
          }
          loadedEsriWkid = Convert.ToInt32(crsId);
          MapUtilities.GetXmlLayerKeyword(node, "Id", out layerId);
          // Without an Id, a family-based name with a random suffix from 1 to 999 is used, for
          // example the family followed by "_417".
          if (layerId == null) layerId = family + "_" + _randomLayer.Next(1, 1000);
          MapUtilities.GetXmlLayerKeyword(node, "Type", out layerType);
          MapUtilities.GetXmlLayerKeyword(node, "Token", out layerToken);
          MapUtilities.GetXmlLayerKeyword(node, "User", out layerUser);
          MapUtilities.GetXmlLayerKeyword(node, "Password", out layerPassword);
          // A token is requested only when none is given and both user and password are non-blank.
          if (layerToken == null && !string.IsNullOrWhiteSpace(layerUser) && !string.IsNullOrWhiteSpace(layerPassword))
          {
            layerToken = MapUtilities.GetToken(layerUrl, layerUser, layerPassword);
          }
          ESRI.ArcGIS.Client.Layer serverLayer = null;
          if (family == MapServiceSet.ESRIFAMILY)
          {
            _mapFamilyName = MapServiceSet.ESRIFAMILY;
            // Within the Esri family, class "Server" accepts only types "Tiles" and "Dynamic". Any
            // other type leaves serverLayer null and leads to the "NOT found" message below.
            if (classe == @"Server")
            {
              if (layerType == @"Tiles")
              {
                ArcGISTiledMapServiceLayer serverMapTiledServiceLayer = new ArcGISTiledMapServiceLayer();
                serverMapTiledServiceLayer.Initialized += serverLayer_Initialized;
                serverMapTiledServiceLayer.InitializationFailed += serverLayer_InitializationFailed;
                serverMapTiledServiceLayer.ID = layerId;
                serverMapTiledServiceLayer.Credentials = CredentialCache.DefaultCredentials;
                serverMapTiledServiceLayer.Url = layerUrl;
                if (layerToken != null)
                {
                  serverMapTiledServiceLayer.Token = layerToken;
                }
                serverLayer = serverMapTiledServiceLayer;
              }
              else if (layerType == @"Dynamic")
              {
                ArcGISDynamicMapServiceLayer serverMapDynamicServiceLayer = new ArcGISDynamicMapServiceLayer();
                serverMapDynamicServiceLayer.Initialized += serverLayer_Initialized;
                serverMapDynamicServiceLayer.InitializationFailed += serverLayer_InitializationFailed;
                serverMapDynamicServiceLayer.ID = layerId;
                serverMapDynamicServiceLayer.Credentials = CredentialCache.DefaultCredentials;
                serverMapDynamicServiceLayer.Url = layerUrl;
                serverLayer = serverMapDynamicServiceLayer;
              }
            }
            else if (classe == "File")
            {
              LocalMapServiceTiledLayer localLayer = null;
              // The service set is built from the same filePath or XML that was loaded. Any error
              // it reports is shown whether or not a layer was created.
              MapServiceSet serviceSet = new MapServiceSet(filePath);
              String error = null;
              bool set = IsMapServiceSetValid(serviceSet, out error);
              if (set)
              {
                layerUrl = serviceSet.Url;
                localLayer = new LocalMapServiceTiledLayer(this, CoordinateSystem.GetWgs84(), layerUrl, serviceSet, serviceSet.Id);
                // Local and OpenStreetMap layers use the delayed handler, so Initialize is queued
                // on the dispatcher instead of running inside the event.
                localLayer.Initialized += serverLayer_Delayed_Initialized;
                localLayer.InitializationFailed += serverLayer_InitializationFailed;
                localLayer.ID = layerId;
                serverLayer = localLayer;
              }
              if (error != null)
              {
                MapUtilities.ShowException(null, error, false);
              }
            }
          }
          else if (family == MapServiceSet.BINGFAMILY)
          {
            _mapFamilyName = MapServiceSet.BINGFAMILY;
            // Road is the default; only "Aerial" and "AerialWithLabels" select other styles.
            ESRI.ArcGIS.Client.Bing.TileLayer.LayerType type = ESRI.ArcGIS.Client.Bing.TileLayer.LayerType.Road;
            if (layerType == @"Aerial")
            {
              type = ESRI.ArcGIS.Client.Bing.TileLayer.LayerType.Aerial;
            }
            else if (layerType == @"AerialWithLabels")
            {
              type = ESRI.ArcGIS.Client.Bing.TileLayer.LayerType.AerialWithLabels;
            }
            TileLayer tileLayer = new TileLayer();
            tileLayer.Initialized += serverLayer_Initialized;
            tileLayer.InitializationFailed += serverLayer_InitializationFailed;
            tileLayer.ID = layerId;
            tileLayer.Token = layerToken;
            tileLayer.LayerStyle = type;
            serverLayer = tileLayer;
          }
          else if (family == MapServiceSet.OPENSTREETFAMILY)
          {
            _mapFamilyName = MapServiceSet.OPENSTREETFAMILY;
            ESRI.ArcGIS.Client.Toolkit.DataSources.OpenStreetMapLayer openLayer = new OpenStreetMapLayer();
            openLayer.Initialized += serverLayer_Delayed_Initialized;
            openLayer.InitializationFailed += serverLayer_InitializationFailed;
            openLayer.ID = layerId;
            serverLayer = openLayer;
          }

          if (serverLayer != null)
          {
            // The lookup is by ID, so an element with a random generated ID rarely matches an
            // existing layer.
            ESRI.ArcGIS.Client.Layer existingLayer = MapUtilities.GetLayer(esriMap, layerId);
            bool differentWkt = false;
            // a layer already exists
            if (existingLayer != null)
            {
              string id = existingLayer.ID;
              string mapType = MapUtilities.GetBaseMapLayerType(existingLayer);
              // A layer with the same id but a different base map type is removed and the new one
              // is added. With a matching type the existing layer is kept, nothing new is added and
              // the map is not cleared.
              if (mapType != layerType) // existing layer is not a basemap so clear it
              {
                esriMap.Layers.Remove(existingLayer);
              }
              else
              {
                // No new layer is added, so no Initialized event will follow; readiness must be
                // restored here before skipping to the next element.
                _serverLayerName = layerId;
                IsReady = true;
                continue;
              }
            }
            // The shapes of both graphic layers are collected before those layers are deleted, so
            // Initialize can re-add them. _graphicElementLayer is read without its own null check,
            // so it is expected to exist whenever _graphicLayer does.
            _reprojectedGraphics.Clear();
            if (_graphicLayer != null)
            {
              // keep  the represented graphics
              _reprojectedGraphics.AddRange(_graphicLayer.GraphicShapes);
              DeleteLayer(_graphicLayer);
              _graphicLayer = null;

              // keep  the represented graphics
              _reprojectedGraphics.AddRange(_graphicElementLayer.GraphicShapes);
              DeleteLayer(_graphicElementLayer);
              _graphicElementLayer = null;
            }

            if (esriMap.SpatialReference != null)
            {
              currentEsriWkid = esriMap.SpatialReference.WKID;
            }
            differentWkt = currentEsriWkid != loadedEsriWkid;

            // Converts the current view into the new CRS (the spatial reference of _initialExtent
            // after the reset above). When the conversion gives a value, the user keeps roughly
            // the same area after the switch.
            Envelope extent = GeometryFactory.Envelope(GeometryFactory.Extent(esriMap.Extent), GeometryFactory.CoordinateSystem(_initialExtent.SpatialReference));
            _reprojectedSelectedLayerName = SelectedLayerName;
            // Takes the user layers, their data sets and their properties out of the map so
            // Initialize can restore them once the new base layer knows its spatial reference.
            _reprojectedLayers = MapUtilities.ReprojectLayers(esriMap, this, _initialExtent.SpatialReference, out _reprojectedSets, out _reprojectedLayerProperties);
            ClearLayers(true); // need to be done to reproject CAREFUL resets spatial reference
            if (extent != null)
            {
              _initialExtent = extent;
            }
            // The map starts at the full extent; Initialize later applies _initialExtent.
            esriMap.Extent = _fullExtent;
            // The wait cursor is cleared in Initialize or in the failure handler.
            SetMousePointerWait();
            AddLayer(serverLayer);
            layersLoaded.Add(serverLayer);
            _serverLayerName = layerId;
            if (differentWkt)
            {
              _reloadOverviewMap = true;
            }
          }
          else
          {
            MapUtilities.ShowException(null, " Base map layer NOT found name:" + layerId + " family:" + family + " class:" + classe + " type:" + layerType, false);
          }
        }
      }
      catch (Exception ex)
      {
        // Errors from XML parsing, Convert.ToInt32 or layer creation end at this point; the layers
        // added up to the failure are still returned.
        MapUtilities.ShowException(ex, "Base map layer loading error name:" + layerId + " NOT load family:" + family + " class:" + classe + " type:" + layerType, false);
      }
      return layersLoaded;
    }

    /// <summary>
    /// After DeleteLayers runs, the layer dictionary and the map's layer collection are both
    /// emptied and the info window reference is dropped.
    /// </summary>
    private void ClearLayers(bool mapSwitch)
    {
      DeleteLayers(mapSwitch);
      _layers.Clear();
      _esriMap.Layers.Clear();
      _infoWindow = null;
    }

    /// <summary>
    /// Restores the cursor and readiness so the map is usable again, forgets the failed name in
    /// _existingSets, and reports it to subscribers.
    /// </summary>
    private void serverLayer_InitializationFailed(object sender, EventArgs e)
    {
      UnSetMousePointerWait();
      IsReady = true;
      if (_serverLayerName != null)
      {
        if (_existingSets.Contains(_serverLayerName)) _existingSets.Remove(_serverLayerName);
        RaiseMapAddBackgroundFailedEvent(new StringEventArgs(_serverLayerName));
      }
    }

    /// <summary>
    /// The sender is passed to the queued call so that Initialize receives the layer that raised
    /// the event.
    /// </summary>
    private void serverLayer_Delayed_Initialized(object sender, EventArgs e)
    {
      _esriMap.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new InitializeDelegate(this.Initialize), sender);
    }

    private void serverLayer_Initialized(object sender, EventArgs e)
    {
      Initialize(sender);
    }

    /// <summary>
    /// The steps run in order: context, cursor, readiness, CRS and unit, overview reload, then
    /// restoring saved layers, sets and graphics, then extent, properties and selection. Any
    /// exception raises the failed event with the message text instead of a layer name.
    /// </summary>
    private void Initialize(object sender)
    {
      try
      {
        AddMapContext();
        ESRI.ArcGIS.Client.Layer serverLayer = sender as ESRI.ArcGIS.Client.Layer;
        UnSetMousePointerWait();
        IsReady = true; // not to crash overview map
        SetCrs();
        SetUnit();
        // Captured before the saved layers are re-added; its first entry's ID is used for the
        // succeeded event.
        List<ESRI.ArcGIS.Client.Layer> existingLayers = MapUtilities.GetServerLayers(_esriMap);
        // must be done by refreshing reloadOverview cause the overview map is built on the current CRS and - 1 background and should be recreated if the CRS is different before loading the map			
        if (_reloadOverviewMap && _overviewMap != null)
        {
          (_overviewMap as OverviewMap.OverviewMap).Reload();
        }
        // Restored non-graphic layers go straight into the map collection and are recorded in
        // _ignoreLayerAdded. Graphic layers are skipped here because their shapes are restored
        // from _reprojectedGraphics.
        if (_reprojectedLayers.Count > 0)
        {
          foreach (ESRI.ArcGIS.Client.Layer esriLayer in _reprojectedLayers)
          {
            // was not an InitializeServer thus need to add it to the layer list
            if (!(esriLayer is GraphicLayer) && !(esriLayer is GraphicElementLayer))
            {
              _ignoreLayerAdded.Add(esriLayer);
              _esriMap.Layers.Add(esriLayer);
              if (esriLayer is LocalMapServiceTiledLayer)
              {
                (esriLayer as LocalMapServiceTiledLayer).AddIconifier();
              }
            }
          }
          _reprojectedLayers.Clear();
        }
        if (_reprojectedSets.Count > 0)
        {
          // Each saved set is disposed if it is IDisposable, then re-added through AddSet
          // according to its type. An object of neither type is only disposed.
          foreach (object set in _reprojectedSets)
          {
            WrapperSet wrappedSet = set as WrapperSet;
            ShapeRecordSet shapeRecordSet = set as ShapeRecordSet;
            IDisposable reprojectedSet = set as IDisposable;
            if (reprojectedSet != null)
            {
              reprojectedSet.Dispose(); // remove zoombar temporarily
            }
            if (wrappedSet != null)
            {
              AddSet(wrappedSet);
            }
            else if (shapeRecordSet != null)
            {
              AddSet(shapeRecordSet);
            }
          }
          _reprojectedSets.Clear();
        }
        // Runs before the saved shapes are re-added with Add, since the graphic layers were
        // deleted in LoadLayers.
        ResetGraphicLayer();
        if (_reprojectedGraphics.Count > 0)
        {
          foreach (IGraphicShape shape in _reprojectedGraphics)
          {
            Add(shape);
          }
        }

        // Putting the base layer at the bottom keeps the restored user layers drawn above it.
        MoveLayer(serverLayer, MoveLayerPositionType.Bottom);
        //set extent of the map

          Envelope extent = GeometryFactory.Envelope(_initialExtent, new CoordinateSystem(_esriMap.SpatialReference.WKID));
          // In WGS84, the extent is intersected with the safe WGS84 extent before it is applied.
          if (_esriMap.SpatialReference.WKID == CoordinateSystem.WGS84)
          {
            extent = extent.Intersection(GeometryFactory.Wgs84SafeExtent());
          }
          _esriMap.Extent = extent;

        // reset layer properties
        foreach (ESRI.ArcGIS.Client.Layer esriLayer in _esriMap.Layers)
        {
          // Saved properties are keyed by layer ID; layers without a saved entry are left
          // unchanged.
          if (_reprojectedLayerProperties.ContainsKey(esriLayer.ID))
          {
            LayerProperties.SetLayerProperties(this, _reprojectedLayerProperties[esriLayer.ID], esriLayer);
          }
        }
        _reprojectedLayerProperties.Clear();
        if (_reprojectedSelectedLayerName != null)
        {
          SelectLayer(_reprojectedSelectedLayerName);
          _reprojectedSelectedLayerName = null;
        }
        _toolBar.MapPart = this;
        LocalMapServiceTiledLayer localLayer = sender as LocalMapServiceTiledLayer;
        // A local tiled layer gets its iconifier and is then moved to the OverGraphic position.
        if (localLayer != null)
        {
          localLayer.AddIconifier();
          MoveLayer(serverLayer, MoveLayerPositionType.OverGraphic);
        }
        // The succeeded event is raised only when at least one server layer is present.
        if (existingLayers.Count > 0)
        {
          RaiseMapAddBackgroundSucceededEvent(new StringEventArgs(existingLayers[0].ID));
        }
        RefreshMap();
      }
      catch (Exception ex)
      {
        RaiseMapAddBackgroundFailedEvent(new StringEventArgs("Basemap initialization failed " + ex.Message));
      }
    }

    internal virtual void RaiseMapAddBackgroundSucceededEvent(StringEventArgs args)
    {
      // Copying the delegate to a local before the null check keeps a handler removed between the
      // check and the call from causing a null invocation.
      EventHandler<StringEventArgs> ev = OnMapAddBackgroundSucceeded;
      if (ev != null) ev(this, args);
    }

    internal virtual void RaiseMapAddBackgroundFailedEvent(StringEventArgs args)
    {
      EventHandler<StringEventArgs> ev = OnMapAddBackgroundFailed;
      if (ev != null) ev(this, args);
    }

    /// <summary>
    /// Uses two caches, by file path and by map name. A second file with an already-known map name
    /// reuses that list without reading the file. If reading throws, an empty list is returned and
    /// nothing is cached.
    /// </summary>
    private List<string> GetBaseMapLayerNames(string filePath)
    {
      List<string> baseMapLayerNames = new List<string>();
      if (!_baseMapCatalog.ContainsKey(filePath))
      {
        string mapName = MapUtilities.GetMapNameFromFile(filePath);
        if (mapName != null && _baseMapCatalogByMapName.ContainsKey(mapName))
        {
          baseMapLayerNames = _baseMapCatalogByMapName[mapName];
          _baseMapCatalog[filePath] = baseMapLayerNames;
        }
        else
        {
          try
          {
            if (IsMapService(filePath))
            {
              baseMapLayerNames.Add(filePath);
            }
            else
            {
              baseMapLayerNames = MapUtilities.GetLayerNames(filePath);
            }
            _baseMapCatalog[filePath] = baseMapLayerNames;
            if (mapName != null) _baseMapCatalogByMapName[mapName] = baseMapLayerNames;
          }
          catch (Exception)
          {
          }
        }
      }
      else
      {
        baseMapLayerNames = _baseMapCatalog[filePath];
      }
      return baseMapLayerNames;
    }

    internal virtual void RaiseMapCrsChangedEvent(object sender, EventArgs args)
    {
      EventHandler<EventArgs> ev = _mapCrsChanged;
      if (ev != null) ev(sender, args);
    }

    /// <summary>
    /// A name counts as a service only if it starts with "&lt;" and the MapServiceSet Xml setter
    /// accepts it. Malformed XML or a plain file path returns false.
    /// </summary>
    internal bool IsMapService(string name)
    {
      bool isService = false;
      if (name.StartsWith("<"))
      {
        isService = true;
        MapServiceSet serviceSet = new MapServiceSet();
        try
        {
          serviceSet.Xml = name;
        }
        catch (Exception)
        {
          isService = false;
        }
      }
      return isService;
    }

    private bool IsLoaded(string filePath)
    {
      bool isLoaded = false;
      if (_filePath != null && _filePath == filePath)
      {
        isLoaded = true;
      }
      return isLoaded;
    }

    public string ProjectPath
    {
      get
      {
        return _filePath;
      }
    }

    public void MoveBackground(MoveLayerPositionType type)
    {
    }

    public void RemoveBackground()
    {
    }

    public bool HasBackground()
    {
      return false;
    }

    public bool CanAddBackground()
    {
      return true;
    }

    /// <summary>
    /// Returns the list stored by the last LoadMap. It is the same list instance held in the
    /// catalog caches.
    /// </summary>
    public List<string> BackgroundList
    {
      get
      {
        return _baseMapLayerNames;
      }
    }

    public event EventHandler<StringEventArgs> OnMapAddBackgroundSucceeded;
    public event EventHandler<StringEventArgs> OnMapAddBackgroundFailed;

    /// <summary>
    /// Removing the handler before adding it keeps a repeated call from subscribing twice. Items
    /// added before the context menu exists are queued in _menuItemsToAdd. Items whose Name is
    /// already registered are ignored.
    /// </summary>
    public void AddMenuItem(IContextMenuItem imenuItem)
    {
      if (imenuItem != null)
      {
        imenuItem.PropertyChanged -= imenuItem_PropertyChanged;
        imenuItem.PropertyChanged += imenuItem_PropertyChanged; 
        if (_menuMap == null)
        {
          _menuItemsToAdd.Add(imenuItem);
        }
        else
        {
          if (imenuItem != null && !_namedMenuItems.ContainsKey(imenuItem.Name))
          {
            System.Windows.Controls.MenuItem item = new System.Windows.Controls.MenuItem();
            item.Header = imenuItem.Text;
            item.ToolTip = imenuItem.ToolTip;
            if (imenuItem.Bitmap != null)
            {
              BitmapSource source = null;
              // GetHbitmap creates a GDI bitmap owned by the caller. The finally block releases it
              // through ComUtilities.DeleteObject even if the conversion throws.
              IntPtr handle = imenuItem.Bitmap.GetHbitmap();
              try
              {
                source = Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
              }
              finally
              {
                ComUtilities.DeleteObject(handle);
              }
              System.Windows.Controls.Image icon = new System.Windows.Controls.Image();
              icon.Source = source;
              item.Icon = icon;
            }

            item.IsEnabled = true;
            // PreviewMouseDown runs RunMenu. The two dictionaries link the item's name to the WPF
            // item and the WPF item back to its source.
            item.AddHandler(System.Windows.UIElement.PreviewMouseDownEvent, new System.Windows.RoutedEventHandler(RunMenu));
            _menuMap.Items.Add(item);
            _namedMenuItems.Add(imenuItem.Name, item);
            _menuToMenuItems.Add(item, imenuItem);
          }
        }
      }
    }
  }


}
