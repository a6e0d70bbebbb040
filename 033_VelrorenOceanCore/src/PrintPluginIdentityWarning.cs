/*
 * Passes every plug-in through unchanged while logging a warning for legacy plug-ins whose trust
 * name is absent from the very-high trust collection.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Velroren.Ocean.Core
{
    class PrintPluginIdentityWarning : IPluginPolicy
    {
        #region IPluginPolicy Members

        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            foreach (ComponentRuntimeInformation plugin in plugins)
            {
                // Only PluginRuntimeInformation carries IsLegacy; other component kinds are
                // treated as non-legacy and never warned about.
                bool legacy = false;

                if (plugin is PluginRuntimeInformation)
                {
                    legacy = (plugin as PluginRuntimeInformation).IsLegacy;
                }

                #region Check Strong Identity
                // A legacy plug-in with no Trust gets no warning.
                if (legacy && null != plugin.Trust && !Internal.VeryHighTrustCollection.Contains(plugin.Trust.Name))
                {
                    CoreLogger.Warn(string.Format(
                                        CultureInfo.InvariantCulture, "{0}\nModule {1}",
                                        Resources.WarnPluginIdentity,
                                        plugin.PluginTypeName)
                                    );
                }
                #endregion

                yield return plugin;
            }
        }

        #endregion
    }
}
