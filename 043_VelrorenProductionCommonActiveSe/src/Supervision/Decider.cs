using System;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.Supervision
{
    /// <summary>Base class for a way to specify a decision strategy for handling faults in child aggregates.</summary>
    public abstract class Decider
    {
        internal abstract SupervisorStateDecision AllPossibleStateDecisionsCombined { get; }

        internal abstract SupervisorReturnDecision AllPossibleReturnDecisionsCombined { get; }

        /// <summary>
        /// This returns Undecided when the cause doesn't match, so callers can try further deciders
        /// in turn.
        /// </summary>
        internal abstract SupervisorDecision InternalTryDecide(Exception cause, bool isRetry);
    }

    /// <summary>A way to specify a decision strategy for handling faults in child aggregates. The decisions affect only the child that has faulted.</summary>
    /// <typeparam name="TCause">The type of the <see cref="Exception">Exception</see> this decider accepts as probable cause.</typeparam>
    public sealed class Decider<TCause> : Decider
        where TCause : Exception
    {
        /// <summary>
        /// There is one shared instance per decision for each TCause. Restart maps to
        /// RestartAndSilence, Resume to ResumeAndRetry, and Stop to StopAndThrow.
        /// </summary>
        private static readonly Decider EscalateDecider = new Decider<TCause>(SupervisorDecision.Escalate);

        private static readonly Decider RestartAndCancelDecider = new Decider<TCause>(SupervisorDecision.RestartAndCancel);

        private static readonly Decider RestartAndRetryDecider = new Decider<TCause>(SupervisorDecision.RestartAndRetry);

        private static readonly Decider RestartAndSilenceDecider = new Decider<TCause>(SupervisorDecision.RestartAndSilence);

        private static readonly Decider ResumeAndRetryDecider = new Decider<TCause>(SupervisorDecision.ResumeAndRetry);

        private static readonly Decider ResumeAndSilenceDecider = new Decider<TCause>(SupervisorDecision.ResumeAndSilence);

        private static readonly Decider ResumeAndThrowDecider = new Decider<TCause>(SupervisorDecision.ResumeAndThrow);

        private static readonly Decider StopAndCancelDecider = new Decider<TCause>(SupervisorDecision.StopAndCancel);

        private static readonly Decider StopAndThrowDecider = new Decider<TCause>(SupervisorDecision.StopAndThrow);

        private readonly SupervisorDecision decision;

        /// <summary>Creates a decider of a given exception type and a given supervision decision.</summary>
        /// <param name="decision">Decision to return from <see langword="this" /> decider.</param>
        public Decider(SupervisorDecision decision)
        {
            this.decision = decision;
        }

        /// <summary>Gets a decider returning an Escalate decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider Escalate => EscalateDecider;

        /// <summary>Gets a decider returning a RestartAndSilence decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider Restart => RestartAndSilenceDecider;

        /// <summary>Gets a decider returning a RestartAndCancel decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider RestartAndCancel => RestartAndCancelDecider;

        /// <summary>Gets a decider returning a RestartAndRetry decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider RestartAndRetry => RestartAndRetryDecider;

        /// <summary>Gets a decider returning a RestartAndSilence decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider RestartAndSilence => RestartAndSilenceDecider;

        /// <summary>Gets a decider returning a ResumeAndRetry decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider Resume => ResumeAndRetryDecider;

        /// <summary>Gets a decider returning a ResumeAndSilence decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider ResumeAndSilence => ResumeAndSilenceDecider;

        /// <summary>Gets a decider returning a ResumeAndThrow decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider ResumeAndThrow => ResumeAndThrowDecider;

        /// <summary>Gets a decider returning a StopAndThrow decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider Stop => StopAndThrowDecider;

        /// <summary>Gets a decider returning a StopAndCancel decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider StopAndCancel => StopAndCancelDecider;

        /// <summary>Gets a decider returning a StopAndThrow decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider StopAndThrow => StopAndThrowDecider;

        /// <summary>
        /// A fixed decider can only give its one decision, so the "all possible" combination is
        /// just that decision.
        /// </summary>
        internal override SupervisorStateDecision AllPossibleStateDecisionsCombined => decision.StateDecision;

        internal override SupervisorReturnDecision AllPossibleReturnDecisionsCombined => decision.ReturnDecision;

        internal override SupervisorDecision InternalTryDecide(Exception cause, bool isRetry)
        {
            // Subtypes of TCause match as well, so Decider<Exception> matches every cause. isRetry
            // is not used in this decision.
            if (cause as TCause == null)
            {
                return SupervisorDecision.Undecided;
            }

            return decision;
        }
    }

    /// <summary>A way to specify a decision strategy for handling faults in child aggregates. The decisions affect only the child that has faulted.</summary>
    /// <typeparam name="TOuterCause">The type of the <see cref="Exception">Exception</see> the target <see cref="Decider{TCause}">decider</see> accepts as a top-level cause.</typeparam>
    /// <typeparam name="TInnerCause">The type of the <see cref="Exception">Exception</see> the target <see cref="Decider{TCause}">decider</see> accepts as an inner cause.</typeparam>
    public sealed class Decider<TOuterCause, TInnerCause> : Decider
        where TOuterCause : Exception
        where TInnerCause : Exception
    {
        private static readonly Decider EscalateDecider = new Decider<TOuterCause, TInnerCause>(SupervisorDecision.Escalate);

        private static readonly Decider RestartAndCancelDecider = new Decider<TOuterCause, TInnerCause>(SupervisorDecision.RestartAndCancel);

        private static readonly Decider RestartAndRetryDecider = new Decider<TOuterCause, TInnerCause>(SupervisorDecision.RestartAndRetry);

        private static readonly Decider RestartAndSilenceDecider = new Decider<TOuterCause, TInnerCause>(SupervisorDecision.RestartAndSilence);

        private static readonly Decider ResumeAndRetryDecider = new Decider<TOuterCause, TInnerCause>(SupervisorDecision.ResumeAndRetry);

        private static readonly Decider ResumeAndSilenceDecider = new Decider<TOuterCause, TInnerCause>(SupervisorDecision.ResumeAndSilence);

        private static readonly Decider ResumeAndThrowDecider = new Decider<TOuterCause, TInnerCause>(SupervisorDecision.ResumeAndThrow);

        private static readonly Decider StopAndCancelDecider = new Decider<TOuterCause, TInnerCause>(SupervisorDecision.StopAndCancel);

        private static readonly Decider StopAndThrowDecider = new Decider<TOuterCause, TInnerCause>(SupervisorDecision.StopAndThrow);

        private readonly SupervisorDecision decision;

        /// <summary>Creates a decider of a given exception type and a given supervision decision.</summary>
        /// <param name="decision">Decision to return from <see langword="this" /> decider.</param>
        public Decider(SupervisorDecision decision)
        {
            this.decision = decision;
        }

        /// <summary>Gets a decider returning an Escalate decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider Escalate => EscalateDecider;

        /// <summary>Gets a decider returning a RestartAndSilence decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider Restart => RestartAndSilenceDecider;

        /// <summary>Gets a decider returning a RestartAndCancel decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider RestartAndCancel => RestartAndCancelDecider;

        /// <summary>Gets a decider returning a RestartAndRetry decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider RestartAndRetry => RestartAndRetryDecider;

        /// <summary>Gets a decider returning a RestartAndSilence decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider RestartAndSilence => RestartAndSilenceDecider;

        /// <summary>Gets a decider returning a ResumeAndRetry decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider Resume => ResumeAndRetryDecider;

        /// <summary>Gets a decider returning a ResumeAndSilence decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider ResumeAndSilence => ResumeAndSilenceDecider;

        /// <summary>Gets a decider returning a ResumeAndThrow decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider ResumeAndThrow => ResumeAndThrowDecider;

        /// <summary>Gets a decider returning a StopAndThrow decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider Stop => StopAndThrowDecider;

        /// <summary>Gets a decider returning a StopAndCancel decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider StopAndCancel => StopAndCancelDecider;

        /// <summary>Gets a decider returning a StopAndThrow decision.</summary>
        [NotNull]
        [PublicAPI]
        public static Decider StopAndThrow => StopAndThrowDecider;

        internal override SupervisorStateDecision AllPossibleStateDecisionsCombined => decision.StateDecision;

        internal override SupervisorReturnDecision AllPossibleReturnDecisionsCombined => decision.ReturnDecision;

        internal override SupervisorDecision InternalTryDecide(Exception cause, bool isRetry)
        {
            // Both levels must match. For example, an outer TOuterCause whose InnerException is
            // null gives Undecided.
            if (!(cause is TOuterCause))
            {
                return SupervisorDecision.Undecided;
            }

            // Only the direct inner exception is examined; deeper levels of nesting are not
            // searched.
            if (!(cause.InnerException is TInnerCause))
            {
                return SupervisorDecision.Undecided;
            }

            return decision;
        }
    }
}
