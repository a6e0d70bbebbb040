namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines common information of an object
  /// </summary>
  public interface IDescription
  {
    /// <summary>
    /// Gets the object description
    /// </summary>
    string Description { get; }
    /// <summary>
    /// Gets the object name
    /// </summary>
    string Name { get; }
    /// <summary>
    /// Gets the object short description
    /// </summary>
    string ShortDescription { get; }
  }

  /// <summary>
  /// Object that exposes <see cref="IDescription"/>
  /// </summary>
  public interface IDescriptionSource
  {
    /// <summary>
    /// Gets the <seealso cref="IDescription"/>
    /// </summary>
    IDescription Description { get; }
  }
}
