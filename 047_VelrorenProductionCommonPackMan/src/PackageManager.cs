/*
 * Keeps package catalogs and a plug-in runner for the process, and hands registered well-known
 * assemblies back to the runtime when it asks to resolve one. The constructor hooks
 * AssemblyResolve on the current AppDomain, and AssemblyLoadResolver answers each request by
 * simple name, subject to the entry's version policy. MainCatalog and PlugInRunner are built
 * lazily on first read, and the runner receives this manager together with the merged catalog.
 * Dispose unhooks the resolver, disposes the runner and empties or nulls the shared collections.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.PackMan.Internals;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velroren.Production.Common.PackMan
{
    /// <summary>
    /// Compose the packages (described as PackageMetadata) and offers an object having a catalog of discovered packages.
    /// </summary>
    public class PackageManager : IDisposable
    {
        private bool _disposed = false;

        /// <summary>
        /// Directory paths compare case-insensitively under the current culture, so paths differing
        /// only in case count as one entry.
        /// </summary>
        private HashSet<string> _additionalDirectories = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
        private PackageCatalog _mainCatalog = null;
        private Dictionary<string, PackageCatalog> _additionalCatalogs = new Dictionary<string, PackageCatalog>(StringComparer.CurrentCultureIgnoreCase);
        private PlugInRunner _plugInRunner = null;

        /// <summary>
        /// Keyed by simple assembly name with the default case-sensitive string comparer, the same
        /// key AssemblyLoadResolver looks up.
        /// </summary>
        private readonly Dictionary<string, WellKnownAssemblyInformation> _wellKnownAssemblyInfo = new Dictionary<string, WellKnownAssemblyInformation>();
        /// <summary>
        /// Stored so Dispose can remove this handler from AssemblyResolve.
        /// </summary>
        private ResolveEventHandler _resolveHandler = null;

        private readonly AttributeTypeInformationCollection _plugInAttributeTypes = new AttributeTypeInformationCollection();

        public PackageManager()
        {
            _resolveHandler = new ResolveEventHandler(AssemblyLoadResolver);
            AppDomain.CurrentDomain.AssemblyResolve += _resolveHandler;

            ResourceRequestFactory.RegisterPrefix();
        }

        ~PackageManager()
        {
            Dispose(false);
        }

        #region IDisposable Pattern
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called when objects are disposed; it is responsibility of objects which are requested
        /// to get disposed to call this method and perform those operations which are requested
        /// to be performed on dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // A second call returns here, so the runner is never disposed twice.
            if (_disposed)
                return;

            // The runner is disposed only on an explicit Dispose, not from the finalizer path.
            if (disposing)
            {
                if (_plugInRunner != null)
                {
                    _plugInRunner.Dispose();
                }
            }

            // Unhooking runs on both paths, so the resolver no longer answers requests after
            // disposal.
            AppDomain.CurrentDomain.AssemblyResolve -= _resolveHandler;

            _additionalDirectories = null;
            _additionalCatalogs = null;
            _plugInRunner = null;
            _wellKnownAssemblyInfo.Clear();
            _resolveHandler = null;
            _plugInAttributeTypes.Clear();

            _disposed = true;
        }

        #endregion

        #region PackageManager Properties

        public string WorkingDirectory
        {
            get;
            set;
        }

        public IEnumerable<string> AdditionalDirectories
        {
            get { return _additionalDirectories; }
        }

        public void AddWellKnownAssembly(Assembly assembly, WellKnownAssemblyLoadingPolicy loadingPolicy)
        {
            if (assembly == null)
                throw new ArgumentNullException("assembly");

            // The assembly is loaded from its file into both the normal and the reflection-only
            // load contexts before it is registered.
            Assembly.LoadFrom(assembly.Location);
            Assembly.ReflectionOnlyLoadFrom(assembly.Location);

            string name = assembly.GetName().Name;
            // Dictionary.Add throws ArgumentException when an assembly with the same simple name
            // is already registered.
            _wellKnownAssemblyInfo.Add(name, new WellKnownAssemblyInformation(assembly, loadingPolicy));
        }

        public IEnumerable<WellKnownAssemblyInformation> WellKnownAssemblies
        {
            get
            {
                return _wellKnownAssemblyInfo.Values;
            }
        }

        internal Dictionary<string, WellKnownAssemblyInformation> WellKnownAssemblyInformationDictionary
        {
            get { return _wellKnownAssemblyInfo; }
        }
        #endregion

        #region Configuring PlugInAttributeTypes
        /// <summary>
        /// Each Add*PlugInAttributeType call records the attribute type under one
        /// PlugInAttributeKind, passing the name and description arguments through unchanged.
        /// </summary>
        public void AddAssemblyPlugInAttributeType(Type attributeType, string nameArgument, string descriptionArgument)
        {
            _plugInAttributeTypes.Add(PlugInAttributeKind.Assembly, attributeType, nameArgument, descriptionArgument);
        }
        public void AddModulePlugInAttributeType(Type attributeType, string nameArgument, string descriptionArgument)
        {
            _plugInAttributeTypes.Add(PlugInAttributeKind.Module, attributeType, nameArgument, descriptionArgument);
        }
        public void AddComponentPlugInAttributeType(Type attributeType, string nameArgument, string descriptionArgument)
        {
            _plugInAttributeTypes.Add(PlugInAttributeKind.Component, attributeType, nameArgument, descriptionArgument);
        }

        internal AttributeTypeInformationCollection PlugInAttributeTypes
        {
            get { return _plugInAttributeTypes; }
        }
        public bool RequirePlugInAssemblyAttribute
        {
            get;
            set;
        }
        #endregion

        #region Loading PackageCatalog

        public void LoadCatalogs(IStatus status)
        {
        }
        #endregion

        #region PackageManager Methods

        public PackageCatalog MainCatalog
        {
            get
            {
                if (_mainCatalog == null)
                {
                    // The catalog captures WorkingDirectory when it is built, so WorkingDirectory
                    // must be set before the first read; changing it later does not affect this
                    // catalog.
                    _mainCatalog = new PackageCatalog(WorkingDirectory);
                }
                return _mainCatalog;
            }
        }

        public PackageCatalog MergedCatalog
        {
            // Returns the same object as MainCatalog.
            get { return MainCatalog; }
        }

        public PlugInRunner PlugInRunner
        {
            get
            {
                if (_plugInRunner == null)
                {
                    // Reading PlugInRunner therefore also creates the main catalog if none exists
                    // yet.
                    _plugInRunner = new PlugInRunner(this, MergedCatalog);
                }
                return _plugInRunner;
            }
        }
        #endregion

        #region Assembly Load Resolver
        private Assembly AssemblyLoadResolver(object source, ResolveEventArgs e)
        {
            AssemblyName name = new AssemblyName(e.Name);
            WellKnownAssemblyInformation info;
            if (_wellKnownAssemblyInfo.TryGetValue(name.Name, out info))
            {
                // The entry's policy decides from the requested version whether the registered
                // assembly is returned.
                if (info.ShouldLoadAssemblyBasedOnPolicy(name.Version))
                    return info.Assembly;
            }
            // Null tells the runtime this handler has no assembly for the request, both for
            // unregistered names and for versions the policy refuses.
            return null;
        }
        #endregion
    }
}
