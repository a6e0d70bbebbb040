/*
 * Wraps a sensitivity-variable metadata node in thirteen keyed getters over WebApiType. Each
 * getter calls GetProperty with a literal key on every read, and nothing is cached. Nine of the
 * keys match WebApiCalculationVariable. The constructor only forwards its arguments.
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
	/// Public implementation of "SensitivityVariable" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiSensitivityVariable : WebApiType, IWebApiSensitivityVariable
	{
		public const string ClassName = "metadata#SensitivityVariable_2017.1";

		/// <summary>
		/// Operation, VariableType, IsActive and ApplyAll are the four keys that
		/// WebApiCalculationVariable lacks; the other nine match it.
		/// </summary>
		public IWebApiProperty Operation
		{
			get { return GetProperty("Operation"); }
		}

		public IWebApiProperty VariableType
		{
			get { return GetProperty("VariableType"); }
		}

		public IWebApiProperty IsActive
		{
			get { return GetProperty("IsActive"); }
		}

		public IWebApiProperty ApplyAll
		{
			get { return GetProperty("ApplyAll"); }
		}

		/// <summary>
		/// From DisplayName down, the keys and their order match WebApiCalculationVariable, so a
		/// key renamed in one class is not renamed in the other.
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
		/// Forwards typeStore, globalMetadata, absoluteNodeType, id and tag unchanged to
		/// WebApiType.
		/// </summary>
		public WebApiSensitivityVariable(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
