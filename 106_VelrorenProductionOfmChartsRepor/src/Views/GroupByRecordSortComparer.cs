namespace Velroren.Production.Ofm.Charts.Report.Views
{
    using System.Collections;
    using System.Linq;
    using System.Windows.Markup;
    using Infragistics.Windows.Controls;
    using Infragistics.Windows.DataPresenter;

    /// <summary>
    /// Sorts grid group rows by the value of the sorted column in each group's single child record.
    /// Any pair it cannot compare counts as equal (0), so their order is left to the grid.
    /// </summary>
    public class GroupByRecordSortComparer : MarkupExtension, IComparer
    {
        /// <summary>
        /// This is used to determine how this class is used - in this case it returns the comparer
        /// </summary>
        /// <param name="serviceProvider"></param>
        /// <returns></returns>
        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            // Used as a markup extension so XAML can create and assign this comparer inline.
            return this;
        }

        /// <summary>
        /// Perform the sorting operation - this is the implementation of the IComparer
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            if (x is GroupByRecord first && y is GroupByRecord second)
            {
                if (first.DataPresenter is XamDataGrid dataGrid)
                {
                    SortStatus sortDirection = SortStatus.None;
                    int sortCriteria = -1;

                    // where current direction and field that was last sorted can be found
                    if (first.FieldLayout is FieldLayout fieldLayout)
                    {
                        // Only the group's own layout is searched; the break stops at its first
                        // sorted field.
                        foreach (Field field in fieldLayout.Fields)
                        {
                            if (field.SortStatus != SortStatus.None)
                            {
                                sortDirection = field.SortStatus;
                                sortCriteria = field.Index;
                                break;
                            }
                        }
                    }

                    // if there is no sort done, nothing to do
                    if (sortDirection == SortStatus.None)
                    {
                        return 0;
                    }

                    // if do not know the field we sorted on then drop out without sorting
                    if (sortCriteria == -1)
                    {
                        return 0;
                    }

                    // groups, with child records, can not be compared
                    if ((first.ChildRecords)?.Count != 1)
                    {
                        return 0;
                    }
                    if ((second.ChildRecords)?.Count != 1)
                    {
                        return 0;
                    }

                    // The current records - one for each, the comparer is run once for each group at any time
                    DataRecord firstRecord = first.ChildRecords.First() as DataRecord;
                    DataRecord secondRecord = second.ChildRecords.First() as DataRecord;
                    if (firstRecord == null)
                    {
                        return 0;
                    }
                    if (secondRecord == null)
                    {
                        return 0;
                    }

                    // all possible options for all the fields in the grid

                    object firstValue = firstRecord.Cells[sortCriteria].ConvertedValue;
                    object secondValue = secondRecord.Cells[sortCriteria].ConvertedValue;

                    // Both values must have the same runtime type; an int against a double, or a
                    // null value, falls through to return 0.
                    if (firstValue is int && secondValue is int)
                    {
                        if ((int)firstValue > (int)secondValue)
                        {
                            // Descending just flips the sign, e.g. 5 vs 3 gives 1 when ascending
                            // and -1 when descending.
                            return sortDirection == SortStatus.Ascending ? 1 : -1;
                        }

                        if ((int)firstValue < (int)secondValue)
                        {
                            return sortDirection == SortStatus.Ascending ? -1 : 1;
                        }
                    }

                    if (firstValue is double && secondValue is double)
                    {
                        // A NaN on either side counts as equal, so those groups keep the grid's
                        // order instead of breaking the ordering.
                        if (double.IsNaN((double)firstValue) || double.IsNaN((double)secondValue))
                        {
                            return 0; // exit - cannot sort on NaN
                        }


                        if ((double)firstValue > (double)secondValue)
                        {
                            return sortDirection == SortStatus.Ascending ? 1 : -1;
                        }

                        if ((double)firstValue < (double)secondValue)
                        {
                            return sortDirection == SortStatus.Ascending ? -1 : 1;
                        }
                    }

                    if (firstValue is string && secondValue is string)
                    {
                        // Strings are compared ignoring case under the invariant culture, so "abc"
                        // and "ABC" count as equal.
                        if (string.Compare((string)firstValue, (string)secondValue, System.StringComparison.InvariantCultureIgnoreCase) > 0)
                        {
                            return sortDirection == SortStatus.Ascending ? 1 : -1;
                        }

                        if (string.Compare((string)firstValue, (string)secondValue, System.StringComparison.InvariantCultureIgnoreCase) < 0)
                        {
                            return sortDirection == SortStatus.Ascending ? -1 : 1;
                        }
                    }

                    if (firstValue is System.DateTime && secondValue is System.DateTime)
                    {
                        if ((System.DateTime)firstValue > (System.DateTime)secondValue)
                        {
                            return sortDirection == SortStatus.Ascending ? 1 : -1;
                        }

                        if ((System.DateTime)firstValue < (System.DateTime)secondValue)
                        {
                            return sortDirection == SortStatus.Ascending ? -1 : 1;
                        }
                    }
                }
            }

            // Equal values and any type not handled above end up here as 0.
            return 0;
        }

    }
}
