using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using JetBrains.Annotations;

namespace Velroren.Production.Common.Radix
{
    /// <summary>
    /// Contains extension methods for working with objects and structs that
    /// implement <see cref="IFallibleOption{TValue}"/>.
    /// </summary>
    /// <threadsafety static="true" instance="false" />
    public static class FallibleOptionExtensions
    {
        /// <summary>
        /// Chains the argument of a successful fallible option through a
        /// function that returns another fallible option. If the argument
        /// is a success, the resulting value is the result of the function
        /// invoked with the fallible option argument as an argument. Otherwise,
        /// returns a failed result from the failed state of the source.
        /// "and_then" is like "map", but composition is what differs.
        /// "and_then" is opposed to "and," which is for propagating failures
        /// in a conjunctive scenario but can be successful --- like a "pair"
        /// or "tuple".
        /// </summary>
        [NotNull]
        public static IFallibleOption<TResult> AndThen<TArgument, TResult>
        (
            [NotNull] this IFallibleOption<TArgument> option
          , [NotNull] Func<TArgument, IFallibleOption<TResult>> function
        )
        {
            // Both the option and the function must be non-null, checked before any state is read.
            Preconditions.ArgumentNotNull(option, nameof(option));
            Preconditions.ArgumentNotNull(function, nameof(function));

            // IsFailed is read first, which also satisfies the check-first rule before Value is
            // accessed. A null returned by the function becomes a failure holding a
            // NullReferenceException.
            return option.IsFailed
                ? FallibleOption.FromFailed<TResult>(option)
                : function(option.Value) ?? FallibleOption.Failed<TResult>(new NullReferenceException());
        }

        /// <summary>
        /// Runs the specified function within a try block and resolves the
        /// resulting state of that try statement into a corresponding state
        /// of fallible option output.
        /// </summary>
        [NotNull]
        public static IFallibleOption<TResult> AndThenTryTo<TArgument, TResult>
        (
            [NotNull] this IFallibleOption<TArgument> option
          , [NotNull] Func<TArgument, TResult> function
        )
        {
            Preconditions.ArgumentNotNull(option, nameof(option));
            Preconditions.ArgumentNotNull(function, nameof(function));

            // Exceptions thrown by the function are converted by Try.To instead of propagating to
            // the caller.
            return option.IsFailed
                ? FallibleOption.FromFailed<TResult>(option)
                : Try.To(function, option.Value);
        }

        /// <summary>
        /// Evaluates a sequence of fallible options with the same (conjunctive)
        /// failure evaluation logic as the basic <see cref="FallibleOption"/>.
        /// That is, if even one option fails, the entire composition fails
        /// and the resulting exception is an aggregate exception.
        /// </summary>
        [NotNull]
        public static IFallibleOption<List<TResult>> Combined<TResult>
        (
            [NotNull] this IEnumerable<IFallibleOption<TResult>> options
        )
        {
            // Only the sequence must be non-null; null options inside it are handled in the loop.
            Preconditions.ArgumentNotNull(options, nameof(options));

            var hasFailures = false;

            var valid = new List<TResult>();
            var exceptions = new List<System.Exception>();

            // Collect the results into the respective lists.
            foreach (var option in options)
            {
                // Null options are skipped rather than counted as failures.
                if (option == null) { continue; }

                // Any option that is not Some counts as a failure, including a None, whose
                // Exception is then added.
                if (option.IsSome)
                {
                    // Once a failure is seen, values stop being collected because the list will be
                    // discarded. All failures are still gathered.
                    if (!hasFailures)
                    {
                        valid.Add(option.Value);
                    }
                }
                else
                {
                    hasFailures = true;
                    exceptions.Add(option.Exception);
                }
            }

            // For [Some 1, Failed A, Failed B] the result is Failed(Aggregate[A, B]). An empty
            // input gives Some of an empty list.
            return hasFailures
                ? FallibleOption.Failed<List<TResult>>(ExceptionAggregator.Aggregate(exceptions))
                : FallibleOption.Some(valid);
        }

        /// <summary>
        /// Applies either the Some or the Failed function depending on the state
        /// of the specified option.
        /// </summary>
        public static TResult Match<TValue, TResult>
        (
            [NotNull] this IFallibleOption<TValue> option
          , [NotNull] Func<TValue, TResult> some
          , [NotNull] Func<System.Exception, TResult> failed
        )
        {
            Preconditions.ArgumentNotNull(option, nameof(option));
            Preconditions.ArgumentNotNull(some, nameof(some));
            Preconditions.ArgumentNotNull(failed, nameof(failed));

            // A None option falls into the failed branch, and the exception its Exception property
            // yields is passed on.
            return option.IsSome ? some(option.Value) : failed(option.Exception);
        }

        /// <summary>
        /// Extracts the contained value of a fallible option to get the wrapped
        /// value as though it had been an option. If the subject option was
        /// a failed result, instead invoke the specified function to produce
        /// the actual value to return.
        /// </summary>
        public static TValue UnwrapOrElse<TValue>
        (
            [NotNull] this IFallibleOption<TValue> option
          , [NotNull] Func<System.Exception, TValue> elseFunction
        )
        {
            Preconditions.ArgumentNotNull(option, nameof(option));
            Preconditions.ArgumentNotNull(elseFunction, nameof(elseFunction));

            // Reading IsSome first satisfies the check-first rule before Value or Exception is
            // read.
            return option.IsSome ? option.Value : elseFunction(option.Exception);
        }

        /// <summary>
        /// Detects whether a sequence of raw "can fail" instances contains
        /// at least one failure.
        /// </summary>
        /// <param name="potentialFailures">
        /// The sequence of can-fail instances, any one of which is potentially the
        /// result of a failed computation or evaluation.
        /// </param>
        public static bool HasFailures
        (
            [NotNull] this IEnumerable<ICanFail> potentialFailures
        )
        {
            // Note that the naming of this method is intentionally distinct from
            // IFallibleOption.IsFailed to ensure no informational
            // ambiguity due to whether we're talking about an
            // option or a raw can-fail.
            return potentialFailures.Any(f => f != null && f.IsFailed);
        }

        /// <summary>
        /// Gets the failure exceptions of a sequence of raw "can fail" instances.
        /// </summary>
        /// <param name="potentialFailures">
        /// The sequence of can-fail instances, to select and then return
        /// the subset and exceptions of which are the result of failed
        /// computations or evaluations.
        /// </param>
        [NotNull]
        public static IEnumerable<System.Exception> Failures
        (
            [NotNull] this IEnumerable<ICanFail> potentialFailures
        )
        {
            // Null entries are filtered out before IsFailed is read, and IsFailed is read before
            // Exception, keeping the check-first rule. The result is lazy, so it is re-evaluated
            // on each enumeration.
            return potentialFailures.Where(f => f != null && f.IsFailed).Select(f => f.Exception);
        }

        /// <summary>
        /// Throws the original exception of this failed result, honoring
        /// the usage of <see cref="IObjectSource{TObject}"/> of
        /// <see cref="ExceptionDispatchInfo"/> by internal implementations
        /// that operate internally in a Try-Realize paradigm.
        /// </summary>
        public static void ThrowIfFailed
        (
            [NotNull] this ICanFail subject
        )
        {
            // A null subject throws ArgumentNullException; a non-failed subject returns without
            // throwing.
            Preconditions.ArgumentNotNull(subject, nameof(subject));

            // A non-failed subject returns without throwing.
            if (!subject.IsFailed) { return; }

            var source = subject as IObjectSource<ExceptionDispatchInfo>;
            var dispatchInfo = source?.GetSourcedObject();
            if (dispatchInfo != null)
            {
                // ExceptionDispatchInfo.Throw rethrows while keeping the original stack trace.
                dispatchInfo.Throw();
            }
            else
            {
                // Without dispatch info the exception is thrown directly, which resets its stack
                // trace.
                throw subject.Exception;
            }
        }
    }
}
