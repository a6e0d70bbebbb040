/*
 * Exposes seven properties of the ESP motor catalog metadata type through getters that call the
 * inherited GetProperty with a fixed key. The class adds no state or logic, so construction and
 * lookup behaviour come wholly from WebApiType.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#ESPMotorCatalogData_2020.1
	/// </summary>
    [ExcludeFromCodeCoverage]
	internal class WebApiESPMotorCatalogData : WebApiType, IWebApiESPMotorCatalogData
	{
		/// <summary>
		/// Matches the identifier in the summary; WebApiESPMotorCoefficient has a getter whose key
		/// is spelled ESPMotorCatalogData, like this type.
		/// </summary>
		public const string ClassName = "metadata#ESPMotorCatalogData_2020.1";

		public WebApiESPMotorCatalogData(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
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

		public IWebApiProperty MotorName
		{
			get
			{
				return this.GetProperty("MotorName");
			}
		}

		public IWebApiProperty NPPower
		{
			get
			{
				// The NP-prefixed keys NPPower, NPVoltage and NPAmperage are passed exactly as
				// spelled here.
				return this.GetProperty("NPPower");
			}
		}

		public IWebApiProperty NPVoltage
		{
			get
			{
				return this.GetProperty("NPVoltage");
			}
		}

		public IWebApiProperty NPAmperage
		{
			get
			{
				return this.GetProperty("NPAmperage");
			}
		}

		public IWebApiProperty FloorEfficiency
		{
			get
			{
				return this.GetProperty("FloorEfficiency");
			}
		}

		public IWebApiProperty FloorPowerFactor
		{
			get
			{
				return this.GetProperty("FloorPowerFactor");
			}
		}
	}
}
