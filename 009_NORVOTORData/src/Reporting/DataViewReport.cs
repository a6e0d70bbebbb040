using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using NORVOTOR.Utilities;
using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// Provides the means for creating tables and reports from a combination of a data view and collections.
    /// </summary>
    public static class DataViewReport
    {
        #region Methods

        /// <summary>
        /// Creates a DataTable representing values for objects observed by a specific data view, given one or more case collections, using the default report style.
        /// </summary>
        /// <param name="viewId">
        /// The data view identifier.
        /// </param>
        /// <param name="collIds">
        /// The one or more case collection identifiers.
        /// </param>
        /// <returns>
        /// The newly created <see cref="DataTable"/>.
        /// </returns>
        public static DataTable GetReportTable(this PSEntities.PSEntities ctx, long viewId, IList<long> collIds)
        {
            return GetReportTable(ctx, viewId, collIds, ReportStyle.Default);
        }

        /// <summary>
        /// Creates a DataTable representing values for objects observed by a specific data view, given one or more case collections, using the default report style.
        /// </summary>
        /// <param name="viewId">
        /// The data view identifier.
        /// </param>
        /// <param name="collIds">
        /// The one or more case collection identifiers.
        /// </param>
        /// <param name="groupBy">
        /// The grouping method to use.
        /// </param>
        /// <returns>
        /// The newly created <see cref="DataTable"/>.
        /// </returns>
        public static DataTable GetReportTable(this PSEntities.PSEntities ctx, long viewId, IList<long> collIds, GroupBy groupBy)
        {
            string dummy;
            return GetReportTable(ctx, viewId, collIds, ReportStyle.Default, groupBy, out dummy);
        }

        /// <summary>
        /// Creates a DataTable representing values for objects observed by a specific data view, given one or more case collections, using the specified report style.
        /// </summary>
        /// <param name="viewId">
        /// The data view identifier.
        /// </param>
        /// <param name="collIds">
        /// The one or more case collection identifiers.
        /// </param>
        /// <param name="requestedStyle">
        /// The report style to use. If the desired style is <see cref="ReportStyle.TimeSeries"/> but not all of
        /// the cases come from the same model, then <see cref="ReportStyle.CaseCompare"/> will be used
        /// instead.
        /// </param>
        /// <returns>
        /// The newly created <see cref="DataTable"/>.
        /// </returns>
        public static DataTable GetReportTable(this PSEntities.PSEntities ctx, long viewId, IList<long> collIds, ReportStyle requestedStyle)
        {
            string dummy;
            return GetReportTable(ctx, viewId, collIds, requestedStyle, GroupBy.Default, out dummy);
        }

        /// <summary>
        /// Creates a DataTable representing values for objects observed by a specific data view, given one or more case collections, using the specified report style.
        /// </summary>
        /// <param name="viewId">
        /// The data view identifier.
        /// </param>
        /// <param name="collIds">
        /// The one or more case collection identifiers.
        /// </param>
        /// <param name="requestedStyle">
        /// The report style to use. If the desired style is <see cref="ReportStyle.TimeSeries"/> but not all of
        /// the cases come from the same model, then <see cref="ReportStyle.CaseCompare"/> will be used
        /// instead.
        /// </param>
        /// <param name="groupBy">
        /// The grouping method to use.
        /// </param>
        /// <param name="pivotColumn">
        /// Receives the name of the column to pivot on if the report is pivotable.
        /// </param>
        /// <returns>
        /// The newly created <see cref="DataTable"/>.
        /// </returns>
        public static DataTable GetReportTable(this PSEntities.PSEntities ctx, long viewId, IList<long> collIds, ReportStyle requestedStyle, GroupBy groupBy, out string pivotColumn)
        {
            pivotColumn = string.Empty;
            // Resolves the style first, because a time-series request over cases from more than
            // one model falls back to case comparison, and the SELECT list, joins and pivot column
            // below all depend on the resolved style.
            ReportStyle style = ctx.GetReportStyle(collIds, requestedStyle);
            if (GroupBy.Default == groupBy)
            {
                groupBy = GroupBy.ObjectType;
                Tuple<int, string> viewInfo;
                // The view's SortKey picks the grouping: 1 selects Variable, 2 selects ObjectName,
                // and any other value keeps ObjectType unless the rule below applies.
                bool foundView = ctx.Database.TryExecuteTuple<int, string>("SELECT SortKey, ViewDescription FROM PetroSIM_Views WHERE ViewID = " + viewId.ToString(), out viewInfo) && null != viewInfo;
                int sortKey = foundView ? viewInfo.Item1 : -1;
                if (1 == sortKey)
                {
                    groupBy = GroupBy.Variable;
                }
                else if (2 == sortKey)
                {
                    groupBy = GroupBy.ObjectName;
                }

                if (0 == sortKey)
                {
                    // Views stored at a revision below 23 with SortKey 0 are grouped by object
                    // name, except views whose description starts with "Heat Exchanger Monitor",
                    // which keep object-type grouping.
                    if (ctx.Database.GetRevisionValue("Petro-SIM Views").GetValueOrDefault() < 23 && !viewInfo.Item2.StartsWith("Heat Exchanger Monitor"))
                    {
                        groupBy = GroupBy.ObjectName;
                    }
                }
            }
            var dbCxn = ctx.Database;
            bool isSQLite = DbProvider.SQLite == dbCxn.Provider;
            bool isSQLServer = (dbCxn.Provider == DbProvider.SqlServer);
            bool isOracle = (DbProvider.Oracle == dbCxn.Provider);
            // Wraps the comma-separated id list at 100 characters so a long IN list is split
            // across lines instead of forming one very long SQL line.
            string collIdList = ArrayFunctions.ToString(collIds).WrapString(100);
            string unitSetName = IAppInfo.GetAppSetting("UnitSetName", "Database");
            // When the unit set setting is "Database" (the default), raw attribute values and
            // units are read; otherwise display values in the preferred unit set are read and
            // filtered by UnitSetID below.
            bool useDbObjData = ("Database" == unitSetName);
            int dbUnitSetId = dbCxn.GetPreferredUnitSetId();
            StringBuilder qry = new StringBuilder(2048);

            // SQL Server concatenates strings with "+", while SQLite and Oracle use "||"; the
            // Group and Variable expressions below are built with this operator.
            string concat = isSQLServer ? "+" : "||";
            // The N prefix is only used on SQL Server when the connection supports Unicode, so the
            // literal in "text" matches the column type on that provider.
            bool useNPrefix = ReportBuilder.UseNPrefix && isSQLServer && dbCxn.SupportsUnicode;
            string text = Queries.GetSQLParameter("General", useNPrefix);
            qry.AppendLine("SELECT");
            if (ReportStyle.TimeSeries == style)
            {
                qry.AppendLine("   CaseTime AS \"CaseTime\",");
            }
            else if (ReportStyle.CaseCompare == style)
            {
                qry.AppendLine("  Name AS \"Name\",");
            }
            // The outer query relies on the inner column aliases, so Object, RawGroup, RawParent,
            // RawVariable and SubType must keep these names in both places.
            qry.AppendLine("   Object AS \"Object\",");
            if (GroupBy.Variable == groupBy)
            {
                // A row with no parent object goes under the general label; a row whose parent is
                // the object itself is grouped by sub-object name; other rows are grouped by
                // sub-object name with the variable in parentheses.
                qry.AppendLine("   CASE");
                qry.AppendLine("      WHEN RawParent IS NULL OR RawParent = ''");
                qry.AppendFormatLine(            "      THEN {0}", text);
                qry.AppendLine("      WHEN RawParent = Object");
                qry.AppendLine("      THEN RawGroup");
                qry.AppendFormatLine("      ELSE RawGroup {0} ' (' {0} RawVariable {0} ')'", concat);
                qry.AppendLine("   END AS \"Group\",");
                qry.AppendLine("   CASE");
                qry.AppendLine("      WHEN RawParent = Object OR RawParent IS NULL OR RawParent = ''");
                qry.AppendLine("      THEN RawVariable");
                qry.AppendLine("      ELSE RawParent");
                qry.AppendLine("   END AS \"Variable\",");
            }
            else if (GroupBy.ObjectType == groupBy)
            {
                // Same as above, keyed on sub-object type: a sub-object of type "Tray" with parent
                // "Col1" on another object would give "Tray (Col1)".
                qry.AppendLine("   CASE");
                qry.AppendLine("      WHEN RawParent IS NULL OR RawParent = ''");
                qry.AppendFormatLine("      THEN {0}", text);
                qry.AppendLine("      WHEN RawParent = Object");
                qry.AppendLine("      THEN SubType");
                qry.AppendFormatLine("      ELSE SubType {0} ' (' {0} RawParent {0} ')'", concat);
                qry.AppendLine("   END AS \"Group\",");
                qry.AppendLine("   CASE");
                qry.AppendLine("      WHEN RawGroup = Object OR RawGroup IS NULL OR RawGroup = ''");
                qry.AppendLine("      THEN RawVariable");
                qry.AppendFormatLine("      ELSE RawGroup {0} ' (' {0} RawVariable {0} ')'", concat);
                qry.AppendLine("   END AS \"Variable\",");
            }
            else if (GroupBy.ObjectName == groupBy)
            {
                // A sub-object that is the watched object itself goes under the general label, so
                // the object's own variables sit together in one group.
                qry.AppendLine("   CASE");
                qry.AppendLine("      WHEN RawGroup = Object");
                qry.AppendFormatLine("      THEN {0}", text);
                qry.AppendLine("      ELSE RawGroup");
                qry.AppendLine("   END AS \"Group\",");
                qry.AppendLine("   RawVariable AS \"Variable\",");
            }
            qry.AppendLine("   Value AS \"Value\",");
            qry.AppendLine("   Units AS \"Units\"");
            qry.AppendLine("FROM");
            qry.AppendLine("(");
            qry.AppendLine("   SELECT");
            if (ReportStyle.TimeSeries == style)
            {
                qry.AppendLine("      collData.AttributeTextValue AS CaseTime,");
            }
            else if (ReportStyle.CaseCompare == style)
            {
                qry.AppendLine("      coll.Name AS Name,");
            }
            qry.AppendLine("      superObj.TaggedName AS Object,");
            qry.AppendLine("      varData.RowNumber AS RowNumber,");
            qry.AppendLine("      subObj.ObjectName AS RawGroup,");
            qry.AppendLine("      subObj.Type AS SubType,");
            qry.AppendLine("      parentObj.ObjectName AS RawParent,");
            qry.AppendLine("      CASE");
            // Falls back to the attribute name when the view gives no display name, so Variable is
            // never empty just because DisplayName is blank.
            qry.AppendLine("         WHEN (varData.DisplayName = '' OR varData.DisplayName IS NULL) THEN varData.Attribute");
            qry.AppendLine("         ELSE varData.DisplayName");
            qry.AppendLine("      END AS RawVariable,");
            qry.Append(   "      ");
            // Oracle wraps the value in a cast to BINARY_DOUBLE so the column arrives as a numeric
            // type.
            if (isOracle)
            {
                qry.Append("CAST(");
            }
            if (useDbObjData)
            {
                qry.Append("objData.AttributeValue");
            }
            else
            {
                qry.Append("objData.DisplayValue");
            }

            if (isOracle)
            {
                qry.Append(" AS BINARY_DOUBLE)");
            }
            qry.AppendLine(" AS Value,");

            if (useDbObjData)
            {
                qry.AppendLine("      objData.AttributeUOM AS Units");
            }
            else
            {
                qry.AppendLine("      objData.DisplayUnits AS Units");
            }
            qry.AppendLine("   FROM PetroSIM_ViewData varData");
            // The view stores object types, not objects, so this join expands each view row to
            // every object of that type in the selected collections.
            qry.AppendLine("      INNER JOIN PetroSIM_Objects superObj ON varData.ObjectType = superObj.Type");

            bool useCollInJoins = true;
            string sqliteJoinType = "INNER";
            // SQLite uses CROSS JOIN here; it keeps the ON conditions but makes SQLite's planner
            // follow the written table order, which gives the same rows as INNER.
            if (isSQLite)
            {
                sqliteJoinType = "CROSS";
            }
            if (useDbObjData)
            {
                qry.AppendFormatLine("      {0} JOIN PetroSIM_ObjectData objData", sqliteJoinType);
            }
            else
            {
                qry.AppendFormatLine("      {0} JOIN PetroSIM_ObjectDataDisplay objData", sqliteJoinType);
            }
            qry.Append("         ON (");
            // Object ids are only unique within a collection, so each join also matches
            // CollectionID to avoid pairing rows from different cases.
            if (useCollInJoins)
            {
                qry.Append("superObj.CollectionID = objData.CollectionID AND ");
            }
            qry.AppendLine("superObj.ObjectID = objData.OwnerObject AND varData.Attribute = objData.Attribute)");
            qry.AppendFormatLine("      {0} JOIN PetroSIM_Objects subObj", sqliteJoinType);
            qry.Append("         ON (");
            if (useCollInJoins)
            {
                qry.Append("objData.CollectionID = subObj.CollectionID AND ");
            }
            qry.AppendLine("objData.ObjectID = subObj.ObjectID AND varData.SubType = subObj.Type)");
            // A LEFT join keeps sub-objects without a parent; those give a null RawParent, which
            // the outer CASE maps to the general group.
            qry.AppendLine("      LEFT OUTER JOIN PetroSIM_Objects parentObj");
            qry.Append("         ON (");
            if (useCollInJoins)
            {
                qry.Append("subObj.CollectionID = parentObj.CollectionID AND ");
            }
            qry.AppendLine("subObj.ParentObject = parentObj.ObjectID)");
            if (ReportStyle.TimeSeries == style)
            {
                qry.AppendLine("      LEFT OUTER JOIN PetroSIM_CollectionData collData");
                // A case with no CaseTimeStamp attribute still yields rows, with a null CaseTime.
                qry.AppendLine("         ON (superObj.CollectionID = collData.CollectionID AND collData.Attribute = 'CaseTimeStamp')");
            }
            else if (ReportStyle.CaseCompare == style)
            {
                qry.AppendLine("      LEFT OUTER JOIN PetroSIM_Collections coll");
                qry.AppendLine("         ON (superObj.CollectionID = coll.CollectionID)");
            }
            qry.AppendLine("   WHERE");
            qry.AppendFormatLine("      varData.ViewID = {0}", viewId);
            // Bit 1 of the QueryFlag setting filters on the data table's collection instead of the
            // object's collection; both give the same rows because the joins match CollectionID.
            var queryFlags = new BitMask<int>(IAppInfo.GetAppSetting<int>("QueryFlag"));
            if (queryFlags.Has(1))
            {
                qry.AppendLine("      AND objData.CollectionID IN");
            }
            else
            {
                qry.AppendLine("      AND superObj.CollectionID IN");
            }
            qry.AppendLine("      (");
            qry.Append("         ");
            // Indents each wrapped line of the id list so the generated SQL stays readable; the
            // content is unchanged.
            qry.AppendLine(collIdList.Replace(Environment.NewLine, Environment.NewLine + "         "));
            qry.AppendLine("      )");
            if (!useDbObjData)
            {
                qry.AppendFormatLine("      AND objData.UnitSetID = {0}", dbUnitSetId);
            }
            qry.AppendLine(") RawTable");
            // Rows are ordered by object, then view row, then group, then the pivot column, so the
            // pivot produces columns in case or time order.
            qry.Append("ORDER BY ");
            qry.Append("\"Object\", ");
            qry.Append("RawTable.RowNumber, ");
            qry.Append("\"Group\"");
            if (ReportStyle.TimeSeries == style)
            {
                qry.Append(", \"CaseTime\"");
                // The time order here must match the pivot sort order in GetFormattedReportTable,
                // which reads the same setting.
                if (IAppInfo.GetAppSetting<bool>("TimeSeriesDesc"))
                {
                    qry.Append(" DESC");
                }

                // Only time-series and case-compare reports get a pivot column; other styles leave
                // it empty and are not pivoted.
                pivotColumn = "CaseTime";
            }
            else if (ReportStyle.CaseCompare == style)
            {
                qry.Append(", \"Name\"");
                pivotColumn = "Name";
            }
            DataTable rawTable = null;
            var sqlText = qry.ToString();
            using (var ds = dbCxn.Execute(sqlText))
            {
                // A failed query can return a null data set, in which case the method returns
                // null.
                rawTable = ds?.GetDataTable();
                if (rawTable != null)
                {
                    bool changedAny = false;
                    // Strips a leading all-digit bracket tag, turning "[12] Feed" into "Feed"; an
                    // empty bracket "[]" is also stripped, while "[A1] Feed" is kept as is.
                    Action<DataRow, int> removeTag = (DataRow row, int colOrd) =>
                    {
                        var colVal = row.Field<string>(colOrd);
                        if (!string.IsNullOrEmpty(colVal) && '[' == colVal[0])
                        {
                            var rsb = colVal.IndexOf(']', 1);
                            if (1 <= rsb && rsb < colVal.Length)
                            {
                                bool undecorated = true;
                                for (int i = 1; i < rsb; i++)
                                {
                                    if (!char.IsDigit(colVal[i]))
                                    {
                                        undecorated = false;
                                        break;
                                    }
                                }

                                if (undecorated)
                                {
                                    if (!changedAny)
                                    {
                                        // Load mode is entered only once, on the first change, and
                                        // only if some cell is rewritten.
                                        rawTable.BeginLoadData();
                                    }
                                    row.BeginEdit();
                                    string newGroup = colVal.Substring(rsb + 1).TrimStart();
                                    row[colOrd] = newGroup;
                                    // Accepting each row keeps its state unchanged, so the
                                    // rewritten name is treated as loaded data and not as a
                                    // pending edit.
                                    row.AcceptChanges();
                                    changedAny = true;
                                }
                            }
                        }
                    };
                    var rowCollection = rawTable.AsEnumerable();
                    int groupOrd = rawTable.Columns["Group"].Ordinal;
                    int varOrd = rawTable.Columns["Variable"].Ordinal;
                    foreach (var row in rowCollection)
                    {
                        removeTag(row, groupOrd);
                        removeTag(row, varOrd);
                    }

                    if (changedAny)
                    {
                        rawTable.AcceptChanges();
                    }

                    // Providers return the value column with different types, so it is coerced to
                    // double before formatting and pivoting.
                    rawTable.CoerceColumnDataType("Value", typeof(double));
                }
            }

            return rawTable;
        }

        /// <summary>
        /// Creates a DataTable representing values for objects observed by a specific data view, given one or more case collections, using the specified report style.
        /// </summary>
        /// <param name="viewId">
        /// The data view identifier.
        /// </param>
        /// <param name="collIds">
        /// The one or more case collection identifiers.
        /// </param>
        /// <param name="requestedStyle">
        /// The report style to use. If the desired style is <see cref="ReportStyle.TimeSeries"/> but not all of
        /// the cases come from the same model, then <see cref="ReportStyle.CaseCompare"/> will be used
        /// instead.
        /// </param>
        /// <param name="groupBy">
        /// The grouping method to use.
        /// </param>
        /// <returns>
        /// The newly created <see cref="DataTable"/>.
        /// </returns>
        public static DataTable GetFormattedReportTable(this PSEntities.PSEntities ctx, long viewId, IList<long> collIds, ReportStyle requestedStyle, GroupBy groupBy)
        {
            string pivotColumn = null;
            var reportTable = GetReportTable(ctx, viewId, collIds, requestedStyle, groupBy, out pivotColumn);
            DataTable formattedTable;
            try
            {
                // The pivot turns each case or time value into a separate value column; a failed
                // pivot is ignored and the unpivoted table is formatted instead.
                if(!string.IsNullOrWhiteSpace(pivotColumn))
                {
                    var pivotSortOrder = IAppInfo.GetAppSetting<bool>("TimeSeriesDesc") ? SortOrder.Descending : SortOrder.Ascending;
                    reportTable = reportTable.Pivot(pivotColumn, "Value", pivotSortOrder);
                }
            }
            catch (InvalidOperationException)
            {
            }

            formattedTable = new DataTable();
            formattedTable.BeginLoadData();

            // Assumes a "Units" column is present after the pivot; a null report table or a
            // missing column throws here.
            int unitsIdx = reportTable.Columns["Units"].Ordinal;
            int firstNumCol = -1;
            foreach (DataColumn col in reportTable.Columns)
            {
                string colName = col.ColumnName;
                formattedTable.Columns.Add(colName, typeof(string));
                // Finds the first numeric-typed column; it and every column after it are formatted
                // as values, while earlier columns are copied unchanged.
                if (-1 == firstNumCol)
                {
                    Type t = col.DataType;
                    if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        t = t.GetGenericArguments()[0];
                    }

                    // Object is accepted because pivoted value columns may be untyped when some
                    // cells are empty.
                    if (t == typeof(double) || t == typeof(decimal) || t == typeof(object))
                    {
                        firstNumCol = col.Ordinal;
                    }
                }
            }

            int numCols = reportTable.Columns.Count;
            foreach (DataRow row in reportTable.Rows)
            {
                var newRow = formattedTable.NewRow();
                newRow.BeginEdit();
                string rawUnits = row.Field<string>(unitsIdx);
                // Units that match no known property type are formatted as dimensionless.
                var pt = Display.PropertyType.FindTypeByUnits(rawUnits);
                if (null == pt)
                {
                    pt = Display.PropertyTypes.Dimensionless;
                }

                var rowValues = row.ItemArray;
                for (int i = 0; i < numCols; i++)
                {
                    if (-1 == firstNumCol || i < firstNumCol)
                    {
                        newRow[i] = rowValues[i];
                    }
                    else
                    {
                        object val = rowValues[i];
                        newRow[i] = pt.FormatValue(val);
                    }
                }

                newRow.AcceptChanges();
                formattedTable.Rows.Add(newRow);
            }

            formattedTable.AcceptChanges();
            formattedTable.EndLoadData();
            return formattedTable;
        }

        #endregion
    }
}
