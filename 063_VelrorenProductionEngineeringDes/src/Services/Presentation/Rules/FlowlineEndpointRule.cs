/*
 * Gives default geographic coordinates to the unconnected ends of a flowline. The connection lists
 * decide which ends are free, and the surveys ordered by Id supply the first and last points. A
 * running point shared by both ends spaces them apart.
 */
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows;



namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    internal class FlowlineEndpointRule : IDomainRule
    {
        private readonly Flowline _flowline;
        /// <summary>
        /// This field is not readonly because its X advances each time a longitude is assigned, and
        /// that change carries over to later calls on the same instance.
        /// </summary>
        private Point _nextLocation;

        public FlowlineEndpointRule(Flowline flowline, Point startLocation)
        {
            _flowline = flowline;
            _nextLocation = startLocation;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            Equipment upstream = null;
            Equipment downstream = null;

            if (_flowline.ConnectionsTo.Any())
            {
                upstream = _flowline.ConnectionsTo.First().StartEquipment;
            }

            if (_flowline.ConnectionsFrom.Any())
            {
                downstream = _flowline.ConnectionsFrom.First().EndEquipment;
            }

            // When there is equipment at both ends, nothing needs a default.
            if (upstream != null && downstream != null)
            {
                return Enumerable.Empty<IDomainRule>();
            }
            // First and Last throw on an empty list, so the flowline needs at least one survey
            // here. With a single survey, both ends use the same point, and its longitude is
            // filled only once.
            var surveys = _flowline.SimpleGeographicSurveys.OrderBy(o => o.Id).ToList();
            if (upstream == null)
            {
                AssignDefaultCoordinates(surveys.First(), t);
            }

            if (downstream == null)
            {
                AssignDefaultCoordinates(surveys.Last(), t);
            }

            return Enumerable.Empty<IDomainRule>();
        }

        private void AssignDefaultCoordinates(IGeographicSurvey survey, INuTransaction transaction)
        {
            transaction.Lock(survey);
            if (survey.Longitude.IsNaNOrInfinity())
            {
                survey.Longitude = _nextLocation.X;
                // Example: with a start point of (100, 50) and both ends free with NaN values, the
                // first survey gets (100, 50) and the last gets (300, 50).
                _nextLocation.X += 200;
            }

            if (survey.Latitude.IsNaNOrInfinity())
            {
                survey.Latitude = _nextLocation.Y;
            }
        }
    }
}
