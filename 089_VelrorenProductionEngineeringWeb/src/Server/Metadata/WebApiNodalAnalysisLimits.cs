/*
 * Gives typed access to nodal-analysis limit settings. Nine getters each fetch one keyed property
 * from the base on every call, and the constructor only forwards its arguments. The class does not
 * combine or check the values against each other.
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
	/// Public implementation of "NodalAnalysisLimits" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiNodalAnalysisLimits : WebApiType, IWebApiNodalAnalysisLimits
	{
		public const string ClassName = "metadata#NodalAnalysisLimits_2017.1";

		/// <summary>
		/// MaxFlowRateType is fetched like any other key. Nothing here picks among MaxGasRate,
		/// MaxLiquidRate and MaxMassRate based on it, so callers must read it and choose for
		/// themselves.
		/// </summary>
		public IWebApiProperty MaxFlowRateType
		{
			get { return GetProperty("MaxFlowRateType"); }
		}

		public IWebApiProperty MaxOutflowPressure
		{
			get { return GetProperty("MaxOutflowPressure"); }
		}

		public IWebApiProperty MaxGasRate
		{
			get { return GetProperty("MaxGasRate"); }
		}

		public IWebApiProperty MaxLiquidRate
		{
			get { return GetProperty("MaxLiquidRate"); }
		}

		public IWebApiProperty MaxMassRate
		{
			get { return GetProperty("MaxMassRate"); }
		}

		public IWebApiProperty InflowPoints
		{
			get { return GetProperty("InflowPoints"); }
		}

		public IWebApiProperty OutflowPoints
		{
			get { return GetProperty("OutflowPoints"); }
		}

		/// <summary>
		/// LimitInflow and LimitOutflow are their own keys, read apart from InflowPoints and
		/// OutflowPoints.
		/// </summary>
		public IWebApiProperty LimitInflow
		{
			get { return GetProperty("LimitInflow"); }
		}

		public IWebApiProperty LimitOutflow
		{
			get { return GetProperty("LimitOutflow"); }
		}

		/// <summary>
		/// Holds no state; WebApiType receives all five arguments.
		/// </summary>
		public WebApiNodalAnalysisLimits(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
