using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using System.Collections.Specialized;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    /// <summary>
    /// Loads, registers and finds plugins and the entry points configured for them.
    /// </summary>
    public interface IPluginService
    {
        //============================================
        // Plugins Stuff
        //============================================

        IEnumerable<Plugin> Plugins {get;}
        /// <summary>
        /// Failures collected while loading plugins, kept alongside the successfully loaded ones.
        /// </summary>
        IEnumerable<PluginLoadError> LoadErros { get; }

        event EventHandler<PluginSettingsSavedEventArgs> SettingsSaved;

        /// <summary>
        /// Loads and prepares the plugins exposed through Plugins.
        /// </summary>
        void InitializePlugins();

        /// <summary>
        /// Adds a plugin with this function if it has an IPlugin interface
        /// </summary>
        /// <param name="plugin">Plugin to be added</param>
		/// <param name="replaceExisting">If newer version exists replace it</param>
		/// <returns>Log item with severity</returns>
		LogEntryItem RegisterPlugin(Plugin plugin, bool replaceExisting);

	    /// <summary>
        /// Adds a plugin with this function if it has an IPlugin interface
	    /// </summary>
	    /// <param name="replaceExisting">If newer version exists replace it</param>
        LogEntryItem RegisterPlugin(string pluginLibraryName, bool replaceExisting);

        /// <summary>
        /// Removes a registered plugin and raises PluginsCollectionChanged for listeners.
        /// </summary>
        void UnregisterPlugin(Plugin plugin);

        event EventHandler<NotifyCollectionChangedEventArgs> PluginsCollectionChanged;
        /// <summary>
        /// Filters the registered plugins by kind. See PluginType for the values.
        /// </summary>
        IEnumerable<Plugin> GetPlugins(PluginType pluginType);

        /// <summary>
        /// Gets a plugin of pluginType with pluginDisplayName
        /// </summary>
        Plugin GetPlugin(PluginType pluginType, string pluginDisplayName);

        /// <summary>
        /// An entry point is addressed by its plugin display name plus its own name.
        /// </summary>
        EntryPoint GetEntryPoint(string pluginDisplayName, string entryPointName);
        IEnumerable<EntryPoint> ConfiguredEntryPoints { get; }

        /// <summary>
        /// Persists the configuration of a single entry point.
        /// </summary>
        void SaveConfiguredEntryPoint(EntryPoint entryPoint);
        void ProductionWorkspaceReady();
        /// <summary>
        /// The flag selects whether orphaned entries are removed while listing.
        /// </summary>
        IEnumerable<EntryPoint> GetConfiguredEntryPoints(bool removeOrphand);
        void RemoveEntryPoint(IEnumerable<EntryPoint> entries);
    }
}
