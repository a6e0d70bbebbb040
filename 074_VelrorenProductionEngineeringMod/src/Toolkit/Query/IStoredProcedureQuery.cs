/*
 * Stored procedure call: procedure name, procedure type and an ADO.NET IDataParameter array.
 */
using System.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IStoredProcedureQuery : IStructuredQuery
  {
    StoredProcedureType ProcedureType { get; }

    string StoredProcName { get; }

    IDataParameter[] StoredProcParameters { get; }
  }
}
