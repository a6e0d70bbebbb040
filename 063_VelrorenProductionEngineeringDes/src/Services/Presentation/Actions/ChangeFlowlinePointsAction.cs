/*
 * Moves a flowline onto a new sequence of geographic points and then yields one follow-up rule, so
 * the ends of the flowline are reconciled with its new path. Execute is an iterator, so nothing
 * changes until the caller enumerates the result.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    public class ChangeFlowlinePointsAction : IDomainAction
    {
        private readonly Flowline _flowline;
        private readonly GeographicPoint[] _geographicPoints;

        public ChangeFlowlinePointsAction(Flowline flowline, GeographicPoint[] geographicPoints)
        {
            _flowline = flowline;
            _geographicPoints = geographicPoints;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // The array is copied into a new list, so later edits to the caller's array do not
            // reach the line.
            var geographicLine = new GeographicLine(new List<GeographicPoint>(_geographicPoints));
            FlowlineGeographicalHelper.SetFlowlinePosition(t, _flowline, geographicLine, null, null);
            // This is yielded only after the position is set, so the rule sees the updated
            // geometry.
            yield return new ConnectedEndPointsSharePhysicalLocationRule(_flowline);
        }
    }
}
