using System;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Internals;

namespace Velroren.Production.Common.ActiveServices.Supervision
{
    /// <summary>
    /// Carries out a supervisor's state decision on an active object: Resume leaves it as it is,
    /// Restart restarts a started object, and Stop stops it as failed.
    /// </summary>
    internal class ActiveObjectStateChangeStrategy
    {
        [NotNull]
        public static readonly ActiveObjectStateChangeStrategy Default = new ActiveObjectStateChangeStrategy();

        /// <summary>The state decisions this object may be given; others are escalated.</summary>
        public virtual SupervisorStateDecision AllowedSupervisorStateDecisions => SupervisorStateDecision.All;

        public virtual void ApplyStateDecision([NotNull] ActiveObjectBase activeObject, SupervisorStateDecision decision, CancellationSourceAndToken sourceAndToken)
        {
            IActiveObjectChild child = activeObject;
            if ((decision & SupervisorStateDecision.Stop) != 0)
            {
                child.Stop(StopReason.Failure);
            }
            else if ((decision & SupervisorStateDecision.Restart) != 0 && child.State == ActiveObjectState.Started)
            {
                child.Restart();
            }
        }
    }

    /// <summary>
    /// Counts the restarts it carries out; once the counter's limit is reached, restarts are no
    /// longer allowed and a restart decision stops the object instead.
    /// </summary>
    internal sealed class RestartCounterStateChangeStrategy : ActiveObjectStateChangeStrategy
    {
        [NotNull]
        private readonly OccurrenceCounter counter;

        public RestartCounterStateChangeStrategy([NotNull] OccurrenceCounter counter)
        {
            this.counter = counter;
        }

        public override SupervisorStateDecision AllowedSupervisorStateDecisions =>
            counter.CountReached ? SupervisorStateDecision.AllExceptRestart : SupervisorStateDecision.All;

        public override void ApplyStateDecision(ActiveObjectBase activeObject, SupervisorStateDecision decision, CancellationSourceAndToken sourceAndToken)
        {
            if ((decision & SupervisorStateDecision.Restart) != 0)
            {
                if (counter.CountReached)
                {
                    decision = (decision & ~SupervisorStateDecision.Restart) | SupervisorStateDecision.Stop;
                }
                else
                {
                    counter.AddOccurrence(DateTime.UtcNow);
                }
            }

            base.ApplyStateDecision(activeObject, decision, sourceAndToken);
        }
    }

    /// <summary>Counts every occurrence, however long ago it happened.</summary>
    internal sealed class ForeverOccurrenceCounter : OccurrenceCounter
    {
        private int count;

        public ForeverOccurrenceCounter(int maxNumberOfOccurrences)
            : base(maxNumberOfOccurrences)
        {
        }

        public override int Count => count;

        public override void AddOccurrence(DateTime whenOccured)
        {
            CountReached |= ++count >= MaxNumberOfOccurrences;
        }
    }

    /// <summary>Counts the occurrences within a sliding time window ending at the latest one.</summary>
    internal sealed class WindowedOccurrenceCounter : OccurrenceCounter
    {
        private readonly System.Collections.Generic.Queue<DateTime> occurrences = new System.Collections.Generic.Queue<DateTime>();
        private readonly TimeSpan withinTimeSpan;

        public WindowedOccurrenceCounter(int maxNumberOfOccurrences, TimeSpan withinTimeSpan)
            : base(maxNumberOfOccurrences)
        {
            this.withinTimeSpan = withinTimeSpan;
        }

        public override int Count => occurrences.Count;

        public override void AddOccurrence(DateTime whenOccured)
        {
            occurrences.Enqueue(whenOccured);
            while (whenOccured - occurrences.Peek() > withinTimeSpan)
            {
                occurrences.Dequeue();
            }

            CountReached = MaxNumberOfOccurrences <= 0 || occurrences.Count >= MaxNumberOfOccurrences;
        }
    }
}
