namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Turns a Droid into an object. CanResolve is a check that can be made before calling Resolve.
  /// </summary>
  public interface IDroidResolver
  {
    /// <summary>
    /// Determines if DroidResolver can resolve droid
    /// </summary>
    /// <param name="droid"></param>
    /// <returns></returns>
    bool CanResolve(Droid droid);
    /// <summary>
    /// Resolves the specified droid.
    /// </summary>
    /// <param name="droid">The droid.</param>
    /// <returns></returns>
    object Resolve(Droid droid);
  }
}
