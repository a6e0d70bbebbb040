using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Keeps workspaces in order, with the primary one, if any, at index 0. Each workspace has a
    /// WorkspaceInfo holding its data source manager.
    /// </summary>
    internal class WorkspaceManager : IWorkspaceManager
    {
        SystemFactory _systemFactory;
        /// <summary>
        /// A manager made before any workspace exists. GetDataSourceManager hands it to the first
        /// workspace that needs one and clears the cache.
        /// </summary>
        IDataSourceManager _dataSourceManagerWithoutWorkspace;

        List<IWorkspace> _workspaces = new List<IWorkspace>();

        public ReadOnlyCollection<IWorkspace> Workspaces
        {
            get { return _workspaces.AsReadOnly(); }
        }

        IDictionary<IWorkspace, WorkspaceInfo> _infos = new Dictionary<IWorkspace, WorkspaceInfo>();
        /// <summary>
        /// Returns the Default DataSourceManager. This property is set by the system.
        /// </summary>
        internal IDataSourceManager DefaultDataSourceManager
        {
            get
            {
                lock (SingleLock.LockObject)
                {
                    // Only a primary workspace at index 0 supplies the default manager; otherwise
                    // a workspace-less manager is created once and reused.
                    if (_workspaces.Count > 0)
                    {
                        if (_infos.ContainsKey(_workspaces[0]))
                        {
                            WorkspaceInfo info = _infos[_workspaces[0]];
                            // Primary workspace
                            if (info.IsPrimary)
                            {
                                return info.DataSourceManager;
                            }
                        }
                    }
                    if (_dataSourceManagerWithoutWorkspace == null)
                    {
                        _dataSourceManagerWithoutWorkspace = _systemFactory.CreateDataSourceManager(null);
                    }
                    return _dataSourceManagerWithoutWorkspace;
                }
            }
        }

        /// <summary>
        /// Gets the DataSourceManager associated with the given workspace
        /// </summary>
        public IDataSourceManager GetDataSourceManager(IWorkspace workspace)
        {
            lock (SingleLock.LockObject)
            {
                if (workspace == null)
                {
                    return DefaultDataSourceManager;
                }
                WorkspaceInfo workspaceInfo = null;
                if (_infos.ContainsKey(workspace))
                {
                    workspaceInfo = _infos[workspace];
                }
                else
                {
                    // Only workspaces registered through AddWorkspace or SetDefaultWorkspace are
                    // accepted.
                    throw new InvalidOperationException("Unknown IWorkspace instance.");
                }
                // If the data source manager is already created, give this.
                IDataSourceManager dsManager = workspaceInfo.DataSourceManager;
                if (dsManager != null)
                {
                    return dsManager;
                }
                // Otherwise, check if i need to create for the empty workspace
                if (_dataSourceManagerWithoutWorkspace == null)
                {
                    dsManager = _systemFactory.CreateDataSourceManager(workspace);
                }
                else
                {
                    dsManager = _dataSourceManagerWithoutWorkspace;
                    _dataSourceManagerWithoutWorkspace = null;
                }
                workspaceInfo.DataSourceManager = dsManager;
                dsManager.SetWorkspace(workspace);
                
                return dsManager;
            }

        }

        #region Changing DSMs and workspaces
        /// <summary>
        /// Initializes this object.
        /// </summary>
        /// <param name="factory">The SystemFactory used.</param>
        public void Setup(SystemFactory factory)
        {
            ArgumentValidation.CheckForNullReference(factory, "factory");

            lock (SingleLock.LockObject)
            {
                // Setup may run only once until Reset clears the factory.
                if (_systemFactory != null)
                {
                    throw new SystemInitializationException(Resources.ExceptionIllegalOperationSystemFactoryAlreadySet);
                }
                _systemFactory = factory;
            }
        }

        /// <summary>
        /// Reset takes no lock. It drops only infos whose workspace is no longer in the list,
        /// detaching their managers first.
        /// </summary>
        public void Reset()
        {
            _systemFactory = null;
            List<IWorkspace> toRemove = new List<IWorkspace>();
            foreach (IWorkspace ws in _infos.Keys)
            {
                IDataSourceManager dsMgr=_infos[ws].DataSourceManager;
                if (!_workspaces.Contains(ws))
                {
                    dsMgr.SetWorkspace(null);
                    toRemove.Add(ws);
                }
            }
            foreach (IWorkspace ws in toRemove)
            {
                _infos.Remove(ws);
            }
            toRemove.Clear();
        }

        internal void SetDefaultWorkspace(IWorkspace newWorkspace, out ReadOnlyCollection<Exception> exceptions)
        {
            List<Exception> exceptionStore = new List<Exception>();
             // Making sure none gets added or removed while i am fiddling with the default workspace.
            // Note that this is a single operation and needs to done quickly.
            try
            {
                lock (SingleLock.LockObject)
                {
                    // Close the primary workspace, if any (manual for now)
                    IDataSourceManager dsmOld = null;
                    // Only a primary workspace at index 0 is closed. A non-primary one at the
                    // front stays open, and the new primary is put before it.
                    if (_workspaces != null && _workspaces.Count != 0)
                    {
                        IWorkspace wsOld = _workspaces[0];
                        
                        if (_infos[wsOld].IsPrimary)
                        {
                            // Send notification
                            dsmOld = GetDataSourceManager(wsOld);
                            dsmOld.SetWorkspace(null);
                            WorkspaceEventArgs args2 = new WorkspaceEventArgs(wsOld, (wsOld == null) ? null: GetDataSourceManager(wsOld));
                            exceptionStore.AddRange(DataManager.WorkspaceEvents.RaiseClosed(wsOld, args2));

                            _workspaces.Remove(wsOld);
                            _infos.Remove(wsOld);
                        }
                    }
                    
                    // Add the new primary workspace, if any.
                    if (newWorkspace != null)
                    {
                        // Set it if not set.
                        if (_workspaces.Contains(newWorkspace))
                        {
                            _workspaces.Remove(newWorkspace);
                            _workspaces.Insert(0, newWorkspace);
                            WorkspaceInfo primaryInfo = new WorkspaceInfo(newWorkspace, true);
                            primaryInfo.DataSourceManager = _infos[newWorkspace].DataSourceManager;
                            _infos[newWorkspace] = primaryInfo;
                        }
                        else
                        {
                            _workspaces.Insert(0, newWorkspace);
                            // Make sure its not already listed as a non-primary workspace
                            if (!_infos.ContainsKey(newWorkspace))
                            {
                                _infos.Add(newWorkspace, new WorkspaceInfo(newWorkspace, true));
                            }
                            // Set the dsm, thereby initializing it. 
                            dsmOld = GetDataSourceManager(newWorkspace);
                            dsmOld.SetWorkspace(newWorkspace);

                            // Send workspace Open event
                            WorkspaceEventArgs args = new WorkspaceEventArgs(newWorkspace, dsmOld);
                            exceptionStore.AddRange(DataManager.WorkspaceEvents.RaiseOpened(newWorkspace, args));
                        }
                    }
                }
            }
            finally
            {
                // Set in finally so the out parameter holds the exceptions gathered so far even
                // when an exception escapes.
                exceptions = exceptionStore.AsReadOnly();
            }
        }

        public void RemoveWorkspace(IWorkspace workspace, out ReadOnlyCollection<Exception> exceptions)
        {
            if(workspace==null)
            {
                throw new ArgumentNullException("workspace");
            }
            // Checked before the lock is taken.
            if(!_workspaces.Contains(workspace))
            {
                throw new ArgumentException("The given workspace is not added to this workspace manager.","workspace");
            }
            List<Exception> exceptionStore = new List<Exception>();

            lock (SingleLock.LockObject)
            {
                // Check exception conditions and raise necessary exceptions.
                WorkspaceInfo workspaceInfo = _infos.ContainsKey(workspace) ? _infos[workspace] : null;
                if (workspaceInfo == null)
                {
                    throw new InvalidOperationException("Unknown workspace");
                }
                IDataSourceManager dsm = GetDataSourceManager(workspace);
                if (dsm == null)
                {
                    throw new InvalidOperationException(Resources.ExceptionDataSourceManagerNotFound);
                }

                // Send notification if its opened
                exceptionStore.AddRange(DataManager.WorkspaceEvents.RaiseClosed
                        (workspace, new WorkspaceEventArgs(workspace, dsm)));
                dsm.SetWorkspace(null);

                _infos.Remove(workspace);
                _workspaces.Remove(workspace);
                
                // Clear out cache to ensure next call to get dsm for empty workspace gets a different instance of the dsm.
                _dataSourceManagerWithoutWorkspace = null;
            }

            exceptions = exceptionStore.AsReadOnly(); 
        }

        public void AddWorkspace(IWorkspace workspace, bool isPrimaryWorkspace, out ReadOnlyCollection<Exception> exceptions)
        {
            List<Exception> exceptionStore = new List<Exception>();

            // For a primary workspace, all work goes to SetDefaultWorkspace, including the null
            // check, so a null primary just closes the current one.
            if (isPrimaryWorkspace)
            {
                SetDefaultWorkspace(workspace, out exceptions);
                return;
            }
            if (workspace == null)
            {
                throw new ArgumentNullException("workspace");
            }
            lock (SingleLock.LockObject)
            {
                // Adding a workspace that is already added throws from the dictionary after it has
                // already been appended to the list.
                _workspaces.Add(workspace);

                // Create the record and add.
                WorkspaceInfo workspaceInfo = new WorkspaceInfo(workspace, false);
                _infos.Add(workspace, workspaceInfo);

                // This also sets the dsm
                GetDataSourceManager(workspace);
            
                // Send WorkspaceOpen event
                WorkspaceEventArgs args = new WorkspaceEventArgs(workspace, workspaceInfo.DataSourceManager);
                exceptionStore.AddRange(DataManager.WorkspaceEvents.RaiseOpened(workspace, args));
            }
            exceptions = exceptionStore.AsReadOnly();
        }

        /// <summary>
        /// Resolve the droid in the given workspace.
        /// </summary>
        /// <param name="workspace">Workspace in which to resolve the object
        /// or <c>null</c> to do a system wide resolve.</param>
        /// <param name="droid">The droid to resolve.</param>
        /// <returns>The resolved value or <c>null</c> if it could not resolve it.</returns>
        public object Resolve(IWorkspace workspace, Droid droid)
        {
            IWorkspaceManager wsm = this;
            object result;
            if (workspace == null)
            {
                // Search all workspaces
                result = null;
                // Can not resolve in delegate workspace, but can resolve 
                // in "empty data source manager"
                if (wsm.Workspaces.Count == 0)
                {
                    if (_dataSourceManagerWithoutWorkspace != null)
                    {
                        result = _dataSourceManagerWithoutWorkspace.Resolve(droid);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
                else
                {
                    // Searched in list order, primary first; the first non-null result wins.
                    foreach (IWorkspace workspace1 in wsm.Workspaces)
                    {
                        result = wsm.GetDataSourceManager(workspace1).Resolve(droid);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }
            else
            {
                result = wsm.GetDataSourceManager(workspace).Resolve(droid);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }
        /// <summary>
        /// Used to raise a event when workspace tries to close the workspace.
        /// </summary>
        /// <param name="exceptions"> Handles exceptions record to log </param>
        /// <returns> true if application is ready to close, otherwise false; </returns>
        public bool CanCloseWorkspace(IWorkspace workspace, out ReadOnlyCollection<Exception> exceptions)
        {
            // A null workspace skips the Closing event and reports that it can close. The manager
            // lookup for a non-null workspace happens before the registration check, so an unknown
            // workspace throws from GetDataSourceManager.
            WorkspaceCancelEventArgs eventArgs = new WorkspaceCancelEventArgs(workspace, (workspace == null) ? null: GetDataSourceManager(workspace));
            List<Exception> exceptionStore = new List<Exception>();
            if (workspace != null)
            {
                WorkspaceInfo workspaceInfo = _infos.ContainsKey(workspace) ? _infos[workspace] : null;
                if (workspaceInfo == null)
                {
                    throw new InvalidOperationException("Unknown Workspace");
                }
                List<Exception> excepts = new List<Exception>(DataManager.WorkspaceEvents.RaiseClosing(workspace, eventArgs));
                exceptionStore.AddRange(excepts);
            }
            exceptions = new ReadOnlyCollection<Exception>(exceptionStore);
            // Closing handlers vote through the shared Cancel flag; any handler that sets it
            // blocks the close.
            return !eventArgs.Cancel;
        }

        #endregion
    }
}
