using System;
using Velroren.Production.Common.ActiveServices.Supervision;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    /// <summary>
    /// Supervisor of an active object that has not been started yet: a failure is resumed and
    /// rethrown to the caller.
    /// </summary>
    internal sealed class DoNothingActiveObjectSupervisor : IActiveObjectSupervisor
    {
        public static readonly DoNothingActiveObjectSupervisor Instance = new DoNothingActiveObjectSupervisor();

        public bool SupervisionStrategyCanCancel => false;

        public void HandleChildStop(IActiveObjectChild child)
        {
        }

        public SupervisorDecision HandleFailure(IActiveObjectChild child, Exception cause, bool isRetry, SupervisorStateDecision allowedSupervisorStateDecisions)
        {
            return SupervisorDecision.ResumeAndThrow;
        }
    }
}
