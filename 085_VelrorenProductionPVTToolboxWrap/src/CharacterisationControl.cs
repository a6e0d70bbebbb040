/*
 * Wraps a native CharacterisationControl that holds a flash-system choice and five correlation
 * selections (Acf, critical properties, EoS volume shift, thermal coefficients, BICs). Each
 * wrapper allocates its own 8-byte native block, either default-constructed or built from another
 * native control. Every property getter and setter forwards to a Module1 accessor and converts
 * between the managed and native enum types by numeric value. Dispose destroys and frees the
 * block, and PVTToolboxCharacterisationControl lets other wrappers pass the raw pointer on.
 */
using Velroren.PVTToolbox.Common;
using Velroren.PVTToolbox.Model;
using System;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class CharacterisationControl : IDisposable
    {
        /// <summary>
        /// The native object this wrapper owns. It is null if allocation returned null, and again
        /// after Dispose.
        /// </summary>
        private unsafe Velroren.PVTToolbox.Model.CharacterisationControl* m_pvtToolboxCharacterisationControl;

        /// <summary>
        /// The pointer passed in is handed to the native constructor for the new block and is not
        /// stored, so the caller keeps ownership of it.
        /// </summary>
        public unsafe CharacterisationControl(Velroren.PVTToolbox.Model.CharacterisationControl* ptrPVTToolboxCharacterisationControl)
        {
            Velroren.PVTToolbox.Model.CharacterisationControl* memory = (Velroren.PVTToolbox.Model.CharacterisationControl*)Module1.@new(8ul);
            bool constructed = false;
            try
            {
                // If @new returned null, no constructor runs and the field stays null. If the
                // constructor throws, constructed stays false and the finally deletes the 8-byte
                // block before the exception leaves.
                this.m_pvtToolboxCharacterisationControl = memory != null ? Module1.ConstructCharacterisationControl(memory, ptrPVTToolboxCharacterisationControl) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 8ul);
            }
            // Keeps this wrapper reachable until construction has finished with its native object.
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Builds a second native object from other's native one, and each wrapper later frees only
        /// its own block. other must not be null, because its field is read directly.
        /// </summary>
        public unsafe CharacterisationControl(CharacterisationControl other)
        {
            Velroren.PVTToolbox.Model.CharacterisationControl* memory = (Velroren.PVTToolbox.Model.CharacterisationControl*)Module1.@new(8ul);
            bool constructed = false;
            try
            {
                this.m_pvtToolboxCharacterisationControl = memory != null ? Module1.ConstructCharacterisationControl(memory, other.m_pvtToolboxCharacterisationControl) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 8ul);
            }
            GC.KeepAlive((object)this);
        }

        public unsafe CharacterisationControl()
        {
            Velroren.PVTToolbox.Model.CharacterisationControl* memory = (Velroren.PVTToolbox.Model.CharacterisationControl*)Module1.@new(8ul);
            bool constructed = false;
            try
            {
                this.m_pvtToolboxCharacterisationControl = memory != null ? Module1.ConstructCharacterisationControl(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 8ul);
            }
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Leaves this instance unchanged and returns a new wrapper built from other's native
        /// object. The caller must dispose the result like any other instance.
        /// </summary>
        public unsafe CharacterisationControl op_Assign(CharacterisationControl other)
        {
            return new CharacterisationControl(other.m_pvtToolboxCharacterisationControl);
        }

        private unsafe void ReleaseNative()
        {
            Velroren.PVTToolbox.Model.CharacterisationControl* characterisationControl = this.m_pvtToolboxCharacterisationControl;
            if (characterisationControl != null)
            {
                // Destroy runs before delete, so the native object is torn down before its 8 bytes
                // are returned.
                Module1.DestroyCharacterisationControl(characterisationControl);
                Module1.delete((void*)characterisationControl, 8ul);
                this.m_pvtToolboxCharacterisationControl = null;
            }
            GC.KeepAlive((object)this);
        }

        public unsafe pvtEnumFlash CharacterisationSystem
        {
            get
            {
                // The native side returns a plain int. Casting it to pvtEnumFlash does not check
                // the value, so an int with no matching member comes back as an unnamed enum
                // value.
                int characterizationSystem = Module1.GetCharacterizationSystem(this.m_pvtToolboxCharacterisationControl);
                GC.KeepAlive((object)this);
                return (pvtEnumFlash)characterizationSystem;
            }
            set
            {
                // Stores the enum's underlying int, so pvtEnumFlash must keep the numbering the
                // native side expects.
                Module1.SetCharacterizationSystem(this.m_pvtToolboxCharacterisationControl, (int)value);
                GC.KeepAlive((object)this);
            }
        }

        /// <summary>
        /// The managed and native enums share a name but are separate types. The casts here and in
        /// the other correlation properties map them by numeric value, so their member order must
        /// stay aligned.
        /// </summary>
        public unsafe pvtEnumAcfCorrelation AcfCorrelation
        {
            get
            {
                Velroren.PVTToolbox.Common.pvtEnumAcfCorrelation acfCorrelation = Module1.GetAcfCorrelation(this.m_pvtToolboxCharacterisationControl);
                GC.KeepAlive((object)this);
                return (pvtEnumAcfCorrelation)acfCorrelation;
            }
            set
            {
                Module1.SetAcfCorrelation(this.m_pvtToolboxCharacterisationControl, (Velroren.PVTToolbox.Common.pvtEnumAcfCorrelation)value);
                GC.KeepAlive((object)this);
            }
        }

        public unsafe pvtEnumCriticalPropertiesCorrelation CriticalPropertiesCorrelation
        {
            get
            {
                Velroren.PVTToolbox.Common.pvtEnumCriticalPropertiesCorrelation propertiesCorrelation = Module1.GetCriticalPropertiesCorrelation(this.m_pvtToolboxCharacterisationControl);
                GC.KeepAlive((object)this);
                return (pvtEnumCriticalPropertiesCorrelation)propertiesCorrelation;
            }
            set
            {
                Module1.SetCriticalPropertiesCorrelation(this.m_pvtToolboxCharacterisationControl, (Velroren.PVTToolbox.Common.pvtEnumCriticalPropertiesCorrelation)value);
                GC.KeepAlive((object)this);
            }
        }

        public unsafe pvtEnumEoSVolumeShiftCorrelation EoSVolumeShiftCorrelation
        {
            get
            {
                Velroren.PVTToolbox.Common.pvtEnumEoSVolumeShiftCorrelation volumeShiftCorrelation = Module1.GetEosVolumeShiftCorrelation(this.m_pvtToolboxCharacterisationControl);
                GC.KeepAlive((object)this);
                return (pvtEnumEoSVolumeShiftCorrelation)volumeShiftCorrelation;
            }
            set
            {
                Module1.SetEosVolumeShiftCorrelation(this.m_pvtToolboxCharacterisationControl, (Velroren.PVTToolbox.Common.pvtEnumEoSVolumeShiftCorrelation)value);
                GC.KeepAlive((object)this);
            }
        }

        public unsafe pvtEnumThermalCoefficientsCorrelation ThermalCoefficientsCorrelation
        {
            get
            {
                Velroren.PVTToolbox.Common.pvtEnumThermalCoefficientsCorrelation coefficientsCorrelation = Module1.GetThermalCoefficientsCorrelation(this.m_pvtToolboxCharacterisationControl);
                GC.KeepAlive((object)this);
                return (pvtEnumThermalCoefficientsCorrelation)coefficientsCorrelation;
            }
            set
            {
                Module1.SetThermalCoefficientsCorrelation(this.m_pvtToolboxCharacterisationControl, (Velroren.PVTToolbox.Common.pvtEnumThermalCoefficientsCorrelation)value);
                GC.KeepAlive((object)this);
            }
        }

        public unsafe pvtEnumBICsCorrelation BICsCorrelation
        {
            get
            {
                Velroren.PVTToolbox.Common.pvtEnumBICsCorrelation bicsCorrelation = Module1.GetBICsCorrelation(this.m_pvtToolboxCharacterisationControl);
                GC.KeepAlive((object)this);
                return (pvtEnumBICsCorrelation)bicsCorrelation;
            }
            set
            {
                Module1.SetBICsCorrelation(this.m_pvtToolboxCharacterisationControl, (Velroren.PVTToolbox.Common.pvtEnumBICsCorrelation)value);
                GC.KeepAlive((object)this);
            }
        }

        /// <summary>
        /// The raw owned pointer, for passing to native calls. It is null after Dispose, and
        /// whoever holds it must not destroy or free it.
        /// </summary>
        public unsafe Velroren.PVTToolbox.Model.CharacterisationControl* PVTToolboxCharacterisationControl
        {
            get
            {
                return this.m_pvtToolboxCharacterisationControl;
            }
        }

        /// <summary>
        /// Native memory is released only on the disposing path; nothing here runs on finalization.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                this.ReleaseNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) has already released the native block, so finalization is suppressed.
            GC.SuppressFinalize((object)this);
        }
    }
}
