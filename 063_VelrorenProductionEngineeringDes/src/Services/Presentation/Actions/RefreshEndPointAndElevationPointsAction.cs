using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Check both end point and elevation points.
    /// </summary>
    public class RefreshEndPointAndElevationPointsAction : IDomainAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshEndPointAndElevationPointsAction"/> class.
        /// </summary>
        /// <param name="flowlines">The flowlines.</param>
        public RefreshEndPointAndElevationPointsAction(IEnumerable<Flowline> flowlines)
        {
            // The sequence is kept as given and enumerated twice in Execute, so a lazy source is
            // evaluated twice.
            _flowlines = flowlines;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            var rules = new List<IDomainRule>();

            // check physical location first
            rules.AddRange(_flowlines.Select(item => new ConnectedEndPointsSharePhysicalLocationRule(item, null)));
            // Elevation rules follow all end point rules, so every end point is checked before any
            // elevation points are refreshed.
            rules.AddRange(_flowlines.Select(item => new ElevationPointsAreUpToDateRule(item)));

            return rules;
        }

        private readonly IEnumerable<Flowline> _flowlines;
    }
}
