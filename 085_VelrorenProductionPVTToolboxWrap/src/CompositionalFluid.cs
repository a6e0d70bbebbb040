/*
 * Wraps a native compositional fluid description: its equation of state, its viscosity and
 * thermal-conductivity methods, the unit in which component fractions are given, and the
 * components themselves. A wrapper is built from a native fluid pointer or copied from another
 * wrapper, in both cases into its own 8-byte native block; there is no parameterless constructor.
 * Components are added through SetComponent using a FluidComponent wrapper's native pointer, and
 * totals and counts are read back from the native object. Enum properties cross the boundary by
 * numeric cast, and Dispose destroys and frees the block.
 */
using Velroren.PVTToolbox.Common;
using Velroren.PVTToolbox.Model;
using System;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class CompositionalFluid : IDisposable
    {
        /// <summary>
        /// The owned native fluid. It is null when allocation returned null and after Dispose, and
        /// every accessor passes it straight to Module1.
        /// </summary>
        private unsafe Velroren.PVTToolbox.Model.CompositionalFluid* m_pvtToolboxCompositionalFluid;

        /// <summary>
        /// The given pointer is only passed to the native constructor for the new block; ownership
        /// of it stays with the caller.
        /// </summary>
        public unsafe CompositionalFluid(Velroren.PVTToolbox.Model.CompositionalFluid* ptrPVTToolboxCompositionalFluid)
        {
            Velroren.PVTToolbox.Model.CompositionalFluid* memory = (Velroren.PVTToolbox.Model.CompositionalFluid*)Module1.@new(8ul);
            bool constructed = false;
            try
            {
                this.m_pvtToolboxCompositionalFluid = memory != null ? Module1.ConstructCompositionalFluid(memory, ptrPVTToolboxCompositionalFluid) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 8ul);
            }
            GC.KeepAlive((object)this);
        }

        public unsafe CompositionalFluid(CompositionalFluid other)
        {
            Velroren.PVTToolbox.Model.CompositionalFluid* memory = (Velroren.PVTToolbox.Model.CompositionalFluid*)Module1.@new(8ul);
            bool constructed = false;
            try
            {
                // Reads other's private field directly, so other must not be null. The new wrapper
                // owns a separate block, and disposing one wrapper does not free the other's
                // memory.
                this.m_pvtToolboxCompositionalFluid = memory != null ? Module1.ConstructCompositionalFluid(memory, other.m_pvtToolboxCompositionalFluid) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 8ul);
            }
            GC.KeepAlive((object)this);
        }

        private unsafe void ReleaseNative()
        {
            Velroren.PVTToolbox.Model.CompositionalFluid* pvtToolboxCompositionalFluid = this.m_pvtToolboxCompositionalFluid;
            if (pvtToolboxCompositionalFluid != null)
            {
                Module1.DestroyCompositionalFluid(pvtToolboxCompositionalFluid);
                Module1.delete((void*)pvtToolboxCompositionalFluid, 8ul);
                this.m_pvtToolboxCompositionalFluid = null;
            }
            GC.KeepAlive((object)this);
        }

        public unsafe pvtEnumEoS EoS
        {
            get
            {
                // The managed and native pvtEnumEoS are distinct types, converted by numeric value
                // in both directions, so their member numbering must match. The same holds for the
                // viscosity, thermal-conductivity and unit-fraction properties below.
                Velroren.PVTToolbox.Common.pvtEnumEoS eosModel = Module1.GetEosModel(this.m_pvtToolboxCompositionalFluid);
                GC.KeepAlive((object)this);
                return (pvtEnumEoS)eosModel;
            }
            set
            {
                Module1.SetEosModel(this.m_pvtToolboxCompositionalFluid, (Velroren.PVTToolbox.Common.pvtEnumEoS)value);
                GC.KeepAlive((object)this);
            }
        }

        public unsafe pvtEnumViscosityMethod ViscosityCorrelation
        {
            get
            {
                Velroren.PVTToolbox.Common.pvtEnumViscosityMethod viscosityMethod = Module1.GetViscosityMethod(this.m_pvtToolboxCompositionalFluid);
                GC.KeepAlive((object)this);
                return (pvtEnumViscosityMethod)viscosityMethod;
            }
            set
            {
                Module1.SetViscosityMethod(this.m_pvtToolboxCompositionalFluid, (Velroren.PVTToolbox.Common.pvtEnumViscosityMethod)value);
                GC.KeepAlive((object)this);
            }
        }

        public unsafe pvtEnumThermalConductivityMethod ThermalConductivityMethod
        {
            get
            {
                Velroren.PVTToolbox.Common.pvtEnumThermalConductivityMethod thermalConductivityMethod = Module1.GetThermalConductivityMethod(this.m_pvtToolboxCompositionalFluid);
                GC.KeepAlive((object)this);
                return (pvtEnumThermalConductivityMethod)thermalConductivityMethod;
            }
            set
            {
                Module1.SetThermalConductivityMethod(this.m_pvtToolboxCompositionalFluid, (Velroren.PVTToolbox.Common.pvtEnumThermalConductivityMethod)value);
                GC.KeepAlive((object)this);
            }
        }

        public unsafe int NumberOfComponents
        {
            get
            {
                // Returns whatever GetNumberOfComponentsMax reports. The property is read-only;
                // there is no setter here.
                int numberOfComponentsMax = Module1.GetNumberOfComponentsMax(this.m_pvtToolboxCompositionalFluid);
                GC.KeepAlive((object)this);
                return numberOfComponentsMax;
            }
        }

        public unsafe pvtEnumUnitFraction ComponentFractionType
        {
            get
            {
                // The unit is stored on the native side and read back as stored. This wrapper does
                // no rescaling of fractions when it is set.
                Velroren.PVTToolbox.Common.pvtEnumUnitFraction unitComposition = Module1.GetUnitComposition(this.m_pvtToolboxCompositionalFluid);
                GC.KeepAlive((object)this);
                return (pvtEnumUnitFraction)unitComposition;
            }
            set
            {
                Module1.SetUnitComposition(this.m_pvtToolboxCompositionalFluid, (Velroren.PVTToolbox.Common.pvtEnumUnitFraction)value);
                GC.KeepAlive((object)this);
            }
        }

        public unsafe double TotalComponentFraction
        {
            get
            {
                // Computed by the native GetTotalComposition. The wrapper caches nothing, so each
                // read goes to the native side.
                double totalComposition = Module1.GetTotalComposition(this.m_pvtToolboxCompositionalFluid);
                GC.KeepAlive((object)this);
                return totalComposition;
            }
        }

        public unsafe Velroren.PVTToolbox.Model.CompositionalFluid* PVTToolboxCompositionalFluid
        {
            get
            {
                return this.m_pvtToolboxCompositionalFluid;
            }
        }

        public unsafe bool IsEquivalentTo(CompositionalFluid other)
        {
            // other must not be null, because its native pointer is read before the call. The
            // comparison itself is done on the native side.
            bool equivalentTo = Module1.IsEquivalentTo(this.m_pvtToolboxCompositionalFluid, other.m_pvtToolboxCompositionalFluid);
            GC.KeepAlive((object)this);
            return equivalentTo;
        }

        public unsafe void SetComponent(FluidComponent component, double fraction)
        {
            Velroren.PVTToolbox.Model.CompositionalFluid* compositionalFluid = this.m_pvtToolboxCompositionalFluid;
            // component must not be null. Its native pointer and the fraction are passed on as
            // they are, with no range check on fraction here.
            Velroren.PVTToolbox.Model.FluidComponent* toolboxFluidComponent = component.PVTToolboxFluidComponent;
            Module1.SetComponent(compositionalFluid, toolboxFluidComponent, fraction);
            GC.KeepAlive((object)this);
        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path releases the native block. A second Dispose does nothing
            // further, because ReleaseNative clears the field.
            if (disposing)
                this.ReleaseNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed because Dispose(true) has already done the release.
            GC.SuppressFinalize((object)this);
        }
    }
}
