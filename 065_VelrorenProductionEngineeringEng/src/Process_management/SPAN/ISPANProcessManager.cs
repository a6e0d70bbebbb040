/*
 * Contract for an active object that starts, stops and terminates the SPAN process, with each
 * operation exposed as an awaitable task.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    internal interface ISPANProcessManager : IActiveObject
    {
        Task StartSPANProcess();
        Task StopSPANProcess();
        Task Terminate();
    }
}
