/*
 * Runs structured queries over a data source connection. Create takes an insert query and returns
 * an IDictionaryObject. Read takes a select query with parameter values and returns a list of
 * IDictionaryObjectEx. Update and Delete take their queries with parameter values. It also builds
 * provider DbParameter objects and must be disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  public interface IStructuredDataAccessor : IDictionaryAccessor, IDisposable
  {
    AbstractDataSourceConnection Connection { get; }
    IDictionaryObject Create(IInsertQuery insQuery);

    /// <summary>
    /// The three CreateParameter overloads differ in whether a value, a size, or both are supplied.
    /// isStoredProc marks the parameter as meant for a stored procedure call.
    /// </summary>
    DbParameter CreateParameter(string parameterName, global::System.Data.DbType type,
      global::System.Data.ParameterDirection direction, int size, bool isStoredProc);

    DbParameter CreateParameter(string parameterName, object value,
      global::System.Data.DbType type,
      global::System.Data.ParameterDirection direction, bool isStoredProc);

    DbParameter CreateParameter(string parameterName, object value,
      global::System.Data.DbType type, global::System.Data.ParameterDirection direction, int size,
      bool isStoredProc);

    IStructuredDataSource DataSource { get; }
    /// <summary>
    /// pmVals supplies the value operands for the query's parameter operands.
    /// </summary>
    void Delete(IDeleteQuery delQuery, IValueOperand[] pmVals);
    IList<IDictionaryObjectEx> Read(ISelectQuery selQuery, IValueOperand[] pmVals);
    void Update(IUpdateQuery updateQuery, IValueOperand[] pmVals);
  }
}
