/*
 * Deletes a set of model items inside a transaction and returns follow-up rules for the equipment
 * left behind. Execute first uses the private helper to gather the surviving equipment attached to
 * the deleted items, plus the link connections of deleted equipment. It then deletes the ids, with
 * those links added when the flag is set, between the optional well stream service's Initialize
 * and Fix calls. The surviving equipment is grouped into geographic clusters, and one
 * anchor-location rule is produced per distinct cluster anchor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Deletes one or several ModelItems from the data store via the PresentationModelItemService Delete method.
    /// </summary>
    public class DeleteAction : IDomainAction
    {
        /// <summary>
        /// The ids requested for deletion, which also serve as an exclusion list so that equipment
        /// being deleted is never collected as a survivor.
        /// </summary>
        private readonly DurableId[] m_itemIds;
        private readonly IPresentationModelItemService m_presentationModelItemService;
        /// <summary>
        /// When true, the link connections of deleted equipment are deleted along with the
        /// requested ids.
        /// </summary>
        private readonly bool m_deleteLinkedConnectors;
        private readonly IGeographicClusterEngine<Equipment> m_geographicClusterEngine;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemIds">The durableIds for the items we are trying to delete.</param>
        public DeleteAction(DurableId[] itemIds, IGeographicClusterEngine<Equipment> clusterEngine, bool deleteLinkedConnectors = true)
            : this(itemIds, clusterEngine, new PresentationModelItemService(), deleteLinkedConnectors)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemIds">The durableIds for the items we are trying to delete.</param>
        /// <param name="presentationModelItemService"></param>
        public DeleteAction(DurableId[] itemIds, IGeographicClusterEngine<Equipment> clusterEngine, IPresentationModelItemService presentationModelItemService, bool deleteLinkedConnectors = true)
        {
            m_deleteLinkedConnectors = deleteLinkedConnectors;
            m_itemIds = itemIds;
            m_presentationModelItemService = presentationModelItemService;
            m_geographicClusterEngine = clusterEngine;
        }

        /// <inheritdoc />
        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // A set, so equipment reached through several connections is only kept once.
            var connectedEquipments = new HashSet<Equipment>();
            var linkedconnections = new List<Connection>();
            // The service may not be registered, in which case both its Initialize and Fix steps
            // are skipped.
            var streamService = ServiceDirectory.GetService<IWellStreamEquipmentService>();
            if (streamService != null)
                streamService.Initialize(m_itemIds);

            // Runs before Delete because it resolves the ids that are about to be removed.
            ProcessOrphanConnectionDataAndGetAllLinkedConnections(connectedEquipments, linkedconnections);

            // Union drops duplicates: ids {A, L} where L is also a link of A delete L only once.
            m_presentationModelItemService.Delete(
                    m_deleteLinkedConnectors ?
                    m_itemIds.Union(linkedconnections.Select(c => c.DurableId)).ToArray() :
                    m_itemIds);

            if (streamService != null)
                streamService.Fix();

            // Are there any equipments left that need their locations updated (cluster anchors)?
            if (connectedEquipments.Any())
            {
                // Reached only when at least one surviving equipment remains to be repositioned.
                var clusters = m_geographicClusterEngine.GetClusters(
                    connectedEquipments.ToList(),
                    new EquipmentConnectionProvider());
                // Several survivors can share one anchor, so Distinct yields one rule per anchor;
                // the query is lazy and builds the rules when the caller enumerates.
                var uniqueClusterAnchors = clusters
                    .Select(o => o.Anchor)
                    .Distinct();
                return uniqueClusterAnchors.Select(anchor => new Rules.AnchorSchematicLocationMatchesPhysicalLocationRule(anchor, m_geographicClusterEngine));
            }

            // Nothing survived the delete, so no follow-up rules are needed.
            return Enumerable.Empty<IDomainRule>();
        }

        private void ProcessOrphanConnectionDataAndGetAllLinkedConnections(ISet<Equipment> connectedEquipments, List<Connection> linkedConnections)
        {
            // Drops any equipment that is itself in the delete list.
            var addEquipment = new Action<Equipment>(e =>
            {
                if (!m_itemIds.Contains(e.DurableId))
                {
                    connectedEquipments.Add(e);
                }
            });
            foreach (var itemId in m_itemIds)
            {
                // An item that is neither a Connection nor an Equipment contributes nothing.
                var item = itemId.Resolve<ModelItem>();
                var connection = item as Connection;

                // Both endpoints of a deleted connection are kept, and, unlike the equipment
                // branch, Flowline endpoints are not excluded here.
                if (connection != null) // Delete on a connection
                {
                    if (connection.StartEquipment != null)
                    {
                        addEquipment(connection.StartEquipment);
                    }

                    if (connection.EndEquipment != null)
                    {
                        addEquipment(connection.EndEquipment);
                    }
                }
                else // Delete on a piece of equipment
                {
                    var equipment = item as Equipment;

                    // For a Flowline, none of its connections are collected, so its links are not
                    // added to the delete.
                    if (equipment == null || equipment is Flowline)
                    {
                        continue;
                    }

                    var equipmentConnections = equipment.GetConnections().ToList();
                    // Only connections flagged IsLink are gathered for possible deletion.
                    linkedConnections.AddRange(equipmentConnections.Where(c => c.IsLink));

                    foreach (var eqConnection in equipmentConnections)
                    {
                        var startEquip = eqConnection.StartEquipment;
                        var endEquip = eqConnection.EndEquipment;
                        // Skips the deleted equipment itself and any Flowline neighbour.
                        if ((startEquip != null) && (startEquip != equipment) && !(startEquip is Flowline))
                        {
                            addEquipment(startEquip);
                        }

                        if ((endEquip != null) && (endEquip != equipment) && !(endEquip is Flowline))
                        {
                            addEquipment(endEquip);
                        }
                    }
                }
            }
        }
    }
}
