/*
 * Holds a one-byte native block typed as a setup object; each constructor allocates it with @new
 * and Dispose frees it. No construction or destruction routine runs on that block, and the pointer
 * stays non-null until Dispose, unless @new returns null.
 */
namespace Velroren.Production.PVTToolboxWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using PVTTOOLBOXMODEL = global::Velroren.PVTToolbox.Model;

    public unsafe partial class Setup : IDisposable
    {
        private PVTTOOLBOXMODEL::Setup* m_pvtToolboxSetup;

        public Setup(PVTTOOLBOXMODEL::Setup* ptrPVTToolboxSetup)
        {
            m_pvtToolboxSetup = (PVTTOOLBOXMODEL::Setup*)Module1.@new(1ul);
        }

        public Setup(Setup other)
        {
            m_pvtToolboxSetup = (PVTTOOLBOXMODEL::Setup*)Module1.@new(1ul);
        }

        public Setup()
        {
            m_pvtToolboxSetup = (PVTTOOLBOXMODEL::Setup*)Module1.@new(1ul);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The null check, together with clearing the field after delete, makes a repeated
            // Dispose free nothing twice; a call with disposing false frees nothing.
            if (disposing && m_pvtToolboxSetup != null)
            {
                Module1.delete(m_pvtToolboxSetup, 1ul);
                m_pvtToolboxSetup = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This pointer is owned by the instance and reads null once Dispose has run.
        /// </summary>
        public PVTTOOLBOXMODEL::Setup* PVTToolboxSetup
        {
            get
            {
                return m_pvtToolboxSetup;
            }
        }
    }
}
