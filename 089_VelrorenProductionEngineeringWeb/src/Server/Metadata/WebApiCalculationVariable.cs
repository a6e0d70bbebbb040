/*
 * Wraps a calculation-variable metadata node in typed getters on top of WebApiType. Each getter
 * passes a fixed key string to the base GetProperty on every read, and nothing is cached in this
 * class. The constructor only forwards its arguments, so all node data sits in the base. Warning
 * 1591, for missing XML comments, is off for the file, so these undocumented public members build
 * without it. ExcludeFromCodeCoverage keeps the class out of coverage figures.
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
	/// Public implementation of "CalculationVariable" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiCalculationVariable : WebApiType, IWebApiCalculationVariable
	{
		/// <summary>
		/// Identifier string for this metadata class; every class shown here uses the same
		/// "metadata#Name_suffix" shape.
		/// </summary>
		public const string ClassName = "metadata#CalculationVariable_2017.1";

		/// <summary>
		/// The literal key, not the C# property name, decides what is read, so renaming the
		/// property alone changes nothing fetched.
		/// </summary>
		public IWebApiProperty Value
		{
			get { return GetProperty("Value"); }
		}

		public IWebApiProperty MinValue
		{
			get { return GetProperty("MinValue"); }
		}

		public IWebApiProperty MaxValue
		{
			get { return GetProperty("MaxValue"); }
		}

		public IWebApiProperty IsDirectProportionality
		{
			get { return GetProperty("IsDirectProportionality"); }
		}

		public IWebApiProperty IsEnabled
		{
			get { return GetProperty("IsEnabled"); }
		}

		/// <summary>
		/// The keys from DisplayName through PropertyName are the same nine, in the same order, as
		/// in WebApiSensitivityVariable.
		/// </summary>
		public IWebApiProperty DisplayName
		{
			get { return GetProperty("DisplayName"); }
		}

		public IWebApiProperty ValuesType
		{
			get { return GetProperty("ValuesType"); }
		}

		public IWebApiProperty UnitMeasurementName
		{
			get { return GetProperty("UnitMeasurementName"); }
		}

		public IWebApiProperty Values
		{
			get { return GetProperty("Values"); }
		}

		public IWebApiProperty Units
		{
			get { return GetProperty("Units"); }
		}

		public IWebApiProperty BaseObject
		{
			get { return GetProperty("BaseObject"); }
		}

		public IWebApiProperty ValuesRange
		{
			get { return GetProperty("ValuesRange"); }
		}

		public IWebApiProperty PropertyOwner
		{
			get { return GetProperty("PropertyOwner"); }
		}

		public IWebApiProperty PropertyName
		{
			get { return GetProperty("PropertyName"); }
		}

		/// <summary>
		/// Adds no state of its own; all five arguments pass unchanged to WebApiType.
		/// </summary>
		public WebApiCalculationVariable(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
