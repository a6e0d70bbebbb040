/*
 * Exposes the twelve properties of the system performance operation metadata type as getters over
 * the WebApiType base. Each getter calls the inherited GetProperty with a literal key on every
 * access, and the constructor just forwards its arguments. No fields are declared, so instances
 * carry only what the base holds.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#SystemPerformanceOperation_2022.1
	/// </summary>
    [ExcludeFromCodeCoverage]
	internal class WebApiSystemPerformanceOperation : WebApiType, IWebApiSystemPerformanceOperation
	{
		/// <summary>
		/// Holds the schema identifier that names this type; as a constant it needs no instance to
		/// read.
		/// </summary>
		public const string ClassName = "metadata#SystemPerformanceOperation_2022.1";

		public WebApiSystemPerformanceOperation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		public IWebApiProperty IsPermutedSensitivity
		{
			get
			{
				return this.GetProperty("IsPermutedSensitivity");
			}
		}

		public IWebApiProperty Model
		{
			get
			{
				return this.GetProperty("Model");
			}
		}

		public IWebApiProperty OperationID
		{
			get
			{
				return this.GetProperty("OperationID");
			}
		}

		public IWebApiProperty Name
		{
			get
			{
				return this.GetProperty("Name");
			}
		}

		public IWebApiProperty Description
		{
			get
			{
				return this.GetProperty("Description");
			}
		}

		public IWebApiProperty Context
		{
			get
			{
				return this.GetProperty("Context");
			}
		}

		public IWebApiProperty Study
		{
			get
			{
				return this.GetProperty("Study");
			}
		}

		public IWebApiProperty Options
		{
			get
			{
				return this.GetProperty("Options");
			}
		}

		public IWebApiProperty UsePhaseRatio
		{
			get
			{
				// UsePhaseRatio and the three FlowRateCondition keys are separate lookups; this
				// class enforces no dependency between a flag and the values it may govern.
				return this.GetProperty("UsePhaseRatio");
			}
		}

		public IWebApiProperty FlowRateCondition
		{
			get
			{
				return this.GetProperty("FlowRateCondition");
			}
		}

		public IWebApiProperty FlowRateConditionTemperature
		{
			get
			{
				// FlowRateConditionTemperature and FlowRateConditionPressure share a prefix with
				// FlowRateCondition, so each key must be written in full.
				return this.GetProperty("FlowRateConditionTemperature");
			}
		}

		public IWebApiProperty FlowRateConditionPressure
		{
			get
			{
				return this.GetProperty("FlowRateConditionPressure");
			}
		}
	}
}
