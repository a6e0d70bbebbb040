/*
 * Base class for plug-in analyses. The constructor uses reflection on the platform object to find
 * the host application, then keeps that host's current workspace and UI driver. The host-facing
 * IAnalysisInternals members each forward to a protected abstract or virtual hook that a subclass
 * implements. Subscriptions made through SubscribeToNotifications are kept in a list, so that
 * Dispose can release them after raising the Disposing event and before the subclass runs
 * Dispose(true).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api.PlugIn
{
    public abstract class Analysis : OfmType, IAnalysisInternals, IDisposable
    {
        private readonly Workspace _workspace;
        private readonly IUiDriver _uiDriver;
        internal EventHandler Disposing;

        public string Name { get; internal set; }
        internal string StringGuid { get; set; }
        public SelectedOfmTypeMembers SelectedMembers { get; protected set; }

        /// <summary>
        /// Runs after the OfmType constructor. If there is no platform, no matching property or no
        /// host, it returns early, and Workspace, UiDriver and SelectedMembers stay null.
        /// </summary>
        protected internal Analysis()
        {
            var platform = WorkspaceItem.Platform;
            if (null == platform)
                return;

            // Takes the first public property of the platform's runtime type whose declared type
            // can be assigned to IOfmApplication, in the order reflection lists them.
            System.Reflection.PropertyInfo hostProp = platform.GetType().GetProperties().FirstOrDefault(p => typeof(IOfmApplication).IsAssignableFrom(p.PropertyType));
            if (null == hostProp)
                return;

            IOfmApplication host = hostProp.GetValue(platform, null) as IOfmApplication;
            if (null == host)
                return;

            _workspace = host.CurrentWorkspace;
            _uiDriver = host.UiDriver;
            SelectedMembers = new SelectedOfmTypeMembers(this);
        }

        void IAnalysisInternals.Initialize(IStatus status)
        {
            Initialize(status);
        }
        void IAnalysisInternals.HandleCurrentEntityChanged(IStatus status)
        {
            HandleCurrentEntityChanged(status);
        }
        void IAnalysisInternals.HandleCurrentFilterChanged(IStatus status)
        {
            HandleCurrentFilterChanged(status);
        }
        void IAnalysisInternals.HandleCurrentCategoryChanged(IStatus status)
        {
            HandleCurrentCategoryChanged(status);
        }
        ViewHandle IAnalysisInternals.CreateView(IStatus status)
        {
            // Each call gives the subclass a new ViewHandleBuilder.
            return CreateView(new ViewHandleBuilder(), status);
        }
        protected Workspace Workspace { get { return _workspace; } }
        protected IUiDriver UiDriver { get { return _uiDriver; } }

        /// <summary>
        /// Null when no platform is set. Otherwise the status is read from the platform on every
        /// access rather than stored.
        /// </summary>
        public IStatus Status
        {
            get
            {
                if (null == WorkspaceItem.Platform)
                    return null;
                return WorkspaceItem.Platform.Status;
            }
        }

        protected abstract void Initialize(IStatus status);

        protected abstract void HandleCurrentEntityChanged(IStatus status);

        protected abstract void HandleCurrentFilterChanged(IStatus status);

        protected abstract void HandleCurrentCategoryChanged(IStatus status);

        protected virtual void HandleViewActivate(bool bActivate)
        {
            return;
        }
        void IAnalysisInternals.HandleViewActivate(bool bActivate)
        {
            HandleViewActivate(bActivate);
        }

        protected abstract ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status);

        protected virtual void HandleViewSave()
        {
            return;
        }
        public virtual IList<InspectorItem> AnalysisToItemList()
        {
            return null;
        }
        void IAnalysisInternals.HandleViewSave()
        {
            HandleViewSave();
        }
        /// <summary>
        /// The finalizer only calls Dispose(false). The Disposing event and the stored
        /// subscriptions are handled only by the public Dispose.
        /// </summary>
        ~Analysis()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            return;
        }

        /// <summary>
        /// Holds the handles returned by SubscribeToNotifications until Dispose releases and clears
        /// them.
        /// </summary>
        List<IDisposable> subscriptions= new List<IDisposable>();
        /// <summary>
        /// Listeners hear Disposing first, then subscriptions are released, then the subclass
        /// cleans up in Dispose(true). SuppressFinalize stops the finalizer from later running
        /// Dispose(false).
        /// </summary>
        public void Dispose()
        {
            if (Disposing != null)
                Disposing(this, EventArgs.Empty);
            subscriptions.ForEach(x => { x.Dispose(); });
            subscriptions.Clear();
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// By default the filter covers Changed, Added and Removed. The returned handle is also
        /// stored, so Dispose releases it along with the rest.
        /// </summary>
        protected virtual IDisposable SubscribeToNotifications(Action<Notification> action, string pathPrefix, ChangeAction actions = ChangeAction.Changed | ChangeAction.Added | ChangeAction.Removed)
        {
            var platform = WorkspaceItem.Platform;
            var filter = new SubscriptionFilter(pathPrefix, actions);

            var ret = platform.ItemAccess.SubscribeToNotifications(action, filter);

            subscriptions.Add(ret);
            return ret;
        }

    }
}
