/*
 * Presents one model item to the UI by keeping only its DurableId and re-resolving the item
 * through FacadeAccessor on each read, so name, active and flipped state, colour, type and icons
 * always reflect the current model. Icons are built by GetImageKey, which maps the item's
 * presentation type to an ImageKey, and GetImageKeyIndicators, which adds overlay keys.
 * GetConnections turns the item's network links into ModelItemConnection records, treating
 * flowlines and risers as edges between two pieces of equipment rather than as endpoints.
 * GetConnectionInformation, GetFlowlineStartAndEnd and GetConnectionPort supply the endpoint ids,
 * types and logical ports for those records.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Media;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.LogicalNetwork.Nodes;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Logger;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Converters;

    internal class ModelItemPresentation : IPresentation, INuIdentifiable
    {
        /// <summary>
        /// Fetched once in the constructor and read only by GetImageKeyIndicators, to decide
        /// whether the selected overlay applies.
        /// </summary>
        readonly IStateService stateService;

        readonly WellType wellType;

        readonly TubingConfigType tubingConfigType;

        public ModelItemPresentation(DurableId id)
        {
            this.DurableId = id;
            this.stateService = ServiceDirectory.GetService<IStateService>();            
        }

        public string Text
        {
            get
            {
                // Only a NamedItem carries a name, so any other item, and an id that resolves to
                // nothing (the as-cast yields null), gives an empty string.
                var namedItem = FacadeAccessor.Resolve<ModelItem>(this.DurableId) as NamedItem;
                if (namedItem != null)
                {
                    return namedItem.Name;
                }

                return string.Empty;
            }
        }

        public bool IsHidden { get; private set; }

        public bool IsActive
        {
            get
            {
                var namedItem = FacadeAccessor.Resolve<ModelItem>(this.DurableId) as NamedItem;

                // Items that are not a NamedItem, or that do not resolve, count as active, so they
                // never get the deactivated overlay.
                return namedItem == null || namedItem.IsActive;
            }
        }

        public bool IsFlipped
        {
            get
            {
                var flowline = FacadeAccessor.Resolve<ModelItem>(this.DurableId) as Flowline;
                // Only a Flowline can be flipped; every other item reports false.
                return flowline != null && flowline.IsFlipped;
            }
        }

        public System.Drawing.Color BaseColor
        {
            get
            {
                // The subsea flag defaults to false and is taken from the item only when it is a
                // Flowline, so other types get the colour for their type and active state alone.
                var isSubsea = false;
                var modelItem = FacadeAccessor.Resolve<ModelItem>(this.DurableId);
                var flowline = modelItem as Flowline;
                if (flowline != null)
                {
                    isSubsea = flowline.IsSubseaFlowline;
                }

                var color = PresentationHelper.GetBaseColor(this.Type, IsActive, isSubsea, false);
                return color;
            }
        }

        public bool IsValid
        {
            get { throw new NotSupportedException("DiscoveryProcExtractor"); }
        }

        public bool IsWellOutlet
        {
            get { throw new NotSupportedException("DiscoveryProcExtractor"); }
        }

        public int WellOutletPort
        {
            get { throw new NotSupportedException("DiscoveryProcExtractor"); }
        }

        public IEnumerable<ModelItemPortPosition> AdvancedWellOutletPorts
        {
            get { throw new NotSupportedException("DiscoveryProcExtractor"); }
        }

        public bool IsInjector
        {
            get { throw new NotSupportedException("DiscoveryProcExtractor"); }
        }

        public WellType WellType
        {
            get { return this.wellType; }
        }

        public TubingConfigType TubingConfigType
        {
            get { return this.tubingConfigType; }
        }

        public ImageSource GetSmallImageSource(bool includeSelectedState, bool includeValidationState)
        {
            var indicators = GetImageKeyIndicators(includeSelectedState, includeValidationState);
            var modelItem = FacadeAccessor.Resolve<ModelItem>(this.DurableId);

            // The ImageSource and the Bitmap getters all follow the same steps: compute overlays,
            // resolve the item, map it to an ImageKey, then render at the requested size.
            return GetImageKey(modelItem).ToImageSource(indicators, ImageSizes.Small);
        }

        public ImageSource GetLargeImageSource(bool includeSelectedState, bool includeValidationState)
        {
            var indicators = GetImageKeyIndicators(includeSelectedState, includeValidationState);
            var modelItem = FacadeAccessor.Resolve<ModelItem>(this.DurableId);
            return GetImageKey(modelItem).ToImageSource(indicators, ImageSizes.Large);
        }

        public Bitmap GetSmallBitmap(bool includeSelectedState, bool includeValidationState)
        {
            var indicators = GetImageKeyIndicators(includeSelectedState, includeValidationState);
            var modelItem = FacadeAccessor.Resolve<ModelItem>(this.DurableId);

            return GetImageKey(modelItem).ToBitmap(indicators, ImageSizes.Small);
        }

        public Bitmap GetLargeBitmap(bool includeSelectedState, bool includeValidationState)
        {
            var indicators = GetImageKeyIndicators(includeSelectedState, includeValidationState);
            var modelItem = FacadeAccessor.Resolve<ModelItem>(this.DurableId);

            // A Junction not treated as a source is drawn at the small size even when the large
            // bitmap is asked for; a junction treated as a source, and every other type, is drawn
            // large. GetLargeImageSource does not apply this rule.
            var size = modelItem is Junction && ((Junction)modelItem).TreatAsSource == false ? ImageSizes.Small : ImageSizes.Large;
            return GetImageKey(modelItem).ToBitmap(indicators, size);
        }

        public ModelItemType Type
        {
            get
            {
                // A null id gives ModelItemType.None without resolving anything; otherwise the
                // type comes from the resolved item each time.
                return this.DurableId == null ? ModelItemType.None : PresentationService.GetType(FacadeAccessor.Resolve<ModelItem>(this.DurableId));
            }
        }

        public DurableId DurableId { get; private set; }

        public string GetLegendLabel(ModelItemPort port = ModelItemPort.Invalid)
        {
            // The label starts as the display text of the item's type and is replaced only when a
            // port is given and the separator helper reports that port as valid. With the default
            // Invalid port, the type label is returned.
            EnumResource label = new EnumResource(this.Type, false);

            if (port != ModelItemPort.Invalid)
            {
                bool portValid;
                // The helper reports through portValid whether this item and port yield a fluid
                // type; when it does not, the fluid type is ignored.
                var fluidType = SeparatorPresentationHelper.GetSeparatorFluidType(this.DurableId, port, out portValid);
                if (portValid)
                {
                    label = new EnumResource(fluidType, false);    
                }
            }

            return label.DisplayValue;
        }

        public IEnumerable<ModelItemConnection> GetConnections()
        {
            var modelItem = FacadeAccessor.Resolve<ModelItem>(this.DurableId);
            return GetConnections(modelItem);
        }

        /// <summary>
        /// Build specific name for a given control point.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <returns>Get the name with port</returns>
        public string NameWithPort(ModelItemPort port)
        {
            var modelItemType = this.Type;

            // Junctions, sinks, sources and wells are named without a port suffix, so the port
            // argument is ignored for them.
            switch (modelItemType)
            {
                case ModelItemType.Junction:
                case ModelItemType.Sink:
                case ModelItemType.Source:
                case ModelItemType.Well:
                {
                    return this.Text;    
                }
           }

            // Ports not matched below, such as Invalid, leave this empty, so the result is the
            // name followed by a single trailing space.
            string result = string.Empty;

            switch (port)
            {
                    case ModelItemPort.Inlet:
                    result = CoreStrings.Inlet;
                    break;

                    case ModelItemPort.TopOutlet:
                    result = CoreStrings.TopOutlet;
                    break;

                    case ModelItemPort.Outlet:
                    // On a three-phase separator the plain Outlet port is the middle one of three
                    // outlets, so it gets the MiddleOutlet wording; for every other type it is
                    // just Outlet.
                    if (modelItemType == ModelItemType.ThreePhaseSeparator)
                    {
                        result = CoreStrings.MiddleOutlet;
                    }
                    else
                    {
                        result = CoreStrings.Outlet;    
                    }

                    break;

                    case ModelItemPort.BottomOutlet:
                    result = CoreStrings.BottomOutlet;
                    break;
            }

            // For example, a two-phase separator named S1 with TopOutlet gives "S1 " followed by
            // the TopOutlet text.
            return string.Format("{0} {1}", this.Text, result);
        }

        /// <summary>
        /// Maps an item to its icon key through its presentation type. Check valves, junctions,
        /// wells, compressors and flowlines choose a variant from their own state. Any type not
        /// listed, including None, gets the Warning key.
        /// </summary>
        internal static ImageKey GetImageKey(ModelItem item)
        {
            switch (PresentationService.GetType(item))
            {
                case ModelItemType.Choke:
                return ImageKey.Choke;

                case ModelItemType.CheckValve:
                var checkValve = (CheckValve)item;
                // A check valve that is not IsGood gets the generic icon and its setting is not
                // read; a good one is drawn by its CheckValveSetting, and unlisted settings fall
                // back to the generic icon.
                if (!checkValve.IsGood)
                {
                    return ImageKey.CheckValve;
                }

                switch (checkValve.CheckValveSetting)
                {
                    case CheckValveOptions.BlockForward:
                    return ImageKey.CheckValveForward;

                    case CheckValveOptions.BlockReverse:
                    return ImageKey.CheckValveReverse;

                    case CheckValveOptions.Off:
                    return ImageKey.CheckValveOff;

                    case CheckValveOptions.None:
                    return ImageKey.CheckValveNone;

                    default:
                    return ImageKey.CheckValve;
                }
                             
                case ModelItemType.Expander:
                return ImageKey.Expander;

                case ModelItemType.HeatExchanger:
                return ImageKey.HeatExchanger;

                case ModelItemType.MultiphaseBooster:
                return ImageKey.MultiphaseBooster;

                case ModelItemType.MultiplierAdder:
                return ImageKey.MultiplierAdder;

                case ModelItemType.Junction:
                var junction = (Junction)item; 
                // A junction treated as a source gets the source-style icon instead of the
                // junction icon.
                if (!junction.TreatAsSource)
                {
                    return ImageKey.Junction;
                }

                return ImageKey.TreatAsSource;

                case ModelItemType.Sink:
                return ImageKey.Sink;

                case ModelItemType.Source:
                return ImageKey.Source;

                case ModelItemType.Pump:
                return ImageKey.Pump;

                case ModelItemType.UserSurfaceEquipment:
                return ImageKey.UserSurfaceEquipment;

                case ModelItemType.EngineKeywordsSurface:
                return ImageKey.EngineKeywordsSurface;

                case ModelItemType.TwoPhaseSeparator:
                return ImageKey.TwoPhaseSeparator;

                case ModelItemType.Well:
                // Well icons depend on the well's own properties, so the choice is handed to
                // WellIconProvider.
                var well = (WellHead)item;
                return WellIconProvider.GetImageKey(well);

                case ModelItemType.Input:
                return ImageKey.Equipment;

                case ModelItemType.Injector:
                return ImageKey.Injector;

                case ModelItemType.Compressor:
                var compressor = (Compressor)item;
                // The reciprocating icon needs the compressor to be IsGood; otherwise the plain
                // compressor icon is used. Flowlines below use the same IsGood rule before
                // choosing the subsea icon.
                if (compressor != null && compressor.IsGood && compressor.IsReciprocating)
                {
                    return ImageKey.ReciprocatingCompressor;
                }

                return ImageKey.Compressor;

                case ModelItemType.Connector:
                return ImageKey.Connector;

                case ModelItemType.Flowline:
                var flowline = (Flowline)item;
                if (flowline != null && flowline.IsGood && flowline.IsSubseaFlowline)
                {
                    return ImageKey.SubseaFlowline;
                }

                return ImageKey.Flowline;

                case ModelItemType.Riser:
                return ImageKey.Riser;

                case ModelItemType.NodalAnalysisPoint:
                return ImageKey.NodalAnalysisPoint;

                case ModelItemType.ThreePhaseSeparator:
                return ImageKey.ThreePhaseSeparator;

                case ModelItemType.Fluid:
                return ImageKey.FluidBlackOil;

                case ModelItemType.FluidComp:
                return ImageKey.FluidCompositional;

                case ModelItemType.FluidFile:
                return ImageKey.FluidFile;

                case ModelItemType.FluidMFL:
                return ImageKey.FluidMFL;

                case ModelItemType.SpotReport:
                return ImageKey.SpotReport;

                case ModelItemType.GISComment:
                return ImageKey.GISComment;

                default:
                return ImageKey.Warning;
            }
        }

        /// <summary>
        /// Builds the connection records for one item according to its presentation type. None and
        /// the four fluid types give an empty list. A nodal analysis point, a flowline or riser,
        /// and a connector each give one record for themselves. Other equipment gives up to one
        /// record per attached connection, and a flowline met on the way is replaced by the
        /// equipment at its far end. Recursion is at most one level deep, because the Flowline
        /// branch does not recurse.
        /// </summary>
        static IEnumerable<ModelItemConnection> GetConnections(ModelItem modelItem)
        {
            List<ModelItemConnection> list = new List<ModelItemConnection>();

            ModelItemType type = PresentationService.GetType(modelItem);
            switch (type)
            {
                case ModelItemType.None:
                case ModelItemType.Fluid:
                case ModelItemType.FluidComp:
                case ModelItemType.FluidFile:
                case ModelItemType.FluidMFL:
                    break;

                case ModelItemType.NodalAnalysisPoint:
                    {
                        // The nodal point's single ConnectionPoint is reported as is. A missing
                        // ConnectionPoint gives an empty list, and a missing end equipment gives a
                        // null id on that side.
                        var nodalPoint = (NodalMeasurementPoint)modelItem;
                        Connection connection = nodalPoint.ConnectionPoint;
                        if (connection != null)
                        {
                            list.Add(
                                new ModelItemConnection(
                                    nodalPoint.DurableId,
                                    type,
                                    connection.StartEquipment != null ? connection.StartEquipment.DurableId : null,
                                    PresentationService.GetType(connection.StartEquipment),
                                    GetConnectionPort(connection.StartEquipment, connection.StartPort),
                                    connection.EndEquipment != null ? connection.EndEquipment.DurableId : null,
                                    PresentationService.GetType(connection.EndEquipment),
                                    GetConnectionPort(connection.EndEquipment, connection.EndPort)));
                        }

                        break;
                    }
                case ModelItemType.Flowline:
                case ModelItemType.Riser:
                    {
                        var flowline = (Flowline)modelItem;

                        ModelItem startItem;
                        ModelItem endItem;
                        ModelItemPort startItemPort;
                        ModelItemPort endItemPort;
                        Connection startConnection;
                        // End index 0 is the flowline's start and 1 is its end. A record is always
                        // added, even when an end finds no equipment, in which case that side has
                        // a null id and an Invalid port.
                        GetFlowlineStartAndEnd(flowline, 0, out startConnection, out startItem, out startItemPort);
                     
                        Connection endConnection;
                        GetFlowlineStartAndEnd(flowline, 1, out endConnection, out endItem, out endItemPort);

                        list.Add(
                            new ModelItemConnection(
                                flowline.DurableId, 
                                type,
                                startItem != null ? startItem.DurableId : null,
                                PresentationService.GetType(startItem),
                                startItemPort,
                                endItem != null ? endItem.DurableId : null,
                                PresentationService.GetType(endItem),
                                endItemPort));

                        break;
                    }

                case ModelItemType.Connector:
                    {
                        // A connector item is itself a Connection, so its own start and end
                        // equipment become the record's endpoints.
                        var connectorConnection = (Connection)modelItem;
                        var startPort = GetConnectionPort(connectorConnection.StartEquipment, connectorConnection.StartPort);
                        var endPort = GetConnectionPort(connectorConnection.EndEquipment, connectorConnection.EndPort);

                        list.Add(
                            new ModelItemConnection(
                                connectorConnection.DurableId,
                                type,
                                connectorConnection.StartEquipment != null ? connectorConnection.StartEquipment.DurableId : null,
                                PresentationService.GetType(connectorConnection.StartEquipment),
                                startPort,
                                connectorConnection.EndEquipment != null ? connectorConnection.EndEquipment.DurableId : null,
                                PresentationService.GetType(connectorConnection.EndEquipment),
                                endPort));

                        break;
                    }

                default:
                    {
                        var equipment = modelItem as Equipment;
                        if (equipment != null)
                        {
                            // Outgoing connections are visited before incoming ones. The
                            // concatenation is copied into a list first, so the loop walks a fixed
                            // snapshot.
                            foreach (var connection in equipment.ConnectionsFrom.Concat(equipment.ConnectionsTo).ToList())
                            {
                                DurableId id = null;
                                var equipmentType = ModelItemType.None;

                                DurableId upperConnectionId = null;
                                var upperEquipmentType = ModelItemType.None;
                                var upperConnectioItemPort = ModelItemPort.Invalid;

                                DurableId lowerConnectionId = null;
                                var lowerEquipmentType = ModelItemType.None;
                                var lowerConnectioItemPort = ModelItemPort.Invalid;

                                // Sides whose equipment is a Flowline, or missing, come back with
                                // a null id, None type and Invalid port. That null id is what
                                // marks a side to be resolved through a flowline below.
                                GetConnectionInformation(
                                    connection,
                                    out upperConnectionId,
                                    out upperEquipmentType,
                                    out upperConnectioItemPort,
                                    out lowerConnectionId,
                                    out lowerEquipmentType,
                                    out lowerConnectioItemPort);

                                // Save me from having to draw a connection to a flowline
                                if (lowerConnectionId != null || upperConnectionId != null)
                                {
                                    // A link connection is reported under its own id as a
                                    // Connector, and its flowline-side endpoints are left
                                    // unresolved.
                                    if (connection.IsLink)
                                    {
                                        id = connection.DurableId;
                                        equipmentType = ModelItemType.Connector;
                                    }
                                    else
                                    {
                                        // When the lower side was left empty, the connection's end
                                        // equipment is looked up again. If it is a Flowline, the
                                        // record is given the flowline's id and type (Riser when
                                        // ShowAsRiser is set), and its lower endpoint becomes the
                                        // equipment at the flowline's far end.
                                        if (lowerConnectionId == null)
                                        {
                                            lowerConnectionId = connection.EndEquipment != null
                                                                    ? connection.EndEquipment.DurableId
                                                                    : null;
                                            lowerEquipmentType =
                                                connection.EndEquipment != null
                                                    ? PresentationService.GetType(connection.EndEquipment)
                                                    : ModelItemType.None;

                                            var lower = FacadeAccessor.Resolve<ModelItem>(lowerConnectionId) as Flowline;
                                            if (lower != null)
                                            {
                                                id = lowerConnectionId;
                                                equipmentType = lower.ShowAsRiser
                                                                      ? ModelItemType.Riser
                                                                      : ModelItemType.Flowline;

                                                // Example: pump P is the start of connection C,
                                                // whose end is flowline F, and F's end 1 connects to
                                                // separator S. Here the lower side starts empty, F
                                                // is found, and GetConnections(F) returns one record
                                                // ending at S. The result is a record with F's id,
                                                // from P to S.
                                                var prefiller =
                                                    GetConnections(lower);
                                                var startConnection = prefiller == null
                                                                          ? null
                                                                          : prefiller.FirstOrDefault();
                                                if (startConnection != null)
                                                {
                                                    lowerConnectionId = startConnection.EndItemDroid;
                                                    lowerEquipmentType = startConnection.EndItemType;
                                                    lowerConnectioItemPort = startConnection.EndItemPort;    
                                                }
                                            }
                                        }

                                        // Mirror of the lower case: an empty upper side is
                                        // resolved through the connection's start equipment, and a
                                        // Flowline there is replaced by the start item of its own
                                        // record.
                                        if (upperConnectionId == null)
                                        {
                                            upperConnectionId = connection.StartEquipment != null
                                                                    ? connection.StartEquipment.DurableId
                                                                    : null;
                                            upperEquipmentType =
                                                connection.StartEquipment != null
                                                    ? PresentationService.GetType(connection.StartEquipment) : ModelItemType.None;

                                            var upper = FacadeAccessor.Resolve<ModelItem>(upperConnectionId) as Flowline;
                                            if (upper != null)
                                            {
                                                id = upperConnectionId;
                                                equipmentType = upper.ShowAsRiser
                                                                      ? ModelItemType.Riser
                                                                      : ModelItemType.Flowline;

                                                var prefiller =
                                                    GetConnections(upper);
                                                var startConnection = prefiller == null
                                                                          ? null
                                                                          : prefiller.FirstOrDefault();
                                                if (startConnection != null)
                                                {
                                                    upperConnectionId = startConnection.StartItemDroid;
                                                    upperEquipmentType = startConnection.StartItemType;
                                                    upperConnectioItemPort = startConnection.StartItemPort;
                                                }
                                            }
                                        }
                                    }

                                    // When neither side touched a flowline and the connection is
                                    // not a link, id stays null and the type stays None. The
                                    // record then joins two pieces of equipment directly, with no
                                    // item of its own.
                                    list.Add(
                                        new ModelItemConnection(
                                            id,
                                            equipmentType,
                                            upperConnectionId,
                                            upperEquipmentType,
                                            upperConnectioItemPort,
                                            lowerConnectionId,
                                            lowerEquipmentType,
                                            lowerConnectioItemPort));
                                }
                            }
                        }

                        break;
                    }
            }

            return list;
        }

        /// <summary>
        /// Fills the start-side outputs (id, equipmentType, itemPort) and end-side outputs (id2,
        /// equipmentType2, itemPort2) of one connection. Every output is reset first, so a null
        /// connection, a missing end, or an end that is a Flowline leaves that side at null, None
        /// and Invalid.
        /// </summary>
        static void GetConnectionInformation(
            Connection connection,
            out DurableId id,
            out ModelItemType equipmentType,
            out ModelItemPort itemPort,
            out DurableId id2,
            out ModelItemType equipmentType2,
            out ModelItemPort itemPort2)
        {
            id = null;
            equipmentType = ModelItemType.None;
            itemPort = ModelItemPort.Invalid;

            id2 = null;
            equipmentType2 = ModelItemType.None;
            itemPort2 = ModelItemPort.Invalid;

            if (connection != null)
            {
                // Flowline ends are left empty on purpose; GetConnections resolves them to the
                // equipment beyond the flowline.
                if (connection.StartEquipment != null && !(connection.StartEquipment is Flowline))
                {
                    id = connection.StartEquipment.DurableId;
                    equipmentType = PresentationService.GetType(connection.StartEquipment);
                    itemPort = GetConnectionPort(connection.StartEquipment, connection.StartPort);
                }

                if (connection.EndEquipment != null && !(connection.EndEquipment is Flowline))
                {
                    id2 = connection.EndEquipment.DurableId;
                    equipmentType2 = PresentationService.GetType(connection.EndEquipment);
                    itemPort2 = GetConnectionPort(connection.EndEquipment, connection.EndPort);
                }
            }      
        }

        /// <summary>
        /// Finds the equipment attached at one end of a flowline, taking only the first connection
        /// at that end. The start side of that connection is preferred unless it is a Flowline. A
        /// null start side is not a Flowline, so that branch is taken, and the end side is then not
        /// examined.
        /// </summary>
        static void GetFlowlineStartAndEnd(Flowline flowline, int end, out Connection connection, out ModelItem connectedEquipment, out ModelItemPort itemPort)
        {
            connectedEquipment = null;
            itemPort = ModelItemPort.Invalid;
            // No connection at this end leaves connection, connectedEquipment and itemPort at
            // null, null and Invalid.
            connection = flowline.GetConnections(end).FirstOrDefault();
            if (connection != null)
            {
                if (!(connection.StartEquipment is Flowline))
                {
                    if (connection.StartEquipment != null)
                    {
                        connectedEquipment = connection.StartEquipment;
                        itemPort = GetConnectionPort(connection.StartEquipment, connection.StartPort);
                    }
                }
                else if (!(connection.EndEquipment is Flowline))
                {
                    if (connection.EndEquipment != null)
                    {
                        connectedEquipment = connection.EndEquipment;
                        itemPort = GetConnectionPort(connection.EndEquipment, connection.EndPort);
                    }
                }
                else
                {
                    // Both sides being flowlines cannot be reported as equipment, so it is logged
                    // as an error and the outputs stay empty.
                    NuLogger.Error(string.Format(CoreResourceStrings.InvalidFlowlineConnection, connection.StartEquipment, connection.EndEquipment));
                }
            }
        }

        /// <summary>
        /// Converts a numeric port index into a logical port. Junctions and negative indices have
        /// none. Index 0 is the inlet on equipment that accepts incoming connections, and otherwise
        /// the outlet. Higher indices depend on the equipment type.
        /// </summary>
        internal static ModelItemPort GetConnectionPort(Equipment container, int validport)
        {
            if (container is Junction || validport < 0)
            {
                return ModelItemPort.Invalid;
            }

            // For example, a source whose MaximumIncomingConnections is 0 maps index 0 to Outlet,
            // while a pump that accepts inflow maps it to Inlet.
            if (validport == 0)
            {
                return container.MaximumIncomingConnections > 0 ? ModelItemPort.Inlet : ModelItemPort.Outlet;
            }

            var well = container as WellHead;
            if (well != null)
            {
                return WellNode.NumericPortToLogicalPort(well, validport);
            }

            if (container is TwoPhaseSeparator)
            {
                // Index 1 is the top outlet; 2 and every larger index map to the bottom outlet.
                return validport == 1 ? ModelItemPort.TopOutlet : ModelItemPort.BottomOutlet;
            }

            if (container is ThreePhaseSeparator)
            {
                // The index is cast straight to the enum, so three-phase port numbers have to
                // match ModelItemPort's underlying values.
                return (ModelItemPort)validport;
            }

            // Any other equipment has a single outlet, so every index above 0 maps to Outlet.
            return ModelItemPort.Outlet;
        }

        /// <summary>
        /// Overlay keys are added in a fixed order: deactivated, then selected, then issues. An
        /// active, unselected item with both flags false gets an empty list.
        /// </summary>
        List<ImageKey> GetImageKeyIndicators(bool includeSelectedState, bool includeValidationState)
        {
            var result = new List<ImageKey>();

            if (!this.IsActive)
            {
                result.Add(ImageKey.DeactiveIndicator);
            }

            // The selected overlay needs both the caller's flag and the state service reporting
            // this id as the input context.
            if (includeSelectedState && this.stateService.IsInputContext(this.DurableId))
            {
                result.Add(ImageKey.SelectedIndicator);
            }

            // The issues overlay is added whenever it is requested; this method does not inspect
            // the item for it.
            if (includeValidationState)
            {
                result.Add(ImageKey.IssuesIndicator);
            }

            return result;
        }
    }
}
