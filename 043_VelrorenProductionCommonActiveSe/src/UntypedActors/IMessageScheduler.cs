using System;
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>
    /// Schedules messages though <see cref="IActorRef"/>s.
    /// </summary>
    public interface IMessageScheduler
    {
        /// <summary>
        /// Schedules one message.
        /// </summary>
        /// <param name="recipient">The recipient, <see cref="ICanBeTold"/>.</param>
        /// <param name="messageFactory">The messages.</param>
        /// <param name="sender">The scheduler, <see cref="IActorRef"/>.</param>
        /// <param name="delay">The delay.</param>
        /// <returns>
        /// An <see cref="Task{IDisposable}"/> holding the cancel object 
        /// </returns>
        [NotNull]
        Task<IDisposable> ScheduleOneMessage([NotNull] ICanBeTold recipient,
            [NotNull] Func<object> messageFactory, [NotNull] IActorRef sender, TimeSpan delay);
    }
}
