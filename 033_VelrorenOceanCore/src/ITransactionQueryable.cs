namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Indicates whether an object is ready to be committed by the specified transaction.
  /// </summary>
  public interface ITransactionQueryable
  {
    /// <summary>
    /// Determines if the object is ready to be commited.
    /// </summary>
    /// <param name="transaction">The transaction.</param>
    /// <returns>System.Boolean</returns>
    bool CanCommit(ITransaction transaction);
  }
}
