/*
 * Managed wrapper that pairs a native ribbon panel pointer with a name, which serves as the
 * panel's key in RibbonTab.panels. Its Destroy is empty, so Dispose releases nothing and only
 * suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using Velroren.Production.Ofm.Api.PlugIn;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.PlugInView
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Disposable code is implmeneted through plugin process.'")]
    class RibbonPanel : IDisposable
    {
        /// <summary>
        /// Stored by the constructor; no member shown here reads it.
        /// </summary>
        private unsafe CNativeRibbonPanel* m_pNativePanel;
        private string _name;

        public unsafe RibbonPanel(CNativeRibbonPanel* pNativePanel,string name)
        {
            this.m_pNativePanel = pNativePanel;
            // Set through the virtual Name property, so a subclass that overrides the setter
            // applies its own logic during construction.
            this.Name = name;
        }

        /// <summary>
        /// Empty, so disposing leaves both the pointer and the name in place.
        /// </summary>
        void Destroy()
        {
        }

        public virtual String Name
        {
            get { return _name; }
            set { this._name = value; }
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
