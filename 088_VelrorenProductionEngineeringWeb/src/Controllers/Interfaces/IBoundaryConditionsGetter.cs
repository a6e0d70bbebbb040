using System.Collections.Generic;
using System.Net.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Stingray.Simulation;

namespace Velroren.Production.Engineering.WebApi.Controllers.Interfaces
{
    /// <summary>
    /// Fetches boundary conditions for an operation from an external service; failures are reported
    /// through the status and the fallible result rather than thrown.
    /// </summary>
    public interface IBoundaryConditionsGetter
    {
        /// <summary>
        /// Gets boundary conditions from the web api boundary conditions service. URL should be
        /// specified by the web api config. Content will be a JSON formatted stream consisting
        /// of an array of web api boundary condition tuples.
        /// </summary>
        IFallibleOption<IEnumerable<WebApiBoundaryPair>> GetBoundaryConditions(HttpContent content, IOperation op, IStatus status);
    }
}
