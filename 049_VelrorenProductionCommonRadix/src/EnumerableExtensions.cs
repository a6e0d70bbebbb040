using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix.Impl;

namespace Velroren.Production.Common.Radix
{
	/// <summary>
	/// Extension methods that return optional results instead of throwing when a sequence has no
	/// matching element. Null elements are outside the contract, since StrictOption.Some rejects a
	/// null reference value.
	/// </summary>
	public static class EnumerableExtensions
	{
        [NotNull]
		public static IStrictOption<TSource> ElementAtOption<TSource>
        (
            [NotNull] [ItemNotNull] this IEnumerable<TSource> source
          , int index
        )
        {
            Preconditions.ArgumentNotNull(source, nameof(source));

            // A negative index yields None rather than an exception, which matches an index past
            // the end.
            if (index < 0) { return StrictOption.None<TSource>(); }

            // Fast path for those enumerable types that can
            // be directly indexed.
            if (source is IReadOnlyList<TSource> list)
            {
                // Count is checked before indexing so that an index past the end gives None
                // instead of the list's own out-of-range exception.
                if (index >= list.Count) { return StrictOption.None<TSource>(); }

                return StrictOption.Some(list[index]);
            }

            // Otherwise we just walk the sequence.
            foreach (var element in source)
            {
                // The index counts down once per element, so the element reached when it hits zero
                // is at the requested position. For index 2 the counter goes 2, 1, 0 and returns
                // the third element.
                if (index == 0) { return StrictOption.Some(element); }

                index--;
            }

            // If execution reaches here it is because there were not enough
            // elements in the sequence to reach the desired index.
            return StrictOption.None<TSource>();
        }

        [NotNull]
        public static IStrictOption<TSource> FirstOption<TSource>
        (
            [NotNull] [ItemNotNull] this IEnumerable<TSource> source
        )
        {
            Preconditions.ArgumentNotNull(source, nameof(source));

            // Fast path for those enumerable types that can be directly indexed.
            if (source is IReadOnlyList<TSource> list)
            {
                // An empty list gives None, so list[0] is read only when at least one element
                // exists.
                return list.Count > 0 ? StrictOption.Some(list[0]) : StrictOption.None<TSource>();
            }

            // Otherwise we need to walk the sequence to find the first element.
            using (var enumerator = source.GetEnumerator())
            {
                // The first MoveNext decides the result, and the using block disposes the
                // enumerator even though the rest of the sequence is never read.
                return enumerator.MoveNext()
                    ? StrictOption.Some(enumerator.Current)
                    : StrictOption.None<TSource>();
            }
        }

        [NotNull]
        public static IStrictOption<TSource> FirstOption<TSource>
        (
            [NotNull] [ItemNotNull] this IEnumerable<TSource> source
          , [NotNull] System.Func<TSource, bool> predicate
        )
        {
            Preconditions.ArgumentNotNull(source, nameof(source));
            Preconditions.ArgumentNotNull(predicate, nameof(predicate));

            // Walk the sequence to find the first element
            // for which the predicate returns true.
            foreach (var element in source)
            {
                // The search stops at the first match, so the predicate is never invoked on later
                // elements.
                if (predicate(element)) { return StrictOption.Some(element); }
            }

            // If execution reaches here then the sequence contains no elements
            // for which the predicate returns true.
            return StrictOption.None<TSource>();
        }

        [NotNull]
        public static IStrictOption<TSource> LastOption<TSource>
        (
            [NotNull] [ItemNotNull] this IEnumerable<TSource> source
        )
        {
            Preconditions.ArgumentNotNull(source, nameof(source));

            // Fast path for those enumerable types that can be directly indexed.
            if (source is IReadOnlyList<TSource> list)
            {
                // The last element is read by index, without enumerating, when the count is known.
                return list.Count > 0
                    ? StrictOption.Some(list[list.Count - 1])
                    : StrictOption.None<TSource>();
            }

            // Otherwise we need to walk the sequence to find the last element.
            var any = false;
            // The default value is never returned as Some, because the any flag records whether
            // any element was seen. Testing last itself would wrongly treat a legitimate zero or
            // default value as absent.
            var last = default(TSource);
            foreach (var element in source)
            {
                last = element;
                any = true;
            }

            return any ? StrictOption.Some(last) : StrictOption.None<TSource>();
        }

        [NotNull]
        public static IStrictOption<TSource> LastOption<TSource>
        (
            [NotNull] [ItemNotNull] this IEnumerable<TSource> source
          , [NotNull] System.Func<TSource, bool> predicate
        )
        {
            Preconditions.ArgumentNotNull(source, nameof(source));
            Preconditions.ArgumentNotNull(predicate, nameof(predicate));

            // Fast path for those enumerable types that can be directly indexed.
            if (source is IReadOnlyList<TSource> list)
            {
                // Walk the sequence backwards to find the last element
                // for which the predicate returns true.
                for (var i = list.Count; i > 0;)
                {
                    // The index is decremented before the read, so the reads run from Count - 1
                    // down to 0. For Count 3 they are list[2], list[1], list[0].
                    var element = list[--i];
                    if (predicate(element)) { return StrictOption.Some(element); }
                }

                // If execution reaches here then the sequence contains no elements
                // for which the predicate returns true.
                return StrictOption.None<TSource>();
            }

            // Otherwise we need to simply go with a predicate-filtered walk of the
            // sequence to find the last element.
            var any = false;
            // As in the unfiltered overload, any rather than last decides the outcome, so a
            // default-valued match still counts.
            var last = default(TSource);
            foreach (var element in source.Where(predicate))
            {
                last = element;
                any = true;
            }

            return any ? StrictOption.Some(last) : StrictOption.None<TSource>();
        }

        [NotNull]
        public static IStrictOption<TSource> SingleOption<TSource>
        (
            [NotNull] [ItemNotNull] this IEnumerable<TSource> source
        )
        {
            Preconditions.ArgumentNotNull(source, nameof(source));

            // Fast path for those enumerable types that can be directly indexed.
            if (source is IReadOnlyList<TSource> list)
            {
                // Exactly one element gives Some, zero gives None, and two or more gives a failed
                // option, not an exception.
                switch (list.Count)
                {
                    case 0:
                    {
                        return StrictOption.None<TSource>();
                    }
                    case 1:
                    {
                        return StrictOption.Some(list[0]);
                    }
                    default:
                    {
                        // The failed option also implements IStrictOption, which is why it can be
                        // returned from a method typed as IStrictOption.
                        return FallibleOption.Failed<TSource>(
                            new System.InvalidOperationException(
                                Resources.The_source_sequence_contains_more_than_one_element));
                    }
                }
            }

            // Otherwise we need to walk the sequence to check for multiple elements.
            using (var enumerator = source.GetEnumerator())
            {
                // Check to see if we get at least one element.
                if (!enumerator.MoveNext())
                {
                    // We don't actually have any elements to even consider a match,
                    // which means we can't have a Single match here, so we're done.
                    return StrictOption.None<TSource>();
                }

                // We have an element, now check to see if we have a second element, which
                // would mean we have too many.
                var candidate = enumerator.Current;
                // Only a second MoveNext is needed to detect duplicates, so the rest of a long or
                // endless sequence is never read.
                return enumerator.MoveNext()
                    ? FallibleOption.Failed<TSource>(new System.InvalidOperationException(
                        Resources.The_source_sequence_contains_more_than_one_element))
                    : StrictOption.Some(candidate);
            }
        }

        [NotNull]
        public static IStrictOption<TSource> SingleOption<TSource>
        (
            [NotNull] [ItemNotNull] this IEnumerable<TSource> source
          , [NotNull] System.Func<TSource, bool> predicate
        )
        {
            Preconditions.ArgumentNotNull(source, nameof(source));
            Preconditions.ArgumentNotNull(predicate, nameof(predicate));

            // The filtered sequence has no list fast path, so matching runs lazily and stops at
            // the second match.
            return SingleOption(source.Where(predicate));
        }
	}
}
