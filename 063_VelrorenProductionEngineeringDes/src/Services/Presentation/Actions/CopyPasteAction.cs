using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Copies the selected items with new names and connections between the copies, then moves the
    /// copies to the target position.
    /// </summary>
    public class CopyPasteAction : IDomainAction
    {
        private readonly DurableId[] _idOfItemsToCopy;
        private readonly IMoveActionFactory _moveActionFactory;
        private readonly Network _network;
        private readonly IPresentationModelItemService _presentationModelItemService;
        private readonly Point _targetPosition;
        private DurableId[] _newItemIds;

        public CopyPasteAction(Network network, DurableId[] itemsToCopy, Point targetPosition, IMoveActionFactory moveActionFactory, IPresentationModelItemService presentationModelItemService)
        {
            _moveActionFactory = moveActionFactory;
            _targetPosition = targetPosition;
            _presentationModelItemService = presentationModelItemService;
            _network = network;

            // Ids are sorted by Instance, so items are copied in a fixed order whatever order they
            // were selected in.
            _idOfItemsToCopy = itemsToCopy.OrderBy(o => o.Instance).ToArray();
        }

        public DurableId[] NewItemIds
        {
            get { return _newItemIds; }
            set { _newItemIds = value; }
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // Maps each source item to its copy. It is used to rewire connections and later to
            // list the new ids.
            var mapping = new Dictionary<ModelItem, ModelItem>();

            foreach (var id in _idOfItemsToCopy)
            {
                var item = FacadeAccessor.Resolve<ModelItem>(id);

                // Missing or unusable items are skipped silently.
                if (item == null || !item.IsGood)
                    continue;

                // note - don't currently support copy/paste nodal measurement points since subscriber/publisher port assignment is ignored.
                if (item is NodalMeasurementPoint)
                    continue;

                // Each copy gets a fresh GUID version and its own view and name.
                var copy = CopyItem(item);

                mapping.Add(item, copy);
                // OFM requires the connection members and port to be set if object is a well head otherwise the nodeview is not populated
                // Here we are setting it explicitly (the WellOutletEquipement should have been already populated when the wellhead was copied) 
                if (copy is WellHead)
                {
                    ((WellHead)copy).WellOutletEquipment = (Equipment) copy;
                }
            }

            // Now that all items have been copied, handle the one-off constraints that prevent us from just adding a new ModelItem and mapping it to an existing DurableId and call it a day.

            // Connections and Flowlines after copying need to connect to new copies of the objects the source is connected 
            // to (if those are in our list of items to copy), and those become the basis for the connection. Other endpoints
            // of connections should be ignored and are _not_ copied unless they are in our list of items. The list of items is the
            // selected set of items in the source network, so that is what users will expect. However, if doing weird things like
            // copying connections only, those connections will be ignored.

            var connectionsAndFlowlines = mapping.Keys.Where(i => i is Flowline || i is Connection).ToList();

            // The second pass runs once every copy exists, so both ends of a connection can be
            // mapped.
            foreach (var connectionOrFlowline in connectionsAndFlowlines)
            {
                var connections = connectionOrFlowline is Flowline
                                      ? ((Flowline)connectionOrFlowline).GetConnections().ToArray()
                                      : new[] { (Connection)connectionOrFlowline };

                // A flowline with no connections gets no connection copy.
                if (!connections.Any())
                    continue;

                foreach (var conn in connections)
                {
                    var startEquipment = conn.StartEquipment;
                    var endEquipment = conn.EndEquipment;

                    //We want to copy only connections and flowlines that were selected
                    //(note that Connection is used only for nav tube which has already been checked
                    if ((!(connectionOrFlowline is Connection) || (startEquipment == null) && (endEquipment == null)) &&
                       ((startEquipment == null || endEquipment == null) || (!mapping.ContainsKey(startEquipment) ||
                        !mapping.ContainsKey(endEquipment))))
                        continue;

                    // An end whose equipment was not copied becomes null here.
                    var mappedStartEquipment = startEquipment != null && mapping.ContainsKey(startEquipment)
                                                   ? mapping[startEquipment] as Equipment
                                                   : null;

                    if (mappedStartEquipment != null)
                        t.Lock(mappedStartEquipment);
                    var mappedEndEquipment = endEquipment != null && mapping.ContainsKey(endEquipment)
                                                 ? mapping[endEquipment] as Equipment
                                                 : null;

                    if (mappedEndEquipment != null)
                        t.Lock(mappedEndEquipment);

                    // A copied standalone connection that lacks a copied end on either side is
                    // deleted. It is then dropped from the mapping, so it is neither returned nor
                    // moved.
                    if ((connectionOrFlowline is Connection) && (mappedStartEquipment == null || mappedEndEquipment == null))
                    {
                        t.Lock((Connection)mapping[connectionOrFlowline]);
                        FacadeAccessor.Delete((Connection)mapping[connectionOrFlowline]);
                        mapping.Remove(connectionOrFlowline);
                        continue;
                    }


                    // A standalone connection reuses its own copy. A flowline gets a new
                    // Connection in the target network for each of its source connections.
                    var connectionCopy = connectionOrFlowline is Connection
                                             ? (Connection)mapping[connectionOrFlowline]
                                             : FacadeAccessor.Create<Connection>(_network.DataSource);

                    t.Lock(connectionCopy);

                    // Ports are reused from the source, so the copy attaches to the same port
                    // positions on the copied equipment.
                    connectionCopy.Network = _network;
                    connectionCopy.StartEquipment = mappedStartEquipment;
                    connectionCopy.StartPort = conn.StartPort;
                    connectionCopy.EndEquipment = mappedEndEquipment;
                    connectionCopy.EndPort = conn.EndPort;
                }
            }

            // NewItemIds and originalItemIds come from the same dictionary, so they run in the
            // same pair order.
            NewItemIds = mapping.Values.Select(o => o.DurableId).ToArray();
            var originalItemIds = mapping.Keys.Select(k => k.DurableId).ToArray();

            // The rules the move returns become the rules of this action.
            var moveAction = _moveActionFactory.Create(NewItemIds, originalItemIds, _targetPosition);
            return moveAction.Execute(t);
        }

        /// <summary>
        /// Returns null for a null or unusable source.
        /// </summary>
        private ModelItem CopyItem(ModelItem sourceItem)
        {
            if (sourceItem == null || !sourceItem.IsGood)
                return null;

            // The new version is created under a fresh GUID string, so the copy does not clash
            // with its source.
            var copy = (ModelItem)FacadeAccessor.CreateVersion(sourceItem.GetType(), sourceItem, Guid.NewGuid().ToString());

            // The view lookup scans every ItemView in the data source and uses the first one tied
            // to the source item.
            var originalViewer = FacadeAccessor.Query<ItemView>(_network.DataSource, new ItemViewAccessor.QueryCriteria())
                                               .FirstOrDefault(v => v.AssociatedNode == sourceItem);
            ItemView copyViewer = null;
            if (originalViewer != null)
            {
                copyViewer = FacadeAccessor.Create<ItemView>(_network.DataSource);
                // The copied view goes into the network's default view, whichever view the
                // original was in.
                copyViewer.NetworkView = _network.DefaultView;
                copyViewer.AssociatedNode = copy;
                copyViewer.X = originalViewer.X;
                copyViewer.X1 = originalViewer.X1;
                copyViewer.Y = originalViewer.Y;
                copyViewer.Y1 = originalViewer.Y1;
            }

            //check if there is no other flowLine with the same name (flowlines need unique names)
            var namedCopy = copy as NamedItem;
            var namedSource = sourceItem as NamedItem;
            if (namedCopy != null && namedSource != null)
            {
                // A default name is derived from the item type and the source name, and the view
                // is given the same name as the copy.
                string newName = _presentationModelItemService.GetDefaultName(new ModelItemPresentation(sourceItem.DurableId).Type, namedSource.Name);
                namedCopy.Name = newName;
                if (copyViewer != null)
                    copyViewer.Name = newName;
            }
            return copy;
        }
    }
}
