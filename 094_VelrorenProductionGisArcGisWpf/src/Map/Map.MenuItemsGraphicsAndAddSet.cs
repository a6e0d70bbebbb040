/*
 * Connects the map to its context menu, overlay graphics, bookmarks and data sets. Menu clicks are
 * looked up in two dictionaries linking WPF menu items, their names and the item objects, then
 * reported back through the item's action event. Overlay shapes go to one of two graphic layers
 * chosen by whether the shape has a Custom value. Each data set kind gets a name, replaces any map
 * layer that already has that name, and is wrapped in its own layer type. Map service and spatial
 * file layers load asynchronously: IsReady is cleared while they load, and their success or
 * failure handlers set it back and zoom or clean up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.IO;
using Shape = Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Shape;
using System.Xml.Serialization;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.ArcGisWpf.Layer;
using Velroren.Production.Gis.Data;
using Data = Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows.Media;
using ESRI.ArcGIS.Client.Geometry;
using ESRI.ArcGIS.Client;
using System.Windows;
using EsriStattribution = ESRI.ArcGIS.Client.Toolkit.Attribution;
using EsriStWatermark = ESRI.ArcGIS.Client.Toolkit.Watermark;
using ESRI.ArcGIS.Client.Toolkit;
using ESRI.ArcGIS.Client.Symbols;
using System.Windows.Media.Animation;
using ArcGisWpf = Velroren.Production.Gis.ArcGisWpf;
using ESRI.ArcGIS.Client.Tasks;
using Tasks = ESRI.ArcGIS.Client.Tasks;
using Geometry = ESRI.ArcGIS.Client.Geometry;
using Graphic = ESRI.ArcGIS.Client.Graphic;
using Layers = ESRI.ArcGIS.Client;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.ArcGisWpf.Layer;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using ESRI.ArcGIS.Client.Toolkit.DataSources;
using System.Windows.Media.Effects;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Map.Cache;
using Velroren.Production.Gis.Menu;
using Velroren.Production.Gis.ArcGisWpf.Properties;
namespace Velroren.Production.Gis.ArcGisWpf.Map
{
    /// <summary>
    /// Map
    /// </summary>
    internal partial class Map : Velroren.Production.Gis.Map.IMapPart, IMapParts, IMap, IMapBackground, IMapContextMenu, IMapGraphics, IMapBookmarks, IMapSets, IMapAction, IMapLayers, IMapAnimation, IContextMenu, IDisposable
    {
        #region MapMenu


        /// <summary>
        /// Mirrors a context menu item's Enabled value onto the WPF MenuItem registered under the
        /// same name; changes to any other property are ignored.
        /// </summary>
        private void imenuItem_PropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {

            if (e.PropertyName == ContextMenuItem.ENABLED)
            {
                ContextMenuItem imenuItem = sender as ContextMenuItem;
                // Keys are scanned one by one for the item's Name; when no key matches, nothing
                // changes.
                foreach (string key in _namedMenuItems.Keys)
                {
                    if (key == imenuItem.Name)
                    {
                        MenuItem menuItem = _namedMenuItems[key];
                        menuItem.IsEnabled = imenuItem.Enabled;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Click handler for every generated menu item; builds event args from the item's action
        /// type and raises the item's action event with them.
        /// </summary>
        private void RunMenu(
            object sender,
            RoutedEventArgs e)
        {
            MenuItem mnuItem = sender as MenuItem;
            // The clicked WPF MenuItem is the key that leads back to the IContextMenuItem it was
            // built for.
            IContextMenuItem imenuItem = _menuToMenuItems[mnuItem];

            ContextMenuItemEventArgs args = new ContextMenuItemEventArgs(imenuItem);
            args.Type = imenuItem.ActionType;
            // Print stores whether printing succeeded as the result; each listed pointer action
            // gets the value of _mouseDownInternalPoint; every other action type leaves Result
            // unset.
            if (imenuItem.ActionType == MenuActionType.Print)
            {
                bool isPrinted = MapUtilities.PrintMap(_userControl);
                args.Result = isPrinted;
            }
            else if (
                imenuItem.ActionType == MenuActionType.AddPoint
                || imenuItem.ActionType == MenuActionType.Pan
                || imenuItem.ActionType == MenuActionType.Zoom
                || imenuItem.ActionType == MenuActionType.Pick
                || imenuItem.ActionType == MenuActionType.Measure)
            {
                args.Result = _mouseDownInternalPoint;
            }

            imenuItem.RaiseActionEvent(args);
        }
        /// <summary>
        /// Removes the named item from the visible menu and from both lookup dictionaries together,
        /// keeping them in step; an unknown name is ignored.
        /// </summary>
        public void RemoveMenuItem(IContextMenuItem imenuItem)
        {
            string itemName = imenuItem.Name;
            if (_namedMenuItems.ContainsKey(itemName))
            {
                MenuItem mnuItem = _namedMenuItems[itemName];
                _menuMap.Items.Remove(mnuItem);
                _namedMenuItems.Remove(itemName);
                _menuToMenuItems.Remove(mnuItem);
            }

        }
        /// <summary>
        /// Goes from name to MenuItem to IContextMenuItem; returns null when either lookup misses.
        /// </summary>
        public IContextMenuItem GetMenuItem(string name)
        {
            IContextMenuItem imenuItem = null;
            if (_namedMenuItems.ContainsKey(name))
            {
                MenuItem mnuItem = _namedMenuItems[name];
                if (_menuToMenuItems.ContainsKey(mnuItem))
                    imenuItem = _menuToMenuItems[mnuItem];
            }
            return imenuItem;
        }
        public List<IContextMenuItem> GetMenuItems()
        {
            // Returns a new list built from the dictionary values, so callers can change it
            // without changing the menu.
            List<IContextMenuItem> menuItemList = new List<IContextMenuItem>(_menuToMenuItems.Values);
            return menuItemList;
        }
        /// <summary>
        /// Matches by imenuItem.Name: returns true when the item was new, and false when an item
        /// with that name was removed first and then replaced.
        /// </summary>
        public bool SetMenuItem(string name, IContextMenuItem imenuItem)
        {
            bool flag = true;
            if (_namedMenuItems.ContainsKey(imenuItem.Name))
            {
                RemoveMenuItem(imenuItem);
                flag = false;
            }
            AddMenuItem(imenuItem);
            return flag;
        }
        public int Count()
        {
            // Counts entries in the MenuItem-to-item dictionary, which is kept in step with the
            // visible menu by the add and remove methods.
            int count = _menuToMenuItems.Values.Count;
            return count;
        }
        #endregion
        #region IMap Members

        #region installer
        #region Graphics
        /// <summary>
        /// Initializes the graphic layer.
        /// </summary>
        private void InitializeGraphicLayer()
        {
            // Creates each overlay layer only when it is missing, so callers can run this before
            // every graphics operation without adding duplicate layers.
            if (_graphicLayer == null)
                CreateGraphicLayer();
            if (_graphicElementLayer == null)
                CreateGraphicElementLayer();
        }
        /// <summary>
        /// Creates the graphic layer.
        /// </summary>
        private void CreateGraphicLayer()
        {
            // The layer ID is fixed, so only one layer with this ID is expected on the map at a
            // time.
            _graphicLayer = new GraphicLayer(this, 99);
            _graphicLayer.ID = "GraphicsLayer";
            AddLayer(_graphicLayer);
        }


        private void CreateGraphicElementLayer()
        {
            // Holds the shapes whose Custom value is set; the plain graphic layer holds the rest.
            _graphicElementLayer = new GraphicElementLayer(this, 99);
            _graphicElementLayer.ID = "GraphicsElementLayer";
            AddLayer(_graphicElementLayer);
        }
        /// <summary>
        /// Resets the graphic layer.
        /// </summary>
        private void ResetGraphicLayer()
        {
            // Both layers are deleted and recreated in the same order as on first creation, which
            // leaves both empty and the plain layer added before the element layer.
            DeleteLayer(_graphicLayer);
            _graphicLayer = null;
            CreateGraphicLayer();
            DeleteLayer(_graphicElementLayer);
            _graphicElementLayer = null;
            CreateGraphicElementLayer();
        }
        #endregion


        #region Bookmarks
        public List<string> Bookmarks
        {
            get
            {
                // A new empty list is built on every call; stored bookmarks are kept in
                // _bookmarks, not here.
                List<string> bookmarkList = new List<string>();
                return bookmarkList;
            }
        }
        #endregion

        #region Bookmarks
        void IMapBookmarks.AddBookmark(string bookmarkName)
        {
            // Names are compared with ordinary case-sensitive string equality; when the name is
            // already used the call does nothing, so the first extent stored under a name is kept.
            BookMark existingBookMark = _bookmarks.Find(delegate (BookMark b)
            {
                return b.Name == bookmarkName;
            });
            if (existingBookMark == null)
            {
                // Saves the map's current extent, so a bookmark added now returns to this view
                // later.
                IExtent extent = CurrentExtent;
                BookMark bookmark = new BookMark(bookmarkName, extent);
                _bookmarks.Add(bookmark);
            }
        }

        /// <summary>
        /// Works like the single-argument overload but stores the given extent instead of the
        /// current view.
        /// </summary>
        void IMapBookmarks.AddBookmark(string bookmarkName, IExtent extent)
        {
            BookMark existingBookMark = _bookmarks.Find(delegate (BookMark b)
            {
                return b.Name == bookmarkName;
            });
            if (existingBookMark == null)
            {
                BookMark bookmark = new BookMark(bookmarkName, extent);
                _bookmarks.Add(bookmark);
            }
        }

        void IMapBookmarks.RemoveBookmark(string bookmarkName)
        {
            // Only the first bookmark with a matching name is removed; an unknown name is ignored.
            BookMark existingBookMark = _bookmarks.Find(delegate (BookMark b)
            {
                return b.Name == bookmarkName;
            });
            if (existingBookMark != null)
            {
                _bookmarks.Remove(existingBookMark);
            }
        }

        void IMapBookmarks.ClearBookmarks()
        {
            _bookmarks.Clear();
        }

        /// <summary>
        /// Returns null when no bookmark has the name.
        /// </summary>
        IExtent IMapBookmarks.GetBookmarkExtent(string bookmarkName)
        {
            IExtent extent = null;
            BookMark bookmark = _bookmarks.Find(delegate (BookMark b)
            {
                return b.Name == bookmarkName;
            });
            if (bookmark != null)
            {
                // The bookmark object itself is handed out as the extent, so BookMark must
                // implement IExtent for this assignment to compile.
                extent = bookmark;
            }
            return extent;
        }
        #endregion

        #region Sets
        /// <summary>
        /// Adds a record set as a new graphic layer and makes it the active layer; a null set is
        /// ignored.
        /// </summary>
        public void AddSet(ShapeRecordSet shapeRecordSet)
        {
            if (shapeRecordSet == null)
                return;
            // While the map is not ready the call is queued on the map's dispatcher and tried
            // again later, so repeated calls keep waiting until IsReady is true.
            if (!IsReady)
            {
                _esriMap.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new AddSetDelegate(AddSet), shapeRecordSet);
                return;
            }
            string name = shapeRecordSet.Id;
            // An empty or null Id gets a generated unique name, which is written back into the set
            // so the set and its layer share the same name.
            if ((name == null) || (name.Length == 0))
            {
                name = MapUtilities.GetUniqueName("Layer");
                shapeRecordSet.Id = name;
            }
            // Adding a set whose name is already a map layer replaces that layer instead of adding
            // a second one.
            if (HasMapLayer(_esriMap, name))
            {
                DeleteLayer(name);
            }

            ShapeRecordSetGraphicLayer setLayer = new ShapeRecordSetGraphicLayer(this, shapeRecordSet, _shapeRecordSetCollection);
            AddShapeRecordSetGraphicLayer(setLayer, name);
            ActiveLayer = setLayer;
        }

        /// <summary>
        /// Validates a map service set, then adds it as a layer whose loading finishes
        /// asynchronously through the two initialization handlers.
        /// </summary>
        private void AddMapServiceSet(MapServiceSet mapServiceSet)
        {
            string name = mapServiceSet.Id;
            if ((name == null) || (name.Length == 0))
            {
                name = MapUtilities.GetUniqueName("MapService");
                mapServiceSet.Id = name;
            }
            if (HasMapLayer(_esriMap, name))
            {
                DeleteLayer(name);
            }
            try
            {
                MapServiceSetLayer setLayer = null;
                string message = null;
                // Non-tile sets always pass; tile sets are checked for token age, cache count,
                // coordinate system and folder before the layer is created.
                bool valid = IsMapServiceSetValid(mapServiceSet, out message);
                if (valid)
                {
                    setLayer = new MapServiceSetLayer(this, mapServiceSet, _mapServiceSetCollection);
                    // Handlers are attached before the layer is added so no initialization result
                    // is missed; IsReady stays false until one of them sets it back.
                    setLayer.OnInitializationSucceeded += new EventHandler<ValueEventArgs<object>>(mapServiceSetLayer_OnInitializationSucceeded);
                    setLayer.OnInitializationFailed += new EventHandler<ValueEventArgs<object>>(mapServiceSetLayer_OnInitializationFailed);
                    IsReady = false;
                    AddMapServiceSetLayer(setLayer, name);
                    ActiveLayer = setLayer.Layer as Layers.Layer;
                }
                // A message can come with a valid set (an expiry warning) or an invalid one; in
                // both cases IsReady is set back to true and the message is shown, and a valid
                // layer stays added.
                if (message != null)
                {
                    IsReady = true;
                    MapUtilities.ShowException(null, message, false);
                }
            }
            catch (Exception e)
            {
                // Any exception while creating or adding the layer resets IsReady, raises the
                // layer-added-failed event with the set's name and shows the exception.
                IsReady = true;
                StringEventArgs args = new StringEventArgs(name);
                RaiseMapLayerAddedFailedEvent(args);
                MapUtilities.ShowException(e, null, true);
            }
        }

        /// <summary>
        /// Returns whether the set may be added and, through message, text to show the user;
        /// message is null when there is nothing to report.
        /// </summary>
        private bool IsMapServiceSetValid(MapServiceSet mapServiceSet, out string message)
        {
            bool valid = true;
            message = null;
            int remainingDays = 0;
            // Id plus Url forms the key in _issuedWarning, so each cache's expiry warning is shown
            // at most once while this map object lives.
            string contextKey = mapServiceSet.Id + "_" + mapServiceSet.Url;
            if (IsTileSet(mapServiceSet))
            {
                valid = false;
                if (TileCollector.CheckToken(mapServiceSet.Token, out remainingDays))
                {
                    // The cache limit counts tile set layers already on the map; for example with
                    // MaxCaches of 3 and three loaded, a fourth is refused.
                    if (GetLayers(LayerSubType.TileSet).Count < TileCollector.MaxCaches)
                    {
                        valid = true;
                        // Near expiry the set stays valid but a one-time warning is produced; the
                        // day count comes from the out value of CheckToken.
                        if (remainingDays < TileCollector.WarnDays
                            && !_issuedWarning.Contains(contextKey))
                        {
                            message = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.Map_IsMapServiceSetValid_A_cache_may_only_be_used_for_ + TileCollector.MaxDays
                                + Velroren.Production.Gis.ArcGisWpf.Properties.Resources.Map_IsMapServiceSetValid__days_before_it_must_be_regenerated__This_cache_will_expire_in_
                                + remainingDays + Velroren.Production.Gis.ArcGisWpf.Properties.Resources.Map_IsMapServiceSetValid__days;
                            _issuedWarning.Add(contextKey);
                        }
                        // A tile set whose coordinate system code equals WGS84's is refused, and
                        // this message replaces any expiry warning set just before, even though
                        // the warning key is already recorded.
                        if (mapServiceSet.Crs.Code == CoordinateSystem.GetWgs84().Code)
                        {
                            message = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.Map_IsMapServiceSetValid_Old_cache_is_not_supported__Please_regenerate_your_cache_;
                            valid = false;
                        }
                    }
                    else
                    {
                        message = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.Map_IsMapServiceSetValid_No_more_than_ + TileCollector.MaxCaches + Velroren.Production.Gis.ArcGisWpf.Properties.Resources.Map_IsMapServiceSetValid__caches_may_be_used;
                    }
                }
                else
                {
                    // A token that fails the check makes the set invalid with the expired-cache
                    // message; the folder check below is then skipped.
                    message = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.Map_IsMapServiceSetValid_A_cache_may_only_be_used_for_ + TileCollector.MaxDays
                        + Velroren.Production.Gis.ArcGisWpf.Properties.Resources.Map_IsMapServiceSetValid__days_before_it_must_be_regenerated__This_cache_has_expired;
                }
                if (valid)
                {
                    string dir = mapServiceSet.Url;
                    // A missing or empty folder falls back to an _alllayers folder next to the
                    // loaded data file; for example a data file in folder D:\maps gives the Url
                    // D:\maps\_alllayers, and the new Url is written back into the set.
                    if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                    {
                        string dataFile = GetGlobal("LoadDataFile") as string;
                        if (dataFile != null)
                        {
                            string dataFileDir = Path.GetDirectoryName(dataFile);
                            mapServiceSet.Url = dataFileDir + "\\_alllayers";
                            dir = mapServiceSet.Url;
                        }
                    }
                    // Checked again after the fallback, so the set is refused when neither the
                    // original Url nor the fallback folder exists.
                    if (!Directory.Exists(dir))
                    {
                        valid = false;
                        message = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.Map_IsMapServiceSetValid_Cache_location_ + dir + Velroren.Production.Gis.ArcGisWpf.Properties.Resources.Map_IsMapServiceSetValid__does_not_exist__url_tag_in_xml__;
                    }
                }
            }
            return valid;
        }
        /// <summary>
        /// Only tile-class map server sets count as local tile caches; every other map service set
        /// skips the cache checks.
        /// </summary>
        private bool IsTileSet(MapServiceSet mapServiceSet)
        {
            return mapServiceSet.ServiceClass == MapServiceClass.Tile
                && mapServiceSet.ServiceType == MapServiceType.MapServer;
        }

        /// <summary>
        /// Adds a custom record set as a graphic layer and makes it active; any missing factory
        /// stops the add with a message and leaves the map unchanged.
        /// </summary>
        private void AddCustomRecordSet(CustomRecordSet customSet)
        {
            if (customSet.FieldsFactory == null)
            {
                MapUtilities.ShowException(null, "Fields factory missing", false);
                return;
            }
            if (customSet.FieldValueFactory == null)
            {
                MapUtilities.ShowException(null, "Fields value factory missing", false);
                return;
            }
            if (customSet.ShapeFactory == null)
            {
                MapUtilities.ShowException(null, "Shape factory missing", false);
                return;
            }

            string name = customSet.Id;
            if ((name == null) || (name.Length == 0))
            {
                name = MapUtilities.GetUniqueName("CustomRecordSet");
                customSet.Id = name;
            }
            if (HasMapLayer(_esriMap, name))
            {
                DeleteLayer(name);
            }
            CustomRecordSetGraphicLayer customSetGraphicLayer = new CustomRecordSetGraphicLayer(this, customSet, _customSetSetCollection);
            AddCustomRecordSetGraphicLayer(customSetGraphicLayer, name);
            ActiveLayer = customSetGraphicLayer;
        }
        private void AddCustomRecordSetGraphicLayer(CustomRecordSetGraphicLayer customSetGraphicLayer, string name)
        {
            // The layer is recorded in the custom set collection before it is added to the map.
            _customSetSetCollection.Add(customSetGraphicLayer);
            AddLayer(customSetGraphicLayer);
        }
        /// <summary>
        /// Reports which custom layer could not be initialized, using its ID.
        /// </summary>
        private void customSetGraphicLayer_OnInitializationFailed(object sender, ValueEventArgs<object> e)
        {
            CustomRecordSetGraphicLayer crsLayer = sender as CustomRecordSetGraphicLayer;
            MapUtilities.ShowException(null, "Cannot add custom layer " + crsLayer.ID, false);
        }

        /// <summary>
        /// Zooms the map to the new custom layer's extent; no zoom happens when the layer has no
        /// extent.
        /// </summary>
        private void customSetGraphicLayer_OnInitializationSucceeded(object sender, ValueEventArgs<object> e)
        {
            CustomRecordSetGraphicLayer crsLayer = sender as CustomRecordSetGraphicLayer;
            Envelope crsLayerExtent = crsLayer.Extent;
            if (crsLayerExtent != null)
            {
                // The extent is converted into the map's coordinate system only when the map holds
                // more than one layer and the WKIDs differ; for example a WKID 4326 extent on a
                // WKID 3857 map is rebuilt as an IExtent and turned into a 3857 envelope.
                if (_esriMap.Layers.Count > 1
                    && crsLayerExtent.SpatialReference.WKID != _esriMap.SpatialReference.WKID)
                {
                    IExtent extent = GeometryFactory.Extent(crsLayerExtent);
                    crsLayerExtent = GeometryFactory.Envelope(extent, new CoordinateSystem(_esriMap.SpatialReference.WKID));
                }
                MapUtilities.ZoomToExtent(_esriMap, crsLayerExtent);
            }
        }

        /// <summary>
        /// Adds a wrapper set as a graphic layer with its own label layer, makes it active and
        /// listens for item selection on it.
        /// </summary>
        private void AddWrapperSet(WrapperSet wrapperSet)
        {
            if (wrapperSet.ShapeFactory == null)
            {
                MapUtilities.ShowException(null, "Shape factory missing", false);
                return;
            }

            string name = wrapperSet.Id;
            if ((name == null) || (name.Length == 0))
            {
                name = MapUtilities.GetUniqueName("WrapperSet");
                wrapperSet.Id = name;
            }
            if (HasMapLayer(_esriMap, name))
            {
                DeleteLayer(name);
            }
            WrapperSetGraphicLayer wrapperSetGraphicLayer = new WrapperSetGraphicLayer(this, wrapperSet, _wrapperSetSetCollection);
            AddWrapperSetGraphicLayer(wrapperSetGraphicLayer, name);
            ActiveLayer = wrapperSetGraphicLayer;
            // The selection handler is attached only after the layer and its label layer have been
            // added to the map.
            wrapperSetGraphicLayer.OnItemSelected += new EventHandler<RecordEventArgs>(wrapperSetGraphicLayer_OnRecordSelected);
        }

        private void AddWrapperSetGraphicLayer(WrapperSetGraphicLayer wrapperSetGraphicLayer, string name)
        {
            _wrapperSetSetCollection.Add(wrapperSetGraphicLayer);
            AddLayer(wrapperSetGraphicLayer);
            // The label layer is added straight after its data layer and must be of a Layer type;
            // the cast gives null otherwise.
            AddLayer(wrapperSetGraphicLayer.LabelLayer as Layers.Layer);
        }
        /// <summary>
        /// Reports which wrapper layer could not be initialized, using its ID.
        /// </summary>
        private void wrapperSetGraphicLayer_OnInitializationFailed(object sender, ValueEventArgs<object> e)
        {
            WrapperSetGraphicLayer wrsLayer = sender as WrapperSetGraphicLayer;
            MapUtilities.ShowException(null, "Cannot add wrapper layer " + wrsLayer.ID, false);
        }

        /// <summary>
        /// Same zoom rules as the custom layer handler: reproject only with more than one map layer
        /// and differing WKIDs, skip when there is no extent.
        /// </summary>
        private void wrapperSetGraphicLayer_OnInitializationSucceeded(object sender, ValueEventArgs<object> e)
        {
            WrapperSetGraphicLayer wrsLayer = sender as WrapperSetGraphicLayer;
            Envelope wrsLayerExtent = wrsLayer.Extent;
            if (wrsLayerExtent != null)
            {
                if (_esriMap.Layers.Count > 1
                    && wrsLayerExtent.SpatialReference.WKID != _esriMap.SpatialReference.WKID)
                {
                    IExtent extent = GeometryFactory.Extent(wrsLayerExtent);
                    wrsLayerExtent = GeometryFactory.Envelope(extent, new CoordinateSystem(_esriMap.SpatialReference.WKID));
                }
                MapUtilities.ZoomToExtent(_esriMap, wrsLayerExtent);
            }
        }
        /// <summary>
        /// Starts loading a spatial file into a new layer; the layer is put on the map only later,
        /// by the success handler.
        /// </summary>
        private void AddSpatialFileSet(SpatialFileSet spatialFileSet)
        {
            string name = spatialFileSet.Id;
            if ((name == null) || (name.Length == 0))
            {
                name = MapUtilities.GetUniqueName("SpatialFileSet");
                spatialFileSet.Id = name;
            }
            // A layer with the same name is deleted before the path check, so a missing file still
            // removes the old layer.
            if (HasMapLayer(_esriMap, name))
            {
                DeleteLayer(name);
            }
            // A null path or a file that does not exist shows a message and returns before any
            // progress display or IsReady change.
            if (
                    (spatialFileSet.Path == null)
                    || (!System.IO.File.Exists(spatialFileSet.Path))
                )
            {
                MapUtilities.ShowException(null, "Path does not exist " + spatialFileSet.Path, false);
                return;

            }
            SetMousePointerWait();
            SpatialFileGraphicLayer spatialFileGraphicLayer = new SpatialFileGraphicLayer();
            // All handlers are attached before Initialize so every loading event, including one
            // raised during Initialize itself, reaches them.
            spatialFileGraphicLayer.OnInitializationSucceeded += new EventHandler<ValueEventArgs<string>>(shapeFileGraphicLayer_OnInitializationSucceeded);
            spatialFileGraphicLayer.OnInitializationFailed += new EventHandler<ValueEventArgs<string>>(shapeFileGraphicLayer_OnInitializationFailed);
            spatialFileGraphicLayer.OnMapLayerDataLoadingInProgress += new EventHandler<ValueEventArgs<object>>(shapeFileGraphicLayer_OnMapLayerDataLoadingInProgress);
            spatialFileGraphicLayer.OnMapLayerDataLoadingCanceled += new EventHandler<EventArgs>(shapeFileGraphicLayer_OnMapLayerDataLoadingCanceled);
            spatialFileGraphicLayer.OnMapLayerException += new EventHandler<ValueEventArgs<object>>(shapeFileGraphicLayer_OnMapLayerException);
            StartProgress(spatialFileGraphicLayer);
            // IsReady is cleared before loading starts; the success and failure handlers set it
            // back to true.
            IsReady = false;
            spatialFileGraphicLayer.Initialize(this, spatialFileSet, _spatialFileSetCollection);
        }

        /// <summary>
        /// On a loading exception the progress display stops, the message is shown and the layer is
        /// disposed; it never reaches the map.
        /// </summary>
        private void shapeFileGraphicLayer_OnMapLayerException(object sender, ValueEventArgs<object> e)
        {
            string message = "Shape file loading exception";
            // With null args a fixed text is shown; with args whose Value is not a string the
            // message becomes null.
            if (e != null)
            {
                message = e.Value as string;
            }
            StopProgress();
            MapUtilities.ShowException(null, message, false);
            SpatialFileGraphicLayer sfgLayer = sender as SpatialFileGraphicLayer;
            sfgLayer.Dispose();
        }

        /// <summary>
        /// A canceled load stops the progress display and disposes the layer without showing a
        /// message.
        /// </summary>
        private void shapeFileGraphicLayer_OnMapLayerDataLoadingCanceled(object sender, EventArgs e)
        {
            StopProgress();
            SpatialFileGraphicLayer sfgLayer = sender as SpatialFileGraphicLayer;
            sfgLayer.Dispose();
        }

        void shapeFileGraphicLayer_OnMapLayerDataLoadingInProgress(object sender, ValueEventArgs<object> e)
        {
            // The value must be a string paired with a pair of ints; any other value makes this
            // unboxing cast throw.
            KeyValuePair<string, KeyValuePair<int, int>> data = (KeyValuePair<string, KeyValuePair<int, int>>)e.Value;
            SetSystemDataLoad(data);
        }

        /// <summary>
        /// Undoes a failed spatial file load: sets IsReady back, stops progress, drops the layer
        /// name from _existingSets and deletes the layer.
        /// </summary>
        private void shapeFileGraphicLayer_OnInitializationFailed(object sender, ValueEventArgs<string> e)
        {
            IsReady = true;
            StopProgress();
            SpatialFileGraphicLayer sfgLayer = sender as SpatialFileGraphicLayer;
            string sfLayerName = sfgLayer.ID;
            if (sfLayerName != null && _existingSets.Contains(sfLayerName))
            {
                _existingSets.Remove(sfLayerName);
            }
            // A null failure message is not shown; the layer is deleted either way.
            string message = e.Value;
            if (message != null)
            {
                MapUtilities.ShowException(null, message, false);
            }
            DeleteLayer(sender);
            sfgLayer = null;
        }

        /// <summary>
        /// Finishes a spatial file load: empty layers are deleted, others are added with their
        /// label layer, made active and zoomed to.
        /// </summary>
        void shapeFileGraphicLayer_OnInitializationSucceeded(object sender, ValueEventArgs<string> e)
        {
            IsReady = true;
            StopProgress();
            try
            {
                SpatialFileGraphicLayer sfgLayer = sender as SpatialFileGraphicLayer;
                // A layer with a count of zero or below is treated as empty, reported, and deleted
                // instead of being added.
                if (sfgLayer.CurrentCount <= 0)
                {
                    MapUtilities.ShowException(null, "Data could not be added...layer is empty", false);
                    DeleteLayer(sender);
                    sfgLayer = null;
                    return;
                }
                // The layer takes its name from the set's Id, which AddSpatialFileSet filled in
                // when it was empty.
                string name = sfgLayer.SpatialFileSet.Id;
                AddShapeFileGraphicLayer(sfgLayer, name);
                ActiveLayer = sfgLayer;
                Envelope extent = sfgLayer.Extent;
                if (extent != null)
                {
                    // Same reprojection rule as the other handlers: only with more than one map
                    // layer and differing WKIDs.
                    if (_esriMap.Layers.Count > 1
                        && extent.SpatialReference.WKID != _esriMap.SpatialReference.WKID)
                    {
                        IExtent iextent = GeometryFactory.Extent(extent);
                        extent = GeometryFactory.Envelope(iextent, new CoordinateSystem(_esriMap.SpatialReference.WKID));
                    }
                    MapUtilities.ZoomToExtent(_esriMap, extent);
                }
                // A non-null message from a successful load is shown after the layer has been
                // added and zoomed to.
                string message = e.Value;
                if (message != null)
                {
                    MapUtilities.ShowException(null, message, false);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Records the layer in the spatial file collection, then adds it and its label layer to
        /// the map in that order.
        /// </summary>
        private void AddShapeFileGraphicLayer(SpatialFileGraphicLayer shapeFileGraphicLayer, string name)
        {
            _spatialFileSetCollection.Add(shapeFileGraphicLayer);
            AddLayer(shapeFileGraphicLayer);
            AddLayer(shapeFileGraphicLayer.LabelLayer as Layers.Layer);
        }
        /// <summary>
        /// Undoes a failed map service load and tells listeners through the layer-added-failed
        /// event carrying the layer's Id.
        /// </summary>
        private void mapServiceSetLayer_OnInitializationFailed(object sender, ValueEventArgs<object> e)
        {
            IsReady = true;
            UnSetMousePointerWait();
            // The event value is the container handed to DeleteLayerInUI to remove the layer.
            object container = e.Value;
            MapServiceSetLayer mssLayer = sender as MapServiceSetLayer;
            string message = mssLayer.GetErrorMessage();
            MapUtilities.ShowException(null, message, false);
            string mssLayerName = ((IBasicLayer)mssLayer).Id;
            if (mssLayerName != null && _existingSets.Contains(mssLayerName))
            {
                _existingSets.Remove(mssLayerName);
            }
            // Invoke runs the deletion on the control's UI thread and waits for it to finish
            // before the failure event is raised.
            _userControl.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action<object>(DeleteLayerInUI),
                    container);
            StringEventArgs args = new StringEventArgs(mssLayerName);
            RaiseMapLayerAddedFailedEvent(args);
        }
        #endregion

        #endregion

        #region Functions to implement
        #region Graphics
        /// <summary>
        /// Adds the specified graphic shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        public void Add(IGraphicShape shape)
        {
            // Shapes with a null Custom value go to the plain graphic layer and all others to the
            // element layer.
            InitializeGraphicLayer();
            if (shape.Custom == null)
                _graphicLayer.AddGraphic(shape);
            else
                _graphicElementLayer.AddGraphic(shape);
        }

        /// <summary>
        /// Adds the specified shapes.
        /// </summary>
        /// <param name="shapes">The shape.</param>
        public void Add(List<IGraphicShape> shapes)
        {
            // Shapes are split into two lists so each layer gets one batch call; a layer whose
            // list is empty is not called.
            List<IGraphicShape> normalShapes = new List<IGraphicShape>();
            List<IGraphicShape> elementShapes = new List<IGraphicShape>();
            InitializeGraphicLayer();
            foreach (IGraphicShape shape in shapes)
            {
                if (shape.Custom == null)
                    normalShapes.Add(shape);
                else
                    elementShapes.Add(shape);
            }
            if (normalShapes.Count > 0)
                _graphicLayer.AddGraphics(normalShapes);
            if (elementShapes.Count > 0)
                _graphicElementLayer.AddGraphics(elementShapes);
        }

        /// <summary>
        /// Adds the specified graphic shape with specified graphic text.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="text">The text.</param>
        public void Add(IGraphicShape shape, IGraphicText text)
        {
            // Text goes to the same layer as its shape, chosen by the same Custom test.
            InitializeGraphicLayer();
            if (shape.Custom == null)
                _graphicLayer.AddGraphic(shape, text);
            else
                _graphicElementLayer.AddGraphic(shape, text);
        }
        /// <summary>
        /// Looks in the plain layer first and checks the element layer only when the id was not
        /// found; a missing layer counts as not holding the id.
        /// </summary>
        internal bool Has(string id)
        {
            bool has = false;
            if (_graphicLayer != null)
            {
                has = _graphicLayer.Has(id);
            }
            if (!has && _graphicElementLayer != null)
            {
                has = _graphicElementLayer.Has(id);
            }
            return has;
        }
        /// <summary>
        /// Removes the graphic shape with specified id attribute.
        /// </summary>
        /// <param name="id">The id.</param>
        public void Remove(string id)
        {
            // Ensures both layers exist so neither reference is null; the id is then removed from
            // both, since the caller may not know which layer holds it.
            InitializeGraphicLayer();
            _graphicLayer.RemoveGraphic(id);
            _graphicElementLayer.RemoveGraphic(id);
        }

        /// <summary>
        /// Removes all graphics.
        /// </summary>
        public void Clear()
        {
            // Both layers are emptied but kept on the map.
            InitializeGraphicLayer();
            _graphicLayer.Clear();
            _graphicElementLayer.Clear();
        }

        /// <summary>
        /// Exposes only the plain graphic layer, which is null until a graphics call or reset has
        /// created it.
        /// </summary>
        internal GraphicLayer AnnotationLayer
        {
            get { return _graphicLayer; }
        }
        /// <summary>
        /// The Graphics IExtent
        /// </summary>
        public IExtent GraphicsExtent
        {
            get
            {

                // The result is the union of both overlay layers' extents; null while neither
                // layer exists or holds a graphic.
                IExtent graphicExtent = _graphicLayer == null ? null : _graphicLayer.Extent;
                IExtent elementExtent = _graphicElementLayer == null ? null : _graphicElementLayer.Extent;
                // When the plain layer has no extent, the element layer's extent is returned as
                // is, which may also be null.
                if (graphicExtent == null)
                {
                    return elementExtent;
                }
                // The plain layer's extent is wrapped in an Extent so it can be unioned with the
                // element layer's extent.
                Extent gExtent = new Extent(graphicExtent);
                if (elementExtent != null)
                {
                    gExtent = gExtent.Union(new Extent(elementExtent));
                }
                return gExtent;
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
