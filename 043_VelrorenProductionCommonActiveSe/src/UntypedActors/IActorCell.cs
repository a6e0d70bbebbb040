/*
 * Internal actor cell: an active object with a name and a path, which also supplies an IActorRef
 * and creates child actors.
 */
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    internal interface IActorCell : IActiveObject, IObjectSource<IActorRef>, INamed
    {
        /// <summary>
        /// Whether the caller is currently running inside a scheduled task of this cell.
        /// </summary>
        bool IsInScheduledTask { get; }

        [NotNull]
        ActorPath ActorPath { get; }

        [NotNull]
        IActiveSystem System { get; }

        [NotNull]
        IActorRef ActorOf(ActorProps creationProps, string name);
        /// <summary>
        /// The flag marks whether the cell is being stopped for a failure.
        /// </summary>
        void TakePoisonPill(bool isFailureReason);
    }
}
