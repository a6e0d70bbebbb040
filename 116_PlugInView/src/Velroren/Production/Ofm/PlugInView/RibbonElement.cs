/*
 * Abstract managed wrapper for one native ribbon element, tied to a type member and the type
 * source it acts on. The constructor looks up the owning PlugInViewRibbon through the native
 * pointer and creates three DelegateRouters keyed by that ribbon's view type. Click, MayBeEnabled
 * and PropertyChanged store their handlers in those routers. The raise_ methods invoke the routers
 * with _typeSource as the target. Failures in Click and MayBeEnabled are reported to the message
 * center status instead of being thrown, and Enabled reads its value from raise_MayBeEnabled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Linguacode;
using Velroren.Production.Common.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.PlugInView
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Disposable code is implmeneted through plugin process.'")]
    abstract class RibbonElement : IDisposable
    {
        /// <summary>
        /// Native element this wrapper represents; RibbonHost reads it, so it must be set before
        /// RibbonHost is called.
        /// </summary>
        protected unsafe CNativeRibbonElement* m_pNativeElement;
        protected DelegateRouter<ExecuteAction> clickRouter;
        protected DelegateRouter<MayBeEnabledDelegate> enabledRouter;
        protected DelegateRouter<PropertyChangedEventHandler> propertyChangedRouter;

        private OfmTypeMember _typeMember;
        private IOfmTypeSource _typeSource;

        public abstract string Text
        {
            get;
            set;
        }

        public unsafe RibbonElement(CNativeRibbonElement* pNativeElement, OfmTypeMember typeMember, IOfmTypeSource typeSource)
        {
            this.m_pNativeElement = pNativeElement;
            this._typeMember = typeMember;
            this._typeSource = typeSource;

            // RibbonHost uses m_pNativeElement, which is why the pointer is assigned first in this
            // constructor.
            PlugInViewRibbon pluginViewRibbon = RibbonHost();
            clickRouter = new DelegateRouter<ExecuteAction>(pluginViewRibbon.ViewType());
            enabledRouter = new DelegateRouter<MayBeEnabledDelegate>(pluginViewRibbon.ViewType());
            propertyChangedRouter = new DelegateRouter<PropertyChangedEventHandler>(pluginViewRibbon.ViewType());
        }

        private unsafe void Destroy()
        {
            // Only the pointer is cleared; the routers and their handlers stay in place.
            m_pNativeElement = null;
        }

        public virtual bool Enabled
        {
            // Recomputed on every read by invoking the MayBeEnabled handlers; no value is cached.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.raise_MayBeEnabled(); }
        }

        public OfmTypeMember TypeMember
        {
            get { return _typeMember; }
        }

        public IOfmTypeSource TypeSource
        {
            get { return _typeSource; }
            set { this._typeSource = value; }
        }

        public virtual event ExecuteAction Click
        {
            add { this.clickRouter.Add(value); }
            remove { this.clickRouter.Remove(value); }
        }

        public virtual unsafe void raise_Click()
        {
            try
            {
                // Click handlers get no extra arguments; the router receives only the type source.
                this.clickRouter.Raise(_typeSource, null);
            }
            catch (Exception ex)
            {
                IStatus status = OFMCalcEngine.CPluginManager.Instance().GetMessageCenterStatus();
                status.SignalException(ex);
                // The inner exception's message is reported when one exists; otherwise the outer
                // exception's message is used.
                status.SignalError(ResourceTextPlugInView.ExecuteActionError, _typeSource, ex.InnerException != null ? ex.InnerException.Message : ex.Message);
            }
        }

        public virtual event MayBeEnabledDelegate MayBeEnabled
        {
            add { this.enabledRouter.Add(value); }
            remove { this.enabledRouter.Remove(value); }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool raise_MayBeEnabled()
        {
            // With no MayBeEnabled defined on the type member, the element counts as enabled and
            // no handler is invoked.
            if (null == _typeMember.MayBeEnabled)
            {
                return true;
            }
            try
            {
                object ret = this.enabledRouter.Raise(_typeSource,null);
                // A handler result of null also counts as enabled.
                if(ret == null)
                {
                    return true;
                }
                // Convert.ToBoolean accepts, for example, true, 1 or the string "True", each
                // giving true, while 0 gives false.
                return System.Convert.ToBoolean(ret);
            }
            catch (Exception ex)
            {
                IStatus status = OFMCalcEngine.CPluginManager.Instance().GetMessageCenterStatus();
                status.SignalException(ex);
                status.SignalError(ResourceTextPlugInView.ExecuteActionError, _typeSource, ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                // A failing check disables the element after the error has been reported.
                return false;
            }
        }

        public virtual void OnClick()
        {
            this.raise_Click();
        }

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            add { this.propertyChangedRouter.Add(value); }
            remove { this.propertyChangedRouter.Remove(value); }
        }

        /// <summary>
        /// sender and e are packed into an object array for the router. There is no catch here, so
        /// handler exceptions reach the caller.
        /// </summary>
        public virtual void raise_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            this.propertyChangedRouter.Raise(_typeSource, new object[] { sender, e });
        }

        internal virtual void OnPropertyChanged(string propertyName)
        {
            // The element itself is passed as the sender.
            this.raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Empty by default; subclasses override it to react when the view instance changes.
        /// </summary>
        internal virtual void OnViewInstanceChange()
        {
        }

        protected unsafe PlugInViewRibbon RibbonHost()
        {
            // Resolves the owning ribbon from the native element through the plug-in entry point.
            return CPlugInEntry.ofr_CalcEngine_ribPlugInRibbonElementRibbon(this.m_pNativeElement);
        } 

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
