/*
 * Connects the SelectedMembers.MembersUpdated event of one Analysis to a native view, forwarding
 * each event through CPluginView.HandleMembersUpdatedEvent. The constructor stores the view
 * pointer and the analysis, builds a single delegate and subscribes it. Each forwarded event then
 * detaches the delegate and subscribes it again to the stored analysis. Dispose unsubscribes and
 * clears the view pointer, so an event that still arrives returns without reaching native code.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.PlugInView
{
    public class DotNetMembersUpdatedHandler : IDisposable
    {
        #region  --- Fields ---
        /// <summary>
        /// Native view that events are forwarded to; once Destroy sets it to null,
        /// HandleMembersUpdatedEvent does nothing.
        /// </summary>
        unsafe void* _pView;
        Analysis _analysis;
        /// <summary>
        /// The analysis that currently holds the subscription, kept so the delegate is removed from
        /// that exact object.
        /// </summary>
        Analysis _lastAttachedAnalysis;
        /// <summary>
        /// One delegate instance is reused so that each -= removes the same instance that += added.
        /// </summary>
        EventHandler _membersUpdatedHandler;
        #endregion

        #region  --- Constructors ---
        public unsafe DotNetMembersUpdatedHandler(void* pView, Analysis analysis)
        {
            _pView = pView;
            _analysis = analysis;

            // By design we need to create a new delegate and delete it when this instance is no longer referenced.
            _membersUpdatedHandler = HandleMembersUpdatedEvent;

            // This must run after the delegate is assigned, because the attach subscribes
            // _membersUpdatedHandler.
            AttachMemberUpdatedHandlerToObject(analysis);
        }

        #endregion

        #region  --- Methods ---
        /// <summary>
        /// Calling this a second time is harmless: _lastAttachedAnalysis is already null, so
        /// nothing is unsubscribed again.
        /// </summary>
        unsafe void Destroy()
        {
            if (_lastAttachedAnalysis != null)
            {
                _lastAttachedAnalysis.SelectedMembers.MembersUpdated -= _membersUpdatedHandler;                
            }

            _membersUpdatedHandler = null;
            _lastAttachedAnalysis = null;
            _pView = null;
        }

        public unsafe void HandleMembersUpdatedEvent(object sender, EventArgs e)
        {            
            // The field is copied into a local so that the null check and the native call use the
            // same pointer.
            var pView = _pView;
            if (pView == null)
            {
                return;
            }

            CPluginView.HandleMembersUpdatedEvent(pView,sender, e);

            // _analysis is set only in the constructor, so this removes the delegate and adds it
            // back on that same analysis.
            AttachMemberUpdatedHandlerToObject(_analysis);
        }

        /// <summary>
        /// Detaches from the previous analysis before attaching, so at most one subscription
        /// exists. A null candidate leaves the delegate attached to nothing.
        /// </summary>
        private void AttachMemberUpdatedHandlerToObject(Analysis candidateAnalysis)
        {
            if (_lastAttachedAnalysis != null)
            {
                _lastAttachedAnalysis.SelectedMembers.MembersUpdated -= _membersUpdatedHandler;
            }

            _lastAttachedAnalysis = candidateAnalysis;

            if (candidateAnalysis != null)
            {
                candidateAnalysis.SelectedMembers.MembersUpdated += _membersUpdatedHandler;
            }
        }
        #endregion

        #region IDisposable Members
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "OFR.Base.OFRBase.DisposeObject.System.Boolean.(System.Boolean)")]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
