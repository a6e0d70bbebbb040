/*
 * Builds the lists of flow correlation sources and names from fixed horizontal and vertical tables
 * plus any flow correlation plugins. Plugins are read from the general plugin service and from the
 * built-in plugin service, then cached in a static list. The plugin collection change event clears
 * that list, so the next read rebuilds it. The source and name properties join the fixed lists
 * with plugin display names and entry point names.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static class PossibleFlowCorrelationsHelper
    {
        /// <summary>
        /// An empty list means not yet loaded, so if no plugin is of the flow correlation type, the
        /// list is rebuilt on every read.
        /// </summary>
        private static readonly List<Plugin> _FlowCorrelationPlugins = new List<Plugin>();
        static PossibleFlowCorrelationsHelper()
        {
            var pluginService = ServiceDirectory.GetService<IPluginService>();
            // The handler is attached only if the plugin service exists when the class is first
            // used; otherwise nothing clears the cache later.
            if (pluginService != null)
            {
                pluginService.PluginsCollectionChanged += PluginsCollectionChanged;
            }
        }

        private static void PluginsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Clearing, rather than refilling, puts off the reload until the next read of
            // FlowCorrelationPlugins.
            _FlowCorrelationPlugins.Clear();
        }

        public static IEnumerable<Plugin> FlowCorrelationPlugins
        {
            get
            {
                if (_FlowCorrelationPlugins.Count == 0)
                {
                    var pluginService = ServiceDirectory.GetService<IPluginService>();
                    var builtinPluginService = ServiceDirectory.GetService<BuiltinPluginService>();
                    if (pluginService != null)
                    {
                        // ToList takes a snapshot of Plugins before filtering.
                        pluginService.Plugins.ToList().ForEach(x =>
                        {
                            if (x.PluginType == PluginType.FlowCorrelation)
                                _FlowCorrelationPlugins.Add(x);
                        }
                        );
                    }

                    // Built-in plugins are added after the general ones with no check for
                    // duplicates, so a plugin reported by both services appears twice.
                    if (builtinPluginService != null)
                    {
                        builtinPluginService.Plugins.ToList().ForEach(x =>
                        {
                            if (x.PluginType == PluginType.FlowCorrelation)
                                _FlowCorrelationPlugins.Add(x);
                        }
                        );
                    }
                }
                // The cached list itself is returned, so a later clear or rebuild shows through
                // any reference a caller still holds.
                return _FlowCorrelationPlugins;
            }
        }

        
        public static IEnumerable<string> PossibleCorrelationSources
        {
            get
            {
                // Concat is deferred, so plugin sources are read again each time the result is
                // enumerated.
                return FlowCorrelation.HorizontalPhaseCorrelations
                    .Concat(FlowCorrelation.VerticalPhaseCorrelations)
                    .Concat(GetCorrelationSources());
            }
        }

        public static IEnumerable<string> PossibleCorrelationNames
        {
            get
            {
                return FlowCorrelation.HorizontalCorrelationsBja
                    .Concat(FlowCorrelation.HorizontalCorrelationsTulsa)
                    .Concat(FlowCorrelation.VerticalCorrelationsBja)
                    .Concat(FlowCorrelation.VerticalCorrelationsTulsa)
                    .Concat(GetEntryPointNames());
            }
        }

        public static IEnumerable<string> GetCorrelationSources()
        {
            // The set merges equal display names; for example, two plugins named the same give one
            // source.
            var sources = new HashSet<string>();
            foreach (Plugin plugin in FlowCorrelationPlugins)
            {
                sources.Add(plugin.DisplayName);
            }
            return sources;
        }

        /// <summary>
        /// Unlike the sources, entry point names are yielded lazily and are not merged, so a
        /// repeated name appears once for each occurrence.
        /// </summary>
        private static IEnumerable<string> GetEntryPointNames()
        {
            foreach (Plugin plugin in FlowCorrelationPlugins)
            {
                foreach (FlowCorrelationEntryPoint entryPoint in plugin.EntryPoints)
                {
                    yield return entryPoint.DisplayName;
                }
            }
        }

    }
}
