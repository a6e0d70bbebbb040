/*
 * Maps six properties of the single-phase flow correlation metadata type to getters that each call
 * the inherited GetProperty with a constant key. Beyond those names and the ClassName constant,
 * the class adds nothing to the WebApiType base.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;
	using global::System.Diagnostics.CodeAnalysis;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#SinglePhaseFlowCorrelation_2017.1
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiSinglePhaseFlowCorrelation : WebApiType, IWebApiSinglePhaseFlowCorrelation
	{
		public const string ClassName = "metadata#SinglePhaseFlowCorrelation_2017.1";

		public WebApiSinglePhaseFlowCorrelation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		public IWebApiProperty Correlation
		{
			get
			{
				// Correlation is exposed alongside the coefficient keys that follow; this class
				// applies no rule tying the chosen correlation to which of them is read.
				return this.GetProperty("Correlation");
			}
		}

		public IWebApiProperty AGADragFactor
		{
			get
			{
				return this.GetProperty("AGADragFactor");
			}
		}

		public IWebApiProperty PanHandleAEfficiency
		{
			get
			{
				// PanHandleAEfficiency and PanHandleBEfficiency differ by a single letter, so
				// edits to either key literal need care.
				return this.GetProperty("PanHandleAEfficiency");
			}
		}

		public IWebApiProperty PanHandleBEfficiency
		{
			get
			{
				return this.GetProperty("PanHandleBEfficiency");
			}
		}

		public IWebApiProperty CFactor
		{
			get
			{
				return this.GetProperty("CFactor");
			}
		}

		public IWebApiProperty WeymouthEfficiency
		{
			get
			{
				return this.GetProperty("WeymouthEfficiency");
			}
		}
	}
}
