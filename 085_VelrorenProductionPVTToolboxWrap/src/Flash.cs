/*
 * Wraps a native flash model object in a disposable managed class. Either constructor allocates a
 * 16-byte native block and runs ConstructFlash in it; the first constructor passes the caller's
 * pointer to that call as well. The pointer that ConstructFlash returns is owned by this instance
 * until Dispose runs DestroyFlash on it and frees it. FlashToUse and IsViscosityMethodSupported
 * dereference that pointer directly, so they need an undisposed instance.
 */
namespace Velroren.Production.PVTToolboxWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using PVTTOOLBOXCOMMON = global::Velroren.PVTToolbox.Common;
    using PVTTOOLBOXMODEL = global::Velroren.PVTToolbox.Model;

    public unsafe partial class Flash : IDisposable
    {
        private PVTTOOLBOXMODEL::Flash* m_pvtToolboxFlash;

        public Flash(PVTTOOLBOXMODEL::Flash* ptrPVTToolboxFlash)
        {
            // If ConstructFlash throws, constructed stays false, and the finally block frees the
            // raw block before the exception propagates. If @new returns null, the field is left
            // null.
            PVTTOOLBOXMODEL::Flash* memory = (PVTTOOLBOXMODEL::Flash*)Module1.@new(16ul);
            bool constructed = false;
            try
            {
                m_pvtToolboxFlash = memory != null ? Module1.ConstructFlash(memory, ptrPVTToolboxFlash) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(memory, 16ul);
                }
            }
        }

        public Flash()
        {
            PVTTOOLBOXMODEL::Flash* memory = (PVTTOOLBOXMODEL::Flash*)Module1.@new(16ul);
            bool constructed = false;
            try
            {
                m_pvtToolboxFlash = memory != null ? Module1.ConstructFlash(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(memory, 16ul);
                }
            }
        }

        /// <summary>
        /// The field is cleared before DestroyFlash and delete run, so a second Dispose sees null
        /// and does nothing.
        /// </summary>
        private void ReleaseNative()
        {
            PVTTOOLBOXMODEL::Flash* native = m_pvtToolboxFlash;
            if (native != null)
            {
                m_pvtToolboxFlash = null;
                Module1.DestroyFlash(native);
                Module1.delete(native, 16ul);
            }
        }

        /// <summary>
        /// Native memory is released only when disposing is true; a call with false frees nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public pvtEnumFlash FlashToUse
        {
            get
            {
                // Both accessors convert between the native integer and the managed enum by plain
                // casts, with no range check.
                return (pvtEnumFlash) m_pvtToolboxFlash->FlashToUse;
            }
            set
            {
                m_pvtToolboxFlash->FlashToUse = (int) value;
            }
        }

        /// <summary>
        /// The raw pointer stays owned by this wrapper, which destroys and frees it in Dispose, and
        /// it reads null afterwards.
        /// </summary>
        public PVTTOOLBOXMODEL::Flash* PVTToolboxFlash
        {
            get
            {
                return m_pvtToolboxFlash;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsViscosityMethodSupported(pvtEnumViscosityMethod method)
        {
            return m_pvtToolboxFlash->IsViscosityMethodSupported((PVTTOOLBOXCOMMON::pvtEnumViscosityMethod) method);
        }
    }
}
