using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.Supervision
{
    /// <summary>Supervision strategy for a supervised child aggregate that applies each decision to all children.</summary>
    public class AllForOneSupervisionStrategy : SupervisionStrategy
    {
        private ActiveObjectStateChangeStrategy? stateChangeStrategy;

        /// <summary>Create an AllForOne supervision strategy.</summary>
        public AllForOneSupervisionStrategy()
            : this(int.MaxValue, TimeSpan.MaxValue)
        {
        }

        /// <summary>Creates an AllForOne supervision strategy allowing for limited number of restarts.</summary>
        /// <param name="maxNumberOfRestarts">Maximum number of restarts allowed. Use <see cref="int.MaxValue">Int32.MaxValue</see> to allow for an unlimited number of restarts.</param>
        public AllForOneSupervisionStrategy(int maxNumberOfRestarts)
            : this(maxNumberOfRestarts, TimeSpan.MaxValue)
        {
        }

        /// <summary>Creates an AllForOne supervision strategy allowing for limited number of restarts, within a <paramref name="withinTimeSpan">certain period</paramref> of time.</summary>
        /// <param name="maxNumberOfRestarts">Maximum allowed number of restarts within the specified period. Use <see cref="int.MaxValue">Int32.MaxValue</see> to allow for an unlimited number of restarts.</param>
        /// <param name="withinTimeSpan">The time span in which the maximum allowed number of restarts is counted. Use <see cref="TimeSpan.MaxValue">TimeSpan.MaxValue</see> for counting all restarts.</param>
        public AllForOneSupervisionStrategy(int maxNumberOfRestarts, TimeSpan withinTimeSpan)
            : base(maxNumberOfRestarts, withinTimeSpan)
        {
        }

        /// <inheritdoc />
        internal override void ApplyDecision(IEnumerable<IActiveObjectChild> allChildren, IActiveObjectChild faultedChild, SupervisorDecision decision)
        {
            Preconditions.ArgumentNotNull(allChildren, nameof(allChildren));
            Preconditions.ArgumentNotNull(faultedChild, nameof(faultedChild));
            Preconditions.ArgumentNotNull(decision, nameof(decision));

            // Every child, including healthy siblings, gets the same state decision as the faulted
            // one. The return decision is not applied here.
            allChildren.ForEach(child => child.ApplyStateDecision(decision.StateDecision));
        }

        internal override ActiveObjectStateChangeStrategy GetChildrenStateChangeStrategy()
        {
            // The counter is created once and reused, so all children share a single restart
            // budget. Creation is not synchronized.
            if (stateChangeStrategy == null)
            {
                // int.MaxValue means no limit, so the default strategy is used and no restarts are
                // counted.
                stateChangeStrategy = (MaxNumberOfRestarts < int.MaxValue)
                    ? new RestartCounterStateChangeStrategy(OccurrenceCounter.Create(MaxNumberOfRestarts, WithinTimeSpan))
                    : ActiveObjectStateChangeStrategy.Default;
            }

            return stateChangeStrategy;
        }
    }
}
