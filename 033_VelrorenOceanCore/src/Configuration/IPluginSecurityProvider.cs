using System.Collections.Generic;

namespace Velroren.Ocean.Core.Configuration
{
  /// <summary>
  /// Defines methods for manipulation with application plugin security settings.
  /// </summary>
  internal interface IPluginSecurityProvider
  {
    /// <summary>
    /// Reads the security configuration.
    /// </summary>
    void Read();

    /// <summary>
    /// Writes the security configuration.
    /// </summary>
    void Write();
    /// <summary>
    /// Determines if settings provider its writable.
    /// </summary>
    /// <returns></returns>
    bool CanWrite();

    /// <summary>
    /// Gets or sets the security level.
    /// </summary>
    /// <value>The level.</value>
    PluginSecurityLevel SecurityLevel { get; set; }

    /// <summary>
    /// Gets the trusted publishers.
    /// </summary>
    /// <value><see cref="IEnumerable{T}"/> of <see cref="ModuleTrust"/></value>
    IEnumerable<ModuleTrust> TrustedPublishers { get; }

    /// <summary>
    /// Adds the trusted publisher.
    /// </summary>
    /// <param name="trust">The publisher.</param>
    void AddTrustedPublisher(ModuleTrust trust);

    /// <summary>
    /// Removes the trusted publisher.
    /// </summary>
    /// <param name="trust">The publisher.</param>
    void RemoveTrustedPublisher(ModuleTrust trust);
  }
}
