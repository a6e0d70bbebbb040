/*
 * Extension methods over ADO.NET types that read typed values from DataRows, reshape DataTables,
 * render them as text or HTML, and build or expand SQL text for commands. The row readers differ
 * in whether they throw or fall back to a default on DBNull or a missing column. The reshaping
 * methods either return a new table (Coalesce, Pivot) or change the one passed in (column and row
 * sorting, deletion, type coercion). PivotVariableRowsToColumns chains several of them: it
 * rewrites the source table, pivots it, adds and orders columns, and tags column names with units.
 * Those names have the form name, newline, [units], and GetUnits, GetPropertyType, ToHtml and the
 * text renderers parse them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Oracle.ManagedDataAccess.Client;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using NORVOTOR.Data.Display;
using NORVOTOR.Utilities;
using TypeExtensions = NORVOTOR.Utilities.TypeExtensions;


namespace NORVOTOR.Data
{
    /// <summary>
    /// The only state is the shared newline separator array, and every public method takes its
    /// target as a 'this' parameter, so the mutating ones change the caller's table directly.
    /// </summary>
    public static class SystemDataExtensions
    {
        /// <summary>
        /// Returns the first table of the set, or null when the set is null, has no table
        /// collection or has no tables; GetQueryDiagnostics relies on that null instead of an
        /// exception.
        /// </summary>
        public static DataTable GetDataTable(this DataSet dataSet)
        {
            if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0)
            {
                return dataSet.Tables[0];
            }

            return null;
        }

        /// <summary>
        /// Reads the first cell of the first row of the second table as a string. Any missing piece
        /// (a null set, fewer than two tables, or a plan table with no rows or columns) leaves the
        /// result as the empty string, never null.
        /// </summary>
        public static string GetQueryPlan(this DataSet dataSet)
        {
            var result = string.Empty;

            // If the query was executes as a .tap file, this
            // table was the SET STATISTICS PROFILE ON diagnostic table.
            if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 1)
            {
                var planDataTable = dataSet.Tables[1];
                if (planDataTable.Rows.Count > 0 && planDataTable.Columns.Count > 0)
                {
                    result = planDataTable.Rows[0].Field<string>(0);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a readable report for a loaded result set. When row errors exist it lists each
        /// error row, its full item array and every column that carries a column error. Otherwise
        /// it reports the data of the table's last row. It returns null for a null set or table, an
        /// empty table, or any exception raised while building the text; the exception message goes
        /// only to the trace output.
        /// </summary>
        public static string GetQueryDiagnostics(this DataSet dataSet)
        {
            try
            {
                var dataTable = dataSet.GetDataTable();
                // GetErrors returns the rows whose HasErrors flag is set. A null table
                // short-circuits here, so the later branches can test for null.
                var dataRowErrors = dataTable != null ? dataTable.GetErrors() : null;

                if (dataRowErrors != null && dataRowErrors.Length > 0)
                {
                    // For errors, return all of the row errors with data or 
                    // the data of the last successful row.
                    var diagnostics = new StringBuilder();
                    // Separator flag: a blank line is written before every error block except the
                    // first.
                    var includeSeperator = false;

                    foreach (var dataRow in dataRowErrors)
                    {
                        if (includeSeperator)
                        {
                            diagnostics.AppendLine();
                        }

                        diagnostics.AppendFormatLine("Row error: {0}", dataRow.RowError);                        
                        if (dataRow.ItemArray != null)
                        {
                            // ArrayFunctions.ToString formats the whole item array on one line.
                            // The per-column pass below adds detail only for columns where
                            // GetColumnError is non-empty.
                            var rowData = ArrayFunctions.ToString<object>(dataRow.ItemArray);
                            diagnostics.AppendFormatLine("Row data: {0}", rowData);    

                            foreach (DataColumn dataCol in dataTable.Columns)
                            {
                                var columnError = dataRow.GetColumnError(dataCol);
                                if (!string.IsNullOrEmpty(columnError))
                                {
                                    diagnostics.AppendFormatLine("[{0}] error: {1}", dataCol.ColumnName, columnError);
                                    diagnostics.AppendFormatLine("[{0}] data: {1}", dataCol.ColumnName, dataRow[dataCol]);
                                }
                            }
                        }

                        includeSeperator = true;
                    }

                    return diagnostics.ToString();
                }
                else if (dataTable != null)
                {
                    // With no row errors, the last row is reported as the last successful one.
                    // LastOrDefault yields null for an empty table, which falls through to the
                    // null return.
                    var row = dataTable.AsEnumerable().LastOrDefault();
                    if (row != null && row.ItemArray != null)
                    {
                        var rowData = ArrayFunctions.ToString<object>(row.ItemArray);
                        return string.Format("Data of last successful row: {0}", rowData);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while describing the data is traced and turned into a null result
                // rather than propagated.
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// A DBNull cell yields the empty string. An ordinal outside the table's columns still
        /// makes IsNull throw.
        /// </summary>
        public static string GetStringValue(this DataRow dataRow, int columnOrdinal)
        {
            if (dataRow.IsNull(columnOrdinal))
                return string.Empty;

            return dataRow[columnOrdinal].ToString();
        }

        /// <summary>
        /// The by-name overload also returns the empty string when the column does not exist, so it
        /// works on schemas that lack the column.
        /// </summary>
        public static string GetStringValue(this DataRow dataRow, string columnName)
        {
            if (!dataRow.Table.Columns.Contains(columnName) || dataRow.IsNull(columnName))
                return string.Empty;

            return dataRow[columnName].ToString();
        }

        /// <summary>
        /// There is no null check: Convert.ToInt32 throws InvalidCastException on DBNull. It rounds
        /// fractional values half to even, so a double 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int GetIntValue(this DataRow dataRow, int columnOrdinal)
        {
            return Convert.ToInt32(dataRow[columnOrdinal]);
        }

        public static int GetIntValue(this DataRow dataRow, string columnName)
        {
            return Convert.ToInt32(dataRow[columnName]);
        }

        /// <summary>
        /// DBNull gives defaultValue. The ordinal must still be valid, or IsNull throws.
        /// </summary>
        public static int GetIntValueOrDefault(this DataRow dataRow, int columnOrdinal, int defaultValue)
        {
            if (dataRow.IsNull(columnOrdinal))
                return defaultValue;

            return Convert.ToInt32(dataRow[columnOrdinal]);
        }

        /// <summary>
        /// An absent column or a DBNull cell gives defaultValue; any other value converts as in
        /// GetIntValue.
        /// </summary>
        public static int GetIntValueOrDefault(this DataRow dataRow, string columnName, int defaultValue)
        {
            if (!dataRow.Table.Columns.Contains(columnName) || dataRow.IsNull(columnName))
                return defaultValue;

            return Convert.ToInt32(dataRow[columnName]);
        }

        /// <summary>
        /// Same contract as GetIntValue but through Convert.ToInt64: DBNull throws, and other
        /// numeric values are widened or rounded to a long.
        /// </summary>
        public static long GetLongValue(this DataRow dataRow, int columnOrdinal)
        {
            return Convert.ToInt64(dataRow[columnOrdinal]);
        }

        /// <summary>
        /// DBNull gives defaultValue; any other value goes through Convert.ToInt64.
        /// </summary>
        public static long GetLongValueOrDefault(this DataRow dataRow, int columnOrdinal, long defaultValue)
        {
            if (dataRow.IsNull(columnOrdinal))
                return defaultValue;

            return Convert.ToInt64(dataRow[columnOrdinal]);
        }

        public static long GetLongValue(this DataRow dataRow, string columnName)
        {
            return Convert.ToInt64(dataRow[columnName]);
        }

        /// <summary>
        /// An absent column or a DBNull cell gives defaultValue.
        /// </summary>
        public static long GetLongValueOrDefault(this DataRow dataRow, string columnName, long defaultValue)
        {
            if (!dataRow.Table.Columns.Contains(columnName) || dataRow.IsNull(columnName))
                return defaultValue;

            return Convert.ToInt64(dataRow[columnName]);
        }

        public static double GetDoubleValue(this DataRow dataRow, int columnOrdinal)
        {
            return Convert.ToDouble(dataRow[columnOrdinal]);
        }

        /// <summary>
        /// Here defaultValue is optional and defaults to 0.0, unlike the by-name overload.
        /// PivotVariableRowsToColumns passes -32767 and treats that result as "no value".
        /// </summary>
        public static double GetDoubleValueOrDefault(this DataRow dataRow, int columnOrdinal, double defaultValue = default(double))
        {
            if (dataRow.IsNull(columnOrdinal))
                return defaultValue;

            return Convert.ToDouble(dataRow[columnOrdinal]);
        }

        public static double GetDoubleValue(this DataRow dataRow, string columnName)
        {
            return Convert.ToDouble(dataRow[columnName]);
        }

        /// <summary>
        /// An absent column or a DBNull cell gives defaultValue.
        /// </summary>
        public static double GetDoubleValueOrDefault(this DataRow dataRow, string columnName, double defaultValue)
        {
            if (!dataRow.Table.Columns.Contains(columnName) || dataRow.IsNull(columnName))
                return defaultValue;

            return Convert.ToDouble(dataRow[columnName]);
        }

        /// <summary>
        /// Converts the cell with Convert.ChangeType to the type that
        /// TypeExtensions.GetUnderlyingType returns for T, then casts the boxed result to T.
        /// DBNull, or a value that cannot be converted, makes ChangeType throw.
        /// </summary>
        public static T GetValue<T>(this DataRow dataRow, int columnOrdinal)
        {
            object value = dataRow[columnOrdinal];
            return (T)Convert.ChangeType(value, TypeExtensions.GetUnderlyingType(typeof(T)));
        }

        /// <summary>
        /// DBNull short-circuits to defaultValue (default(T) when omitted) before any conversion is
        /// tried.
        /// </summary>
        public static T GetValueOrDefault<T>(this DataRow dataRow, int columnOrdinal, T defaultValue = default(T))
        {
            if (dataRow.IsNull(columnOrdinal))
                return defaultValue;

            object value = dataRow[columnOrdinal];
            return (T)Convert.ChangeType(value, TypeExtensions.GetUnderlyingType(typeof(T)));
        }

        /// <summary>
        /// By-name form of GetValue&lt;T&gt;; a missing column throws from the DataRow indexer.
        /// </summary>
        public static T GetValue<T>(this DataRow dataRow, string columnName)
        {
            object value = dataRow[columnName];
            return (T)Convert.ChangeType(value, TypeExtensions.GetUnderlyingType(typeof(T)));
        }

        /// <summary>
        /// An absent column or a DBNull cell yields defaultValue, so optional columns can be read
        /// without checking the schema first.
        /// </summary>
        public static T GetValueOrDefault<T>(this DataRow dataRow, string columnName, T defaultValue = default(T))
        {
            if (!dataRow.Table.Columns.Contains(columnName) || dataRow.IsNull(columnName))
                return defaultValue;

            object value = dataRow[columnName];
            return (T)Convert.ChangeType(value, TypeExtensions.GetUnderlyingType(typeof(T)));
        }

        /// <summary>
        /// Fills an array in the order of columnOrdinals, converting each cell with ChangeType
        /// straight to T. An empty list gives an empty array, and DBNull cells throw.
        /// </summary>
        public static T[] GetValues<T>(this DataRow dataRow, IList<int> columnOrdinals)
        {
            int count = columnOrdinals.Count;
            T[] values = new T[count];
            for (int i = 0; i < count; i++)
            {
                int ordinal = columnOrdinals[i];
                object value = dataRow[ordinal];
                values[i] = (T)Convert.ChangeType(value, typeof(T));
            }
            return values;
        }

        /// <summary>
        /// Name-based counterpart of the ordinal GetValues; each name must exist in the table.
        /// </summary>
        public static T[] GetValues<T>(this DataRow dataRow, IList<string> columnNames)
        {
            int count = columnNames.Count;
            T[] values = new T[count];
            for (int i = 0; i < count; i++)
            {
                string colName = columnNames[i];
                object value = dataRow[colName];
                values[i] = (T)Convert.ChangeType(value, typeof(T));
            }
            return values;
        }

        /// <summary>
        /// defaultValues is index-parallel to columnOrdinals. The default at position i is read
        /// only when the cell at columnOrdinals[i] is DBNull, so the list needs an entry for every
        /// position whose cell can be null.
        /// </summary>
        public static T[] GetValuesOrDefaults<T>(this DataRow dataRow, IList<int> columnOrdinals, IList<T> defaultValues)
        {
            int count = columnOrdinals.Count;
            T[] values = new T[count];
            for (int i = 0; i < count; i++)
            {
                int ordinal = columnOrdinals[i];
                if (dataRow.IsNull(ordinal))
                {
                    values[i] = defaultValues[i];
                }
                else
                {
                    object value = dataRow[ordinal];
                    values[i] = (T)Convert.ChangeType(value, typeof(T));
                }
            }
            return values;
        }

        /// <summary>
        /// Name-based counterpart. Unlike GetValueOrDefault, it does not tolerate a missing column,
        /// because IsNull(name) throws for one.
        /// </summary>
        public static T[] GetValuesOrDefaults<T>(this DataRow dataRow, IList<string> columnNames, IList<T> defaultValues)
        {
            int count = columnNames.Count;
            T[] values = new T[count];
            for (int i = 0; i < count; i++)
            {
                string colName = columnNames[i];
                if (dataRow.IsNull(colName))
                {
                    values[i] = defaultValues[i];
                }
                else
                {
                    object value = dataRow[colName];
                    values[i] = (T)Convert.ChangeType(value, typeof(T));
                }
            }
            return values;
        }

        /// <summary>Coalesces columns of a DataTable into one column</summary>
        /// <param name="sourceDataTable">The source data table.</param>
        /// <param name="targetColumnName">Coalesce to column name.</param>
        /// <param name="sourceColumnNames">The source column names.</param>
        public static DataTable Coalesce(this DataTable sourceDataTable, string targetColumnName,
            params string[] sourceColumnNames)
        {
            // Delegates to the predicate overload with a predicate that accepts the first
            // non-DBNull cell. Each row therefore gets the value of the first named column, in
            // argument order, that holds data.
            return Coalesce(sourceDataTable, targetColumnName,
                (DataRow row, int ordinal, ref object value) =>
                {
                    if (row.IsNull(ordinal)) return false;

                    // Writing through the ref parameter hands the chosen cell back to the loop in
                    // the other overload.
                    value = row[ordinal];
                    return true;
                },
                sourceColumnNames);
        }

        /// <summary>Coalesces columns of a DataTable into one column</summary>
        /// <param name="sourceDataTable">The source data table.</param>
        /// <param name="targetColumnName">Coalesce to column name.</param>
        /// <param name="predicate">The filter to resolve which row should be used as the coalesce value.</param>
        /// <param name="sourceColumnNames">The source column names.</param>
        public static DataTable Coalesce(this DataTable sourceDataTable,
            string targetColumnName, CoalesceFunc predicate, params string[] sourceColumnNames)
        {
            // A table with no columns is returned as is, not copied. The same happens below when
            // none of the named columns exists, so callers can get back the very instance they
            // passed in.
            if (sourceDataTable.Columns.Count == 0) return sourceDataTable;

            // Validate the source column names, get the ordinals and types, 
            // and find the first index for insert for coalesced column.
            Type coalesceType = null;
            // ordinalList keeps the source ordinals in argument order, which decides precedence
            // when several columns hold a value. Unknown names are skipped silently.
            var ordinalList = new List<int>();
            var coalesceList = new List<DataColumn>();
            // Smallest ordinal among the coalesced columns; the target column goes there. Example:
            // for columns A, B, C, D, coalescing D and B into X gives A, X, C.
            int minOrd = Int32.MaxValue;
            for (int i = 0; i < sourceColumnNames.Length; ++i)
            {
                string sourceColumnName = sourceColumnNames[i];
                DataColumn sourceColumn = sourceDataTable.Columns[sourceColumnName];

                // Find matching ordinals from data table.
                if (sourceColumn != null)
                {
                    int ord = sourceColumn.Ordinal;
                    ordinalList.Add(ord);
                    coalesceList.Add(sourceColumn);

                    // Keep track of earlist ord to insert coalsced data.
                    if (ord < minOrd)
                    {
                        minOrd = ord;
                    }

                    // Try to standardize the data type of the coalesced column. 
                    var colType = sourceColumn.DataType;
                    // The first column's DataType is kept while all others match it; any mismatch
                    // widens the target to object. So int with int stays int, and int with string
                    // becomes object.
                    if (null == coalesceType)
                    {
                        coalesceType = colType;
                    }
                    else if (coalesceType != colType)
                    {
                        coalesceType = typeof (object);
                    }
                }
            }

            // Validate there's anything to do.
            if (coalesceList.Count == 0)
            {
                return sourceDataTable;
            }

            // Get a copy of the source.
            var result = sourceDataTable.Copy();
            // Copy keeps row order, so result row i below corresponds to source row i. Values are
            // read from the untouched source, because the coalesced columns are removed from the
            // copy.
            result.BeginLoadData();

            // Delete all the columns that are being coalesced and insert the target column in the first one.
            foreach (DataColumn colToDelete in coalesceList)
            {
                string colName = colToDelete.ColumnName;
                result.Columns.Remove(colName);
            }
            // Removing the columns first and then moving the new column to minOrd works because
            // none of the removals touches a column before minOrd.
            result.Columns.Add(targetColumnName, coalesceType).SetOrdinal(minOrd);

            // Add the coalesced values.
            int rowCount = sourceDataTable.Rows.Count;
            for (int i = 0; i < rowCount; ++i)
            {
                var sourceRow = sourceDataTable.Rows[i];
                // Stays DBNull when the predicate accepts no column, so a row whose coalesced
                // cells are all null gets a null target cell.
                object coalesceValue = DBNull.Value;

                // Find the first non-null 
                foreach (int ordinal in ordinalList)
                {
                    // Stops at the first column the predicate accepts. Whatever the predicate last
                    // wrote through the ref parameter becomes the cell value.
                    if (predicate(sourceRow, ordinal, ref coalesceValue))
                    {
                        break;
                    }
                }

                var resultRow = result.Rows[i];
                resultRow.BeginEdit();
                resultRow[minOrd] = coalesceValue;
                // AcceptChanges ends the edit begun by BeginEdit and commits the row, leaving it
                // Unchanged.
                resultRow.AcceptChanges();
            }

            result.AcceptChanges();

            return result;
        }

        /// <summary>Pivots the data in a DataTable</summary>
        /// <param name="sourceDataTable">The source data table.</param>
        /// <param name="pivotColumnName">The name of the pivoted column to create.</param>
        /// <param name="pivotValueName">The name of the column whose values will become the pivoted column's values.</param>
        /// <param name="pivotedSortOrder">An optional sort order for the pivoted column.</param>
        /// <param name="flexColumnName">A column common among the pivoted rows which can be flexible, and be used as the key to merge pivoted rows.</param>
        /// <param name="mergeColumnName">Merge pivoted rows that have the same value in this column.</param>
        public static DataTable Pivot(this DataTable sourceDataTable,
            string pivotColumnName, string pivotValueName,
            SortOrder pivotedSortOrder = SortOrder.None,
            string flexColumnName = null, string mergeColumnName = null)
        {
            // Every column except the pivot and value columns forms a key. Each distinct key
            // becomes one result row, and each distinct pivot value becomes a new column holding
            // the matching value cells. Example: over columns Name, Var, Val, rows (A, x, 1), (A,
            // y, 2), (B, x, 3) pivoted on Var and Val give columns Name, x, y with rows (A, 1, 2)
            // and (B, 3, null).
            if (sourceDataTable.Columns.Count == 0)
            {
                return sourceDataTable;
            }

            // Validate the source column names, get the ordinals and types.
            var pivotColumn = sourceDataTable.Columns[pivotColumnName];
            if (pivotColumn == null)
            {
                throw new InvalidOperationException("Invalid pivot column: " + pivotColumnName);
            }

            var pivotValueColumn = sourceDataTable.Columns[pivotValueName];
            if (pivotValueColumn == null)
            {
                throw new InvalidOperationException("Invalid value column: " + pivotValueName);
            }
            // Fallback type for pivoted columns whose cells are all null or hold more than one
            // runtime type.
            var pivotValueDataType = pivotValueColumn.DataType;

            // Get the list of column names for the new columns (excludes pivot and value columns).
            var pkNames = sourceDataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            pkNames.Remove(pivotColumnName);
            pkNames.Remove(pivotValueName);
            // pkNameArray holds the key columns in source order. ToTable with distinct set to true
            // then builds one result row per distinct combination of their values, without the
            // pivot and value columns.
            var pkNameArray = pkNames.ToArray();

            // Create a result table that is distinct on the pk list.
            DataTable result = sourceDataTable.DefaultView.ToTable(true, pkNameArray);
            
            // Get the list of values for the new columns to be created, taking into account sort order.
            Func<DataRow, string> colNameCoalesce = r => r[pivotColumnName].ToString();
            // Pivot values become column names through ToString, so values of different types that
            // print alike share a column. DBNull prints as the empty string and is caught by the
            // check below.
            IEnumerable<string> spltCols = sourceDataTable.AsEnumerable().Select(colNameCoalesce).Distinct();
            if (SortOrder.Ascending == pivotedSortOrder)
            {
                // Without an explicit order, the columns follow Distinct's first-seen order over
                // the source rows.
                spltCols = spltCols.OrderBy(r => r);
            }
            else if (SortOrder.Descending == pivotedSortOrder)
            {
                spltCols = spltCols.OrderByDescending(r => r);
            }

            // Validate that the values do not contain empty strings.
            var splitColList = spltCols.ToList();
            if (splitColList.Contains(string.Empty))
            {
                throw new InvalidOperationException(pivotColumnName + " contains empty values, cannot pivot.");
            }

            // Maps each pivot value to the runtime type of its non-null value cells when that type
            // is unique, and otherwise to the value column's DataType. A pivot value whose cells
            // are all null gets no entry here.
            var columnDataTypeMap = sourceDataTable.AsEnumerable()
                .Where(dataRow => !dataRow.IsNull(pivotValueName))
                .GroupBy(dataRow => dataRow[pivotColumnName].ToString(), dataRow => dataRow[pivotValueName].GetType()) 
                .Select(colTypeGroup => new { ColumnName = colTypeGroup.Key, ColumnTypes = colTypeGroup.Distinct().ToArray() })
                .ToDictionary(key => key.ColumnName, 
                    element => (element.ColumnTypes.Length == 1) ? element.ColumnTypes.First() : pivotValueDataType);

            // Create the new pivoted columns.
            foreach (string newColumnName in splitColList)
            {
                Type newColumnType;
                // Pivot values with no recorded type, such as those whose value cells are all
                // null, take the value column's type.
                if (!columnDataTypeMap.TryGetValue(newColumnName, out newColumnType) || newColumnType == typeof(DBNull))
                {
                    newColumnType = pivotValueDataType;
                }

                // A pivot value equal to a key column name makes Columns.Add throw
                // DuplicateNameException.
                result.Columns.Add(newColumnName, newColumnType);
            }

            // Cache pk column ordinals.
            var pkOrdinals = new int[pkNameArray.Length];
            var pkResultOrdinals = new int[pkNameArray.Length];
            for (var i = 0; i < pkNameArray.Length; ++i)
            {
                // pkOrdinals index the source row and pkResultOrdinals the result row, both in
                // pkNameArray order, so position i of a key array refers to the same column on
                // both sides.
                pkOrdinals[i] = sourceDataTable.Columns[pkNameArray[i]].Ordinal;
                pkResultOrdinals[i] = result.Columns[pkNameArray[i]].Ordinal;
            }

            // If a flex column was specified, get its ordinal.
            int flexColumnOrdinal = -1;
            // The flex column is looked up in the result table, so it must be one of the key
            // columns; naming the pivot or value column here throws.
            if (!string.IsNullOrEmpty(flexColumnName))
            {
                var flexColumn = result.Columns[flexColumnName];
                if (flexColumn == null)
                {
                    throw new InvalidOperationException("Invalid flex column: " + flexColumnName);
                }

                flexColumnOrdinal = flexColumn.Ordinal;
            }

            // If a merge column was specified, get its ordinal.
            Dictionary<object[], DataRow> mergeMap = null;
            // mergeMap is created only when a merge column is given. Without a comparer it is
            // keyed by array reference, which is enough because the later lookups reuse the very
            // arrays stored in it.
            int mergeColumnOrdinal = -1;
            if (!string.IsNullOrEmpty(mergeColumnName))
            {
                var mergeColumn = result.Columns[mergeColumnName];
                if (mergeColumn == null)
                {
                    throw new InvalidOperationException("Invalid merge column: " + mergeColumnName);
                }

                mergeColumnOrdinal = mergeColumn.Ordinal;
                mergeMap = new Dictionary<object[], DataRow>();
            }

            // Build a delegate for matching rows in the result table. 
            // This matcher behaves as an outer join of the pk values.
            var rowMatcher = new Func<DataRow, object[], bool>((r, v) =>
            {
                // Compares result row r with key array v column by column. Equal values match. On
                // the flex column, a null on either side also matches. On the merge column, any
                // difference is allowed and the key's value is remembered. Any other difference
                // rejects the row.
                object mergeValue = null;
                bool mergeDiffers = false;
                for (int i = 0; i < v.Length; ++i)
                {
                    int ordinal = pkResultOrdinals[i];
                    object colValue = r[ordinal];
                    object rowValue = v[i];
                    if (!object.Equals(colValue, rowValue))
                    {
                        if (flexColumnOrdinal == ordinal)
                        {
                            // If the result value is null, then it's a match.
                            if (DBNull.Value == colValue) continue;

                            // If the result is not null and the row value is null, then it's a match.
                            if (DBNull.Value != rowValue) return false;

                            continue;
                        }
                        else if (mergeColumnOrdinal == ordinal)
                        {
                            // Take the row's value for the merge column and remember the row.
                            // Note that merged rows are not only contiguous, so must use a dictionary to look it up later.
                            mergeValue = rowValue;
                            mergeDiffers = true;

                            continue;
                        }

                        return false;
                    }
                }

                // Side effect: a match that differed on the merge column overwrites that cell of r
                // with the key's value and records r as the row for this key, so the matcher both
                // tests and updates.
                if (mergeDiffers)
                {
                    r[mergeColumnOrdinal] = mergeValue;
                    if (!mergeMap.ContainsKey(v))
                    {
                        mergeMap.Add(v, r);
                    }
                }

                return true;
            });

            // Create a data row object array comparer for a queriable enumerable over the result table.
            var columnUniqueKeyComparer = new ObjectArrayComparer();
            // query enumerates result lazily, so each First or Where call below rescans the
            // current rows.
            EnumerableRowCollection<DataRow> query = result.AsEnumerable();
            // rowUpdateMap uses ObjectArrayComparer, so source rows with equal key values share a
            // cache entry and reach the same target row without another scan.
            var rowUpdateMap = new Dictionary<object[], DataRow>(columnUniqueKeyComparer);
            result.BeginLoadData();

            // Iterate the source table.
            foreach (DataRow sourceRow in sourceDataTable.Rows)
            {
                Func<int, object> predicate = (colOrd) => sourceRow[colOrd];
                // Key values for this source row, in pkNameArray order, lining up with
                // pkResultOrdinals.
                var colValues = pkOrdinals.Select(predicate).ToArray();

                // Look up the new column values in the pivoted result.
                DataRow targetRow = null;
                if (!rowUpdateMap.TryGetValue(colValues, out targetRow))
                {
                    // If matching row not cached, then find it in the result.
                    targetRow = query.First(r => rowMatcher(r, colValues));
                    // First takes the earliest result row the matcher accepts and throws
                    // InvalidOperationException if none does. BeginEdit keeps the row open until
                    // the AcceptChanges pass after the loop.
                    targetRow.BeginEdit();
                    rowUpdateMap.Add(colValues, targetRow);
                }

                // Set the pivoted value.
                string colName = sourceRow[pivotColumnName].ToString();
                // If several source rows share both a key and a pivot value, the last one
                // processed wins.
                targetRow[colName] = sourceRow[pivotValueName];
            }

            // Accept updated rows.
            foreach (var row in rowUpdateMap.Values)
            {
                row.AcceptChanges();
            }

            // Commits all edits, so the flex and merge passes start from a table with no pending
            // changes.
            result.AcceptChanges();

            // If a flex column is specified, then condense the rows.
            if (flexColumnOrdinal >= 0)
            {
                // Get an array of columns to group on (minus the flex column).
                var groupByColumnNames = pkNameArray.Except(new [] {flexColumnName}).ToArray();

                // Gather the rows to remove by grouping the rows on the first array. 
                // The resulting set may have one row, which can be ignored.
                var flexRowGroups = result.AsEnumerable()
                    .GroupBy(row => groupByColumnNames.Select(name => row[name]).ToArray(), columnUniqueKeyComparer)
                        .Select(grp => new { PK = grp.Key, FlexRows = grp.ToArray() })
                            .Where(grp => grp.FlexRows.Length > 1)
                                .ToArray();

                // Update the first row of the group with non-null values from other rows, 
                // then discard the rest of the rows in the group.
                var groupByAndFlexColNames = groupByColumnNames.Union(new [] {flexColumnName}).ToArray();
                // Ordinals to copy values from: every column except the grouping and flex columns,
                // that is, the pivoted value columns.
                var updateFromOrdinals = result.Columns.Cast<DataColumn>()
                    .Where(col => !groupByAndFlexColNames.Contains(col.ColumnName))
                        .Select(col => col.Ordinal)
                            .ToArray();
                var flexRowsToDelete = new List<DataRow>();
                result.BeginLoadData();

                // Each group holds two or more rows that agree on every key column except the flex
                // column.
                foreach (var grp in flexRowGroups)
                {
                    // Set the discard array of rows.
                    var baseRow = grp.FlexRows.First(row => !row.IsNull(flexColumnOrdinal));
                    // The row chosen above, the first with a non-null flex cell, is kept; First
                    // throws if every row in the group has a null flex cell. The other rows donate
                    // values and are then deleted.
                    var discardFlexRows = grp.FlexRows.Except(new[] {baseRow}).ToArray();

                    bool baseRowChanged = false;
                    foreach (var discardFlexRow in discardFlexRows)
                    {
                        foreach (int ord in updateFromOrdinals)
                        {
                            // Only holes are filled: a base cell that already has a value is never
                            // overwritten, and earlier discard rows take precedence over later
                            // ones.
                            if (baseRow.IsNull(ord) && !discardFlexRow.IsNull(ord))
                            {
                                if (!baseRowChanged)
                                {
                                    baseRow.BeginEdit();
                                    baseRowChanged = true;
                                }

                                baseRow[ord] = discardFlexRow[ord];
                            }
                        }
                    }

                    if (baseRowChanged)
                    {
                        baseRow.AcceptChanges();
                    }
                    flexRowsToDelete.AddRange(discardFlexRows);
                }
                result.AcceptChanges();
                // Deletion waits until every group is processed, so the row arrays gathered above
                // stay valid.
                DeleteRows(result, flexRowsToDelete);
            }

            // If a merge column is specified, then clean up rows that should be merged anyway.
            if (mergeMap != null && mergeMap.Count > 0)
            {
                var mergableRows = new List<DataRow>();
                // ToArray snapshots the keys, because the matcher can write to mergeMap while the
                // query runs.
                foreach (var key in mergeMap.Keys.ToArray())
                {
                    // Re-running the matcher over the whole table finds every row this key
                    // matches. That includes the base row recorded in mergeMap, which is skipped;
                    // the rest are deleted.
                    var rows = query.Where(r => rowMatcher(r, key)).ToArray();
                    var baseRow = mergeMap[key];
                    foreach (DataRow discardRow in rows)
                    {
                        if (discardRow == baseRow) continue;
                        mergableRows.Add(discardRow);
                    }
                }

                DeleteRows(result, mergableRows);
            }

            return result;
        }

        /// <summary>
        /// Value equality for key arrays: same length and element-wise object.Equals, so two
        /// separately allocated arrays {1, "a"} compare equal.
        /// </summary>
        private class ObjectArrayComparer : IEqualityComparer<object[]>
        {
            public bool Equals(object[] x, object[] y)
            {
                if (x.Length != y.Length)
                {
                    return false;
                }

                for (int i = 0; i < x.Length; ++i)
                {
                    if (!object.Equals(x[i], y[i]))
                    {
                        return false;
                    }
                }

                return true;
            }

            public int GetHashCode(object[] obj)
            {
                int result = 17;
                for (int i = 0; i < obj.Length; i++)
                {
                    // Folds element hashes as result * 23 + hash, starting from 17. For a
                    // one-element array whose element hashes to 5, the result is 17 * 23 + 5 =
                    // 396. GetHashCode is called on each element, so elements must be non-null;
                    // DataRow cells supply DBNull instead of null.
                    result = result * 23 + obj[i].GetHashCode();
                }

                return result;
            }
        }

        /// <summary>
        /// Turns a long table of Variable, Value and Units rows into one column per variable. It
        /// mutates the source table: it may replace the Value column and always removes the Units
        /// column. It then pivots, so every other column becomes part of the row key. When varNames
        /// is given, it fixes which variable columns exist and their order; names absent from the
        /// data are still added as empty double columns.
        /// </summary>
        public static DataTable PivotVariableRowsToColumns(this DataTable sourceDataTable, string[] varNames = null)
        {
            // Validate column names specified.
            var varCol = sourceDataTable.Columns["Variable"];
            var valueCol = sourceDataTable.Columns["Value"];
            var unitsCol = sourceDataTable.Columns["Units"];
            if ((varCol == null) || (valueCol == null) || (unitsCol == null))
            {
                throw new InvalidOperationException("Invalid schema, table must have a Variable, Value, and Units column");
            }
            int varOrd = varCol.Ordinal;
            int valueOrd = valueCol.Ordinal;
            int unitsOrd = unitsCol.Ordinal;

            var queryable = sourceDataTable.AsEnumerable();

            // If no var names are specified, get the distinct list of them in the vars column.
            if (varNames == null)
            {
                // Field<string> requires the Variable column to hold strings.
                varNames = queryable.Select(r => r.Field<string>(varOrd)).Distinct().ToArray();
            }

            // Test for units consistency. Units are only included in the names if some variable is found
            // for which each row (assume each row represents a different scenario) has no discrepancy among the units.
            var varUnitPairs = new Dictionary<string, string>();
            bool mixedUnitsWarning = false;
            foreach (string varName in varNames)
            {
                // Distinct units among this variable's rows that carry a value. A DBNull value
                // reads as -32767 here and is excluded, as is a stored -32767.
                var unitsList = queryable
                    .Where(r => (r.Field<string>(varOrd) == varName) && (r.GetDoubleValueOrDefault(valueOrd, -32767d) != -32767d))
                    .Select(r => r.Field<string>(unitsOrd))
                    .Distinct().ToArray();

                // One variable with two units is enough to switch the whole table to PropertyValue
                // cells, so the scan stops there.
                if (unitsList.Length > 1)
                {
                    mixedUnitsWarning = true;    
                    break;
                }
                else
                {
                    // A unit is recorded only when non-empty; variables without units get no
                    // suffix later.
                    var units = unitsList.FirstOrDefault();
                    if (!string.IsNullOrEmpty(units))
                    {
                        varUnitPairs.Add(varName, units);
                    }
                }
            }

            // If some variables have differing units among columns, create a new pivot column to store values as PropertyValue objects.
            if (mixedUnitsWarning)
            {
                sourceDataTable.BeginLoadData();
                // The new column is added under a temporary name because Value still exists; it is
                // renamed after the old column is removed.
                var propValueColName = "Value2";
                var propValueCol = sourceDataTable.Columns.Add(propValueColName, typeof (PropertyValue));
                propValueCol.Caption = varCol.Caption;
                propValueCol.AllowDBNull = true;
                int propValueOrd = propValueCol.Ordinal;

                // Populate the new prop value column with values.
                foreach (DataRow dataRow in sourceDataTable.Rows)
                {
                    var value = dataRow.GetDoubleValueOrDefault(valueOrd, -32767d);
                    // Rows without a value keep a null cell in the new column.
                    if (-32767d == value) continue;

                    var units = dataRow.Field<string>(unitsOrd);

                    dataRow.BeginEdit();
                    var propValue = new PropertyValue(value, units, false) {PreferredUnits = units};
                    dataRow[propValueOrd] = propValue;
                    dataRow.AcceptChanges();
                }

                // Remove the former value column and rename the property value column.
                sourceDataTable.Columns.Remove(valueCol);
                propValueCol.ColumnName = "Value";
                // Puts the new Value column back at the old column's position, so the source
                // column order is kept.
                propValueCol.SetOrdinal(valueOrd);
                sourceDataTable.AcceptChanges();
            }

            // Remove Units column.
            sourceDataTable.DeleteColumns(c => c.ColumnName == "Units");

            // Pivot.
            var pivotedTable = sourceDataTable.Pivot("Variable", "Value");

            // Add columns for any missing pivoted values and sort.
            pivotedTable.AddAndSortColumns(varNames);

            // If all the variables have consistent units, add units to the name.
            if (!mixedUnitsWarning)
            {
                // Appends a second line holding the units in brackets, the same shape GetUnits
                // parses: Pressure with psi becomes Pressure, newline, [psi].
                foreach (string varName in varNames)
                {
                    string unitName;
                    if (varUnitPairs.TryGetValue(varName, out unitName))
                    {
                        pivotedTable.Columns[varName].ColumnName = varName + Environment.NewLine + "[" + unitName + "]";
                    }
                }
            }

            return pivotedTable;
        }

        /// <summary>
        /// ToList materialises the matches before any Delete call, so the row collection does not
        /// change while Where is still reading it. AcceptChanges then removes the rows marked
        /// Deleted and also commits any other pending change in the table.
        /// </summary>
        public static void DeleteRows(this DataTable sourceDataTable, Func<DataRow, bool> predicate)
        {
            sourceDataTable
                .Rows.Cast<DataRow>().Where(predicate)
                .ToList().ForEach(r => r.Delete());
            sourceDataTable.AcceptChanges();
        }

        public static void DeleteRows(this DataTable sourceDataTable, IEnumerable<DataRow> rowsToDelete)
        {
            // An empty sequence leaves the table untouched, including its pending changes.
            if (rowsToDelete.Any())
            {
                sourceDataTable.BeginLoadData();
                foreach (var dr in rowsToDelete)
                {
                    dr.Delete();
                }
                sourceDataTable.AcceptChanges();
            }
        }

        /// <summary>
        /// The columns to remove are collected first, for the same reason as in DeleteRows.
        /// Columns.Remove throws for a column that a constraint or expression still depends on.
        /// </summary>
        public static void DeleteColumns(this DataTable sourceDataTable, Func<DataColumn, bool> predicate)
        {
            sourceDataTable.BeginLoadData();
            sourceDataTable.Columns.Cast<DataColumn>().Where(predicate)
                .ToList().ForEach(c => sourceDataTable.Columns.Remove(c));
            sourceDataTable.AcceptChanges();
        }

        /// <summary>
        /// Moves the named columns into one consecutive block that starts at the smallest ordinal
        /// any of them has, ordered as ListPositionComparer ranks them against colNamesArray. Names
        /// not in the table are ignored. Unnamed columns keep their relative order, though any that
        /// sat between named ones end up after the block.
        /// </summary>
        public static void SortColumns(this DataTable sourceDataTable, params string[] colNamesArray)
        {
            var targetColNamesList = new List<string>(colNamesArray);
            var sourceColNamesList = new List<string>();
         
            // Gather the position of the first column in the ordering list.
            int minOrd = Int32.MaxValue;
            foreach (DataColumn col in sourceDataTable.Columns)
            {
                if (targetColNamesList.Contains(col.ColumnName))
                {
                    sourceColNamesList.Add(col.ColumnName);
                    if (col.Ordinal < minOrd)
                    {
                        minOrd = col.Ordinal;
                    }
                }
            }

            // Sort the source columns based on the target ordering.
            sourceColNamesList.Sort(new ListPositionComparer<string>(targetColNamesList));

            // Rearrange the columns.
            for (int ord = 0; ord < sourceColNamesList.Count; ++ord)
            {
                // Example, with the comparer ranking by list position: columns A, B, C, D sorted
                // by D then B start at ordinal 1. D moves to 1 and B to 2, giving A, D, B, C.
                sourceDataTable.Columns[sourceColNamesList[ord]].SetOrdinal(minOrd + ord);
            }
        }

        /// <summary>
        /// Missing names are added as empty double columns at the end; SortColumns then places all
        /// listed columns in list order.
        /// </summary>
        public static void AddAndSortColumns(this DataTable sourceDataTable, params string[] colNamesArray)
        {
            foreach (var colName in colNamesArray
                .Where(s => sourceDataTable.Columns.Cast<DataColumn>().Where(c => c.ColumnName == s).Count() == 0).ToArray())
            {
                sourceDataTable.Columns.Add(colName, typeof(double));
            }

            sourceDataTable.SortColumns(colNamesArray);
        }

        /// <summary>
        /// Renames each column whose name matches one of columnNames, ignoring case, to that exact
        /// spelling; for example VALUE becomes Value when Value is listed. If several listed names
        /// match, the first wins.
        /// </summary>
        public static void SynchronizeColumnNames(this DataTable sourceDataTable, params string[] columnNames)
        {
            foreach (DataColumn col in sourceDataTable.Columns)
            {
                var rawColumnName = col.ColumnName;
                var matchingName = columnNames.Where(name => string.Compare(name, rawColumnName, true) == 0).FirstOrDefault();
                if (!string.IsNullOrEmpty(matchingName))
                {
                    col.ColumnName = matchingName;
                }
            }
        }

        /// <summary>
        /// Only a column typed object is changed; a null table, a missing column or any other
        /// DataType returns without effect. A DataColumn's type cannot be changed once it holds
        /// data, so the method builds a replacement column, moves the values and puts it back under
        /// the old name at the old ordinal.
        /// </summary>
        public static void CoerceColumnDataType(this DataTable sourceDataTable, string colName, Type dataType)
        {
            // Validate column type and existence.
            var col = sourceDataTable != null ? sourceDataTable.Columns[colName] : null;
            if (col == null || col.DataType != typeof(object)) return;

            // Aggregate the set of Types in the column.
            var colTypes = new List<Type>();
            // Collects the distinct runtime types of the non-null cells.
            sourceDataTable.AsEnumerable().Aggregate(colTypes, (list, row) =>
            {
                if (!row.IsNull(col))
                {
                    var type = row[col].GetType();
                    if (!list.Contains(type))
                        list.Add(type);
                }
                return list;
            });

            // If no data, remove the existing column, create one of specified type.
            var types = colTypes.ToArray();
            var ordinal = col.Ordinal;
            // All cells are null: the column is dropped and recreated empty with the requested
            // type, the old caption and the original ordinal.
            if (types.Length == 0)
            {
                sourceDataTable.BeginLoadData();
                sourceDataTable.Columns.Remove(col);

                // Create a new target column of the specified type in the source table.                
                var updateColArray = sourceDataTable.Columns.Add(colName, dataType);
                updateColArray.Caption = col.Caption;
                updateColArray.AllowDBNull = true;
                updateColArray.SetOrdinal(ordinal);

                sourceDataTable.AcceptChanges();
                return;
            }

            // If the values are all of the target type, copy them into a new column
            // of that type, maintaining the column's name and ordinal position.
            if (types.Length == 1 && types[0] == dataType)
            {
                sourceDataTable.BeginLoadData();

                // Create a new target column of the specified type in the source table.                
                var oldColName = colName + "_Coerced";
                // The copy is created under a suffixed name because the original still exists; the
                // names are swapped after the original is removed.
                var updateColArray = sourceDataTable.Columns.Add(oldColName, dataType);
                updateColArray.Caption = col.Caption;
                updateColArray.AllowDBNull = true;
                int newOrd = updateColArray.Ordinal;

                foreach (DataRow row in sourceDataTable.Rows)
                {
                    if (!row.IsNull(ordinal))
                    {
                        row.BeginEdit();
                        // ordinal still addresses the original column here, since that column is
                        // removed only after the copy.
                        row[newOrd] = row[ordinal];
                        row.AcceptChanges();
                    }
                }

                sourceDataTable.Columns.Remove(col);
                updateColArray.ColumnName = colName;
                updateColArray.SetOrdinal(ordinal);

                sourceDataTable.AcceptChanges();
                return;
            }

            // Otherwise, there currently isn't enough magic to 
            // support coercing the source column to the target column.
            var typeNames = types.Length == 1 ? types.First().Name : "mixed types";
            // Values of a single other type, or of several types, are not converted; for instance,
            // int cells with a double target throw here.
            throw new InvalidOperationException(
                "Unable to change DataType of column " + colName + " from " + typeNames + " to " + dataType.Name);
        }

        /// <summary>
        /// Reorders rows by the string form of colName, as ListPositionComparer ranks it against
        /// colValuesArray; OrderBy is stable, so rows of equal rank keep their order. The sorted
        /// rows are imported into an empty clone, the original rows are cleared, and the clone's
        /// rows are imported back. The table instance stays the same, and ImportRow keeps each
        /// row's values and row state.
        /// </summary>
        public static void SortRows(this DataTable sourceDataTable, string colName, params string[] colValuesArray)
        {
            // Sort the rows
            var orderByComparer = new ListPositionComparer<string>(colValuesArray);
            var rows = sourceDataTable.AsEnumerable().OrderBy(r => r[colName].ToString(), orderByComparer);
            var result = sourceDataTable.Clone();

            foreach (DataRow row in rows)
            {
                result.ImportRow(row);
            }

            sourceDataTable.Rows.Clear();
            foreach (DataRow row in result.Rows)
            {
                sourceDataTable.ImportRow(row);
            }
        }

        /// <summary>
        /// Adds a row with only colName set for each listed value not already present in that
        /// column, then sorts. Each check rescans the table, and ToArray runs every check before
        /// any row is added.
        /// </summary>
        public static void AddAndSortRows(this DataTable sourceDataTable, string colName, params string[] rowValuesArray)
        {
            foreach (string cellValue in rowValuesArray
                .Where(s => sourceDataTable.AsEnumerable().Where(r => r[colName].ToString() == s).Count() == 0)
                .ToArray())
            {
                var newRow = sourceDataTable.NewRow();
                newRow[colName] = cellValue;
                sourceDataTable.Rows.Add(newRow);
            }

            sourceDataTable.SortRows(colName, rowValuesArray);
        }

        /// <summary>
        /// Writes the header lines and then one line per data row, with cells joined by delimiter.
        /// A table with no columns or no rows gives the empty string.
        /// </summary>
        public static string ToDelimitedString(this DataTable sourceDataTable, string delimiter = ",")
        {
            int colCount = sourceDataTable.Columns.Count;
            int rowCount = sourceDataTable.Rows.Count;

            if ((colCount == 0) || (rowCount == 0))
            {
                return string.Empty;
            }

            // Rows in the data cells might have a multi-line header. To represent each of those rows,
            // we create a N rows x colCount 2D array, where N is the max # of lines in column names.
            var newLineToken = new[] { Environment.NewLine };
            var colLines = sourceDataTable.Columns.Cast<DataColumn>().Select(dataCol =>
            {
                // Each column name splits on newlines into its lines, dropping empty ones; for
                // example Pressure, newline, [psi] gives two lines.
                return dataCol.ColumnName.Split(newLineToken, StringSplitOptions.RemoveEmptyEntries).ToList();
            }).ToArray();

            // Insert new empty lines to align last row of each column.
            int headerRowCount = colLines.Select(list => list.Count).Max();

            // Copy the multi-line column names into a jagged array.
            var headerRows = new string[headerRowCount, colCount];
            int rowIndex = 0;
            int colIndex = 0;
            
            foreach (var cellLines in colLines)
            {
                rowIndex = 0;
                // Short names are padded at the top so their last line sits on the bottom header
                // row. Columns Name and Pressure/[psi] with a comma delimiter give the header
                // lines ",Pressure" and "Name,[psi]".
                while (cellLines.Count < headerRowCount)
                {
                    cellLines.Insert(0, string.Empty);
                }
                foreach (var cellLine in cellLines)
                {                    
                    headerRows[rowIndex, colIndex] = cellLine;
                    ++rowIndex;
                }
                ++colIndex;
            }

            // Create a formatted string using the header lines array, the data table column names,
            // and the data table data cells.

            // Append the column names from the header lines grid.
            var includeDelimiter = false;

            // Allows about 15 characters per cell as the initial capacity; the builder grows past
            // it if needed.
            var capacity = (rowCount + headerRowCount) * colCount * 15;
            var data = new StringBuilder(capacity);
            for (rowIndex = 0; rowIndex < headerRowCount; rowIndex++)
            {
                includeDelimiter = false;
                for (colIndex = 0; colIndex < colCount; colIndex++)
                {
                    if (includeDelimiter)
                    {
                        data.Append(delimiter);
                    }
                    else
                    {
                        includeDelimiter = true;
                    }

                    var colName = headerRows[rowIndex, colIndex];
                    data.Append(colName);
                }
                data.AppendLine();
            }
            
            // Append all of the rows from the data table.
            foreach (DataRow row in sourceDataTable.Rows)
            {
                includeDelimiter = false;
                foreach (object cellItem in row.ItemArray)
                {
                    if (includeDelimiter)
                    {
                        data.Append(delimiter);
                    }
                    else
                    {
                        includeDelimiter = true;
                    }

                    // Gets special characters right.
                    string delimitedValue = string.Empty;
                    // DBNull cells print as the empty string through ToString. DateTime cells use
                    // GetODBCCanonical instead of the culture-dependent ToString.
                    if (cellItem != null)
                    {
                        if (cellItem is DateTime)
                        {
                            delimitedValue = ((DateTime)cellItem).GetODBCCanonical();
                        }
                        else
                        {
                            delimitedValue = cellItem.ToString();
                        }
                    }

                    data.Append(delimitedValue);
                }
                data.AppendLine();
            }

            return data.ToString();
        }

        /// <summary>
        /// Overload that applies default table padding, the default HTML font and a grey header
        /// background.
        /// </summary>
        public static string ToHtml(this DataTable sourceDataTable)
        {
            var defaultStyles = new Dictionary<string, string>
            {
                {"table", "padding:4px;" + StringFunctions.DefaultHtmlFont},
                {"thead", "background-color:#cccccc"}
            };

            return ToHtml(sourceDataTable, defaultStyles);
        }

        /// <summary>
        /// Renders the table as an HTML table with a header row of column names (newlines become
        /// &lt;br&gt;) and one row per data row; no columns or no rows give the empty string.
        /// styles maps the element names table, thead, tbody, tr, th and td to inline CSS. A call
        /// with no style argument binds to the overload above, so null here means no styles at all.
        /// </summary>
        public static string ToHtml(this DataTable sourceDataTable, Dictionary<string, string> styles = null)
        {
            int colCount = sourceDataTable.Columns.Count;
            int rowCount = sourceDataTable.Rows.Count;
            if ((colCount == 0) || (rowCount == 0))
            {
                return string.Empty;
            }

            var propTypeIndex = new Dictionary<int, PropertyType>();
            int ord = 0;
            int unitsOrdinal = -1;
            string tableStyle = null;
            string theadStyle = null;
            string tbodyStyle = null;
            string trowStyle = null;
            string thStyle = null;
            string tdStyle = null;
            if (styles != null)
            {
                if (styles.TryGetValue("table", out tableStyle))
                {
                    // border-collapse is prepended unless the caller already set it.
                    if (!tableStyle.Contains("border-collapse:"))
                    {
                        tableStyle = "border-collapse:collapse;" + tableStyle;
                    }
                }
                // This wraps even when there is no table entry, which produces an empty style
                // attribute.
                tableStyle = string.Format(" style=\"{0}\"", tableStyle);
                if (styles.TryGetValue("thead", out theadStyle))
                {
                    theadStyle = string.Format(" style=\"{0}\"", theadStyle);
                }
                if (styles.TryGetValue("tbody", out tbodyStyle))
                {
                    tbodyStyle = string.Format(" style=\"{0}\"", tbodyStyle);
                }
                if (styles.TryGetValue("tr", out trowStyle))
                {
                    trowStyle = string.Format(" style=\"{0}\"", trowStyle);
                }
                if (styles.TryGetValue("th", out thStyle))
                {
                    thStyle = string.Format(" style=\"{0}\"", thStyle);
                }
                // td is left unwrapped because numeric cells add text-align to it before it is
                // wrapped for each cell.
                styles.TryGetValue("td", out tdStyle);
            }

            // Get the raw column names (not the friendly display name).
            var data = new StringBuilder(((rowCount + 1) * colCount) * 15);

            data.AppendFormatLine("<table border=\"1\"{0}>", tableStyle);
            data.AppendFormatLine("<thead{0}>", theadStyle);
            data.AppendFormat("<tr{0}>", trowStyle);

            foreach (DataColumn dataCol in sourceDataTable.Columns)
            {
                var colName = dataCol.ColumnName.Replace(Environment.NewLine, "<br>");
                data.AppendFormat("<th{0}>{1}</th>", thStyle, colName);
                    
                // A column name with a [units] line supplies the property type used to format that
                // column's numbers.
                var propType = dataCol.GetPropertyType();
                if (propType != null)
                {
                    propTypeIndex.Add(ord, propType);
                }

                // A column named exactly Units marks where each row states its own units.
                if (colName == "Units")
                {
                    unitsOrdinal = ord;
                }

                ++ord;
            }

            data.AppendLine("</tr>");
            data.AppendLine("</thead>");
            data.AppendFormatLine("<tbody{0}>", tbodyStyle);

            // Append the rows from the data table.
            foreach (DataRow row in sourceDataTable.Rows)
            {
                data.AppendFormat("<tr{0}>", trowStyle);
                ord = 0;
                // Reset for each row. Numbers in columns without units in their name use the units
                // from this row's Units cell. That applies only to cells to its right; cells
                // before it use Dimensionless.
                var unitsValue = PropertyTypes.Dimensionless;
                foreach (object cellItem in row.ItemArray)
                {
                    string cellValue = string.Empty;
                    string colStyle = tdStyle;

                    if (cellItem != null)
                    {
                        Type type = cellItem.GetType();
                        if (type == typeof(DateTime))
                        {
                            cellValue = ((DateTime)cellItem).GetODBCCanonical();
                        }
                        else if (TypeExtensions.IsNumeric(type))
                        {
                            // A numeric cell is converted to double, formatted by
                            // CppFormat.sprintf with the property type's CppFormat string, and
                            // right-aligned unless td already sets text-align.
                            var cellDoubleValue = (double)Convert.ChangeType(cellItem, typeof(double));
                            PropertyType propType;
                            if (!propTypeIndex.TryGetValue(ord, out propType))
                                propType = unitsValue;

                            cellValue = CppFormat.sprintf(cellDoubleValue, propType.CppFormat);

                            if (string.IsNullOrEmpty(colStyle))
                            {
                                colStyle = "text-align:right";
                            }
                            else if (!colStyle.Contains("text-align:"))
                            {
                                colStyle += ";text-align:right";
                            }
                        }
                        else
                        {
                            cellValue = cellItem.ToString();

                            if (ord == unitsOrdinal && !string.IsNullOrEmpty(cellValue))
                            {
                                // The type found for this Units text becomes the type for later
                                // numeric cells in the same row.
                                unitsValue = PropertyType.FindTypeByUnits(cellValue, false);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(colStyle))
                    {
                        colStyle = string.Format(" style=\"{0}\"", colStyle);
                    }
                    data.AppendFormat("<td{0}>{1}</td>", colStyle, cellValue);
                    ++ord;
                }
                data.AppendLine("</tr>");
            }

            data.AppendLine("</tbody>");
            data.AppendLine("</table>");

            return data.ToString();
        }

        /// <summary>
        /// Builds a fixed-width text grid: a dashed rule, centred header lines, another rule,
        /// right-aligned data rows and a closing rule, with every cell bounded by |. A table with
        /// no rows prints None! instead. All cells are turned into strings in one grid first, so
        /// every column width is known before any line is written.
        /// </summary>
        public static string ToFormattedString(this DataTable sourceDataTable)
        {
            int rowCount = sourceDataTable.Rows.Count;
            int colCount = sourceDataTable.Columns.Count;

            // Rows in the data cells might have a multi-line header. To represent each of those rows,
            // we create a N rows x colCount 2D array, where N is the max # of lines in column names.
            var newLineToken = new[] { Environment.NewLine };
            var colLines = sourceDataTable.Columns.Cast<DataColumn>().Select(dataCol =>
            {
                return dataCol.ColumnName.Split(newLineToken, StringSplitOptions.RemoveEmptyEntries).ToList();
            }).ToArray();

            // Insert new empty lines to align last row of each column.
            int headerRowCount = colLines.Select(list => list.Count).Max();
            // Rows 0 to headerRowCount - 1 hold header lines and the rest hold data; each column's
            // width is the longest text in that column.
            var formattedGrid = new string[headerRowCount + rowCount, colCount];
            var maxColumnWidths = new int[colCount];
            int rowIndex = 0;
            int colIndex = 0;

            // Copy the multi-line column names into a jagged array, keeping track of column widths.
            foreach (var cellLines in colLines)
            {
                rowIndex = 0;
                while (cellLines.Count < headerRowCount)
                {
                    cellLines.Insert(0, string.Empty);
                }
                foreach (var cellLine in cellLines)
                {
                    formattedGrid[rowIndex, colIndex] = cellLine;
                    maxColumnWidths[colIndex] = Math.Max(cellLine.Length, maxColumnWidths[colIndex]);
                    ++rowIndex;
                }
                ++colIndex;
            }

            // Append as string representations of the rest of the table into the jagged array, keeping track of column widths.
            rowIndex = headerRowCount;
            foreach (DataRow row in sourceDataTable.Rows)
            {
                colIndex = 0;
                foreach (object cellItem in row.ItemArray)
                {
                    string cellValue = string.Empty;

                    if (cellItem != null)
                    {
                        Type type = cellItem.GetType();
                        if (type == typeof(DateTime))
                        {
                            cellValue = ((DateTime)cellItem).GetODBCCanonical();
                        }
                        else
                        {
                            cellValue = cellItem.ToString();
                        }
                    }

                    formattedGrid[rowIndex, colIndex] = cellValue;
                    maxColumnWidths[colIndex] = Math.Max(cellValue.Length, maxColumnWidths[colIndex]);
                    ++colIndex;
                }
                ++rowIndex;
            }

            // Create a formatted string using the jagged array.
            string emptyMessage = "None!";
            var cellBoundaryChar = '|';
            int lineLength = (3 * colCount) + 1; // 3 for each column (2 for padding + 1 for boundary), plus 1.
            var rowFormats = new string[colCount];
            colIndex = 0;
            foreach (int length in maxColumnWidths)
            {
                lineLength += length;
                // Each data cell is right-aligned in its width with a space on either side, then
                // |. For widths 4 and 6, a line is 3 * 2 + 1 + 10 = 17 characters, like | abcd |
                // abcdef |.
                rowFormats[colIndex] = " {0," + length + "} " + cellBoundaryChar;
                ++colIndex;
            }

            int bufferSize = 0;
            // Capacity estimate only; header lines are not counted, and the builder grows as
            // needed.
            if (rowCount > 0)
            {
                bufferSize += (rowCount * (lineLength + Environment.NewLine.Length));
            }
            else
            {
                bufferSize += emptyMessage.Length;
            }

            // Build the header separator.
            var headerRowUnderline = new string('-', lineLength);
            var formattedString = new StringBuilder(bufferSize);
            
            if (rowCount > 0)
            {
                formattedString.AppendLine(headerRowUnderline);

                // Append a line for each table row.
                for (rowIndex = 0; rowIndex < (rowCount + headerRowCount); ++rowIndex)
                {
                    // The second rule goes between the last header line and the first data row.
                    if (rowIndex == headerRowCount)
                    {
                        formattedString.AppendLine(headerRowUnderline);
                    }

                    formattedString.Append(cellBoundaryChar);
                    for (colIndex = 0; colIndex < colCount; colIndex++)
                    {
                        if (rowIndex < headerRowCount)
                        {
                            var cellValue = formattedGrid[rowIndex, colIndex];
                            var cellLength = maxColumnWidths[colIndex] + 2;
                            // Header text is centred by PadCenter within width + 2, the same span
                            // a data cell takes between boundaries.
                            formattedString.Append(cellValue.PadCenter(cellLength, ' '));
                            formattedString.Append(cellBoundaryChar);
                        }
                        else
                        {
                            formattedString.AppendFormat(rowFormats[colIndex], formattedGrid[rowIndex, colIndex]);
                        }
                    }

                    formattedString.AppendLine();
                }

                formattedString.AppendLine(headerRowUnderline);
            }
            else
            {
                formattedString.AppendLine(emptyMessage);
            }

            formattedString.AppendLine();

            return formattedString.ToString();
        }

        /// <summary>
        /// Shared separator for splitting multi-line column names.
        /// </summary>
        private static string[] _newLineToken = new[] { Environment.NewLine };

        /// <summary>
        /// Returns the first non-empty line of the column name, which is the variable part of a
        /// name, newline, [units] header.
        /// </summary>
        public static string GetVariableName(this DataColumn dataCol)
        {
            return dataCol.ColumnName.Split(_newLineToken, StringSplitOptions.RemoveEmptyEntries).First();
        }

        /// <summary>
        /// Returns the second line with its enclosing brackets removed; for example, Pressure,
        /// newline, [psi] gives psi. A single-line name, or a second line without brackets, gives
        /// the empty string.
        /// </summary>
        public static string GetUnits(this DataColumn dataCol)
        {
            var colSplitArray = dataCol.ColumnName.ToString().Split(_newLineToken, StringSplitOptions.RemoveEmptyEntries);
            if (colSplitArray.Length > 1)
            {
                var unitsString = colSplitArray[1];

                if (unitsString.StartsWith("[") && unitsString.EndsWith("]"))
                {
                    unitsString = unitsString.Substring(1, unitsString.Length - 2);
                    return unitsString;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Looks up the property type for the units in the column name; returns null when the name
        /// has no bracketed units.
        /// </summary>
        public static PropertyType GetPropertyType(this DataColumn dataCol)
        {
            var unitsString = dataCol.GetUnits();
            if (!string.IsNullOrEmpty(unitsString))
            {
                return PropertyType.FindTypeByUnits(unitsString, false);
            }

            return null;
        }

        /// <summary>
        /// Treats column names that TryGetDate parses with DateTimeStyles.AssumeUniversal as
        /// timestamps and converts them to local time. It returns true when any local day has more
        /// than one such column, for example columns at 06:00 and 18:00 on the same day. Names that
        /// are not dates are ignored, and a table with no date columns returns false.
        /// </summary>
        public static bool GetHasIntraDayData(this DataTable table)
        {
            var timestamps = table.Columns.Cast<DataColumn>().Select(col => col.ColumnName.TryGetDate(DateTimeStyles.AssumeUniversal)).Where(dt => dt.HasValue).Select(dt => dt.Value.ToLocalTime());
            var daysGroupedByTimes = timestamps.GroupBy(dt => dt.Date, dt => dt.TimeOfDay);
            return daysGroupedByTimes.Any(g => g.Count() > 1);
        }

        /// <summary>
        /// Produces the command text for display with parameter values substituted inline for SQL
        /// Server, SQLite and Oracle commands. For any other command type, the text is left as is
        /// and each parameter is appended as a -- comment line with its value and type name.
        /// </summary>
        public static string ExpandParameters(this DbCommand command)
        {
            // First see if this command has any parameters.
            DbProvider provider = DbProvider.Unknown;
            if (command is System.Data.SqlClient.SqlCommand)
            {
                provider = DbProvider.SqlServer;
            }
            else if (command is System.Data.SQLite.SQLiteCommand)
            {
                provider = DbProvider.SQLite;
            }
            else if (command is OracleCommand)
            {
                provider = DbProvider.Oracle;
            }

            var cmd = command.CommandText;
            // The builder exists only for unknown providers, which collect comment lines instead
            // of substituting.
            StringBuilder sb = DbProvider.Unknown == provider ? new StringBuilder(128) : null;
            foreach (DbParameter param in command.Parameters)
            {
                if (DbProvider.Unknown == provider)
                {
                    sb.AppendLine("-- " + param.ParameterName + ": " + param.Value + " (" + param.Value.GetType().Name + ")");
                    continue;
                }

                 // Oracle placeholders use a colon and the other known providers use @. A leading
                 // tag on the parameter name is stripped so that both naming forms work.
                 string tag = DbProvider.Oracle == provider ? ":" : "@";
                var paramName = param.ParameterName;
                if (paramName.StartsWith(tag)) 
                    paramName = paramName.Substring(1);
                
                // Replace parameters with values.
                string val = null;
                // Only a CLR null becomes NULL. Strings are wrapped in single quotes, and
                // everything else, DBNull included, uses ToString.
                if (param.Value == null)
                {
                    val = "NULL";
                }
                else
                {
                    var valType = param.Value.GetType();
                    if (valType.IsGenericType && valType.GetGenericTypeDefinition() == typeof (Nullable<>))
                    {
                        valType = valType.GetGenericArguments()[0];
                    }
                    if (valType == typeof (String))
                    {
                        val = "'" + param.Value + "'";
                    }
                    else
                    {
                        val = param.Value.ToString();
                    }
                }

                // Word boundaries stop @id from also matching the start of @idx: with @id = 5,
                // "WHERE id = @id AND x = @idx" leaves @idx untouched.
                var matchString = tag + @"\b" + paramName + @"\b";
                cmd = Regex.Replace(cmd, matchString, val);
            }

            if (sb != null)
            {
                cmd += Environment.NewLine;
                cmd += sb.ToString();
            }

            return cmd;
        }

        /// <summary>
        /// Same lookup, without reporting which alias matched.
        /// </summary>
        public static bool TryGetParameter(this DbConnectionStringBuilder cxnStringBuilder, string parameterName, out object parameter)
        {
            string unusedParameterName;
            return cxnStringBuilder.TryGetParameter(parameterName, out parameter, out unusedParameterName);
        }

        /// <summary>
        /// Tries each alias that DbConnectionInfo.GetAliases returns for parameterName, in that
        /// order, and returns the first key present in the builder together with its value. With no
        /// match, parameter is null, actualParameterName is empty and the result is false.
        /// </summary>
        public static bool TryGetParameter(this DbConnectionStringBuilder cxnStringBuilder,
            string parameterName, out object parameter, out string actualParameterName)
        {
            parameter = null;
            actualParameterName = string.Empty;
            var aliases = DbConnectionInfo.GetAliases(parameterName);
            foreach (string alias in aliases)
            {
                object aliasedParameter;
                if (cxnStringBuilder.TryGetValue(alias, out aliasedParameter))
                {
                    parameter = aliasedParameter;
                    actualParameterName = alias;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Strips the suffix shared by every value of a string column, in place, and returns it.
        /// With delimiters, the trimmed suffix must be enclosed by those two characters, and the
        /// returned text drops them; if it is not enclosed, nothing changes and the empty string
        /// comes back.
        /// </summary>
        public static string RemoveSuffixFromColumn(this DataTable table, string columnName, string delimiters = null)
        {
            var enclosed = false;
            if (!string.IsNullOrEmpty(delimiters))
            {
                if (delimiters.Length != 2)
                    throw new InvalidOperationException("Must specify 2 characters as delimiters");
                enclosed = true;
            }

            // Get the common suffix.
            var colValues = table.AsEnumerable().Select(r => r.Field<string>(columnName)).ToArray();
            // Example: for Flow (bpd) and Rate (bpd) with delimiters "()", LongestCommonSuffix
            // would return the shared " (bpd)". Trimming gives (bpd), which is enclosed, so bpd is
            // returned and each value loses six characters, becoming Flow and Rate.
            var commonSuffix = colValues.LongestCommonSuffix();
            var commonSuffixLen = string.IsNullOrEmpty(commonSuffix) ? 0 : commonSuffix.Length;
            if (commonSuffixLen > 0)
            {
                var trimmedSuffix = commonSuffix;
                var validSuffixFound = true;
                if (enclosed)
                {
                    var chars = commonSuffix.Trim();
                    var length = chars.Length;
                    // length > 2 requires at least one character between the delimiters.
                    if (length > 2 && chars[0] == delimiters[0] && chars[length -1] == delimiters[1])
                    {
                        validSuffixFound = true;
                        trimmedSuffix = chars.Substring(1, length - 2);
                    }
                    else
                    {
                        return string.Empty;
                    }  
                }
                
                if (validSuffixFound)
                {
                    table.BeginLoadData();
                    // Remove the suffix from every row.
                    foreach (DataRow row in table.Rows)
                    {
                        row.BeginEdit();
                        var colValue = row.Field<string>(columnName);
                        // The full suffix length is removed, including any whitespace that Trim
                        // dropped from the returned text.
                        colValue = colValue.Substring(0, colValue.Length - commonSuffixLen);
                        row[columnName] = colValue;
                        row.AcceptChanges();
                    }
                    table.AcceptChanges();
                }

                return trimmedSuffix;
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds a multi-row INSERT script for the table's rows into tableName for the
        /// connection's provider. It first checks that every DataTable column exists in the
        /// destination and that every column type is string or numeric, and throws otherwise.
        /// Oracle gets INSERT ALL with one INTO ... VALUES pair per row and a closing SELECT 1 FROM
        /// DUAL. Other providers get INSERT INTO ... VALUES with comma-separated row tuples, split
        /// into batches for SQL Server.
        /// </summary>
        public static string GetInsertCommand(this DataTable table, PSDbConnection dbCxn, string tableName)
        {
            // Validate the table can be inserted into the database table.
            bool isOracle = (dbCxn.Provider == DbProvider.Oracle);
            bool isSqlServer = (dbCxn.Provider == DbProvider.SqlServer);
            if (isOracle)
            {
                // For Oracle, both the table and the column names are compared and emitted in
                // upper case.
                tableName = tableName.ToUpper();
            }
            var dataColumns = table.Columns.Cast<DataColumn>().ToArray();
            var sourceColNames = dataColumns.Select(c => isOracle ? c.ColumnName.ToUpper() : c.ColumnName).ToArray();
            var destColNames = dbCxn.GetColumnNames(tableName);
            // Source names not found in the destination; extra destination columns are allowed.
            var destColMissingNamesInSource = sourceColNames.Except(destColNames);
            if (destColMissingNamesInSource.Any())
            {
                throw new InvalidOperationException("Destination table does not contain all columns in the DataTable.");
            }

            var badTypes = dataColumns.Where(c => c.DataType != typeof(string) && !c.DataType.IsNumeric());
            if (badTypes.Any())
            {
                throw new InvalidOperationException("Source DataTable must contain only columns of string or numeric types.");
            }

            // Build the insert statement.
            var colNames = sourceColNames.Aggregate((seed, item) => seed + "," + item);
            var capacity = table.Rows.Count * table.Columns.Count * 10;
            var sb = new StringBuilder(capacity);

            var intoClause = string.Format("INTO {0}({1})", tableName, colNames);
            var valuesClause = "VALUES";

            if (isOracle)
            {
                sb.AppendLine("INSERT ALL");
            }
            else
            {
                sb.Append("INSERT ");
                sb.AppendLine(intoClause);
                sb.AppendLine(valuesClause);
            }

            
            // SQL Server limitation is 1000 rows per statement, Oracle and SQLite have no such limits.
            int triggerValue = -1;
            // Length of the opening text, which is copied again at the start of each new batch.
            var initialCommandLen = sb.ToString().Length;
            if (isSqlServer)
            {
                triggerValue = 1000;
            }

            // If a segment has ~1000 rows, execute.
            string indent = "   ";
            int stmtint = 0;
            foreach (DataRow row in table.Rows)
            {
                // For SQL Server, the 1001st row starts a new statement: the current one is closed
                // with a semicolon and a blank line, and the INSERT INTO ... VALUES header is
                // repeated. A triggerValue of -1 never matches, so other providers get a single
                // statement.
                if (stmtint == triggerValue)
                {
                    sb.AppendLine(";"); // Tells sql server to execute the segment.
                    sb.AppendLine();

                    // Start a new command segment.
                    sb.Append(sb.ToString(0, initialCommandLen));
                    stmtint = 0;
                }

                // Add comma.
                if (!isOracle && stmtint > 0)
                {
                    // INSERT ALL for Oracle separates rows with new lines, but INSERT must use commas.
                    sb.AppendLine(",");
                }

                // Add row.
                var values = Queries.BuildList(row.ItemArray, false, "''");
                sb.Append(indent);

                if (isOracle)
                {
                    sb.AppendLine(intoClause);
                    sb.Append(indent);
                    sb.Append(valuesClause);
                }

                // Each row becomes the parenthesised value list that Queries.BuildList produces
                // from its item array.
                sb.Append('(');
                sb.Append(values);
                sb.Append(')');
                
                ++stmtint;
            }

            if (isOracle)
            {
                sb.AppendLine();
                sb.Append("SELECT 1 FROM DUAL");
            }

            // With no rows, the script is just the opening text, the Oracle SELECT line where it
            // applies, and this semicolon.
            sb.Append(';');
            return sb.ToString();
        }

    }
}
