/*
 * Moves a set of equipment to one physical location inside a transaction and yields the rules that
 * connected flowlines must then satisfy.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;

    public static class RulesHelper
    {
        #region Static Methods

        /// <summary>
        /// Built with yield return, so nothing is locked or changed until the caller enumerates the
        /// result. Enumerating it partway updates only the members reached so far, and not
        /// enumerating it at all leaves every member unchanged.
        /// </summary>
        public static IEnumerable<IDomainRule> UpdateClusterMembersPhysicalLocation(
            INuTransaction t,
            IEnumerable<Equipment> clusterMembers,
            GeographicPoint newPhysicalLocation)
        {
            foreach (var eq in clusterMembers)
            {
                // The equipment is locked before its Location is replaced, and the location is
                // locked before its coordinates are written.
                t.Lock(eq);
                if (eq.Location == null)
                {
                    // create new location object
                    eq.Location = FacadeAccessor.Create<SurfaceLocation>(eq.DataSource);
                }

                // A Location that exists but is not a SurfaceLocation is left unchanged, and no
                // rules are yielded for that member.
                var location = eq.Location as SurfaceLocation;

                if (location != null)
                {
                    t.Lock(location);
                    // The point maps X to longitude, Y to latitude and Z to height, so a point
                    // (10, 60, 5) gives longitude 10, latitude 60 and height 5.
                    location.PhysicalLongitude = newPhysicalLocation.X;
                    location.PhysicalLatitude = newPhysicalLocation.Y;
                    location.Height = newPhysicalLocation.Z;

                    // Only the first tuple element of each connection is examined, and one rule is
                    // yielded per connected Flowline pairing it with this equipment.
                    foreach (var flowline in eq.GetConnectedEquipment().Select(x => x.Item1).OfType<Flowline>())
                    {
                        yield return new ConnectedEndPointsSharePhysicalLocationRule(flowline, eq);
                    }
                }
            }
        }
        #endregion
    }
}
