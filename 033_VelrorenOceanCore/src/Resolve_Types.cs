/*
 * Three plug-in policies that each filter a sequence lazily: ResolveModuleType resolves every
 * module type of a plug-in, ResolvePluginType loads the plug-in's main type by name, and
 * ValidatePluginAssemblies checks that the plug-in's assembly file exists under its CodeBase. A
 * plug-in that fails a check is logged through PluginPolicyLogger and left out of the output, and
 * exceptions from type resolution are caught and logged per item. Because the methods use yield,
 * the work runs only as the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Ocean.Core
{
    class ResolveModuleType : IPluginPolicy
    {
        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            foreach (ComponentRuntimeInformation plugin in plugins)
            {
                #region Resolving Modules
                foreach (ModuleReference reference in plugin.Modules)
                {
                    // Every module is attempted even after one fails, so all failing module names
                    // reach the log.
                    try
                    {
                        reference.ResolveType();
                    }
                    catch (Exception ex)
                    {
                        PluginPolicyLogger.Error(new PluginPolicyException(
                                                 "Cannot resolve module type " + reference.AssemblyQualifiedTypeName, ex), plugin);
                    }
                }
                #endregion

                // The plug-in is kept only if no module's ModuleType is still null; a plug-in with
                // no modules passes.
                if (!Enumerable.Any(plugin.Modules, delegate(ModuleReference m) { return m.ModuleType == null; }))
                {
                    yield return plugin;
                    continue;
                }

                PluginPolicyLogger.Error("Cannot resolve one or more module types", plugin);
            }
        }

    }

    class ResolvePluginType : IPluginPolicy
    {
        #region IPluginPolicy

        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            foreach (ComponentRuntimeInformation plugin in plugins)
            {
                #region Resolving PluginType
                if (plugin.PluginType != null)
                {
                    yield return plugin;
                    continue;
                }
                else
                {
                    // With throwOnError set to true, Type.GetType throws when the type cannot be
                    // found, so the failure is logged with its cause and the plug-in dropped.
                    try
                    {
                        //Resolve PluginType using Type.GetType
                        plugin.PluginType = Type.GetType(plugin.PluginTypeName, true);
                    }
                    catch (Exception ex)
                    {
                        PluginPolicyLogger.Error(new PluginPolicyException("Cannot resolve PluginType", ex), plugin);
                        continue;
                    }

                    if (plugin.PluginType != null)
                    {
                        yield return plugin;
                        continue;
                    }
                }

                PluginPolicyLogger.Error("Cannot resolve PluginType", plugin);
                #endregion
            }
        }

        #endregion
    }

    class ValidatePluginAssemblies : IPluginPolicy
    {
        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            foreach (ComponentRuntimeInformation plugin in plugins)
            {
                if (plugin.PluginType != null)
                {
                    // already fully resolved, do not use anything below
                    yield return plugin;
                    continue;
                }

                if (String.IsNullOrEmpty(plugin.PluginTypeName))
                {
                    PluginPolicyLogger.Error("PluginTypeName is empty", plugin);
                    continue;
                }

                // For a name such as "Ns.MyPlugin, MyAssembly", parts[1] is "MyAssembly", the
                // assembly's simple name.
                string[] parts = plugin.PluginTypeName.Split(new char[] { ',' });
                if (parts.Length < 2)
                {
                    PluginPolicyLogger.Error("PluginTypeName does not contain AssemblyName.", plugin);
                    continue;
                }

                // Without a CodeBase there is no folder to check, so the plug-in is kept without a
                // file check.
                if (String.IsNullOrEmpty(plugin.CodeBase))
                {
                    yield return plugin;
                    continue;
                }

                // E.g. CodeBase "C:\Plugins\A" gives "C:\Plugins\A\MyAssembly.dll"; only a .dll
                // file is probed, and Uri.LocalPath gives the local path form that File.Exists
                // expects.
                string codeBase = System.IO.Path.Combine(plugin.CodeBase, parts[1].Trim()) + ".dll";
                var codeBaseUri = new Uri(codeBase);
                if (System.IO.File.Exists(codeBaseUri.LocalPath))
                {
                    yield return plugin;
                    continue;

                }

                PluginPolicyLogger.Error(String.Format("Plug-in cannot be loaded because {0} file does not exist",
                                                           codeBaseUri), plugin);
            }
        }
    }
}
