using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Action that handles disconnecting 2 ModelItems via the PresentationConnectionService.
    /// </summary>
    public class DisconnectAction : IDomainAction
    {
        private readonly DurableId m_item2Droid;
        private readonly DurableId m_item1Droid;
        private readonly IPresentationConnectionService m_presentationConnectionService;
        private readonly IGeographicClusterEngine<Equipment> m_geographicClusterEngine;
        private readonly bool m_updateLocation;
        private bool m_disconnected;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item1Droid">The first of the 2 objects to disconnect</param>
        /// <param name="item2Droid">The second of the 2 objects to disconnect</param>
        public DisconnectAction(DurableId item1Droid, DurableId item2Droid, IGeographicClusterEngine<Equipment> clusterEngine, bool updateLocation = true)
            : this(item1Droid, item2Droid, clusterEngine, ServiceDirectory.GetService<IPresentationConnectionService>(), updateLocation)
        { }

        public DisconnectAction(DurableId item1Droid, DurableId item2Droid, IGeographicClusterEngine<Equipment> clusterEngine, IPresentationConnectionService presentationConnectionService, bool updateLocation = true)
        {
            m_item1Droid = item1Droid;
            m_item2Droid = item2Droid;
            m_updateLocation = updateLocation;
            m_presentationConnectionService = presentationConnectionService;
            m_geographicClusterEngine = clusterEngine;
        }

        /// <summary>
        /// Returns true if something was actually disconnected. This is set by Execute.
        /// </summary>
        public bool Disconnected
        {
            get => m_disconnected;
            set => m_disconnected = value;
        }

        /// <inheritdoc />
        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // Now disconnect the requested connection object
            var items = new List<Equipment>();

            // If one of the two isConnection, we need to see which equipment should perhaps be updated after the disconnect.
            Connection conn = null;
            // Only one connection is used: if item 1 is a connection, item 2 is not examined.
            if (new ModelItemPresentation(m_item1Droid).Type == ModelItemType.Connection)
                conn = m_item1Droid.Resolve<Connection>();
            else if (new ModelItemPresentation(m_item2Droid).Type == ModelItemType.Connection)
                conn = m_item2Droid.Resolve<Connection>();

            // When neither item is a connection, items stays empty and no location rule is
            // produced even after a successful disconnect.
            if (conn != null)
            {
                // Both ends are captured before Disconnect runs, since the connection may no
                // longer reference them afterwards.
                if (conn.StartEquipment != null)
                    items.Add(conn.StartEquipment);
                if (conn.EndEquipment != null)
                    items.Add(conn.EndEquipment);
            }

            // Because Execute is an iterator, this call and the Disconnected flag only take effect
            // when the returned sequence is enumerated.
            Disconnected = m_presentationConnectionService.Disconnect(m_item1Droid, m_item2Droid);

            // Rules are produced only when something was actually disconnected, and only if
            // m_updateLocation is set.
            if (Disconnected)
            {
                // First, check if we need to update the locations of schematic equipment.
                if (!m_updateLocation)
                    yield break;

                // One rule per end equipment is returned, so a connection whose start and end are
                // the same equipment yields two rules for it.
                foreach (var item in items)
                    yield return new AnchorSchematicLocationMatchesPhysicalLocationRule(item, m_geographicClusterEngine);
            }
        }
    }
}
