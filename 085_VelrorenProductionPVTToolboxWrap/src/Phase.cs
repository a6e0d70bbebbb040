/*
 * Wraps a native phase result. The constructor builds a 720-byte native block from a given native
 * phase, the read-only Type and IsDefined query it, and MoleFraction hands its pointer on to a
 * Result wrapper. Dispose destroys and frees the block.
 */
using Velroren.PVTToolbox.Common;
using System;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class Phase : IDisposable
    {
        private unsafe Velroren.PVTToolbox.Common.Phase* m_pvtToolboxPhase;

        /// <summary>
        /// The passed pointer is used only by the native constructor and is not kept, so the caller
        /// still owns it.
        /// </summary>
        public unsafe Phase(Velroren.PVTToolbox.Common.Phase* ptrPVTToolboxPhase)
        {
            Velroren.PVTToolbox.Common.Phase* memory = (Velroren.PVTToolbox.Common.Phase*)Module1.@new(720ul);
            bool constructed = false;
            try
            {
                this.m_pvtToolboxPhase = memory != null ? Module1.ConstructPhase(memory, ptrPVTToolboxPhase) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 720ul);
            }
            GC.KeepAlive((object)this);
        }

        private unsafe void ReleaseNative()
        {
            Velroren.PVTToolbox.Common.Phase* pvtToolboxPhase = this.m_pvtToolboxPhase;
            if (pvtToolboxPhase != null)
            {
                Module1.DestroyPhase(pvtToolboxPhase);
                Module1.delete((void*)pvtToolboxPhase, 720ul);
                this.m_pvtToolboxPhase = null;
            }
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Read-only. The native pvtEnumPhase is cast by value to the managed enum without a range
        /// check.
        /// </summary>
        public unsafe pvtEnumPhase Type
        {
            get
            {
                Velroren.PVTToolbox.Common.pvtEnumPhase type = Module1.GetPhaseType(this.m_pvtToolboxPhase);
                GC.KeepAlive((object)this);
                return (pvtEnumPhase)type;
            }
        }

        public unsafe Velroren.PVTToolbox.Common.Phase* PVTToolboxPhase
        {
            get
            {
                return this.m_pvtToolboxPhase;
            }
        }

        public unsafe Result MoleFraction
        {
            get
            {
                // Each read creates a new Result wrapper from this phase's native pointer, passed
                // as a Result pointer, so callers get a distinct instance every time.
                return new Result((Velroren.PVTToolbox.Common.Result*)this.m_pvtToolboxPhase);
            }
        }

        public unsafe bool IsDefined()
        {
            // The answer comes from the native phase; the wrapper itself keeps no flag.
            bool flag = Module1.IsDefined(this.m_pvtToolboxPhase);
            GC.KeepAlive((object)this);
            return flag;
        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                this.ReleaseNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
