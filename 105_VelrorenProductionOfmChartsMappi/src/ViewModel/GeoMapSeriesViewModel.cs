/*
 * Builds and manages a map-overlay series whose tiles come from a user-editable list of map
 * servers, either ArcGIS tile services or WMS services. The constructor seeds the model's server
 * list and wires the add, edit, delete and layer commands. Those commands update the list and
 * selection, and then call AddLayerImageryToMap. AddLayerImageryToMap looks up this series' two
 * tile series on the view's GeoMap by Tag and gives imagery to one of them. For WMS servers, it
 * first builds a GetMap query from the selected layers, their styles and a coordinate system.
 * ClearMapTiles and GenerateSeriesLegend keep the map and legend in step after each change.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Styles;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmTileSource;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.View;
using Velroren.Production.Ofm.Charts.Mapping.Wms;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Models;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Utilities;

#endregion

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    /// <summary>
    /// Overlay series whose state lives in a GeoMapSeriesModel: the server list and the selected
    /// server id.
    /// </summary>
    public class GeoMapSeriesViewModel : GeoSeriesViewModel
    {
        #region Ctor & private methods
        /// <summary>
        /// The factory argument is ignored; construction is the same as with the model alone.
        /// </summary>
        public GeoMapSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model) : this(model)
        {
        }

        public GeoMapSeriesViewModel(GeoSeriesModel model) : base(model)
        {
            // The model must be a GeoMapSeriesModel: otherwise MapModel is null and
            // CreateMapServers fails on its first access.
            MapModel = model as GeoMapSeriesModel;
            PrepareCommands();
            CreateMapServers();
        }

        /// <summary>
        /// Imagery needs MappingViewModel.View.GeoMap, so it is applied here rather than in the
        /// constructor.
        /// </summary>
        public override void MappingViewModelLoaded()
        {
            AddLayerImageryToMap();
        }

        private void CreateMapServers()
        {
            // Seeds defaults only into an empty list, so a list already saved in the model is kept
            // as it is.
            if (MapModel.MapServers.Count > 0)
                return;

            // Four default servers, two WMS and two ArcGIS, told apart by IsArcGisServer.
            var servers = new OfmList<MapServer>
            {
                new MapServer("States/Cities/Rivers USA (WMS)",
                    "http://sampleserver1.arcgisonline.com/ArcGIS/services/Specialty/ESRI_StatesCitiesRivers_USA/MapServer/WMSServer") {ServiceTitle = "Specialty/ESRI_StatesCitiesRivers_USA", ServiceAbstract = ""},
                new MapServer("World National Geographic Map (ARCGIS)",
                    "http://services.arcgisonline.com/ArcGIS/rest/services/NatGeo_World_Map/MapServer") {ServiceTitle = "World National Geographic Map (ARCGIS)", IsArcGisServer = true},
                new MapServer("World Street Map (ARCGIS)",
                    "http://services.arcgisonline.com/ArcGIS/rest/services/World_Street_Map/MapServer") {ServiceTitle = "World Street Map (ARCGIS)", IsArcGisServer = true},
                new MapServer("Weather (WMS)",
                    "http://mesonet.agron.iastate.edu/cgi-bin/wms/nexrad/n0r.cgi?") {ServiceTitle = "IEM WMS Service", ServiceAbstract = ""}
            };


            MapModel.MapServers = servers;
            OnPropertyChanged("MapServers");
        }

        /// <summary>
        /// Finds the first unused default name by recursion, with no space before the number: if
        /// "Map Server1" and "Map Server2" exist, calling with 1 returns "Map Server3".
        /// </summary>
        private string GetDefaultMapServerName(int index)
        {
            var name = "Map Server" + index;
            var mapServer = MapServers.FirstOrDefault(x => x.DisplayName == name);
            return mapServer != null ? GetDefaultMapServerName(index + 1) : name;
        }

        private void PrepareCommands()
        {
            #region AddMapServerCommand

            // Adds a server only after the dialog is accepted and its capabilities load; the
            // series data is rebuilt even when the dialog is cancelled.
            AddMapServerCommand = new RelayCommand(async x =>
            {
                var dialog = new MapOverlayDialog(GetDefaultMapServerName(1))
                {
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Window.GetWindow(MappingViewModel.View.GeoMap)
                };

                var window = MappingViewModel.View.GeoMap;
                var screenPoint = window.PointToScreen(Mouse.GetPosition(window));
                // Places the dialog 100 pixels to the right of the mouse pointer on the map.
                dialog.Left = screenPoint.X + 100;
                dialog.Top = screenPoint.Y;

                var result = dialog.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    var newServer = dialog.Server;
                    var loadCpabilitiesResponse = await newServer.LoadCapabilities();
                    // Any response other than "success" ends the command before the list changes,
                    // so RebuildSeriesData is also skipped.
                    if (loadCpabilitiesResponse != "success") return;

                    // Builds the full list and assigns it through the MapServers setter, which
                    // stores it in the model and raises the change notification.
                    var newServerList = new BindingList<MapServer>();
                    foreach (var mapServer in MapServers)
                        newServerList.Add(mapServer);
                    newServerList.Add(newServer);
                    MapServers = newServerList;

                    SelectedServerId = newServer.Id;
                    // Only ArcGIS servers get imagery at once; WMS imagery needs selected layers,
                    // which ApplyLayerSelectorCommand applies.
                    if (SelectedServer != null)
                        if (SelectedServer.IsArcGisServer)
                            AddLayerImageryToMap();
                }

                ParentCollectionViewModel?.RebuildSeriesData(false);
            });

            #endregion AddMapServerCommand

            #region EditMapServerCommand

            EditMapServerCommand = new RelayCommand(async x =>
            {
                // The dialog opens on the selected server, so it edits the current entry.
                var dialog = new MapOverlayDialog(SelectedServer)
                {
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Window.GetWindow(MappingViewModel.View.GeoMap)
                };
                var window = MappingViewModel.View.GeoMap;
                var screenPoint = window.PointToScreen(Mouse.GetPosition(window));
                dialog.Left = screenPoint.X + 100;
                dialog.Top = screenPoint.Y;

                var result = dialog.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    var editedServer = dialog.Server;
                    var loadCpabilitiesResponse = await editedServer.LoadCapabilities();
                    if (loadCpabilitiesResponse != "success") return;

                    // The server is added only when the list has no entry with a different id;
                    // otherwise the selection is emptied first, so listeners see it go empty and
                    // then return to the edited id.
                    if (MapServers.FirstOrDefault(s => s.Id != editedServer.Id) == null)
                    {
                        MapServers.Add(editedServer);
                    }
                    else
                    {
                        SelectedServerId = string.Empty;
                    }

                    SelectedServerId = editedServer.Id;
                    AddLayerImageryToMap();
                }

                // Detaches the dialog from its data after use, on the accept and cancel paths
                // alike.
                dialog.DataContext = null;

                ParentCollectionViewModel?.RebuildSeriesData(false);
            });

            #endregion EditMapServerCommand

            #region DeleteMapServerCommand

            DeleteMapServerCommand = new RelayCommand(x =>
            {
                if (SelectedServer == null)
                    return;
                // The user must confirm; answering No leaves the list and tiles as they are.
                var warningMessage = "Are you sure you wish to permenantly delete " + SelectedServer.DisplayName +
                                     " from the map server list";
                var answer = MessageBoxService.ShowWarningDialogYesNo(warningMessage, "Delete Warning");
                if (answer == MessageBoxResult.No)
                    return;

                var id = SelectedServerId;
                // Clears the selection before removing the entry, so SelectedServer reads null
                // rather than resolving to a server that is no longer listed.
                SelectedServerId = string.Empty;
                var newServerList = new BindingList<MapServer>();
                foreach (var mapServer in MapServers)
                {
                    if (mapServer.Id == id)
                        continue;
                    newServerList.Add(mapServer);
                }

                MapServers = newServerList;
                // Removes imagery from the map; ClearMapTiles also regenerates the legend.
                ClearMapTiles(true);
            });

            #endregion DeleteMapServerCommand

            #region Layers

            OpenLayerSelectorCommand = new RelayCommand(x =>
            {
            });
            // Order matters: imagery first, then the legend from the now selected layers, then the
            // server's layer update.
            ApplyLayerSelectorCommand = new RelayCommand(x =>
            {
                AddLayerImageryToMap();
                ParentCollectionViewModel?.GenerateLegend();
                SelectedServer?.UpdateLayers();
            });

            #endregion Layer Selector
        }

        // ReSharper disable once InconsistentNaming
        internal void AddLayerImageryToMap()
        {
            // Chooses between two tile series found on the map: a plain GeographicTileSeries for
            // ArcGIS and an OfmGeographicTileSeries for WMS. Each is matched by exact type and by
            // Tag, so a subtype or another series' tiles never match. Every early exit clears the
            // tiles, so a failed build shows no stale imagery.
            var server = SelectedServer;
            if (server == null || MappingViewModel == null)
            {
                ClearMapTiles(true);
                return;
            }

            var mapTiles =
                MappingViewModel.View.GeoMap.Series.FirstOrDefault(
                    s => s.GetType() == typeof(GeographicTileSeries) && s.Tag == this) as GeographicTileSeries;
            var cacheableTiles =
                MappingViewModel.View.GeoMap.Series.FirstOrDefault(
                    s => s.GetType() == typeof(OfmGeographicTileSeries) && s.Tag == this) as
                    OfmGeographicTileSeries;

            if (SelectedServer.IsArcGisServer)
            {
                if (mapTiles == null) {
                    ClearMapTiles(true);
                    return;
                }

                // Public ArcGIS services need only the base URL; the block below runs only when
                // Authorization equals the text of AuthorizationType.ArcGis.
                var arcGisTileImagery = new ArcGISOnlineMapImagery {MapServerUri = SelectedServer.BaseUrl};
                if (SelectedServer.Authorization == AuthorizationType.ArcGis.ToString())
                {
                    arcGisTileImagery.TokenGenerationEndPoint = "https://www.arcgis.com/sharing/";
                    arcGisTileImagery.IsMapPublic = false;
                    string userName, password;
                    server.GetServerCredentials(out userName, out password);
                    // Credentials are set only when both user name and password are non-blank;
                    // otherwise the imagery keeps its defaults.
                    if (!string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(password))
                    {
                        arcGisTileImagery.UserName = userName;
                        arcGisTileImagery.Password = password;
                    }
                    arcGisTileImagery.DefaultTokenTimeout = 65;
                    arcGisTileImagery.RefererUri = string.Empty;
                }

                // Empties the WMS series so only one imagery source shows at a time.
                if (cacheableTiles != null) cacheableTiles.TileImagery = null;
                ((GeographicTileSeries) mapTiles).TileImagery = arcGisTileImagery;
                return;
            }

            #region WMS Server

            var uriBuilder = new StringBuilder();
            uriBuilder.Append(server.GetMapUrl); //"http://mesonet.agron.iastate.edu/cgi-bin/wms/nexrad/n0r.cgi"

            // A base URL that already contains "?" gets no separator added, so the parameters
            // follow it directly.
            if (!server.GetMapUrl.Contains("?")) //mesonet
                uriBuilder.Append("?");

            // The result takes the form
            // base?version=1.3.0&request=GetMap&CRS=EPSG:4326&layers=a,b&styles=,s&format=image/png&transparent=true.
            uriBuilder.Append("version=1.3.0&request=GetMap");
            var coordinateReferenceSystem = GetCoordinateReferenceSystem(server);
            // An empty CRS means no layer is selected, so there is nothing to request.
            if (string.IsNullOrWhiteSpace(coordinateReferenceSystem))
            {
                ClearMapTiles(true);
                return;
            }

            uriBuilder.Append("&CRS=" + coordinateReferenceSystem);
            var layersToBeScaled = AddSelectedLayers(server);
            if (string.IsNullOrWhiteSpace(layersToBeScaled))
            {
                ClearMapTiles(true);
                return;
            }

            uriBuilder.Append("&layers=" + layersToBeScaled);
            uriBuilder.Append(AddStyles(server));

            uriBuilder.Append("&format=image/png");
            uriBuilder.Append("&transparent=true");
            if (cacheableTiles == null)
            {
                ClearMapTiles(true);
                return;
            }

            // Empties the ArcGIS series so the WMS tiles replace it rather than stacking on it.
            if (mapTiles != null)
                mapTiles.TileImagery = null;

            //This is wms server
            cacheableTiles.TileImagery = new GeoWmsImagery(server, uriBuilder.ToString());

            #endregion
        }

        /// <summary>
        /// With false, it rebuilds imagery for the current selection. With true, it empties the
        /// first series of each tile type on the map, matched by type only and not by Tag. The
        /// legend is regenerated in both cases.
        /// </summary>
        public void ClearMapTiles(bool isClear)
        {
            if (!isClear)
            {
                AddLayerImageryToMap();
            }
            else
            {
                var cacheableTiles = MappingViewModel?.View.GeoMap.Series.FirstOrDefault(
                    s => s.GetType() == typeof(OfmGeographicTileSeries)) as OfmGeographicTileSeries;
                if (cacheableTiles != null)
                    cacheableTiles.TileImagery = null;
                var mapTiles = MappingViewModel?.View.GeoMap.Series.FirstOrDefault(
                    s => s.GetType() == typeof(GeographicTileSeries)) as GeographicTileSeries;
                if (mapTiles != null)
                    mapTiles.TileImagery = null;
            }
            ParentCollectionViewModel?.GenerateLegend();
        }

        /// <summary>
        /// Returns an empty string when the server has no layers, and "&amp;styles=" with empty entries
        /// when no selected layer has a style. Only the first style of each layer is used, and
        /// a layer without a style gets an empty entry. Layers are taken in Title order, as in
        /// AddSelectedLayers, so the styles list matches the layers list.
        /// </summary>
        internal string AddStyles(MapServer server)
        {
            // Uses the same Title ordering as AddSelectedLayers, so the n-th style lines up with
            // the n-th layer.
            var selectedLayers = server.Layers?.Where(s => ((WmsLayer) s).IsSelected).OrderBy(x => ((WmsLayer) x).Title);

            if (selectedLayers == null)
                return string.Empty;

            var styles = new StringBuilder("&styles=");

            foreach (WmsLayer layer in selectedLayers)
            {
                var style = layer.Styles.FirstOrDefault() as WmsStyle;

                styles.Append((style != null ? style.Name : string.Empty) + ",");
            }

            // For example, selected layers titled A with no style and B with style "default" give
            // "&styles=,default" once the final comma is trimmed.
            var output = styles.ToString();
            //remove last comma

            if (output.EndsWith(","))
                output = output.Substring(0, output.Length - 1);
            return output;
        }

        /// <summary>
        /// Reads only the first selected layer in list order, not in Title order. It picks the
        /// first of EPSG:4326, CRS:84, EPSG:4269 and EPSG:4267 that occurs as a substring of any of
        /// that layer's coordinate systems.
        /// </summary>
        internal string GetCoordinateReferenceSystem(MapServer server)
        {
            var testWmsLayer = server.Layers?.FirstOrDefault(s => ((WmsLayer) s).IsSelected) as WmsLayer;

            if (testWmsLayer == null)
                return string.Empty;

            if (testWmsLayer.CoordinateSystems.Any(x => ((OfmString) x).Value.Contains("EPSG:4326")))
                return "EPSG:4326";

            if (testWmsLayer.CoordinateSystems.Any(x => ((OfmString) x).Value.Contains("CRS:84")))
                return "CRS:84";

            if (testWmsLayer.CoordinateSystems.Any(x => ((OfmString) x).Value.Contains("EPSG:4269")))
                return "EPSG:4269";

            if (testWmsLayer.CoordinateSystems.Any(x => ((OfmString) x).Value.Contains("EPSG:4267")))
                return "EPSG:4267";

            // When none of these are listed, EPSG:4326 is requested anyway.
            return "EPSG:4326";
        }


        /// <summary>
        /// Joins the names of selected layers in Title order with commas; for example, titles
        /// "Rivers" and "Cities" with names r and c give "c,r". With no selected layer it returns
        /// an empty string, which makes AddLayerImageryToMap clear the tiles.
        /// </summary>
        internal string AddSelectedLayers(MapServer server)
        {
            var layersList =
                server.Layers.Where(s => ((WmsLayer) s).IsSelected).OrderBy(x => ((WmsLayer) x).Title).ToList();

            if (!layersList.Any())
                return string.Empty;

            var stringBuilder = new StringBuilder();
            foreach (WmsLayer layer in layersList)
            {
                stringBuilder.Append(layer.Name);
                stringBuilder.Append(",");
            }

            // Removes the comma appended after the final name.
            if (stringBuilder.Length > 1)
            {
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }

            return stringBuilder.ToString();
        }

        #endregion

        #region Properties

        public override GeoLayer Layer => Model.Layer;
        /// <summary>
        /// For example, LayerCount 2 gives "Map Layer2".
        /// </summary>
        public override string Name => "Map Layer" + LayerCount;
        public override bool HasSetupOptions => true;


        private MapServer selectedServer;

        public ICommand AddMapServerCommand { get; private set; }

        public ICommand EditMapServerCommand { get; private set; }

        public ICommand DeleteMapServerCommand { get; private set; }

        public ICommand OpenLayerSelectorCommand { get; private set; }

        public ICommand ApplyLayerSelectorCommand { get; private set; }

        /// <summary>
        /// Reads from and writes to the model's list; the setter is the path that stores the list
        /// and notifies bindings.
        /// </summary>
        public BindingList<MapServer> MapServers
        {
            get { return MapModel.MapServers.ToBindingList(); }
            set
            {
                MapModel.MapServers = value.ToOfmList();
                OnPropertyChanged("MapServers");
            }
        }

        /// <summary>
        /// Raises notifications for both the id and SelectedServer, since SelectedServer is derived
        /// from the id.
        /// </summary>
        public string SelectedServerId
        {
            get { return MapModel.SelectedServerId; }
            set
            {
                MapModel.SelectedServerId = value;
                OnPropertyChanged("SelectedServerId");
                OnPropertyChanged("SelectedServer");
            }
        }

        /// <summary>
        /// Returns null for an empty id. It re-resolves only when the cached server's id differs
        /// from the id, so reading it can trigger the side effects of GetSelectedMapServer.
        /// </summary>
        public MapServer SelectedServer
        {
            get
            {
                if (string.IsNullOrEmpty(SelectedServerId))
                    return null;
                if (selectedServer == null || selectedServer.Id != SelectedServerId)
                    selectedServer = GetSelectedMapServer();
                return selectedServer;
            }
        }

        private GeoMapSeriesModel MapModel { get; }

        /// <summary>
        /// Resolving has side effects. An ArcGIS server gets its imagery applied at once, and a WMS
        /// server whose capabilities are Unloaded is initialised. Both the field and the return
        /// value are set, even when no server matches and null is returned.
        /// </summary>
        private MapServer GetSelectedMapServer()
        {
            selectedServer = MapServers.FirstOrDefault(x => x.Id == SelectedServerId);
            if (selectedServer == null)
                return null;
            if (selectedServer.IsArcGisServer)
            {
                AddLayerImageryToMap();
            }else if (selectedServer.CapabilitiesLoadedStatus == MapServer.Unloaded)
            {
                selectedServer.InitializeWmsServer();
            }
            return selectedServer;
        }

        #endregion

        #region Data Handling

        /// <summary>
        /// Map tiles do not change with the display date.
        /// </summary>
        public override void SetDisplayDate(DateTime date)
        {
            //nothing to do, not year based
        }

        public override void UpdateSelectedPoints()
        {
            //nothing to do
        }

        public override void RebuildSeriesData()
        {
            //nothing to do
        }

        /// <summary>
        /// Returns null when the series is hidden, the server has no layers, the server is ArcGIS,
        /// or no selected layer has a legend URL. Otherwise one subtitle holds an image for each
        /// selected WMS layer that has a legend URL.
        /// </summary>
        public override LegendTitle GenerateSeriesLegend()
        {
            if (!IsVisible)
                return null;

            var selectedMapServer = SelectedServer;
            if (selectedMapServer?.Layers == null)
                return null;
            if(selectedMapServer.IsArcGisServer)
                return null;
            var name = Name;
            // The legend keys combine the series name or an empty string with the model id,
            // separated by "|".
            var legendTitle = new LegendTitle(name, name + "|" + Model.Id);
            var seriesLegendSubTitle = new LegendSubTitle("", "|" + Model.Id);
            foreach (
                WmsLayer layer in
                    selectedMapServer.Layers.Where(x => ((WmsLayer) x).IsSelected))
            {
                if (string.IsNullOrWhiteSpace(layer.LegendUrl))
                    continue;
                var imageUrlViewModel =
                    new ImageUrlViewModel(new Uri(layer.LegendUrl, UriKind.Absolute));
                seriesLegendSubTitle.AddItem(imageUrlViewModel);
            }

            if (seriesLegendSubTitle.Items.Count > 0)
                legendTitle.AddItem(seriesLegendSubTitle);

            return legendTitle.ItemsCount == 0 ? null : legendTitle;
        }


        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            // The overlay has no data variables, so the list is always empty.
            return new List<ContainerVariableViewModel>();
        }

        public override void LoadSeriesData()
        {
            //not applicable
        }

        protected override void ReBuildPointList()
        {
            //not applicable
        }

        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            // Always reports a change, without any variables or entities.
            return new VariableEntityData {HasChanged = true};
        }

        #endregion Data Handling
    }
}
