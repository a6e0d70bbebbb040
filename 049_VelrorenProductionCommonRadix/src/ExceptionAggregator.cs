using System.Collections.Generic;
using JetBrains.Annotations;

namespace Velroren.Production.Common.Radix
{
    /// <summary>
    /// Static helper class for working with aggregate exceptions in a
    /// reasonably uniform way.
    /// </summary>
    /// <threadsafety static="true" instance="false" />
    public static class ExceptionAggregator
    {
        /// <summary>
        /// Aggregates the specified sequence of exceptions into a single aggregate
        /// exception. If any exceptions within the original sequence are themselves
        /// aggregate exceptions, their nested exceptions are aggregated directly
        /// into the result instead.
        /// </summary>
        /// <param name="exceptions">
        /// The exceptions which are to be aggregated together.
        /// </param>
        /// <returns>
        /// An aggregate exception wrapping the specified exceptions.
        /// </returns>
        [NotNull]
        public static System.AggregateException Aggregate
        (
            [NotNull] IEnumerable<System.Exception> exceptions
        )
        {
            // The input is enumerated lazily by Disaggregate as the AggregateException constructor
            // consumes it.
            Preconditions.ArgumentNotNull(exceptions, nameof(exceptions));

            return new System.AggregateException(Disaggregate(exceptions));
        }

        [NotNull]
        [ItemNotNull]
        private static IEnumerable<System.Exception> Disaggregate
        (
            [NotNull] IEnumerable<System.Exception> exceptions
        )
        {
            foreach (var exception in exceptions)
            {
                // Aggregates are unwrapped into their inner exceptions so the result contains no
                // nested AggregateException layers.
                if (exception is System.AggregateException aggregate)
                {
                    // Flatten the results of prior aggregation, just in case
                    // any of the nested exceptions are themselves aggregates.
                    var flattened = aggregate.FlattenIfNeeded();

                    // Now, just in case any of the exceptions are null, we
                    // will need to iterate them and only allow non-null
                    // exceptions to be aggregated.
                    var nested = flattened.InnerExceptions;
                    // This null guard and the one on each element below drop null entries, because
                    // the AggregateException constructor rejects null inner exceptions.
                    if (nested != null)
                    {
                        foreach (var nestedException in nested)
                        {
                            if (nestedException != null)
                            {
                                yield return nestedException;
                            }
                        }
                    }
                }
                else if (exception != null)
                {
                    // A null entry in the top-level sequence is skipped silently rather than
                    // raising an error.
                    yield return exception;
                }
            }
        }
	}
}
