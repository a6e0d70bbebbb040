using System;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>
    /// The scheduler of an active system.
    /// </summary>
    public interface IScheduler : IMessageScheduler
    {
    }

    /// <summary>
    /// Tells the message after the delay on a timer; disposing the returned object cancels it.
    /// </summary>
    internal sealed class DefaultScheduler : IScheduler
    {
        public Task<IDisposable> ScheduleOneMessage(ICanBeTold recipient, Func<object> messageFactory, IActorRef sender, TimeSpan delay)
        {
            Preconditions.ArgumentNotNull(recipient, nameof(recipient));
            Preconditions.ArgumentNotNull(messageFactory, nameof(messageFactory));
            Preconditions.ArgumentNotNull(sender, nameof(sender));

            var cancellation = new CancellationTokenSource();
            Task.Delay(delay, cancellation.Token).ContinueWith(_ => recipient.TellMe(messageFactory(), sender), TaskContinuationOptions.OnlyOnRanToCompletion);
            return Task.FromResult<IDisposable>(new Cancellation(cancellation));
        }

        private sealed class Cancellation : IDisposable
        {
            private readonly CancellationTokenSource source;

            public Cancellation(CancellationTokenSource source)
            {
                this.source = source;
            }

            public void Dispose() => source.Cancel();
        }
    }
}
