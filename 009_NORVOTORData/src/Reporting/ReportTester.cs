/*
 * ReportTester builds a fixed IReportSection in code, choosing one of five configurations by
 * checking four private static flags in order. All four flags start false and nothing in the class
 * assigns them, so the default constructor falls through to the final hydrotreater branch. Only
 * the stream branch creates child sections, through the second constructor, which copies type,
 * style and orientation from the parent and then fills filters and variables by child number.
 * TestVar and TestFilter wrap a name and a DbStorageLocation built from the section's target type
 * and a path. DbUnitSetId and DiagnosticsLevel return constants, and AddDiagnostics discards what
 * it is given.
 */
using NORVOTOR.Data.Display;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Data.Reporting
{
	class ReportTester : IReportSection
	{
		/// <summary>
		/// The first flag that is true selects its branch and skips the rest, so turning on two
		/// flags gives the earlier one.
		/// </summary>
		private static bool testStream = false;
		private static bool testMeter = false;
		private static bool testArray = false;
		private static bool testHX = false;

		public ReportTester()
		{
			if (testStream) {
				Name = "Stream Conditions";
				TargetType = "MaterialStreamObject";
				ReportStyle = NORVOTOR.Data.Reporting.ReportStyle.TimeSeries;
				Orientation = SingleCaseOrientation.VarsInRows;

				// The children are built while this instance is still being constructed. The child
				// constructor reads TargetType, ReportStyle and Orientation from it, so those
				// three assignments must stay above this point.
				List<IReportSection> subSections = new List<IReportSection>();
				subSections.Add(new ReportTester(this, 1));
				subSections.Add(new ReportTester(this, 2));
				SubSections = subSections.AsReadOnly();

				// The style was set to TimeSeries just above, so this branch takes the four-id
				// list. Switching the style to SingleCase would select the single id instead.
				if (NORVOTOR.Data.Reporting.ReportStyle.SingleCase == ReportStyle) {
					CollectionIds = new long[]{ 21 };
				} else {
					CollectionIds = new long[]{ 20, 21, 22, 32 };
				}
			} else if (testMeter) {
				Name = "Mass Balance";
				TargetType = "MeterOperationObject";
				ReportStyle = NORVOTOR.Data.Reporting.ReportStyle.TimeSeries;
				Orientation = SingleCaseOrientation.VarsInCols;
				// The meter section limits its query to seven named objects. It sets an empty
				// VariableFilters list rather than leaving it null.
				ObjectFilters = new[] { "H2S-Meter", "NH3-Meter", "Vent Gas-Meter", "Offgas-Meter", "Naphtha-Meter", "Kerosene-Meter", "Bottoms-Meter" }.ToList().AsReadOnly();
				List<IReportFilter> filters = new List<IReportFilter>();
				VariableFilters = filters.AsReadOnly();
				FilterType = NORVOTOR.Data.Reporting.FilterType.MatchAll;

				List<IReportVariable> variables = new List<IReportVariable>();
				// Each variable gets the section's TargetType, so its storage location targets the
				// same object type as the section.
				variables.Add(new TestVar(TargetType, "Corrected Mass Flow", "MeterOpData|UMTSetData|MeterUMTVarSetData|VarItemData~$Mass Flow|CorrValue"));
				variables.Add(new TestVar(TargetType, "Reconciled Mass Flow", "MeterOpData|UMTSetData|MeterUMTVarSetData|VarItemData~$Mass Flow|ReconciledValue"));
				Variables = variables.AsReadOnly();

				if (NORVOTOR.Data.Reporting.ReportStyle.SingleCase == ReportStyle) {
					CollectionIds = new long[]{ 5 };
				} else {
					CollectionIds = new long[]{ 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
				}
			} else if (testArray) {
				Name = "Reformer";
				TargetType = "KHRefsimObject";
				ReportStyle = NORVOTOR.Data.Reporting.ReportStyle.SingleCase;
				Orientation = SingleCaseOrientation.VarsInRows;

				List<IReportVariable> variables = new List<IReportVariable>();
				variables.Add(new TestVar(TargetType, "Inlet T", "ReactorResults~*|InletT"));
				variables.Add(new TestVar(TargetType, "Outlet T", "ReactorResults~*|OutletT"));
				variables.Add(new TestVar(TargetType, "Delta T", "ReactorResults~*|CalcDt"));
				variables.Add(new TestVar(TargetType, "H2 Recycle Rate", "ReactorResults~*|H2RecycleRate"));
				variables.Add(new TestVar(TargetType, "Inlet P", "ReactorResults~*|InletP"));
				Variables = variables.AsReadOnly();
				// TargetsArray is set by hand because nothing here derives it from the variables.
				// The four OffsetNames accompany these array-style paths.
				TargetsArray = true;
				OffsetNames = new[] { "Reactor 1", "Reactor 2", "Reactor 3", "Reactor 4" }.ToList().AsReadOnly();

				if (NORVOTOR.Data.Reporting.ReportStyle.SingleCase == ReportStyle) {
					CollectionIds = new long[] { 36 };
				} else {
					CollectionIds = new long[] { 36, 37, 38 };
				}
			} else if (testHX) {
				Name = "Heat Exchanger Performance";
				TargetType = "HeatExOpObject";
				ReportStyle = NORVOTOR.Data.Reporting.ReportStyle.TimeSeries;
				Orientation = SingleCaseOrientation.VarsInRows;

				List<IReportVariable> variables = new List<IReportVariable>();
				variables.Add(new TestVar(TargetType, "Heat Transfer Area", "HeatTransferArea"));
				variables.Add(new TestVar(TargetType, "UA", "HeatExchPerformance|ExchangerUA"));
				variables.Add(new TestVar(TargetType, "Cold Pinch T", "HeatExchPerformance|ColdPinchTemperature"));
				variables.Add(new TestVar(TargetType, "Hot Pinch T", "HeatExchPerformance|HotPinchTemperature"));
				Variables = variables.AsReadOnly();

				// Unlike the other branches, this one does not check the style. It always uses the
				// 27 ids from 3 to 29.
				CollectionIds = new long[]{ 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 };
			} else {
				Name = "Hydrotreater";
				TargetType = "KHNDHtrSimObject";
				ReportStyle = NORVOTOR.Data.Reporting.ReportStyle.SingleCase;
				Orientation = SingleCaseOrientation.VarsInCols;

				List<IReportVariable> variables = new List<IReportVariable>();
				variables.Add(new TestVar(TargetType, "Effluent Sulfur", "EffluentResults~*|Sulfur"));
				variables.Add(new TestVar(TargetType, "Effluent Nitrogen", "EffluentResults~*|Nitrogen"));
				variables.Add(new TestVar(TargetType, "Effluent Concarbon", ""));
				variables.Add(new TestVar(TargetType, "Percent Desulfurization", "EffluentResults~*|PercentDesulf"));
				variables.Add(new TestVar(TargetType, "Percent Denitrogenation", "EffluentResults~*|PercentDenit"));
				variables.Add(new TestVar(TargetType, "Percent Demetalization", "EffluentResults~*|PercentDemetal"));
				variables.Add(new TestVar(TargetType, "Percent Concarbon Removal", ""));
				variables.Add(new TestVar(TargetType, "Corrected Volume CPP at RCP", "EffluentResults~*|CorrVolCppAtRcp"));
				variables.Add(new TestVar(TargetType, "Corrected Weight CPP at RCP", "EffluentResults~*|CorrWtCppAtRcp"));
				variables.Add(new TestVar(TargetType, "Percent Silica Removal", "EffluentResults~*|PercentDepoison1"));
				variables.Add(new TestVar(TargetType, "Percent Arsenic Removal", "EffluentResults~*|PercentDepoison2"));
				Variables = variables.AsReadOnly();

				if (NORVOTOR.Data.Reporting.ReportStyle.SingleCase == ReportStyle) {
					CollectionIds = new long[]{ 5 };
				} else {
					CollectionIds = new long[]{ 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
				}
			}
		}

		/// <summary>
		/// The owner is dereferenced right away, so it must not be null. A childConfig other than 1
		/// or 2 keeps the "Child n" name and leaves Variables, filters and OffsetNames null, with
		/// an empty SubSections array.
		/// </summary>
		public ReportTester(ReportTester owner, int childConfig)
		{
			Name = "Child " + childConfig.ToString();

			TargetType = owner.TargetType;
			ReportStyle = owner.ReportStyle;
			Orientation = owner.Orientation;
			SubSections = new IReportSection[] { };

			if (1 == childConfig) {
				Name = "Feeds";
				ObjectFilters = new[] { "FRESH FEED 1", "FRESH FEED 2", "FRESH FEED 3", "FRESH FEED 4" }.ToList().AsReadOnly();
				List<IReportFilter> filters = new List<IReportFilter>();
				// This single filter compares the Properties|MassFlow path against a bound of 0.0
				// in mass-flow units using GT, and MatchAll is set below.
				filters.Add(new TestFilter(TargetType, "Mass Flow", "Properties|MassFlow", CompareType.GT, new PropertyValue(0.0, PropertyTypes.MassFlow)));
				VariableFilters = filters.AsReadOnly();
				FilterType = NORVOTOR.Data.Reporting.FilterType.MatchAll;

				List<IReportVariable> variables = new List<IReportVariable>();
				variables.Add(new TestVar(TargetType, "Mass Flow", "MassFlow"));
				variables.Add(new TestVar(TargetType, "Volume Flow", "StdIdealLiqVolFlow"));
				variables.Add(new TestVar(TargetType, "API Gravity", "Properties|API Gravity (Dry)"));
				variables.Add(new TestVar(TargetType, "Sulfur Content", "Properties|Sulfur Content"));
				// Arrays implement IList, but they are fixed-size, so adding to or removing from
				// these Variables throws.
				Variables = variables.ToArray();
			} else if (2 == childConfig) {
				Name = "Products";
				// Child 2 sets only object filters. Its VariableFilters stay null and FilterType
				// keeps its default value.
				ObjectFilters = new[] { "Light Naphtha", "Heavy Naphtha", "Light Cycle Oil", "Bottoms Product" }.ToList().AsReadOnly();

				List<IReportVariable> variables = new List<IReportVariable>();
				variables.Add(new TestVar(TargetType, "Mass Flow", "MassFlow"));
				variables.Add(new TestVar(TargetType, "Volume Flow", "StdIdealLiqVolFlow"));
				variables.Add(new TestVar(TargetType, "API Gravity", "Properties|API Gravity (Dry)"));
				variables.Add(new TestVar(TargetType, "Sulfur Content", "Properties|Sulfur Content"));
				Variables = variables.ToArray();
			}
		}

		public string Name { get; set; }

		public string TargetType { get; set; }

		public NORVOTOR.Data.Reporting.ReportStyle ReportStyle { get; set; }

		public SingleCaseOrientation Orientation { get; set; }


		public IList<IReportSection> SubSections { get; set; }

		public IList<IReportVariable> Variables { get; set; }

		public bool TargetsArray { get; set; }

		public IList<string> OffsetNames { get; set; }

		public bool InheritObjectsFromOwner { get; set; }

		public bool SelectAllObjects { get; set; }

		public IList<string> ObjectFilters { get; set; }

		public IList<IReportFilter> VariableFilters { get; set; }

		public FilterType FilterType { get; set; }

		/// <summary>
		/// This property has only a getter and always returns the same constant. The same holds for
		/// DiagnosticsLevel below.
		/// </summary>
		public int DbUnitSetId
		{
			get { return 6; }
		}

		public int DiagnosticsLevel
		{
			get { return 0; }
		}

		public void AddDiagnostics(string diagnostics)
		{
		}
		/// <summary>
		/// Each branch of the default constructor assigns this. The child constructor never does,
		/// so it stays null on children.
		/// </summary>
		public long[] CollectionIds { get; set; }
	}

	/// <summary>
	/// Moniker and FilledMoniker are never set by the constructor and stay null unless a caller
	/// assigns them.
	/// </summary>
	public class TestVar : IReportVariable
	{
		public TestVar(string objectType, string name, string dbPath)
		{
			Name = name;
			StorageLocation = new DbStorageLocation(objectType, dbPath);
		}

		public string Name { get; set; }

		public string Moniker { get; set; }

		public string FilledMoniker { get; set; }

		public DbStorageLocation StorageLocation { get; set; }

	}

	/// <summary>
	/// Besides the storage location built from the type and path, this filter stores the comparison
	/// kind and bound value exactly as given.
	/// </summary>
	public class TestFilter : IReportFilter
	{
		public TestFilter(string objectType, string name, string dbPath, CompareType compareType, PropertyValue boundValue)
		{
			Name = name;
			StorageLocation = new DbStorageLocation(objectType, dbPath);
			CompareType = compareType;
			BoundValue = boundValue;
		}

		public string Name { get; set; }

		public string Moniker { get; set; }

		public string FilledMoniker { get; set; }

		public DbStorageLocation StorageLocation { get; set; }

		public CompareType CompareType { get; set; }

		public PropertyValue BoundValue { get; set; }
	}
}
