using System.Collections.Generic;
using Display = NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// This is used to define chart variables including the primary XVariable as well as
	/// the supplementary variables that appear as the Y-values in the chart.
	/// </summary>
	public interface IChartVariable
	{
		/// <summary>
		/// The name of the variable.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The fully qualified name of the variable.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// The property type used to convert the variable values to the selected display unit.
		/// </summary>
		Display.PropertyType PropertyType { get; }

		/// <summary>
		/// Determines where to look for the associated value in the result data set.
		/// </summary>
		DbStorageLocation StorageLocation { get; }

		/// <summary>
		/// The key columns, in order, needed to identify the variable.
		/// </summary>
		IList<string> KeyColumns { get; }

		/// <summary>
		/// The key values that uniquely identify the variable.
		/// </summary>
		IList<string> Key { get; }
	}

}
