/*
 * Resolves installed plug-ins into a loaded set. Construction picks a strict or non-strict
 * assembly resolver, subscribes it and fixes two policy chains. The first read of LoadedPlugins or
 * MediumSecurityContingentPlugins runs LoadPlugins: installed plug-ins pass the before-load chain,
 * survivors register binding redirects and assembly names with the resolver, then pass the on-load
 * chain into loadedPlugins. The LoadConfiguration and SaveConfiguration overrides handle the
 * security provider before calling the base versions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Velroren.Ocean.Core.Configuration;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// A class for resolving and loading plug-ins at runtime.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PluginRuntimeManager : PluginManager
    {
        private readonly IAssemblyResolver assemblyResolver;
        private readonly IPluginSecurityProvider securityProvider;
        /// <summary>
        /// Null until the first load; both getters treat null as the signal to run LoadPlugins, and
        /// this class never sets it back to null.
        /// </summary>
        private List<ComponentRuntimeInformation> loadedPlugins;
        private List<ComponentRuntimeInformation> mediumSecurityContingentPlugins = new List<ComponentRuntimeInformation>();

        private readonly IPluginPolicy[] beforeLoadPolicyList;
        private readonly IPluginPolicy[] onLoadPolicyList;

        internal PluginRuntimeManager(IEnumerable<IPluginProvider> pluginConfigurations, IPluginSecurityProvider securityProvider) : base(pluginConfigurations)
        {
            this.securityProvider = securityProvider;

            // Read once here, so changing the static flag later does not swap the resolver of an
            // existing manager.
            if (NonStrictResolvingMode)
            {
                assemblyResolver = new WeakAssemblyResolver();
            }
            else
            {
                assemblyResolver = new AssemblyResolver();
            }
            assemblyResolver.Subscribe();

            // Order matters: disabled plug-ins are removed before the dependency check, so a
            // disabled dependency counts as missing, and duplicates are removed last.
            beforeLoadPolicyList = new IPluginPolicy[]
                    {
                        new EliminateDisabledPlugin(),
                        new ValidatePluginAssemblies(),
                        new EvaluatePluginDependencies(),
                        new EvaluateSecurityLevel(this, securityProvider),
                        new EliminateDuplicatePlugins(this)
                    };
            onLoadPolicyList = new IPluginPolicy[]
                    {
                        new ResolvePluginType(),
                        new ResolveModuleType(),
                        new PrintPluginIdentityWarning()
                    };
        }

        /// <summary>
        /// Gets a list of plug-ins that have already been loaded.
        /// </summary>
        public IEnumerable<ComponentRuntimeInformation> LoadedPlugins
        {
            get
            {
                if (loadedPlugins == null)
                    {
                        LoadPlugins();
                    }
                return this.loadedPlugins;
            }
        }

        /// <summary>
        /// Gets a list of plug-ins that are required for high security mode
        /// but were not loaded due to restricted security mode.
        /// </summary>
        public IEnumerable<ComponentRuntimeInformation> MediumSecurityContingentPlugins
        {
            get
            {
                // Tests loadedPlugins rather than this list, because this list is only filled in
                // during a load.
                if (loadedPlugins == null)
                    {
                        LoadPlugins();
                    }
                return this.mediumSecurityContingentPlugins;
            }
        }

        /// <summary>
        /// Add a medium security constrained plug-in.
        /// </summary>
        internal void AddMediumSecurityContingentPlugin(ComponentRuntimeInformation plugin)
        {
            if (!mediumSecurityContingentPlugins.Contains(plugin))
            {
                mediumSecurityContingentPlugins.Add(plugin);
            }
        }

        private string GetAssemblyName(string assemblyQualifiedName)
        {
            string assemblyName = null;
            // Records the requested assembly's full name and returns null, so no assembly is
            // loaded; with throwOnError false, GetType then returns null and the recorded name is
            // returned instead.
            Func<AssemblyName, Assembly> resolver = delegate (AssemblyName name)
            {
                assemblyName = name.FullName;
                return null;
            };

            var type = Type.GetType(assemblyQualifiedName, resolver, null, false);
            if (type != null)
            {
                // When the type is already loadable, this returns the full name of its assembly.
                return type.Assembly.FullName;
            }

            return assemblyName;
        }

        /// <summary>
        /// Loads all plugins.
        /// </summary>
        private void LoadPlugins()
        {
            loadedPlugins = new List<ComponentRuntimeInformation>();
            // Reset together with loadedPlugins, so anything added while the policies run lands in
            // a fresh list.
            mediumSecurityContingentPlugins = new List<ComponentRuntimeInformation>();
            IEnumerable<ComponentRuntimeInformation> plugins = InstalledPlugins;

            foreach (var policy in beforeLoadPolicyList)
            {
                // Each policy wraps the previous sequence lazily; nothing is filtered or logged
                // until the sequence is enumerated.
                plugins = policy.Apply(plugins);
            }

            // Materializing runs the whole chain once; without it, AddBindingRedirects and
            // LoadPlugins would each re-run every policy and repeat its warnings.
            plugins = plugins.ToList();

            AddBindingRedirects(plugins);

            LoadPlugins(plugins);
        }

        /// <summary>
        /// Gets all dependency assemblies and add them to assemblyResolver.
        /// </summary>
        private void AddBindingRedirects(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            if (plugins != null)
            {
                foreach (var plugin in plugins)
                {
                    if (plugin.DependentAssemblies != null)
                    {
                        foreach (var assembly in plugin.DependentAssemblies)
                        {
                            assemblyResolver.AddBindingRedirect(assembly);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads all plugins.
        /// </summary>
        public void LoadPlugins(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            foreach (var pluginInfo in plugins)
            {
                // With no resolved type, the assembly named in PluginTypeName is registered under
                // the plug-in's CodeBase, so the resolver can find it.
                if (pluginInfo.PluginType == null)
                {
                    var name = GetAssemblyName(pluginInfo.PluginTypeName);
                    var assemblyName = new AssemblyName(name) { CodeBase = pluginInfo.CodeBase };
                    assemblyResolver.AddAssemblyName(assemblyName);
                }

                if (pluginInfo.Assemblies != null)
                {
                    foreach (var assembly in pluginInfo.Assemblies)
                    {
                        AssemblyName assemblyName = assembly;
                        // An assembly entry with no CodeBase of its own takes the plug-in's
                        // CodeBase.
                        if (string.IsNullOrEmpty(assemblyName.CodeBase))
                        {
                            assemblyName.CodeBase = pluginInfo.CodeBase;
                        }

                        assemblyResolver.AddAssemblyName(assemblyName);
                    }
                }
            }

            foreach (var policy in onLoadPolicyList)
            {
                // The on-load chain is lazy too; the AddRange below enumerates it, so its policies
                // run at that point.
                plugins = policy.Apply(plugins);
            }

            // Appends to the list created by the parameterless LoadPlugins, which must have run
            // first.
            loadedPlugins.AddRange(plugins);
        }

        internal IPluginSecurityProvider SecurityProvider
        {
            get
            {
                return securityProvider;
            }
        }

        /// <summary>
        /// Loads the plug-in provider configuration from its set of plug-in providers.
        /// </summary>
        internal override void LoadConfiguration()
        {
            // The security provider is read before the plug-in providers; because InstalledPlugins
            // triggers this on first use, its settings are in place before the before-load
            // policies run.
            this.SecurityProvider.Read();
            base.LoadConfiguration();
        }

        /// <summary>
        /// Saves the plug-in provider configuration.
        /// </summary>
        internal override void SaveConfiguration()
        {
            // Writes the security provider only when it reports CanWrite; the base then writes
            // each writable plug-in provider.
            if (this.SecurityProvider.CanWrite())
            {
                this.SecurityProvider.Write();
            }
            base.SaveConfiguration();
        }
    }
}
