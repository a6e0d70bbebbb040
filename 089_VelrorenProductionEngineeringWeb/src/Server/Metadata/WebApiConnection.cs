/*
 * Presents a connection metadata node through five getters, each fetching one keyed property from
 * the base WebApiType on every access. The constructor only forwards its arguments, so nothing
 * here holds state.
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
	/// Public implementation of "Connection" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiConnection : WebApiType, IWebApiConnection
	{
		public const string ClassName = "metadata#Connection_2017.1";

		public IWebApiProperty Network
		{
			get { return GetProperty("Network"); }
		}

		public IWebApiProperty StartPort
		{
			get { return GetProperty("StartPort"); }
		}

		public IWebApiProperty EndPort
		{
			get { return GetProperty("EndPort"); }
		}

		/// <summary>
		/// EndEquipment comes before StartEquipment here. Order has no effect, since each getter
		/// looks up only its own key.
		/// </summary>
		public IWebApiProperty EndEquipment
		{
			get { return GetProperty("EndEquipment"); }
		}

		public IWebApiProperty StartEquipment
		{
			get { return GetProperty("StartEquipment"); }
		}

		/// <summary>
		/// Forwards typeStore, globalMetadata, absoluteNodeType, id and tag unchanged to the base.
		/// </summary>
		public WebApiConnection(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
