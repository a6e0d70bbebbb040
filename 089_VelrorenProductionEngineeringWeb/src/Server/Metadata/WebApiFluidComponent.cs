/*
 * Exposes a fluid-component metadata node as thirty keyed getters over WebApiType. Each getter
 * hands a literal key to GetProperty on every call and returns the result as an IWebApiProperty,
 * so callers get property objects rather than raw numbers or flags. No value is computed, cached
 * or checked against another here. The constructor only forwards its arguments to the base, which
 * holds the node's identity and metadata.
 */
#pragma warning disable 1591

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;
	using global::System.Diagnostics.CodeAnalysis;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

	/// <summary>
	/// Public implementation of "FluidComponent" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiFluidComponent : WebApiType, IWebApiFluidComponent
	{
		/// <summary>
		/// Class identifier string; the part after '#' and the suffix are both part of the text.
		/// </summary>
		public const string ClassName = "metadata#FluidComponent_2017.1";

		public IWebApiProperty Model
		{
			get { return GetProperty("Model"); }
		}

		public IWebApiProperty Name
		{
			get { return GetProperty("Name"); }
		}

		public IWebApiProperty MolecularWeight
		{
			get { return GetProperty("MolecularWeight"); }
		}

		/// <summary>
		/// Keys such as Tcrit are used verbatim. The string passed to GetProperty is what selects
		/// the property, so the spelling must stay exactly as written.
		/// </summary>
		public IWebApiProperty Tcrit
		{
			get { return GetProperty("Tcrit"); }
		}

		public IWebApiProperty Tboil
		{
			get { return GetProperty("Tboil"); }
		}

		public IWebApiProperty Tmelt
		{
			get { return GetProperty("Tmelt"); }
		}

		public IWebApiProperty Pcrit
		{
			get { return GetProperty("Pcrit"); }
		}

		public IWebApiProperty Vcrit
		{
			get { return GetProperty("Vcrit"); }
		}

		public IWebApiProperty Zcrit
		{
			get { return GetProperty("Zcrit"); }
		}

		public IWebApiProperty VcritViscosity
		{
			get { return GetProperty("VcritViscosity"); }
		}

		public IWebApiProperty Acf
		{
			get { return GetProperty("Acf"); }
		}

		public IWebApiProperty Parachor
		{
			get { return GetProperty("Parachor"); }
		}

		public IWebApiProperty OmegaA
		{
			get { return GetProperty("OmegaA"); }
		}

		public IWebApiProperty OmegaB
		{
			get { return GetProperty("OmegaB"); }
		}

		public IWebApiProperty ReferenceDensity
		{
			get { return GetProperty("ReferenceDensity"); }
		}

		public IWebApiProperty EoSVolumeShift
		{
			get { return GetProperty("EoSVolumeShift"); }
		}

		public IWebApiProperty SpecificGravity
		{
			get { return GetProperty("SpecificGravity"); }
		}

		public IWebApiProperty WatsonKFactor
		{
			get { return GetProperty("WatsonKFactor"); }
		}

		public IWebApiProperty HeatVapourisation
		{
			get { return GetProperty("HeatVapourisation"); }
		}

		public IWebApiProperty CalorificValue
		{
			get { return GetProperty("CalorificValue"); }
		}

		public IWebApiProperty ThermExpCoeff
		{
			get { return GetProperty("ThermExpCoeff"); }
		}

		public IWebApiProperty HydrocarbonForm
		{
			get { return GetProperty("HydrocarbonForm"); }
		}

		/// <summary>
		/// IsActive and IsUserDefined return IWebApiProperty like every other getter here, not
		/// bool, so callers read the flag from the returned object.
		/// </summary>
		public IWebApiProperty IsActive
		{
			get { return GetProperty("IsActive"); }
		}

		public IWebApiProperty IsUserDefined
		{
			get { return GetProperty("IsUserDefined"); }
		}

		/// <summary>
		/// The seven getters from ThermalCoefficient0 to ThermalCoefficient6 differ only in the
		/// key's trailing digit. A mistyped digit that names another index reads that neighbouring
		/// coefficient with no error here.
		/// </summary>
		public IWebApiProperty ThermalCoefficient0
		{
			get { return GetProperty("ThermalCoefficient0"); }
		}

		public IWebApiProperty ThermalCoefficient1
		{
			get { return GetProperty("ThermalCoefficient1"); }
		}

		public IWebApiProperty ThermalCoefficient2
		{
			get { return GetProperty("ThermalCoefficient2"); }
		}

		public IWebApiProperty ThermalCoefficient3
		{
			get { return GetProperty("ThermalCoefficient3"); }
		}

		public IWebApiProperty ThermalCoefficient4
		{
			get { return GetProperty("ThermalCoefficient4"); }
		}

		public IWebApiProperty ThermalCoefficient5
		{
			get { return GetProperty("ThermalCoefficient5"); }
		}

		/// <summary>
		/// ThermalCoefficient6 is the highest indexed key in this class; no getter exists for index
		/// 7 or above.
		/// </summary>
		public IWebApiProperty ThermalCoefficient6
		{
			get { return GetProperty("ThermalCoefficient6"); }
		}

		/// <summary>
		/// Adds no fields; all five arguments go straight to WebApiType.
		/// </summary>
		public WebApiFluidComponent(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
