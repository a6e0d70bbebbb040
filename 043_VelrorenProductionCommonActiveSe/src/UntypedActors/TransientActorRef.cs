/*
 * Gives each transient actor reference a random Guid identity and builds its path from that
 * identity only when first read; subclasses decide how a told message is handled.
 */
using JetBrains.Annotations;
using System;
using System.Threading;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    internal abstract class TransientActorRef : IActorRef, ICanBeTold
    {
        private ActorPath uniquePath;
        private readonly Guid identity = Guid.NewGuid();

        /// <summary>
        /// EnsureInitialized stores the first created path and returns that same instance on later
        /// reads, even if concurrent first reads each call CreateActorPath.
        /// </summary>
        public IActorPath Path => LazyInitializer.EnsureInitialized(ref uniquePath, CreateActorPath);

        [NotNull]
        private ActorPath CreateActorPath()
        {
            return new ActorPath(new Uri("activeservices://localhost/" + identity.ToString("D")));
        }

        /// <inheritdoc />
        public abstract void TellMe(object message, IActorRef sender);
    }
}
