/*
 * Exposes four risk-index limit levels as keyed getters over WebApiType. Each getter calls
 * GetProperty on every access, and the constructor only forwards its arguments.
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
	/// Public implementation of "RiskIndexLimits" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiRiskIndexLimits : WebApiType, IWebApiRiskIndexLimits
	{
		/// <summary>
		/// Its suffix, _2020.1, differs from every other class identifier shown here, so the two
		/// cannot be swapped.
		/// </summary>
		public const string ClassName = "metadata#RiskIndexLimits_2020.1";

		/// <summary>
		/// The four levels are separate keys. Nothing here orders them or checks one against
		/// another.
		/// </summary>
		public IWebApiProperty Negligible
		{
			get { return GetProperty("Negligible"); }
		}

		public IWebApiProperty Low
		{
			get { return GetProperty("Low"); }
		}

		public IWebApiProperty Moderate
		{
			get { return GetProperty("Moderate"); }
		}

		public IWebApiProperty High
		{
			get { return GetProperty("High"); }
		}

		/// <summary>
		/// Adds no state; the base gets all arguments.
		/// </summary>
		public WebApiRiskIndexLimits(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
