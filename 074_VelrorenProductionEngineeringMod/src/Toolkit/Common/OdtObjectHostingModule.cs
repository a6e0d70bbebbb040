/*
 * Loads a domain model module and attaches its implementation module to every data source of an
 * opened workspace, using one statically registered pair of a domain model type and an
 * implementation type. Initialize loads the domain model, subscribes to workspace open and close,
 * and publishes this module and a transaction history service. Opening a workspace gives each
 * source a tracked object cache and records its implementation modules, either as resolved
 * instances or as types still to resolve. Source additions and removals keep these maps in step
 * until closing unregisters every module and clears them. The nested classes provide the
 * per-source cache, whose weakly held domain objects can be rebuilt from their durable id.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Internals;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    internal sealed class OdtObjectHostingModule : ILegacyModule, IDisposable
    {
        #region Data

        /// <summary>
        /// Created lazily and shared by every instance and by the static registration method, so
        /// only one domain type and one implementation type are known at a time. Every source
        /// opened or added reads this same object, so a later registration changes what all of them
        /// see.
        /// </summary>
        private static OdtDomainAndImplementationType m_ConfiguredDomainModels = null;

        /// <summary>
        /// A list of all errors that occurred while loading/parsing the configuration data sources.
        /// </summary>
        private List<string> m_ConfigurationErrors = new List<string>();

        /// <summary>
        /// Implementation module instances that resolved when their source was registered. Each
        /// registered source gets an entry, even if it is empty.
        /// </summary>
        private Dictionary<OdtDataSource, List<AbstractDomainModelImplementation>> m_DataSourceModules = new Dictionary<OdtDataSource, List<AbstractDomainModelImplementation>>();

        /// <summary>
        /// Implementation types recorded for a source when the type is null, did not resolve, or
        /// was already present as an instance. GetImplementationModules tries to resolve them each
        /// time it is called.
        /// </summary>
        private Dictionary<OdtDataSource, List<Type>> m_DataSourceModuleReferences = new Dictionary<OdtDataSource, List<Type>>();

        /// <summary>
        /// Domain models whose needed implementation modules are logged as errors by
        /// ReportMissingImplementationModules.
        /// </summary>
        private List<AbstractDomainModel> m_LoadedDomainModels = new List<AbstractDomainModel>();
        /// <summary>
        /// Drained by OnCoreSystemStateChange in Initializing or Running state, loading each entry
        /// once.
        /// </summary>
        private Queue<OdtDomainAndImplementationType> m_QueuedModuleCollectionsToLoad = new Queue<OdtDomainAndImplementationType>();

        #endregion Data

        #region Events

        /// <summary>
        /// Raised at the end of workspace opening, after caches and module maps exist for every
        /// source, so subscribers can rely on them.
        /// </summary>
        public event EventHandler<Infrastructure.Workspace.NuWorkspaceEventArgs> WorkspaceOpened;

        /// <summary>
        /// Forwards the data source manager's event, only for ODT sources. On add it fires before
        /// the source's cache exists; on remove it fires before the source's state is dropped.
        /// </summary>
        public event CollectionChangeEventHandler SourcesCollectionChanged;
        #endregion

        #region Methods

        #region ILegacyModule Members

        void ILegacyModule.Disintegrate()
        {
        }

        /// <summary>
        /// The domain model is loaded before the workspace handlers are attached, so a workspace
        /// opened afterwards can look it up.
        /// </summary>
        void ILegacyModule.Initialize()
        {
            // First load the configuration data...
            LoadConfiguredFacadeModules();

            // Dispose removes these two handlers.
            NuDataManager.WorkspaceEvents.Opened += DataManager_WorkspaceOpened;
            NuDataManager.WorkspaceEvents.Closed += DataManager_WorkspaceClosed;

            // Published under the concrete module type, so lookups must use that type rather than
            // an interface.
            NuSystem.Services.AddService(this.GetType(), this);

            // A new TransactionHistoryService is created here and published under its interface.
            NuSystem.Services.AddService(typeof(INuTransactionHistoryService), new TransactionHistoryService());
        }

        void ILegacyModule.Integrate()
        {
        }

        void ILegacyModule.IntegratePresentation()
        {
        }

        #endregion ILegacyModule Members

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            NuDataManager.WorkspaceEvents.Closed -= DataManager_WorkspaceClosed;
            NuDataManager.WorkspaceEvents.Opened -= DataManager_WorkspaceOpened;
        }

        #endregion IDisposable Members

        #region Public Methods

        #region Static/Singleton Methods

        /// <summary>
        /// Registers a domain model module and an implementation module dynamically at the hosting module. Once this method is called the module types will be
        /// considered for use by the hosting module.
        /// </summary>
        /// <param name="domainModelModuleType">The domain module type/implementation.</param>
        /// <param name="implementationModuleType">The implementation module type.</param>
        public static void RegisterDomainModelAndImplementation(Type domainModelModuleType, Type implementationModuleType)
        {
            // Replaces both types on the shared section. When this runs before Initialize,
            // Initialize loads the new domain type; a later call is seen by the next workspace
            // opened and by sources added afterwards.
            OdtDomainAndImplementationType configured = GetConfiguredDomainModelSection();
            configured.DomainType = domainModelModuleType;
            configured.implemenType = implementationModuleType; 
        }

        #endregion Static/Singleton Methods

        #endregion Public Methods

        #region Private

        /// <summary>
        /// Gets the configured domain model section.
        /// </summary>
        /// <returns>The configured section.</returns>
        static private OdtDomainAndImplementationType GetConfiguredDomainModelSection()
        {
            if (m_ConfiguredDomainModels == null)
            {
                m_ConfiguredDomainModels = new OdtDomainAndImplementationType();
            }

            return m_ConfiguredDomainModels;
        }

        #region Initialize / Dispose

        /// <summary>
        /// Gets the domain model modules that have been configured.
        /// </summary>
        /// <returns>The configured domain model modules.</returns>
        private OdtDomainAndImplementationType GetDomainModelModules()
        {
            return GetConfiguredDomainModelSection();
        }

        /// <summary>
        /// Loads all configured modules depending on system state.
        /// </summary>
        private void LoadConfiguredFacadeModules()
        {
             var mod = GetDomainModelModules();

             // Both branches end in LoadLoadedConfiguredModules, because
             // QueueLoadConfiguredModules also loads at once rather than enqueuing.
             if (NuSystem.State == NuSystemState.Running)
                {
                    LoadConfiguredFacadeModules(mod);
                }
                else
                {
                    QueueLoadConfiguredModules(mod);
                }
            
        }

        /// <summary>
        /// Loads into the system all domain model modules as specified in the provided list.
        /// </summary>
        /// <param name="modulesToLoad">The list of modules to load.</param>
        private void LoadConfiguredFacadeModules(OdtDomainAndImplementationType modulesToLoad)
        {
            LoadLoadedConfiguredModules(modulesToLoad);
        }

        /// <summary>
        /// Loads into the system all loaded and configured  domain model modules as specified in the provided list.
        /// </summary>
        /// <param name="modulesToLoad">The list of modules to load.</param>
        private void LoadLoadedConfiguredModules(OdtDomainAndImplementationType modulesToLoad)
        {
            // A null DomainType or a module that is not loaded gives null here, and then nothing
            // is recorded.
            AbstractDomainModel module = GetDomainModel(modulesToLoad.DomainType);

            if ( module != null)
            {
                m_LoadedDomainModels.Add(module);
            }
        }

        /// <summary>
        /// Called whenever the core system changes its state.
        /// </summary>
        private void OnCoreSystemStateChange(object sender, Infrastructure.System.NuSystemStateEventArgs args)
        {
            // Both Initializing and Running drain the queue; every other state only reports missing
            // modules.
            switch (args.State)
            {
                case NuSystemState.Running:
                case NuSystemState.Initializing:
                    {
                        // Loops until the queue is empty.
                        while (m_QueuedModuleCollectionsToLoad.Count > 0)
                        {
                            LoadConfiguredFacadeModules(m_QueuedModuleCollectionsToLoad.Dequeue());
                        }
                    }
                    break;
            }

            // Runs for every state, including the ones that load nothing.
            ReportMissingImplementationModules();
        }

        private void ReportMissingImplementationModules()
        {
            foreach (AbstractDomainModel model in m_LoadedDomainModels)
            {
                foreach (Type moduleType in model.NeededImplementationModules)
                {
                    // One error per needed type. For example, two loaded models that each need one
                    // type produce two log entries.
                    NuLogger.Error(ResourceHelper.Exception_ModuleLoadFailed(moduleType.Name));
                }
            }
        }

        /// <summary>
        /// Returns null when no type is given, or the module is missing or is not of the requested
        /// type, rather than throwing.
        /// </summary>
        private TModule GetModule<TModule>(Type t) where TModule : class
        {
            
            object module = t != null ? LegacyModules.GetModule(t) : null;
            return module as TModule;
        }

        private AbstractDomainModel GetDomainModel(Type t)
        {
            return GetModule<AbstractDomainModel>(t);
        }

        private AbstractDomainModelImplementation GetDomainModelImplementation(Type t)
        {
            return GetModule<AbstractDomainModelImplementation>(t);
        }

        /// <summary>
        /// Adds the list of modules to load into the queue for later use.
        /// </summary>
        /// <param name="moduleToLoad">The module to load.</param>
        private void QueueLoadConfiguredModules(OdtDomainAndImplementationType moduleToLoad)
        {
            // Loads immediately, exactly as the running path does; the queue field is left
            // untouched.
            LoadLoadedConfiguredModules(moduleToLoad);
        }

        #endregion Initialize / Dispose

        #region Module Registration

        /// <summary>
        /// Each source is registered with the implementation type of its mapped section. The
        /// mapping built on workspace open holds the same shared section for every source.
        /// </summary>
        private void RegisterModules(IDictionary<OdtDataSource, OdtDomainAndImplementationType> moduleMapping)
        {
            foreach (KeyValuePair<OdtDataSource, OdtDomainAndImplementationType> pair in moduleMapping)
            {
                OdtDataSource ds = pair.Key;
                    RegisterModules(ds,pair.Value.implemenType);
            }
        }

        /// <summary>
        /// A module with no facade model is left as it is.
        /// </summary>
        private void UnregisterModule(AbstractDomainModelImplementation implModule)
        {
            if (implModule.FacadeModel != null)
            {
                implModule.FacadeModel.RemoveImplementationModule(implModule);
            }
        }

        private void RegisterModules(OdtDataSource ds, Type moduleType)
        {
            List<AbstractDomainModelImplementation> modules;
            // Creating the entry up front means every registered source ends up with a list,
            // possibly empty.
            if (!m_DataSourceModules.TryGetValue(ds, out modules))
            {
                modules = new List<AbstractDomainModelImplementation>(1);
                m_DataSourceModules.Add(ds, modules);
            }

            if (null != moduleType)
            {
                 var implemmod= GetDomainModelImplementation(moduleType);
                 // An instance that resolves and is new is stored. If the type does not resolve,
                 // or its instance is already listed, the type is kept as pending instead. For
                 // example, registering type X twice for one source stores X's instance once and
                 // records X once as pending.
                 if (implemmod != null && !modules.Contains(implemmod))
                     modules.Add(implemmod);
                 else
                     RegisterPendingDomainModelImplementationModule(ds, moduleType);
              
            }else
                RegisterPendingDomainModelImplementationModule(ds, moduleType);
        }

        /// <summary>
        /// Duplicates and null types are accepted as they come. GetImplementationModules skips null
        /// entries when resolving.
        /// </summary>
        private void RegisterPendingDomainModelImplementationModule(OdtDataSource ds, Type mr)
        {
            List<Type> moduleReferences;
            if (!m_DataSourceModuleReferences.TryGetValue(ds, out moduleReferences))
            {
                moduleReferences = new List<Type>();
                m_DataSourceModuleReferences.Add(ds, moduleReferences);
            }

            moduleReferences.Add(mr);
        }

        /// <summary>
        /// Builds a fresh list: stored instances first, then pending types that now resolve, in
        /// pending order. For example, with stored [A] and pending [TB, null, TC] where only TB
        /// resolves, it yields A, B and leaves pending as [null, TC]. The resolved instances are
        /// returned but not added to m_DataSourceModules.
        /// </summary>
        public IEnumerator<AbstractDomainModelImplementation> GetImplementationModules(OdtDataSource ds)
        {
            List<AbstractDomainModelImplementation> loadedModules;
            if (!m_DataSourceModules.TryGetValue(ds, out loadedModules))
            {
                loadedModules = new List<AbstractDomainModelImplementation>();
            }

            List<Type> pendingModules;
            if (!m_DataSourceModuleReferences.TryGetValue(ds, out pendingModules))
            {
                pendingModules = new List<Type>();
            }

            // Capacity covers the case where every pending type resolves.
            List<AbstractDomainModelImplementation> allModules = new List<AbstractDomainModelImplementation>(loadedModules.Count + pendingModules.Count);
            allModules.AddRange(loadedModules);

            List<AbstractDomainModelImplementation> resolvedModules = new List<AbstractDomainModelImplementation>(pendingModules.Count);
            List<Type> resolvedModuleReferences = new List<Type>(pendingModules.Count);
            foreach (Type mr in pendingModules)
            {
                Type moduleType = mr;
                if (null != moduleType)
                {
                    AbstractDomainModelImplementation module = GetDomainModelImplementation(mr);
                    if (module != null)
                    {
                        resolvedModules.Add(module);
                        resolvedModuleReferences.Add(mr);
                    }
                }
            }

            allModules.AddRange(resolvedModules);

            // This trims the stored pending list only when the source had one. Otherwise the local
            // empty list is trimmed, and that has no effect.
            pendingModules.RemoveAll(delegate(Type mr)
            {
                return resolvedModuleReferences.Contains(mr);
            }
                                    );

            // The enumerator walks the list built here, so later changes to either dictionary do
            // not affect it.
            return allModules.GetEnumerator();
        }


        #endregion Module Registration

        #region NuDataManager Event Handling

        private void DataManager_WorkspaceOpened(object sender, Infrastructure.Workspace.NuWorkspaceEventArgs e)
        {
            Dictionary<OdtDataSource, OdtDomainAndImplementationType> epSources = new Dictionary<OdtDataSource, OdtDomainAndImplementationType>();

            // Looked up once per open and used for every source's cache.
            IDomainObjectHost host = NuSystem.GetService<IDomainObjectHost>();

            // Union removes the default source when it is also listed in Sources, so each source
            // is visited once. A repeated key would make the Add below throw.
            foreach (OdtDataSource source in Enumerable.Union<INuDataSource>(e.DataSourceManager.Sources, new INuDataSource[] { e.Workspace.DefaultSource }).OfType<OdtDataSource>())
            {
                epSources.Add(source, GetConfiguredDomainModelSection());
                // The cache is added for the source the loop is on.
                host.Admin.AddFacadeCache(source, new TrackedDomainObjectCache());
            }
            AbstractDomainModel odtmodel = null;
            // Skipped if no domain type was registered or its module is not loaded.
            odtmodel = GetDomainModel(GetConfiguredDomainModelSection().DomainType);
            // The implementation type is attached to the domain model before sources are mapped to
            // their implementation modules.
            if (odtmodel != null)
                odtmodel.AddImplementationModule(GetConfiguredDomainModelSection().implemenType);

            RegisterModules(epSources);

            if (WorkspaceOpened != null)
                WorkspaceOpened(this, e);

            // Later additions and removals are tracked from here on. Closing the workspace
            // detaches this handler first.
            e.DataSourceManager.SourcesCollectionChanged += DataSourceManager_SourcesCollectionChanged;
        }

        private void DataManager_WorkspaceClosed(object sender, Infrastructure.Workspace.NuWorkspaceEventArgs e)
        {
            // Detached before teardown, so source changes during teardown are not processed.
            e.DataSourceManager.SourcesCollectionChanged -= DataSourceManager_SourcesCollectionChanged;


            foreach (OdtDataSource source in Enumerable.Union<INuDataSource>(e.DataSourceManager.Sources, new INuDataSource[] { e.Workspace.DefaultSource }).OfType<OdtDataSource>())
            {
                // Pending types that resolve now are also returned, and are unregistered too.
                IEnumerator<AbstractDomainModelImplementation> modules = GetImplementationModules(source);

                while (modules.MoveNext())
                {
                    // Accessors for this source are unregistered before the module is detached
                    // from its facade model.
                    modules.Current.UnregisterImplAccessors(source);
                    UnregisterModule(modules.Current);
                }
            }

            // Cleared for all sources after the loop. Loaded domain models and the facade caches
            // are kept.
            m_DataSourceModules.Clear();
            m_DataSourceModuleReferences.Clear();
        }

        private void DataSourceManager_SourcesCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // Elements that are not ODT sources are ignored.
            OdtDataSource source = e.Element as OdtDataSource;
            if (null != source)
            {
                IDomainObjectHost host = NuSystem.GetService<IDomainObjectHost>();
                switch (e.Action)
                {
                    case CollectionChangeAction.Add:
                        // Uses the shared implementation type registered in this module.
                        RegisterModules(source, GetConfiguredDomainModelSection().implemenType);

                        if (this.SourcesCollectionChanged != null)
                            this.SourcesCollectionChanged(this, e);

                        host.Admin.AddFacadeCache(source, new TrackedDomainObjectCache()); 
                        break;

                    case CollectionChangeAction.Remove:
                        if (this.SourcesCollectionChanged != null)
                            this.SourcesCollectionChanged(this, e);

                        // Both maps are dropped after subscribers are notified, so they still see
                        // the source's modules.
                        m_DataSourceModules.Remove(source);
                        m_DataSourceModuleReferences.Remove(source);

                        // Shallow well export sources are only removed from the host; other
                        // sources have their implementation accessors unregistered. The source's
                        // cache is removed in both cases.
                        if (((OdtDataSource)source).IsShallowWellExport)
                        {
                            host.Admin.RemoveDataSourceOnly(source);
                        }
                        else
                        {
                            host.Admin.UnregisterImplAccessors(source);
                        }
                        host.Admin.RemoveFacadeCache(source);
                        break;
                }
            }
        }

        #endregion NuDataManager Event Handling

        #region Workspace control

        internal void RemoveDomainModel(AbstractDomainModel model)
        {
            // Only the first occurrence is removed, so the model no longer takes part in
            // missing-module reporting.
            m_LoadedDomainModels.Remove(model);
        }

        #endregion Workspace control

        #endregion Private

        #endregion Methods

        #region Facade Classes

        #region DomainObject cache and references

        /// <summary>
        /// Holds what is needed to rebuild a domain object after its weak reference is lost: the
        /// durable id and the facade accessor, both captured when the reference is made.
        /// </summary>
        private class DomainObjectContext
        {
            #region Data

            private DurableId m_Droid;
            private AbstractOdtFacadeAccessor m_Accessor;
            #endregion Data

            #region Properties

            /// <summary>
            /// Gets the domain droid.
            /// </summary>
            /// <value>The durable id.</value>
            public DurableId DurableId
            {
                get
                {
                    return m_Droid;
                }
            }

            /// <summary>
            /// Gets the facade accessor.
            /// </summary>
            /// <value>The facade accessor.</value>
            public AbstractOdtFacadeAccessor Accessor
            {
                get
                {
                    return m_Accessor;
                }
            }

            #endregion Properties

            /// <summary>
            /// Initializes a new instance of the <see cref="DomainObjectContext"/> class.
            /// </summary>
            /// <param name="domainObject">The domain object.</param>
            public DomainObjectContext(OdtDomainObjectBase domainObject)
            {
                this.m_Droid = domainObject.DurableId;
                // The accessor is null when the object's facade accessor is not an
                // AbstractOdtFacadeAccessor.
                this.m_Accessor = ((IDomainObject)domainObject).FacadeAccessor as AbstractOdtFacadeAccessor;
            }
        }

        private class RecreatableDomainObjectReference : RecreatableWeakReference<IDomainObject, DomainObjectContext>
        {
            public RecreatableDomainObjectReference(OdtDomainObjectBase domainObject)
                : base(domainObject as IDomainObject)
            {
                // The context is set after the base constructor, from the same object the base now
                // refers to.
                SetContext (new DomainObjectContext(domainObject));
            }

            protected override IDomainObject Recreate(DomainObjectContext context)
            {
                // Finds the source by the id's Source and resolves the id to a data object there.
                // The captured accessor then materializes that data object. A data object that is
                // not IDictionaryObjectEx is passed on as null.
                return context.Accessor.MaterializeInternal(NuDataManager.DataSourceManager.GetSource(context.DurableId.Source).Resolve(context.DurableId) as IDictionaryObjectEx);
            }
        }

        private class TrackedDomainObjectCache : Abstract1To1TrackedReferenceCache<object, IDomainObject>, IFacadeCache
        {
            protected override ITrackedReference<IDomainObject> MakeWeakReference(IDomainObject target)
            {
                // Cached values must be OdtDomainObjectBase; any other IDomainObject fails this
                // cast.
                return new RecreatableDomainObjectReference((OdtDomainObjectBase)target);
            }

            public override void Clear()
            {
                // Each cached object's implementation is destroyed before the base cache drops its
                // entries.
                foreach (IDomainObject obj in Values)
                {
                    ((OdtDomainObjectBase)obj).DestroyImplementation();
                }
                base.Clear();
            }
        }

        #endregion DomainObject cache and references

        #endregion Facade Classes
    }
}
