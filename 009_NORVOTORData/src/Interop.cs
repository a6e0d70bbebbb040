namespace NORVOTOR.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using NORVOTOR.Data.PSEntities;
    using NORVOTOR.Data.Reporting;
    using NORVOTOR.Utilities;

    /// <summary>
    /// A lowest-common-denominator interface exposed through COM.
    /// Notes:
    /// 1. Where possible, status is passed back via the return value.
    /// 2. Error messages are also passed back through a 'diagnostics' variable.
    /// 3. Use whatever naming and casing conventions the client expects.
    /// </summary>
    public class Interop
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Interop class.
        /// This constructor is required for usage via COM.
        /// </summary>
        public Interop()
        {
            // When no default connection is configured, the entity-access setup is skipped and the
            // null info is still passed on to the new connection.
            DbConnectionInfo info = PSDbConnection.DefaultConnection;
            if (info != null)
            {
                info.ConfigureForEntityAccess();
            }

            Connection = new PSDbConnection(info);
        }

        /// <summary>
        /// Initializes a new instance of the Interop class.
        /// This constructor should be preferred for .NET usage.
        /// </summary>
        /// <param name="cxnString">
        /// The connection string identifying the database.
        /// </param>
        public Interop(string cxnString)
        {
            // This goes through the ConnectionString setter. A null or empty string therefore
            // leaves Connection null, and any other value is configured for entity access first.
            ConnectionString = cxnString;
        }

        public Interop(PSDbConnection connection)
        {
            // A connection that already allows entity access is adopted, and this instance then
            // owns it: replacing Connection, or finalization, disposes it. Otherwise a new
            // connection is built on reconfigured info and the caller's connection is not taken
            // over.
            if (connection.ConnectionInfo.CanAccessEntities)
            {
                Connection = connection;
            }
            else
            {
                DbConnectionInfo info = new DbConnectionInfo(connection.ConnectionInfo);
                info.ConfigureForEntityAccess();
                Connection = new PSDbConnection(info);
            }
        }

        /// <summary>
        /// Finalizes an instance of the Interop class.
        /// </summary>
        ~Interop()
        {
            // Explicitly release the connection.
            Connection = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter disposes the connection currently held before storing the new value. A caller
        /// must not keep using a connection after it has been replaced here.
        /// </summary>
        public PSDbConnection Connection
        {
            get
            {
                return myDbCxn;
            }

            set
            {
                if (myDbCxn != null)
                {
                    myDbCxn.Dispose();
                    myDbCxn = null;
                }

                myDbCxn = value;
            }
        }

        /// <summary>
        /// Gets or sets a connection string.
        /// </summary>
        /// <remarks>
        /// The getter returns the encrypted connection string, or an empty
        /// string when there is no connection.
        /// </remarks>
        public string ConnectionString
        {
            get
            {
                // Mirrors the setter, where a null or empty string clears the connection.
                if (Connection == null)
                {
                    return string.Empty;
                }

                return Connection.EncryptedConnectionString;
            }

            set
            {
                PSDbConnection connection = null;
                // A null or empty value disposes the current connection and leaves Connection
                // null.
                if (!string.IsNullOrEmpty(value))
                {
                    DbConnectionInfo info = new DbConnectionInfo(value);
                    info.ConfigureForEntityAccess();
                    connection = new PSDbConnection(info);
                }

                Connection = connection;
            }
        }

        #endregion

        /// <summary>
        /// Gets the collections type (its enum value).
        /// </summary>
        /// <param name="collId">The collection's id.</param>
        /// <returns>Returns the CaseType enum value for the collection, or 0.</returns>
        public int GetCollectionType(long collId)
        {
            // Only the first hierarchy row for the id is consulted. A missing row, or CaseType
            // text that doesn't parse to the enum, both give 0.
            var node = this.Connection.PSEntities.PetroSIM_Hierarchy.Where(h => h.CollectionID == collId).FirstOrDefault();
            CaseType result;
            if (node != null && EnumParser.TryParse(node.CaseType, out result))
            {
                return (int)result;
            }

            return 0;
        }

        /// <summary>
        /// Gets the TimeSeriesRootID for the specified Collection.
        /// </summary>
        /// <param name="collId">The collection id.</param>
        /// <returns>Returns the collection's corresponding TimeSeriesRootID.</returns>
        public long GetTimeSeriesRootWithChild(long collId)
        {
            // TimeSeriesRootID is nullable, so a missing row and a null root both come back as 0.
            return this.Connection.PSEntities.PetroSIM_Hierarchy.Where(h => h.CollectionID == collId).Select(h => h.TimeSeriesRootID).FirstOrDefault() ?? 0L;
        }

        public DataTable GetReportTable(IReportSection report, long[] collIds)
        {
            var timeSeriesReports = new ReportBuilder(this.Connection, report, collIds, ReportStyle.Default, true)
                                        {
                                            SafeMode = true
                                        };

            // Only the first result table is returned. The result is null when the query produces
            // none.
            var result = timeSeriesReports.QueryForData().FirstOrDefault();
            return result == null ? null : result.Table;
        }

        public DataTable GetViewData(long collId, long viewId)
        {
            return DataViewReport.GetReportTable(this.Connection.PSEntities, viewId, new long[] { collId });
        }

        /// <summary>
        /// Get a canned query.
        /// </summary>
        /// <param name="queryName">
        /// The name of the query as specified in the asm resource file.
        /// </param>
        /// <param name="args">
        /// Strings used to populate any tokens in the query string.
        /// </param>
        /// <param name="query">
        /// Returns the (populated) query.
        /// </param>
        /// <returns>
        /// Returns true if the query is found.
        /// </returns>
        public bool TryGetEmbeddedQuery(string queryName, string[] args, out string query)
        {
            // The success path keeps whatever the connection set. On failure the query is reset to
            // an empty string, so COM callers get a non-null value.
            if (Connection.TryGetEmbeddedQuery(queryName, out query, args))
            {
                return true;
            }

            query = string.Empty;
            return false;
        }

        /// <summary>
        /// Execute a (typically select) query and return the found data.
        /// </summary>
        /// <param name="query">
        /// The query to execute.
        /// </param>
        /// <param name="dataTable">
        /// Returns the set of records found.
        /// </param>
        /// <param name="diagnostics">
        /// Returns an error message in the case where an exception is caught.
        /// </param>
        /// <returns>
        /// Returns true of the query executes.  The query may find 0 records
        /// but another reason to return false is that the query itself is
        /// invalid or badly formed.
        /// </returns>
        public bool ExecuteQuery(
            string query,
            ref DataTable dataTable,
            out string diagnostics)
        {
            // Set up front so the out value is an empty string on success.
            diagnostics = string.Empty;
            try
            {
                // The DataSet is disposed once the table is taken out. Because dataTable is passed
                // by ref, the caller's table is left as it was when the query throws.
                using (DataSet ds = Connection.Execute(query))
                {
                    dataTable = ds.GetDataTable();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Every exception becomes a false return plus its message, so COM clients see a
                // status rather than an exception.
                diagnostics = ex.Message;
            }

            return false;
        }

        /// <summary>
        /// Gets the time series heirarchy.
        /// </summary>
        /// <param name="objectTypes">The object types.</param>
        /// <returns>The heirarchy.</returns>
        public DataTable GetTimeSeriesHierarchy(string[] objectTypes)
        {
            return GetDbHierarchy(objectTypes, ReportStyle.TimeSeries);
        }

        /// <summary>
        /// Gets the case compare heirarchy.
        /// </summary>
        /// <param name="objectTypes">The object types.</param>
        /// <returns>The heirarchy.</returns>
        public DataTable GetCaseCompareHierarchy(string[] objectTypes)
        {
            return GetDbHierarchy(objectTypes, ReportStyle.CaseCompare);
        }

        #region Collection Read/Write API
        private class HierarchyInfo
        {
            public string Name { get; set; }

            public long CollectionID { get; set; }

            public int Level { get; set; }
        }

        /// <summary>
        /// Determines whether a collection can be read from the database.
        /// </summary>
        /// <param name="collId">The collection's unique ID.</param>
        /// <param name="parentId">The collection's parent's unique Id.</param>
        /// <param name="name">The collections's name.</param>
        /// <param name="collectionType">The collections's type.</param>
        /// <param name="ignoreHierarchy">Indicates whether hierarchy access rules
        /// are ignored when determining if access is allowed.</param>
        /// <returns>True if the collection can be read.</returns>
        public bool CanReadCollection(long collId, long parentId, string name, string collectionType, bool ignoreHierarchy)
        {
            return Connection.CanReadCollection(collId, parentId, name, collectionType, ignoreHierarchy);
        }

        /// <summary>
        /// Determines whether a collection can be saved to the database.
        /// </summary>
        /// <param name="collId">The collection's unique ID.</param>
        /// <param name="parentId">The collection's parent's unique Id.</param>
        /// <param name="name">The collections's name.</param>
        /// <param name="collectionType">The collections's type.</param>
        /// <param name="lockedBy">The id of the user that has locked the collection.</param>
        /// <param name="ignoreHierarchy">Indicates whether hierarchy access rules
        /// are ignored when determining if access is allowed.</param>
        /// <returns>True if the collection can be saved.</returns>
        public bool CanSaveCollection(long collId, long parentId, string name, string collectionType, string lockedBy, bool ignoreHierarchy)
        {
            return Connection.CanSaveCollection(collId, parentId, name, collectionType, lockedBy, ignoreHierarchy);
        }

        /// <summary>
        /// Determines whether a collection can be read/saved.
        /// </summary>
        /// <param name="collectionParams">A datatable defining the characteristics
        /// of each collection to be evaluated for access.</param>
        /// <param name="ignoreHierarchy">Indicates whether hierarchy access rules
        /// are ignored when saving.</param>
        ///  <remarks>
        /// This should be called before attempting to save any new/modified collection
        /// data.
        /// Input - collectionParams - the required columns are:
        /// - CollectionID
        /// - ParentCollectionID
        /// - Name
        /// - CollectionType
        /// - AccessLevel
        /// Optional columns:
        /// - LockedBy - only accessed when write access is requested
        /// - RequestedAccess - if this is elided, it defaults to read and write.
        /// Return value - the Access value is placed into the AccessLevel column of
        /// collectionParams.
        /// Exceptions - InvalidOperationException if the table schema is invalid.
        /// </remarks>
        public void GetCollectionAccess(System.Data.DataTable collectionParams, bool ignoreHierarchy)
        {
            // Columns are looked up by name. LockedBy and RequestedAccess are optional and may be
            // null here.
            var idName = collectionParams.Columns["CollectionID"];
            var parentIdName = collectionParams.Columns["ParentCollectionID"];
            var collNameName = collectionParams.Columns["Name"];
            var collTypeName = collectionParams.Columns["CollectionType"];
            var lockedByName = collectionParams.Columns["LockedBy"];
            var requestedAccessName = collectionParams.Columns["RequestedAccess"];
            var accessLevelName = collectionParams.Columns["AccessLevel"];

            // Types are checked before any row is read, so the Field<T> reads below can't fail
            // with a cast error partway through the table.
            if (idName == null || idName.DataType != typeof(long) ||
                parentIdName == null || parentIdName.DataType != typeof(long) ||
                collNameName == null || collNameName.DataType != typeof(string) ||
                collTypeName == null || collTypeName.DataType != typeof(string) ||
                (lockedByName != null && lockedByName.DataType != typeof(string)) ||
                (requestedAccessName != null && requestedAccessName.DataType != typeof(long)) ||
                accessLevelName == null || accessLevelName.DataType != typeof(long))
            {
                throw new InvalidOperationException("Invalid schema for collectionParams table.");
            }

            // Must be surrounded by AcceptChanges otherwise rows start with state Added.
            collectionParams.BeginLoadData();
            foreach (var dr in collectionParams.Rows.OfType<DataRow>())
            {
                var id = dr.Field<long>(idName);
                var parentId = dr.Field<long>(parentIdName);
                var name = dr.Field<string>(collNameName);
                var type = dr.Field<string>(collTypeName);
                // Without a RequestedAccess column, both read and write are evaluated.
                Access requested = Access.Read | Access.Write;
                if (requestedAccessName != null)
                {
                    // The stored long is cast straight to the flags. Only bits 1 and 2 are tested
                    // below, so a value of 0 yields None without any permission check.
                    requested = (Access)dr.Field<long>(requestedAccessName);
                }

                Access result = Access.None;
                // The read check runs only when read is requested, so a write-only request never
                // triggers it.
                if (requested.HasFlag(Access.Read) && Connection.CanReadCollection(id, parentId, name, type, ignoreHierarchy))
                {
                    result |= Access.Read;
                }

                if (requested.HasFlag(Access.Write))
                {
                    // LockedBy is read only for write requests. Without that column, null is
                    // passed.
                    var lockedBy = lockedByName == null ? null : dr.Field<string>(lockedByName);
                    if (Connection.CanSaveCollection(id, parentId, name, type, lockedBy, ignoreHierarchy))
                    {
                        result |= Access.Write;
                    }
                }

                // Example: requested 3, read allowed and write refused, so AccessLevel becomes 1.
                // AcceptChanges commits the edit and leaves the row Unchanged.
                dr.BeginEdit();
                dr[accessLevelName] = (long)result;
                dr.AcceptChanges();
            }

            // Must be surrounded by AcceptChanges otherwise rows start with state Added.
            collectionParams.AcceptChanges();
        }
        #endregion

        private DataTable GetDbHierarchy(string[] objectTypes, ReportStyle style)
        {
            DbHierarchy hierarchy = Connection.GetCaseSelectionHierarchy(objectTypes, style);

            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable.BeginLoadData();
            // Keep the order Name, CollectionID, Level, because AddHierarchyNodesToDataTable fills
            // rows by index.
            dataTable.Columns.Add("Name", typeof(string));
            dataTable.Columns.Add("CollectionID", typeof(long));
            dataTable.Columns.Add("Level", typeof(int));
            AddHierarchyNodesToDataTable(hierarchy.RootNodes, dataTable);
            // Leaves every added row Unchanged for the caller.
            dataTable.AcceptChanges();
            return dataTable;
        }

        /// <summary>
        /// Depth-first, pre-order: each node is followed directly by its descendants. Row order
        /// plus Level therefore describes the tree, and recursion depth follows tree depth.
        /// </summary>
        private void AddHierarchyNodesToDataTable(IEnumerable<HierarchyNode> nodes, System.Data.DataTable dataTable)
        {
            foreach (var child in nodes)
            {
                var dataRow = dataTable.NewRow();
                dataRow.BeginEdit();
                // Indices 0, 1 and 2 match the column order set in GetDbHierarchy.
                dataRow[0] = child.Name;
                dataRow[1] = child.CollectionID;
                dataRow[2] = child.TreeLevel;
                dataRow.AcceptChanges();
                dataTable.Rows.Add(dataRow);
                AddHierarchyNodesToDataTable(child.Children, dataTable);
            }
        }

        /// <summary>
        /// Specifies whether to use the collections table or view.
        /// </summary>
        /// <param name="useView">
        /// True will use the view.  False will use the table.
        /// </param>
        /// <param name="commands">
        /// If not null, collects the upgrade commands issued while the
        /// setting is applied.  If null, the setting is applied without
        /// collecting the commands.
        /// </param>
        public void UseCollectionsView(bool useView, ref List<string> commands)
        {
            // With no list supplied, the setting is applied without subscribing to upgrade events.
            if (commands == null)
            {
                Connection.UsesCollectionsView = useView;
            }
            else
            {
                var upgradeCmds = new List<string>();
                // Commands are buffered locally and copied into the caller's list only after the
                // setting succeeds. A failed switch therefore leaves that list unchanged.
                EventHandler<string> handleUpgradeCmds = (object o, string s) =>
                {
                    upgradeCmds.Add(s);
                };

                try
                {
                    Connection.UpgradeCommandIssued += handleUpgradeCmds;
                    Connection.UsesCollectionsView = useView;
                    commands.AddRange(upgradeCmds);
                }
                finally
                {
                    // Unsubscribed in finally so the handler never stays attached to the
                    // connection after a failure.
                    Connection.UpgradeCommandIssued -= handleUpgradeCmds;
                }
            }
        }

        /// <summary>
        /// Access control flags.
        /// </summary>
        [Flags]
        private enum Access
        {
            /// <summary>
            /// These values are the longs stored in the RequestedAccess and AccessLevel columns; 3
            /// means read and write.
            /// </summary>
            None = 0,
            Read = 1,
            Write = 2,
        }

        /// <summary>
        /// The db connection.
        /// Access this through the 'Connection' property accessor.
        /// </summary>
        private PSDbConnection myDbCxn;
    }
}
