using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>A kind of <see cref="ActorBase">Actor</see> that receives the messages as untyped objects.</summary>
    /// <remarks>If possible, we recommend you to use <see cref="TypeRestrictedUntypedActor{TRestrictedType}">TypeRestrictedUntypedActor</see> or its descendants instead.</remarks>
    [PublicAPI]
    public abstract class UntypedActor : ActorBase, ICanReceive
    {
        /// <inheritdoc />
        public abstract Task<bool> Receive(object message);

        /// <inheritdoc />
        public virtual bool CanReceive(object message)
        {
            // By default every message is accepted. Derived actors narrow this by overriding, and
            // Receive must still cope with any object.
            return true;
        }
    }
}
