using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    /// <summary>
    /// The plug-in service: the plug-ins and configured entry points that its store loads and
    /// saves. The workspace type and the measurement converter are those of the domain that
    /// registers it.
    /// </summary>
    public class PluginService : BuiltinPluginService
    {
        private readonly PluginStore _store;
        private readonly List<Plugin> _plugins = new List<Plugin>();
        private readonly List<PluginLoadError> _loadErrors = new List<PluginLoadError>();
        private readonly List<EntryPoint> _configuredEntryPoints = new List<EntryPoint>();

        public PluginService(Type workspaceType, Func<int, string> measurementConverter, PluginStore store)
        {
            WorkspaceType = workspaceType;
            MeasurementConverter = measurementConverter;
            _store = store;
        }

        public Type WorkspaceType { get; }

        public Func<int, string> MeasurementConverter { get; }

        public override IEnumerable<Plugin> Plugins => _plugins;

        public override IEnumerable<PluginLoadError> LoadErros => _loadErrors;

        public override IEnumerable<EntryPoint> ConfiguredEntryPoints => _configuredEntryPoints;

        public override event EventHandler<PluginSettingsSavedEventArgs> SettingsSaved;

        public override event EventHandler<NotifyCollectionChangedEventArgs> PluginsCollectionChanged;

        public override void InitializePlugins()
        {
            _plugins.Clear();
            _loadErrors.Clear();
            _plugins.AddRange(_store.Load(_loadErrors));
            PluginsCollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public override LogEntryItem RegisterPlugin(Plugin plugin, bool replaceExisting)
        {
            Plugin existing = _plugins.FirstOrDefault(x => x.PluginType == plugin.PluginType && x.DisplayName == plugin.DisplayName);
            if (existing != null && !replaceExisting)
                return new LogEntryItem { Message = "The plug-in " + plugin.DisplayName + " is already registered.", Severity = TraceEventType.Warning, Category = LogCategories.User };
            if (existing != null)
                _plugins.Remove(existing);
            _plugins.Add(plugin);
            Save();
            PluginsCollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, plugin));
            return null;
        }

        public override LogEntryItem RegisterPlugin(string pluginLibraryName, bool replaceExisting)
        {
            var store = new PluginFileStoreBase { PluginsFile = pluginLibraryName };
            var errors = new List<PluginLoadError>();
            Plugin[] plugins = store.Load(errors);
            if (errors.Count > 0 || plugins.Length == 0)
                return new LogEntryItem { Message = errors.Count > 0 ? errors[0].Error : "No plug-in found in " + pluginLibraryName + ".", Severity = TraceEventType.Error, Category = LogCategories.User };
            return plugins.Select(x => RegisterPlugin(x, replaceExisting)).FirstOrDefault(x => x != null);
        }

        public override void UnregisterPlugin(Plugin plugin)
        {
            if (_plugins.Remove(plugin))
            {
                _configuredEntryPoints.RemoveAll(x => x.Plugin == plugin);
                Save();
                PluginsCollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, plugin));
            }
        }

        public override IEnumerable<Plugin> GetPlugins(PluginType pluginType)
        {
            return _plugins.Where(x => x.PluginType == pluginType).ToList();
        }

        public override Plugin GetPlugin(PluginType pluginType, string pluginDisplayName)
        {
            return _plugins.FirstOrDefault(x => x.PluginType == pluginType && x.DisplayName == pluginDisplayName);
        }

        public override EntryPoint GetEntryPoint(string pluginDisplayName, string entryPointName)
        {
            return _plugins.Where(x => x.DisplayName == pluginDisplayName).SelectMany(x => x.EntryPoints).FirstOrDefault(x => x.Name == entryPointName);
        }

        public override void SaveConfiguredEntryPoint(EntryPoint entryPoint)
        {
            _configuredEntryPoints.RemoveAll(x => x.Plugin == entryPoint.Plugin && x.Name == entryPoint.Name);
            _configuredEntryPoints.Add(entryPoint);
            Save();
            SettingsSaved?.Invoke(this, new PluginSettingsSavedEventArgs());
        }

        public override void ProductionWorkspaceReady()
        {
            if (_plugins.Count == 0)
                InitializePlugins();
        }

        public override IEnumerable<EntryPoint> GetConfiguredEntryPoints(bool removeOrphand)
        {
            if (removeOrphand)
                _configuredEntryPoints.RemoveAll(x => x.Plugin == null || !_plugins.Contains(x.Plugin));
            return _configuredEntryPoints.ToList();
        }

        public override void RemoveEntryPoint(IEnumerable<EntryPoint> entries)
        {
            foreach (EntryPoint entry in entries.ToList())
                _configuredEntryPoints.Remove(entry);
            Save();
        }

        private void Save()
        {
            _store.Save(_plugins.Where(x => !x.IsBuiltIn).ToList());
        }
    }

    /// <summary>
    /// The store of the plug-ins that ship with the product: they are not read from a file, and
    /// are never written.
    /// </summary>
    public class BuiltinPluginStore : PluginStore
    {
    }
}
