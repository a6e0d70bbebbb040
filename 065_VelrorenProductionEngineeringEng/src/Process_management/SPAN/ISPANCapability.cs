using System.Threading;
using Velroren.Production.EngineService.SPAN;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    internal interface ISPANCapability
    {
        ISPANResult SPAN(SPANRequestMessage spanMessage, CancellationToken cancellationToken);
    }
}
