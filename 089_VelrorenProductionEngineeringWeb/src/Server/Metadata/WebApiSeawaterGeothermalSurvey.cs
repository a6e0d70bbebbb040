/*
 * Gives read-only access to the nine properties of the seawater geothermal survey metadata type.
 * Each getter hands a fixed key to the inherited GetProperty and returns its result. The
 * constructor only forwards its five arguments to WebApiType, so the class holds no state of its
 * own.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;
	using global::System.Diagnostics.CodeAnalysis;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#SeawaterGeothermalSurvey_2017.1
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiSeawaterGeothermalSurvey : WebApiType, IWebApiSeawaterGeothermalSurvey
	{
		public const string ClassName = "metadata#SeawaterGeothermalSurvey_2017.1";

		/// <summary>
		/// The two Uris and the tag are passed through untouched; this class neither validates nor
		/// stores them.
		/// </summary>
		public WebApiSeawaterGeothermalSurvey(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		public IWebApiProperty Model
		{
			get
			{
				return this.GetProperty("Model");
			}
		}

		public IWebApiProperty MeasuredDistance
		{
			get
			{
				return this.GetProperty("MeasuredDistance");
			}
		}

		public IWebApiProperty HorizontalDistance
		{
			get
			{
				return this.GetProperty("HorizontalDistance");
			}
		}

		public IWebApiProperty Temperature
		{
			get
			{
				return this.GetProperty("Temperature");
			}
		}

		public IWebApiProperty CurrentVelocity
		{
			get
			{
				return this.GetProperty("CurrentVelocity");
			}
		}

		public IWebApiProperty UCoeff
		{
			get
			{
				// The key UCoeff is used exactly as written; getter names and keys are kept
				// identical throughout this class.
				return this.GetProperty("UCoeff");
			}
		}

		public IWebApiProperty ThermalConductivity
		{
			get
			{
				return this.GetProperty("ThermalConductivity");
			}
		}

		public IWebApiProperty Density
		{
			get
			{
				return this.GetProperty("Density");
			}
		}

		public IWebApiProperty SpecificHeatCapacity
		{
			get
			{
				return this.GetProperty("SpecificHeatCapacity");
			}
		}
	}
}
