/*
 * Builds the tabular result of a perforation analysis, with one row per tubing section that the
 * operation returns from OrderedPositionedTubingSectionsExcludingOpenHole. The generator reads the
 * sections and perforation data from the operation and turns them into named columns. The result
 * class reads those columns back by name through its getters. The static keys are derived from the
 * property lambdas and serve as the column names when the generator builds the table.
 * GenerateArrays first adds three summary columns, which repeat the same value on every row, and
 * then adds the per-section columns.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

#pragma warning disable 1591 // all well-known result generators follow the same rules. Only not for the subset that will not have xml
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	public class PerforationAnalysisTubingResult : ResultTabularDetail
	{
		/// <summary>
		/// Each key is derived from the property picked by its lambda, so a column written under
		/// this key and the literal string its getter passes to GetStringPropertyValue or
		/// GetDoublePropertyValue must stay equal for the lookup to find it.
		/// </summary>
		public static readonly string CasingNameKey = GetPropertyName<PerforationAnalysisTubingResult>(x => x.CasingName);

		public static readonly string OuterDiameterKey = GetPropertyName<PerforationAnalysisTubingResult>(x => x.OuterDiameter);

		public static readonly string WeightKey = GetPropertyName<PerforationAnalysisTubingResult>(x => x.Weight);

		public static readonly string GradeKey = GetPropertyName<PerforationAnalysisTubingResult>(x => x.Grade);

		public static readonly string InnerDiameterKey = GetPropertyName<PerforationAnalysisTubingResult>(x => x.InnerDiameter);

		public static readonly string TubularPositionKey = GetPropertyName<PerforationAnalysisTubingResult>(x => x.TubularPosition);

		public static readonly string CasingStandOffKey = GetPropertyName<PerforationAnalysisTubingResult>(x => x.CasingStandOff);

		public static readonly string AnnulusMaterialTypeKey = GetPropertyName<PerforationAnalysisTubingResult>(x => x.AnnulusMaterialType);

		public static readonly string AnnulusMaterialDensityKey = GetPropertyName<PerforationAnalysisTubingResult>(x => x.AnnulusMaterialDensity);

		public static readonly string CasingStrengthRemainingKey = GetPropertyName<PerforationAnalysisTubingResult>(x => x.CasingStrengthRemaining);

		/// <summary>
		/// The columns are the array dimensions built by the generator below, and the base class
		/// stores them.
		/// </summary>
		public PerforationAnalysisTubingResult(IEnumerable<ArrayDimension> columns)
			: base(columns)
		{
		}

		public string[] CasingName
		{
			// Reads the column stored under the same name as CasingNameKey; each getter below
			// follows the same pattern with its own name.
			get { return GetStringPropertyValue("CasingName"); }
		}

		public double[] OuterDiameter
		{
			get { return GetDoublePropertyValue("OuterDiameter"); }
		}

		public double[] Weight
		{
			get { return GetDoublePropertyValue("Weight"); }
		}

		public string[] Grade
		{
			get { return GetStringPropertyValue("Grade"); }
		}

		public double[] InnerDiameter
		{
			get { return GetDoublePropertyValue("InnerDiameter"); }
		}

		public string[] TubularPosition
		{
			get { return GetStringPropertyValue("TubularPosition"); }
		}

		public double[] CasingStandOff
		{
			get { return GetDoublePropertyValue("CasingStandOff"); }
		}

		public string[] AnnulusMaterialType
		{
			get { return GetStringPropertyValue("AnnulusMaterialType"); }
		}

		public double[] AnnulusMaterialDensity
		{
			get { return GetDoublePropertyValue("AnnulusMaterialDensity"); }
		}

		public double[] CasingStrengthRemaining
		{
			get { return GetDoublePropertyValue("CasingStrengthRemaining"); }
		}
	}

	public class PerforationAnalysisTubingResultGenerator : TabularResultGenerator
	{
		public const string PerforationAnalsysTubingResultKey = "PerforationAnalsysTubingResult";
		/// <summary>
		/// The operation supplies the sections, the associated perforation, the depths and the
		/// borehole diameter; both fields are set only at construction.
		/// </summary>
		private readonly PerforationAnalysisOperation operation;
		private readonly IPipesimUnitsM pipesimUnitsM;
		/// <summary>
		/// Resolves the units service from ServiceDirectory, while the second constructor lets a
		/// caller supply one directly.
		/// </summary>
		public PerforationAnalysisTubingResultGenerator(PerforationAnalysisOperation operation)
			: this(operation, ServiceDirectory.GetService<IPipesimUnitsM>())
		{ }

		public PerforationAnalysisTubingResultGenerator(PerforationAnalysisOperation operation, IPipesimUnitsM pipesimUnitsM)
		{
			this.operation = operation;
			this.pipesimUnitsM = pipesimUnitsM;
		}

		protected override string ItemKey { get { return "PerforationAnalysisTubingResults"; } }

		protected override IPipesimUnitsM PipesimUnitsManaged { get { return this.pipesimUnitsM; } }

		public override IEnumerable<ArrayDimension> GenerateArrays(IResultService resultService)
		{
			var columns = new List<ArrayDimension>();

			// The sections are materialized once, so the count and every later Select read the
			// same snapshot and all columns get the same length.
			var positionedSections = this.operation.OrderedPositionedTubingSectionsExcludingOpenHole.ToArray();
			var numElements = positionedSections.Length;

			// With no sections an empty list is returned, so not even the summary columns are
			// produced.
			if (numElements == 0)
			{
				return columns;
			}

			AddColumnsFromPerforationAnalysisSummaryResult(resultService, numElements, columns);

			// String columns go through CreateStringVector, while numeric columns use
			// CreateArrayDimensionWithoutUnitConversion, so their values stay in the units the
			// sections supply.
			columns.Add(resultService.CreateStringVector(null, null, PerforationAnalysisTubingResult.CasingNameKey, null, positionedSections.Select(x => x.TubingSection.Name)));
			columns.Add(CreateArrayDimensionWithoutUnitConversion(resultService, PerforationAnalysisTubingResult.OuterDiameterKey, positionedSections.Select(x => x.TubingSection.GetOuterDiameter())));
			columns.Add(CreateArrayDimensionWithoutUnitConversion(resultService, PerforationAnalysisTubingResult.WeightKey, positionedSections.Select(x => x.TubingSection.GetWeight())));
			columns.Add(resultService.CreateStringVector(null, null, PerforationAnalysisTubingResult.GradeKey, null, positionedSections.Select(x => x.TubingSection.Grade)));
			columns.Add(CreateArrayDimensionWithoutUnitConversion(resultService, PerforationAnalysisTubingResult.InnerDiameterKey, positionedSections.Select(x => x.TubingSection.InnerDiameter)));
			columns.Add(resultService.CreateStringVector(null, null, PerforationAnalysisTubingResult.TubularPositionKey, null, positionedSections.Select(x => x.PositionType.ToString())));
			// For a section whose position type is NotPositioned, the stand-off column holds its
			// CollarOD rather than its StandOff.
			columns.Add(CreateArrayDimensionWithoutUnitConversion(resultService, PerforationAnalysisTubingResult.CasingStandOffKey, positionedSections.Select(x => x.PositionType == TubingSectionPositionType.NotPositioned ? x.CollarOD : x.StandOff)));

			// Type and density both come from SetSectionAnnulusMaterial at the operation's
			// perforation depth, which is called once per section for each of the two columns.
			columns.Add(resultService.CreateStringVector(null, null, PerforationAnalysisTubingResult.AnnulusMaterialTypeKey, null, positionedSections.Select(a => GetAnnulusMaterialType(a).ToString())));
			columns.Add(CreateArrayDimensionWithoutUnitConversion(resultService, PerforationAnalysisTubingResult.AnnulusMaterialDensityKey, positionedSections.Select(h => GetAnnulusMaterialDensity(h))));

			return columns;
		}

		private void AddColumnsFromPerforationAnalysisSummaryResult(IResultService resultService, int numElements, List<ArrayDimension> columns)
		{
			// The completion name is an empty string when the operation has no associated
			// perforation.
			var associatedPerforationName = this.operation.AssociatedPerforation != null
				? this.operation.AssociatedPerforation.Name
				: string.Empty;

			// Without an associated perforation the depth falls back to PerforationDepth;
			// otherwise it comes from CompletionDepth().
			var completionDepth = this.operation.AssociatedPerforation == null ? this.operation.PerforationDepth : this.operation.CompletionDepth();

			var boreholeDiameter = this.operation.BoreholeDiameter;

			var completionNames = new List<string>();
			var completionDepths = new List<double>();
			var boreholeDiameters = new List<double>();

			// The same three values are repeated numElements times, so with 3 sections each
			// summary column holds three identical entries and lines up with the section columns.
			for (int i = 0; i < numElements; i++)
			{
				completionNames.Add(associatedPerforationName);
				completionDepths.Add(completionDepth);
				boreholeDiameters.Add(boreholeDiameter);
			}

			columns.Add(resultService.CreateStringVector(null, null, PerforationAnalysisSummaryResult.CompletionNameKey, null, completionNames));
			columns.Add(this.CreateArrayDimensionWithoutUnitConversion(resultService, PerforationAnalysisSummaryResult.CompletionDepthKey, completionDepths));
			columns.Add(this.CreateArrayDimensionWithoutUnitConversion(resultService, PerforationAnalysisSummaryResult.BoreholeDiameterKey, boreholeDiameters));
		}

		private AnnulusMaterialType GetAnnulusMaterialType(PositionedTubingSection positionedSection)
		{
			// Item1 of the pair returned for the perforation depth is the annulus material type.
			return positionedSection.SetSectionAnnulusMaterial(this.operation.PerforationDepth).Item1;
		}

		private double GetAnnulusMaterialDensity(PositionedTubingSection positionedSection)
		{
			// Item2 of the same pair is the annulus material density.
			return positionedSection.SetSectionAnnulusMaterial(this.operation.PerforationDepth).Item2;
		}
	}
}
#pragma warning restore 1591
