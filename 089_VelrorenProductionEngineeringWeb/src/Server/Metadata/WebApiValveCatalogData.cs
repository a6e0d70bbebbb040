/*
 * Presents five properties of the valve catalog metadata type as getters that forward a fixed key
 * to the inherited GetProperty. The class has no fields and no behaviour beyond the base-class
 * constructor call.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#ValveCatalogData_2023.1
	/// </summary>
    [ExcludeFromCodeCoverage]
	internal class WebApiValveCatalogData : WebApiType, IWebApiValveCatalogData
	{
		public const string ClassName = "metadata#ValveCatalogData_2023.1";

		public WebApiValveCatalogData(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		public IWebApiProperty Manufacturer
		{
			get
			{
				return this.GetProperty("Manufacturer");
			}
		}

		public IWebApiProperty Type
		{
			get
			{
				// The getter named Type returns the metadata property keyed Type; it is not a
				// System.Type.
				return this.GetProperty("Type");
			}
		}

		public IWebApiProperty Model
		{
			get
			{
				return this.GetProperty("Model");
			}
		}

		public IWebApiProperty NominalDiameter
		{
			get
			{
				return this.GetProperty("NominalDiameter");
			}
		}

		public IWebApiProperty Position
		{
			get
			{
				// Position is also a key in WebApiValveCoefficient; here it is read from the
				// catalog entry itself.
				return this.GetProperty("Position");
			}
		}
	}
}
