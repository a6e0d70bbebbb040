namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines method for retrieval of aliased type
  /// </summary>
  public interface IAliasedTypeProvider
  {
    /// <summary>
    /// Gets the aliased type.
    /// </summary>
    /// <returns></returns>
    System.Type GetAliasedType();
  }
}
