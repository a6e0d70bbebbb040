/*
 * Normalises a flowline's geographic survey list so it has usable endpoints. Surveys are discarded
 * when fewer than two exist, two new points are created when none remain, and the first and last
 * points are flagged as vertices. The three steps run in that order within one transaction, and no
 * follow-up rules are returned.
 */
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;
using System.Linq;


namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    internal class FlowlineSurveyRule : IDomainRule
    {
        private readonly Flowline _flowline;

        public FlowlineSurveyRule(Flowline flowline)
        {
            _flowline = flowline;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // Removal runs first so that the emptiness check in EnsureSurveyPoints and the
            // endpoint marking both see the list after any deletion.
            RemoveIncompleteSurveys(t);
            EnsureSurveyPoints(t);
            MarkEndpointsAsVertices(t);

            return Enumerable.Empty<IDomainRule>();
        }

        private void EnsureSurveyPoints(INuTransaction transaction)
        {
            if (_flowline.SimpleGeographicSurveys.Any())
            {
                return;
            }

            transaction.Lock(_flowline);
            _flowline.CreateSimpleGeographicSurveyPoint();
            _flowline.CreateSimpleGeographicSurveyPoint();
        }

        private void RemoveIncompleteSurveys(INuTransaction transaction)
        {
            // Two or more surveys are kept as they are, while a lone survey is deleted instead of
            // kept.
            if (_flowline.SimpleGeographicSurveys.Count >= 2)
            {
                return;
            }

            foreach (var survey in _flowline.SimpleGeographicSurveys)
            {
                transaction.Lock(survey);
                FacadeAccessor.Delete(survey);
            }
        }

        private void MarkEndpointsAsVertices(INuTransaction transaction)
        {
            // First and Last throw if the list is empty. With a single survey, both refer to the
            // same point.
            var first = _flowline.SimpleGeographicSurveys.First();
            if (!first.IsVertex)
            {
                transaction.Lock(first);
                first.IsVertex = true;
            }

            var last = _flowline.SimpleGeographicSurveys.Last();
            transaction.Lock(last);
            last.IsVertex = true;
        }
    }


}
