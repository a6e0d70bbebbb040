/*
 * Keeps the registry of module instances, named trusts and per-trust module groups, and loads
 * batches of modules. AddModules checks the system state and trust name, orders the references
 * through the dependency graph, and validates each not-yet-loaded reference against the trust. It
 * then constructs the accepted modules through the event runner and records each one in the loaded
 * or failed list. When the system is already running, AddModules also sends Initialize, Integrate
 * and IntegratePresentation to the fresh modules only. A trust must be registered before any
 * AddModules call names it, and the later lifecycle methods and Dispose act only on loaded modules
 * that have an instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Velroren.Ocean.Core.Internal;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// The API for the Module Manager.
    /// </summary>
    public class ModuleManager
    {
        /// <summary>
        /// Action id handed to moduleEventRunner together with the module type when Instantiate
        /// runs a module's constructor.
        /// </summary>
        internal const string InstantiateActionId = "Instantiate";

        /// <summary>
        /// Keyed by exact Type and written only in Instantiate, so a type that was never
        /// constructed has no entry and GetModule returns null for it.
        /// </summary>
        private readonly Dictionary<Type, IModule> moduleInstances;
        /// <summary>
        /// Per trust name, the module types that passed CheckTrust under that trust; AddModuleTrust
        /// creates a group whenever it adds a trust, so every key here also has an entry in
        /// moduleTrusts.
        /// </summary>
        private readonly Dictionary<string, ModuleReferenceCollection> moduleTrustGroups;
        private readonly Dictionary<string, ModuleTrust> moduleTrusts;
        private readonly ModuleReferenceCollection failedModules;
        private readonly ModuleReferenceCollection loadedModules;
        /// <summary>
        /// Receives module type, action id and the action to execute; constructor calls and
        /// lifecycle events are run through it.
        /// </summary>
        private readonly Action<Type, string, Action> moduleEventRunner;
        /// <summary>
        /// Filled lazily by GetOrCreateModuleStatistics, with one entry per module type.
        /// </summary>
        private readonly Dictionary<Type, ModuleStatistics> moduleStatistics;

        internal ModuleManager(Action<Type, string, Action> moduleEventRunner)
        {
            moduleInstances = new Dictionary<Type, IModule>();
            moduleStatistics = new Dictionary<Type, ModuleStatistics>();
            moduleTrustGroups = new Dictionary<string, ModuleReferenceCollection>();
            moduleTrusts = new Dictionary<string, ModuleTrust>();
            failedModules = new ModuleReferenceCollection();
            loadedModules = new ModuleReferenceCollection();
            this.moduleEventRunner = moduleEventRunner;
        }

        /// <summary>
        /// Returns a list of ModuleReferences to modules that failed to load.
        /// </summary>
        /// <remarks>
        ///  A module and 
        ///  its dependees can fail loading individually.  So FailedModules and LoadedModules typically 
        ///  do not add up to all modules that were added.
        /// </remarks>
        /// <value>
        /// ReadOnlyCollection of ModuleReferences.
        /// </value>
        internal ReadOnlyModuleReferenceCollection FailedModules
        {
            get { return new ReadOnlyModuleReferenceCollection(failedModules); }
        }

        /// <summary>
        /// Returns a list of modules that successfully loaded.
        /// </summary>
        /// <value>
        /// ReadOnlyCollection of ModuleReferences.
        /// </value>
        internal ReadOnlyModuleReferenceCollection LoadedModules
        {
            get { return new ReadOnlyModuleReferenceCollection(loadedModules); }
        }

        /// <summary>
        /// Returns a list of modules that successfully loaded.
        /// </summary>
        /// <value>
        /// ReadOnlyCollection of ModuleReferences.
        /// </value>
        public ReadOnlyModuleReferenceCollection Includes
        {
            // Built from the same loadedModules list as LoadedModules, but exposed publicly.
            get { return new ReadOnlyModuleReferenceCollection(loadedModules); }
        }

        /// <summary>
        /// Retrieves the instantiated module (if any).
        /// </summary>
        /// <param name="moduleType">Type of the module reference.</param>
        /// <returns>The instantiated module or null if the module wasn't found or wasn't
        /// instantiated yet.</returns>
        public IModule GetModule(Type moduleType)
        {
            ArgumentValidation.CheckForNullReference(moduleType, "moduleType");

            IModule result;
            // A miss leaves result null instead of throwing. Lookup is by exact Type, so asking
            // for a base type or an interface does not find a module of a derived type.
            moduleInstances.TryGetValue(moduleType, out result);


            return result;
        }

        internal ModuleStatistics GetOrCreateModuleStatistics(Type moduleType)
        {
            ArgumentValidation.CheckForNullReference(moduleType, "moduleType");

            // The first request for a type creates and stores a statistics object, and later
            // requests return that same object.
            if (moduleStatistics.ContainsKey(moduleType))
                return moduleStatistics[moduleType];

            var result = new ModuleStatistics(moduleType);
            moduleStatistics.Add(moduleType, result);
            return result;
        }

        /// <summary>
        /// Retrieves the instantiated module (if any).
        /// </summary>
        /// <typeparam name="T">The module type.</typeparam>
        /// <returns>The instantiated module or null if the module wasn't found or wasn't
        /// instantiated yet</returns>
        public T GetModule<T>() where T : IModule
        {
            // Delegates to the Type overload; when no module is found, the null result is passed
            // through the cast.
            return (T)GetModule(typeof(T));
        }

        #region module initialization

        /// <summary>
        /// Exceptions from constructors and lifecycle events are collected in exceptions. A wrong
        /// system state, an unknown trust, a repeated module or a failed trust check throws
        /// instead.
        /// </summary>
        internal void AddModules(ModuleReferenceCollection modules, string trustName, ref Collection<Exception> exceptions)
        {
            ArgumentValidation.CheckForNullReference(modules, "modules");
            ArgumentValidation.CheckForEmptyString(trustName, "trustName");

            // Modules may be added before startup (state None) or while running; any other state
            // throws.
            if (CoreSystem.State != SystemState.None && CoreSystem.State != SystemState.Running)
                throw new SystemInitializationException(Resources.ExceptionCannotAddModulesToOceanNow);

            // Checked first, so an unknown trust fails before dependencies are resolved or
            // anything is constructed.
            if (!IsKnownTrust(trustName))
                throw new ModuleTrustException(string.Format(
                                                   CultureInfo.InvariantCulture,
                                                   Resources.ExceptionUnknownTrust0, trustName
                                               ));

            /* In this complex method: 
                     Calculates the order to IInitialize the modules.
                     The order is calculated by using the list of 
                               dependencies (ModuleDependencyAttribute)

             */

            // Initialize the modules in the correct order.
            var orderedModuleReferences = ModuleDependencyGraph.CalculateOrder(new RootGraphNode(modules), ref exceptions);
            // Holds references that are not yet loaded and have passed CheckTrust; only these are
            // instantiated below.
            ModuleReferenceCollection acceptedModuleReferences = new ModuleReferenceCollection();

            foreach (var moduleReference in orderedModuleReferences)
            {
                // A reference that appears twice in the computed order aborts the batch with an
                // exception tagged with its module type and the trust name, before any module of
                // the batch is constructed.
                if (acceptedModuleReferences.Contains(moduleReference))
                {
                    throw new InvalidOperationException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.ExceptionRepeatedModule0,
                            moduleReference)
                    ).TagExceptionWithFailedModule(moduleReference.ModuleType, trustName);
                }
                else if (!loadedModules.Contains(moduleReference))
                {
                    // CheckTrust throws when validation fails, which ends AddModules before any
                    // module of the batch is constructed.
                    CheckTrust(moduleReference, trustName);
                    acceptedModuleReferences.Add(moduleReference);
                }
                else
                {
                    // Modules loaded by an earlier call are skipped, so a second call with an
                    // overlapping set constructs only the new ones.
                    CoreLogger.Debug(string.Format(CultureInfo.InvariantCulture, Resources.DebugIgnoringModule0, moduleReference.SimpleName));
                    // already loaded: don't add to acceptedModules
                }
            }

            List<IModule> newLoadedModules = new List<IModule>();
            ModuleReferenceCollection newLoadedModuleReferences = new ModuleReferenceCollection();

            foreach (var moduleReference in acceptedModuleReferences)
            {
                // Instantiate returns null after a constructor failure, which it has already added
                // to exceptions, and the loop goes on with the next reference.
                var module = Instantiate(moduleReference, ref exceptions);
                if (null != module)
                {
                    newLoadedModules.Add(module);
                    // The recorded reference is built from the instance's Type, so its ModuleType
                    // is set and the loaded list holds resolved references.
                    ModuleReference mr = new ModuleReference(module.GetType());
                    newLoadedModuleReferences.Add(mr);
                }
                else
                {
                    // The failed module is taken back out of the trust group that CheckTrust put
                    // it in, so GetModuleTrust(Type) no longer reports a trust for it.
                    failedModules.Add(moduleReference);
                    RemoveFromTrust(moduleReference, trustName);
                }
            }

            // Only modules that were actually constructed reach loadedModules, the list that the
            // lifecycle methods and Dispose walk.
            loadedModules.AddCollection(newLoadedModuleReferences);

            // In state None the modules are only constructed here; the Initialize, Integrate and
            // IntegratePresentation methods below send those events to the whole loaded list.
            if (CoreSystem.State == SystemState.Running)
            {
                CoreLogger.Debug(string.Format(CultureInfo.InvariantCulture, Resources.DebugAddingACollectionWith0Modules, modules.Count));
                CoreLogger.Debug(string.Format(CultureInfo.InvariantCulture, Resources.DebugAdding0FreshModules, newLoadedModules.Count));
                // Each phase gets the full list of fresh modules, and the calls are made in order
                // Initialize, Integrate, IntegratePresentation; modules loaded by earlier calls
                // get none of these events here.
                LifecycleEventSender.Initialize(newLoadedModules, moduleEventRunner, ref exceptions);
                LifecycleEventSender.Integrate(newLoadedModules, moduleEventRunner, ref exceptions);
                LifecycleEventSender.IntegratePresentation(newLoadedModules, moduleEventRunner, ref exceptions);
            }
        }

        /// <summary>
        /// Registering the same name again with the same public key token changes nothing, and a
        /// different token throws.
        /// </summary>
        public void AddModuleTrust(ModuleTrust trust)
        {
            ArgumentValidation.CheckForNullReference(trust, "trust");

            if (IsKnownTrust(trust.Name))
            {
                // Only the public key token is compared. Any other difference in a same-named
                // trust is ignored, and the first definition stays.
                if (moduleTrusts[trust.Name].PublicKeyToken != trust.PublicKeyToken)
                {
                    throw new ModuleTrustException(string.Format(CultureInfo.InvariantCulture, Resources.ExceptionCannotRedefineTrust0, trust.Name));
                }
            } 
            else
            {
                // The group and the trust are added together, which keeps the keys of the two
                // dictionaries in step.
                moduleTrustGroups[trust.Name] = new ModuleReferenceCollection();
                moduleTrusts[trust.Name] = trust;
            }
        }

        public void AddModuleTrusts(IEnumerable<ModuleTrust> trusts)
        {
            ArgumentValidation.CheckForNullReference(trusts, "trusts");
            // Trusts are added one at a time, so a conflict partway through throws after the
            // earlier trusts have already been registered.
            foreach (ModuleTrust trust in trusts)
            {
                AddModuleTrust(trust);
            }
        }

        public Collection<ModuleTrust> ModuleTrusts
        {
            get 
            {
                // A new collection is built on each get, so adding to or removing from it does not
                // change the manager's trusts.
                Collection<ModuleTrust> result = new Collection<ModuleTrust>();
                foreach (KeyValuePair<string, ModuleTrust> keyValPair in moduleTrusts)
                {
                    result.Add(keyValPair.Value);
                }
                return result;
            }
        }

        public ModuleReferenceCollection GetModuleTrustGroup(ModuleTrust trust)
        {
            ArgumentValidation.CheckForNullReference(trust, "trust");
            // Lookup is by name only, so any ModuleTrust whose name is registered finds that
            // group, and an unregistered name gives null rather than an exception.
            if (!moduleTrustGroups.ContainsKey(trust.Name))
                return null;

            return moduleTrustGroups[trust.Name];
        }

        public ModuleTrust GetModuleTrust(Type moduleType)
        {
            // Non-module types are rejected before the search, tagged with an empty trust name. A
            // null type also fails IsAssignableFrom and ends up here.
            if (!typeof(IModule).IsAssignableFrom(moduleType))
                throw new ArgumentException(string.Format(
                                                CultureInfo.InvariantCulture,
                                                Resources.ExceptionExpectedType0, typeof(IModule).FullName
                                            )
                        ).TagExceptionWithFailedModule(moduleType, string.Empty);

            // Linear search over all groups, returning the first one that contains the type. Null
            // means the module never passed a trust check or was removed after failing to
            // construct.
            foreach (KeyValuePair<string, ModuleReferenceCollection> trustGroupForTrustName in moduleTrustGroups)
            {
                if (trustGroupForTrustName.Value.Contains(moduleType))
                    return moduleTrusts[trustGroupForTrustName.Key];
            }
            return null;
        }

        public ModuleTrust GetModuleTrust(string trustName)
        {
            ArgumentValidation.CheckForNullReference(trustName, "trustName");
            ModuleTrust trust;
            // An unregistered name leaves trust null.
            moduleTrusts.TryGetValue(trustName, out trust);
            return trust;
        }

        private void RemoveFromTrust(ModuleReference moduleReference, string trustName)
        {
            // Both guards make the call silent when the trust is unknown or the module is not in
            // its group.
            if (IsKnownTrust(trustName) && moduleTrustGroups[trustName].Contains(moduleReference))
            {
                moduleTrustGroups[trustName].Remove(moduleReference);
            }
        }

        internal bool IsKnownTrust(string trustName)
        {
            // Uses the dictionary's default string comparer, so trust names are case-sensitive.
            bool result = moduleTrusts.ContainsKey(trustName);
            return result;
        }

        private void CheckTrust(ModuleReference moduleReference, string trustName)
        {
            // Resolving loads the type and walks its declared dependencies, so a missing assembly
            // surfaces here as a ModuleException before any trust check.
            Type moduleType = moduleReference.ResolveType();
            AssemblyName moduleAssemblyName = moduleType.Assembly.GetName();
            // Happy: trust exists and validates the module assembly.
            // Exception: trust does not exist.
            // Exception: trust exists but does not validate the module assembly.
            if (IsKnownTrust(trustName) && moduleTrusts[trustName].IsValid(moduleAssemblyName))
            {
                // On success the type joins the trust's group; IsWeak changes only which debug
                // message is logged.
                moduleTrustGroups[trustName].AddModule(moduleType);
                CoreLogger.Debug(moduleTrusts[trustName].IsWeak
                                     ? string.Format(CultureInfo.InvariantCulture, Resources.DebugAddingUntrusteModule0, moduleReference)
                                     : string.Format(CultureInfo.InvariantCulture, Resources.DebugAddingTrustedModule0WithTrust1, moduleReference, trustName));                
                return;
            }

            // The reference is marked failed before the throw, so FailedModules reports it even
            // though AddModules is aborted.
            failedModules.Add(moduleReference);
            throw new ModuleTrustException(
                (IsKnownTrust(trustName) ? 
                string.Format(CultureInfo.InvariantCulture, Resources.ExceptionCannotValidateTrust0ForModule1, trustName, moduleReference)  : 
                string.Format(CultureInfo.InvariantCulture, Resources.ExceptionUnknownTrust0, trustName) )
                ).TagExceptionWithFailedModule(moduleType, trustName);
        }
        #endregion

        /// <summary>
        /// Returns the module instances corresponding to the given module references. This method
        /// yields results as they become available, and will omit modules that have not been
        /// instantiated or that are null.
        /// </summary>
        /// <param name="references">The module references corresponding to instances.</param>
        /// <returns>The module instances.</returns>
        private IEnumerable<IModule> GetModules(ModuleReferenceCollection references)
        {
            foreach (ModuleReference moduleReference in references)
            {
                // Each reference is resolved and looked up as the caller enumerates, and
                // references without an instance are skipped.
                IModule module = GetModule(moduleReference.ResolveType());
                if (module != null) yield return module;
            }
        }

        /// <summary>
        /// Instantiates a given module or returns it, if it is already instantiated.
        /// </summary>
        /// <param name="moduleReference">A reference to the type to instantiate.</param>
        /// <returns>The instantiated instance.</returns>
        private IModule Instantiate(ModuleReference moduleReference, ref Collection<Exception> exceptions)
        {
            ArgumentValidation.CheckForNullReference(moduleReference, "moduleReference");

            Type moduleType = moduleReference.ResolveType(); // won't return null due to test earlier
            ModuleAttribute.CheckModuleClass(moduleType);

            // An existing instance is returned as it is, so each type is constructed at most once
            // per manager.
            IModule instance = GetModule(moduleType);

            if (instance == null)
            {
                CoreLogger.DebugPublic(
                    string.Format(CultureInfo.InvariantCulture, Resources.DebugLoadingModule0, moduleType.AssemblyQualifiedName));
                try
                {
                    // The lambda assigns the captured instance variable inside the runner.
                    // Activator wraps an exception thrown by the constructor in a
                    // TargetInvocationException, which the catch below handles.
                    moduleEventRunner(moduleType, InstantiateActionId, () =>
                                                                           {
                                                                               instance = (IModule)Activator.CreateInstance(moduleType);
                                                                           });
                    // Reached only when the runner returned without throwing.
                    moduleInstances[moduleType] = instance;
                }
                catch (TargetInvocationException tie)
                {
                    CoreLogger.Error(string.Format(CultureInfo.InvariantCulture, Resources.ErrorFailedToInstantiate0, moduleType));
                    // The constructor's own exception is recorded rather than the wrapper. Source
                    // and Data are filled with the reference, state None, the trust and the type.
                    Exception e = tie.InnerException;
                    e.Source = string.Format(CultureInfo.InvariantCulture, "ctor, {0}", moduleReference);
                    e.Data[typeof(ModuleState)] = ModuleState.None;
                    // Finds the group that CheckTrust added this type to during the current
                    // AddModules call.
                    e.Data[typeof(ModuleTrust)] = GetModuleTrust(moduleType);
                    e.Data[typeof(Type)] = moduleType;
                    exceptions.Add(e);

                    // The check compares exact types, so a subclass of LicenseException does not
                    // get the extra log entry.
                    if (e.GetType() == typeof(LicenseException))
                    {
                        CoreLogger.Error(string.Format(CultureInfo.InvariantCulture, Resources.ErrorCouldNotGetALicenseForModule0, moduleType), e);
                    }
                }
            }

            // Null here means the constructor threw. Exceptions other than
            // TargetInvocationException are not caught and propagate to the caller.
            return instance;
        }

        /// <summary>
        /// Disintegrates all known modules while handling exceptions.
        /// </summary>
        /// <param name="exceptions">A collection of exceptions to add exceptions to.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We only disintegrate modules we initialized and just add errors to exceptions.")]
        internal void Disintegrate(ref Collection<Exception> exceptions)
        {
            // Only loaded modules that have an instance receive the event; errors go into
            // exceptions.
            LifecycleEventSender.Disintegrate(GetModules(loadedModules), moduleEventRunner, ref exceptions);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We only Initialize modules we initialized and just add errors to exceptions.")]
        internal void Initialize(ref Collection<Exception> exceptions)
        {
            // Sends Initialize to every loaded instance. AddModules sends this event itself only
            // for modules added while Running.
            LifecycleEventSender.Initialize(GetModules(loadedModules), moduleEventRunner, ref exceptions);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We only Integrate modules we initialized and just add errors to exceptions.")]
        internal void Integrate(ref Collection<Exception> exceptions)
        {
            LifecycleEventSender.Integrate(GetModules(loadedModules), moduleEventRunner, ref exceptions);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We only IntegratePresentation modules we initialized and just add errors to exceptions.")]
        internal void IntegratePresentation(ref Collection<Exception> exceptions)
        {
            LifecycleEventSender.IntegratePresentation(GetModules(loadedModules), moduleEventRunner, ref exceptions);
        }

        #region dispose
        /// <summary>
        /// Disposes of resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) sends the dispose event through the runner to each loaded module that
            // has an instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of resources.
        /// </summary>
        /// <param name="disposing">If true, releases managed resources, if false, releases unmanaged
        /// resources.</param>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Standard implementation.")]
        protected virtual void Dispose(bool disposing)
        {
            // With disposing false nothing is done, so modules are disposed only through the
            // explicit Dispose() path.
            if (disposing)
            {
                LifecycleEventSender.Dispose(GetModules(loadedModules), moduleEventRunner);
            }
        }

        #endregion
    }
}
