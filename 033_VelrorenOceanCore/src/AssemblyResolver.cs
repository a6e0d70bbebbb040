/*
 * Resolves assemblies the runtime cannot find on its own by looking them up in a sorted list of
 * known plugin assembly names, after applying any configured binding redirect. Callers fill the
 * list with AddAssemblyName and the redirect table with AddBindingRedirect, then call Subscribe to
 * hook AppDomain.AssemblyResolve and Unsubscribe to detach. On each resolve event, the matching
 * entry's CodeBase is treated as a folder. A .dll and then an .exe with the requested simple name
 * are loaded from it with Assembly.LoadFrom.
 */
namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    class AssemblyResolver : IAssemblyResolver
    {
        /// <summary>
        /// Kept sorted by AssemblyNameComparer.InsertComparer so that adding and lookup can both
        /// use binary search.
        /// </summary>
        private readonly List<AssemblyName> pluginAssemblies = new List<AssemblyName>();
        private readonly BindingRedirectTable bindingRedirectTable = new BindingRedirectTable();
        private readonly Dictionary<string, string> loadedAssemblies = new Dictionary<string, string>();

        public void AddAssemblyName(AssemblyName assemblyName)
        {
            // BinarySearch returns the bitwise complement of the insertion point when no equal
            // entry exists; for example, -3 means insert at index 2. A name the comparer treats as
            // already present is not added again.
            var insertIndex = pluginAssemblies.BinarySearch(assemblyName, AssemblyNameComparer.InsertComparer);
            if (insertIndex < 0)
            {
                pluginAssemblies.Insert(~insertIndex, assemblyName);
            }
        }

        public void AddBindingRedirect(DependentAssemblyInformation dependentAssembly)
        {
            if (bindingRedirectTable.IsVersionInConflict(dependentAssembly))
            {
                // A conflict is only logged; the new entry still replaces any entry with the same
                // identity.
                CoreLogger.Warn("AssemblyResolver.AddDependentAssembly : Assembly " + dependentAssembly + " is in conflict with other binding redirects, replace it");
            }
            bindingRedirectTable.AddBindingRedirect(dependentAssembly);
        }

        public void Subscribe()
        {
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolve;
        }

        public void Unsubscribe()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= AssemblyResolve;
        }

        private Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string assemblyFolder = LookupPluginsAssembly(args.Name);
            if (assemblyFolder == null)
            {
                // Returning null leaves the request unresolved, so the runtime fails the load
                // unless another handler resolves it.
                return null;
            }
            string[] parts = args.Name.Split(',');
            string assemblyFile = Path.Combine(assemblyFolder, parts[0].Trim()) + ".dll";
            if (File.Exists(assemblyFile))
            {
                return LoadAssembly(assemblyFile);
            }
            assemblyFile = Path.Combine(assemblyFolder, parts[0].Trim()) + ".exe";
            if (File.Exists(assemblyFile))
            {
                return LoadAssembly(assemblyFile);
            }
            return null;
        }

        private Assembly LoadAssembly(string path)
        {
            if (!loadedAssemblies.ContainsKey(path))
            {
                loadedAssemblies[path] = "";
            }
            return Assembly.LoadFrom(path);
        }

        internal IEnumerable<AssemblyName> PluginAssemblies
        {
            get { return pluginAssemblies; }
        }

        private AssemblyName GetAssemblyName(AssemblyName name)
        {
            // Lookup uses ResolveComparer rather than the insert comparer; a negative index means
            // no match.
            var index = pluginAssemblies.BinarySearch(name, AssemblyNameComparer.ResolveComparer);
            if (index <= -1)
            {
                return null;
            }
            return pluginAssemblies[index];
        }

        internal string LookupPluginsAssembly(string name)
        {
            return LookupPluginsAssembly(new AssemblyName(name));
        }

        internal string LookupPluginsAssembly(AssemblyName name)
        {
            // When a redirect applies, the redirected name is tried first and the requested name
            // is the fallback; without a redirect, only the requested name is searched.
            AssemblyName redirectableAssembly = bindingRedirectTable.GetBindingRedirectForOldVersion(name);
            if (redirectableAssembly != null)
            {
                AssemblyName redirectAssembly = GetAssemblyName(redirectableAssembly);
                if (redirectAssembly != null)
                {
                    redirectAssembly.ToString();
                }
                if (redirectAssembly == null)
                {
                    redirectAssembly = GetAssemblyName(name);
                }
                if (redirectAssembly != null)
                {
                    return redirectAssembly.CodeBase;
                }
                return null;
            }
            AssemblyName assemblyName = GetAssemblyName(name);
            if (assemblyName != null)
            {
                return assemblyName.CodeBase;
            }
            return null;
        }
    }
}
