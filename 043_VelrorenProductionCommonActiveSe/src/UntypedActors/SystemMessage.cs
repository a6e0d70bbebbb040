using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>A message that is interpreted as an instruction by the <see cref="ActorRuntime"/>.</summary>
    [PublicAPI]
    public abstract class SystemMessage
    {
        /// <summary>
        /// The internal constructor means only this assembly can derive new system message types.
        /// </summary>
        internal SystemMessage()
        {
        }
    }

    /// <summary>A message that is sent to all watchers when the watched actor stops and is removed from the system.</summary>
    [PublicAPI]
    public class Terminated
    {
        /// <summary>
        /// Only the runtime can create Terminated, so watchers receive it but never build one
        /// themselves.
        /// </summary>
        internal Terminated(StopReason reason)
        {
            Reason = reason;
        }

        /// <summary>Gets the <see cref="ActorRuntime"/>'s reason for stopping an actor.</summary>
        /// <value>The reason that was indicated to the Runtime when it stopped the Actor.</value>
        public StopReason Reason { get; private set; }
    }
}
