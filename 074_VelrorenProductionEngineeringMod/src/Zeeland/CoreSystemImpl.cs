/*
 * Holds the core system's state, service locator and workspace manager, and drives the state
 * sequence None, Initializing, Integrating, IntegratingPresentation, Running. Teardown goes back
 * through Disintegrating to None. Setup runs SetupBase and then SetupPresentation. Each state
 * change raises SystemStateChanged through EventsHelper, and handler exceptions are gathered into
 * a collection that is returned to the caller instead of being thrown. The factory can be set only
 * once until Reset clears it, and hasFactoryLock guards that check. Reset forces the state to None
 * and drops the subscribers, service locator and workspace manager.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.ComponentModel;
    using global::System.ComponentModel.Design;
    using global::System.Globalization;
    using global::System.Linq;
    using global::System.Reflection;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Logger;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

    /// <summary>
    /// The implementation of the Core System.
    /// </summary>
    internal class CoreSystemImpl
    {
        /// <summary>
        /// Makes the check-and-set of systemFactory atomic, so only one initializer can install a
        /// factory. Reset takes the same lock while it clears the fields.
        /// </summary>
        private readonly object hasFactoryLock = new object();

        private ServiceLocator serviceLocator;
        private NuSystemFactory systemFactory;
        private NuSystemState systemState;
        private INuWorkspaceManager workspaceManager;

        internal INuWorkspaceManager WorkspaceManager
        {
            get
            {
                return this.workspaceManager;
            }
        }

        public NuSystemState State
        {
            get
            {
                return this.systemState;
            }
        }

        /// <summary>
        /// Created on first access, and created again after Reset sets it to null, which discards
        /// every service registered before the reset.
        /// </summary>
        public ServiceLocator Services
        {
            get
            {
                if (this.serviceLocator == null)
                {
                    this.serviceLocator = new ServiceLocator();
                }

                return this.serviceLocator;
            }
        }

        /// <summary>
        /// Throws ServiceException instead of returning null when no ISynchronizeInvoke is
        /// registered, so callers always get a non-null result or an exception.
        /// </summary>
        public ISynchronizeInvoke SynchronizeInvoke
        {
            get
            {
               var synchronizeInvoke = this.GetService(typeof(ISynchronizeInvoke)) as ISynchronizeInvoke;

               if (synchronizeInvoke == null)
               {
                   throw new ServiceException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.ExceptionNoSuchService0, typeof(ISynchronizeInvoke)));
               }

               return synchronizeInvoke;
            }
        }

        public event EventHandler<NuSystemStateEventArgs> SystemStateChanged;

        /// <summary>
        /// The state is assigned before the event is raised, so handlers that read State see the
        /// new value. The event is raised with a null sender. A failing handler does not stop the
        /// others, and its exception is appended to the caller's collection.
        /// </summary>
        internal void SetSystemState(NuSystemState state, ref Collection<Exception> exceptions)
        {
            this.systemState = state;

            var exceptionsRaised = EventsHelper.DoRaiseEvent(this.SystemStateChanged, null, new NuSystemStateEventArgs(state));
            foreach (var ex in exceptionsRaised)
            {
                exceptions.Add(ex);
            }
        }

        #region Services

        /// <summary>
        /// Gives access to the System-Services.
        /// </summary>
        /// <param name="serviceType">The ServiceType.</param>
        /// <returns>The service instance that is requested through a serviceType.</returns>
        public object GetService(Type serviceType)
        {
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");

            return this.Services.GetService(serviceType);
        }

        /// <summary>
        /// Gets a Service based on the Sourceobject.
        /// </summary>
        /// <param name="sourceType">The SourceType.</param>
        /// <param name="serviceType">The ServiceType.</param>
        /// <returns>The service instance that is requested through a serviceType.</returns>
        public object GetService(Type sourceType, Type serviceType)
        {
            // Only serviceType is validated, and sourceType is passed to the locator unchecked.
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");

            return this.Services.GetService(sourceType, serviceType);
        }

        /// <summary>
        /// Gets a Service based on the Sourceobject.
        /// </summary>
        /// <param name="source">The Source.</param>
        /// <param name="serviceType">The ServiceType.</param>
        /// <returns>The service instance that is requested through a serviceType.</returns>
        public object GetService(object source, Type serviceType)
        {
            // When the first argument is statically typed as Type, C# picks the (Type, Type)
            // overload instead, so this one serves lookups keyed by an object instance.
            ArgumentValidation.CheckForNullReference(serviceType, "serviceType");

            return this.Services.GetService(source, serviceType);
        }

        #endregion

        #region System Setup

        /// <summary>
        /// Runs base setup and then presentation setup back to back, ending in Running. The
        /// exception collections returned by both are discarded here.
        /// </summary>
        public void Setup(NuSystemFactory factory, ISystemFactory systemFactory)
        {
            this.SetupBase(factory, systemFactory);
            this.SetupPresentation();
        }

        /// <summary>
        /// Setups the base components of the NuSystem, e.g.: services, logger, etc.
        /// </summary>
        /// <param name="factory">Evolve System Factory.</param>
        /// <param name="systemFactory">The system factory.</param>
        public ReadOnlyCollection<Exception> SetupBase(NuSystemFactory factory, ISystemFactory systemFactory)
        {
            // The field itself is passed as the out argument, so the inner overload writes
            // workspaceManager back onto the same field.
            return this.SetupBase(factory, systemFactory, out this.workspaceManager);
        }

        /// <summary>
        /// Order matters. Argument checks run first and loggers are registered before anything
        /// else. Initialization then sets the factory, creates the workspace manager and enters
        /// Initializing, and the state then advances through Integrating to
        /// IntegratingPresentation. Only exceptions from state-change handlers are collected, and
        /// exceptions thrown by the steps themselves propagate.
        /// </summary>
        public ReadOnlyCollection<Exception> SetupBase(NuSystemFactory factory, ISystemFactory systemFactory, out INuWorkspaceManager workspaceManager)
        {
            var exceptions = new Collection<Exception>();

            ArgumentValidation.CheckForNullReference(factory, "factory");
            ArgumentValidation.CheckForNullReference(systemFactory, "systemFactory");

            this.InternalSetupBaseConfig(systemFactory);
            exceptions = this.InternalSetupBaseInitialize(factory, exceptions);
            exceptions = this.InternalSetupBaseIntegrate(exceptions);
            exceptions = this.InternalSetupBaseIntegratePresentation(exceptions);
            workspaceManager = this.workspaceManager;

            return new ReadOnlyCollection<Exception>(exceptions);
        }

        private void InternalSetupBaseConfig(ISystemFactory systemFactory)
        {
            systemFactory.CreateLoggers().ToList().ForEach(NuLogger.RegisterLogger);
        }

        /// <summary>
        /// Requires state None and a factory that is not set yet. Teardown leaves systemFactory
        /// set, so running SetupBase again after Teardown throws unless Reset is called in between.
        /// </summary>
        internal Collection<Exception> InternalSetupBaseInitialize(NuSystemFactory factory, Collection<Exception> exceptions)
        {
            if (this.systemState != NuSystemState.None)
            {
                throw new SystemInitializationException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.ExceptionUnexpectedStateExpected0Was1, NuSystemState.None, this.systemState));
            }

            lock (this.hasFactoryLock)
            {
                if (this.systemFactory != null)
                {
                    throw new SystemInitializationException(ResourceStrings.ExceptionIllegalOperationSystemFactoryAlreadySet);
                }

                this.systemFactory = factory;
                // The workspace manager is created inside the lock together with the factory, so
                // the two are installed as a pair.
                this.workspaceManager = this.systemFactory.CreateWorkspaceManager();
            }

            // Setup the configuration, workspace and data managers
            this.workspaceManager.Setup(factory);
            NuDataManager.Setup(factory);

            // Update the system state.
            this.SetSystemState(NuSystemState.Initializing, ref exceptions);

            return exceptions;
        }

        internal Collection<Exception> InternalSetupBaseIntegrate(Collection<Exception> exceptions)
        {
            // Update the system state.
            this.SetSystemState(NuSystemState.Integrating, ref exceptions);

            return exceptions;
        }

        internal Collection<Exception> InternalSetupBaseIntegratePresentation(Collection<Exception> exceptions)
        {
            // Update the system state.
            this.SetSystemState(NuSystemState.IntegratingPresentation, ref exceptions);

            return exceptions;
        }

        /// <summary>
        /// Setups the presentation layer.
        /// </summary>
        public ReadOnlyCollection<Exception> SetupPresentation()
        {
            var exceptions = new Collection<Exception>();

            // Check if the state of the system is initialisation completed.
            if (this.systemState != NuSystemState.IntegratingPresentation)
            {
                throw new SystemInitializationException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.ExceptionUnexpectedStateExpected0Was1, NuSystemState.IntegratingPresentation, this.systemState));
            }

            // Update the system state.
            this.SetSystemState(NuSystemState.Running, ref exceptions);

            return new ReadOnlyCollection<Exception>(exceptions);
        }
        #endregion

        #region System Teardown

        /// <summary>
        /// Accepted from Integrating, IntegratingPresentation or Running. It raises Disintegrating
        /// and then None, tears down the data manager, and drops the workspace manager reference
        /// without calling its Reset.
        /// </summary>
        public ReadOnlyCollection<Exception> Teardown()
        {
            var exceptions = new Collection<Exception>();

            // Check if the state of the system is initialisation completed.
            if (this.systemState != NuSystemState.Running && 
                this.systemState != NuSystemState.IntegratingPresentation &&
                this.systemState != NuSystemState.Integrating)
            {
                throw new SystemInitializationException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.ExceptionUnexpectedStateExpected0Was1, NuSystemState.Running.ToString() + "/" + NuSystemState.IntegratingPresentation.ToString(), this.systemState));
            }

            // Update the system state.
            this.SetSystemState(NuSystemState.Disintegrating, ref exceptions);

            // Update the system state.
            this.SetSystemState(NuSystemState.None, ref exceptions);

            // The state is already None when the data manager is torn down, so None handlers run
            // while data is still set up.
            NuDataManager.Teardown();

            this.workspaceManager = null;

            return new ReadOnlyCollection<Exception>(exceptions);
        }
        #endregion

        #region System Reset

        /// <summary>
        /// Reset all the NuSystem, and destroy all the resources in use by NuSystem.
        /// </summary>
        internal void Reset()
        {
            lock (this.hasFactoryLock)
            {
                var ignoreExceptions = new Collection<Exception>();
                // The final None change still reaches the current subscribers before they are
                // removed, and any exceptions those handlers throw are discarded.
                this.SetSystemState(NuSystemState.None, ref ignoreExceptions);
                this.SystemStateChanged = null;
                // Unlike Teardown, this clears the factory, so SetupBase can run again afterwards.
                this.systemFactory = null;
                this.serviceLocator = null;
                if (this.workspaceManager != null)
                {
                    this.workspaceManager.Reset();
                    this.workspaceManager = null;
                }

                NuDataManager.Reset();
            }
        }
        #endregion
    }
}
