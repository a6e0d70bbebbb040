/*
 * Starts transactions for a context object, given either an isolation level or a full
 * TransactionOptions value. It also exposes settable isolation level and options properties.
 */
using System.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  public interface IStructuredDataAccessTransactionManager
  {
    INuTransaction NewTransaction(object context, IsolationLevel isolationLevel);
    INuTransaction NewTransaction(object context, TransactionOptions transOptions);
    IsolationLevel TransactionIsolationLevel { get; set; }
    TransactionOptions TransactionOptions { get; set; }
  }
}
