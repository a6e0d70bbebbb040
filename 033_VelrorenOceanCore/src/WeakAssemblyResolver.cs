/*
 * Resolves assembly load requests by simple name alone, ignoring version, culture and key.
 * Subscribe records the assemblies already in the current AppDomain and hooks two handlers:
 * AssemblyLoad keeps that record current, and AssemblyResolve answers a request first from the
 * loaded assemblies and then by probing the folder registered for that name through
 * AddAssemblyName. Unsubscribe removes both handlers but keeps the recorded names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velroren.Ocean.Core
{
    class WeakAssemblyResolver : IAssemblyResolver
    {
        /// <summary>
        /// Simple name to the first assembly seen with that name in the AppDomain.
        /// </summary>
        readonly Dictionary<string, Assembly> loadedAssemblies = new Dictionary<string, Assembly>();
        /// <summary>
        /// Simple name to the CodeBase folder registered for it; the first registration for a name
        /// wins.
        /// </summary>
        readonly Dictionary<string, string> pluginAssemblies = new Dictionary<string, string>();

        public void AddAssemblyName(AssemblyName assemblyName)
        {
            string key = GetSimpleName(assemblyName.FullName);

            if (!pluginAssemblies.ContainsKey(key))
            {
                pluginAssemblies.Add(key, assemblyName.CodeBase);
            }
        }

        public void AddBindingRedirect(DependentAssemblyInformation dependentAssembly)
        {
            // NOT SUPPORTED in WeakAssemblyResolver.
        }

        public void Subscribe()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // If two loaded assemblies share a simple name, for example two versions of one
                // library, the first one recorded is kept.
                string key = GetSimpleName(assembly.FullName);
                if (!loadedAssemblies.ContainsKey(key))
                {
                    loadedAssemblies.Add(key, assembly);
                }
            }

            AppDomain.CurrentDomain.AssemblyLoad += AssemblyLoad;
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolve;
        }

        public void Unsubscribe()
        {
            AppDomain.CurrentDomain.AssemblyLoad -= AssemblyLoad;
            AppDomain.CurrentDomain.AssemblyResolve -= AssemblyResolve;
        }

        private Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string name = GetSimpleName(args.Name);
            return TryLoadedAssemblies(name) ?? TryPluginAssemblies(name);
        }

        private void AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            // Same rule: loading a second assembly with an already-known simple name keeps the
            // first one recorded.
            string key = GetSimpleName(args.LoadedAssembly.FullName);
            if (!loadedAssemblies.ContainsKey(key))
            {
                loadedAssemblies.Add(key, args.LoadedAssembly);
            }
        }

        private Assembly TryLoadedAssemblies(string name)
        {
            Assembly assembly = null;
            if (loadedAssemblies.TryGetValue(name, out assembly))
            {
                return assembly;
            }
            return null;
        }

        private Assembly TryPluginAssemblies(string name)
        {
            string codeBase = LookupPluginsAssembly(name);
            if(null == codeBase)
            {
                return null;
            }

            // The name passed in is already a simple name, so parts[0] is the whole name.
            string[] parts = name.Split(new char[] { ',' });

            // The .dll file is tried before the .exe; if neither exists in the folder, null leaves
            // the request unresolved by this handler.
            string codeBase2 = System.IO.Path.Combine(codeBase, parts[0].Trim()) + ".dll";
            if(System.IO.File.Exists(codeBase2))
            {
                return this.LoadAssembly(codeBase2);
            }

            string codeBase3 = System.IO.Path.Combine(codeBase, parts[0].Trim()) + ".exe";
            if(System.IO.File.Exists(codeBase3))
            {
                return this.LoadAssembly(codeBase3);
            }

            return null;
        }

        internal string LookupPluginsAssembly(string name)
        {
            string codeBase = null;
            if(pluginAssemblies.TryGetValue(name, out codeBase))
            {
                return codeBase;
            }
            return null;
        }

        private Assembly LoadAssembly(string path)
        {
            // LoadFrom loads by path, so the assembly found by probing is used whatever version it
            // carries.
            return Assembly.LoadFrom(path);
        }

        internal string GetSimpleName(string fullName)
        {
            if (string.IsNullOrEmpty(fullName)) 
                throw new ArgumentNullException("fullName");

            int indexOfComma = fullName.IndexOf(',');
            if (indexOfComma < 0) 
                return fullName;

            return fullName.Substring(0, indexOfComma);
        }
    }
}
