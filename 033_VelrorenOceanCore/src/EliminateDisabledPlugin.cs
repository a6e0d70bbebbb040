/*
 * Lazily passes on every plug-in whose StartMode is not Disable, and logs a warning for each
 * plug-in it drops.
 */
using System.Collections.Generic;

namespace Velroren.Ocean.Core
{
    class EliminateDisabledPlugin : IPluginPolicy
    {
        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            foreach (var plugin in plugins)
            {
                if (plugin.StartMode != PluginStartMode.Disable)
                {
                    yield return plugin;
                }
                else
                {
                    PluginPolicyLogger.Warning("Plug-in is disabled.", plugin);
                }
            }
        }
    }
}
