/*
 * Contract a supervisor uses to inspect and control a child: walk its subtree, read its state,
 * apply a decision, restart or stop it.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using System.Threading.Tasks;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    internal interface IActiveObjectChild : INamed
    {
        /// <summary>
        /// Class name of the actor behind this child.
        /// </summary>
        string ActorClassName { get; }

        /// <summary>
        /// Children are themselves IActiveObjectChild, so a whole subtree can be walked
        /// recursively.
        /// </summary>
        [NotNull]
        IEnumerable<IActiveObjectChild> Children { get; }

        ActiveObjectState State { get; }

        [NotNull]
        IActiveObjectSupervisor Supervisor { get; }

        /// <summary>
        /// Takes SupervisorStateDecision flags: Resume 16, Restart 32, Stop 64.
        /// </summary>
        void ApplyStateDecision(SupervisorStateDecision decision);

        /// <summary>
        /// Completes when the restart has finished.
        /// </summary>
        [NotNull]
        Task Restart();

        /// <summary>
        ///     Stops the specified activeObject.await on the <see cref="StopReason" />.
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <returns></returns>
        [NotNull]
        Task<StopReason> Stop(StopReason reason);

        /// <summary>
        /// Diagnostic state as string key/value pairs.
        /// </summary>
        [NotNull]
        IEnumerable<KeyValuePair<string, string>> GetDiagnosticSnapshotProperties();
    }
}
