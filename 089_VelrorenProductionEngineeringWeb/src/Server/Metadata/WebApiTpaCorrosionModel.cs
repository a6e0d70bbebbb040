/*
 * Wraps the five properties of the TPA corrosion model metadata type in getters that each pass a
 * fixed key to the inherited GetProperty. The constructor only forwards its arguments, and the
 * class keeps no state.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#TpaCorrosionModel_2021.1
	/// </summary>
    [ExcludeFromCodeCoverage]
	internal class WebApiTpaCorrosionModel : WebApiType, IWebApiTpaCorrosionModel
	{
		public const string ClassName = "metadata#TpaCorrosionModel_2021.1";

		public WebApiTpaCorrosionModel(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		public IWebApiProperty OxygenOrBacteria
		{
			get
			{
				// The first three keys are looked up independently, each on its own access.
				return this.GetProperty("OxygenOrBacteria");
			}
		}

		public IWebApiProperty PreExistingDamage
		{
			get
			{
				return this.GetProperty("PreExistingDamage");
			}
		}

		public IWebApiProperty PowderOrDebris
		{
			get
			{
				return this.GetProperty("PowderOrDebris");
			}
		}

		public IWebApiProperty PipeDeploymentYear
		{
			get
			{
				// PipeDeploymentYear and CorrosionAssessmentYear are returned as raw property
				// handles; this class computes and checks no ordering or difference between the
				// two years.
				return this.GetProperty("PipeDeploymentYear");
			}
		}

		public IWebApiProperty CorrosionAssessmentYear
		{
			get
			{
				return this.GetProperty("CorrosionAssessmentYear");
			}
		}
	}
}
