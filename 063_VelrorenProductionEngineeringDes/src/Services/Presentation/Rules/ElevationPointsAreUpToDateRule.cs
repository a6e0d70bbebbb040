/*
 * Implements a domain rule that, run inside a transaction, rebuilds a flowline's geographic survey
 * points at regular intervals between its control points. The interval distance and maximum point
 * count come either from the current model's elevation settings or straight from the caller.
 * Execute builds the interval points and compares them with the existing surveys. Only when they
 * differ, or a horizontal distance is NaN, does it rewrite the flowline position, make sure a
 * section exists and set its length, then clear the surface heights of equipment clustered at the
 * flowline's ends. Equality and hashing combine the flowline with the two settings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Desktop.Utility;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    /// <summary>
    /// Updates GeoSurvey points coordinates, including start and end point, based on the values from the Elevation Settings dialog.
    /// </summary>
    public class ElevationPointsAreUpToDateRule : IDomainRule
    {
        private readonly Flowline flowline;
        private readonly IDomainObjectHost host;
        private readonly double intervalDistanceInMeters;
        /// <summary>
        /// Stays 0, with the interval distance left at its default 0, when the elevation settings
        /// fail validation.
        /// </summary>
        private readonly int maximumIntervalPoints;
        /// <summary>
        /// Resolves the host and validation service from ServiceDirectory and reads settings from
        /// the current network's model.
        /// </summary>
        public ElevationPointsAreUpToDateRule(Flowline flowline) : this(flowline, ServiceDirectory.GetService<IDomainObjectHost>(), ServiceDirectory.GetService<IValidationService>())
        {
        }
        /// <summary>
        /// Groups equipment into clusters under EquipmentClusterRules; ResetEquipmentHeight uses it
        /// to find every piece of equipment joined to a flowline end.
        /// </summary>
        private readonly IGeographicClusterEngine<Equipment> engine = new GeographicClusterEngine<Equipment>(new EquipmentClusterRules());
        public ElevationPointsAreUpToDateRule(Flowline flowline, IDomainObjectHost host, IValidationService validationService)
        {
            this.flowline = flowline;
            this.host = host;

            Model.StandardDomain.Model currentModel = PresentationServiceHelper.GetCurrentNetwork().Model;
            var elevationSettings = currentModel.GISSettings.GISElevationSettings;
            // Any validation issue on the elevation settings means none of their values are read.
            var hasValidationIssues = validationService.ValidateProperties(elevationSettings, GISElevationSettings.GetPropertyNames()).Any();
            if (hasValidationIssues)
            {
                // Both settings stay zero and are passed unchanged to CreateIntervals when Execute
                // runs.
                maximumIntervalPoints = 0;
                return;
            }

            maximumIntervalPoints = elevationSettings.ElevationMaxPoints;
            intervalDistanceInMeters = elevationSettings.ElevationInterval;
        }
        /// <summary>
        /// Takes the settings directly and skips validation, resolving only the host.
        /// </summary>
        internal ElevationPointsAreUpToDateRule(Flowline flowline, int maximumIntervalPoints, double intervalDistanceInMeters) : this(flowline, maximumIntervalPoints, intervalDistanceInMeters, ServiceDirectory.GetService<IDomainObjectHost>())
        {
        }
        internal ElevationPointsAreUpToDateRule(Flowline flowline, int maximumIntervalPoints, double intervalDistanceInMeters, IDomainObjectHost host)
        {
            this.flowline = flowline;
            this.host = host;
            this.maximumIntervalPoints = maximumIntervalPoints;
            this.intervalDistanceInMeters = intervalDistanceInMeters;
        }

        public DurableId FlowlineDurableId => flowline.DurableId;

        public override bool Equals(object obj)
        {
            // Any object that is not this rule type becomes null, which the typed overload reports
            // as not equal.
            return Equals(obj as ElevationPointsAreUpToDateRule);
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // Materialised as a list so DoUpdateSurveys can index surveys by position.
            var geoSurveys = flowline.SimpleGeographicSurveys.ToList();
            var existingControlPoints = FlowlineGeographicalHelper.GetControlPoints(geoSurveys);
            // With fewer than two control points there is no segment to divide, so the rule
            // changes nothing.
            if (existingControlPoints.Count < 2)
            {
                return Enumerable.Empty<IDomainRule>();
            }
            string errorMessage;
            var controlPointsAndIntervalPoints = ElevationIntervalUtility.CreateIntervals(existingControlPoints, intervalDistanceInMeters, maximumIntervalPoints, out errorMessage);

            // Any error message from CreateIntervals abandons the rule without touching the
            // flowline.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return Enumerable.Empty<IDomainRule>();
            }

            // Item2 holds the interval points; Item1 is not used here.
            var intervalPoints = controlPointsAndIntervalPoints.Item2;
            var shouldUpdate = DoUpdateSurveys(geoSurveys, intervalPoints);

            // The flowline is locked even when no update follows.
            t.Lock(flowline);
            var line = new GeographicLine(intervalPoints);
            if (shouldUpdate)
            {
                double[] entryDistances;
                double[] exitDistances;
                // Fills the entry and exit distance arrays for the new line's points.
                FlowlineGeographicalHelper.GetDistances(line, out entryDistances, out exitDistances);
                FlowlineGeographicalHelper.SetFlowlinePosition(t, flowline, line, entryDistances, exitDistances);

                t.Lock(flowline.Section);
                if (flowline.Section.IsNullObject())
                {
                    // A null-object section is replaced by a new pipe created from the flowline's
                    // data source.
                    var pipe = PipeAccessor.GetFacadeAccessor(host).Create(flowline.DataSource);
                    flowline.Section = pipe;
                }

                if (flowline.UseGlobalSettings)
                {
                    flowline.UpdateFromGlobalData(entryDistances);
                }

                // The section length becomes the last exit distance, the cumulative length at the
                // final point.
                flowline.Section.Length = exitDistances.Last();

                // Simple models whose geo surveys fail validation get a regenerated geothermal
                // survey.
                if (!flowline.DetailedModel && !flowline.IsValid(flowline.GeoSurveys))
                {
                    flowline.GenerateGeothermalSurveyForSimpleModel();
                }

                ResetEquipmentClusterHeight(t);
            }

            return Enumerable.Empty<IDomainRule>(); //Needs to be returned to follow the coding convention.
        }

        public override int GetHashCode()
        {
            return flowline.Id + maximumIntervalPoints.GetHashCode() + intervalDistanceInMeters.GetHashCode();
        }

        private bool Equals(ElevationPointsAreUpToDateRule other)
        {
            if (other == null)
            {
                return false;
            }
            // Interval distances are compared with AlmostEqual, so tiny floating-point differences
            // still count as the same rule.
            return FlowlineDurableId == other.FlowlineDurableId && maximumIntervalPoints == other.maximumIntervalPoints && intervalDistanceInMeters.AlmostEqual(other.intervalDistanceInMeters);
        }

        /// <summary>
        /// Returns true if requirement to update survey points is met
        /// </summary>
        /// <param name="intervalPoints">Point interval that is generated based on the global elevation settings.</param>
        /// <param name="surveys">Existing geo survey points on the flowline.</param>
        /// <returns>returns bool</returns>
        private bool DoUpdateSurveys(List<SimpleGeographicSurvey> surveys, List<GeographicPoint> intervalPoints)
        {
            // Risers are never updated.
            if (flowline.ShowAsRiser)
            {
                return false;
            }
            // The count check comes first, so surveys[i] is only indexed when both lists have the
            // same length; for example, 5 surveys against 6 interval points returns true without
            // comparing any points.
            var shouldUpdate = surveys.Count != intervalPoints.Count ||
                               intervalPoints.Where((t1, i) => !t1.EqualXY(surveys[i])).Any();
            // A NaN horizontal distance forces an update even when every XY position matches.
            return shouldUpdate || surveys.Any(x => x.HorizontalDistance.IsNaN());
        }

        private void ResetEquipmentClusterHeight(INuTransaction t)
        {
            // Only the first connection in each direction is followed.
            if (flowline.ConnectionsTo.Any())
            {
                ResetEquipmentHeight(t, flowline.ConnectionsTo.First().StartEquipment);
            }
            if (flowline.ConnectionsFrom.Any())
            {
                ResetEquipmentHeight(t, flowline.ConnectionsFrom.First().EndEquipment);
            }
        }

        private void ResetEquipmentHeight(INuTransaction t, Equipment rootEquipment)
        {
            // RepeatOnce wraps the root equipment as a single-item sequence to seed the cluster
            // search.
            var clusters = engine.GetClusters(rootEquipment.RepeatOnce(), new EquipmentConnectionProvider());
            foreach (var eq in clusters.SelectMany(x => x.GetAllMembers()))
            {
                ResetEquipmentSurfaceLocationHeight(t, eq);
            }
        }

        private static void ResetEquipmentSurfaceLocationHeight(INuTransaction t, Equipment equipment)
        {
            // Null equipment and any location other than a surface location are skipped.
            if (equipment == null || !(equipment.Location is SurfaceLocation))
            {
                return;
            }
            var surfaceLocation = (SurfaceLocation) equipment.Location;
            // A height that is already NaN is left alone, which also avoids an unneeded lock.
            if (surfaceLocation.Height.IsNaN())
            {
                return;
            }
            t.Lock(surfaceLocation);
            // NaN marks the surface height as unset.
            surfaceLocation.Height = double.NaN;
        }
    }
}
