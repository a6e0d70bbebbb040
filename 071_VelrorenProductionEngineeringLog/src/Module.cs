/*
 * Integrates the logical network viewer into the host application: Initialize looks up the view,
 * plugin and ribbon services, registers the main view with its view model factory, adds a launch
 * button and builds a contextual tab whose buttons all execute through one shared
 * LogicalNetworkViewCommand. IntegratePresentation registers junction "convert to" commands, one
 * per entry in ConvertToTypes plus one per surface entry point of each user-equipment plugin, and
 * each command's can-execute checks the junction's connection count with IsValidType. The ribbon
 * checkbox and gallery definitions are static fields that LoadSettings reads, so Initialize with a
 * ribbon service has to run before any view model is built. Plugin collection changes add or
 * remove the user-equipment commands and queue the affected equipment for validation, and Dispose
 * detaches the event handlers.
 */
namespace Velroren.Production.Engineering.LogicalNetwork
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Converters;
    using Velroren.Production.Engineering.UI.Infrastructure;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
    using Velroren.Production.Engineering.UI.Ribbon;

    /// <summary>
    /// This module integrates the logical network plugin
    /// </summary>
    public class Module : IPipesimModule, IDisposable
    {
        /// <summary>
        /// The supported types that can be converted from, in this case only junction.
        /// </summary>
        private static readonly List<ModelItemType> ConvertFromSupportedTypes = new List<ModelItemType>(1) { ModelItemType.Junction };

        /// <summary>
        /// The supported types that can be converted to.
        /// </summary>
        private static readonly RibbonNetworkItemFactory[] ConvertToTypes = new RibbonNetworkItemFactory[]
        {
            new RibbonNetworkItemFactory(ModelItemType.Source, network => network.CreateSource()),
            new RibbonNetworkItemFactory(ModelItemType.Sink, network => network.CreateSink()),
            new RibbonNetworkItemFactory(ModelItemType.Well, ConvertToWell),
            new RibbonNetworkItemFactory(ModelItemType.CheckValve, network => network.CreateCheckValve()),
            new RibbonNetworkItemFactory(ModelItemType.SpotReport, network => network.CreateSpotReport()),
            new RibbonNetworkItemFactory(ModelItemType.HeatExchanger, network => network.CreateHeatExchanger()),
            new RibbonNetworkItemFactory(ModelItemType.Compressor, network => network.CreateCompressor()),
            new RibbonNetworkItemFactory(ModelItemType.Expander, network => network.CreateExpander()),
            new RibbonNetworkItemFactory(ModelItemType.Equipment, network => network.CreateGenericEquipment()),
            new RibbonNetworkItemFactory(ModelItemType.Injector, network => network.CreateInjector()),
            new RibbonNetworkItemFactory(ModelItemType.MultiplierAdder, network => network.CreateMultiplierAdder()),
            new RibbonNetworkItemFactory(ModelItemType.Choke, network => network.CreateChoke()),
            new RibbonNetworkItemFactory(ModelItemType.Pump, network => network.CreateGenericPump()),
            new RibbonNetworkItemFactory(ModelItemType.MultiphaseBooster, network => network.CreateMultiphaseBooster()),
            new RibbonNetworkItemFactory(ModelItemType.EngineKeywordsSurface, network => network.CreateEngineKeywords()),
            new RibbonNetworkItemFactory(ModelItemType.TwoPhaseSeparator, network => network.CreateTwoPhaseSeparator()),
            new RibbonNetworkItemFactory(ModelItemType.ThreePhaseSeparator, network => network.CreateThreePhaseSeparator())
        }; // order is important

        /// <summary>
        /// Launch command for the Network ribbon higher button.
        /// </summary>
        public static ICommand Launch { get; private set; }

        /// <summary>
        /// The grid size gallery.
        /// </summary>
        private static GalleryDefinition _gridSize;

        /// <summary>
        /// The grid style gallery.
        /// </summary>
        private static GalleryDefinition _gridStyle;

        /// <summary>
        /// The node labels ribbon togglebutton.
        /// </summary>
        private static CheckboxDefinition _nodeLabels;

        /// <summary>
        /// The link labels ribbon togglebutton.
        /// </summary>
        private static CheckboxDefinition _linkLabels;

        /// <summary>
        /// The profile direction ribbon togglebutton.
        /// </summary>
        private static CheckboxDefinition _profileDirection;

        /// <summary>
        /// The diagram overview ribbon togglebutton.
        /// </summary>
        private static CheckboxDefinition _diagramOverview;

        /// <summary>
        /// The command used for all of the network buttons
        /// </summary>
        private static readonly LogicalNetworkViewCommand NetworkViewCommand = new LogicalNetworkViewCommand();

        /// <summary>
        /// The plugin service.
        /// </summary>
        private IPluginService _pluginService;

        /// <summary>
        /// The ribbon service.
        /// </summary>
        private IRibbonService _ribbonService;

        /// <summary>
        /// The view service.
        /// </summary>
        private IViewService _viewService;
        
        /// <summary>
        /// Disintegrates this instance of the module.
        /// </summary>
        public void Disintegrate()
        {
        }

        /// <summary>
        /// Initialize this instance of the module.
        /// </summary>
        public void Initialize()
        {
            // The view service is kept in a field because RegisterViews subscribes to it and
            // Dispose later unsubscribes from the same instance.
            this._viewService = ServiceDirectory.GetService<IViewService>();
            this._pluginService = ServiceDirectory.GetService<IPluginService>();
            // From here on, every later addition or removal of plugins reaches
            // Pluginservice_PluginsCollectionChanged; Dispose detaches this handler again.
            this._pluginService.PluginsCollectionChanged += this.Pluginservice_PluginsCollectionChanged;

            this._ribbonService = ServiceDirectory.GetService<IRibbonService>();
            // All ribbon work, including view registration, is done only when a ribbon service
            // exists; without one no main view is registered, Launch stays null and the static
            // ribbon definitions stay unassigned.
            if (this._ribbonService != null)
            {
                // Registers the view factory and the default-view hook before any ribbon command
                // that could open the view is created.
                this.RegisterViews();

                // Launch is static so other code can trigger the viewer; the command wraps
                // OnLaunchView, which ignores its parameter.
                Launch = new ContextualTabRelayCommand(this._ribbonService, OnLaunchView);
                {
                    // SupportedWorkspaceTypes gets an array of length one whose only element is
                    // the default value of WorkspaceType.
                    var launchButton = new ButtonDefinition(CoreStrings.NetworkSchematicViewer, Launch, null, ImageKey.Network, CoreStrings.Network_Tooltip)
                    {
                        KeyTipAccessText = "N",
                        SupportedWorkspaceTypes = new WorkspaceType[1]
                    };

                    // The launch button goes into the shared Viewers and Results group, so it is
                    // available outside the network's own contextual tab.
                    this._ribbonService.GetElement(WellKnownTabGroup.ViewersAndResults).Elements.Add(launchButton);
                }

                // =========
                // Register Contextual Tab Group UI
                var contextTabDefinition = new ContextTabDefinition(CoreStrings.Network, typeof(LogicalNetworkView));
                // The tab group is registered first and its tabs are added to the same definition
                // object further down.
                this._ribbonService.Register(contextTabDefinition);

                // Both relay commands execute through the shared NetworkViewCommand and differ
                // only in the can-execute check; the command parameter attached to each button
                // tells Execute which action to take.
                var command = new RelayCommand(NetworkViewCommand.Execute, NetworkViewCommand.CanExecute);
                // Only the rescale button uses this command, so its enabled state follows
                // CanRescaleToGIS instead of CanExecute.
                var renderCommand = new RelayCommand(NetworkViewCommand.Execute, NetworkViewCommand.CanRescaleToGIS);

                // =========
                // HOME Tab
                var homeTab = new TabDefinition(this._ribbonService.GetElement(WellKnownTab.Home), null) { KeyTipAccessText = "NI" };
                {
                    // The home tab reuses the ribbon's existing Others group instead of defining
                    // new elements.
                    homeTab.Groups.Add(new TabGroupDefinition(this._ribbonService.GetElement(WellKnownTabGroup.Others)));
                }

                // The home tab is attached to the contextual tab group, not to the main ribbon.
                contextTabDefinition.Tabs.Add(homeTab);

                // =========
                // CONTROLS Tab
                var controlTab = new TabDefinition(this._ribbonService.GetElement(WellKnownTab.Format), null) { KeyTipAccessText = "NF" };
                {
                    // Zoom
                    var zoomGroup = new TabGroupDefinition(this._ribbonService.GetElement(WellKnownTabGroup.Zoom));
                    // The group is attached to the tab before its elements are filled; the
                    // elements are added to the same object.
                    controlTab.Groups.Add(zoomGroup);

                    // Clearing first leaves the zoom group holding just the four buttons added
                    // below.
                    zoomGroup.Elements.Clear();
                    // Zoom buttons pass WellKnownCommandParameter values while the other buttons
                    // pass LogicalNetworkParameter values; the shared command receives both kinds.
                    zoomGroup.Elements.Add(new ButtonDefinition(CoreStrings.ZoomIn, command, WellKnownCommandParameter.ZoomIn, ImageKey.ZoomIn, CoreStrings.ZoomIn_Tooltip, true, ButtonSize.Large) { KeyTipAccessText = "ZI" });
                    zoomGroup.Elements.Add(new ButtonDefinition(CoreStrings.ZoomOut, command, WellKnownCommandParameter.ZoomOut, ImageKey.ZoomOut, CoreStrings.ZoomOut_Tooltip, true, ButtonSize.Large) { KeyTipAccessText = "ZO" });
                    zoomGroup.Elements.Add(new ButtonDefinition(CoreStrings.ZoomArea, command, WellKnownCommandParameter.ZoomArea, ImageKey.ZoomArea, CoreStrings.ZoomArea_Tooltip, true, ButtonSize.Large) { KeyTipAccessText = "ZA" });
                    zoomGroup.Elements.Add(new ButtonDefinition(CoreStrings.ZoomToFit, command, WellKnownCommandParameter.ZoomToFit, ImageKey.ZoomToFit, CoreStrings.ZoomToFit_Tooltip, true, ButtonSize.Medium) { KeyTipAccessText = "ZF" });

                    // Icon Adjustments
                    var iconSizeGroup = new TabGroupDefinition(this._ribbonService.GetElement(WellKnownTabGroup.Style));
                    // Icon size buttons and both grid galleries share this Style group.
                    controlTab.Groups.Add(iconSizeGroup);

                    // These three buttons pass a bare LogicalNetworkParameter, with no value
                    // attached.
                    iconSizeGroup.Elements.Add(new ButtonDefinition(CoreStrings.IconSizeDecrease, command, LogicalNetworkParameter.IconSizeDecrease, ImageKey.SizeDecrease, CoreStrings.IconSizeDecrease_Tooltip, ButtonSize.Large) { KeyTipAccessText = "D" });
                    iconSizeGroup.Elements.Add(new ButtonDefinition(CoreStrings.IconSizeReset, command, LogicalNetworkParameter.IconSizeReset, ImageKey.SizeReset, CoreStrings.IconSizeReset_Tooltip, ButtonSize.Large) { KeyTipAccessText = "R" });
                    iconSizeGroup.Elements.Add(new ButtonDefinition(CoreStrings.IconSizeIncrease, command, LogicalNetworkParameter.IconSizeIncrease, ImageKey.SizeIncrease, CoreStrings.IconSizeIncrease_Tooltip, ButtonSize.Large) { KeyTipAccessText = "I" });

                    // Stored in a static field so LoadSettings can later select the item that
                    // matches the active view model's grid size.
                    _gridSize = new GalleryDefinition(CoreStrings.GridSize, command, null, null, null, ImageKey.Size, CoreStrings.GridSize_Tooltip, true, "Label", ButtonSize.Large) { KeyTipAccessText = "GI" };
                    // Each gallery item carries a key/value pair whose value LoadSettings compares
                    // with the view model; a view model GridSize equal to the boxed int 25 selects
                    // the Default item, while 10 and 50 select Small and Large.
                    _gridSize.AddItem(new ButtonDefinition(CoreStrings.GridSize_Small, command, new KeyValuePair<LogicalNetworkParameter, object>(LogicalNetworkParameter.GridSize, 10), null, null, CoreStrings.GridSize_Small, ButtonSize.Medium));
                    _gridSize.AddItem(new ButtonDefinition(CoreStrings.GridSize_Default, command, new KeyValuePair<LogicalNetworkParameter, object>(LogicalNetworkParameter.GridSize, 25), null, null, CoreStrings.GridSize_Default, ButtonSize.Medium));
                    _gridSize.AddItem(new ButtonDefinition(CoreStrings.GridSize_Large, command, new KeyValuePair<LogicalNetworkParameter, object>(LogicalNetworkParameter.GridSize, 50), null, null, CoreStrings.GridSize_Large, ButtonSize.Medium));
                    iconSizeGroup.Elements.Add(_gridSize);

                    // Stored statically for the same reason as the grid size gallery; its items
                    // are matched against the view model's GridStyle.
                    _gridStyle = new GalleryDefinition(CoreStrings.GridStyle, command, null, null, null, ImageKey.Style, string.Empty, true, "Label", ButtonSize.Large) { KeyTipAccessText = "GT" };
                    // The style values are boxed ints, so the comparison in LoadSettings only
                    // matches a view model value that equals an int.
                    _gridStyle.AddItem(new ButtonDefinition(CoreStrings.GridStyle_Cross, command, new KeyValuePair<LogicalNetworkParameter, object>(LogicalNetworkParameter.GridStyle, 2), null, null, ButtonSize.Medium));
                    _gridStyle.AddItem(new ButtonDefinition(CoreStrings.GridStyle_Lines, command, new KeyValuePair<LogicalNetworkParameter, object>(LogicalNetworkParameter.GridStyle, 3), null, null, ButtonSize.Medium));
                    _gridStyle.AddItem(new ButtonDefinition(CoreStrings.GridStyle_HorizontalLines, command, new KeyValuePair<LogicalNetworkParameter, object>(LogicalNetworkParameter.GridStyle, 4), null, null, ButtonSize.Medium));
                    _gridStyle.AddItem(new ButtonDefinition(CoreStrings.GridStyle_VerticalLines, command, new KeyValuePair<LogicalNetworkParameter, object>(LogicalNetworkParameter.GridStyle, 5), null, null, ButtonSize.Medium));
                    // The None item carries 0 and is added last, so gallery order does not follow
                    // the numeric values.
                    _gridStyle.AddItem(new ButtonDefinition(CoreStrings.GridStyle_None, command, new KeyValuePair<LogicalNetworkParameter, object>(LogicalNetworkParameter.GridStyle, 0), null, null, ButtonSize.Medium));
                    iconSizeGroup.Elements.Add(_gridStyle);

                    // Labelling
                    var labelGroup = new TabGroupDefinition(this._ribbonService.GetElement(WellKnownTabGroup.ShowHide));
                    controlTab.Groups.Add(labelGroup);

                    // The four label checkboxes are static so LoadSettings can set their IsChecked
                    // from each new view model.
                    _nodeLabels = new CheckboxDefinition(CoreStrings.NodeLabels, command, LogicalNetworkParameter.ShowNodeLabels, CoreStrings.NodeLabelsTooltip) { KeyTipAccessText = "N2" };
                    labelGroup.Elements.Add(_nodeLabels);

                    // Link labels use the connection labels tooltip string.
                    _linkLabels = new CheckboxDefinition(CoreStrings.LinkLabels, command, LogicalNetworkParameter.ShowLinkLabels, CoreStrings.ConnectionLabelsTooltip) { KeyTipAccessText = "C" };
                    labelGroup.Elements.Add(_linkLabels);

                    _profileDirection = new CheckboxDefinition(CoreStrings.ProfileDirection, command, LogicalNetworkParameter.ShowProfileDirections, CoreStrings.ProfileDirection_Tooltip) { KeyTipAccessText = "T" };
                    labelGroup.Elements.Add(_profileDirection);

                    // The overview checkbox maps to LogicalNetworkParameter.ShowOverview, which
                    // LoadSettings mirrors from ShowOverview.
                    _diagramOverview = new CheckboxDefinition(CoreStrings.DiagramOverview, command, LogicalNetworkParameter.ShowOverview, CoreStrings.DiagramOverview_Tooltip) { KeyTipAccessText = "V" };
                    labelGroup.Elements.Add(_diagramOverview);

                    // Print
                    var printGroup = new TabGroupDefinition(CoreStrings.Print, ImageKey.Print);
                    // Printing goes through the same shared command with the PrintNetwork
                    // parameter.
                    printGroup.Elements.Add(new ButtonDefinition(CoreStrings.Print, command, LogicalNetworkParameter.PrintNetwork, ImageKey.Print, CoreStrings.Print_Tooltip) { KeyTipAccessText = "P" });
                    // Unlike the groups above, the print group is created here with its own
                    // caption and image instead of being fetched from the ribbon service.
                    controlTab.Groups.Add(printGroup);

                    // Rescale
                    var rescaleGroup = new TabGroupDefinition(CoreStrings.NetworkTools, ImageKey.RelocateNetwork);
                    // Rescale to GIS is the only button bound to renderCommand.
                    rescaleGroup.Elements.Add(new ButtonDefinition(CoreStrings.RescaleToGIS, renderCommand, LogicalNetworkParameter.RescaleToGIS, ImageKey.RelocateNetwork, CoreStrings.RescaleToGIS_Tooltip) { KeyTipAccessText = "S" });
                    controlTab.Groups.Add(rescaleGroup);
                }

                // The Format-based tab becomes the contextual tab group's second tab, after Home.
                contextTabDefinition.Tabs.Add(controlTab);
            }
        }

        /// <summary>
        /// Registers the views.
        /// </summary>
        private void RegisterViews()
        {
            // The handler is static, so the same delegate can be removed again in Dispose.
            this._viewService.DefaultViewLaunched += viewService_DefaultViewLaunched;
            // Registers ViewModelFactory to build view models, a deserializer that restores a
            // LogicalNetworkModelContext from a stream, and a predicate that accepts every context
            // and view model pair.
            this._viewService.RegisterMainView<IModelContext, LogicalNetworkViewModel, LogicalNetworkView>(ViewModelFactory, StreamSerializer.Deserialize<LogicalNetworkModelContext>, (context, viewModel) => true, true);
        }

        /// <summary>
        /// Fired when the view is launched.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private static void OnLaunchView(object parameter)
        {
            // The method is static and cannot reach the instance field, so the view service is
            // looked up again on each launch.
            var viewService = ServiceDirectory.GetService<IViewService>();
            // Without a view service or an open workspace the launch does nothing.
            if (viewService is null || WorkspaceDataRoot.Current == null)
            {
                return;
            }

            // The wait cursor scope is disposed when the view has been added or activated, even if
            // that throws.
            using (Utilities.NewWaitCursorScope())
            {
                // Always opens the current model's default network; the launch parameter plays no
                // part.
                viewService.AddOrActivateView<IModelContext, LogicalNetworkViewModel>(new LogicalNetworkModelContext(WorkspaceDataRoot.Current.Model.DefaultNetwork));
            }
        }

        /// <summary>
        /// Views the service_ default view launched.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Velroren.Production.Engineering.Common.Services.ViewLauncherEventArgs"/> instance containing the event data.</param>
        private static void viewService_DefaultViewLaunched(object sender, ViewLauncherEventArgs e)
        {
            // Only the Network workspace type opens this view as its default.
            if (e.WorkspaceType == WorkspaceType.Network)
            {
                // Passes null because OnLaunchView does not read its parameter.
                OnLaunchView(null);
            }
        }

        /// <summary>
        /// Views the model factory for the network module.
        /// </summary>
        /// <param name="context">The context for which to create the view model.</param>
        /// <returns>A new view model instance.</returns>
        private static LogicalNetworkViewModel ViewModelFactory(IModelContext context)
        {
            // Any context that is not a LogicalNetworkModelContext yields null.
            LogicalNetworkViewModel viewmodel = null;
            if (context is LogicalNetworkModelContext)
            {
                // The network is resolved from the durable id held by the context.
                viewmodel = new LogicalNetworkViewModel(
                    FacadeAccessor.Resolve<Network>(
                        (context as LogicalNetworkModelContext).DurableId));

                    // Each new view model overwrites the shared ribbon state, so the checkboxes
                    // and galleries reflect the most recently created view model.
                    LoadSettings(viewmodel);
            }

            // Returns either the configured view model or null.
            return viewmodel;
        }
        
        /// <summary>
        /// Integrates this instance of the module with other modules.
        /// </summary>
        public void Integrate()
        {
        }

        /// <summary>
        /// Integrates this instance of the module with the primary module.
        /// </summary>
        /// <remarks>
        /// This registers command with the central presentation service. No actions for other product integration
        /// </remarks>
        public void IntegratePresentation()
        {
            // register commands
            var presentationService = ServiceDirectory.GetService<IPresentationService>();
            // Without a presentation service no conversion commands are registered, including the
            // plugin ones; otherwise a command-less entry named ConvertToEquipment is registered
            // first, and every conversion command below names it as its fourth argument.
            if (presentationService != null)
            {
                // Junction Converion commands
                presentationService.RegisterCommand(
                CoreStrings.ConvertToEquipment, 
                null,
                ImageKey.Junction.ToImageSource(ImageSizes.Size16),
                null, 
                ConvertFromSupportedTypes.ToArray());                

                // The foreach variable is a fresh variable on each pass, so each lambda captures
                // its own factory and item type.
                foreach (var localItem in ConvertToTypes)
                {
                    // The display name comes from the enum resource; both delegates cast the
                    // parameter to Junction, so a null parameter reaches OnCanConvertTo as null
                    // and yields false, while a non-junction parameter makes the cast throw.
                    presentationService.RegisterCommand(
                        new EnumResource(localItem.ModelItemType).DisplayValue,
                        new RelayCommand(o => OnConvertTo((Junction)o, localItem.CreateNetworkItem), o => OnCanConvertTo((Junction)o, localItem.ModelItemType)),
                        GetImageKeyForConvertableEquipment(localItem.ModelItemType).ToImageSource(ImageSizes.Size16),
                        CoreStrings.ConvertToEquipment,
                        ConvertFromSupportedTypes.ToArray(),
                        localItem.ModelItemType);
                }

                // Register for User Equipment entry points
                RegisterUserEquipmentPluginCommands(this._pluginService.GetPlugins(PluginType.UserEquipment));
            }
        }

        /// <summary>
        /// Performs actions when the instance is disposed
        /// </summary>
        public void Dispose()
        {
            // Any exception ends the sequence silently, so the steps after the failing one are
            // skipped.
            try
            {
                // Must remove the same static handler that RegisterViews added.
                this._viewService.DefaultViewLaunched -= viewService_DefaultViewLaunched;

                // Disconnect from the service so that events are no longer routed.
                this._pluginService.PluginsCollectionChanged -= this.Pluginservice_PluginsCollectionChanged;

                ((IDisposable)this._ribbonService).Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Converts to well.
        /// </summary>
        /// <param name="network">The network.</param>
        /// <returns>A new wellhead model item.</returns>
        private static WellHead ConvertToWell(Network network)
        {            
            // Unlike the other factories, the well is created through the presentation service
            // rather than through the network.
            var presentationService = ServiceDirectory.GetService<IPresentationService>();
            // The returned id is null when no well was created.
            DurableId wellId = presentationService.CreateWellForJunction();
            
            // A null id makes the factory return null instead of a well head.
            if(wellId != null)
            {
                // The new well head is resolved from its durable id.
                return FacadeAccessor.Resolve<WellHead>(wellId);
            }

            return null;        
        }

        /// <summary>
        /// Converts from one model item to another.
        /// </summary>
        /// <param name="junction">The junction.</param>
        /// <param name="modelItemFactory">The model item factory.</param>
        private static void OnConvertTo(Junction junction, Func<Network, ModelItem> modelItemFactory)
        {
            // Looked up on each call because the method is static.
            var presentationService = ServiceDirectory.GetService<IPresentationService>();

            // When no presentation service exists the conversion silently does nothing.
            presentationService?.ConvertTo(junction, modelItemFactory);
        }

        /// <summary>
        /// Determines whether this instance can convert one model item to another. 
        /// </summary>
        /// <param name="junction">The junction.</param>
        /// <param name="toItem">To item.</param>
        /// <returns>If the object can be converted.</returns>
        private static bool OnCanConvertTo(Junction junction, ModelItemType toItem)
        {
            // A null junction or a null connection sequence disables every conversion.
            if ((junction == null) || (junction.GetConnections() == null))
            {
                return false;
            }

            // The connection count decides which target types are allowed.
            return IsValidType(toItem, junction.GetConnections().Count());
        }

        /// <summary>
        /// Determines whether a type is a valid type to convert to.
        /// </summary>
        /// <param name="item">The item to convert.</param>
        /// <param name="connectionCount">The connection count.</param>
        /// <returns>If the object is a valid type.</returns>
        private static bool IsValidType(ModelItemType item, int connectionCount)
        {
            // Maps connection count to allowed targets; for example, a junction with two
            // connections may become a Choke but not a Well, and one with three may become only a
            // TwoPhaseSeparator.
            switch (connectionCount)
            {
                case 1:
                    // A single connection allows only end-point items: well, source or sink.
                    return item == ModelItemType.Well || item == ModelItemType.Source || item == ModelItemType.Sink;
                // Two connections allow the in-line equipment types, including
                // UserSurfaceEquipment, which the plugin commands check.
                case 2:
                    switch (item)
                    {
                        case ModelItemType.Choke:
                        case ModelItemType.Pump:
                        case ModelItemType.HeatExchanger:
                        case ModelItemType.CheckValve:
                        case ModelItemType.SpotReport:
                        case ModelItemType.Injector:
                        case ModelItemType.Expander:
                        case ModelItemType.Compressor:
                        case ModelItemType.MultiplierAdder:
                        case ModelItemType.Flowline:
                        case ModelItemType.Equipment:
                        case ModelItemType.UserSurfaceEquipment:
                        case ModelItemType.MultiphaseBooster:
                        case ModelItemType.EngineKeywordsSurface:
                            return true;

                        default:
                            return false;
                    }

                // Three connections allow only the two-phase separator.
                case 3:
                    return item == ModelItemType.TwoPhaseSeparator;

                // Four connections allow only the three-phase separator.
                case 4:
                    return item == ModelItemType.ThreePhaseSeparator;
            }

            // With zero connections every type is valid; any count above four, say 5, returns
            // false.
            return connectionCount == 0;
        }

        /// <summary>
        /// Gets the resource manager.
        /// </summary>
        /// <param name="itemType">Type of the item.</param>
        /// <returns>The image key for convertable equipment.</returns>
        private static ImageKey GetImageKeyForConvertableEquipment(ModelItemType itemType)
        {
            // Maps each convertible type to its 16-pixel icon key for the conversion menus.
            switch (itemType)
            {
                case ModelItemType.CheckValve:
                    return ImageKey.CheckValve;

                case ModelItemType.SpotReport:
                    return ImageKey.SpotReport;

                case ModelItemType.Choke:
                    return ImageKey.Choke;

                case ModelItemType.Expander:
                    return ImageKey.Expander;

                case ModelItemType.HeatExchanger:
                    return ImageKey.HeatExchanger;

                case ModelItemType.MultiphaseBooster:
                    return ImageKey.MultiphaseBooster;

                case ModelItemType.MultiplierAdder:
                    return ImageKey.MultiplierAdder;

                case ModelItemType.Junction:
                    return ImageKey.Junction;

                case ModelItemType.Sink:
                    return ImageKey.Sink;

                case ModelItemType.Source:
                    return ImageKey.Source;

                case ModelItemType.Pump:
                    return ImageKey.Pump;

                case ModelItemType.UserSurfaceEquipment:
                    return ImageKey.UserSurfaceEquipment;

                case ModelItemType.TwoPhaseSeparator:
                    return ImageKey.TwoPhaseSeparator;

                case ModelItemType.Well:
                    return ImageKey.Well;

                case ModelItemType.Equipment:
                    return ImageKey.Equipment;

                case ModelItemType.Injector:
                    return ImageKey.Injector;

                case ModelItemType.Compressor:
                    return ImageKey.Compressor;

                case ModelItemType.ThreePhaseSeparator:
                    return ImageKey.ThreePhaseSeparator;

                case ModelItemType.EngineKeywordsSurface:
                    return ImageKey.EngineKeywordsSurface;

                // Any type without its own icon falls back to the generic equipment icon.
                default:
                    return ImageKey.Equipment;
            }
        }

        /// <summary>
        /// Loads the user settings.
        /// </summary>
        /// <param name="viewModel">The network view model to load the settings from.</param>
        private static void LoadSettings(LogicalNetworkViewModel viewModel)
        {
            // Set toggle buttons IsChecked
            _nodeLabels.IsChecked = viewModel.ShowNodeLabels;
            // The label and overview checkboxes are copied straight from the view model's boolean
            // flags.
            _linkLabels.IsChecked = viewModel.ShowLinkLabels;
            _profileDirection.IsChecked = viewModel.ShowProfileDirections;
            _diagramOverview.IsChecked = viewModel.ShowOverview;

            // Items are matched by the value in their key/value parameter; when no item matches,
            // FirstOrDefault leaves the gallery with a null selection.
            _gridStyle.SelectedItem = _gridStyle.Items.OfType<ButtonDefinition>()
                .FirstOrDefault(item => item.ResultCommandParameter is KeyValuePair<LogicalNetworkParameter, object> && ((KeyValuePair<LogicalNetworkParameter, object>)item.ResultCommandParameter).Value.Equals(viewModel.GridStyle));
            // Grid size uses the same matching, so a view model size that matches none of 10, 25
            // or 50 leaves nothing selected.
            _gridSize.SelectedItem = _gridSize.Items.OfType<ButtonDefinition>()
                .FirstOrDefault(item => item.ResultCommandParameter is KeyValuePair<LogicalNetworkParameter, object> && ((KeyValuePair<LogicalNetworkParameter, object>)item.ResultCommandParameter).Value.Equals(viewModel.GridSize));
        }

        /// <summary>
        /// Handles the Collection Changed Event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Pluginservice_PluginsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Without a current workspace no commands are changed and the list stays empty, so
            // nothing is queued for validation.
            var workspaceModel = DataHelper.GetCurrentWorkspaceModel();
            // Collects the equipment from every added or removed plugin so all of it is queued in
            // one pass at the end.
            var userEquipments = new List<UserEquipment>();

            if (workspaceModel != null)
            {
                // Only Add and Remove are handled; Replace, Move and Reset leave the registered
                // commands unchanged.
                if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
                {
                    // Keeps only Plugin instances of the user-equipment type; other items in
                    // NewItems are ignored.
                    foreach (var plugin in from item in e.NewItems.Cast<object>().OfType<Plugin>()
                                           where item.PluginType == PluginType.UserEquipment
                                           select item)
                    {
                        // Registers commands one plugin at a time through the same method
                        // IntegratePresentation uses.
                        RegisterUserEquipmentPluginCommands(new Plugin[] { plugin });

                        // Equipment is looked up by the plugin's Name, while the commands are
                        // keyed by its DisplayName.
                        var criteria = new UserEquipmentAccessor.QueryCriteria { UserEquipmentSource = plugin.Name };
                        // Existing equipment from this plugin is gathered so it can be revalidated
                        // now that the plugin is available.
                        userEquipments.AddRange(FacadeAccessor.Query<UserEquipment>(workspaceModel.DataSource, criteria));
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
                {
                    // Removal uses the same filter as addition, applied to OldItems.
                    foreach (var plugin in from item in e.OldItems.Cast<object>().OfType<Plugin>()
                                           where item.PluginType == PluginType.UserEquipment
                                           select item)
                    {
                        // Removes the commands registered under this plugin's display name.
                        UnRegisterUserEquipmentPluginCommands(new Plugin[] { plugin });

                        // Equipment created from the removed plugin is queried so it can be
                        // revalidated without it.
                        var criteria = new UserEquipmentAccessor.QueryCriteria { UserEquipmentSource = plugin.Name };
                        userEquipments.AddRange(FacadeAccessor.Query<UserEquipment>(workspaceModel.DataSource, criteria));
                    }
                }
            }

            // Validation runs for equipment from both additions and removals.
            var validationService = ServiceDirectory.GetService<IValidationService>();
            foreach (var userEquipment in userEquipments)
            {
                // Equipment that belongs to a well string is validated through its well head;
                // standalone equipment is queued itself.
                validationService.QueueInToBeValidatedItem(userEquipment.WellString != null ? (IValidation)userEquipment.WellString.Borehole.WellHead : userEquipment);
            }
        }

        /// <summary>
        /// Registers for user equipment plugin commands.
        /// </summary>
        /// <param name="plugins">The plugins.</param>
        private void RegisterUserEquipmentPluginCommands(IEnumerable<Plugin> plugins)
        {
            // register commands
            var presentationService = ServiceDirectory.GetService<IPresentationService>();
            // With no presentation service the loop registers nothing.
            foreach (var plugin in plugins)
            {
                if (presentationService != null)
                {
                    // The typed range variable casts every entry point to UserEquipmentEntryPoint,
                    // and only Surface entry points produce commands.
                    foreach (var localUserEquipmentEntryPoint in from UserEquipmentEntryPoint ep in plugin.EntryPoints
                                                                 where ep.EntryPointType == UserEquipmentEntryPointType.Surface
                                                                 select ep)
                    {
                        // One command is registered per surface entry point, all under the
                        // plugin's display name and the ConvertToEquipment entry, so a plugin with
                        // two surface entry points gets two commands with the same name.
                        presentationService.RegisterCommand(
                            plugin.DisplayName,
                            new RelayCommand(x => OnConvertTo((Junction)x, network => network.CreateUserEquipment(localUserEquipmentEntryPoint)), x => OnCanConvertTo((Junction)x, ModelItemType.UserSurfaceEquipment)),
                            GetImageKeyForConvertableEquipment(ModelItemType.UserSurfaceEquipment).ToImageSource(ImageSizes.Size16),
                            CoreStrings.ConvertToEquipment,
                            ConvertFromSupportedTypes.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters for user equipment plugin commands.
        /// </summary>
        /// <param name="plugins">The plugins.</param>
        private void UnRegisterUserEquipmentPluginCommands(IEnumerable<Plugin> plugins)
        {
            // unregister commands
            var presentationService = ServiceDirectory.GetService<IPresentationService>();
            // Mirrors registration, removing commands by display name.
            foreach (var plugin in plugins)
            {
                if (presentationService != null)
                {
                    // Unregisters for each convert-from type, which here means only Junction.
                    foreach (var convertFromType in ConvertFromSupportedTypes)
                    {
                        // The key is display name, parent entry and source type, matching what
                        // RegisterUserEquipmentPluginCommands registered.
                        presentationService.UnRegisterCommand(plugin.DisplayName, CoreStrings.ConvertToEquipment, convertFromType);
                    }
                }
            }
        }
    }
}
