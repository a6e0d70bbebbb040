/*
 * Splits a collection into groups of items that a caller-supplied predicate treats as equivalent,
 * then sorts each group with a caller-supplied comparer. Partition copies the input into an array.
 * For each item not yet taken, it gathers every later untaken item equivalent to it and nulls the
 * taken slots in the copy so they are skipped. Groups come out in the order of their first
 * members.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    [ExcludeFromCodeCoverage]
    internal class Partitioner<T> where T : class
    {
        #region Fields

        /// <summary>
        /// Each item is compared only against a group's first item, so equivalence need not be
        /// transitive. Example: with A~B and B~C but not A~C, the input A, B, C gives the groups
        /// [A, B] and [C].
        /// </summary>
        readonly Func<T, T, bool> _binaryPredicate;
        readonly IComparer<T> _priorityComparer;

        #endregion

        #region Constructors

        internal Partitioner(Func<T, T, bool> binaryPredicate, IComparer<T> priorityComparer)
        {
            ArgumentValidation.CheckForNullReference(binaryPredicate, nameof(binaryPredicate));
            ArgumentValidation.CheckForNullReference(priorityComparer, nameof(priorityComparer));

            _binaryPredicate = binaryPredicate;
            _priorityComparer = priorityComparer;
        }

        #endregion

        #region Methods
        internal IEnumerable<IEnumerable<T>> Partition(IEnumerable<T> inputCollection)
        {
            ArgumentValidation.CheckForNullReference(inputCollection, nameof(inputCollection));

            var output = new List<List<T>>();
            // Only the copy is written to, so the caller's collection is left unchanged, and null
            // inputs are skipped like taken items.
            var array = inputCollection.ToArray();
            for (var idx = 0; idx < array.Length; idx++)
            {
                var currentItem = array[idx];
                if (HasElementBeenHandled(currentItem)) continue;
                var group = CreateGroup();
                group.Add(currentItem);
                for (var nextIdx = idx + 1; nextIdx < array.Length; ++nextIdx)
                {
                    var nextItem = array[nextIdx];
                    if (HasElementBeenHandled(nextItem)) continue;
                    var areItemsEquivalent = AreElementsEquivalent(currentItem, nextItem);
                    if (areItemsEquivalent)
                    {
                        group.Add(nextItem);
                        MarkElementAsHandled(array, nextIdx);
                    }
                }

                AddGroupToResultIfNonEmpty(group, output);
            }

            return SortElementsInGroups(output);
        }

        static void AddGroupToResultIfNonEmpty(List<T> group, List<List<T>> result)
        {
            if (group.Count > 0)
                result.Add(group);
        }

        static bool HasElementBeenHandled(T item)
        {
            // default(T) is null for a class, so null marks a taken slot.
            return (object)item == null;
        }

        static void MarkElementAsHandled(T[] array, int index)
        {
            array[index] = default(T);
        }

        static List<T> CreateGroup()
        {
            return new List<T>();
        }

        IEnumerable<IEnumerable<T>> SortElementsInGroups(IEnumerable<List<T>> groups)
        {
            foreach (var group in groups)
            {
                // List.Sort works in place and is not stable, so items of equal priority may
                // change order.
                group.Sort(_priorityComparer);
            }

            return groups;
        }
        bool AreElementsEquivalent(T item, T otherItem)
        {
            return _binaryPredicate(item, otherItem);
        }
        #endregion

    }
}
