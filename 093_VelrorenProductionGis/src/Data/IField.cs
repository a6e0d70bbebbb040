using System;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface of a field
	/// </summary>
	public interface IField
	{
		string Name { get; set; }

		/// <summary>
		/// Type selects the FieldType that readers of values in this field go by.
		/// </summary>
		FieldType Type	{ get; set; }

		/// <summary>
		/// The value of this field for the first record in a set of records
		/// </summary>
		object InitialValue { get; set; }

		/// <summary>
		/// The recommended default value of this field for a new record
		/// </summary>

		object DefaultValue
		{
			get;
		}
	}
}
