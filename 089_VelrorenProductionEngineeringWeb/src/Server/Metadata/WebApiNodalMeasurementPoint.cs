/*
 * Presents a nodal measurement point through six getters, each fetching one keyed property from
 * WebApiType on every access. The constructor only forwards its arguments.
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
	/// Public implementation of "NodalMeasurementPoint" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiNodalMeasurementPoint : WebApiType, IWebApiNodalMeasurementPoint
	{
		public const string ClassName = "metadata#NodalMeasurementPoint_2017.1";

		/// <summary>
		/// Name and IsActive use the same key strings as the getters of those names in
		/// WebApiSpecialSensObject.
		/// </summary>
		public IWebApiProperty Name
		{
			get { return GetProperty("Name"); }
		}

		public IWebApiProperty IsActive
		{
			get { return GetProperty("IsActive"); }
		}

		/// <summary>
		/// ConnectedToStartEquipment comes back as an IWebApiProperty, not a bool, so callers read
		/// the flag from the returned object.
		/// </summary>
		public IWebApiProperty ConnectedToStartEquipment
		{
			get { return GetProperty("ConnectedToStartEquipment"); }
		}

		public IWebApiProperty WellString
		{
			get { return GetProperty("WellString"); }
		}

		public IWebApiProperty ConnectionPoint
		{
			get { return GetProperty("ConnectionPoint"); }
		}

		public IWebApiProperty Location
		{
			get { return GetProperty("Location"); }
		}

		/// <summary>
		/// Forwards all five arguments unchanged to the base.
		/// </summary>
		public WebApiNodalMeasurementPoint(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
