/*
 * Exposes a special sensitivity object, covering pressures, flow rates and gas-injection settings,
 * as seventeen keyed getters over WebApiType. Each getter passes a literal key to GetProperty on
 * every access and returns an IWebApiProperty. None of them depends on another getter's value. The
 * constructor only forwards its arguments, so the base holds all node data.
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
	/// Public implementation of "SpecialSensObject" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiSpecialSensObject : WebApiType, IWebApiSpecialSensObject
	{
		public const string ClassName = "metadata#SpecialSensObject_2017.1";

		/// <summary>
		/// SensitivityType and SystemVarType are returned as property objects. No getter here
		/// branches on them, so every getter below can be called whatever they hold.
		/// </summary>
		public IWebApiProperty SensitivityType
		{
			get { return GetProperty("SensitivityType"); }
		}

		public IWebApiProperty SystemVarType
		{
			get { return GetProperty("SystemVarType"); }
		}

		public IWebApiProperty InletPressure
		{
			get { return GetProperty("InletPressure"); }
		}

		public IWebApiProperty OutletPressure
		{
			get { return GetProperty("OutletPressure"); }
		}

		public IWebApiProperty GasFlowRate
		{
			get { return GetProperty("GasFlowRate"); }
		}

		public IWebApiProperty LiquidFlowRate
		{
			get { return GetProperty("LiquidFlowRate"); }
		}

		public IWebApiProperty MassFlowRate
		{
			get { return GetProperty("MassFlowRate"); }
		}

		public IWebApiProperty SurfaceGasTemperature
		{
			get { return GetProperty("SurfaceGasTemperature"); }
		}

		public IWebApiProperty SurfaceGasPressure
		{
			get { return GetProperty("SurfaceGasPressure"); }
		}

		public IWebApiProperty TargetInjectionRate
		{
			get { return GetProperty("TargetInjectionRate"); }
		}

		public IWebApiProperty MinValveInjectionDP
		{
			get { return GetProperty("MinValveInjectionDP"); }
		}

		public IWebApiProperty GasSpecificGravity
		{
			get { return GetProperty("GasSpecificGravity"); }
		}

		/// <summary>
		/// MinimumInjectionRate and MaximumInjectionRate are fetched separately. Nothing here
		/// checks that the minimum stays below the maximum.
		/// </summary>
		public IWebApiProperty MinimumInjectionRate
		{
			get { return GetProperty("MinimumInjectionRate"); }
		}

		public IWebApiProperty MaximumInjectionRate
		{
			get { return GetProperty("MaximumInjectionRate"); }
		}

		/// <summary>
		/// Fluid, Name and IsActive reuse keys seen in other classes here: Fluid in
		/// WebApiFluidComponentFraction, and Name and IsActive in WebApiNodalMeasurementPoint.
		/// </summary>
		public IWebApiProperty Fluid
		{
			get { return GetProperty("Fluid"); }
		}

		public IWebApiProperty Name
		{
			get { return GetProperty("Name"); }
		}

		public IWebApiProperty IsActive
		{
			get { return GetProperty("IsActive"); }
		}

		/// <summary>
		/// Holds no fields; all five arguments pass to the base.
		/// </summary>
		public WebApiSpecialSensObject(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
