/*
 * Connects an OfmType's PropertyChanged event to a native view, forwarding each notification
 * through CPluginView. The constructor stores the view pointer and the object, creates one
 * PropertyChangedEventHandler and attaches it. HandleDotNetPropertyChangedEvent is the subscribed
 * handler and only forwards the notification. HandlePropertyObjectChangedEvent forwards a change
 * of the property object and then attaches the handler to _ofmTypeObject again. Dispose
 * unsubscribes and nulls the view pointer, which turns both handlers into no-ops.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.PlugInView
{
    /// <summary>
    /// Class used interface dotnet class with a routine defined in the calculation engine.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", 
        Justification="The disposable field is removed when the view is destroyed.")]
    public class DotNetPropertyChangedHandler : IDisposable
    {
        /// <summary>
        /// Native view that is the target of the forwarded calls; when it is null, both handlers
        /// return at once.
        /// </summary>
        unsafe void* _pView;
        OfmType _ofmTypeObject;
        /// <summary>
        /// The object the delegate is currently subscribed to, which can differ from the object
        /// later passed to AttachToObject.
        /// </summary>
        OfmType _lastAttachedOfmObject;
        /// <summary>
        /// One stored delegate, so that removal matches the exact instance that was added.
        /// </summary>
        PropertyChangedEventHandler _dotNetPropertyChangedHandler;

        public unsafe DotNetPropertyChangedHandler(void* pView, OfmType ofmType)
        {
            _pView = pView;
            _ofmTypeObject = ofmType;
            _dotNetPropertyChangedHandler = HandleDotNetPropertyChangedEvent;
            // The delegate is assigned on the line before, so the object's event receives a
            // non-null handler.
            AttachToObject(_ofmTypeObject);
        }

        /// <summary>
        /// Unsubscribes before clearing the fields. A second call finds nothing attached and only
        /// clears the fields again.
        /// </summary>
        private unsafe void Destroy()
        {
            if (_lastAttachedOfmObject != null)
            {
                _lastAttachedOfmObject.PropertyChanged -= _dotNetPropertyChangedHandler;
            }
            _lastAttachedOfmObject = null;
            _pView = null;
            _dotNetPropertyChangedHandler = null;
        }

        public unsafe void HandlePropertyObjectChangedEvent(object sender, EventArgs e)
        {
            var pView = _pView;
            if (pView == null)
                return;

            CPluginView.HandlePropertyObjectChangedEvent(pView, sender, e);
            // Moves the subscription to _ofmTypeObject, which only the constructor sets, so the
            // delegate ends up attached to that same object.
            AttachToObject(_ofmTypeObject);
        }

        public unsafe void HandleDotNetPropertyChangedEvent(object sender, PropertyChangedEventArgs e)
        {
            // A local copy keeps the null check and the forwarded pointer consistent.
            var pView = _pView;
            if (pView == null)
                return;

            CPluginView.HandleDotNetPropertyChangedEvent(pView, sender, e);
        }

        /// <summary>
        /// Detaches from the previous object first, so the handler never stays on two objects. A
        /// null candidate clears the subscription.
        /// </summary>
        private void AttachToObject(OfmType candidateObject)
        {
            if(_lastAttachedOfmObject != null)
            {
                _lastAttachedOfmObject.PropertyChanged -= _dotNetPropertyChangedHandler;
            }

            // Update last known object
            _lastAttachedOfmObject = candidateObject;

            if (candidateObject != null)
            {
                candidateObject.PropertyChanged += _dotNetPropertyChangedHandler;
            }
        }

        /// <summary>
        /// Work happens only when disposing is true; a call with false releases nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Destroy();
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults",
            MessageId = "OFR.Base.OFRBase.DisposeObject.System.Boolean.(System.Boolean)",
            Justification = "Recommended way of ignoring IDisposable issues since native code handles the cleanup of the object.")]
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
