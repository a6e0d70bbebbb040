/*
 * Wraps native extensible measurement pointers in managed objects and maps managed units back to
 * native unit pointers. ExtensibleBaseMeasurementImpl hands its pointer up to
 * ExtensibleUnitMeasurementImpl, cast to the measurement pointer type, and also keeps its own
 * typed copy. CustomBaseMeasurementImpl keeps a further copy, so the three fields of a
 * CustomBaseMeasurementImpl hold one address. Utility.CastToNativeImpl picks the wrapper type of a
 * unit and returns the pointer that wrapper stores.
 */
using System.Collections.Generic;
#pragma warning disable 1591
namespace Velroren.Ocean.Units.Extensible.Impl
{
	internal partial class ExtensibleUnitMeasurementImpl
     : IExtensibleUnitMeasurement
     , IUnitMeasurementWithPreferredUnits
	{
		/// <summary>
		/// The pointer is stored as given, with no null check, and GetNativeReference returns this
		/// same value afterwards.
		/// </summary>
		public unsafe ExtensibleUnitMeasurementImpl(
			Velroren.Units.Extensible.IExtensibleUnitMeasurement* measurement)
		{
			this.measurement_ = measurement;
		}

		public virtual System.Collections.Generic.IEnumerable<IUnit> GetPreferredUnitsFilter()
		{
			IExtensibleUnitMeasurement destMeasurement = null;
			// The out overload also yields a measurement; this form drops it and returns only the
			// unit sequence.
			return this.GetPreferredUnitsFilter(out destMeasurement);
		}

		public virtual unsafe Velroren.Units.Extensible.IExtensibleUnitMeasurement* GetNativeReference()
		{
			return this.measurement_;
		}

		private unsafe Velroren.Units.Extensible.IExtensibleUnitMeasurement* measurement_;
	}

	internal class ExtensibleBaseMeasurementImpl
     : ExtensibleUnitMeasurementImpl
     , IExtensibleBaseMeasurement
	{
		/// <summary>
		/// A pointer cast in C# keeps the address, so the inherited field and baseMeasurement_ end
		/// up equal.
		/// </summary>
		public unsafe ExtensibleBaseMeasurementImpl(Velroren.Units.Extensible.IExtensibleBaseMeasurement* measurement)
			: base((Velroren.Units.Extensible.IExtensibleUnitMeasurement*)measurement)
		{
			this.baseMeasurement_ = measurement;
		}

		/// <summary>
		/// This method hides, rather than overrides, the base GetNativeReference. Both fields hold
		/// the same address, so the static type of the call does not change the result.
		/// </summary>
		public virtual unsafe Velroren.Units.Extensible.IExtensibleBaseMeasurement* GetNativeReference()
		{
			return this.baseMeasurement_;
		}

		private unsafe Velroren.Units.Extensible.IExtensibleBaseMeasurement* baseMeasurement_;
	}

	[CustomAttribute]
	internal class CustomBaseMeasurementImpl
     : ExtensibleBaseMeasurementImpl
     , IExtensibleBaseMeasurement
	{
		public unsafe CustomBaseMeasurementImpl(Velroren.Units.Extensible.IExtensibleBaseMeasurement* measurement)
			: base(measurement)
		{
			// This is a third copy of the same address, kept so that this class's own
			// GetNativeReference can return the base-measurement pointer type.
			this.measurement_ = measurement;
		}

		public virtual unsafe Velroren.Units.Extensible.IExtensibleBaseMeasurement* GetNativeReference()
		{
			return this.measurement_;
		}

		private unsafe Velroren.Units.Extensible.IExtensibleBaseMeasurement* measurement_;
	}

   internal class Utility
  {
     public unsafe static Velroren.Units.IUnit* CastToNativeImpl(Velroren.Ocean.Units.IUnit unit)
     {
        // CustomUnitImpl is tested before its base ExtensibleUnitImpl so that its own
        // GetNativeReference runs; both store the same pointer.
        CustomUnitImpl customUnit = unit as CustomUnitImpl;
        if (customUnit != null) return customUnit.GetNativeReference();
        else
        {
           ExtensibleUnitImpl extensibleUnit = unit as ExtensibleUnitImpl;
           if (extensibleUnit != null) return extensibleUnit.GetNativeReference();
        }
        // Units of neither extensible type take the UnitImpl path.
        var basicUnit = (unit as Velroren.Ocean.Units.Impl.UnitImpl);
        return basicUnit .GetNativeReference();
     }

  }
}
#pragma warning restore 1591
