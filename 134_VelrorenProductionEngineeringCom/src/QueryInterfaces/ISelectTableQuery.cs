using System.Data;

namespace Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces
{
    /// <summary>
    /// A SELECT over one table.
    /// </summary>
    public interface ISelectTableQuery
    {
        IWhereClause WhereClause { get; set; }
        IDataReader Execute(IDbCommand cmd);
    }
}
