/*
 * Looks up a provider's plugin by identifier, compared either as a string or directly.
 * SingleOrDefault gives null when nothing matches and throws when more than one plugin matches.
 */
namespace Velroren.Ocean.Core
{
    using System.Linq;
    using Velroren.Ocean.Core.Configuration;

    internal static class IPluginProviderExtensions
    {
        internal static ComponentRuntimeInformation GetPlugin(this IPluginProvider target, string pluginId)
        {
            return target.Plugins.SingleOrDefault(p => p.PluginId.ToString() == pluginId);
        }

        internal static ComponentRuntimeInformation GetPlugin(this IPluginProvider target, PluginIdentifier pluginId)
        {
            return target.Plugins.SingleOrDefault(p => p.PluginId == pluginId);
        }
    }
}
