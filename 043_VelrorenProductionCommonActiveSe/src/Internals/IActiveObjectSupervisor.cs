/*
 * Contract for the parent that handles a child's stop or failure.
 */
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Supervision;
using System;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    internal interface IActiveObjectSupervisor
    {
        void HandleChildStop([NotNull] IActiveObjectChild child);

        /// <summary>
        /// The allowed flags bound the decision; for example, AllExceptRestart is Resume 16 | Stop
        /// 64 = 80, which rules out Restart 32.
        /// </summary>
        [NotNull]
        SupervisorDecision HandleFailure(
            [NotNull] IActiveObjectChild child,
            [NotNull] Exception cause,
            bool isRetry,
            SupervisorStateDecision allowedSupervisorStateDecisions);

        /// <summary>
        /// Whether this supervision strategy is able to cancel.
        /// </summary>
        bool SupervisionStrategyCanCancel { get; }
    }
}
