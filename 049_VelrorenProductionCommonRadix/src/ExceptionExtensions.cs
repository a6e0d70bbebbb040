using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Velroren.Production.Common.Radix
{
    /// <summary>
    /// Contains extension methods for <see cref="System.Exception"/>.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Disaggregates an exception into its inner exceptions. This method is
        /// designed for those instances in code where you have dealt with an
        /// exception and need to report it, but need to deal with high uncertainty
        /// about that exception's structure. This method allows recursive flattening
        /// of aggregate exceptions while at the same time returning non-aggregate
        /// exceptions as a sequence containing just that exception.
        /// </summary>
        /// <param name="exception">
        /// The exception to disaggregate.
        /// </param>
        /// <returns>
        /// If the exception is an aggregate, then each of its inner exceptions
        /// is yielded recursively; the recursion stop nodes are the non-
        /// aggregate exceptions inside that tree of exceptions, as long as it is
        /// finite. If the exception is not an aggregate, then a sequence
        /// containing only the exception itself.
        /// </returns>
        [NotNull]
        public static IEnumerable<System.Exception> Disaggregate
        (
            [NotNull] this System.Exception exception
        )
        {
            // This throws for a null exception instead of returning an empty sequence.
            Preconditions.ArgumentNotNull(exception, nameof(exception));

            // A non-aggregate comes back as a one-element sequence, and an aggregate with null
            // inner exceptions comes back as an empty sequence.
            return exception is System.AggregateException aggregate
                ? aggregate.FlattenIfNeeded().InnerExceptions ?? Enumerable.Empty<System.Exception>()
                : Enumerable.Repeat(exception, 1);
        }

        /// <summary>
        /// Flattens the aggregate when one of its inner exceptions is itself an
        /// aggregate; otherwise gives the aggregate back as it is.
        /// </summary>
        [NotNull]
        internal static System.AggregateException FlattenIfNeeded
        (
            [NotNull] this System.AggregateException aggregate
        )
        {
            return aggregate.InnerExceptions.Any(e => e is System.AggregateException)
                ? aggregate.Flatten()
                : aggregate;
        }
    }
}
