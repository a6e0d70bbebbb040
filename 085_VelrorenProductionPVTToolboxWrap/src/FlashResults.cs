/*
 * Wraps a 3280-byte native flash-results block that each instance owns. Both constructors hand a
 * source pointer to CopyNative, which allocates fresh memory, runs ConstructFlashResults on it
 * with that source and keeps the pointer it returns. The properties, the comparison and the
 * success checks all dereference that block directly. Dispose destroys and frees the block once,
 * so none of these members may be used afterwards.
 */
namespace Velroren.Production.PVTToolboxWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using PVTTOOLBOXCOMMON = global::Velroren.PVTToolbox.Common;

    public unsafe partial class FlashResults : IDisposable
    {
        private PVTTOOLBOXCOMMON::FlashResults* m_pvtToolboxFlashResults;

        public FlashResults(PVTTOOLBOXCOMMON::FlashResults* ptrPVTToolboxFlashResults)
        {
            m_pvtToolboxFlashResults = CopyNative(ptrPVTToolboxFlashResults);
        }

        /// <summary>
        /// other must still be undisposed, so that a live native block rather than null is passed
        /// as the source.
        /// </summary>
        public FlashResults(FlashResults other)
        {
            m_pvtToolboxFlashResults = CopyNative(other.m_pvtToolboxFlashResults);
        }

        private static PVTTOOLBOXCOMMON::FlashResults* CopyNative(PVTTOOLBOXCOMMON::FlashResults* source)
        {
            PVTTOOLBOXCOMMON::FlashResults* memory = (PVTTOOLBOXCOMMON::FlashResults*)Module1.@new(3280ul);
            bool constructed = false;
            try
            {
                PVTTOOLBOXCOMMON::FlashResults* copy = memory != null ? Module1.ConstructFlashResults(memory, source) : null;
                constructed = true;
                return copy;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(memory, 3280ul);
                }
            }
        }

        private void ReleaseNative()
        {
            // Clearing the field before the null check means a repeated Dispose finds null and
            // skips DestroyFlashResults and delete.
            PVTTOOLBOXCOMMON::FlashResults* native = m_pvtToolboxFlashResults;
            m_pvtToolboxFlashResults = null;
            if (native != null)
            {
                Module1.DestroyFlashResults(native);
                Module1.delete(native, 3280ul);
            }
        }

        /// <summary>
        /// Only the disposing path frees the native block; a call with false leaves it allocated.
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

        public Result Pressure
        {
            get
            {
                // Each read creates a new Result from the address of the Pressure field inside the
                // owned block, not from a value read out of it.
                return new Result(&(m_pvtToolboxFlashResults->Pressure));
            }
        }

        public int NumberOfPhases
        {
            get
            {
                return m_pvtToolboxFlashResults->NumberOfPhases;
            }
        }

        public int NumberOfComponents
        {
            get
            {
                return m_pvtToolboxFlashResults->NumberOfComponents;
            }
        }

        public pvtEnumViscosityMethod ViscosityCorrelation
        {
            get
            {
                // The managed and native viscosity enums are converted by direct casts in both
                // directions.
                return (pvtEnumViscosityMethod) m_pvtToolboxFlashResults->ViscosityCorrelation;
            }
            set
            {
                m_pvtToolboxFlashResults->ViscosityCorrelation = (PVTTOOLBOXCOMMON::pvtEnumViscosityMethod) value;
            }
        }

        public pvtEnumFlash FlashPackageUsed
        {
            get
            {
                return (pvtEnumFlash) m_pvtToolboxFlashResults->FlashPackageUsed;
            }
        }

        public pvtEnumFlashType FlashType
        {
            get
            {
                return (pvtEnumFlashType) m_pvtToolboxFlashResults->FlashType;
            }
        }

        public PVTTOOLBOXCOMMON::FlashResults* PVTToolboxFlashResults
        {
            get
            {
                return m_pvtToolboxFlashResults;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsRelativeEqual(FlashResults other)
        {
            // Compares this block with other's native block using a fixed tolerance of 1e-9 passed
            // to the native IsRelativeEqual, so other must also be undisposed.
            return m_pvtToolboxFlashResults->IsRelativeEqual(other.m_pvtToolboxFlashResults, 0.000000001);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool TransportCalculationsSucceeded()
        {
            return m_pvtToolboxFlashResults->TransportCalculationsSucceeded();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ThermalCalculationsSucceeded()
        {
            return m_pvtToolboxFlashResults->ThermalCalculationsSucceeded();
        }

        public void SetFlashParameters(double pressure, double tempEntrEnth, PVTTOOLBOXCOMMON::pvtEnumFlash flashUsed, PVTTOOLBOXCOMMON::pvtEnumFlashType flashType)
        {
            // flashUsed is cast to int for the native call, while flashType is passed through
            // unchanged as the native enum type.
            m_pvtToolboxFlashResults->SetFlashParameters(pressure, tempEntrEnth, (int)flashUsed, flashType);
        }
    }
}
