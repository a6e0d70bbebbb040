using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.ActiveServices.UntypedActors;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.Supervision
{
    /// <summary>
    /// Base class of the ways a supervisor handles faults in its children. Deciders are added with
    /// a collection initializer and asked in that order; the first that matches the cause decides.
    /// When none matches, the failure is escalated to the supervisor's own supervisor.
    /// </summary>
    public abstract class SupervisionStrategy : IEnumerable<Decider>
    {
        private readonly List<Decider> deciders = new List<Decider>();
        private bool isFrozen;

        protected SupervisionStrategy(int maxNumberOfRestarts, TimeSpan withinTimeSpan)
        {
            MaxNumberOfRestarts = maxNumberOfRestarts;
            WithinTimeSpan = withinTimeSpan;
        }

        /// <summary>Escalates every failure, so it ends at the root, which resumes and rethrows.</summary>
        [NotNull]
        public static SupervisionStrategy ActiveObjectDefault { get; } = new OneForOneSupervisionStrategy();

        /// <summary>Stops an actor that fails to start and restarts one that fails later.</summary>
        [NotNull]
        public static SupervisionStrategy ActorDefault { get; } = new OneForOneSupervisionStrategy
        {
            Decider<ActorInitializationException>.Stop,
            Decider<Exception>.Restart
        };

        protected int MaxNumberOfRestarts { get; }

        protected TimeSpan WithinTimeSpan { get; }

        internal SupervisorReturnDecision AllPossibleReturnDecisionsCombined
        {
            get
            {
                var combined = SupervisorReturnDecision.None;
                foreach (var decider in deciders)
                {
                    combined |= decider.AllPossibleReturnDecisionsCombined;
                }

                return combined;
            }
        }

        /// <summary>Adds a decider; a strategy in use by an active object is frozen and refuses it.</summary>
        public void Add([NotNull] Decider decider)
        {
            Preconditions.ArgumentNotNull(decider, nameof(decider));
            if (isFrozen)
            {
                throw new InvalidOperationException("The supervision strategy is in use and can no longer be changed.");
            }

            deciders.Add(decider);
        }

        public IEnumerator<Decider> GetEnumerator() => deciders.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        [NotNull]
        internal SupervisionStrategy Freeze()
        {
            isFrozen = true;
            return this;
        }

        /// <summary>
        /// Asks the deciders in order and applies the first concrete decision to the children.
        /// </summary>
        [NotNull]
        internal SupervisorDecision TryDecideAndApply(
            [NotNull] IEnumerable<IActiveObjectChild> allChildren,
            [NotNull] IActiveObjectChild faultedChild,
            [NotNull] Exception cause,
            bool isRetry)
        {
            foreach (var decider in deciders)
            {
                var decision = decider.InternalTryDecide(cause, isRetry);
                if (decision == SupervisorDecision.Undecided)
                {
                    continue;
                }

                if (decision.IsConcreteDecision)
                {
                    ApplyDecision(allChildren, faultedChild, decision);
                }

                return decision;
            }

            return SupervisorDecision.Escalate;
        }

        internal abstract void ApplyDecision(IEnumerable<IActiveObjectChild> allChildren, IActiveObjectChild faultedChild, SupervisorDecision decision);

        [NotNull]
        internal abstract ActiveObjectStateChangeStrategy GetChildrenStateChangeStrategy();
    }
}
