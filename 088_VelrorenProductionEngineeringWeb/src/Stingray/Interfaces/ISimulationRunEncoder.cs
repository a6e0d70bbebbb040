/*
 * Builds the simulate response resource for the run whose Guid is given, using the URL helper.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System;
    using Controllers.Interfaces;
    using Metadata.Resources;

    public interface ISimulationRunEncoder
    {
        SimulateResponseResource Get(Guid g, IUrlHelper urlHelper);
    }
}
