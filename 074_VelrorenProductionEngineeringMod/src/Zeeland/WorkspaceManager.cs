/*
 * Tracks open workspaces in an ordered list and pairs each with a WorkspaceInfo that holds its
 * data source manager; the first entry is the primary workspace when its info says so. Data source
 * managers are created lazily through the factory that Setup sets once. A manager built before any
 * workspace exists is kept and later handed to the first workspace that needs one. Adding,
 * replacing and removing workspaces raise Opened and Closed on NuDataManager.WorkspaceEvents, and
 * handler exceptions are returned to the caller rather than thrown. Lookups and changes serialize
 * on one static lock; because the lock is re-entrant, nested GetDataSourceManager calls inside it
 * are fine.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

    internal class WorkspaceManager : INuWorkspaceManager
    {
        /// <summary>
        /// Order matters: index 0 is the possible primary that DefaultDataSourceManager and
        /// SetDefaultWorkspace inspect, and secondary workspaces are appended after it.
        /// </summary>
        private List<INuWorkspace> _workspaces = new List<INuWorkspace>();

        /// <summary>
        /// One entry per registered workspace, holding its primary flag and data source manager.
        /// Reset drops entries whose workspace is no longer in the list.
        /// </summary>
        private IDictionary<INuWorkspace, WorkspaceInfo> _infos =
            new Dictionary<INuWorkspace, WorkspaceInfo>();

        public ReadOnlyCollection<INuWorkspace> Workspaces
        {
            get
            {
                return this._workspaces.AsReadOnly();
            }
        }

        private static object HasFactoryLock = new object();
        private NuSystemFactory _systemFactory;
        /// <summary>
        /// Manager created for the no-workspace case. GetDataSourceManager hands it to the next
        /// workspace that lacks a manager and clears this field, so it is reused rather than thrown
        /// away.
        /// </summary>
        private INuDataSourceManager _dataSourceManagerWithoutWorkspace;

        internal INuDataSourceManager DefaultDataSourceManager
        {
            get
            {
                lock (WorkspaceManager.HasFactoryLock)
                {
                    // Only a primary first workspace supplies the default. A non-primary one at
                    // index 0, for example a secondary left after SetDefaultWorkspace(null) closed
                    // the primary, falls through to the workspace-less manager.
                    if (_workspaces.Count > 0 && _infos.ContainsKey(_workspaces[0]))
                    {
                        var wi = _infos[_workspaces[0]];
                        if (wi.IsPrimary)
                        {
                            return wi.DataSourceManager;
                        }
                    }

                    if (_dataSourceManagerWithoutWorkspace == null)
                    {
                        // Created lazily with a null workspace and then kept, so repeated calls
                        // without a primary workspace return the same manager.
                        _dataSourceManagerWithoutWorkspace = this._systemFactory.CreateDataSourceManager(null);
                    }
                    return _dataSourceManagerWithoutWorkspace;
                }
            }
        }

        public INuDataSourceManager GetDataSourceManager(INuWorkspace workspace)
        {
            lock (WorkspaceManager.HasFactoryLock)
            {
                if (workspace == null)
                {
                    return this.DefaultDataSourceManager;
                }

                WorkspaceInfo i = null;
                if (_infos.ContainsKey(workspace))
                {
                    i = _infos[workspace];
                }
                else
                {
                    // A workspace must first be registered through AddWorkspace or
                    // SetDefaultWorkspace, because its info entry is where the manager is stored.
                    throw new InvalidOperationException("Unknown IWorkspace instance.");
                }

                if (i.DataSourceManager != null)
                {
                    return i.DataSourceManager;
                }

                INuDataSourceManager manager;
                // A manager created before any workspace existed is adopted here and the field is
                // cleared. Whatever was added to it stays with this workspace, and a later
                // workspace-less fallback builds a fresh manager.
                if (_dataSourceManagerWithoutWorkspace == null)
                {
                    manager = this._systemFactory.CreateDataSourceManager(workspace);
                }
                else
                {
                    manager = _dataSourceManagerWithoutWorkspace;
                    _dataSourceManagerWithoutWorkspace = null;
                }
                i.DataSourceManager = manager;
                manager.SetWorkspace(workspace);

                return manager;
            }
        }

        public void Setup(NuSystemFactory factory)
        {
            ArgumentValidation.CheckForNullReference(factory, "factory");

            lock (WorkspaceManager.HasFactoryLock)
            {
                // Setup may run only once until Reset clears the factory; a second call throws
                // SystemInitializationException.
                if (this._systemFactory != null)
                {
                    throw new SystemInitializationException(ResourceStrings.ExceptionIllegalOperationSystemFactoryAlreadySet);
                }

                this._systemFactory = factory;
            }
        }

        /// <summary>
        /// Clears the factory so Setup can run again. Detaches and forgets the data source managers
        /// of workspaces no longer in the list, while listed workspaces keep their infos and
        /// managers.
        /// </summary>
        public void Reset()
        {
            this._systemFactory = null;

            List<INuWorkspace> toRemove = new List<INuWorkspace>();
            foreach (var w in this._infos.Keys)
            {
                var manager = this._infos[w].DataSourceManager;
                if (this._workspaces.Contains(w) == false)
                {
                    manager.SetWorkspace(null);
                    toRemove.Add(w);
                }
            }

            foreach (var w in toRemove)
            { 
                this._infos.Remove(w);
            }
            toRemove.Clear();
        }

        /// <summary>
        /// Replaces the primary workspace. If the first listed workspace is primary, it is detached
        /// from its manager, Closed is raised, and it is dropped from both collections. Then
        /// newWorkspace, if not null, becomes primary at the front, so passing null only closes the
        /// current primary. The finally block assigns the gathered handler exceptions even if an
        /// exception escapes.
        /// </summary>
        internal void SetDefaultWorkspace(INuWorkspace newWorkspace, out ReadOnlyCollection<Exception> exceptions)
        {
            var exceptionsList = new List<Exception>();

            try
            {
                lock (HasFactoryLock)
                {
                    // Close active workspace
                    INuDataSourceManager oldDataSourceManager = null;
                    WorkspaceInfo oldWorkspaceInfo = null;
                    if (this._workspaces != null && this._workspaces.Count != 0)
                    {
                        INuWorkspace oldWorkspace = this._workspaces[0];
                        oldWorkspaceInfo = this._infos[oldWorkspace];
                        // A non-primary first entry is left in place, so the new workspace is
                        // simply inserted ahead of it.
                        if (oldWorkspaceInfo.IsPrimary)
                        {
                            oldDataSourceManager = this.GetDataSourceManager(oldWorkspace);
                            oldDataSourceManager.SetWorkspace(null);

                            // GetDataSourceManager returns the stored manager, so handlers receive
                            // the same manager that was just given a null workspace.
                            NuWorkspaceEventArgs eventargs = new NuWorkspaceEventArgs(oldWorkspace, oldWorkspace == null ? null : this.GetDataSourceManager(oldWorkspace));
                            exceptionsList.AddRange(NuDataManager.WorkspaceEvents.RaiseClosed(oldWorkspace, eventargs));
                            this._workspaces.Remove(oldWorkspace);
                            this._infos.Remove(oldWorkspace);
                        }
                    }

                    // Open new workspace
                    if (newWorkspace != null)
                    {
                        // A workspace already in the list moves to the front and becomes primary,
                        // keeping its data source manager; no Opened event is raised.
                        if (this._workspaces != null && this._workspaces.Contains(newWorkspace) == true)
                        {
                            this._workspaces.Remove(newWorkspace);
                            this._workspaces.Insert(0, newWorkspace);
                            // A new info is built because IsPrimary cannot change on an existing
                            // one.
                            WorkspaceInfo primaryInfo = new WorkspaceInfo(newWorkspace, true);
                            primaryInfo.DataSourceManager = this._infos[newWorkspace].DataSourceManager;
                            this._infos[newWorkspace] = primaryInfo;
                        }
                        else
                        {
                            // null check scenario for disconnected docmanager (when not in workspace).
                            this._workspaces?.Insert(0, newWorkspace);
                            if (this._infos.ContainsKey(newWorkspace) == false)
                            {
                                this._infos.Add(newWorkspace, new WorkspaceInfo(newWorkspace, true));
                            }

                            // Gets the workspace's manager, adopting the workspace-less one if it
                            // exists, before Opened is raised, so handlers receive a manager
                            // already attached to the workspace.
                            oldDataSourceManager = this.GetDataSourceManager(newWorkspace);
                            oldDataSourceManager.SetWorkspace(newWorkspace);
                            NuWorkspaceEventArgs eventargs = new NuWorkspaceEventArgs(newWorkspace, oldDataSourceManager);
                            exceptionsList.AddRange(NuDataManager.WorkspaceEvents.RaiseOpened(newWorkspace, eventargs));
                        }
                    }
                }
            }
            finally
            {
                exceptions = exceptionsList.AsReadOnly();
            }
        }

        /// <summary>
        /// Raises Closed, unless raiseEvent is false, before detaching the manager, so handlers
        /// still see the pairing intact. Afterwards the workspace, its info and any workspace-less
        /// manager are forgotten. Null or unlisted workspaces are argument errors thrown before
        /// anything changes.
        /// </summary>
        public void RemoveWorkspace(INuWorkspace workspace, out ReadOnlyCollection<Exception> exceptions, bool raiseEvent = true)
        {
            if (workspace == null)
            {
                throw new ArgumentNullException("workspace");
            }

            if (this._workspaces.Contains(workspace) == false)
            {
                throw new ArgumentException("The given workspace is not added to this workspace manager.", "workspace");
            }

            var exceptionsList = new List<Exception>();

            lock (HasFactoryLock)
            {
                var wi = this._infos.ContainsKey(workspace) ? this._infos[workspace] : null;
                if (wi == null)
                {
                    throw new InvalidOperationException("Unknown workspace");
                }

                var manager = this.GetDataSourceManager(workspace);
                if (manager == null)
                {
                    throw new InvalidOperationException(ResourceStrings.ExceptionDataSourceManagerNotFound);
                }

                if (raiseEvent)
                {
                    var eventargs = new NuWorkspaceEventArgs(workspace, manager);
                    exceptionsList.AddRange(NuDataManager.WorkspaceEvents.RaiseClosed(workspace, eventargs));
                }

                manager.SetWorkspace(null);

                this._infos.Remove(workspace);
                this._workspaces.Remove(workspace);
                // With this cleared, the next workspace-less fallback in DefaultDataSourceManager
                // builds a new manager through the factory.
                this._dataSourceManagerWithoutWorkspace = null;
            }
            exceptions = exceptionsList.AsReadOnly();
        }

        /// <summary>
        /// A primary add goes entirely to SetDefaultWorkspace, even for a null workspace, which
        /// then only closes the current primary; only secondary adds reject null.
        /// </summary>
        public void AddWorkspace(INuWorkspace workspace, bool isPrimaryWorkspace, out ReadOnlyCollection<Exception> exceptions)
        {
            var exceptionsList = new List<Exception>();

            if (isPrimaryWorkspace)
            {
                this.SetDefaultWorkspace(workspace, out exceptions);
                return;
            }

            if (workspace == null)
            {
                throw new ArgumentNullException("workspace");
            }

            lock (HasFactoryLock)
            {
                this._workspaces.Add(workspace);
                WorkspaceInfo info = new WorkspaceInfo(workspace, isPrimaryWorkspace);
                // Adding the same workspace twice makes this dictionary Add throw
                // ArgumentException.
                this._infos.Add(workspace, info);

                // Called for its side effect: it creates or adopts the manager and stores it in
                // info, which the event args read next.
                GetDataSourceManager(workspace);

                NuWorkspaceEventArgs eventargs = new NuWorkspaceEventArgs(workspace, info.DataSourceManager);
                exceptionsList.AddRange(NuDataManager.WorkspaceEvents.RaiseOpened(workspace, eventargs));
            }

            exceptions = exceptionsList.AsReadOnly();
        }

        /// <summary>
        /// Without a workspace, tries each listed workspace's manager in list order and returns the
        /// first non-null result. When no workspaces are listed, it uses the workspace-less manager
        /// if one exists. With a workspace, it asks only that workspace's manager, and an
        /// unregistered workspace throws InvalidOperationException from GetDataSourceManager.
        /// Returns null when nothing resolves.
        /// </summary>
        public object Resolve(INuWorkspace workspace, DurableId droid)
        {
            INuWorkspaceManager manager = this;
            if (workspace == null)
            {
                object service = null;
                if (manager.Workspaces.Count == 0)
                {
                    if (_dataSourceManagerWithoutWorkspace != null)
                    {
                        service = _dataSourceManagerWithoutWorkspace.Resolve(droid);
                        if (service != null)
                        {
                            return service;
                        }
                    }
                }
                else
                {
                    foreach (INuWorkspace ws in manager.Workspaces)
                    {
                        service = manager.GetDataSourceManager(ws).Resolve(droid);
                        if (service != null)
                        {
                            return service;
                        }
                    }
                }
            }
            else
            {
                object service = manager.GetDataSourceManager(workspace).Resolve(droid);
                if (service != null)
                {
                    return service;
                }
            }
            return null;
        }

        /// <summary>
        /// Asks Closing handlers whether the workspace may close and returns false if any handler
        /// set Cancel. A null workspace raises nothing and returns true. Handler exceptions come
        /// back through exceptions rather than being thrown.
        /// </summary>
        public bool CanCloseWorkspace(INuWorkspace workspace, out ReadOnlyCollection<Exception> exceptions)
        {
            var eventArgs = new WorkspaceCancelEventArgs(workspace, workspace == null ? null : this.GetDataSourceManager(workspace));
            var exceptionsList = new List<Exception>();
            if (workspace != null)
            {
                var wi = this._infos.ContainsKey(workspace) ? this._infos[workspace] : null;
                if (wi == null)
                {
                    throw new InvalidOperationException("Unknown Workspace");
                }
                
                // Handlers run inside the scope returned by StartClosing, which is disposed once
                // they finish, even if raising throws.
                using (workspace.StartClosing())
                {
                    exceptionsList.AddRange(NuDataManager.WorkspaceEvents.RaiseClosing(workspace, eventArgs));
                }
            }

            exceptions = new ReadOnlyCollection<Exception>(exceptionsList);
            return !eventArgs.Cancel;
        }
    }
}
