/*
 * Wraps a queued run's Guid in a response resource with a fixed "queued" message and the given URL
 * helper.
 */
using System;
using Velroren.Production.Engineering.WebApi.Controllers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
  public class SimulationRunEncoder : ISimulationRunEncoder
  {
    public SimulateResponseResource Get(Guid g, IUrlHelper urlHelper)
    {
      // The default Guid string format parses back with Guid.TryParse in SimulationAccess.
      return new SimulateResponseResource(g.ToString(), "Simulation queued for running", urlHelper);
    }
  }
}
