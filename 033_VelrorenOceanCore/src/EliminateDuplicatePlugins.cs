/*
 * Keeps the first plug-in seen for each PluginId and drops any later ones. For each dropped entry
 * it logs a warning naming every provider whose Plugins contain it. The output is lazy: the list
 * of kept plug-ins grows as the caller enumerates, so input order decides which duplicate
 * survives.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Velroren.Ocean.Core
{
    class EliminateDuplicatePlugins : IPluginPolicy
    {
        private readonly PluginRuntimeManager pluginRuntimeManager;

        public EliminateDuplicatePlugins(PluginRuntimeManager pluginRuntimeManager)
        {
            this.pluginRuntimeManager = pluginRuntimeManager;
        }

        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            var result = new List<ComponentRuntimeInformation>();
            foreach (var currentPlugin in plugins)
            {
                // Searches only the plug-ins kept so far. With input A1, B, A2, the search for A2
                // finds A1, so A2 is skipped.
                var alreadyAddedPlugin =
                    result.FirstOrDefault(current => current.PluginId == currentPlugin.PluginId);
                if (alreadyAddedPlugin != null)
                {
                    var pluginReference = alreadyAddedPlugin;
                    var providerNames =
                        pluginRuntimeManager.PluginProviders.Where(
                            provider => provider.Plugins.Contains(currentPlugin)).Select(
                                provider => provider.Name).ToArray();
                    CoreLogger.Warn(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.WarnDuplicatePlugin,
                            pluginReference.PluginId,
                            string.Join(", ", providerNames)));

                    continue;
                }

                result.Add(currentPlugin);
                yield return currentPlugin;
            }
        }
    }
}
