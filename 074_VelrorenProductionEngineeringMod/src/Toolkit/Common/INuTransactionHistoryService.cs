using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  /// <summary>
  /// Records transactions as history entries that can be undone and redone, and raises
  /// HistoryChanged when the history changes.
  /// </summary>
  public interface INuTransactionHistoryService
  {
    event EventHandler<TransactionHistoryChangedEventArgs> HistoryChanged;

    /// <summary>
    /// This class is not thread safe, and access to it is not synchronized. It is expected
    /// that client code will obtain a reference to this property then lock that reference.
    /// </summary>
    IEnumerable<TransactionRecord> History { get; }
    /// <summary>
    /// Sets the context and description that label the current transaction in the history.
    /// </summary>
    void SetCurrentTransactionDetails(string context, string description);
    void Redo(TransactionRecord record);
    void Undo(TransactionRecord record); 
    
    /// <summary>
    /// Clears the transaction history service, typical behaviour for a transaction history service
    /// when the collaboration context changes.
    /// </summary>
    void Clear();
    /// <summary>
    /// A transaction history service can have the capability to not record updates for transactions 
    /// that have been used as the context key when opening a collaborative data source..  If it has this capability
    /// then the transactions to ignore are indentified by the context key, and this constant defines the key to use 
    /// to indicate that a transaction is to be ignored.
    /// </summary>
    string IGNORECONTEXTKEY { get; }

  }
}
