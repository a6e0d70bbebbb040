using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Different properties for pure components.
    /// </summary>
    /// <remarks>
	/// This represents a native SWIG enumeration.
	/// Basically this represents a marshalling and interop
	/// constraints.
    /// </remarks>
	[SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
	public enum FluidComponentProp
	{
		/// <summary>
		/// Ordinal positions follow the native enumeration, so members must not be inserted or
		/// reordered; MolecularWeight is 0 and C6 is 25.
		/// </summary>
		MolecularWeight,
		CriticalTemperature,
		BoilingPoint,
		CriticalPressure,
		CriticalVolume,
		CriticalZFactor,
		LiquidViscosity,
		AcentricFactor,
		Parachor,
		OmegaA,
		OmegaB,
		ReferenceDensity,
		ReferenceTemperature,
		VolumeShift,
		SpecificGravity,
		WatsonKFactor,
		HeatVapourisation,
		CalorificValue,
		ThermExpCoeff,
		/// <summary>
		/// C0 to C6 are consecutive, so C3 equals C0 + 3.
		/// </summary>
		C0,
		C1,
		C2,
		C3,
		C4,
		C5,
		C6
	}
}
