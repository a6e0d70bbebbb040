/*
 * Lets the user split a flowline by dragging one of its internal points; every other connection
 * move through this strategy throws NotSupportedException. UpdateInternalPoints maps the visual id
 * to a Flowline and checks, or has the user confirm, that splitting is acceptable. It then cuts
 * the point list at the dragged index, converts both halves to geographic points, removes
 * duplicates and passes the halves to the presentation service. CanUpdateInternalPoints admits
 * only flowlines that are not shown as risers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Immutable;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Units;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.GISNetwork.Properties;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
    public class SplitFlowlineInteration : ConnectionInteractionBase, IMoveConnectionStrategy
    {
        private readonly IViewService _viewService;

        public SplitFlowlineInteration(IVisualDictionary visualDictionary, IPresentationService presentationService, IViewService viewService) : base(visualDictionary, presentationService)
        {
            _viewService = viewService;
        }

        public bool CanUpdateEnd(Id connectionId, IConnectionEndpoint newEnd)
        {
            throw new NotSupportedException();
        }

        public bool CanUpdateStart(Id connectionId, IConnectionEndpoint endpoint)
        {
            throw new NotSupportedException();
        }

        public void UpdateEnd(Id connectionId, IConnectionEndpoint newEnd, IDisposable finishedMarker)
        {
            throw new NotSupportedException();
        }

        public void UpdateEnd(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, IDisposable finishedMarker)
        {
            throw new NotSupportedException();
        }

        public void UpdateInternalPoints(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, int pointIndex, IDisposable finishedMarker)
        {
            DurableId duid;
            if (!_visualDictionary.TryGetDurableId(connectionId, out duid))
                return;

            var flowline = duid.Resolve<ModelItem>() as Flowline;
            if (flowline == null)
                return;

            if (!this.CanSplitFlowline(flowline))
                return;

            // Both halves share the dragged point: for points P0..P4 and index 2, the first half
            // is P0, P1, P2 and the second is P2, P3, P4, so the two new lines meet there.
            var firstPart = points.Take(pointIndex + 1);
            var secondPart = points.Skip(pointIndex);

            var geographicFirstPart = this.ConvertPoints(firstPart);
            var geographicSecondPart = this.ConvertPoints(secondPart);

            // Duplicate points in each half are removed with the comparer below before the length
            // check.
            geographicFirstPart = geographicFirstPart.Distinct(new GeographicPointComparer()).ToList();
            geographicSecondPart = geographicSecondPart.Distinct(new GeographicPointComparer()).ToList();

            // A half left with fewer than two points cannot form a line. For example, dragging
            // index 4 of five points gives a one-point second half, so no split is made.
            if (geographicFirstPart.Count < 2 || geographicSecondPart.Count < 2)
                return;
            _presentationService.SplitFlowline(duid, geographicFirstPart.ToArray(), geographicSecondPart.ToArray(), finishedMarker);
        }

        /// <summary>
        /// Compares two GeographicPoints where geographic points are compared by X, Y and Z
        /// </summary>
        private class GeographicPointComparer : IEqualityComparer<GeographicPoint>
        {
            /// <summary>
            /// The same instance counts as equal; otherwise each coordinate is compared with
            /// AlmostEqual, so tiny differences are tolerated.
            /// </summary>
            public bool Equals(GeographicPoint x, GeographicPoint y)
            {
                if (ReferenceEquals(x, y))
                    return true;

                return x.X.AlmostEqual(y.X) &&
                       x.Y.AlmostEqual(y.Y) &&
                       x.Z.AlmostEqual(y.Z);
            }

            /// <summary>
            /// Hashes a string formatted from X, Y and Z, so points with identical coordinates
            /// share a hash.
            /// </summary>
            public int GetHashCode(GeographicPoint obj)
            {
                return string.Format(XorTextHelper.ApplyXor("jvhom55smapr", 25756), obj.X, obj.Y, obj.Z).GetHashCode();
            }
        }

        /// <summary>
        /// Gates the drag: only model Flowlines that are not drawn as risers can have internal
        /// points moved; an unmapped id or any other item type gives false.
        /// </summary>
        public bool CanUpdateInternalPoints(Id connectionId)
        {
            DurableId duid;
            if (!_visualDictionary.TryGetDurableId(connectionId, out duid))
                return false;
            var flowline = duid.Resolve<ModelItem>() as Flowline;
            if (flowline == null || flowline.ShowAsRiser)
                return false;

            return true;
        }

        public void UpdateStart(Id connectionId, IConnectionEndpoint endpoint, IDisposable finishedMarker)
        {
            throw new NotSupportedException();
        }

        public void UpdateStart(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, IDisposable finishedMarker)
        {
            throw new NotSupportedException();
        }

        private bool CanSplitFlowline(Flowline flowline)
        {
            // Detailed flowlines that use GIS data split without a prompt; for any other flowline,
            // the result of the warning shown through the view service decides.
            return ((!IsNotDetailed(flowline) && !IsDetailedWithoutGisData(flowline)) || _viewService.Warn(CoreStrings.LineSplit, Resources.Text40));
        }

        private static bool IsNotDetailed(IFlowline flowline) { return !flowline.DetailedModel; }
        private bool IsDetailedWithoutGisData(IFlowline flowline) { return flowline.DetailedModel && !flowline.UseGISData; }

    }
}
