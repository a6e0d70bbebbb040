using System;
using System.Reactive.Disposables;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Handle Presentation Events and distribute them.
    /// </summary>
    public class PresentationEventStream : StreamBase<PresentationEventArgs>
    {
        readonly IPresentationEventService upstream;

        IDisposable downstream;

        /// <summary>
        /// Initializes a new instance of the <see cref="PresentationEventStream"/> class.
        /// </summary>
        /// <param name="presentationEventService">The presentation event service.</param>
        public PresentationEventStream(IPresentationEventService presentationEventService)
        {
            upstream = presentationEventService;
        }

        /// <summary>
        /// Identifies whether the repository believes that the system is idle.
        /// </summary>
        public override bool IsIdle
        {
            get { return CheckIdle(IsQueueEmpty); }
        }

        /// <summary>
        /// Called when connected to the event stream.
        /// </summary>
        /// <returns>Event subscription to be disposed at disconnect.</returns>
        protected override IDisposable OnConnected()
        {
            downstream = new PresentationEventSubscription(upstream, OnNextPresentation, ModelItemTypeExtensions.SurfaceEquipmentTypes);
            return Disposable.Empty;
        }

        /// <summary>
        /// Called when the stream is disposed.
        /// </summary>
        protected override void OnDisposed()
        {
            if (downstream != null)
            {
                downstream.Dispose();
            }

            base.OnDisposed();
        }

        private void OnNextPresentation(object sender, PresentationEventArgs e)
        {
            OnNext(e);
            StateMessageDisplayHelper.SetToWorkspaceReadyMessage();
        }

        private bool IsQueueEmpty()
        {
            return upstream.IsIdle;
        }
    }
}
