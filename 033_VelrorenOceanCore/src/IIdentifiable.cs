namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines a method for retrieving an instance of <see cref="IResolver"/>
  /// to obtain the droid.
  /// </summary>	
  public interface IIdentifiable
  {
    /// <summary>
    /// Gets the <see cref="Droid"/>.
    /// </summary>
    /// <value>Instance of <see cref="Droid"/> uniquely identifying instance of this interface.</value>
    Droid Droid { get; }
  }
}
