using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using OFMCalcEngine;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Linguacode
{
    /// <summary>
    /// The implementation for the Ofm.Api classes that need to call into the engine.
    /// </summary>
    internal class Platform : IPlatform
    {
        private static Thread _ofmUiThread;

        public Platform()
        {
            WorkspaceItem.Platform = this;
            Singleton = this;

            // The constructing thread counts as the UI thread until SetCurrentThread is called.
            _ofmUiThread = Thread.CurrentThread;

            // Assign status entry helper.
            ApiStatus = new PlatformApiStatus();

            PlatformItemAccess = new PlatformItemAccess();
            PlatformResults = new PlatformResults();
            OfmApplication = new OfmApplication();

            // Reopening uses the same handlers as opening so the old workspace is always unloaded
            // first.
            COfmApplicationEvents events = CPluginManager.Instance().ApplicationEvents;
            events.WorkspaceOpening += WorkspaceOpeningHandler;
            events.WorkspaceOpened += WorkspaceOpenedHandler;

            // Must go through the process of opening/closing workspaces on reopen, since the workspace
            // does not always become invalid, and therefore does not receive a WorkspaceClosing event in such a case.
            events.WorkspaceReopening += WorkspaceOpeningHandler;
            events.WorkspaceReopened += WorkspaceOpenedHandler;

            events.WorkspaceClosing += WorkspaceClosingHandler;
        }

        /// <summary>
        /// Sets the current thread of the "OFM UI Thread".  This causes all API requests to be queued up to be *executed* on that thread.
        /// The default value of OFM UI Thread is determined by the calling thread of the constructor of the Platform.
        /// </summary>
        public void SetCurrentThread()
        {
            _ofmUiThread = Thread.CurrentThread;
        }

        public static Platform Singleton { get; private set; }

        public void WorkspaceOpeningHandler(object sender, EventArgs e)
        {
            // Make sure opening a new workspace unloads any workspace that exists.
            UnloadWorkspace();
            // Unload comes before the id bump, so the old workspace is closed under its own id.
            OnNewWorkspace();
        }

        public void WorkspaceOpenedHandler(object sender, EventArgs e)
        {
            // Each opened workspace gets the current id, so instances from earlier opens can be
            // told apart.
            CPluginManager.Instance().CurrentWorkspace = new Workspace(GlobalWorkspaceId, this);
        }

        public void WorkspaceClosingHandler (object sender, EventArgs e)
        {
            // Request unloading of the workspace, giving the API-layer the opportunity to react appropriately.
            UnloadWorkspace();
        }
        #region IPlatform Members

        IPlatformItemAccess IPlatform.ItemAccess => PlatformItemAccess;

        IPlatformResults IPlatform.Results => PlatformResults;

        Common.Diagnostics.IStatus IPlatform.Status => CPluginManager.Instance().GetSourcedObject();

        public PlatformApiStatus ApiStatus { get; }

        public PlatformItemAccess PlatformItemAccess { get; set; }
        public PlatformResults PlatformResults { get; set; }
        public OfmApplication OfmApplication { get; }

        #endregion

        public void Dispose()
        {
            COfmApplicationEvents events = CPluginManager.Instance().ApplicationEvents;
            events.WorkspaceOpening -= WorkspaceOpeningHandler;
            events.WorkspaceOpened -= WorkspaceOpenedHandler;
            events.WorkspaceReopening -= WorkspaceOpeningHandler;
            events.WorkspaceReopened -= WorkspaceOpenedHandler;
            events.WorkspaceClosing -= WorkspaceClosingHandler;

        }

        /// <summary>
        /// Does nothing when no workspace is loaded, so calling it twice in a row is harmless.
        /// </summary>
        internal static void UnloadWorkspace()
        {
            Workspace common = CPluginManager.Instance().CurrentWorkspace;
            if ( common != null )
            {
                common.UnloadWorkspace();
                CPluginManager.Instance().CurrentWorkspace = null;
            }
        }

        internal static void OnNewWorkspace()
        {
            // UInt16 wraps back to 0 after 65535 opens.
            GlobalWorkspaceId++;
        }
        public static UInt16 GlobalWorkspaceId { get; private set; }

        public static bool CheckAccess()
        {
            return Thread.CurrentThread == _ofmUiThread;
        }

        /// <summary>
        /// Blocks the caller until the queued task has run on the thread draining the API queue;
        /// calling this on that same thread would wait forever.
        /// </summary>
        public static void OfmInvoke(Action a)
        {
            Task t = new Task(a);
            ApiTaskQueue.EnqueueTask(t);
            try { t.Wait(); } catch (AggregateException) { } // the first inner exception is rethrown below
            if (t.Exception != null && t.Exception.InnerException != null)
            {
                // The first inner exception is rethrown instead of the AggregateException, which
                // resets its stack trace.
                throw t.Exception.InnerException; // un-aggregating the exception.
            }
        }

        public static T OfmInvoke<T>(Func<T> f)
        {
            Task<T> t = new Task<T>(f);
            ApiTaskQueue.EnqueueTask(t);
            try { t.Wait(); } catch (AggregateException) { } // the first inner exception is rethrown below
            if (t.Exception != null && t.Exception.InnerException != null)
            {
                throw t.Exception.InnerException; // un-aggregating the exception.
            }
            return t.Result;
        }

        static ITaskQueueProducer _apiTaskQueue;
        private static ITaskQueueProducer ApiTaskQueue
        {
            get
            {
                if (_apiTaskQueue == null)
                {
                    // Resolved on first use and cached for the life of the process.
                    _apiTaskQueue = CPluginManager.Instance().GetApiTaskQueue() as ITaskQueueProducer;
                    Debug.Assert( _apiTaskQueue != null);
                }
                return _apiTaskQueue;
            }
        }
    }
}
