using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  /// <summary>
  /// Produces change analyses for transactions run against this service's data source.
  /// </summary>
  public interface INuTransactionAnalysisService
  {
    /// <summary>
    /// Get a transaction analysis for the specified transaction.
    /// </summary>
    /// <param name="transaction">The transaction to analyze.</param>
    /// <returns>A transaction analys for the specified data source.</returns>
    INuTransactionAnalysis GetTransactionAnalysis(INuTransaction transaction);    
  }
}
