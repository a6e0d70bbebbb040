/*
 * Implements request-reply over actors. A temporary AskActorRef is passed as the sender of the
 * message, and its awaitable is returned to the caller. The overloads without a type default to
 * object, and those without a timeout default to five seconds.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    public static class ActiveSystemAskExtensions
    {
        public static IPseudoAwaitable<object> Ask([NotNull] this IActiveSystem system, [NotNull] IActorRef target, [NotNull] object message)
        {
            return Ask<object>(system, target, message);
        }

        public static IPseudoAwaitable<object> Ask([NotNull] this IActiveSystem system, [NotNull] IActorRef target, [NotNull] object message, TimeSpan timeout)
        {
            return Ask<object>(system, target, message, timeout);
        }

        public static IPseudoAwaitable<TExpected> Ask<TExpected>([NotNull] this IActiveSystem system, [NotNull] IActorRef target, [NotNull] object message)
        {
            return Ask<TExpected>(system, target, message, TimeSpan.FromSeconds(5));
        }

        public static IPseudoAwaitable<TExpected> Ask<TExpected>([NotNull] this IActiveSystem system, [NotNull] IActorRef target, [NotNull] object message, TimeSpan timeout)
        {
            Preconditions.ArgumentNotNull(system, "system");
            Preconditions.ArgumentNotNull(target, "target");
            Preconditions.ArgumentNotNull(message, "message");
            // A zero timeout passes this check; only negative spans are rejected.
            Preconditions.ArgumentPredicate(timeout.Ticks >= 0, "timeout");

            var ask = new AskActorRef<TExpected>();
            // Schedules one message to the ask reference after the timeout: a BoobyTrappedMessage
            // carrying AskTimeoutException, sent from DeadLetters. The handle is stored in
            // DisposeOnTell, and the call blocks until the scheduler returns that handle.
            ask.DisposeOnTell = system.Scheduler.ScheduleOneMessage(ask, () => new BoobyTrappedMessage(new AskTimeoutException()), system.DeadLetters, timeout).Result;
            // The message is sent only after the timeout is armed, so a fast reply still finds
            // DisposeOnTell set.
            target.TellMe(message, ask);

            return ask.Awaitable;
        }
    }
}
