/*
 * Read-only view of a transaction's nesting level, status, isolation level and options.
 */
using System.Data;
using System.Transactions;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  public interface IStructuredDataAccessTransaction
  {
    int NestedLevel { get; }
    TransactionStatus Status { get; }
    /// <summary>
    /// Qualified as System.Data because System.Transactions, also imported, defines a type with the
    /// same name.
    /// </summary>
    global::System.Data.IsolationLevel IsolationLevel { get; }
    TransactionOptions Options { get; }
  }
}
