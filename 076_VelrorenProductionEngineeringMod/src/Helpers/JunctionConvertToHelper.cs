/*
 * Turns a network junction into another equipment type. OnCanConvertTo allows this only when the
 * junction has exactly one connection and the target type is WellHead, Sink or Source. ConvertTo
 * creates the new item in the default network of the current workspace model inside one
 * transaction. It copies the junction's name, then its location and item-view coordinates through
 * SyncEquipmentProperties, and re-creates the single fully linked connection on the new item.
 * Finally it deletes the junction and its connections and commits.
 */
using System;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Status = Velroren.Production.Common.Diagnostics.Status;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    /// <summary>
    /// Helper for junction to model items convertings
    /// </summary>
    [UsedByWebApi]
    public static class JunctionConvertToHelper
    {
        /// <summary>
        /// Determines whether [can convert to] [the specified junction].
        /// </summary>
        /// <param name="junction">The junction.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <returns>
        ///   <c>true</c> if [can convert to] [the specified junction]; otherwise, <c>false</c>.
        /// </returns>
        public static bool OnCanConvertTo(Junction junction, Type itemType)
        {
            // The null-conditional covers both a null junction and a null connection list, and
            // either one rejects the conversion.
            if (junction?.GetConnections() == null)
            {
                return false;
            }
            return CanCovertToLit(itemType, junction.GetConnections().Count());
        }

        /// <summary>
        /// A junction with a single connection can become a well head, a sink or a source.
        /// </summary>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="connectionCount">Number of connections at the junction.</param>
        /// <returns><c>true</c> if the conversion is allowed; otherwise, <c>false</c>.</returns>
        private static bool CanCovertToLit(Type itemType, int connectionCount)
        {
            // For example, two connections give false even for Sink, and one connection gives
            // false for any type outside the three listed.
            return connectionCount == 1 && (itemType == typeof(WellHead) || itemType == typeof(Sink) || itemType == typeof(Source));
        }

        /// <summary>
        /// Converts to.
        /// </summary>
        /// <param name="junction">The junction.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public static IStrictOption<ModelItem> ConvertTo(Junction junction, Type itemType, IStatus status)
        {
            // modelConnections keeps every connection, including those with a missing end, so all
            // of them can be deleted later; connections holds only the fully linked ones used for
            // rewiring.
            var modelConnections = junction.GetConnections();
            var connections = junction.GetConnections().Where(c => c.StartEquipment != null && c.EndEquipment != null).ToList();
            // Zero fully linked connections is accepted: the item is still created but gets no new
            // connection.
            if (connections.Count > 1)
            {
                status.SignalError("Invalid connection count at left or right");
                return StrictOption.None<ModelItem>();
            }

            var connection = connections.FirstOrDefault();
            // Creation, rewiring and deletion share this transaction, and the early returns leave
            // the using block without reaching Commit.
            using (var toTransaction = NuDataManager.NewTransaction())
            {
                var model = DataHelper.GetCurrentWorkspaceModel();
                var network = model?.DefaultNetwork;
                // The error is only signalled and execution goes on; with no network, the null
                // check further down skips the rewiring.
                if (network == null) { status.SignalError("No network available"); }
                var modelItemHandler = new ModelItemHandler();
                // The item is created from the type's full name; if Create yields None, the
                // conversion ends and status keeps whatever Create reported.
                var converted = modelItemHandler.Create(itemType.FullName, network, status);
                if (converted.IsNone) { return StrictOption.None<ModelItem>(); }
                // The as-cast turns a result that is not Equipment into null, which is rejected
                // below.
                var target = converted.Value as Equipment;
                if (target == null)
                {
                    status.SignalError("Failed to convert to equipment");
                    return StrictOption.None<ModelItem>();
                }

                // rename the converted node to the same name as the junction it is converted from
                target.Name = junction.Name;


                //sync coordinates
                SyncEquipmentProperties(network, junction, target);

                // A new Connection is built instead of editing the old one, because the old
                // connection is deleted below together with the junction.
                if (connection != null && network != null)
                {
                    var newConnection = Infrastructure.Toolkit.Common.FacadeAccessor.Create<Connection>(network.DataSource);
                    // The end that pointed at the junction now points at the target, with a
                    // negative port clamped to 0 (StartPort -1 becomes 0), while the other end
                    // keeps its equipment and port.
                    if (connection.StartEquipment == junction)
                    {
                        newConnection.StartEquipment = target;
                        newConnection.StartPort = connection.StartPort < 0 ? 0 : connection.StartPort;
                        newConnection.EndEquipment = connection.EndEquipment;
                        newConnection.EndPort = connection.EndPort;
                    }
                    if (connection.EndEquipment == junction)
                    {
                        newConnection.EndEquipment = target;
                        newConnection.EndPort = connection.EndPort < 0 ? 0 : connection.EndPort;
                        newConnection.StartEquipment = connection.StartEquipment;
                        newConnection.StartPort = connection.StartPort;
                    }
                    newConnection.Network = network;
                }
                // The junction and then each deleted connection are locked in the transaction
                // before FacadeAccessor.Delete removes them.
                toTransaction.Lock(junction);
                Infrastructure.Toolkit.Common.FacadeAccessor.Delete(junction);
                foreach (var existingConnection in modelConnections)
                {
                    // Only connections that report IsGood are locked and deleted.
                    if (existingConnection.IsGood)
                    {
                        toTransaction.Lock(existingConnection);
                        Infrastructure.Toolkit.Common.FacadeAccessor.Delete(existingConnection);
                    }
                }
                toTransaction.Commit();
                return StrictOption.Some((Equipment)target);
            }
        }


        /// <summary>
        /// Sync Engine properties
        /// </summary>
        /// <param name="network"></param>
        /// <param name="junction"></param>
        /// <param name="node"></param>
        private static void SyncEquipmentProperties(Network network , Equipment junction, Equipment node)
        {
            var currentEquipment = junction;
            var convertedEquipment = node;

            // If either item is null, nothing is copied.
            if(currentEquipment == null || convertedEquipment == null){  return; }

            // Only a SurfaceLocation is copied; with any other location type this step is skipped,
            // but the item-view coordinates below are still synced.
            var oldLocation = currentEquipment.Location as SurfaceLocation;
            if (oldLocation != null)
            {
                // The target's location is reused when it is a SurfaceLocation and created when it
                // is absent; if it is another type, the as-cast gives null and no location is
                // copied.
                var newLocation = convertedEquipment.Location == null
                    ? Infrastructure.Toolkit.Common.FacadeAccessor.Create<SurfaceLocation>(convertedEquipment.DataSource)
                    : convertedEquipment.Location as SurfaceLocation;

                if (newLocation != null)
                {
                    // This transaction is opened while ConvertTo's transaction is still open.
                    using (var trans = NuDataManager.NewTransaction())
                    {
                        trans.Lock(newLocation);
                        newLocation.PhysicalLatitude = oldLocation.PhysicalLatitude;
                        newLocation.PhysicalLongitude = oldLocation.PhysicalLongitude;
                        newLocation.SchematicLatitude = oldLocation.SchematicLatitude;
                        newLocation.SchematicLongitude = oldLocation.SchematicLongitude;
                        newLocation.Height = oldLocation.Height;

                        trans.Lock(convertedEquipment);
                        convertedEquipment.Location = newLocation;
                        trans.Commit();
                    }
                }
            }
            // All item views in the network are queried with default criteria, and the one bound
            // to the junction supplies the coordinates to copy.
            var itemViews = Infrastructure.Toolkit.Common.FacadeAccessor.Query<ItemView>(network.DataSource, new ItemViewAccessor.QueryCriteria());
            var currentCoordinates = itemViews.FirstOrDefault(i => i.AssociatedNode == currentEquipment);
            if(currentCoordinates != null)
            {
                using (var trans = NuDataManager.NewTransaction())
                {
                    // The target's existing item view is reused if there is one, otherwise a new
                    // one is created; it is then bound to the target and given the junction's X,
                    // X1, Y and Y1.
                    var convertedCoordinates = itemViews.FirstOrDefault(i => i.AssociatedNode == convertedEquipment) ??
                                                Infrastructure.Toolkit.Common.FacadeAccessor.Create<ItemView>(network.DataSource);
                    trans.Lock(convertedCoordinates);
                    convertedCoordinates.AssociatedNode = convertedEquipment;
                    convertedCoordinates.X = currentCoordinates.X;
                    convertedCoordinates.X1 = currentCoordinates.X1;
                    convertedCoordinates.Y = currentCoordinates.Y;
                    convertedCoordinates.Y1 = currentCoordinates.Y1;
                }
            }
        }
    }
}
