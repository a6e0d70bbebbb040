/*
 * Maps exceptions, stack traces, types and assembly names back to the loaded plugins they belong
 * to. The exception entry point first checks for a tagged failed module, then falls back to
 * walking the exception's stack trace. For each frame, the walk first looks for a plugin whose
 * type is exactly the frame's type. When none matches, it falls back to assembly simple names:
 * first the plugin type's own assembly, then any assembly the plugin lists. Disabled plugins are
 * dropped, and each plugin is returned once, in order of first appearance in the trace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using Velroren.Ocean.Core.Internal;

namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class PluginRuntimeManagerExtensions
    {
        public static IEnumerable<ComponentRuntimeInformation> GetLoadedPlugins(this PluginRuntimeManager pm,
                                                                                Exception exception)
        {
            ArgumentValidation.CheckForNullReference(exception, "exception");

            // A tagged exception names its failed module. If that resolves to an enabled loaded
            // plugin, only that plugin is returned and the stack is not examined.
            if (Util.IsTagWithFailedModule(exception))
            {
                var plugin = pm.GetLoadedPlugin(Util.GetFailedModule(exception));
                if (plugin != null && plugin.StartMode != PluginStartMode.Disable)
                {
                    return new[] { plugin };
                }
            }

            // An exception that was never thrown has no stack trace, so an empty array is returned
            // instead of building a StackTrace from it.
            if (exception.StackTrace == null)
            {
                return new ComponentRuntimeInformation[0];
            }

            return pm.GetLoadedPlugins(new StackTrace(exception));
        }

        internal static ComponentRuntimeInformation GetLoadedPlugin(this PluginRuntimeManager pm, Type type)
        {
            ArgumentValidation.CheckForNullReference(type, "type");

            return pm.LoadedPlugins.SingleOrDefault(p => p.PluginType == type);
        }

        internal static IEnumerable<ComponentRuntimeInformation> GetLoadedPlugins(this PluginRuntimeManager pm,
            AssemblyName assemblyName)
        {
            ArgumentValidation.CheckForNullReference(assemblyName, "assemblyName");

            // The first pass compares simple assembly names only. For example, a frame in
            // Plugin.Core matches any plugin whose type lives in Plugin.Core, whatever the
            // version.
            var pluginRuntimeInformations = pm.LoadedPlugins.Where(
                p => p.PluginType.Assembly.GetName().Name == assemblyName.Name);

            // The Where query is lazy and runs again on each enumeration. When it yields nothing,
            // a second query is tried that matches any assembly a plugin lists.
            if (pluginRuntimeInformations == null || pluginRuntimeInformations.Count() == 0)
            {
                pluginRuntimeInformations = pm.LoadedPlugins.Where(
                    p => p.Assemblies.Any(a => GetAssemblyName(a.FullName) == assemblyName.Name));
            }

            return pluginRuntimeInformations;
        }

        /// <summary>
        /// Takes the part before the first comma, so "Foo, Culture=neutral" gives "Foo". A name
        /// with no comma is returned unchanged and untrimmed.
        /// </summary>
        private static string GetAssemblyName(string fullName)
        {
            var tokens = fullName.Split(',');
            return tokens.Count() > 1 ? tokens[0].Trim() : fullName;
        }

        internal static IEnumerable<ComponentRuntimeInformation> GetLoadedPlugins(this PluginRuntimeManager pm, StackTrace stackTrace)
        {
            ArgumentValidation.CheckForNullReference(stackTrace, "stackTrace");

            var uniquePlugins = new List<ComponentRuntimeInformation>();

            try
            {
                var frames = stackTrace.GetFrames();

                // GetFrames can return null for an empty trace, and that case yields an empty
                // list.
                if (frames != null)
                {
                    foreach (var stackFrame in frames)
                    {
                        var method = stackFrame.GetMethod();

                        if (method == null)
                        {
                            continue;
                        }

                        var plugins = new List<ComponentRuntimeInformation>();

                        // An exact type match wins. Only when no plugin has that type does the
                        // assembly search run, which can add several plugins for one frame.
                        var plugin = pm.GetLoadedPlugin(method.ReflectedType);
                        if (plugin != null)
                        {
                            plugins.Add(plugin);
                        }
                        else
                        {
                            plugins.AddRange(pm.GetLoadedPlugins(method.ReflectedType.Assembly.GetName()));
                        }

                        foreach (var current in plugins)
                        {
                            // Duplicates are found with List.Contains, so equal plugins are added
                            // only once, at the first frame that reached them.
                            if (current == null || current.StartMode == PluginStartMode.Disable || uniquePlugins.Contains(current))
                            {
                                continue;
                            }

                            uniquePlugins.Add(current);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during the walk is logged by message only, and the plugins found so
                // far are still returned.
                CoreLogger.Error(ex.Message);
            }

            return uniquePlugins;
        }

        public static ComponentRuntimeInformation GetLoadedPlugin(this PluginRuntimeManager pm, string pluginKey)
        {
            // Compares the identifier's Id string, while the PluginIdentifier overload below
            // compares with ==.
            return pm.LoadedPlugins.SingleOrDefault(p => p.PluginId.Id == pluginKey);
        }

        public static ComponentRuntimeInformation GetLoadedPlugin(this PluginRuntimeManager pm, PluginIdentifier pluginId)
        {
            return pm.LoadedPlugins.SingleOrDefault(p => p.PluginId == pluginId);
        }
    }
}
