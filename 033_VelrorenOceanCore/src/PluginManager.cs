using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Schema;
using Velroren.Ocean.Core.Configuration;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// The PluginManager object is the base for a set of hierarchical objects
    /// that are used to discover, resolve and manage the lifetime of the various
    /// plug-in types that an application may consume during its lifetime.
    ///
    /// The following object model demonstrates how a given <see cref="CoreSystem"/> class
    /// provides a list of installed plug-ins via the <see cref="PluginManager"/> and
    /// <see cref="ComponentRuntimeInformation"/> members.
    ///
    /// <code>
    /// BaseApplication : CoreSystem
    ///     PluginRuntimeManager : PluginManager
    ///         IPluginProvider
    ///             ComponentRuntimeInformation : PluginRuntimeInformation
    ///             ComponentRuntimeInformation : PluginRuntimeInformation
    ///             ComponentRuntimeInformation : PluginRuntimeInformation
    /// </code>
    ///
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PluginManager
    {
        /// <summary>
        /// Set only by LoadConfiguration, so the first read of InstalledPlugins reads every
        /// provider once and later reads reuse what the providers already hold.
        /// </summary>
        private bool configurationLoaded;
        private readonly IEnumerable<IPluginProvider> pluginProviders;

        /// <summary>
        /// The provider sequence is stored as given and enumerated again on every access, so it
        /// should be a materialized collection and not a lazy query.
        /// </summary>
        internal PluginManager(IEnumerable<IPluginProvider> pluginConfigurations)
        {
            this.pluginProviders = pluginConfigurations;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to operate in a mode to resolve assemblies based on an assembly's
        /// name and allows for errors in resolving the version and public key for a plug-in assembly.
        /// </summary>
        /// <value>
        /// True to disable assembly resolving strict mode, false otherwise.
        /// </value>
        public static bool NonStrictResolvingMode { get; set; }

        /// <summary>
        /// Loads the plug-in provider configuration from its set of plug-in providers.
        /// </summary>
        internal virtual void LoadConfiguration()
        {
            // Every provider is read, including ones that cannot be written; SaveConfiguration
            // writes only those whose CanWrite returns true.
            foreach (var pluginConfiguration in this.pluginProviders)
            {
                pluginConfiguration.Read();
            }

            this.configurationLoaded = true;
        }

        /// <summary>
        /// Saves the plug-in provider configuration.
        /// </summary>
        internal virtual void SaveConfiguration()
        {
            foreach (var pluginConfiguration in this.pluginProviders.Where(p => p.CanWrite()))
            {
                pluginConfiguration.Write();
            }
        }

        /// <summary>
        /// Gets an enumeration of plug-ins that have already been installed for a given installed type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IEnumerable<ComponentRuntimeInformation> InstalledPlugins
        {
            get
            {
                if (!this.configurationLoaded)
                {
                    this.LoadConfiguration();
                }

                // Builds a new list on each call, so callers may change the result without
                // touching provider state. A plug-in listed by two providers appears twice.
                var installed = new List<ComponentRuntimeInformation>();
                foreach (var provider in this.pluginProviders)
                {
                    foreach (var plugin in provider.Plugins)
                    {
                        installed.Add(plugin);
                    }
                }

                return installed;
            }
        }

        internal IPluginProvider GetPluginProvider(PluginIdentifier pluginId)
        {
            // Compares only the Id part of the identifier and returns the first provider that
            // lists it. A plug-in listed by several providers maps to whichever provider comes
            // first.
            return this.pluginProviders.FirstOrDefault(provider => provider.Plugins.Any(p => p.PluginId.Id == pluginId.Id));
        }

        internal IEnumerable<IPluginProvider> PluginProviders
        {
            get
            {
                return this.pluginProviders;
            }
        }

        /// <summary>
        /// Gets a plug-in with the specified plug-in key from the list of installed plug-ins.
        /// </summary>
        /// <param name="key">
        /// A plug-in key.
        /// </param>
        /// <returns>
        ///     The <see cref="ComponentRuntimeInformation"/> that has the specified key, or <see langword="null"/> if
        ///     a plug-in with the specified key does not exist in the current set of installed plug-ins.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ComponentRuntimeInformation GetInstalledPlugin(string key)
        {
            return this.GetInstalledPlugin(new PluginIdentifier(key));
        }

        /// <summary>
        /// Gets a plug-in with the specified plugin ID from the list of installed plug-ins.
        /// </summary>
        /// <param name="pluginId">
        /// A plug-in identifier.
        /// </param>
        /// <returns>
        ///     The <see cref="ComponentRuntimeInformation"/> that has the specified key, or <see langword="null"/> if
        ///     a plug-in with the specified key does not exist in the current set of installed plug-ins.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ComponentRuntimeInformation GetInstalledPlugin(PluginIdentifier pluginId)
        {
            // SingleOrDefault throws when two providers list the same identifier. Null is returned
            // only when no provider lists it.
            return this.InstalledPlugins.SingleOrDefault(p => p.PluginId == pluginId);
        }
    }
}
