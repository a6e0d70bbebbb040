/*
 * Builds the column list for SQL INSERT and UPDATE text from field-name arrays that callers set
 * through write-only properties. GetFields reads either updateFields or insertFields, so the
 * matching array must be assigned before it is called. Column names are quoted according to
 * DbType. In update mode each name becomes an assignment to a positional "?" placeholder.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Base class, where common helper routines are provided
    /// </summary>
    internal class DBCommon : DbIOBase
    {
        protected string[] insertFields;
        protected string[] updateFields;
        protected string[] paramFields;
        protected string strTableToUpdate;
        /// <summary>
        /// Any value other than Oracle, including the Unknown default, takes the square-bracket
        /// quoting branch in GetFields.
        /// </summary>
        protected DatabaseType dbType = DatabaseType.Unknown;

        /// <summary>
        /// Database type Oracle or SqlServer
        /// </summary>
        public DatabaseType DbType
        {
            get { return this.dbType; }
            set { this.dbType = value; }
        }

        public string[] ParamFields
        {
            set { this.paramFields = value; }
        }

        /// <summary>
        /// Constructor intialize with other required parameters
        /// </summary>
        public DBCommon(string strAppId, string strTable) :
            base(strAppId)
        {
            strTableToUpdate = strTable;
        }

        /// <summary>
        /// FieldNames to be updated
        /// </summary>
        public string[] UpdateFields
        {
            set { updateFields = value; }
        }

        /// <summary>
        /// FieldNames to be inserted
        /// </summary>
        public string[] InsertFields
        {
            set { insertFields = value; }
        }

        /// <summary>
        /// Get the fields in sequence, to prepare for the SQL
        /// </summary>
        /// <param name="bUpdate"></param>
        /// <returns></returns>
        protected string GetFields(bool bUpdate)
        {
            // In update mode the separator carries "=?", so each column except the last gets its
            // placeholder here; the last one is appended after the loop.
            string strDelimiter = (bUpdate) ? "=?, " : ", ";
            StringBuilder strbFields = new StringBuilder();
            bool bFirst = true;
            // Reading Length throws if the array for the chosen mode was never set.
            int numFields = (bUpdate) ? updateFields.Length : insertFields.Length;
            string[] currentFields = (bUpdate) ? updateFields : insertFields;
            int idx = 0;

            for (; idx < numFields; idx++)
            {
                if (!bFirst)
                {
                    strbFields.Append(strDelimiter);
                }
                else
                {
                    bFirst = false;
                }

                if (dbType == DatabaseType.Oracle)
                {
                    // Oracle names are double-quoted only when they contain a space, so Part No
                    // becomes "Part No" and other names pass through unchanged.
                    if (currentFields[idx].Contains(" "))
                        strbFields.Append("\"" + currentFields[idx] + "\"");
                    else
                        strbFields.Append(currentFields[idx]);
                }
                else
                {
                    strbFields.Append("[" + currentFields[idx] + "]");
                }
            }

            if (bUpdate)
            {
                // With no fields idx stays 0, so the result is "" rather than a lone "=?". For
                // example, update with ["A","B"] on SQL Server gives [A]=?, [B]=?.
                if (idx > 0)
                {
                    strbFields.Append("=?");
                }
            }

            return strbFields.ToString();
        }
    }
}
