/*
 * Gives typed access to a double-value metadata node. Its two getters each pass a key to the base
 * GetProperty, and the constructor only forwards its arguments.
 */
#pragma warning disable 1591

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;
	using global::System.Diagnostics.CodeAnalysis;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

	/// <summary>
	/// Public implementation of "DoubleValue" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiDoubleValue : WebApiType, IWebApiDoubleValue
	{
		public const string ClassName = "metadata#DoubleValue_2017.1";

		/// <summary>
		/// Variable and Value are independent lookups, so reading one does not fetch or check the
		/// other.
		/// </summary>
		public IWebApiProperty Variable
		{
			get { return GetProperty("Variable"); }
		}

		public IWebApiProperty Value
		{
			get { return GetProperty("Value"); }
		}

		/// <summary>
		/// Stores nothing itself; the base receives all five arguments.
		/// </summary>
		public WebApiDoubleValue(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
