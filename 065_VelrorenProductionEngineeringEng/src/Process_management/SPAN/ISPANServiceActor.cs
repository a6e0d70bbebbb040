/*
 * Internal active-object counterpart of the public SPAN service; it adds an Initialize step and
 * otherwise matches its Calculate and Terminate, returning the same ISPANResult.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.EngineService.SPAN;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    internal interface ISPANServiceActor : IActiveObject
    {
        Task Initialize();
        Task<ISPANResult> Calculate(SPANRequestMessage requestMessage);
        Task Terminate();
    }
}
