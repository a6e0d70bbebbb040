using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.Supervision
{
    /// <summary>Supervision strategy that applies each decision only to the child that has faulted.</summary>
    public class OneForOneSupervisionStrategy : SupervisionStrategy
    {
        /// <summary>Create the strategy.</summary>
        public OneForOneSupervisionStrategy()
            : this(int.MaxValue, TimeSpan.MaxValue)
        {
        }

        /// <summary>Creates a strategy supporting a limited number of restarts.</summary>
        /// <param name="maxNumberOfRestarts">Maximum number of restarts allowed, or <see cref="int.MaxValue">Int32.MaxValue</see> to allow for an unlimited number of restarts.</param>
        public OneForOneSupervisionStrategy(int maxNumberOfRestarts)
            : this(maxNumberOfRestarts, TimeSpan.MaxValue)
        {
        }

        /// <summary>Creates a strategy supporting a limited number of restarts within given time span.</summary>
        /// <param name="maxNumberOfRestarts">Maximum number of restarts allowed in given time span, or <see cref="int.MaxValue">Int32.MaxValue</see> to allow for an unlimited number of restarts.</param>
        /// <param name="withinTimeSpan">The time span in which the maximum allowed number of restarts is counted. Use <see cref="TimeSpan.MaxValue">TimeSpan.MaxValue</see> to allow for counting of all restarts.</param>
        public OneForOneSupervisionStrategy(int maxNumberOfRestarts, TimeSpan withinTimeSpan)
            : base(maxNumberOfRestarts, withinTimeSpan)
        {
        }

        /// <inheritdoc />
        internal override void ApplyDecision(IEnumerable<IActiveObjectChild> allChildren, IActiveObjectChild faultedChild, SupervisorDecision decision)
        {
            Preconditions.ArgumentNotNull(allChildren, nameof(allChildren));
            Preconditions.ArgumentNotNull(faultedChild, nameof(faultedChild));
            Preconditions.ArgumentNotNull(decision, nameof(decision));

            // Only the faulted child changes state. Siblings are left as they are.
            faultedChild.ApplyStateDecision(decision.StateDecision);
        }

        internal override ActiveObjectStateChangeStrategy GetChildrenStateChangeStrategy()
        {
            // A new counter is built on every call, unlike AllForOne. Each caller therefore gets
            // its own restart budget.
            return (MaxNumberOfRestarts < int.MaxValue)
                ? new RestartCounterStateChangeStrategy(OccurrenceCounter.Create(MaxNumberOfRestarts, WithinTimeSpan))
                : ActiveObjectStateChangeStrategy.Default;
        }
    }
}
