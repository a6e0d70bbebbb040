/*
 * Presents the three properties of the de Waard corrosion model metadata type as read-only
 * getters. Each getter delegates to the inherited GetProperty with a literal key, and the
 * constructor passes its arguments straight to WebApiType.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#DeWaardCorrosionModel_2021.1
	/// </summary>
    [ExcludeFromCodeCoverage]
	internal class WebApiDeWaardCorrosionModel : WebApiType, IWebApiDeWaardCorrosionModel
	{
		public const string ClassName = "metadata#DeWaardCorrosionModel_2021.1";

		public WebApiDeWaardCorrosionModel(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		public IWebApiProperty Efficiency
		{
			get
			{
				return this.GetProperty("Efficiency");
			}
		}

		public IWebApiProperty CalculatePH
		{
			get
			{
				// CalculatePH and PHValue are separate keys; this class draws no link between them
				// and returns each lookup on its own.
				return this.GetProperty("CalculatePH");
			}
		}

		public IWebApiProperty PHValue
		{
			get
			{
				return this.GetProperty("PHValue");
			}
		}
	}
}
