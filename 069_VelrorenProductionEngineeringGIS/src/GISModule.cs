/*
 * Registers the GIS network map feature with the host application. It builds a settings model and
 * a ribbon view model, merges the XAML data templates, adds map buttons, galleries and checkboxes
 * to the ribbon, and registers the map and equipment-location views with the view service. The
 * static ribbon view model supplies the commands that the ribbon elements bind to, so Initialize
 * must set it before any Create helper runs. Settings changes flow back to the ribbon through
 * event subscriptions whose handlers copy each flag onto its checkbox. A state-service message
 * resets the settings and several checkboxes, and Dispose releases everything kept in one static
 * disposables list.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Events;
using Velroren.Production.Engineering.GISNetwork.Layers;
using Velroren.Production.Engineering.GISNetwork.Map;
using Velroren.Production.Engineering.GISNetwork.MapObject;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.GISNetwork.Upgrade;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.GISNetwork.Views;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.UI.Ribbon;
using System;
using System.Collections.Generic;
using System.IO.Packaging;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Common.Visualization.Model.Impl;

using System.Windows.Controls.Primitives;
using Velroren.Production.Common.Visualization.Integration;
namespace Velroren.Production.Engineering.GISNetwork
{
    public class GISModule : IPipesimModule, IDisposable
    {
        /// <summary>
        /// Relative pack URI of this assembly's template dictionary, which Initialize merges into
        /// the application resources.
        /// </summary>
        private const string RESOURCE_PATH = "/Velroren.Production.Engineering.GISNetwork;component/DataTemplates.xaml";

        #region private members

        /// <summary>
        /// Static, so all module instances share one settings model; Initialize replaces it, and
        /// the ribbon, the view factories and the handlers all read this field.
        /// </summary>
        private static SettingsModel _settings;
        /// <summary>
        /// The checkbox fields are assigned while Initialize builds the ribbon (most in
        /// CreateSettingsGroup) and are then read by the change handlers and the reset
        /// subscription. They stay null if Initialize returns early for lack of a ribbon service.
        /// </summary>
        private CheckboxDefinition _chkClusterButton;
        private CheckboxDefinition _chkGisNode;
        private CheckboxDefinition _chkGisComment;
        private CheckboxDefinition _chkElevation;
        private CheckboxDefinition _chkNodeLabels;
        private CheckboxDefinition _chkConnectionLabels;
        private CheckboxDefinition _chkResultGradient;
        /// <summary>
        /// The gallery definitions are built once in Initialize and handed to every
        /// GISNetworkViewModel that CreateViewModel creates, so all map views share them.
        /// </summary>
        private GalleryDefinition _layersGallery;
        private GalleryDefinition _baseMapsGallery;
        private GalleryDefinition _bookmarksGallery;
        private static GISRibbonViewModel _ribbonVm;
        /// <summary>
        /// Static list of the disposables this module registers; RegisterContent and
        /// DisposeContents both lock on the list itself.
        /// </summary>
        private static List<IDisposable> _contents = new List<IDisposable>();

        #endregion

        #region public members
        /// <summary>
        /// Null before Initialize runs and again after Dispose; every Create helper dereferences it
        /// for commands, so none of them may run in those states.
        /// </summary>
        public static GISRibbonViewModel GISRibbonVM
        {
            get => _ribbonVm;
            private set => _ribbonVm = value;
        }
        #endregion

        #region public methods

        public void Disintegrate()
        {
            
        }
        #endregion

        /// <summary>
        /// Disposes all registered contents in registration order and drops the ribbon view model;
        /// a later Initialize rebuilds both.
        /// </summary>
        public void Dispose()
        {
            DisposeContents();
            GISRibbonVM = null;    
        }

        /// <summary>
        /// Builds everything in a fixed order: settings, then the ribbon view model, then
        /// templates, ribbon elements, views and subscriptions. Later steps read fields assigned by
        /// earlier ones.
        /// </summary>
        public void Initialize()
        {
            // The settings are created first and registered for disposal, because everything below
            // reads _settings.
            RegisterContent(_settings = new SettingsModel());
            
            GISRibbonVM = new GISRibbonViewModel(_settings);
            // Merges the data templates into the application resources; each call to Initialize
            // adds the dictionary again.
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri(RESOURCE_PATH, UriKind.Relative)
            });

            var ribbon = ServiceDirectory.GetService<IRibbonService>();
            // Without a ribbon service the method stops here. Settings, the ribbon view model and
            // the templates then exist, but no views are registered and no settings subscriptions
            // are made, so the handlers never touch the unassigned checkbox fields.
            if (ribbon == null)
            {
                return;
            }
            // The Map Viewer button is limited to network workspaces, and its command calls
            // CreateNetworkMapView.
            var mapViewer = new ButtonDefinition(CoreStrings.MapViewer, new ContextualTabRelayCommand(ribbon, CreateNetworkMapView),
                null, ImageKey.Map, CoreStrings.Map_Tooltip)
            {
                KeyTipAccessText = ",<",
                SupportedWorkspaceTypes = new WorkspaceType[] { WorkspaceType.Network }
            };
            ribbon.GetElement(WellKnownTabGroup.ViewersAndResults).Elements.Add(mapViewer);
            // The line-node group is built from a copy of the host's Connections group and is
            // added to the display tab below.
            var lineNodeGroup = CreateLineGroup(ribbon.GetElement(WellKnownTabGroup.Connections));
            // Contextual tab set tied to GISNetworkView; its two tabs are built from the host's
            // Home and Format tabs.
            var mapContext = new ContextTabDefinition(CoreStrings.Network, typeof(GISNetworkView));
            ribbon.Register(mapContext);
            var displayTab = new TabDefinition(ribbon.GetElement(WellKnownTab.Home), null)
            {
                KeyTipAccessText = ".8"
            };
            mapContext.Tabs.Add(displayTab);
            var mapTab = new TabDefinition(ribbon.GetElement(WellKnownTab.Format), null)
            {
                KeyTipAccessText = "}O"
            };
            mapContext.Tabs.Add(mapTab);

            // The insert command is captured now, so display-tab clicks keep going to this command
            // even if GISRibbonVM is replaced later. Every element click on the display tab passes
            // its event args to it.
            var mapCommand = GISRibbonVM.InsertCommand;
            displayTab.ElementClicked += (sender, args) => mapCommand.Execute(args);

            displayTab.Groups.Add(lineNodeGroup);
            // Category path shared by the base-map and bookmark galleries: workspace, application
            // and built-in categories, in that order.
            var layerGalleryPath = new List<string>();
            layerGalleryPath.Add(CoreStrings.CategoryUserDefinedWorkspace);
            layerGalleryPath.Add(CoreStrings.CategoryUserDefinedApplication);
            layerGalleryPath.Add(CoreStrings.CategoryBuiltin);
            _baseMapsGallery = CreateBaseMapGallery(layerGalleryPath);
            _bookmarksGallery = CreateBookmarkGallery(layerGalleryPath);
            _layersGallery = CreateLayersGallery();
            // Must exist before the result variable definition and the results group, because both
            // take this checkbox; the label and the tooltip use the same text.
            _chkResultGradient = new CheckboxDefinition(Resources.Text28, GISRibbonVM.ResultGradientCheckCommand,
                ImageKey.ResultsGradient, Resources.Text28);
            // Both elevation definitions start with a null argument and are handed to the settings
            // model only later, by _settings.Initialize.
            var intervalDefinition = new ViewModels.ElevationIntervalViewModel(null);
            var pointDefinition = new ViewModels.ElevationMaxPointsViewModel(null);
            var variableDefinition = new ResultVariableDefinition(_settings.ResultVariables, _chkResultGradient);
            // The Format-tab groups are added in this order: zoom with bookmarks, icon size,
            // show/hide checkboxes, layers, elevation, results and then utilities.
            mapTab.Groups.Add(CreateControlGroup(ribbon.GetElement(WellKnownTabGroup.Zoom), _bookmarksGallery));
            mapTab.Groups.Add(CreatePointGroup(ribbon.GetElement(WellKnownTabGroup.Style)));
            mapTab.Groups.Add(CreateSettingsGroup(ribbon.GetElement(WellKnownTabGroup.ShowHide)));
            mapTab.Groups.Add(CreateLayersGroup(_layersGallery, _baseMapsGallery));
            mapTab.Groups.Add(CreateElevationGroup(intervalDefinition, pointDefinition));
            mapTab.Groups.Add(CreateResultsGroup(variableDefinition));
                        
            
            var utilitiesGroup = CreateUtilitiesGroup(ribbon.GetElement(WellKnownTabGroup.Utilities));
            

            mapTab.Groups.Add(utilitiesGroup);
            // View registration is skipped when the view service is absent, while the rest of
            // Initialize still runs.
            var viewService = ServiceDirectory.GetService<IViewService>();
            if (viewService != null)
            {
                viewService.RegisterOptionView<GISWorkspaceOptionsViewModel, GISWorkspaceOptionsView>();
                // The map view is restored from a stream through a custom serialization binder,
                // its context-model predicate always returns true, and CreateViewModel builds its
                // view model.
                viewService.RegisterMainView<IModelContext, GISNetworkViewModel, GISNetworkView>(CreateViewModel,
                    context => StreamSerializer.Deserialize<GISNetworkModelContext>(context, new StreamStateSerializationBinder()),
                    (context, model) => true,
                    true);
                // The equipment location manager view is registered the same way, but it is
                // deserialized without a binder.
                viewService.RegisterMainView<IModelContext, EquipmentLocationManagerViewModel, EquipmentLocationManagerView>(CreateEquipmentLocationManagerViewModel,
                    StreamSerializer.Deserialize<EquipmentLocationManagerModelContext>,
                    (context, model) => true,
                    true);
            }
            // Presents the ribbon view model's bookmarks in the bookmarks gallery; it is
            // registered so that Dispose releases it.
            RegisterContent(new GalleryPresenter<BookmarkViewModel>(GISRibbonVM.Bookmarks, _bookmarksGallery));
            // Runs after the elevation and result definitions have been placed in ribbon groups,
            // passing the same instances to the settings model.
            _settings.Initialize(intervalDefinition, pointDefinition, variableDefinition);
            var stateservice = ServiceDirectory.GetService<IStateService>();
            // Only the UpgradeReset key matters. It restores the settings defaults, then turns
            // elevation points off, clustering on, and the result gradient off and disabled. Each
            // checkbox is null-checked before it is written.
            stateservice.Subscribe<ActionEventArgs<string, object, object>>(e =>
            {
                var key = e.Key;
                if (key == Constants.UpgradeReset)
                {
                    _settings.ResetModelToDefault();
                    if (_chkElevation != null)
                    {
                        _chkElevation.IsChecked = false;
                    }
                    if (_chkClusterButton != null)
                    {
                        _chkClusterButton.IsChecked = true;
                    }
                    if (_chkResultGradient != null)
                    {
                        _chkResultGradient.IsChecked = false;
                        _chkResultGradient.IsEnabled = false;
                    }  
                }
            });
            // Each of the five subscriptions pairs one settings event with its handler through add
            // and remove delegates. Each is kept in the disposables list, and the five cover
            // cluster, GIS nodes, GIS comments, node labels and connection labels.
            RegisterContent(new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(
                _settings,
                clusterChangedHandler,
                (x, y) => x.IsClusterCheckedChanged += y,
                (x, y) => x.IsClusterCheckedChanged -= y));
            RegisterContent(new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(
                _settings,
                gisNodeCheckChangedHandler,
                (x, y) => x.IsGISNodesCheckedChanged += y,
                (x, y) => x.IsGISNodesCheckedChanged -= y));
            RegisterContent(new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(
                _settings,
                gisCommentsCheckChangedHandler,
                (x, y) => x.IsGISCommentsCheckedChanged += y,
                (x, y) => x.IsGISCommentsCheckedChanged -= y));
            RegisterContent(new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(
                _settings,
                nodeLabelsCheckChangedHandler,
                (x, y) => x.IsNodeLabelsCheckedChanged += y,
                (x, y) => x.IsNodeLabelsCheckedChanged -= y));
            RegisterContent(new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(
                _settings,
                connectionLabelsCheckChangedHandler,
                (x, y) => x.IsConnectionLabelsCheckedChanged += y,
                (x, y) => x.IsConnectionLabelsCheckedChanged -= y));
        }

        /// <summary>
        /// Returns null for any context that is not a GISNetworkModelContext. Otherwise it resolves
        /// the network by its durable id and combines it with the shared settings, a new Web
        /// Mercator visualization model and the galleries from Initialize, which must already
        /// exist.
        /// </summary>
        private GISNetworkViewModel CreateViewModel(IModelContext context)
        {
            GISNetworkViewModel result = null;
            if (context is GISNetworkModelContext modelContext)
            {
                result = new GISNetworkViewModel(FacadeAccessor.Resolve<Network>(modelContext.DurableId), _settings, new Velroren.Production.Common.Visualization.Model.Impl.Model(CoordinateSystems.WebMercator))
                {
                    LayersGalleryDefinition = _layersGallery,
                    BaseMapGalleryDefinition = _baseMapsGallery
                };
            }
            return result;
        }

        /// <summary>
        /// Returns null unless the context is an EquipmentLocationManagerModelContext; otherwise it
        /// wraps the network resolved from the context's durable id.
        /// </summary>
        private static EquipmentLocationManagerViewModel CreateEquipmentLocationManagerViewModel(IModelContext context)
        {
            EquipmentLocationManagerViewModel result = null;
            if (context is EquipmentLocationManagerModelContext modelContext)
            {
                result = new EquipmentLocationManagerViewModel(FacadeAccessor.Resolve<Network>(modelContext.DurableId));
            }
            return result;
        }

        public void Integrate()
        {
            
        }

        public void IntegratePresentation()
        {
            
        }

        /// <summary>
        /// Large base-map gallery whose selections run SelectBaseMapCommand. Its BaseMap items are
        /// grouped by the given category path and shown in more than one column.
        /// </summary>
        private static GalleryDefinition CreateBaseMapGallery(IEnumerable<string> layerGalleryPath)
        {
            var galleryDefinition = new GalleryDefinition(CoreStrings.Basemaps,
                GISRibbonVM.SelectBaseMapCommand,
                null, XamlConstants.StyleLayerPath, typeof(BaseMap), ImageKey.Basemap, CoreStrings.Basemaps_Tooltip,
                false, null, XamlConstants.LayersGalleryCategoryHeader, layerGalleryPath, ButtonSize.Large)
            {
                KeyTipAccessText = "5C"
            };
            galleryDefinition.UseSingleColumn = false;
            return galleryDefinition;
        }

        /// <summary>
        /// Small bookmark gallery of Bookmark items, grouped like the base maps, plus a menu item
        /// that runs AddBookmarkCommand.
        /// </summary>
        private static GalleryDefinition CreateBookmarkGallery(IEnumerable<string> layerGalleryPath)
        {
            var galleryDefinition = new GalleryDefinition(CoreStrings.Bookmarks,
                GISRibbonVM.SelectBookmarkCommand,
                null, XamlConstants.StyleLayerPath, typeof(Bookmark), ImageKey.Bookmark,
                CoreStrings.Bookmarks_Tooltip, false,
                GalleryCategoryMetadataConventions.NAPA_WORKSPACE_OBJECT_GALLERY_CATEGORY_PATH,
                XamlConstants.LayersGalleryCategoryHeader,
                layerGalleryPath, ButtonSize.Small)
            {
                KeyTipAccessText = "nP"
            };
            galleryDefinition.MenuItems.Add(new MenuItemDefinition(CoreStrings.BookmarkAdd,
                    GISRibbonVM.AddBookmarkCommand, GISNetworkCommandParameter.Addbookmark, ImageKey.Add, CoreStrings.BookmarkAdd_Tooltip));
            return galleryDefinition;
        }

        /// <summary>
        /// Holds the two elevation inputs, a data-source label and the capture button. It reads
        /// GISRibbonVM, so it needs Initialize to have set it.
        /// </summary>
        private static TabGroupDefinition CreateElevationGroup(ElevationIntervalViewModel intervalModel, ElevationMaxPointsViewModel pointsModel)
        {
            var element = new TabGroupDefinition(CoreStrings.Elevation, ImageKey.CaptureElevation);
            element.Elements.Add(intervalModel);
            element.Elements.Add(pointsModel);
            element.Elements.Add(new LabelDefinition(CoreStrings.ElevationDataSource, string.Empty, 175, XamlConstants.DataSourceElevations));
            element.Elements.Add(new ButtonDefinition(CoreStrings.CaptureElevation, GISRibbonVM.CaptureElevationCommand,
                GISNetworkCommandParameter.CaptureElevation, ImageKey.CaptureElevation, CoreStrings.CaptureElevation_Tooltip)
            {
                KeyTipAccessText = "<z"
            });
            return element;
        }

        /// <summary>
        /// Instance method because it reads _chkResultGradient, which Initialize assigns before
        /// calling it.
        /// </summary>
        private TabGroupDefinition CreateResultsGroup(ResultVariableDefinition variableModel)
        {
            var element = new TabGroupDefinition(Resources.Text28, ImageKey.ResultsGradient);
            element.Elements.Add(_chkResultGradient);
            element.Elements.Add(variableModel);
            return element;
        }

        /// <summary>
        /// The layers gallery gets no selection command and hides its selection highlight. Its
        /// items are BaseLayerViewModel objects at least 200 wide, and two menu items add a
        /// shapefile layer or a map-service layer.
        /// </summary>
        private static GalleryDefinition CreateLayersGallery()
        {
            var galleryDefinition = new GalleryDefinition(CoreResourceStrings.MapService_Layers,
                null, null, XamlConstants.StyleLayerPath, typeof(BaseLayerViewModel), ImageKey.Layers, CoreStrings.Layers_Tooltip,
                false, GalleryCategoryMetadataConventions.NAPA_WORKSPACE_OBJECT_GALLERY_CATEGORY_PATH, ButtonSize.Large)
            {
                KeyTipAccessText = "2q"
            };
            galleryDefinition.IsSelectionHighlightVisible = false;
            galleryDefinition.ItemMinWidth = 200;
            galleryDefinition.MenuItems.Add(new MenuItemDefinition(CoreStrings.BaseMap_Shapefile, GISRibbonVM.AddShapeFileLayerCommand,
                GISNetworkCommandParameter.ShapeFile, ImageKey.Add, CoreStrings.BaseMap_Shapefile_Tooltip));
            galleryDefinition.MenuItems.Add(new MenuItemDefinition(CoreStrings.BaseMap_GisServer, GISRibbonVM.AddMapServiceLayerCommand,
                GISNetworkCommandParameter.GisServer, ImageKey.Add, CoreStrings.BaseMap_GisServer_Tooltip));
            return galleryDefinition;
        }

        /// <summary>
        /// Places the layers gallery before the base-map gallery in one group.
        /// </summary>
        private static TabGroupDefinition CreateLayersGroup(GalleryDefinition layers, GalleryDefinition baseMaps)
        {
            var element = new TabGroupDefinition(CoreResourceStrings.MapService_Layers, ImageKey.Layers);
            element.Elements.Add(layers);
            element.Elements.Add(baseMaps);
            return element;
        }

        /// <summary>
        /// Copies the host group through the TabGroupDefinition constructor, clears the copied
        /// elements and adds five buttons. The import button omits the size argument that the
        /// others set to small, and it reuses its label as its tooltip.
        /// </summary>
        private static TabGroupDefinition CreateLineGroup(TabGroupDefinition lineGroup)
        {
            var tmpDefinition = new TabGroupDefinition(lineGroup);
            tmpDefinition.Elements.Clear();
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.LineNodeAdd, GISRibbonVM.LineNodeAddCommand,
                GISNetworkCommandParameter.LineNodeAdd, ImageKey.LineNodeAdd, CoreStrings.LineNodeAdd_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "VG"
            });
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.LineNodeDelete, GISRibbonVM.LineNodeDeleteCommand,
                GISNetworkCommandParameter.LineNodeDelete, ImageKey.LineNodeDelete, CoreStrings.LineNodeDelete_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "KG"
            });
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.LineSplit, GISRibbonVM.LineSplitCommand,
                GISNetworkCommandParameter.LineSplit, ImageKey.LineSplit, CoreStrings.LineSplit_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "<ɋK"
            });

            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.GISComment,
                    GISRibbonVM.GISCommentCommand, GISNetworkCommandParameter.GISComment,
                    ImageKey.GISComment, CoreStrings.GISComment_Tooltip, size: ButtonSize.Small) { KeyTipAccessText = "3h" });
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.ImportNetwork,
                    GISRibbonVM.ImportNetworkFromShapeFileCommand, GISNetworkCommandParameter.ImportNetwork,
                    ImageKey.ImportNetwork, CoreStrings.ImportNetwork) { KeyTipAccessText = ",<" });
            return tmpDefinition;
        }
        /// <summary>
        /// Same copy-and-clear pattern, leaving only the decrease, reset and increase icon-size
        /// buttons.
        /// </summary>
        private TabGroupDefinition CreatePointGroup(TabGroupDefinition pointGroup)
        {
            var tmpDefinition = new TabGroupDefinition(pointGroup);

            tmpDefinition.Elements.Clear();
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.IconSizeDecrease, GISRibbonVM.IconSizeDecreaseCommand,
                GISNetworkCommandParameter.IconSizeDecrease, ImageKey.SizeDecrease, CoreStrings.IconSizeDecrease_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "@O"
            });
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.IconSizeReset, GISRibbonVM.IconSizeResetCommand,
                GISNetworkCommandParameter.IconSizeReset, ImageKey.SizeReset, CoreStrings.IconSizeReset_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "\\V"
            });
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.IconSizeIncrease, GISRibbonVM.IconSizeIncreaseCommand,
                GISNetworkCommandParameter.IconSizeIncrease, ImageKey.SizeIncrease, CoreStrings.IconSizeIncrease_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "8j"
            });
            return tmpDefinition;
        }

        /// <summary>
        /// Unlike the line and point groups, this keeps the copied show/hide elements and appends
        /// six checkboxes. Each is stored in its field so the handlers and the reset subscription
        /// can update it.
        /// </summary>
        private TabGroupDefinition CreateSettingsGroup(TabGroupDefinition settingsGroup)
        {
            var tmpDefinition = new TabGroupDefinition(settingsGroup);

            tmpDefinition.Elements.Add(_chkNodeLabels = new CheckboxDefinition(CoreStrings.NodeLabels, GISRibbonVM.GISNodeLabelsCheckCommand, ImageKey.NodeLabels, CoreStrings.NodeLabelsTooltip)
            {
                KeyTipAccessText = "7G"
            });
            tmpDefinition.Elements.Add(_chkConnectionLabels = new CheckboxDefinition(CoreStrings.LinkLabels, GISRibbonVM.GISConnectionLabelsCheckCommand, ImageKey.LinkLabels, CoreStrings.ConnectionLabelsTooltip)
            {
                KeyTipAccessText = "pp"
            });
            tmpDefinition.Elements.Add(_chkGisComment = new CheckboxDefinition(CoreStrings.GISComments, GISRibbonVM.GISCommentsCheckCommand, ImageKey.GISComment, CoreStrings.GISComments)
            {
                KeyTipAccessText = ",<"
            });
            tmpDefinition.Elements.Add(_chkClusterButton = new CheckboxDefinition(CoreStrings.Cluster, GISRibbonVM.ClusterCheckCommand, ImageKey.Cluster, CoreStrings.Cluster)
            {
                KeyTipAccessText = "<ɋK"
            });
            
            tmpDefinition.Elements.Add(_chkElevation = new CheckboxDefinition(CoreStrings.ElevationPoints, GISRibbonVM.ElevationPointsCheckCommand, ImageKey.ElevationPoint, CoreStrings.ElevationPoints)
            {
                KeyTipAccessText = "38"
            });
            tmpDefinition.Elements.Add(_chkGisNode = new CheckboxDefinition(CoreStrings.GISNodes, GISRibbonVM.GISNodeCheckCommand, ImageKey.GISNode, CoreStrings.GISNodes)
            {
                KeyTipAccessText = "KG"
            });
            return tmpDefinition;
        }

        
        /// <summary>
        /// Appends the relocate and equipment-location buttons to a copy of the host utilities
        /// group without clearing it.
        /// </summary>
        private static TabGroupDefinition CreateUtilitiesGroup(TabGroupDefinition utilitiesGroup)
        {
            var tmpDefinition = new TabGroupDefinition(utilitiesGroup);
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.RelocateNetwork, GISRibbonVM.RelocateCommand,
                GISNetworkCommandParameter.RelocateNetwork, ImageKey.RelocateNetwork, CoreStrings.RelocateNetwork_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "DO"
            });
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.EquipmentLocationManager, GISRibbonVM.EquipmentLocationCommand,
                GISNetworkCommandParameter.EquipmentLocation, ImageKey.EarthLocation, CoreStrings.EquipmentLocationManager_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "B("
            });
            return tmpDefinition;
        }

        /// <summary>
        /// Replaces the copied zoom elements with four zoom buttons and then appends the gallery
        /// passed in, which Initialize supplies as the bookmarks gallery.
        /// </summary>
        private static TabGroupDefinition CreateControlGroup(TabGroupDefinition controlGroup, GalleryDefinition layers)
        {
            var tmpDefinition = new TabGroupDefinition(controlGroup);
            tmpDefinition.Elements.Clear();
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.ZoomIn, GISRibbonVM.ZoomInCommand,
                GISNetworkCommandParameter.ZoomIn, ImageKey.ZoomIn, CoreStrings.ZoomIn_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "O{"
            });
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.ZoomOut, GISRibbonVM.ZoomOutCommand,
                GISNetworkCommandParameter.ZoomOut, ImageKey.ZoomOut, CoreStrings.ZoomOut_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "#U"
            });
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.ZoomArea, GISRibbonVM.ZoomAreaCommand,
                GISNetworkCommandParameter.ZoomArea, ImageKey.ZoomArea, CoreStrings.ZoomArea_Tooltip, size: ButtonSize.Small)
            {
                KeyTipAccessText = "c\\"
            });
            tmpDefinition.Elements.Add(new ButtonDefinition(CoreStrings.ZoomToFit, GISRibbonVM.ZoomToFitCommand,
                GISNetworkCommandParameter.ZoomToFit, ImageKey.ZoomToFit, CoreStrings.ZoomToFit_Tooltip)
            {
                KeyTipAccessText = "fn"
            });
            tmpDefinition.Elements.Add(layers);
            return tmpDefinition;
        }

        /// <summary>
        /// Opens or activates the map view for the current workspace's default network. It does
        /// nothing when there is no view service or no current workspace.
        /// </summary>
        private static void CreateNetworkMapView(object eventArgs)
            {
                var viewService = ServiceDirectory.GetService<IViewService>();
                if (viewService != null && WorkspaceDataRoot.Current != null)
                {
                    viewService.AddOrActivateView<IModelContext, GISNetworkViewModel>(new GISNetworkModelContext(WorkspaceDataRoot.Current.Model.DefaultNetwork));
                }
            }

            /// <summary>
            /// Disposes each item in insertion order and then clears the list, so a second call
            /// finds nothing to dispose.
            /// </summary>
            private static void DisposeContents()
            {
                lock(_contents)
                {
                    _contents.ForEach(x => x.Dispose());
                    _contents.Clear();
                }
            }
            
            /// <summary>
            /// Takes the same lock as DisposeContents, so adding and releasing contents do not
            /// interleave.
            /// </summary>
            private void RegisterContent<T>(T content) where T: IDisposable
            {
                lock (_contents)
                {
                    _contents.Add(content);
                }
            }

            /// <summary>
            /// Ignores the event args and reads the flag from settings. The checkbox is written
            /// only when it differs, so an unchanged value writes nothing back to the ribbon.
            /// </summary>
            private void gisNodeCheckChangedHandler(object sender, EventArgs<bool> e)
            {
                if (_chkGisNode.IsChecked != _settings.IsGISNodesChecked)
                {
                    _chkGisNode.IsChecked = _settings.IsGISNodesChecked;
                }
            }

            /// <summary>
            /// Same sync rule for the GIS comments checkbox, reading IsGISCommentsChecked.
            /// </summary>
            private void gisCommentsCheckChangedHandler(object sender, EventArgs<bool> e)
            {
                if (_chkGisComment.IsChecked != _settings.IsGISCommentsChecked)
                {
                    _chkGisComment.IsChecked = _settings.IsGISCommentsChecked;
                }
            }

            /// <summary>
            /// Same sync rule for the node labels checkbox.
            /// </summary>
            private void nodeLabelsCheckChangedHandler(object sender, EventArgs<bool> e)
            {
                if (_chkNodeLabels.IsChecked != _settings.IsNodeLabelsChecked)
                {
                    _chkNodeLabels.IsChecked = _settings.IsNodeLabelsChecked;
                }
            }

            /// <summary>
            /// Same sync rule for the connection labels checkbox.
            /// </summary>
            private void connectionLabelsCheckChangedHandler(object sender, EventArgs<bool> e)
            {
                if (_chkConnectionLabels.IsChecked != _settings.IsConnectionLabelsChecked)
                {
                    _chkConnectionLabels.IsChecked = _settings.IsConnectionLabelsChecked;
                }
            }

            /// <summary>
            /// Same sync rule for the cluster checkbox, which the UpgradeReset handler also sets to
            /// checked after the settings reset.
            /// </summary>
            private void clusterChangedHandler(object sender, EventArgs<bool> e)
            {
                if (_chkClusterButton.IsChecked != _settings.IsClusterChecked)
                {
                    _chkClusterButton.IsChecked = _settings.IsClusterChecked;
                }
            }
    }
}
