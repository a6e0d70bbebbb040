using System.Collections.Generic;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Provides an abstract representation of report sections, Consolidated Reports (CR),
	/// defined inside the document root of a <c>PetroSIM_ModelInfo.UnitInfo</c>
	/// attribute storage inside the UnitInfo XML document.
	/// </summary>
	public interface IReportSection
	{
		/// <summary>
		/// The unit name to target and use for the output results.
		/// </summary>
		string TargetType { get; }

		/// <summary>
		/// The name of the section.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The layout of the section's report.
		/// </summary>
		ReportStyle ReportStyle { get; }

		/// <summary>
		/// Whether variables run across columns or down rows in single-case output.
		/// </summary>
		SingleCaseOrientation Orientation { get; }

		/// <summary>
		/// The child sections of this section.
		/// </summary>
		IList<IReportSection> SubSections { get; }

		/// <summary>
		/// All the variables defined in this section.
		/// </summary>
		IList<IReportVariable> Variables { get; }

		/// <summary>
		/// Whether the section targets array-valued data, with OffsetNames naming the positions.
		/// </summary>
		bool TargetsArray { get; }

		IList<string> OffsetNames { get; }

		/// <summary>
		/// Whether the section takes its objects from its owner section.
		/// </summary>
		bool InheritObjectsFromOwner { get; }

		/// <summary>
		/// When set, all objects are selected instead of applying ObjectFilters.
		/// </summary>
		bool SelectAllObjects { get; }

		IList<string> ObjectFilters { get; }

		/// <summary>
		/// Value filters on variables, combined according to FilterType.
		/// </summary>
		IList<IReportFilter> VariableFilters { get; }

		FilterType FilterType { get; }

		/// <summary>
		/// The unit set used to report the quantities in the output table.
		/// </summary>
		int DbUnitSetId { get; }

		/// <summary>
		/// A number identifying the level of diagnostic information the report generator should
		/// produce. This is an internal development mechanism and should not be relied on to
		/// return any specific values without checking. This may be retired at any time without prior notice.
		/// </summary>
		int DiagnosticsLevel { get; }

		/// <summary>
		/// Adds a string that is output to the console when the report runs.
		/// </summary>
		void AddDiagnostics(string diagnostics);
	}

}
