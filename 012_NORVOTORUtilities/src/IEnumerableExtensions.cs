/*
 * Extension helpers over sequences: depth-first walks of tree-shaped data using an explicit stack
 * rather than recursion, filter-and-project in one pass, builders for MultiValueDictionary and
 * BiDirectionalMap, and an order-sensitive hash of a sequence. The walks and the two projection
 * helpers are lazy iterators, so no selector or predicate runs until the result is enumerated. A
 * walk expands a node's children only after that node has been handed to the consumer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Utilities
{
    public static class IEnumerableExtensions
    {
        //-------------------------------------------------------------------------------------------------------------

        public static IEnumerable<T> Traverse<T>(
            this IEnumerable<T> source,
            Func<T, IEnumerable<T>> childSelector)
        {
            // The stack is filled in source order, so the last source item pops first. Children
            // are pushed the same way, so siblings come out last-to-first: for source [A, B], B
            // and its subtree are produced before A. Nothing tracks visited nodes, so data with a
            // cycle makes the enumeration endless.
            Stack<T> stack = new Stack<T>(source);

            while (stack.Any())
            {
                var next = stack.Pop();
                yield return next;
                // The children are fetched only when the consumer asks for the next item, so
                // stopping early never calls childSelector on the node just produced.
                foreach (var child in childSelector(next))
                    stack.Push(child);
            }
        }

        public static IEnumerable<T> Traverse<T>(
            this IEnumerable<T> source,
            Func<T, IEnumerable<T>> childSelector,
            Func<T, bool> predicate)
        {
            Stack<T> stack = new Stack<T>(source);

            while (stack.Any())
            {
                var next = stack.Pop();
                // The predicate only decides what is yielded; children of a rejected node are
                // still pushed and walked, so it does not prune subtrees.
                if (predicate(next))
                    yield return next;
                foreach (var child in childSelector(next))
                    stack.Push(child);
            }
        }

        public static IEnumerable<TResult> Traverse<T, TResult>(
            this T source,
            Func<T, IEnumerable<T>> childSelector,
            Func<T, IEnumerable<TResult>> objectSelector)
        {
            // This overload starts from a single root and yields what objectSelector returns for
            // each node, in that order, before the node's children are expanded.
            Stack<T> stack = new Stack<T>();
            stack.Push(source);

            while (stack.Any())
            {
                T next = stack.Pop();

                foreach (var result in objectSelector(next))
                    yield return result;

                foreach (var child in childSelector(next))
                    stack.Push(child);
            }
        }

        public static IEnumerable<TResult> Traverse<T, TResult>(
            this T source,
            Func<T, IEnumerable<T>> childSelector,
            Func<T, IEnumerable<TResult>> objectSelector,
            Func<TResult, bool> predicate)
        {
            Stack<T> stack = new Stack<T>();
            stack.Push(source);

            while (stack.Any())
            {
                T next = stack.Pop();

                // Here the predicate tests each selected result, not the node, so every node is
                // still visited.
                foreach (var result in objectSelector(next))
                    if (predicate(result))
                        yield return result;

                foreach (var child in childSelector(next))
                    stack.Push(child);
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static IEnumerable<TResult> SelectWhere<T, TResult>(
            this IEnumerable<T> source,
            Func<T, bool> predicate,
            Func<T, TResult> selector)
        {
            // The predicate runs first, so the selector is only called for accepted items.
            foreach (var t in source)
                if (predicate(t))
                    yield return selector(t);
        }

        //-------------------------------------------------------------------------------------------------------------

        public static IEnumerable<TResult> SelectIf<T, TResult>(
            this IEnumerable<T> source,
            Func<T, TResult> selector,
            Func<TResult, bool> predicate)
        {
            foreach (var t in source)
            {
                // Unlike SelectWhere, the selector runs for every item and the predicate tests its
                // result.
                var r = selector(t);
                if (predicate(r))
                    yield return r;
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static MultiValueDictionary<TKey, TElement> ToMultiValueDictionary<TSource, TKey, TElement>(
            this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
        {
            // This method is not an iterator, so these checks throw at the call itself, while the
            // lazy helpers above fail only once enumerated.
            if (source == null) throw new ArgumentNullException("source");
            if (keySelector == null) throw new ArgumentNullException("keySelector");
            if (elementSelector == null) throw new ArgumentNullException("elementSelector");

            MultiValueDictionary<TKey, TElement> d = new MultiValueDictionary<TKey, TElement>();
            foreach (TSource element in source)
            {
                TKey key = keySelector(element);
                TElement value = elementSelector(element);
                d.Add(key, value);
            }

            return d;
        }

        //-------------------------------------------------------------------------------------------------------------

        public static BiDirectionalMap<TKey, TElement> ToBiDirectionalMap<TSource, TKey, TElement>(
            this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (keySelector == null) throw new ArgumentNullException("keySelector");
            if (elementSelector == null) throw new ArgumentNullException("elementSelector");

            BiDirectionalMap<TKey, TElement> d = new BiDirectionalMap<TKey, TElement>();
            foreach (TSource element in source)
            {
                TKey key = keySelector(element);
                TElement value = elementSelector(element);
                d.Add(key, value);
            }

            return d;
        }

        //-------------------------------------------------------------------------------------------------------------

        public static int GetAggregateHashCode<T>(this IEnumerable<T> source)
        {
            return GetAggregateHashCode(source, 17, 31);
        }

        public static int GetAggregateHashCode<T>(this IEnumerable<T> source, int seed, int factor)
        {
            int hc = seed;
            foreach (var t in source)
            {
                int nv = (t == null) ? 0 : t.GetHashCode();
                // Each step multiplies the running value by the factor, so order matters. With
                // seed 17 and factor 31, [1, 2] gives 17*31+1 = 528, then 528*31+2 = 16370, while
                // [2, 1] gives 16400. An empty sequence returns the seed. A null element adds 0,
                // the same as an element whose hash is 0. In the default unchecked context,
                // overflow wraps around instead of throwing.
                hc = hc * factor + nv;
            }

            return hc;
        }

        //-------------------------------------------------------------------------------------------------------------
    }
}
