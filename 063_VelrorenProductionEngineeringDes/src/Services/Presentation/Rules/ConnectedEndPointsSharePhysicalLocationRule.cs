/*
 * Snaps the two end points of a flowline's geographic survey onto the physical positions of the
 * equipment connected at each end, then hands over to ElevationPointsAreUpToDateRule. Execute
 * takes the start equipment from the first of ConnectionsTo and the end equipment from the first
 * of ConnectionsFrom. It treats the lowest and highest survey points by Id as the two ends, locks
 * what it will change, and calls AssignEndValue for each end. When an equipment is given, only the
 * end attached to that equipment is updated. Every path through Execute yields the elevation rule
 * exactly once, whether or not anything moved.
 */
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    public class ConnectedEndPointsSharePhysicalLocationRule : IDomainRule
    {
        private readonly Flowline _flowline;
        private readonly Equipment _equipment;

        /// <summary>
        /// The equipment argument is optional. Null means both ends are candidates for update.
        /// </summary>
        public ConnectedEndPointsSharePhysicalLocationRule(Flowline flowline, Equipment equipment = null)
        {
            _flowline = flowline;
            _equipment = equipment;
        }

        public DurableId FlowlineDurableId
        {
            get { return _flowline.DurableId; }
        }

        public System.Collections.Generic.IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            ElevationPointsAreUpToDateRule elevationPointsAreUpToDateRule = new ElevationPointsAreUpToDateRule(_flowline);
            Equipment startEquipment = null;
            Equipment endEquipment = null;
            if (_flowline.ConnectionsTo.Any())
            {
                startEquipment = _flowline.ConnectionsTo.First().StartEquipment;
            }

            if (_flowline.ConnectionsFrom.Any())
            {
                endEquipment = _flowline.ConnectionsFrom.First().EndEquipment;
            }

            // With nothing connected at either end, there is nothing to snap to, so only the
            // elevation rule is yielded.
            if (startEquipment == null && endEquipment == null)
            {
                yield return elevationPointsAreUpToDateRule;
                yield break;
            }

            SimpleGeographicSurvey startVertex = null;
            SimpleGeographicSurvey endVertex = null;
            if (_flowline.SimpleGeographicSurveys.Any())
            {
                // A single survey point cannot serve as two distinct ends, so the survey is left
                // alone.
                if (_flowline.SimpleGeographicSurveys.Count == 1)
                {
                    yield return elevationPointsAreUpToDateRule;
                    yield break;
                }
                t.Lock(_flowline);
                // Ordering by Id makes the lowest Id the start end and the highest Id the end.
                var list = _flowline.SimpleGeographicSurveys.OrderBy(o => o.Id).ToList();
                startVertex = list.First();
                endVertex = list.Last();
                // Both end points must be vertices before either one is moved. If either is not a
                // vertex, the survey stays unchanged.
                if (!startVertex.IsVertex || !endVertex.IsVertex)
                {
                    yield return elevationPointsAreUpToDateRule;
                    yield break;
                }
                t.Lock(startVertex);
                t.Lock(endVertex);
            }

            // When the flowline has no survey points, both vertices are still null here.
            // AssignEndValue then creates a point for each end that passes its checks.
            if (_equipment == null || startEquipment == _equipment)
            {
                AssignEndValue(startEquipment, startVertex);
            }
            if (_equipment == null || endEquipment == _equipment)
            {
                AssignEndValue(endEquipment, endVertex);
            }

            yield return elevationPointsAreUpToDateRule;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ConnectedEndPointsSharePhysicalLocationRule);
        }

        /// <summary>
        /// The hash comes from the flowline's Id alone, while Equals below also compares the
        /// equipment.
        /// </summary>
        public override int GetHashCode()
        {
            return _flowline.Id;
        }

        private bool Equals(ConnectedEndPointsSharePhysicalLocationRule other)
        {
            if (other == null) { return false; }
            // A rule without equipment equals only another rule without equipment on the same
            // flowline. For example, flowline F with no equipment and F with equipment E are not
            // equal.
            if (_equipment == null && other._equipment == null)
            {
                return FlowlineDurableId == other.FlowlineDurableId;
            }
            if (_equipment == null || other._equipment == null)
            {
                return false;
            }
            return FlowlineDurableId == other.FlowlineDurableId && _equipment.DurableId == other._equipment.DurableId;
        }

        /// <summary>
        /// assign value
        /// </summary>
        private void AssignEndValue(Equipment equipment, SimpleGeographicSurvey edge)
        {
            // The end is left unchanged when there is no equipment, its location is not a
            // SurfaceLocation, or either of its physical coordinates is NaN.
            if (equipment == null || !(equipment.Location is SurfaceLocation))
            {
                return;
            }

            var surfaceLocation = (SurfaceLocation)equipment.Location;
            if (!surfaceLocation.PhysicalLatitude.IsNotNaN() || !surfaceLocation.PhysicalLongitude.IsNotNaN())
            {
                return;
            }

            // A null edge only arrives when the flowline had no survey points. In that case a new
            // point is created and marked as a vertex to hold this end.
            if (edge == null)
            {
                edge = _flowline.CreateSimpleGeographicSurveyPoint();
                edge.IsVertex = true;
            }

            // Coordinates are written only when the longitude or latitude is not AlmostEqual
            // within DataHelper.MapTolerance, and HorizontalDistance is then reset to NaN. A point
            // already within tolerance keeps all its values, including its HorizontalDistance.
            if (!edge.Longitude.AlmostEqual(surfaceLocation.PhysicalLongitude, DataHelper.MapTolerance) ||
                !edge.Latitude.AlmostEqual(surfaceLocation.PhysicalLatitude, DataHelper.MapTolerance))
            {
                edge.Longitude = surfaceLocation.PhysicalLongitude;
                edge.Latitude = surfaceLocation.PhysicalLatitude;
                edge.HorizontalDistance = double.NaN;
            }
        }
    }
}
