/*
 * Builds a display snapshot of a model item for the UI. The constructor resolves a state service
 * and calls LoadFromItem, which copies name, activity, wellhead, flowline and color data from the
 * item and stores an image key, a large-icon size and a precomputed connection list. The image
 * getters combine the stored key with indicator keys built at call time from activity, the state
 * service's input context and the validation flag. Connections come from a static walker that,
 * depending on the item's type, describes a connection's two ends, a flowline's inlet and outlet,
 * a measurement point's connection, or each connection of a piece of equipment, stepping through
 * an attached flowline to the equipment beyond it. For advanced wellheads the open outlet ports
 * are derived from which well strings are free, and SetWellOutletPort recomputes them.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Converters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation
{
    /// <summary>
    /// Presentation of a model item: name, state, icons and connections
    /// </summary>
    internal class IRefreshPresentation : IPresentation, INuIdentifiable
    {
        /// <summary>
        /// Consulted on every image request to decide whether the selected indicator is drawn;
        /// never null, because the constructor rejects null.
        /// </summary>
        private readonly IStateService _stateService;
        /// <summary>
        /// Base image key for the item, merged with the indicator keys by all four image getters.
        /// </summary>
        private ImageKey _imageKey;
        /// <summary>
        /// Size used by the large image getters: Size16 for a junction not treated as a source,
        /// Size32 for every other item.
        /// </summary>
        private ImageSizes _largeIconSize;
        /// <summary>
        /// Connections captured by the last LoadFromItem; the public GetConnections returns this
        /// sequence without recomputing it.
        /// </summary>
        private IEnumerable<ModelItemConnection> _connections;

        /// <summary>
        /// Constructors
        /// </summary>
        public IRefreshPresentation(ModelItem item)
            : this(ServiceDirectory.GetService<IStateService>(), item)
        { }

        /// <summary>
        /// Defaults are set before LoadFromItem so that the empty outlet-port list is already in
        /// place for every item that UpdateAdvancedOutletPorts does not replace.
        /// </summary>
        public IRefreshPresentation(IStateService stateService, ModelItem item)
        {
            if (stateService == null)
            {
                throw new ArgumentNullException("stateService");
            }
            _stateService = stateService;

            // initialize the properties
            IsValid = true;
            // -1 stands for no outlet port, matching the test in SetWellOutletPort.
            IsWellOutlet = false;
            WellOutletPort = -1;
            AdvancedWellOutletPorts = new List<ModelItemPortPosition>();

            // update the properties
            LoadFromItem(item);
        }

        /// <summary>
        /// Resyncs every item-derived property and can be called again on a later reload. IsValid,
        /// IsWellOutlet and WellOutletPort are not touched here, so values set through SetValid and
        /// SetWellOutletPort survive a reload. The item must not be null, since its DurableId is
        /// read first.
        /// </summary>
        internal void LoadFromItem(ModelItem item)
        {
            // update the core properties
            DurableId = item.DurableId;
            // Type is set first because the base color and the outlet-port step at the end both
            // depend on it.
            Type = PresentationService.GetType(item);

            NamedItem namedItem = item as NamedItem;
            // Items that are not named get empty text and count as active.
            Text = namedItem != null ? namedItem.Name : string.Empty;
            IsActive = (namedItem == null) ? true : namedItem.IsActive;

            WellHead wellhead = item as WellHead;
            // Items that are not wellheads fall back to not hidden, the default WellType and no
            // tubing config.
            IsHidden = (wellhead != null && wellhead.IsHidden);
            WellType = wellhead != null ? wellhead.WellType : default(WellType);
            TubingConfigType = wellhead != null ? wellhead.TubingConfig : TubingConfigType.None;

            var flowline = item as Flowline;
            IsFlipped = (flowline != null && flowline.IsFlipped);
            // Only a subsea flowline changes the color inputs beyond type and activity; the last
            // argument is always false here.
            bool isSubseaFlowline = (flowline != null && flowline.IsSubseaFlowline);
            BaseColor = PresentationHelper.GetBaseColor(Type, IsActive, isSubseaFlowline, false);

            _imageKey = GetImageKey(item);
            // Example: a junction with TreatAsSource false gets Size16 large icons, while a
            // junction treated as a source, or any non-junction, gets Size32.
            _largeIconSize = ((item is Junction) && !((Junction)item).TreatAsSource) ? ImageSizes.Size16 : ImageSizes.Size32;
            _connections = GetConnections(item);
            // Runs last because it reads Type and DurableId assigned above.
            UpdateAdvancedOutletPorts();
        }
        internal void SetValid(bool isValid)
        {
            IsValid = isValid;
        }
        internal void SetWellOutletPort(int outletPort)
        {
            // Only -1 clears the outlet flag; any other value marks the item as a well outlet, so
            // passing 2 sets IsWellOutlet true and WellOutletPort 2.
            IsWellOutlet = (outletPort != -1);
            WellOutletPort = outletPort;
            // The advanced outlet ports are recomputed from the current model after each change.
            UpdateAdvancedOutletPorts();
        }

        #region IPresentation
        public DurableId DurableId { get; private set; }

        public ModelItemType Type { get; private set; }

        public bool IsHidden { get; private set; }

        public string Text { get; private set; }

        public bool IsActive { get; private set; }

        public bool IsFlipped { get; private set; }

        public System.Drawing.Color BaseColor { get; private set; }

        public bool IsValid { get; private set; }

        public bool IsWellOutlet { get; private set; }

        public int WellOutletPort { get; private set; }

        public IEnumerable<ModelItemPortPosition> AdvancedWellOutletPorts { get; private set; }

        public WellType WellType { get; private set; }

        public TubingConfigType TubingConfigType { get; private set; }

        public System.Windows.Media.ImageSource GetSmallImageSource(bool includeSelectedState, bool includeValidationState)
        {
            // Indicator keys are rebuilt on each call, so a change of selection shows without
            // reloading; small images always use Size16.
            List<ImageKey> compositeKeys = GetCompositeImageKey(includeSelectedState, includeValidationState);
            return _imageKey.ToImageSource(compositeKeys, ImageSizes.Size16);
        }

        public System.Windows.Media.ImageSource GetLargeImageSource(bool includeSelectedState, bool includeValidationState)
        {
            List<ImageKey> compositeKeys = GetCompositeImageKey(includeSelectedState, includeValidationState);
            // Large images use the size chosen in LoadFromItem rather than a fixed size.
            return _imageKey.ToImageSource(compositeKeys, _largeIconSize);
        }

        public System.Drawing.Bitmap GetSmallBitmap(bool includeSelectedState, bool includeValidationState)
        {
            List<ImageKey> compositeKeys = GetCompositeImageKey(includeSelectedState, includeValidationState);
            return _imageKey.ToBitmap(compositeKeys, ImageSizes.Size16);
        }

        public System.Drawing.Bitmap GetLargeBitmap(bool includeSelectedState, bool includeValidationState)
        {
            List<ImageKey> compositeKeys = GetCompositeImageKey(includeSelectedState, includeValidationState);
            return _imageKey.ToBitmap(compositeKeys, _largeIconSize);
        }

        public IEnumerable<ModelItemConnection> GetConnections()
        {
            // The list reflects the model at load time; later model changes appear only after
            // LoadFromItem runs again.
            return _connections;
        }

        public string NameWithPort(ModelItemPort port)
        {
            // Wells, power separators and splitters are labelled by name alone; every other type
            // gets the name followed by a port label in parentheses.
            switch (Type)
            {
                case ModelItemType.WellItem:
                case ModelItemType.TwoPhasePowerSeparator:
                case ModelItemType.ThreePhasePowerSeparator:
                case ModelItemType.SplitterItem:
                    return Text;
            }

            string label = string.Empty;
            // A port not listed below leaves the label empty, giving the name followed by empty
            // parentheses.
            switch (port)
            {
                case ModelItemPort.InPort:
                    label = CoreStrings.Inlet;
                    break;
                case ModelItemPort.TopOutPort:
                    label = CoreStrings.TopOutlet;
                    break;
                case ModelItemPort.OutPort:
                    // On an advanced wellhead the plain out port is labelled as the middle outlet.
                    label = Type == ModelItemType.AdvancedWellHeadItem ? CoreStrings.MiddleOutlet : CoreStrings.Outlet;
                    break;
                case ModelItemPort.BottomOutPort:
                    label = CoreStrings.BottomOutlet;
                    break;
            }
            return $"{Text} ({label})";
        }

        public string GetLegendLabel(ModelItemPort port = (ModelItemPort)(-1))
        {
            // Without a port (the default -1) the label comes from the item type. With a port, a
            // separator fluid type found for this item and port replaces it; if none is found the
            // type label stays.
            EnumResource resource = new EnumResource(Type, false);
            if (port != (ModelItemPort)(-1))
            {
                bool found;
                SeparatorFluidType fluid = SeparatorPresentationHelper.GetSeparatorFluidType(DurableId, port, out found);
                if (found)
                {
                    resource = new EnumResource(fluid, false);
                }
            }
            return resource.DisplayValue;
        }
        #endregion

        internal static ImageKey GetImageKey(ModelItem item)
        {
            // Delegates to ModelItemPresentation; LoadFromItem stores its result in _imageKey.
            return ModelItemPresentation.GetImageKey(item);
        }

        private static IEnumerable<ModelItemConnection> GetConnections(ModelItem parent)
        {
            // Each record holds a source id and type plus start and end ids, types and ports.
            List<ModelItemConnection> results = new List<ModelItemConnection>();
            ModelItemType type = PresentationService.GetType(parent);
            switch (type)
            {
                // Connector-like items (connection items, pipelines, riser bases, annulus downhole
                // connections) and items of type -1 get an empty list.
                case (ModelItemType)(-1):
                case ModelItemType.ConnectionItem:
                case ModelItemType.PipeLineItem:
                case ModelItemType.RiserBaseItem:
                case ModelItemType.AnnulusDownHoleConnectionItem:
                    return results.AsEnumerable();
            }

            // A Connection yields one record with itself as source and its two equipments as ends;
            // a missing end gets a null id.
            if (type == ModelItemType.Connection)
            {
                Connection connection = (Connection)parent;
                ModelItemPort startPort = GetEquipmentOutPort(connection.StartEquipment, connection.StartPort);
                ModelItemPort endPort = GetEquipmentOutPort(connection.EndEquipment, connection.EndPort);
                results.Add(new ModelItemConnection(connection.DurableId, type,
                    connection.StartEquipment != null ? connection.StartEquipment.DurableId : null, PresentationService.GetType(connection.StartEquipment), startPort,
                    connection.EndEquipment != null ? connection.EndEquipment.DurableId : null, PresentationService.GetType(connection.EndEquipment), endPort));
            }
            else if (type == ModelItemType.FlowlineItem ||
                type == ModelItemType.RiserItem)
            {
                var flowline = (Flowline)parent;
                ModelItem inlet, outlet;
                ModelItemPort inletPort, outletPort;
                Connection connection0;
                // Index 0 gives the inlet side and index 1 the outlet side, each resolved to the
                // non-flowline equipment on the first connection at that index.
                GetFlowlineEquipments(flowline, 0, out connection0, out inlet, out inletPort);

                Connection connection1;
                GetFlowlineEquipments(flowline, 1, out connection1, out outlet, out outletPort);
                results.Add(new ModelItemConnection(
                    flowline.DurableId, type,
                    inlet != null ? inlet.DurableId : null, PresentationService.GetType(inlet), inletPort,
                    outlet != null ? outlet.DurableId : null, PresentationService.GetType(outlet), outletPort));
            }
            else if (type == ModelItemType.NodalMeasurementPoint)
            {
                // A nodal measurement point reports the connection it sits on, with itself as
                // source; without a connection point nothing is added.
                var nmp = (NodalMeasurementPoint)parent;
                Connection connection = ((MeasurementPoint)nmp).ConnectionPoint;
                if (connection != null)
                {
                    results.Add(new ModelItemConnection(nmp.DurableId, type,
                       connection.StartEquipment != null ? connection.StartEquipment.DurableId : null, PresentationService.GetType(connection.StartEquipment), GetEquipmentOutPort(connection.StartEquipment, connection.StartPort),
                       connection.EndEquipment != null ? connection.EndEquipment.DurableId : null, PresentationService.GetType(connection.EndEquipment), GetEquipmentOutPort(connection.EndEquipment, connection.EndPort)));
                }
            }
            else
            {
                // Items that are neither handled above nor Equipment get an empty list.
                Equipment equip = parent as Equipment;
                if (equip != null)
                {
                    // Outgoing connections come first, then incoming ones, and the order is kept
                    // in the results.
                    IEnumerable<Connection> connected = equip.ConnectionsFrom.Concat(equip.ConnectionsTo).ToList();
                    foreach (var connection in connected)
                    {
                        DurableId sourceValue = null;
                        ModelItemType sourceType = (ModelItemType)(-1);
                        DurableId targetValue = null;
                        ModelItemType targetType = (ModelItemType)(-1);
                        ModelItemPort targetPort = unchecked((ModelItemPort)(-1));
                        DurableId endValue = null;
                        ModelItemType endType = (ModelItemType)(-1);
                        ModelItemPort endPort = unchecked((ModelItemPort)(-1));
                        // Fills the target (start) and end sides from any end that exists and is
                        // not a flowline; flowline ends stay null and are handled below.
                        GetSourceClustedOfConnection(connection, ref targetValue, ref targetType, ref targetPort, ref endValue, ref endType, ref endPort);

                        // A connection is skipped only when each of its ends is missing or a
                        // flowline.
                        if (endValue == null && targetValue == null)
                        {
                            continue;
                        }
                        // A link is reported with the connection itself as source and only its
                        // non-flowline ends; it does not step through flowlines.
                        if (connection.IsLink)
                        {
                            sourceValue = connection.DurableId;
                            sourceType = ModelItemType.Connection;
                        }
                        else
                        {
                            // An end that is a flowline is replaced by the equipment at that
                            // flowline's far end. Example: for Well to Flowline F to Separator S,
                            // the well's connection gives source F, target the well, and end S
                            // with its port, taken from F's own record.
                            if (endValue == null)
                            {
                                if (connection.EndEquipment != null)
                                {
                                    endValue = connection.EndEquipment != null ? connection.EndEquipment.DurableId : null;
                                    endType = ((connection.EndEquipment != null) ? PresentationService.GetType(connection.EndEquipment) : ((ModelItemType)(-1)));
                                    // If the id does not resolve to a Flowline, the end keeps that
                                    // equipment's own id and type and the source stays null.
                                    Flowline flowline = FacadeAccessor.Resolve<ModelItem>(endValue) as Flowline;
                                    if (flowline != null)
                                    {
                                        sourceValue = endValue;
                                        // ShowAsRiser decides whether the source is reported as a
                                        // riser or a flowline item.
                                        sourceType = (flowline.ShowAsRiser ? ModelItemType.RiserItem : ModelItemType.FlowlineItem);
                                        // Recursing on the flowline reuses its inlet and outlet
                                        // lookup; the end side of its first record supplies the
                                        // far equipment and port.
                                        ModelItemConnection modelItemConnection = GetConnections(flowline)?.FirstOrDefault();
                                        if (modelItemConnection != null)
                                        {
                                            endValue = modelItemConnection.EndItemDroid;
                                            endType = modelItemConnection.EndItemType;
                                            endPort = modelItemConnection.EndItemPort;
                                        }
                                    }
                                }
                            }
                            // Mirrors the end-side step for a flowline at the start, taking the
                            // flowline's inlet side. Since connections with both sides unresolved
                            // were skipped, at most one side sets the source.
                            if (targetValue == null)
                            {
                                if (connection.StartEquipment != null)
                                {
                                    targetValue = connection.StartEquipment != null ? connection.StartEquipment.DurableId : null;
                                    targetType = ((connection.StartEquipment != null) ? PresentationService.GetType(connection.StartEquipment) : ((ModelItemType)(-1)));
                                    Flowline flowline2 = FacadeAccessor.Resolve<ModelItem>(targetValue) as Flowline;
                                    if (flowline2 != null)
                                    {
                                        sourceValue = targetValue;
                                        sourceType = (flowline2.ShowAsRiser ? ModelItemType.RiserItem : ModelItemType.FlowlineItem);
                                        ModelItemConnection modelItemConnection2 = GetConnections(flowline2)?.FirstOrDefault();
                                        if (modelItemConnection2 != null)
                                        {
                                            targetValue = modelItemConnection2.StartItemDroid;
                                            targetType = modelItemConnection2.StartItemType;
                                            targetPort = modelItemConnection2.StartItemPort;
                                        }
                                    }
                                }
                            }
                        }
                        // A non-link connection between two ordinary equipments is added with a
                        // null source and type -1.
                        results.Add(new ModelItemConnection(sourceValue, sourceType, targetValue, targetType, targetPort, endValue, endType, endPort));
                    }
                }

            }
            return results.AsEnumerable();
        }

        /// <summary>
        /// Writes only the sides whose equipment exists and is not a flowline; other ref values
        /// keep what the caller passed, which in GetConnections are null ids and -1 types and
        /// ports. A null connection changes nothing.
        /// </summary>
        private static void GetSourceClustedOfConnection(Connection connection, ref DurableId startItemDroid, ref ModelItemType startItemType, ref ModelItemPort startItemPort, ref DurableId endItemDroid, ref ModelItemType endItemType, ref ModelItemPort endItemPort)
        {
            if (connection != null)
            {
                if (connection.StartEquipment != null && !(connection.StartEquipment is Flowline))
                {
                    startItemDroid = connection.StartEquipment.DurableId;
                    startItemType = PresentationService.GetType(connection.StartEquipment);
                    startItemPort = GetEquipmentOutPort(connection.StartEquipment, connection.StartPort);
                }
                if (connection.EndEquipment != null && !(connection.EndEquipment is Flowline))
                {
                    endItemDroid = connection.EndEquipment.DurableId;
                    endItemType = PresentationService.GetType(connection.EndEquipment);
                    endItemPort = GetEquipmentOutPort(connection.EndEquipment, connection.EndPort);
                }
            }
        }

        /// <summary>
        /// Uses only the first connection at the index and prefers its start equipment unless that
        /// is a flowline, falling back to its end. A null start is not a flowline, so nothing is
        /// set even if the end exists. When both ends are flowlines an error is logged and the item
        /// stays null with port -1.
        /// </summary>
        private static void GetFlowlineEquipments(Flowline flowline, int connectionIndex, out Connection connection, out ModelItem item, out ModelItemPort outport)
        {
            item = null;
            outport = (ModelItemPort)(-1);

            connection = flowline.GetConnections(connectionIndex).FirstOrDefault();
            if (connection != null)
            {
                if (!(connection.StartEquipment is Flowline))
                {
                    if (connection.StartEquipment != null)
                    {
                        item = connection.StartEquipment;
                        outport = GetEquipmentOutPort(connection.StartEquipment, connection.StartPort);
                    }
                }
                else if (!(connection.EndEquipment is Flowline))
                {
                    if (connection.EndEquipment != null)
                    {
                        item = connection.EndEquipment;
                        outport = GetEquipmentOutPort(connection.EndEquipment, connection.EndPort);
                    }
                }
                else
                {
                    NuLogger.Error(string.Format(CoreResourceStrings.InvalidFlowlineConnection, connection.StartEquipment, connection.EndEquipment));
                }
            }
        }

        /// <summary>
        /// Maps a connection's port index on equipment to a ModelItemPort.
        /// </summary>
        private static ModelItemPort GetEquipmentOutPort(Equipment source, int portIndex)
        {
            ModelItemPort port;
            // Junctions have no distinct ports, and negative indexes mean no port; both map to -1.
            if (source is Junction || portIndex < 0)
            {
                port = (ModelItemPort)(-1);
            }
            else if (portIndex == 0)
            {
                // Index 0 is the inlet on equipment that accepts incoming connections and the
                // outlet on equipment that accepts none.
                port = ((source.MaximumIncomingConnections > 0) ? ModelItemPort.InPort : ModelItemPort.OutPort);
            }
            else if (source is TwoPhaseSeparator)
            {
                // On a two-phase separator index 1 is the top outlet and any higher index the
                // bottom outlet, so 2 gives BottomOutPort.
                port = ((portIndex == 1) ? ModelItemPort.TopOutPort : ModelItemPort.BottomOutPort);
            }
            else if (source is ThreePhaseSeparator || (source is WellHead wellhead && wellhead.WellType == WellType.AdvancedManifold))
            {
                // Three-phase separators and advanced-manifold wellheads cast the index directly,
                // so their port indexes must match the enum values.
                port = (ModelItemPort)portIndex;
            }
            else
            {
                // Any other equipment treats every index above 0 as its single outlet.
                port = ModelItemPort.OutPort;
            }
            return port;

        }

        /// <summary>
        /// Get a flags list representing the states of this item
        /// </summary>
        /// <param name="includeSelectedState"></param>
        /// <param name="includeValidationState"></param>
        /// <returns></returns>
        private List<ImageKey> GetCompositeImageKey(bool includeSelectedState, bool includeValidationState)
        {
            // Indicators are appended in a fixed order: deactivated, selected, issues; an active,
            // unselected item with no validation request gets an empty list.
            var flags = new List<ImageKey>();
            if (!IsActive)
            {
                flags.Add(ImageKey.DeactiveIndicator);
            }
            // Selection is shown only when requested and the state service reports this item's id
            // as the input context.
            if (includeSelectedState && _stateService.IsInputContext(DurableId))
            {
                flags.Add(ImageKey.SelectedIndicator);
            }
            if (includeValidationState)
            { 
                // The issues indicator is added whenever validation state is requested.
                flags.Add(ImageKey.IssuesIndicator);
            }
            return flags;
        }

        /// <summary>
        /// Calculate the array of outlet ports from the direct connections.
        /// </summary>
        private void UpdateAdvancedOutletPorts()
        {
            // Only well items can have advanced outlet ports; for other items the current list is
            // left as it is.
            if (Type != ModelItemType.WellItem)
            {
                return;
            }


            // The wellhead is looked up by id in the current model rather than taken from the
            // loaded item; if it is not found the list is left unchanged.
            var wellHead = FacadeAccessor.Resolve<WellHead>(DurableId);
            if (wellHead == null)
            {
                return;
            }
            if (wellHead.IsAdvancedType() == false)
            {
                return;
            }

            // Replaces the list each time, so ports that have since been taken disappear on the
            // next update.
            AdvancedWellOutletPorts = GetWellHeadPorts(wellHead);
        }

        /// <summary>
        /// Get the list of valid outlet ports on the well head control
        /// </summary>
        /// <param name="wellHead"></param>
        private static List<ModelItemPortPosition> GetWellHeadPorts(WellHead wellHead)
        {
            // A port is listed when its well string has no outlet equipment or points back at this
            // wellhead and its flow path is open: tubing gives Left, secondary tubing Middle,
            // casing Right. Example: both tubings free and open with the casing taken by other
            // equipment gives Left and Middle.
            var ports = new List<ModelItemPortPosition>();

            // Get the tubing outlet port, if free
            // Free will be indicated by no outlet equipment or the outlet equipment being this equipment
            if (wellHead.DefaultBorehole.TubingWellString.OutletEquipment == wellHead
            || wellHead.DefaultBorehole.TubingWellString.OutletEquipment == null)
            {
                if (wellHead.FlowPathOpenClosedType.HasFlag(WellHead.FlowPathOpenTypes.TubingOne))
                {
                    ports.Add(ModelItemPortPosition.Left);
                }
            }

            // Get the secondary tubing outlet port, if free
            // Free will be indicated by no outlet equipment or the outlet equipment being this equipment
            if (wellHead.TubingConfig != TubingConfigType.None)
            {
                if (wellHead.DefaultBorehole.SecondaryTubingWellString.OutletEquipment == wellHead
                || wellHead.DefaultBorehole.SecondaryTubingWellString.OutletEquipment == null)
                {
                    if (wellHead.FlowPathOpenClosedType.HasFlag(WellHead.FlowPathOpenTypes.TubingTwo))
                    {
                        ports.Add(ModelItemPortPosition.Middle);
                    }
                }
            }

            // Get the casing outlet port, if free
            // Free will be indicated by no outlet equipment or the outlet equipment being this equipment
            if (wellHead.DefaultBorehole.CasingWellString.OutletEquipment == wellHead
            || wellHead.DefaultBorehole.CasingWellString.OutletEquipment == null)
            {
                if (wellHead.FlowPathOpenClosedType.HasFlag(WellHead.FlowPathOpenTypes.Annulus))
                {
                    ports.Add(ModelItemPortPosition.Right);
                }
            }

            return ports;
        }

    }
}
