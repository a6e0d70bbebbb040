using System.Threading.Tasks;
using JetBrains.Annotations;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>
    ///     Differs from IActor.Receive only in that Receive's return result is an awaitable.
    /// </summary>
    public interface ICanReceive
    {
        /// <summary>
        ///     Determines whether this instance can receive the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        ///     <c>true</c> if this instance can receive the specified message; otherwise, <c>false</c>.
        /// </returns>
        bool CanReceive([NotNull] object message);

        /// <summary>
        ///     Receives the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        [NotNull]
        Task<bool> Receive([NotNull] object message);
    }
}
