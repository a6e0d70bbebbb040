/*
 * Drops plug-ins whose dependency chain cannot be satisfied from the incoming sequence, and logs a
 * warning for each one dropped. Each dependency id is looked up in the whole input, not in what
 * this policy yields, and is checked recursively. A visited set, created fresh for each top-level
 * plug-in, stops cycles.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Ocean.Core
{
    class EvaluatePluginDependencies : IPluginPolicy
    {
        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            foreach (var plugin in plugins)
            {
                if (this.DependenciesExist(plugin, plugins))
                {
                    yield return plugin;
                }
                else
                {
                    PluginPolicyLogger.Warning("Plug-in's dependency does not exist or disabled.", plugin);
                }
            }
        }

        private bool DependenciesExist(ComponentRuntimeInformation plugin, IEnumerable<ComponentRuntimeInformation> plugins)
        {
            return this.DependenciesExist(plugin, plugins, new HashSet<ComponentRuntimeInformation>());
        }

        private bool DependenciesExist(ComponentRuntimeInformation plugin, IEnumerable<ComponentRuntimeInformation> plugins, HashSet<ComponentRuntimeInformation> visited)
        {
            // A plug-in met again counts as satisfied, so when A depends on B and B depends on A,
            // both pass instead of recursing forever.
            if (!visited.Add(plugin))
            {
                return true;
            }

            // Null or empty Dependencies ends that branch of the chain successfully.
            if (plugin.Dependencies == null || !plugin.Dependencies.Any())
            {
                return true;
            }

            foreach (var id in plugin.Dependencies)
            {
                // Example: A needs B, B needs C, and C is absent; B's check finds no C and returns
                // false, so A is dropped as well as B.
                var dependency =
                    plugins.FirstOrDefault(
                        p => p.PluginId == id);
                // The check recurses through the dependency chain, so a plug-in is dropped when
                // any dependency further down is missing. A plug-in already visited is not checked again.
                if (dependency == null || !this.DependenciesExist(dependency, plugins, visited))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
