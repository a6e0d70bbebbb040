/*
 * Fills in missing surface locations for a list of equipment from their geographic cluster, then
 * clears the height of every surface location in the list, all within the given transaction.
 * Execute first takes the equipment that has no location and asks the cluster engine for the
 * cluster around each item. For each item with a cluster, it copies the longitude and latitude
 * that GetClusterLocation finds into a new surface location. It then locks every surface location
 * held by the list, including the ones just created, and sets its height to NaN. It returns no
 * follow-up rules.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Ext;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Resources = Velroren.Production.Engineering.Desktop.Properties.Resources;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Takes a list of equipments (it should only be sites), and resets the height of their surface locations.
    /// Equipment without a location gets the physical location of its cluster: the anchor's, or else that of the
    /// first member with a valid physical location
    /// </summary>
    internal class ClearGISInfoAction : IDomainAction
    {
        private readonly IList<Equipment> m_equipment;
        private readonly IGeographicClusterEngine<Equipment> m_clusterEngine;

        /// <summary>
        /// Builds the default cluster engine from the equipment cluster rules.
        /// </summary>
        public ClearGISInfoAction(IList<Equipment> equipmentList)
            : this(equipmentList, new GeographicClusterEngine<Equipment>(new EquipmentClusterRules()))
        {
        }

        public ClearGISInfoAction(IList<Equipment> equipmentList, IGeographicClusterEngine<Equipment> clusterEngine)
        {
            m_equipment = equipmentList;
            m_clusterEngine = clusterEngine;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // ToList takes the snapshot now, so assigning locations inside the loop does not
            // change which items are visited.
            var equipmentList = m_equipment.Where(x => x.Location == null).ToList();
            var connectionProvider = new EquipmentConnectionProvider();

            foreach (var equipment in equipmentList)
            {
                // The engine gets a one-item sequence, and only the first cluster it returns is
                // used; an item with no cluster, or whose cluster has no valid physical location,
                // stays without a location.
                var clusters = m_clusterEngine.GetClusters(equipment.RepeatOnce(), connectionProvider);
                var cluster = clusters.FirstOrDefault();
                if (cluster != null)
                {
                    var anchorLocation = GetClusterLocation(cluster);
                    if (anchorLocation != null)
                    {
                        // This is still true on the first visit; if the same item is listed twice,
                        // the second visit reuses the location created by the first instead of
                        // making another.
                        if (equipment.Location == null)
                        {
                            t.Lock(equipment);

                            var location = (EquipmentLocation)FacadeAccessor.Create<SurfaceLocation>(equipment.DataSource);
                            equipment.Location = location;
                        }

                        var site = equipment.Location as SurfaceLocation;
                        if (site != null)
                        {
                            t.Lock(site);

                            // Physical and schematic coordinates are both set to the cluster's
                            // physical position, so the item sits on its cluster in both.
                            site.PhysicalLongitude = site.SchematicLongitude = anchorLocation.PhysicalLongitude;
                            site.PhysicalLatitude = site.SchematicLatitude = anchorLocation.PhysicalLatitude;
                            NuLogger.Warn(equipment.Name + " " + Resources.GisDeleteRule_ValidateInternal_warning);
                        }
                    }
                }
            }

            // This query runs only after the loop, so locations created above are included and
            // also get their height reset.
            var sites = m_equipment.Select(x => x.Location).OfType<SurfaceLocation>();
            foreach (var location in sites)
            {
                t.Lock(location);
                location.Height = double.NaN;
            }

            return Enumerable.Empty<IDomainRule>();
        }

        /// <summary>
        /// Returns the anchor's surface location when it is a valid physical location, otherwise
        /// the first member's location that is, or null when no member qualifies; a location that
        /// is not a SurfaceLocation reaches the check as null.
        /// </summary>
        private static SurfaceLocation GetClusterLocation(IGeographicCluster<Equipment> cluster)
        {
            var clusterAnchorLocation = cluster.Anchor.Location as SurfaceLocation;
            if (SurfaceLocation.IsValidPhysicalLocation(clusterAnchorLocation))
            {
                return clusterAnchorLocation;
            }

            var anchor = cluster.Members.FirstOrDefault(x => SurfaceLocation.IsValidPhysicalLocation(x.Location as SurfaceLocation));
            return anchor?.Location as SurfaceLocation;
        }
    }
}
