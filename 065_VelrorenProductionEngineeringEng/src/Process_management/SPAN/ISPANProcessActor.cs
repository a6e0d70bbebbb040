/*
 * Contract for an active-object SPAN process actor whose lifecycle is driven through awaitable
 * Initialize and Terminate calls.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    internal interface ISPANProcessActor : IActiveObject
    {
        Task Initialize();
        Task Terminate();
    }
}
