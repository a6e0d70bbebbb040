/*
 * Collects the well heads reached from chosen equipment or connections in the current network,
 * then fixes their outlet equipment. Each public Initialize resolves the given ids and gathers
 * neighbouring equipment. It then asks DisplaySensitivitiesHelper for the active branch equipment
 * of each, keeping only WellHead results in a shared list. Repeated Initialize calls keep adding
 * to that list. Fix repairs each distinct well head once and clears the stored state, so calls are
 * expected in the order Initialize, then Fix. Exceptions raised during the search and the fix are
 * logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class WellStreamEquipmentService : IWellStreamEquipmentService
    {
        private Network network;
        /// <summary>
        /// Shared by both Initialize paths and by Fix. It can hold the same well head more than
        /// once, because searches from different items may reach it.
        /// </summary>
        readonly List<WellHead> list = new List<WellHead>();
        IEnumerable<NamedItem> connectedEquipments;
        IEnumerable<Connection> connections;

        private Network Network
        {
            get
            {
                // Reloads the model's default network when nothing is cached or the cached
                // network's IsGood is false.
                if (this.network == null || !this.network.IsGood)
                {
                    this.network = Model.GetCurrentModel().DefaultNetwork;
                }

                return this.network;
            }
        }

        public void Initialize(DurableId firstEquipment, DurableId secondEquipment)
        {
            try
            {
                // Searches from each of the two ids separately, and a null id contributes nothing.
                // A failure in either search is caught below, so nothing from this call is added
                // to the list.
                this.list.AddRange(this.FindConnectedEquipments(firstEquipment)
                    .Concat(this.FindConnectedEquipments(secondEquipment))
                    .OfType<WellHead>());
            }
            catch (Exception e)
            {
                NuLogger.Error("Fail to initialize well stream equipment service", e);
            }
        }

        public void Initialize(IEnumerable<DurableId> items)
        {
            // The HashSet keeps each neighbouring equipment once, even when several input items
            // share it.
            HashSet<Equipment> equipments = new HashSet<Equipment>();
            List<Connection> linkConnection = new List<Connection>();
            foreach (DurableId item in items)
            {
                var modelItem = item.Resolve<ModelItem>();
                var connection = modelItem as Connection;
                var equipment = modelItem as Equipment;
                // A connection contributes the equipment at both of its ends. An equipment instead
                // contributes its neighbours and its link connections.
                if (connection != null)
                {
                    if (connection.StartEquipment != null)
                    {
                        equipments.Add(connection.StartEquipment);
                    }

                    if (connection.EndEquipment != null)
                    {
                        equipments.Add(connection.EndEquipment);
                    }
                }
                else if(equipment != null)
                {
                    IEnumerable<Connection> eqT = equipment.GetConnections().ToList();
                    // Link connections are kept apart so the private Initialize can also search
                    // from the equipment on them.
                    linkConnection.AddRange(eqT.Where(c => c.IsLink));
                    foreach (var equipmentConnection in eqT)
                    {
                        Equipment e1 = equipmentConnection.StartEquipment, e2 = equipmentConnection.EndEquipment;
                        // Skips the equipment itself, so only its neighbours become search
                        // starting points.
                        if (e1 != null && e1 != equipment)
                        {
                            equipments.Add(e1);
                        }

                        if (e2 != null && e2 != equipment)
                        {
                            equipments.Add(e2);
                        }
                    }
                }
            }

            this.Initialize(equipments, linkConnection);
        }

        private void Initialize(IEnumerable<NamedItem> connectedEquipments, IEnumerable<Connection> connections)
        {
            try
            {
                // Both inputs are copied into lists and stored before the search runs, so Fix
                // later sees the same fixed collections.
                this.connectedEquipments = connectedEquipments.ToList();
                this.connections = connections.ToList();
                this.list.AddRange(this.FindConnectedEquipments(this.connectedEquipments)
                    .Concat(this.FindConnectedEquipments(this.connections))
                    .OfType<WellHead>());
            }
            catch (Exception e)
            {
                NuLogger.Error("Fail to initialize well stream equipment service", e);
            } 
        }

        public void Fix()
        {
            try
            {
                // The HashSet removes duplicates, so a well head reached from several items is
                // fixed only once.
                HashSet<WellHead> wellHeads = new HashSet<WellHead>(this.list);
                foreach (WellHead wellHead in wellHeads)
                {
                    new Helpers.WellHeadEquipmentHelper(wellHead).FixOutletEquipment();
                }

                // Reached only if every fix succeeded. After an exception, the list keeps its
                // entries and the next Fix tries them again.
                this.list.Clear();
                this.connections = Enumerable.Empty<Connection>();
                this.connectedEquipments = Enumerable.Empty<NamedItem>();
            }
            catch (Exception e)
            {
                NuLogger.Error("Fail to initialize well stream equipment service", e);
            }
        }

        private IEnumerable<NamedItem> FindConnectedEquipments(IEnumerable<NamedItem> items)
        {
            List<NamedItem> equipments = new List<NamedItem>();
            foreach (NamedItem item in items)
            {
                equipments.AddRange(this.FindConnectedEquipments(item));
            }

            return equipments;
        }

        private IEnumerable<NamedItem> FindConnectedEquipments(IEnumerable<Connection> connections)
        {
            // Flattens the equipment of every connection and searches from each one.
            var eqs = connections.SelectMany(c => c.Equipments);
            return this.FindConnectedEquipments(eqs);
        }

        private IEnumerable<NamedItem> FindConnectedEquipments(ModelItem @base)
        {
            // Null items and items whose IsGood is false yield nothing. Only Equipment is
            // searched, and any other model item returns an empty result.
            if (@base == null || !@base.IsGood)
            {
                return Enumerable.Empty<NamedItem>();
            }

            if (@base is Equipment equipment)
            {
                return DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(Network, equipment, null);
            }

            return Enumerable.Empty<NamedItem>();
        }
        
        private IEnumerable<NamedItem> FindConnectedEquipments(DurableId id)
        {
            if (id == null)
            {
                return Enumerable.Empty<NamedItem>();
            }

            var @base = id.Resolve<ModelItem>();
            var result = this.FindConnectedEquipments(@base).ToList();

            // Falls back to resolving the id as a connection only when the search found nothing.
            // This is the case, for example, when the id names a connection rather than equipment.
            if (result.Any())
            {
                return result;
            }

            var connection = id.Resolve<Connection>();
            if (connection == null)
            {
                return Enumerable.Empty<NamedItem>();
            }

            return this.FindConnectedEquipments(new[] { connection });
        }
    }
}
