namespace Velroren.Production.Engineering.Model.Infrastructure.Workspace
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Zeeland;

    /// <summary>
    /// Arguments sent along with the workspace notifications.
    /// </summary>
    public sealed class NuWorkspaceEventArgs : EventArgs
    {
        /// <summary>
        /// The workspace instance.
        /// </summary>
        public INuWorkspace Workspace { get; internal set; }

        /// <summary>
        /// The <see cref="INuWorkspace"/>'s data source manager.
        /// </summary>
        public INuDataSourceManager DataSourceManager { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NuWorkspaceEventArgs"/> class.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <param name="dataSourceManager">The data source manager.</param>
        public NuWorkspaceEventArgs(INuWorkspace workspace, INuDataSourceManager dataSourceManager)
        {
            Workspace = workspace;
            DataSourceManager = dataSourceManager;
        }
    }

    /// <summary>
    /// Arguments sent along with the cancellable workspace notifications.
    /// </summary>
    public sealed class WorkspaceCancelEventArgs : global::System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// The workspace instance.
        /// </summary>
        public INuWorkspace Workspace { get; internal set; }

        /// <summary>
        /// The <see cref="INuWorkspace"/>'s data source manager.
        /// </summary>
        public INuDataSourceManager DataSourceManager { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceCancelEventArgs"/> class.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <param name="dataSourceManager">The data source manager.</param>
        public WorkspaceCancelEventArgs(INuWorkspace workspace, INuDataSourceManager dataSourceManager)
        {
            Workspace = workspace;
            DataSourceManager = dataSourceManager;
        }
    }

    /// <summary>
    /// Notification service for IWorkspace (open/close). 
    /// Used to initiate action when a workspace
    /// is loaded or unloaded.
    /// </summary>
    public sealed class NuWorkspaceEvents
    {
        /// <summary>
        /// The action id under which Opened handlers run through the factory's module event
        /// mechanism.
        /// </summary>
        internal const string WorkspaceOpenedActionId = "WorkspaceOpened";

        /// <summary>
        /// Static and shared by all instances. It must be set before anyone subscribes to Opened,
        /// because the add accessor reads it.
        /// </summary>
        internal static NuSystemFactory _systemFactory;

        /// <summary>
        /// Maps each subscriber to the wrapper that was actually attached, so remove can detach the
        /// right delegate.
        /// </summary>
        Dictionary<EventHandler<NuWorkspaceEventArgs>, EventHandler<NuWorkspaceEventArgs>> mapping = new Dictionary<EventHandler<NuWorkspaceEventArgs>, EventHandler<NuWorkspaceEventArgs>>();

        /// <summary>
        /// Not for Public use
        /// </summary>
        internal NuWorkspaceEvents() { }

        event EventHandler<NuWorkspaceEventArgs> workspaceOpened;

        /// <summary>
        /// Subscribe to this event for recieving notifications 
        /// of openning or loading a workspace
        /// </summary>
        public event EventHandler<NuWorkspaceEventArgs> Opened
        {
            add
            {
                if (value == null)
                    return;

                // The module active at subscribe time is captured, so the handler later runs under
                // that module even if the active one has changed.
                var module = _systemFactory.ActiveModule;
                var wrapper = new EventHandler<NuWorkspaceEventArgs>((sender, args) =>
                {
                    _systemFactory.ExecuteModuleEventAction(module, WorkspaceOpenedActionId, () =>
                    {
                        value(sender, args);
                    });
                });
                this.workspaceOpened += wrapper;
                // The same handler added twice attaches two wrappers, but only the last one is
                // remembered, so one remove leaves the earlier wrapper attached.
                this.mapping[value] = wrapper;

            }
            remove
            {
                if (value == null)
                    return;

                EventHandler<NuWorkspaceEventArgs> wrapper;
                if (mapping.TryGetValue(value, out wrapper))
                {
                    this.workspaceOpened -= wrapper;
                    this.mapping.Remove(value);
                }
            }
        }

        /// <summary>
        /// Subscribe to this event for recieving notifications 
        /// of closing a workspace
        /// </summary>
        public event EventHandler<NuWorkspaceEventArgs> Closed;

        /// <summary>
        /// Subscribe to this event for recieving notifications 
        /// of before closing a workspace
        /// </summary>
        public event EventHandler<WorkspaceCancelEventArgs> Closing;

        /// <summary>
        /// Not for Public use
        /// Raises the event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="workspaceStateEventArgs">The args.</param>
        internal Collection<Exception> RaiseOpened(object sender, NuWorkspaceEventArgs workspaceStateEventArgs)
        {
            if (this.workspaceOpened != null)
            {
                // Continue mode keeps calling later handlers after one throws and collects the
                // exceptions.
                return EventsHelper.DoRaiseEvent(EventsHelper.OnExceptionThrown.Continue, this.workspaceOpened, sender, workspaceStateEventArgs);
            }

            return new Collection<Exception>();
        }

        /// <summary>
        /// Not for Public use
        /// Raises the event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="workspaceStateEventArgs">The args.</param>
        internal Collection<Exception> RaiseClosed(object sender, NuWorkspaceEventArgs workspaceStateEventArgs)
        {
            if (Closed != null)
            {
                // Uses the helper's default exception mode, which differs from the explicit
                // Continue passed for Opened.
                return EventsHelper.DoRaiseEvent(Closed, sender, workspaceStateEventArgs);
            }

            return new Collection<Exception>();
        }

        /// <summary>
        /// Not for Public use
        /// Raises the event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="workspaceCancelEventArgs">The args.</param>
        internal Collection<Exception> RaiseClosing(object sender, WorkspaceCancelEventArgs workspaceCancelEventArgs)
        {
            if (this.Closing != null)
            {
                return EventsHelper.DoRaiseEvent(this.Closing, sender, workspaceCancelEventArgs);
            }

            return new Collection<Exception>();
        }

        /// <summary>
        /// Not for Public use
        /// Clears the events.
        /// </summary>
        internal void ClearEvents()
        {
            workspaceOpened = null;
            this.mapping.Clear();
            Closed = null;
            this.Closing = null;
        }
    }
}
