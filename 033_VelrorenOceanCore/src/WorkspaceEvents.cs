using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Contains global events that occur on workspace.
    /// </summary>
    public sealed class WorkspaceEvents
    {
        /// <summary>
        /// Action id passed to the system factory when an Opened handler runs, so the factory can
        /// tell which module event is being executed.
        /// </summary>
        internal const string WorkspaceOpenedActionId = "WorkspaceOpened";

        internal WorkspaceEvents()
        {
        }

        #region Events
        /// <summary>
        /// Maps each handler a caller added to the wrapper actually subscribed, so remove can find
        /// the wrapper. Adding the same handler twice subscribes two wrappers but keeps only the
        /// last in the map, so one remove leaves the first wrapper attached.
        /// </summary>
        private Dictionary<EventHandler<WorkspaceEventArgs>, EventHandler<WorkspaceEventArgs>> mapping =
                new Dictionary<EventHandler<WorkspaceEventArgs>, EventHandler<WorkspaceEventArgs>>();

        private event EventHandler<WorkspaceEventArgs> workspaceOpened;


        /// <summary>
        /// Occurs after the workspace is opened.
        /// </summary>
        public event EventHandler<WorkspaceEventArgs> Opened
        {
            add 
            { 
                if(value==null)
                    return;
                // The active module is captured at subscription time, not at raise time, so the
                // handler later runs on behalf of the module that subscribed it.
                Type module =_systemFactory.ActiveModule;
                // The handler is not subscribed directly; it is wrapped so the system factory
                // executes it as a module event action.
                EventHandler<WorkspaceEventArgs> decorator=
                    (sender,args)=>
                    _systemFactory.ExecuteModuleEventAction(module,WorkspaceOpenedActionId,()=>value(sender,args));
                workspaceOpened+=decorator;
                mapping[value]=decorator;
            }
            remove
            {
                if(value==null)
                    return;
                EventHandler<WorkspaceEventArgs> decorator;
                // A handler that was never added, or was already removed, is ignored silently.
                if (mapping.TryGetValue(value,out decorator))
                {
                    workspaceOpened-=decorator;
                    mapping.Remove(value);
                }
            }
        }
        /// <summary>
        /// Occurs after the workspace is closed
        /// </summary>
        public event EventHandler<WorkspaceEventArgs> Closed;
        /// <summary>
        /// Occurs before the workspace is closed.
        /// </summary>
        /// <remarks>
        /// If a closing operation is cancelled by a module, no other module's Closing handler is called. 
        /// Similarly, if the closing operation would raise an exception in a handler, no other handler is called.
        /// <para>
        ///  In case of closing operations, we want closing a Workspace to function as an atomic operation.
        ///  If any module cancels closing, the workspace is not closed. In this case, we do not want other 
        ///  modules to perform actions which would be inconsistent if the workspace was not closed.</para>
        ///  </remarks>
        public event EventHandler<WorkspaceCancelEventArgs> Closing;
        #endregion


        #region Code to raise events.

        internal Collection<Exception> RaiseOpened(object sender, WorkspaceEventArgs workspaceStateEventArgs)
        {
            // Opened handlers are raised with the Continue policy, so one failing handler does not
            // stop the others; their exceptions are collected and returned.
            if (workspaceOpened != null)
            {
                return EventsHelper.DoRaiseEvent
                    (EventsHelper.OnExceptionThrown.Continue,
                    workspaceOpened, sender, workspaceStateEventArgs);
            }
            return new Collection<Exception>();
        }

        internal Collection<Exception> RaiseClosed(object sender, WorkspaceEventArgs workspaceStateEventArgs)
        {
            if (Closed != null)
            {
                // Unlike Opened, Closed and Closing use the helper's default exception policy. The
                // Closing remarks say a failing handler stops the remaining ones.
                return EventsHelper.DoRaiseEvent(Closed, sender, workspaceStateEventArgs);
            }
            return new Collection<Exception>();
        }

        internal Collection<Exception> RaiseClosing(object sender, WorkspaceCancelEventArgs workspaceCancelEventArgs)
        {
            if (Closing != null)
            {
                return EventsHelper.DoRaiseEvent(Closing, sender, workspaceCancelEventArgs);
            }
            return new Collection<Exception>();
        }

        #endregion

        /// <summary>
        /// Drops every subscriber, including the wrapper map, so handlers added before this call
        /// are never raised again.
        /// </summary>
        internal void ClearEvents()
        {
            workspaceOpened = null;
            mapping.Clear();
            Closed = null;
            Closing = null;
        }

        /// <summary>
        /// Must be set before any Opened handler is added; the add accessor reads it.
        /// </summary>
        internal static SystemFactory _systemFactory;
    }
}
