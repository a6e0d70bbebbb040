using System;
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
    /// <summary>
    /// Filters and sorts arrays of cached objects using flat triads of field name, operator and
    /// value, reading fields through a FieldAccessor.
    /// </summary>
    internal sealed class ObjectFilter
    {
        /// <summary>
        /// Returns the value of the named field on input; the filter treats a null result like an
        /// absent value.
        /// </summary>
        public delegate object FieldAccessor(object input, string field);

        public enum FilterOperator
        {
            Like,
            NotLike,
            // this is meant to be used on single value fields, not collections of entries
            Equal,
            NotEqual,
            LessThan,
            LessOrEqual,
            GreaterThan,
            GreaterOrEqual,
            Between, // expects filterValue to be object[2] with the lower and upper limits, in any order
            SortBy, // Sorts the result set on the given field; filterValue gives the direction (asc or desc)
            Or,  // filterValue holds nested filter criteria, of which at least one must pass
            And // filterValue holds nested filter criteria, all of which must pass
        }

        /// <summary>
        /// The input must implement IDictionaryObject; any other object gives a null from the cast
        /// and the call then throws NullReferenceException.
        /// </summary>
        internal static object DictionaryManagedObjectFieldAccessor(object input, string field)
        {
            IDictionaryObject o = input as IDictionaryObject;
            return o.Get(field);
        }

        /// <summary>
        /// Filters and sorts <code>input</code> according to <code>filterCriteria</code>, a flat list of triads:
        /// <code>fieldname1, OP1, value1 [, fieldname2, OP2, value2 ...]</code>.
        /// An object is kept when all triads pass. The Or and And operators take a nested criteria array as value,
        /// and the evaluation of that nested array decides the result of that triad.
        /// SortBy triads give the field to sort on and the direction, and are applied to the result in the given order.
        /// </summary>
        public static object[] Filter(ObjectFilter.FieldAccessor access, object[] input, params object[] filterCriteria)
        {
            // A null input gives a new empty array; an empty input is returned as the same
            // instance.
            if (input == null)
            {
                return new object[0];
            }
            if (input.Length == 0)
            {
                return input;
            }
            // With no criteria the input array itself is returned, neither copied nor sorted.
            if (filterCriteria == null)
            {
                return input;
            }
            if (filterCriteria.Length == 0)
            {
                return input;
            }
            // Criteria come in triads, so a length of 7 cannot be split and is rejected before any
            // object is tested.
            if (filterCriteria.Length % 3 != 0)
            {
                throw new global::System.InvalidProgramException(ResourceStrings.InvalidFilterCriteria);
            }

            // go over the input
            // check the filters
            // if all filters pass, add object to results
            // sort using sorters
            // return result

            for (int i = 0; i < filterCriteria.Length; i += 3)
            {
                // Only the top-level triads are checked here; a non-string field name also fails,
                // because the "as" cast gives null.
                string field = filterCriteria[i] as string;
                if (!(filterCriteria[i + 1] is ObjectFilter.FilterOperator))
                {
                    throw new global::System.InvalidProgramException(ResourceStrings.InvalidOperator);
                }
                if (field == null)
                {
                    throw new global::System.InvalidProgramException(ResourceStrings.InvalidField);
                }
            }

            // Results keep the input order until the SortBy triads reorder them.
            ArrayList results = new ArrayList();

            for (int i = 0; i < input.Length; i++)
            {
                // find out if one object passes all filters
                // pass it to the result array.
                bool passes = ObjectFilter.FilterOneObject(access, input[i], filterCriteria, ObjectFilter.FilterOperator.And);
                if (passes)
                {
                    results.Add(input[i]);
                }
            }
            // Sorting runs after filtering so only the kept objects are compared.
            ObjectFilter.SortObjects(access, results, filterCriteria);
            return (object[])results.ToArray(typeof(object));
        }

        private static void SortObjects(ObjectFilter.FieldAccessor access, ArrayList results, object[] filterCriteria)
        {
            // we collect all sort fields and directions
            // use them to collect the object fields and sort
            string sfield;
            string sdirection;

            // Sort keys keep the order of their triads: the first SortBy is the primary key and
            // later ones only break ties.
            ArrayList sortFields = new ArrayList();
            ArrayList sortDirections = new ArrayList();

            for (int i = 0; i < filterCriteria.Length; i += 3)
            {
                if ((ObjectFilter.FilterOperator)filterCriteria[i + 1] == ObjectFilter.FilterOperator.SortBy)
                {
                    sfield = (string)filterCriteria[i];
                    // The direction must be a non-empty string, because FilterSorter reads its
                    // first character.
                    sdirection = (string)filterCriteria[i + 2];

                    sortFields.Add(sfield);
                    sortDirections.Add(sdirection);
                }
            }

            if (sortFields.Count > 0)
            {
                IComparer sorter;

                // A single key uses its FilterSorter directly, without the multi-sorter wrapper.
                if (sortFields.Count == 1)
                {
                    sfield = (string)sortFields[0];
                    sdirection = (string)sortDirections[0];

                    sorter = new ObjectFilter.FilterSorter(access, sfield, sdirection);
                }
                else
                {
                    IComparer[] sorters = new IComparer[sortFields.Count];

                    for (int i = 0; i < sortFields.Count; i++)
                    {
                        sfield = (string)sortFields[i];
                        sdirection = (string)sortDirections[i];
                        sorters[i] = new ObjectFilter.FilterSorter(access, sfield, sdirection);
                    }
                    sorter = new ObjectFilter.FilterMultiSorter(sorters);
                }
                // ArrayList.Sort is not stable, so objects equal on every key may come out in any
                // order.
                results.Sort(sorter);
            }
        }

        /// <summary>
        /// Evaluates every triad against one object and combines the results with outerOp: And
        /// stops at the first failure, Or at the first success.
        /// </summary>
        private static bool FilterOneObject(ObjectFilter.FieldAccessor access, object input, object[] filterCriteria, ObjectFilter.FilterOperator outerOp)
        {
            for (int i = 0; i < filterCriteria.Length; i += 3)
            {
                // argument triad
                bool filterPasses = false;
                string featureName = filterCriteria[i] as string;
                ObjectFilter.FilterOperator op = (ObjectFilter.FilterOperator)filterCriteria[i + 1];
                object arg = filterCriteria[i + 2];
                object feature = null;

                // An empty field name skips the accessor and the operator sees a null feature; Or
                // and And triads need no field.
                if (!string.IsNullOrEmpty(featureName))
                {
                    feature = access(input, featureName);
                }

                switch (op)
                {
                    // The nested array is evaluated with this operator and its result is combined
                    // with outerOp like any other triad.
                    case ObjectFilter.FilterOperator.Or:
                    case ObjectFilter.FilterOperator.And:
                        {
                            // the nested criteria decide the result of this triad
                            filterPasses = ObjectFilter.FilterOneObject(access, input, (object[])arg, op);
                            break;
                        }

                    // A null field value fails Like, and so does a non-string filterValue.
                    case ObjectFilter.FilterOperator.Like:
                        if (feature != null)
                        {
                            string smatch = arg as string;
                            if (smatch != null)
                            {
                                string value = feature.ToString();
                                // "%" becomes ".*" and "_" becomes ".", so "A%_1" turns into
                                // "A.*.1". Other characters reach the regex unchanged and keep
                                // their regex meaning.
                                smatch = smatch.Replace("%", ".*");
                                smatch = smatch.Replace("_", ".");
                                global::System.Text.RegularExpressions.Regex regex = Velroren.Production.Engineering.Model.Infrastructure.Basics.SafeRegex.Create(smatch, global::System.Text.RegularExpressions.RegexOptions.None);
                                // IsMatch is not anchored, so the pattern can match anywhere in
                                // the value: "ab" matches "xaby".
                                filterPasses = regex.IsMatch(value);
                            }
                        }
                        break;

                    case ObjectFilter.FilterOperator.NotLike:
                        {
                            // A null field value passes NotLike, while a non-string filterValue
                            // fails it.
                            if (feature == null)
                            {
                                filterPasses = true;
                            }
                            else
                            {
                                string smatch = arg as string;
                                if (smatch != null)
                                {
                                    string value = feature.ToString();
                                    smatch = smatch.Replace("%", ".*");
                                    smatch = smatch.Replace("_", ".");
                                    global::System.Text.RegularExpressions.Regex regex = Velroren.Production.Engineering.Model.Infrastructure.Basics.SafeRegex.Create(smatch, global::System.Text.RegularExpressions.RegexOptions.None);
                                    filterPasses = regex.IsMatch(value);
                                    filterPasses = !filterPasses;
                                }
                            }
                        }

                        break;
                    case ObjectFilter.FilterOperator.NotEqual:
                        {
                            // The Equal result is worked out first and inverted at the end, so
                            // NotEqual fails when both are null and passes when only one of them
                            // is.
                            if (feature == null && arg == null)
                            {
                                // all null are equal
                                filterPasses = true;
                            }
                            else if (arg == null)
                            {
                                // not null is not null
                                filterPasses = false;
                            }
                            else if (feature == null)
                            {
                                // null is not unknown
                                filterPasses = false;
                            }
                            else
                            {
                                ICollection comp = arg as ICollection;
                                if (comp != null)
                                {
                                    // compare to each element of the collection
                                    foreach (Object val in comp)
                                    {
                                        // Comparer.Default needs values of mutually comparable
                                        // types; an int field against a long value throws
                                        // ArgumentException.
                                        if (Comparer.Default.Compare(feature, val) == 0)
                                        {
                                            filterPasses = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    filterPasses = 0 == Comparer.Default.Compare(feature, arg);
                                }
                            }
                            filterPasses = !filterPasses;
                        }

                        break;
                    case ObjectFilter.FilterOperator.Equal:
                        if (feature == null && arg == null)
                        {
                            // all null are equal
                            filterPasses = true;
                        }
                        else if (arg == null)
                        {
                            // not null is not null
                            filterPasses = false;
                        }
                        else if (feature == null)
                        {
                            // null is not unknown
                            filterPasses = false;
                        }
                        else
                        {
                            ICollection comp = arg as ICollection;
                            if (comp != null)
                            {
                                // compare to each element of the collection
                                foreach (Object val in comp)
                                {
                                    if (Comparer.Default.Compare(feature, val) == 0)
                                    {
                                        filterPasses = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                filterPasses = 0 == Comparer.Default.Compare(feature, arg);
                            }
                        }

                        break;
                    // LessThan and GreaterThan fail when either side is null, while LessOrEqual
                    // and GreaterOrEqual pass when both sides are null.
                    case ObjectFilter.FilterOperator.LessThan:
                        if (feature == null || arg == null)
                        {
                            filterPasses = false;
                        }
                        else
                        {
                            int r = Comparer.Default.Compare(feature, arg);
                            filterPasses = r < 0;
                        }

                        break;
                    case ObjectFilter.FilterOperator.LessOrEqual:
                        if (feature == null && arg == null)
                        {
                            filterPasses = true;
                        }
                        else if (feature == null || arg == null)
                        {
                            filterPasses = false;
                        }
                        else
                        {
                            int r = Comparer.Default.Compare(feature, arg);
                            filterPasses = r <= 0;
                        }

                        break;
                    case ObjectFilter.FilterOperator.GreaterThan:
                        if (feature == null || arg == null)
                        {
                            filterPasses = false;
                        }
                        else
                        {
                            int r = Comparer.Default.Compare(feature, arg);
                            filterPasses = r > 0;
                        }

                        break;
                    case ObjectFilter.FilterOperator.GreaterOrEqual:
                        if (feature == null && arg == null)
                        {
                            filterPasses = true;
                        }
                        else if (feature == null || arg == null)
                        {
                            filterPasses = false;
                        }
                        else
                        {
                            int r = Comparer.Default.Compare(feature, arg);
                            filterPasses = r >= 0;
                        }

                        break;
                    // Both limits are inclusive: with limits {10, 5} the order is swapped to
                    // 5..10, and 5, 7 and 10 all pass.
                    case ObjectFilter.FilterOperator.Between:
                        if (feature == null || arg == null)
                        {
                            filterPasses = false;
                        }
                        else
                        {
                            object[] lims = arg as object[];
                            // A filterValue that is not an object[] of exactly two elements fails
                            // every object.
                            if (lims == null || lims.Length != 2)
                            {
                                filterPasses = false;
                            }
                            else
                            {
                                filterPasses = true;

                                object lower = lims[0];
                                object upper = lims[1];

                                if (Comparer.Default.Compare(lower, upper) > 0)
                                {
                                    // force them to the proper order
                                    object swap = lower;
                                    lower = upper;
                                    upper = swap;
                                }
                                // arg[0] is the lower limit

                                int r = Comparer.Default.Compare(feature, lower);
                                if (r < 0)
                                {
                                    filterPasses = false;
                                }
                                else
                                {
                                    // arg[1] is the upper limit
                                    r = Comparer.Default.Compare(feature, upper);
                                    if (r > 0)
                                    {
                                        filterPasses = false;
                                    }
                                }
                            }
                        }

                        break;
                    // SortBy is applied in SortObjects after filtering.
                    case ObjectFilter.FilterOperator.SortBy:
                        // this is dealt with elsewhere, so it always passes
                        filterPasses = true;
                        break;
                    // Any other operator value leaves filterPasses false, so the triad fails.
                    default:
                        break;
                }

                // now we combine what we got with the operator for this group (outerOp)
                switch (outerOp)
                {
                    case ObjectFilter.FilterOperator.And:
                        {
                            // we are in an and statement, so we just try to find a "failing" condition,
                            // and return false as soon as it is met.
                            if (!filterPasses)
                            {
                                return false;
                            }

                            break;
                        }
                    case ObjectFilter.FilterOperator.Or:
                        {
                            // we are in a nested or statement
                            if (filterPasses)
                            {
                                // then we have finished our verification (the object statisfies the condition)
                                return true;
                            }

                            break;
                        }
                    default:
                        {
                            throw new global::System.ArgumentException(ResourceStrings.outerOp, "outerOp");
                        }
                }
            }

            // all triads were evaluated without an early result
            switch (outerOp)
            {
                // An empty criteria array also ends here, so an empty nested And passes.
                case ObjectFilter.FilterOperator.And:
                    {
                        // if we reached this point, all conditions were verified.
                        // so filter passes OK
                        return true;
                    }

                // An empty nested Or fails.
                case ObjectFilter.FilterOperator.Or:
                    {
                        // we got here, means all conditions have failed, since we didn't get a true results earlier.
                        return false;
                    }

                default:
                    break;
            }
            throw new global::System.ArgumentException(ResourceStrings.outerOp, "outerOp");
        }

        /// <summary>
        /// Implements a sort criteria. Passed to an Arraylist.Sort to sort a collection in the specified order.
        /// </summary>
        private class FilterSorter : global::System.Collections.IComparer
        {
            private readonly ObjectFilter.FieldAccessor m_access;
            private readonly string m_field;
            // if this is true, then the comparison is normal like in a.CompareTo(b);
            // if false, then b and a are exchanged, like in b.CompareTo(a)
            private readonly bool m_xfirst = false;

            /// <summary>
            /// Creates a sorter given a fieldname and a direction.
            /// </summary>
            /// <param name="access">the accessor used to read the field</param>
            /// <param name="fname">the name of the field used to sort</param>
            /// <param name="direction">asc | ascending | desc | descending, case insensitive</param>
            public FilterSorter(ObjectFilter.FieldAccessor access, string fname, string direction)
            {
                m_access = access;
                m_field = fname;

                // Only the first character counts: "asc", "Ascending" and "a" sort ascending, and
                // any other text sorts descending.
                m_xfirst = direction[0] == 'A' || direction[0] == 'a';
            }

            #region IComparer Members

            /// <summary>
            /// Compare method implementation.
            /// </summary>
            public int Compare(object x, object y)
            {
                // The accessor runs for both objects on every comparison, so a sort calls it many
                // times per object.
                object fx = m_access(x, m_field);
                object fy = m_access(y, m_field);

                // the exchange is done using -*-1.
                int r = Comparer.Default.Compare(fx, fy);

                if (!this.m_xfirst)
                {
                    // Negating the result reverses the order for descending sorts.
                    r *= -1;
                }

                return r;
            }

            #endregion
        }

        /// <summary>
        /// Multisorter compares a list of sorters looking for the first comparison that's not zero.
        /// </summary>
        private class FilterMultiSorter : global::System.Collections.IComparer
        {
            private readonly IComparer[] m_FieldSorters;

            /// <summary>
            /// Constructs a multisorter given a list of fieldsorters.
            /// </summary>
            /// <param name="fieldSorters">A list of IComparers. FilterSorters is the natural type.</param>
            public FilterMultiSorter(global::System.Collections.IComparer[] fieldSorters)
            {
                m_FieldSorters = fieldSorters;
            }

            #region IComparer Members

            /// <summary>
            /// Implements the compare operation.
            /// </summary>
            public int Compare(object x, object y)
            {
                // The first sorter that returns a non-zero result decides the order.
                for (int i = 0; i < m_FieldSorters.Length; i++)
                {
                    int sortEval = m_FieldSorters[i].Compare(x, y);

                    if (sortEval != 0)
                    {
                        return sortEval;
                    }
                }

                return 0;
            }

            #endregion
        }
    }
}
