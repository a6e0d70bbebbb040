/*
 * Managed wrapper for a native ribbon tab that creates panels through the native entry point and
 * indexes them by name. Dispose only nulls the native pointer, after which CreatePanel returns
 * null and no longer calls native code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Velroren.Production.Ofm.Api.PlugIn;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.PlugInView
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Disposable code is implmeneted through plugin process.'")]
    class RibbonTab: IDisposable
    {
        private string _name;
        /// <summary>
        /// Panels created by CreatePanel, keyed by the name each returned panel reports.
        /// </summary>
        public Dictionary<string, RibbonPanel> panels;

        protected unsafe CNativeRibbonTab* m_pNativeTab;

        public unsafe RibbonTab(CNativeRibbonTab* pNativeTab, String name)
        {
            m_pNativeTab = pNativeTab;
            this._name = name;
            panels = new Dictionary<string, RibbonPanel>();
        }

        private unsafe void Destroy()
        {
            // Only the pointer is cleared; panels already in the dictionary stay there.
            m_pNativeTab = null;
        }

        public string Name
        {
            get { return _name; }
            set { this._name = value; }
        }

        public unsafe RibbonPanel CreatePanel(String name)
        {
            // After disposal the tab no longer creates panels and returns null.
            if(m_pNativeTab == null)
            {
                return null;
            }
            RibbonPanel panel = CPlugInEntry.ofr_CalcEngine_ribPlugInRibbonCreatePanel(m_pNativeTab, name);
            // The key is panel.Name, not the name argument. Dictionary.Add throws
            // ArgumentException when a panel with the same name is already registered.
            panels.Add(panel.Name, panel);
            return panel;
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
