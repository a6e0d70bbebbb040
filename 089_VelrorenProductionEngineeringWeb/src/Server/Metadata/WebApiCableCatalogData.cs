/*
 * Gives typed access to the three properties of the cable catalog metadata type. Each getter
 * passes a fixed key to the inherited GetProperty and returns the result. The class declares no
 * fields, so all state lives in the WebApiType base.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#CableCatalogData_2020.1
	/// </summary>
    [ExcludeFromCodeCoverage]
	internal class WebApiCableCatalogData : WebApiType, IWebApiCableCatalogData
	{
		/// <summary>
		/// Type identifier for this wrapper; as a compile-time constant it can be read without an
		/// instance.
		/// </summary>
		public const string ClassName = "metadata#CableCatalogData_2020.1";

		public WebApiCableCatalogData(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		public IWebApiProperty Name
		{
			get
			{
				return this.GetProperty("Name");
			}
		}

		public IWebApiProperty VDrop
		{
			get
			{
				return this.GetProperty("VDrop");
			}
		}

		public IWebApiProperty MaxAmps
		{
			get
			{
				return this.GetProperty("MaxAmps");
			}
		}
	}
}
