/*
 * Wraps the completion test point metadata type and exposes five properties whose values come
 * entirely from the WebApiType base. The constructor only forwards its arguments. Each getter
 * looks its property up again on every access, because nothing is cached here.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// This is class is generated from the metadata file MetadataLib.trig defined Type schema: metadata#CompletionTestPoint_2017.1
	/// </summary>
    [ExcludeFromCodeCoverage]
	internal class WebApiCompletionTestPoint : WebApiType, IWebApiCompletionTestPoint
	{
		public const string ClassName = "metadata#CompletionTestPoint_2017.1";

		/// <summary>
		/// All five arguments go to the base unchanged; this level makes no checks, so null
		/// handling is whatever WebApiType does.
		/// </summary>
		public WebApiCompletionTestPoint(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}

		public IWebApiProperty FluidLink
		{
			get
			{
				// The key string equals the property name, so renaming the C# property alone
				// leaves the lookup key unchanged.
				return this.GetProperty("FluidLink");
			}
		}

		public IWebApiProperty LiquidFlowRate
		{
			get
			{
				return this.GetProperty("LiquidFlowRate");
			}
		}

		public IWebApiProperty GasFlowRate
		{
			get
			{
				return this.GetProperty("GasFlowRate");
			}
		}

		public IWebApiProperty StaticReservoirPressure
		{
			get
			{
				return this.GetProperty("StaticReservoirPressure");
			}
		}

		public IWebApiProperty BottomHoleFlowingPressure
		{
			get
			{
				return this.GetProperty("BottomHoleFlowingPressure");
			}
		}
	}
}
