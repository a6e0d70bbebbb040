/*
 * Wraps the valve coefficient metadata type with five getters, each calling the inherited
 * GetProperty with a constant key. The constructor forwards its five arguments to WebApiType, and
 * nothing is cached or stored.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#ValveCoefficient_2023.1
	/// </summary>
    [ExcludeFromCodeCoverage]
	internal class WebApiValveCoefficient : WebApiType, IWebApiValveCoefficient
	{
		public const string ClassName = "metadata#ValveCoefficient_2023.1";

		public WebApiValveCoefficient(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		public IWebApiProperty Position
		{
			get
			{
				// Same key as WebApiValveCatalogData.Position, but looked up on this coefficient
				// instance.
				return this.GetProperty("Position");
			}
		}

		public IWebApiProperty OpeningArea
		{
			get
			{
				return this.GetProperty("OpeningArea");
			}
		}

		public IWebApiProperty LiquidFlowCoefficient
		{
			get
			{
				return this.GetProperty("LiquidFlowCoefficient");
			}
		}

		public IWebApiProperty GasFlowCoefficient
		{
			get
			{
				return this.GetProperty("GasFlowCoefficient");
			}
		}

		public IWebApiProperty ValveCatalogData
		{
			get
			{
				// The key matches the name of the WebApiValveCatalogData type; what the returned
				// property refers to is set by the metadata, not by this class.
				return this.GetProperty("ValveCatalogData");
			}
		}
	}
}
