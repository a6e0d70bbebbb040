/*
 * Wraps the ESP motor coefficient metadata type with five getters. Each getter forwards one
 * literal key to the inherited GetProperty, and the class has no fields and no logic beyond the
 * base-class constructor call.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#ESPMotorCoefficient_2020.1
	/// </summary>
    [ExcludeFromCodeCoverage]
	internal class WebApiESPMotorCoefficient : WebApiType, IWebApiESPMotorCoefficient
	{
		public const string ClassName = "metadata#ESPMotorCoefficient_2020.1";

		public WebApiESPMotorCoefficient(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		public IWebApiProperty CoefficientIndex
		{
			get
			{
				// Every getter returns whatever IWebApiProperty the base lookup yields, with no
				// null check, so callers see the base's result for a missing key.
				return this.GetProperty("CoefficientIndex");
			}
		}

		public IWebApiProperty AMPValue
		{
			get
			{
				return this.GetProperty("AMPValue");
			}
		}

		public IWebApiProperty PFValue
		{
			get
			{
				return this.GetProperty("PFValue");
			}
		}

		public IWebApiProperty EFFValue
		{
			get
			{
				return this.GetProperty("EFFValue");
			}
		}

		public IWebApiProperty ESPMotorCatalogData
		{
			get
			{
				// The key is spelled like the ESPMotorCatalogData type in this namespace; what
				// value it carries is decided by the base lookup, not here.
				return this.GetProperty("ESPMotorCatalogData");
			}
		}
	}
}
