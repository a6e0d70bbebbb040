namespace Velroren.Ocean.Core
{
  using System;

  /// <summary>
  /// Defines module visual appearance
  /// </summary>
  public interface IModuleAppearance
  {
    /// <summary>
    /// Gets the name of the display.
    /// </summary>
    /// <value>
    /// The name of the display.
    /// </value>
    string DisplayName { get; }

    /// <summary>
    /// Gets the name of the display.
    /// </summary>
    string Description { get; }

    /// <summary>
    /// Gets the inage resource.
    /// </summary>
    /// <value>
    /// The image relative resource path.
    /// </value>
    string ImageResourceName { get; }

    /// <summary>
    /// Gets the module URI.
    /// </summary>
    /// <value>
    /// The module URI.
    /// </value>
    Uri ModuleUri { get; }
  }
}
