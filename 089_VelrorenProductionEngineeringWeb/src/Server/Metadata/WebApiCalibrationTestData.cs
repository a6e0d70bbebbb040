namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#CalibrationTestData_2025.1
	/// </summary>
    [ExcludeFromCodeCoverage]
	internal class WebApiCalibrationTestData : WebApiType, IWebApiCalibrationTestData
	{
		/// <summary>
		/// Schema type id with its version suffix; keep it equal to the type name in the metadata
		/// file, since a changed suffix names a different type.
		/// </summary>
		public const string ClassName = "metadata#CalibrationTestData_2025.1";

		/// <summary>
		/// All state lives in the base type; this constructor only forwards the type store,
		/// metadata graph, node type, id and tag unchanged.
		/// </summary>
		public WebApiCalibrationTestData(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		/// <summary>
		/// Pressure property
		/// </summary>
		public IWebApiProperty Pressure
		{
			get
			{
				// The string must match the schema property name exactly, including case; a
				// renamed C# member must keep this literal.
				return this.GetProperty("Pressure");
			}
		}

		/// <summary>
		/// GOR property
		/// </summary>
		public IWebApiProperty GOR
		{
			get
			{
				// Abbreviated names are the schema's own and are looked up as written.
				return this.GetProperty("GOR");
			}
		}

		/// <summary>
		/// OilDensity property
		/// </summary>
		public IWebApiProperty OilDensity
		{
			get
			{
				return this.GetProperty("OilDensity");
			}
		}

		/// <summary>
		/// OFVF property
		/// </summary>
		public IWebApiProperty OFVF
		{
			get
			{
				return this.GetProperty("OFVF");
			}
		}

		/// <summary>
		/// OilViscosity property
		/// </summary>
		public IWebApiProperty OilViscosity
		{
			get
			{
				return this.GetProperty("OilViscosity");
			}
		}

		/// <summary>
		/// GasZFactor property
		/// </summary>
		public IWebApiProperty GasZFactor
		{
			get
			{
				return this.GetProperty("GasZFactor");
			}
		}

		/// <summary>
		/// GasViscosity property
		/// </summary>
		public IWebApiProperty GasViscosity
		{
			get
			{
				return this.GetProperty("GasViscosity");
			}
		}

		/// <summary>
		/// Weight property
		/// </summary>
		public IWebApiProperty Weight
		{
			get
			{
				return this.GetProperty("Weight");
			}
		}

		/// <summary>
		/// SinglePointCalibration property
		/// </summary>
		public IWebApiProperty SinglePointCalibration
		{
			get
			{
				// Each getter looks the property up by name on every call rather than caching it.
				return this.GetProperty("SinglePointCalibration");
			}
		}
	}
}
