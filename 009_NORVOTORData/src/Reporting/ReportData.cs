/*
 * Wraps a report's DataTable and reads variable values, units and raw cells from it in the layout
 * chosen by Style. In single-case reports each variable is a column, found by the first line of
 * its column name. In multi-case reports each variable is a row, found by its Variable cell plus
 * its key-column cells, and every column after Units is one case. Public Get methods throw when
 * nothing matches and Try methods return false. The IChartVariable overloads retry with
 * alternative names from the section tree. Case lists, time boundaries, annotations and column
 * ordinals are computed on first use and cached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// An object to retrieve the data from a report object.
    /// </summary>
    /// <remarks>
    /// A report is a two-dimensional data object. One dimension is the report variable. If the
    /// report does not contain cases, the second dimension is the column name. If the report
    /// contains cases, the second dimension is the case time or case name.
    /// </remarks>
    public class ReportData
    {
        /// <summary>
        /// Explicit name; when null or empty, Name falls back to the section's name.
        /// </summary>
        private string _name;
        /// <summary>
        /// Lazy caches filled on the first read of CaseTimes, HasIntraDayData and CaseNames; Table
        /// is only assigned in the constructors.
        /// </summary>
        private DateTime[] _caseTimes;
        private bool? _hasIntraDayData;
        private string[] _caseNames;
        /// <summary>
        /// Cached copies of the table's extended properties; the property setters reset them to
        /// null so the next read goes back to the table.
        /// </summary>
        private IReportTimeBoundary[] _timeBoundaries;
        private IReportAnnotation[] _annotations;
        /// <summary>
        /// Maps column names to ordinals. Only columns that were found are cached, so a missing
        /// name is looked up in the table again on every call.
        /// </summary>
        private Dictionary<string, int> _ordinalMap;

        /// <summary>
        /// Uses the single key column Object, so each variable row is identified by its Variable
        /// and Object cells.
        /// </summary>
        public ReportData(IReportSection section, ReportStyle style, DataTable table)
            : this(section, style, table, new string[] { "Object" })
        {
        }

        /// <summary>
        /// Key columns are validated and kept only for the TimeSeries and CaseCompare styles; for
        /// other styles keyColumns is ignored and KeyColumns stays null.
        /// </summary>
        public ReportData(IReportSection section, ReportStyle style, DataTable table, IEnumerable<string> keyColumns)
        {
            _name = null;

            // A RefactoredTemplate is replaced by its SourceSection, so Name, FindAlternativeNames
            // and GetFormattedTable work on the source section's variables.
            if (section is RefactoredTemplate)
            {
                section = ((RefactoredTemplate)section).SourceSection;
            }
            Section = section;
            Style = style;
            // Table must be assigned before ValidateSchema, which resolves columns through
            // GetOrdinal; GetOrdinal returns -1 while Table is null, and that would be reported as
            // a missing Variable column.
            Table = table;

            if (ReportStyle.TimeSeries == Style || ReportStyle.CaseCompare == style)
            {
                ValidateSchema(keyColumns);
                KeyColumns = keyColumns.ToArray();
            }
        }

        /// <summary>
        /// Infers the style from the table: the report becomes TimeSeries only if every case name
        /// parses as a date/time, otherwise it stays CaseCompare.
        /// </summary>
        public ReportData(DataTable table, IEnumerable<string> keyColumns)
        {
            _name = null;

            Table = table;
            // CaseCompare is set first because CaseNames, read just below, throws for SingleCase.
            Style = ReportStyle.CaseCompare;

            ValidateSchema(keyColumns);
            KeyColumns = keyColumns.ToArray();

            // Stays true when there are no case columns (no Units column, or nothing after it), so
            // such a table is treated as TimeSeries.
            bool isTimeSeries = true;
            foreach (string caseName in CaseNames)
            {
                DateTime caseTime = DateTime.MinValue;
                // Parsing uses the invariant culture and treats names without an offset as UTC; a
                // single unparsable name, such as "Case A", keeps the style at CaseCompare.
                if (!DateTime.TryParse(caseName, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out caseTime))
                {
                    isTimeSeries = false;
                    break;
                }
            }

            if (isTimeSeries)
            {
                Style = ReportStyle.TimeSeries;
            }
        }

        /// <summary>
        /// Single-case tables have one column per variable, so no key columns are needed and
        /// KeyColumns stays null.
        /// </summary>
        public ReportData(DataTable table)
        {
            _name = null;

            Table = table;
            Style = ReportStyle.SingleCase;
        }

        /// <summary>
        /// Throws ArgumentException unless the table has a Variable column, at least one key column
        /// is given, and every key column exists. For example, keys {"Object", "Tag"} on a table
        /// without a Tag column fail on Tag.
        /// </summary>
        private void ValidateSchema(IEnumerable<string> keyColumns)
        {
            if (GetOrdinal("Variable") < 0)
            {
                throw new ArgumentException("Invalid table schema: missing Variable column");
            }
            if (keyColumns == null || !keyColumns.Any())
            {
                throw new ArgumentException("Key columns not defined");
            }
            foreach (string columnName in keyColumns)
            {
                if (GetOrdinal(columnName) < 0)
                    throw new ArgumentException("Invalid key column, table does not contain " + columnName + " column");
            }
        }

        /// <summary>
        /// Gets the name of this report object.
        /// </summary>
        public string Name
        {
            // Precedence is a non-empty assigned name, then the section's name, then an empty
            // string; assigning null or empty restores the fallback.
            get
            {
                if (!string.IsNullOrEmpty(_name))
                {
                    return _name;
                }
                else if (Section != null)
                {
                    return Section.Name;
                }

                return string.Empty;
            }

            set
            {
                _name = value;
            }
        }

        public IReportSection Section
        {
            get;
            private set;
        }

        public ReportStyle Style
        {
            get;
            private set;
        }

        public DataTable Table
        {
            get;
            private set;
        }

        public string[] KeyColumns
        {
            get;
            private set;
        }

        /// <summary>
        /// Available only for TimeSeries reports; each case name is parsed with the same rules as
        /// the inferring constructor.
        /// </summary>
        public DateTime[] CaseTimes
        {
            get
            {
                if (ReportStyle.TimeSeries != Style)
                {
                    throw new InvalidOperationException("Case times are only available for time series reports");
                }

                if (_caseTimes == null)
                {
                    List<DateTime> caseTimes = new List<DateTime>();
                    foreach (string caseName in CaseNames)
                    {
                        DateTime caseTime = DateTime.MinValue;
                        // A failed parse leaves caseTime at DateTime.MinValue, so the array keeps
                        // one entry per case name, in column order.
                        DateTime.TryParse(caseName, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out caseTime);
                        caseTimes.Add(caseTime);
                    }

                    _caseTimes = caseTimes.ToArray();
                }

                // The same cached array is returned on every read, so a caller that writes into it
                // changes later results.
                return _caseTimes;
            }
        }

        /// <summary>
        /// Computed once from the table by GetHasIntraDayData and cached in a nullable field; valid
        /// only for TimeSeries reports.
        /// </summary>
        public bool HasIntraDayData
        {
            get
            {
                if (ReportStyle.TimeSeries != Style)
                {
                    throw new InvalidOperationException("Case times are only available for time series reports");
                }

                if (!_hasIntraDayData.HasValue)
                {
                    _hasIntraDayData = Table.GetHasIntraDayData();
                }

                return _hasIntraDayData.Value;
            }
        }

        public string[] CaseNames
        {
            get
            {
                // Both multi-case styles can read case names; only SingleCase is refused.
                if (ReportStyle.SingleCase == Style)
                {
                    throw new InvalidOperationException("Case names are only available for multi-case reports");
                }

                if (_caseNames == null)
                {
                    List<string> caseNames = new List<string>();
                    // Case columns are all columns after Units, in table order. For example,
                    // Object, Variable, Units, Case A, Case B yields Case A and Case B. Without a
                    // Units column the list is empty.
                    int unitsOrdinal = GetOrdinal("Units");
                    if (unitsOrdinal >= 0)
                    {
                        int colCount = Table.Columns.Count;
                        for (int colOrd = unitsOrdinal + 1; colOrd < colCount; ++colOrd)
                        {
                            string caseName = Table.Columns[colOrd].ColumnName;
                            caseNames.Add(caseName);
                        }
                    }

                    _caseNames = caseNames.ToArray();
                }

                return _caseNames;
            }
        }

        public IReportTimeBoundary[] TimeBoundaries
        {
            get
            {
                if (_timeBoundaries == null)
                {
                    // Read from the table's TimeBoundaries extended property. A missing entry, a
                    // null value or a value of another type all give an empty array, which is
                    // cached like a real value.
                    PropertyCollection extendedProperties = Table?.ExtendedProperties;
                    if (extendedProperties != null && extendedProperties.Contains("TimeBoundaries"))
                    {
                        object timeBoundaries = extendedProperties["TimeBoundaries"];
                        if (timeBoundaries is IEnumerable<IReportTimeBoundary>)
                        {
                            // ToArray copies the stored sequence, so changes made later to the
                            // stored collection are not seen after the first read.
                            _timeBoundaries = ((IEnumerable<IReportTimeBoundary>)timeBoundaries).ToArray();
                        }
                    }

                    if (_timeBoundaries == null)
                    {
                        _timeBoundaries = new IReportTimeBoundary[0];
                    }
                }

                return _timeBoundaries;
            }

            set
            {
                // Clears the cache before writing, so the next read goes back to the table entry;
                // a null value is stored as null and then reads back as an empty array.
                _timeBoundaries = null;
                SetTimeBoundaries(Table, value);
            }
        }

        /// <summary>
        /// Stores the array itself in the table. Any ReportData that already cached boundaries for
        /// this table keeps its earlier copy.
        /// </summary>
        public static void SetTimeBoundaries(DataTable table, IReportTimeBoundary[] timeBoundaries)
        {
            if (table != null)
            {
                table.ExtendedProperties["TimeBoundaries"] = timeBoundaries;
            }
        }

        /// <summary>
        /// Unlike the array overload, a null sequence leaves the table entry unchanged rather than
        /// storing null.
        /// </summary>
        public static void SetTimeBoundaries(DataTable table, IEnumerable<IReportTimeBoundary> timeBoundaries)
        {
            if (table != null && timeBoundaries != null)
            {
                SetTimeBoundaries(table, timeBoundaries.ToArray());
            }
        }

        public IReportAnnotation[] Annotations
        {
            get
            {
                // Follows the same read, cache and fallback rules as TimeBoundaries, using the
                // Annotations extended property.
                if (_annotations == null)
                {
                    PropertyCollection extendedProperties = Table?.ExtendedProperties;
                    if (extendedProperties != null && extendedProperties.Contains("Annotations"))
                    {
                        object annotations = extendedProperties["Annotations"];
                        if (annotations is IEnumerable<IReportAnnotation>)
                        {
                            _annotations = ((IEnumerable<IReportAnnotation>)annotations).ToArray();
                        }
                    }

                    if (_annotations == null)
                    {
                        _annotations = new IReportAnnotation[0];
                    }
                }

                return _annotations;
            }

            set
            {
                _annotations = null;
                SetAnnotations(Table, value);
            }
        }

        public static void SetAnnotations(DataTable table, IReportAnnotation[] annotations)
        {
            if (table != null)
            {
                table.ExtendedProperties["Annotations"] = annotations;
            }
        }

        /// <summary>
        /// A null sequence is ignored here, while the array overload stores null.
        /// </summary>
        public static void SetAnnotations(DataTable table, IEnumerable<IReportAnnotation> annotations)
        {
            if (table != null && annotations != null)
            {
                SetAnnotations(table, annotations.ToArray());
            }
        }

        /// <summary>
        /// Multi-case values are always read as doubles, so only single-case reports check the
        /// column type; there the result is false when no column name's first line equals varName.
        /// </summary>
        public bool IsNumeric(IList<string> varKey, string varName)
        {
            DataColumn dataCol;
            return
                ReportStyle.SingleCase != Style ||
                GetDataColumn(varName, false, out dataCol) &&
                dataCol.DataType.GetUnderlyingType().IsNumeric();
        }

        /// <summary>
        /// Same rule as the name overload, but a missing column is also searched for under
        /// alternative names; the first column found decides the result, even if it is not numeric.
        /// </summary>
        public bool IsNumeric(IChartVariable var)
        {
            if (ReportStyle.SingleCase != Style)
            {
                return true;
            }

            DataColumn dataCol;
            if (!GetDataColumn(var.Name, false, out dataCol))
            {
                foreach (string alternativeName in FindAlternativeNames(var))
                {
                    if (GetDataColumn(alternativeName, false, out dataCol))
                    {
                        break;
                    }
                }
            }

            // dataCol is null here when neither the name nor any alternative matched, which gives
            // false.
            return dataCol != null && dataCol.DataType.GetUnderlyingType().IsNumeric();
        }

        /// <summary>
        /// Gets the result values of the specified variable.
        /// </summary>
        /// <remarks>
        /// If exceptions are thrown, this instance is unchanged.
        /// </remarks>
        public double[] GetValues(IList<string> varKey, string varName)
        {
            double[] values;
            string units;

            // Passing true makes a missing variable, or a non-numeric single-case column, throw
            // InvalidOperationException instead of returning null.
            GetValues(varKey, varName, true, out values, out units);

            return values;
        }

        /// <summary>
        /// Gets the result values of the specified variable.
        /// </summary>
        public double[] GetValues(IChartVariable var)
        {
            double[] values;
            string units;

            // Alternatives are tried only when the primary lookup returns false. If no name
            // matches, the primary lookup is repeated so that it throws.
            if (!GetValues(var.Key, var.Name, false, out values, out units))
            {
                bool found = false;
                foreach (string alternativeName in FindAlternativeNames(var))
                {
                    if (GetValues(var.Key, alternativeName, false, out values, out units))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    GetValues(var.Key, var.Name, true, out values, out units);
                }
            }

            return values;
        }

        /// <summary>
        /// Gets the result values of the specified variable (all reports).
        /// </summary>
        /// <returns>
        /// true if values were obtained; false otherwise
        /// </returns>
        /// <remarks>
        /// If exceptions are thrown, this instance is unchanged.
        /// </remarks>
        public bool TryGetValues(IList<string> varKey, string varName, out double[] values)
        {
            string units;

            return GetValues(varKey, varName, false, out values, out units);
        }

        /// <summary>
        /// Gets the result values of the specified variable (all reports).
        /// </summary>
        public bool TryGetValues(IChartVariable var, out double[] values)
        {
            // On failure values is null, because each attempt resets it before searching; on
            // success it holds the values of the first name that matched, trying the primary name
            // first.
            bool result = TryGetValues(var.Key, var.Name, out values);
            if (!result)
            {
                foreach (string alternativeName in FindAlternativeNames(var))
                {
                    if (TryGetValues(var.Key, alternativeName, out values))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the result values and units of the specified variable.
        /// </summary>
        /// <returns>
        /// true if values were obtained; false otherwise
        /// </returns>
        /// <remarks>
        /// If exceptions are thrown, this instance is unchanged.
        /// </remarks>
        public bool TryGetValues(IList<string> varKey, string varName, out double[] values, out string units)
        {
            return GetValues(varKey, varName, false, out values, out units);
        }

        /// <summary>
        /// Gets the result values and units of the specified variable.
        /// </summary>
        public bool TryGetValues(IChartVariable var, out double[] values, out string units)
        {
            // A failed attempt leaves units as the empty string, so a false result returns empty
            // units and null values.
            bool result = TryGetValues(var.Key, var.Name, out values, out units);
            if (!result)
            {
                foreach (string alternativeName in FindAlternativeNames(var))
                {
                    if (TryGetValues(var.Key, alternativeName, out values, out units))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// In single-case reports the result is one double per table row from the variable's
        /// column; in multi-case reports it is one double per case column from the variable's row.
        /// For example, a row Flow with Units kg/h and cells 1.5 and 2 under two cases yields [1.5,
        /// 2] and kg/h. Returns false with null values when the lookup fails without throwing or
        /// the column is not numeric.
        /// </summary>
        private bool GetValues(IList<string> varKey, string varName, bool throwExceptions, out double[] values, out string units)
        {
            values = null;
            units = string.Empty;

            if (ReportStyle.SingleCase == Style)
            {
                DataColumn dataCol;
                if (GetDataColumn(varName, throwExceptions, out dataCol))
                {
                    if (dataCol.DataType.GetUnderlyingType().IsNumeric())
                    {
                        int colOrd = dataCol.Ordinal;
                        // GetValueOrDefault supplies a value for each row, so the array has
                        // exactly one entry per table row.
                        values = Table.AsEnumerable().Select(r => r.GetValueOrDefault<double>(colOrd)).ToArray();

                        // Single-case units come from the column itself; GetUnits succeeds
                        // whenever the column was found, which it was at this point.
                        if (GetUnits(varKey, varName, throwExceptions, out units))
                        {
                            return true;
                        }
                    }
                    else if (throwExceptions)
                    {
                        throw new InvalidOperationException(varName + " is not numeric.");
                    }
                }
            }
            else
            {
                DataRow dataRow;
                if (GetDataRow(varKey, varName, throwExceptions, out dataRow))
                {
                    List<double> vals = new List<double>();

                    int unitsOrdinal = GetOrdinal("Units");
                    // Without a Units column the row still counts as a match: the result is true,
                    // with an empty values array and empty units.
                    if (unitsOrdinal >= 0)
                    {
                        units = dataRow.GetStringValue(unitsOrdinal);

                        int colCount = Table.Columns.Count;
                        for (int colOrd = unitsOrdinal + 1; colOrd < colCount; ++colOrd)
                        {
                            // Cells are read with GetDoubleValueOrDefault, so the array keeps one
                            // entry per case column, in column order.
                            double val = dataRow.GetDoubleValueOrDefault(colOrd);
                            vals.Add(val);
                        }
                    }

                    values = vals.ToArray();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the result units of the specified variable.
        /// </summary>
        /// <remarks>
        /// If exceptions are thrown, this instance is unchanged.
        /// </remarks>
        public string GetUnits(IList<string> varKey, string varName)
        {
            string units;
            GetUnits(varKey, varName, true, out units);
            return units;
        }

        /// <summary>
        /// Gets the result units of the specified variable.
        /// </summary>
        public string GetUnits(IChartVariable var)
        {
            string units;
            // As with GetValues(IChartVariable), alternatives are tried only when the primary name
            // fails; if none matches, the primary lookup is repeated with throwing enabled, so a
            // total miss raises InvalidOperationException.
            if (!GetUnits(var.Key, var.Name, false, out units))
            {
                bool found = false;
                foreach (string alternativeName in FindAlternativeNames(var))
                {
                    if (GetUnits(var.Key, alternativeName, false, out units))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    GetUnits(var.Key, var.Name, true, out units);
                }
            }

            return units;
        }

        /// <summary>
        /// Gets the result units of the specified variable (all reports).
        /// </summary>
        /// <returns>
        /// true if units were obtained; false otherwise
        /// </returns>
        /// <remarks>
        /// If exceptions are thrown, this instance is unchanged.
        /// </remarks>
        public bool TryGetUnits(IList<string> varKey, string varName, out string units)
        {
            return GetUnits(varKey, varName, false, out units);
        }

        /// <summary>
        /// Gets the result units of the specified variable.
        /// </summary>
        public bool TryGetUnits(IChartVariable var, out string units)
        {
            bool result = TryGetUnits(var.Key, var.Name, out units);
            if (!result)
            {
                foreach (string alternativeName in FindAlternativeNames(var))
                {
                    if (TryGetUnits(var.Key, alternativeName, out units))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Multi-case rows need a Units column. If it is missing, the row lookup succeeds but the
        /// result is false, unlike GetValues, which still returns true.
        /// </summary>
        private bool GetUnits(IList<string> varKey, string varName, bool throwExceptions, out string units)
        {
            units = string.Empty;

            if (ReportStyle.SingleCase == Style)
            {
                DataColumn dataCol;
                if (GetDataColumn(varName, throwExceptions, out dataCol))
                {
                    // Single-case units come from the column through GetUnits, not from any cell.
                    units = dataCol.GetUnits();
                    return true;
                }
            }
            else
            {
                DataRow dataRow;
                if (GetDataRow(varKey, varName, throwExceptions, out dataRow))
                {
                    int unitsOrdinal = GetOrdinal("Units");
                    if (unitsOrdinal >= 0)
                    {
                        units = dataRow.GetStringValue(unitsOrdinal);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns cell objects unconverted, so DBNull.Value and non-numeric types pass through;
        /// unlike GetValues, there is no numeric check.
        /// </summary>
        public object[] GetRawValues(IList<string> varKey, string varName)
        {
            object[] values;
            GetRawValues(varKey, varName, true, out values);
            return values;
        }

        public object[] GetRawValues(IChartVariable var)
        {
            object[] values;
            if (!GetRawValues(var.Key, var.Name, false, out values))
            {
                bool found = false;
                foreach (string alternativeName in FindAlternativeNames(var))
                {
                    if (GetRawValues(var.Key, alternativeName, false, out values))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    GetRawValues(var.Key, var.Name, true, out values);
                }
            }

            return values;
        }

        public bool TryGetRawValues(IList<string> varKey, string varName, out object[] values)
        {
            return GetRawValues(varKey, varName, false, out values);
        }

        public bool TryGetRawValues(IChartVariable var, out object[] values)
        {
            bool result = TryGetRawValues(var.Key, var.Name, out values);
            if (!result)
            {
                foreach (string alternativeName in FindAlternativeNames(var))
                {
                    if (TryGetRawValues(var.Key, alternativeName, out values))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        private bool GetRawValues(IList<string> varKey, string varName, bool throwExceptions, out object[] values)
        {
            values = null;

            if (ReportStyle.SingleCase == Style)
            {
                DataColumn dataCol;
                if (GetDataColumn(varName, throwExceptions, out dataCol))
                {
                    int colOrd = dataCol.Ordinal;
                    // ItemArray builds a fresh object array for every row; the result has one
                    // element per table row.
                    values = Table.AsEnumerable().Select(r => r.ItemArray[colOrd]).ToArray();
                    return true;
                }
            }
            else
            {
                DataRow dataRow;
                if (GetDataRow(varKey, varName, throwExceptions, out dataRow))
                {
                    List<object> vals = new List<object>();

                    // As with GetValues, a missing Units column still gives a true result, with an
                    // empty array.
                    int unitsOrdinal = GetOrdinal("Units");
                    if (unitsOrdinal >= 0)
                    {
                        int colCount = Table.Columns.Count;
                        for (int colOrd = unitsOrdinal + 1; colOrd < colCount; ++colOrd)
                        {
                            object val = dataRow.ItemArray[colOrd];
                            vals.Add(val);
                        }
                    }

                    values = vals.ToArray();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the first row whose Variable cell equals varName and whose key-column cells, in
        /// KeyColumns order, equal varKey element by element and in the same count. For example,
        /// with KeyColumns {"Object"}, the key {"A"} and the name Flow match the row Object=A,
        /// Variable=Flow.
        /// </summary>
        private bool GetDataRow(IList<string> varKey, string varName, bool throwExceptions, out DataRow dataRow)
        {
            dataRow = null;

            int varCol = GetOrdinal("Variable");
            dataRow = Table.AsEnumerable().Where(r => r.Field<string>(varCol) == varName && r.GetValues<string>(KeyColumns).SequenceEqual(varKey)).FirstOrDefault();

            if (dataRow == null)
            {
                if (throwExceptions)
                {
                    throw new InvalidOperationException("No data for specified variable");
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares only the first line of each column name, split on Environment.NewLine. A column
        /// named Flow, followed by a line break and kg/h, therefore matches varName Flow; the first
        /// matching column wins.
        /// </summary>
        private bool GetDataColumn(string varName, bool throwExceptions, out DataColumn dataCol)
        {
            dataCol = Table.Columns.Cast<DataColumn>().Where(col => col.ColumnName.Split(newLineTokens, StringSplitOptions.RemoveEmptyEntries).First() == varName).FirstOrDefault();

            if (dataCol == null)
            {
                if (throwExceptions)
                {
                    throw new InvalidOperationException("No data for specified variable");
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lazily yields the names of the variables visited by Traverse over SubSections and
        /// Variables that have the same StorageLocation text as var but a different name. Because
        /// this is an iterator, the tree is walked only as far as the caller enumerates, and
        /// callers stop at the first name that returns data. Yields nothing when var or Section is
        /// null.
        /// </summary>
        private IEnumerable<string> FindAlternativeNames(IChartVariable var)
        {
            if (var != null && Section != null)
            {
                string loc = var.StorageLocation.ToString();
                var sectionsWithVars = Section.Traverse<IReportSection, IReportVariable>(s => s.SubSections, s => s.Variables, v => v.Name != var.Name && v.StorageLocation.ToString() == loc);
                foreach (IReportVariable altVar in sectionsWithVars)
                {
                    yield return altVar.Name;
                }
            }
        }

        /// <summary>
        /// Returns -1 when the table is null or has no such column. Found ordinals are cached under
        /// the requested name, so later calls skip the column lookup.
        /// </summary>
        private int GetOrdinal(string colName)
        {
            int ord = -1;

            if (_ordinalMap != null && _ordinalMap.TryGetValue(colName, out ord))
            {
                return ord;
            }

            if (Table == null)
            {
                return ord;
            }

            // DataColumnCollection's string indexer returns null for an unknown name instead of
            // throwing.
            DataColumn col = Table.Columns[colName];
            if (col != null)
            {
                ord = col.Ordinal;

                if (_ordinalMap == null)
                {
                    _ordinalMap = new Dictionary<string, int>();
                }
                _ordinalMap.Add(colName, ord);
            }

            return ord;
        }

        /// <summary>
        /// Builds a string-typed copy of Table for display. Columns before the first value column
        /// are copied as they are, and every later cell is passed through a PropertyType's
        /// FormatValue. A row's property type comes from the matching ReportVariable in a direct
        /// subsection of Section, otherwise from the row's Units text, otherwise Dimensionless.
        /// </summary>
        public DataTable GetFormattedTable(PSDbConnection dbCxn)
        {
            DataTable result = new DataTable();
            result.BeginLoadData();

            int sectionOrd = GetOrdinal("Section");
            int varOrd = GetOrdinal("Variable");
            int unitsOrd = GetOrdinal("Units");
            int firstValueOrd = -1;

            foreach (DataColumn col in Table.Columns)
            {
                string name = col.ColumnName;
                // Every result column is string-typed, whatever the source type, and keeps the
                // source name and order.
                result.Columns.Add(name, typeof(string));

                // The first column whose type is double, decimal or object starts the value
                // columns. For example, Section, Variable and Units as strings followed by a
                // double column give 3. If no column qualifies, the value stays -1 and every cell
                // is copied unformatted.
                if (-1 == firstValueOrd)
                {
                    Type t = col.DataType.GetUnderlyingType();
                    if (t == typeof(double) || t == typeof(decimal) || t == typeof(object))
                        firstValueOrd = col.Ordinal;
                }
            }

            ICollection<IReportSection> subSections = null;
            if (Section != null)
            {
                subSections = Section.SubSections;
            }
            else
            {
                subSections = new IReportSection[0];
            }
            // Holds the section matched for the previous row, so consecutive rows of one section
            // skip the search over subSections.
            IReportSection lastSection = null;

            int colCount = Table.Columns.Count;
            foreach (DataRow row in Table.Rows)
            {
                DataRow resultRow = result.NewRow();
                resultRow.BeginEdit();

                Display.PropertyType propType = null;
                // Rows are matched to variables by their Section and Variable cells; without a
                // Section column only the units fallback applies.
                if (sectionOrd >= 0)
                {
                    string sectionName = row.Field<string>(sectionOrd);
                    string varName = row.Field<string>(varOrd);

                    // A change of section name drops the cached section, forcing a fresh search
                    // for this row.
                    if (lastSection != null && lastSection.Name != sectionName)
                    {
                        lastSection = null;
                    }

                    ReportVariable reportVariable = null;
                    // With a cached section, a variable missing from it is not looked for in other
                    // sections and falls through to the units lookup.
                    if (lastSection != null)
                    {
                        // The as-cast gives null for a variable that is not a ReportVariable,
                        // which also falls through to the units lookup.
                        reportVariable = lastSection.Variables.Where(v => v.Name == varName).FirstOrDefault() as ReportVariable;
                    }
                    else
                    {
                        // Several subsections can share a name. They are searched in order for the
                        // variable, and the hit is cached only when the name is unique, so rows
                        // under a shared name are always searched across all of them.
                        IReportSection[] sections = subSections.Where(s => s.Name == sectionName).ToArray();
                        foreach (IReportSection section in sections)
                        {
                            reportVariable = section.Variables.Where(v => v.Name == varName).FirstOrDefault() as ReportVariable;
                            if (reportVariable != null)
                            {
                                if (1 == sections.Length)
                                {
                                    lastSection = section;
                                }
                                break;
                            }
                        }
                    }

                    if (reportVariable != null)
                    {
                        propType = reportVariable.PropertyType;
                    }
                }

                // FindTypeByUnits can give null, and then Dimensionless is used below.
                if (propType == null && unitsOrd >= 0)
                {
                    propType = Display.PropertyType.FindTypeByUnits(row.Field<string>(unitsOrd));
                }
                if (propType == null)
                {
                    propType = Display.PropertyTypes.Dimensionless;
                }

                object[] rowValues = row.ItemArray;
                for (int i = 0; i < colCount; ++i)
                {
                    // Columns before the first value column, or all columns when none was found,
                    // are copied unformatted.
                    if (-1 == firstValueOrd || i < firstValueOrd)
                    {
                        resultRow[i] = rowValues[i];
                    }
                    else
                    {
                        object value = rowValues[i];
                        resultRow[i] = propType.FormatValue(value);
                    }
                }

                resultRow.AcceptChanges();
                result.Rows.Add(resultRow);
            }

            // AcceptChanges leaves every row Unchanged, and EndLoadData ends the load mode begun
            // with BeginLoadData.
            result.AcceptChanges();
            result.EndLoadData();

            return result;
        }

        /// <summary>
        /// The separator used by GetDataColumn, which matches variables against the first line of a
        /// column name.
        /// </summary>
        private static string[] newLineTokens = new string[] { Environment.NewLine };
    }
}
