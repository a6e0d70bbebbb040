/*
 * Stores the configured dependent assemblies, each an assembly identity with its binding
 * redirects, and works out which new version a requested assembly name should be redirected to.
 * AddBindingRedirect first removes any entry whose identity compares equal, so the table holds at
 * most one entry per identity and a later add replaces an earlier one. Lookups are linear scans in
 * insertion order.
 */
namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;


    class BindingRedirectTable
    {
        private readonly List<DependentAssemblyInformation> _bindingRedirects =
            new List<DependentAssemblyInformation>();

        internal DependentAssemblyInformation GetBindingRedirect(AssemblyIdentityInformation assemblyIdentity)
        {
            foreach (var dependentAssembly in _bindingRedirects)
            {
                // The first entry whose identity matches is returned; with at most one entry per
                // identity, it is the only candidate.
                if (dependentAssembly.AssemblyIdentity.Compare(assemblyIdentity))
                {
                    return dependentAssembly;
                }
            }
            return null;
        }

        internal bool IsAssemblyIdentityEnclosed(AssemblyIdentityInformation assemblyIdentity)
        {
            return GetBindingRedirect(assemblyIdentity) != null;
        }

        internal void AddBindingRedirect(DependentAssemblyInformation dependentAssembly)
        {
            RemoveBindingRedirect(dependentAssembly.AssemblyIdentity);
            _bindingRedirects.Add(dependentAssembly);
        }

        internal DependentAssemblyInformation RemoveBindingRedirect(AssemblyIdentityInformation assemblyIdentity)
        {
            DependentAssemblyInformation bindingRedirect = GetBindingRedirect(assemblyIdentity);
            if (bindingRedirect != null)
            {
                _bindingRedirects.Remove(bindingRedirect);
            }
            return bindingRedirect;
        }

        internal bool IsVersionInConflict(DependentAssemblyInformation other)
        {
            foreach (var dependentAssembly in _bindingRedirects)
            {
                // Only an entry for the same identity can conflict; its redirect list is checked
                // pairwise against the incoming one.
                if (dependentAssembly.AssemblyIdentity.Compare(other.AssemblyIdentity))
                {
                    if (BindingRedirectInformation.IsOldVersionInConflict(
                        dependentAssembly.BindingRedirects, other.BindingRedirects))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal AssemblyName GetBindingRedirectForOldVersion(AssemblyName assemblyName)
        {
            foreach (var dependentAssembly in _bindingRedirects)
            {
                // The runtime name is converted and compared with the configured identity, then
                // each redirect's old range is tested against the requested version.
                if (dependentAssembly.AssemblyIdentity.CompareAssemblyIdentityWithName(assemblyName))
                {
                    foreach (var bindingRedirect in dependentAssembly.BindingRedirects)
                    {
                        if (bindingRedirect.IsOldVersionEnclosing(assemblyName.Version))
                        {
                            try
                            {
                                // Builds a name from the requested one and NewVersion; if that
                                // throws, the exception is swallowed and later redirects and
                                // entries are still tried.
                                return PluginUtil.CreateAssemblyName(assemblyName, bindingRedirect.NewVersion);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            return null;
        }

        internal int Count()
        {
            return _bindingRedirects.Count;
        }
    }
}
