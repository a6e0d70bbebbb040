using System;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.Internals;

namespace Velroren.Production.Common.ActiveServices.Supervision
{
    /// <summary>Base class for an occurrence counter supporting restart strategies.</summary>
    public abstract class OccurrenceCounter
    {
        /// <summary>The maximum number of occurrences allowed by this counter.</summary>
        protected readonly int MaxNumberOfOccurrences;

        /// <summary>Creates a counter that allows a certain number of occurrences.</summary>
        /// <param name="maxNumberOfOccurrences">Maximum number of occurrences that are allowed before the counter reports that its limit has been reached.</param>
        protected OccurrenceCounter(int maxNumberOfOccurrences)
        {
            // A limit of zero or below means the limit counts as reached from the start, before
            // any occurrence is added.
            MaxNumberOfOccurrences = maxNumberOfOccurrences;
            if (maxNumberOfOccurrences <= 0)
            {
                CountReached = true;
            }
        }

        /// <summary>A value indicating whether occurrence limit has been reached.</summary>
        public bool CountReached { get; protected set; }

        /// <summary>Gets the number of occurrences that are being counted.</summary>
        public abstract int Count { get; }

        /// <summary>Adds an occurrence to the counter.</summary>
        /// <param name="whenOccured">Time when the occurrence had happened.</param>
        public abstract void AddOccurrence(DateTime whenOccured);

        /// <summary>Creates an occurrence counter that keeps the number of occurrences that are under a given time limit.</summary>
        /// <param name="maxNumberOfOccurrences">Maximum number of occurrences that are allowed before the counter reports that its limit has been reached.</param>
        /// <param name="withinTimeSpan">The timespan within which the number of occurrences is relevant. Use <see cref="TimeSpan.MaxValue">TimeSpan.MaxValue</see> to count all occurrences.</param>
        /// <returns>An <see cref="OccurrenceCounter">OccurrenceCounter</see> that meets the requirements of the method.</returns>
        /// <remarks>Currently this method assumes that <paramref name="withinTimeSpan">the given timespan</paramref> is either less than 365 days, or completely unlimited.</remarks>
        [NotNull]
        public static OccurrenceCounter Create(int maxNumberOfOccurrences, TimeSpan withinTimeSpan)
        {
            // Windows longer than 365 days are treated as unlimited. For example, 400 days counts
            // every occurrence forever, while exactly 365 days still uses a sliding window.
            if (withinTimeSpan > TimeSpan.FromDays(365))
            {
                return new ForeverOccurrenceCounter(maxNumberOfOccurrences);
            }

            return new WindowedOccurrenceCounter(maxNumberOfOccurrences, withinTimeSpan);
        }
    }
}
