/*
 * Runs SQL and writes records through a database helper. DBQuery passes each query to the dbIO
 * member it inherits from DbIOBase and returns a DataSet, DataTable, scalar or reader. Column
 * pairs a column name with a value and a parameter flag. DBUpdateDB collects Column entries in
 * FieldOrder, turns them into update, parameter and insert field lists in BeginUpdate, and then
 * TryUpdateRecord tries an update and falls back to an insert. Callers must fill FieldOrder and
 * call BeginUpdate before TryUpdateRecord, because the field lists and AppId are only set there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

using Velroren.Production.Ofm.Data.Utilities;

namespace Velroren.Production.Ofm.Data
{
    public sealed class DBQuery : DbIOBase
    {
        /// <summary>
        /// The flag goes straight to the base constructor and is not used in this class.
        /// </summary>
        public DBQuery(bool bOFM) : base(bOFM)
        {
        }

        public DataSet Exec(String sql)
        {
            return this.dbIO.ExecDatasetNoParams(sql);
        }
        /// <summary>
        /// Overload resolution picks this String[] form when every argument is a string, and the
        /// Object[] form below otherwise.
        /// </summary>
        public DataSet Exec(String sql, params String[] dbParams)
        {
            return this.dbIO.ExecDataset(sql, dbParams);
        }
        public DataSet Exec(String sql, params Object[] dbParams)
        {
            return this.dbIO.ExecDataset(sql, dbParams);
        }

        public Int64 ExecDMLNoParamsNoTranslate(String commandText)
        {
            return this.dbIO.ExecDMLNoParamsNoTranslate(commandText);
        }

        public DataTable ExecDT(String sql)
        {
            return this.dbIO.ExecDataTableNoParams(sql);
        }

        public DataTable ExecDT(String sql, params String[] dbParams)
        {
            return this.dbIO.ExecDataTable(sql, dbParams);
        }
        public DataTable ExecDT(String sql, params Object[] dbParams)
        {
            return this.dbIO.ExecDataTable(sql, dbParams);
        }

        /// <summary>
        /// The column properties are passed to ExecDataTable ahead of the SQL, the reverse of this
        /// method's argument order.
        /// </summary>
        public DataTable ExecDT(String sql, List<StringPair[]> extendedColumnProperties, params String[] dbParams)
        {
            return this.dbIO.ExecDataTable(extendedColumnProperties, sql, dbParams);
        }
        public DataTable ExecDT(String sql, List<StringPair[]> extendedColumnProperties, params Object[] dbParams)
        {
            return this.dbIO.ExecDataTable(extendedColumnProperties, sql, dbParams);
        }

        public Object ExecuteScalar(String sql)
        {
            return this.dbIO.ExecuteScalarNoParams(sql);
        }
        public Object ExecuteScalar(string sql, params Object[] dbParams)
        {
            return this.dbIO.ExecuteScalar(sql, dbParams);
        }

        /// <summary>
        /// strError is passed by reference to the reader call, so any text written there reaches
        /// the caller.
        /// </summary>
        public IDataReader GetReader(String sql, ref String strError)
        {
            return this.dbIO.ExecReaderNoParams(sql, ref strError);
        }
        public IDataReader GetReader(String sql, params String[] dbParams)
        {
            return this.dbIO.ExecReader(sql, dbParams);
        }
        public IDataReader GetReader(String sql, params Object[] dbParams)
        {
            return this.dbIO.ExecReader(sql, dbParams);
        }

        /// <summary>
        /// Any failure, such as an unknown table, is logged and gives 0, so a result of 0 can mean
        /// an empty table or an error.
        /// </summary>
        public Int32 GetRowCount(String tableName)
        {
            Int32 nVal = 0;
            try
            {
                // The provider may return COUNT(*) boxed as any numeric type, so it is converted
                // rather than cast.
                nVal = Convert.ToInt32(this.dbIO.ExecuteScalarNoParams(String.Format("SELECT COUNT(*) FROM {0}", tableName)));
            }
            catch (Exception err)
            {
                Utils.WriteLogLine("Exception: GetRowCount() - " + tableName + " - " + err.Message);
                nVal = 0;
            }
            return nVal;
        }
    }

    /// <summary>
    /// IsParameter decides whether BeginUpdate puts the column in the parameter list or the update
    /// list. ToString returns the name so lists of columns show readable entries.
    /// </summary>
    public class Column
    {
        private String columnName;
        private bool bParameter;
        private object columnValue;

        public Column(String colName, Object obValue, bool bParam)
        {
            this.columnName = colName;
            this.columnValue = obValue;
            this.bParameter = bParam;
        }

        public String ColumnName
        {
            get
            {
                return this.columnName;
            }

            set
            {
                this.columnName = value;
            }
        }

        public bool IsParameter
        {
            get
            {
                return this.bParameter;
            }

            set
            {
                this.bParameter = value;
            }
        }

        public object ColumnValue
        {
            get
            {
                return this.columnValue;
            }

            set
            {
                this.columnValue = value;
            }
        }

        public override string ToString()
        {
            return ColumnName;
        }
    }

    public sealed class DBUpdateDB : IDisposable
    {
        private string strTable;
        private string[] updateFields;
        private string[] paramFields;
        private string[] insertFields;
        private string strAppId;
        private string strOwner;
        /// <summary>
        /// The constructor always overwrites this Unknown default.
        /// </summary>
        private DatabaseType dbType = DatabaseType.Unknown;
        /// <summary>
        /// Created on first access to FieldOrder. BeginUpdate casts every entry to Column, so any
        /// other object type here makes it throw.
        /// </summary>
        private ArrayList fieldOrder;

        public DBUpdateDB(string strTable, DatabaseType dbType)
        {
            this.strTable = strTable;
            this.dbType = dbType;
        }

        public string AppId
        {
            get
            {
                return this.strAppId;
            }
        }

        /// <summary>
        /// Example: FieldOrder A (parameter), B, C with bGotParams true gives parameter fields [A],
        /// update fields [B, C] and insert fields [B, C, A]. With false, inserts are [A, B, C] and
        /// both other lists are null, so only the insert runs.
        /// </summary>
        public void BeginUpdate(string strAppId, string owner, bool bGotParams)
        {
            List<string> insFields = new List<string>();
            List<string> upFields = new List<string>();
            List<string> parFields = new List<string>();

            foreach (Column c in FieldOrder)
            {
                if (bGotParams)
                {
                    if (c.IsParameter)
                        parFields.Add(c.ColumnName);
                    else
                        upFields.Add(c.ColumnName);
                }

                if (!bGotParams || !c.IsParameter)
                    insFields.Add(c.ColumnName);
            }

            // Parameter columns go last, so the insert list follows the update fields then the
            // parameter fields, matching the one updateParams array passed to both statements.
            foreach (String s in parFields)
                insFields.Add(s);

            this.strAppId = strAppId;
            this.updateFields = (bGotParams) ? upFields.ToArray() : null;
            this.insertFields = insFields.ToArray();
            this.paramFields = (bGotParams) ? parFields.ToArray() : null;
            this.strOwner = owner;
        }

        /// <summary>
        /// The update and parameter lists are cleared, so TryUpdateRecord will only insert, using
        /// the given fields and ignoring FieldOrder.
        /// </summary>
        public void BeginUpdate(string strAppId, string owner, String[] insertFields)
        {
            this.strAppId = strAppId;
            this.updateFields = null;
            this.insertFields = insertFields;
            this.paramFields = null;
            this.strOwner = owner;
        }

        public ArrayList FieldOrder
        {
            get
            {
                if (this.fieldOrder == null)
                {
                    this.fieldOrder = new ArrayList();
                }
                return this.fieldOrder;
            }
        }

        /// <summary>
        /// Returns 1 when the update changed rows, 2 when the insert did, and -1 otherwise or on an
        /// exception.
        /// </summary>
        public Int32 TryUpdateRecord(object[] updateParams, ref String strError)
        {

            DBInsert ins = null;
            DBUpdate up = null;
            Int64 nAction = -1;
            try
            {
                // With an owner, the table name becomes "owner.table", for example "sales.orders".
                string strTblName = string.IsNullOrEmpty(this.strOwner) ? this.strTable : this.strOwner + "." + this.strTable;

                if (this.updateFields != null)
                {
                    using (up = new DBUpdate(this.strAppId, strTblName))
                    {
                        up.DbType = dbType;
                        up.UpdateFields = this.updateFields;
                        up.ParamFields = this.paramFields;
                        nAction = (up.ExecDML(updateParams, ref strError) > 0) ? 1 : -1;
                    }
                }

                // This is reached when there are no update fields or when the update changed no
                // rows, so the record is then inserted.
                if (nAction <= 0)
                {
                    using (ins = new DBInsert(this.strAppId, strTblName))
                    {
                        ins.DbType = this.dbType;
                        ins.InsertFields = this.insertFields;
                        ins.ParamFields = this.paramFields;
                        nAction = (ins.ExecDML(updateParams, ref strError) > 0) ? 2 : -1;
                    }
                }
            }
            catch (Exception err)
            {
                // Exceptions are logged and written to the console, and the call still returns -1.
                nAction = -1;
                Utils.WriteLogLine("Exception: TryUpdateRecord() - " + err.Message);
                Console.WriteLine(err.Message);
            }
            // nAction can only be -1, 1 or 2, so narrowing it to Int32 loses nothing.
            return (Int32)nAction;
        }

        /// <summary>
        /// The class holds no resources, because each DBUpdate and DBInsert is disposed inside
        /// TryUpdateRecord.
        /// </summary>
        public void Dispose()
        {
            // Empty
        }
    }
}
