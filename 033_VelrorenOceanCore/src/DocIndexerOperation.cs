namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Operations performed on the documentation index.
  /// </summary>
  internal enum DocIndexerOperation
  {
    /// <summary>
    /// No operation.
    /// </summary>
    None = 0,
    /// <summary>
    /// Adds to the index.
    /// </summary>
    Add = 1,
    /// <summary>
    /// Deletes from the index.
    /// </summary>
    Delete = 2,
    /// <summary>
    /// Updates the index.
    /// </summary>
    Update = 3
  }
}
