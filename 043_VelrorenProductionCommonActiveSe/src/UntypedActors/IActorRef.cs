using System.Diagnostics.Contracts;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>
    /// An action reference serves as an indirect pointer to an <see cref="IActiveObject"/>. It
    /// has no exposed methods other than being told a messages.
    /// </summary>
    public interface IActorRef :ICanBeTold
    {
        /// <summary>
        /// Gets the actor path.
        /// </summary>
        /// <value>
        /// The actor path.
        /// </value>
        [NotNull]
        IActorPath Path { get; }
    }
}
