/*
 * Public entry point for SPAN calculations: send a request message, await the result, and
 * terminate when done.
 */
using Velroren.Production.EngineService.SPAN;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    public interface ISPANService
    {
        Task<ISPANResult> Calculate(SPANRequestMessage spanMessage);
        Task Terminate();
    }
}
