using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Represents an action that refresh elevation points when conditions are changing.
    /// </summary>
    public class RefreshElevationPointsAction : IDomainAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshElevationPointsAction"/> class.
        /// </summary>
        /// <param name="flowlines">The flowlines.</param>
        public RefreshElevationPointsAction(Flowline[] flowlines = null)
        {
            // An explicit array, even an empty one, is used as given, and the workspace is not
            // queried.
            if (flowlines != null)
            {
                _flowlines = flowlines;
                return;
            }
            var ws = ProductionWorkspace.CurrentWorkspace;
            // Without an argument, every flowline in the current workspace is captured once at
            // construction, except those shown as risers. Flowlines added later are not included.
            _flowlines = FacadeAccessor.GetAll<Flowline>(ws.DefaultSource).Where(o => !o.ShowAsRiser).ToArray();
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // The result is lazy: a new rule object is created each time the sequence is
            // enumerated.
            return _flowlines.Select(item => new ElevationPointsAreUpToDateRule(item));
        }

        private readonly Flowline[] _flowlines;
    }
}
