/*
 * Carries the arguments, message system, executable path and output filter that a SPANProcessActor
 * needs when it starts.
 */
namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    using System;

    internal struct SPANProcessActorInitialState
    {
        public string ProcessArguments { get; set; }
        public IMessageSystem MessageSystem { get; set; }
        public string ServerProcessLocation { get; set; }
        public IObserver<string> Filter { get; set; }
    }
}
