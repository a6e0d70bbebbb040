using System.Collections.Generic;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines methods for filtering plugins
  /// </summary>
  internal interface IPluginPolicy
  {
    /// <summary>
    /// Returns the subset of plugins that pass this policy.
    /// </summary>
    IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins);
  }
}
