using Display = NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Provides an abstract representation of filters defined inside a <c>PetroSIM_ModelData.Filters</c>
	/// attribute storage inside the UnitInfo XML document.
	/// </summary>
	public interface IReportFilter
	{
		/// <summary>
		/// Name used to identify the literal variable value taken from either <c>PetroSIM_ModelInfo.PropName</c>
		/// or (<c>PetroSIM_HierarchyParameters.BaseParam</c> and <c>PetroSIM_ModelData.Col</c>) used in
		/// calculations that exceed one regular scalar value.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The moniker used to request the filtered value from the result set.
		/// </summary>
		string Moniker { get; }

		/// <summary>
		/// The moniker with its placeholders filled in.
		/// </summary>
		string FilledMoniker { get; }

		/// <summary>
		/// Determines where to look for the associated value in the result data set.
		/// </summary>
		DbStorageLocation StorageLocation { get; }

		/// <summary>
		/// Describes the comparison this value must satisfy.
		/// </summary>
		CompareType CompareType { get; }

		/// <summary>The value the filter compares against.</summary>
		Display.PropertyValue BoundValue { get; }
	}

}
