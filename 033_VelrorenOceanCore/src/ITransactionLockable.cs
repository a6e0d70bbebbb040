namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines an interface for locking an object.
  /// </summary>
  public interface ITransactionLockable
  {
    /// <summary>
    /// Locks the specified transaction.
    /// </summary>
    /// <param name="transaction">The transaction.</param>
    /// <returns>System.Boolean</returns>
    bool Lock(ITransaction transaction);

    /// <summary>
    /// Abandons the specified transaction.
    /// </summary>
    /// <param name="transaction">The transaction.</param>
    void Abandon(ITransaction transaction);

    /// <summary>
    /// Commits the specified transaction.
    /// </summary>
    /// <param name="transaction">The transaction.</param>
    void Commit(ITransaction transaction);
  }
}
