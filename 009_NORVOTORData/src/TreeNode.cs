using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Table view node
    /// </summary>
    public class TableViewNode : IDbTreeNode
    {
        #region IDbTreeNode Members
        public string DisplayName { get; set; }
        public string ToolTip { get { return string.Empty; } set { throw new NotImplementedException(); } }
        public IDbTreeNode Parent { get; set; }
        public IEnumerable ItemsSource { get; set; }
        public string UniqueSearchId
        {
            get { return DisplayName; }
            set { throw new NotImplementedException(); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Image source
        /// </summary>
        public string DefaultImageSrc { get; set; }

        /// <summary>
        /// Table name
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// Data table name
        /// </summary>
        public string DataTableName { get; set; }

        /// <summary>
        /// Name column name
        /// </summary>
        public string NameColumn { get; set; }

        /// <summary>
        /// ID column name
        /// </summary>
        public string IDColumn { get; set; }

        /// <summary>
        /// Is this advanced property
        /// </summary>
        public bool IsAdvanced { get; set; }

        /// <summary>
        /// The database connection
        /// </summary>
        public PSDbConnection Connection { get; set; }
        #endregion

        #region Constructor and Destructors
        /// <summary>
        /// Initializes a new TableViewNode instance
        /// </summary>
        public TableViewNode()
        {
        }
        /// <summary>
        /// Copies the template's table settings but takes Parent and Connection from the connection
        /// node. IsAdvanced and ItemsSource are not copied.
        /// </summary>
        public TableViewNode(TableViewNode node, ConnectionNode cxnNode)
        {
            this.DisplayName = node.DisplayName;
            this.Parent = cxnNode;
            this.DefaultImageSrc = node.DefaultImageSrc;
            this.TableName = node.TableName;
            this.DataTableName = node.DataTableName;
            this.NameColumn = node.NameColumn;
            this.IDColumn = node.IDColumn;

            // Initialize the connection parameters
            this.Connection = cxnNode.Connection;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Get the list of names and IDs
        /// </summary>
        /// <returns>Data table containing names and IDs</returns>
        public DataTable GetNamesAndIDs()
        {
            // Compose the SQL statement and get the full value list
            if (!String.IsNullOrEmpty(IDColumn))
            {
                string sql = null;

                // Check to see if the ID and name columns are the same
                if (IDColumn == NameColumn)
                    sql = string.Format("SELECT {0}, -32767 FROM {1} ORDER BY {0}", NameColumn, TableName);
                else
                    sql = string.Format("SELECT {0}, {1} FROM {2} ORDER BY {0}", NameColumn, IDColumn, TableName);

                // The data set is disposed once its table has been taken out.
                using (var data = this.Connection.Execute(sql))
                {
                    return data.GetDataTable();
                }
            }
            else
            {
                // No IDs
                return null;
            }
        }

        /// <summary>
        /// Get the table header
        /// </summary>
        /// <returns></returns>
        public DataSet GetHeader()
        {
            return null;
        }

        /// <summary>
        /// Retrieve the data for a specific ID
        /// </summary>
        /// <returns></returns>
        public DataSet GetData()
        {
            // Rows are ordered by the name column, so NameColumn must be set.
            string sql = string.Format("SELECT * FROM {0} ORDER BY {1}", TableName, NameColumn);
            return Connection.Execute(sql);
        }
        #endregion
    }

    /// <summary>
    /// Table row node
    /// </summary>
    public class TableRowNode : IDbTreeNode
    {
        #region Members
        // The table view
        TableViewNode TableView { get { return (TableViewNode)Parent; } }
        #endregion

        #region Properties and Constructors
        /// <summary>
        /// Initializes a new TableRowNode instance
        /// </summary>
        public TableRowNode(TableViewNode viewNode, string name, long id)
        {
            // TableView, and through it the connection and table names, all come from this parent.
            Parent = viewNode;

            DisplayName = name;
            ID = id;
        }

        /// <summary>
        /// ID value
        /// </summary>
        public long ID { get; private set; }
        #endregion

        #region IDbTreeNode Members
        public string DisplayName { get; set; }
        public string ToolTip { get { return string.Empty; } set { throw new NotImplementedException(); } }
        public IDbTreeNode Parent { get; set; }
        public IEnumerable ItemsSource { get { return null; } set { throw new NotImplementedException(); } }
        public string UniqueSearchId
        {
            get { return DisplayName; }
            set { throw new NotImplementedException(); }
        }
        public string DefaultImageSrc { get { return TableView.DefaultImageSrc; } }
        #endregion

        #region Methods
        /// <summary>
        /// Retrieve the header for this speciifc ID
        /// </summary>
        /// <returns></returns>
        public DataSet GetHeader()
        {
            // Compose the SQL statement and get the value
            string sql = null;
            // The -32767 ID means the row has no separate ID column. It is matched by its name
            // against the ID column, with single quotes doubled.
            if (-32767 == ID)
                sql = string.Format("SELECT * FROM {0} WHERE {1} LIKE '{2}'", TableView.TableName, TableView.IDColumn, (DisplayName ?? string.Empty).Replace("'", "''"));
            else
                sql = string.Format("SELECT * FROM {0} WHERE {1} = {2}", TableView.TableName, TableView.IDColumn, ID);
            return TableView.Connection.Execute(sql);
        }

        /// <summary>
        /// Retrieve the data associated with this row
        /// </summary>
        /// <returns>DataSet containing the data</returns>
        public DataSet GetData()
        {
            // Compose the SQL statement and get the value
            string sql = null;
            // Same lookup as GetHeader, but on the data table. It still uses the view's ID column.
            if (-32767 == ID)
                sql = string.Format("SELECT * FROM {0} WHERE {1} LIKE '{2}'", TableView.DataTableName, TableView.IDColumn, (DisplayName ?? string.Empty).Replace("'", "''"));
            else
                sql = string.Format("SELECT * FROM {0} WHERE {1} = {2}", TableView.DataTableName, TableView.IDColumn, ID);
            return TableView.Connection.Execute(sql);
        }
        #endregion
    }
}
