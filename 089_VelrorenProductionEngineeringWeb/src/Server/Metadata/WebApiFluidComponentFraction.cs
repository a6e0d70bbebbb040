/*
 * Links a fluid to one of its components through a metadata node, with five keyed getters over
 * WebApiType. Each getter calls GetProperty on every access, and the constructor only forwards its
 * arguments.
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
	/// Public implementation of "FluidComponentFraction" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiFluidComponentFraction : WebApiType, IWebApiFluidComponentFraction
	{
		public const string ClassName = "metadata#FluidComponentFraction_2017.1";

		/// <summary>
		/// Fluid uses the same key string as the getter of that name in WebApiSpecialSensObject.
		/// </summary>
		public IWebApiProperty Fluid
		{
			get { return GetProperty("Fluid"); }
		}

		public IWebApiProperty Component
		{
			get { return GetProperty("Component"); }
		}

		/// <summary>
		/// SpecifiedFraction and TunedFraction are separate keys. Neither getter derives one value
		/// from the other or checks any range.
		/// </summary>
		public IWebApiProperty SpecifiedFraction
		{
			get { return GetProperty("SpecifiedFraction"); }
		}

		public IWebApiProperty TunedFraction
		{
			get { return GetProperty("TunedFraction"); }
		}

		public IWebApiProperty IsActive
		{
			get { return GetProperty("IsActive"); }
		}

		/// <summary>
		/// Forwards all arguments unchanged to the base.
		/// </summary>
		public WebApiFluidComponentFraction(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
