/*
 * Builds a SELECT statement for one table and runs it as a data reader. The column list is fixed
 * when the object is constructed. The where clause can be set afterwards, and its text is appended
 * when Construct is read, so Execute sends the text that is current at the moment of the call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Query;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryTools
{
    public class SelectTableQuery : ISelectTableQuery
    {
        private readonly List<string> _columnNames = new List<string>();

        public SelectTableQuery(string tableName, IEnumerable<string> columnNames)
        {
            this.From = tableName;
            _columnNames.AddRange(columnNames);
        }

        public SelectTableQuery(string tableName)
        {
            From = tableName;
        }

        public string From { get; set; }

        public IEnumerable<string> ColumnNames => _columnNames;

        public string Construct => ConstructTheLine();

        public IWhereClause WhereClause { get; set; }

        public IDataReader Execute(IDbCommand cmd)
        {
            cmd.CommandText = Construct;
            var results = QueryExecuteHelper.ExecuteReader(cmd);
            return results;
        }

        private string ConstructTheLine()
        {
            var columns = string.Join(",", this._columnNames);
            // With no columns, as with the table-only constructor, the query selects "*". Table
            // "Parts" gives "SELECT * FROM Parts ".
            if (!_columnNames.Any())
            {
                columns = "*";
            }
            // The trailing space lets the where clause text follow directly. That text is added
            // only when a where clause has been set.
            var line = "SELECT " + columns + " FROM " + this.From + " ";
            if (this.WhereClause != null)
            {
                line += this.WhereClause.Construct;
            }
            return line;
        }
    }
}
