/*
 * Presents one tubular of a perforation analysis as a row of display strings. Summary and tubing
 * fields are read by key through the base ResultTabularRecord helpers. The remaining casing
 * strength comes from each gun's hole results and is read through the stored formatter. The row
 * index sets the 1-based casing number and also selects this tubular's entry inside each gun's
 * strength vector.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    public class TubularRecord : ResultTabularRecord
    {
        /// <summary>
        /// Zero-based row position, used both for display numbering and for reverse indexing into
        /// the strength vectors.
        /// </summary>
        private int _index;
        private readonly IList<PerforationAnalysisGunResult> _gunResultArray;
        /// <summary>
        /// Kept here because the hole-result values come from the gun list rather than from
        /// resultMap, so they are formatted through this instance directly.
        /// </summary>
        private readonly ResultDataFormatter dataFormatter;
        public TubularRecord(Dictionary<string, IResultVector> resultMap, ResultDataFormatter dataFormatter, int index, IEnumerable<PerforationAnalysisGunResult> gunResultArray)
                            : base(resultMap, dataFormatter, index)
        {
            _index = index;
            // The sequence is copied once, so NumGuns and indexed gun access stay consistent for
            // the record's lifetime. A null sequence throws here.
            _gunResultArray = gunResultArray.ToList();
            this.dataFormatter = dataFormatter;
        }

        public string BoreholeDiameter { get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.BoreholeDiameterKey); } }
        /// <summary>
        /// Each Unit property reads the same key as the value property just before it.
        /// </summary>
        public string BoreholeDiameterUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.BoreholeDiameterKey); } }
        public string CompletionName { get { return GetValueAsString(PerforationAnalysisSummaryResult.CompletionNameKey); } }
        public string CompletionDepth { get { return RemoveLeadingZeroes(GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.CompletionDepthKey)); } }
        public string CompletionDepthUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.CompletionDepthKey); } }
        public string CasingName { get { return GetValueAsStringPreferInt(PerforationAnalysisTubingResult.CasingNameKey); } }
        /// <summary>
        /// Converts the zero-based index to a display number, so row 0 shows casing 1.
        /// </summary>
        public int CasingNumber { get { return _index + 1; } }
        public string OuterDiameter { get { return GetValueAsString(PerforationAnalysisTubingResult.OuterDiameterKey); } }
        public string OuterDiameterUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisTubingResult.OuterDiameterKey); } }
        public string Weight { get { return GetValueAsString(PerforationAnalysisTubingResult.WeightKey); } }
        public string WeightUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisTubingResult.WeightKey); } }
        public string Grade { get { return GetValueAsString(PerforationAnalysisTubingResult.GradeKey); } }
        public string InnerDiameter { get { return GetValueAsString(PerforationAnalysisTubingResult.InnerDiameterKey); } }
        public string InnerDiameterUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisTubingResult.InnerDiameterKey); } }
        public string TubularPosition { get { return GetValueAsString(PerforationAnalysisTubingResult.TubularPositionKey); } }
        public string StandOff { get { return GetValueAsString(PerforationAnalysisTubingResult.CasingStandOffKey);  } }
        public string StandOffUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisTubingResult.CasingStandOffKey); } }
        public string AnnulusMaterialType { get { return GetValueAsString(PerforationAnalysisTubingResult.AnnulusMaterialTypeKey); } }
        public string AnnulusMaterialDensity { get { return GetValueAsString(PerforationAnalysisTubingResult.AnnulusMaterialDensityKey); } }
        public string AnnulusMaterialDensityUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisTubingResult.AnnulusMaterialDensityKey); } }

        /// <summary>
        /// There are exactly ten fixed gun columns, so any gun past the tenth never appears. A
        /// column past NumGuns returns an empty string.
        /// </summary>
        public string RemainingCasingStrength1 { get { return GetRemainigCasingStrength(0); } }
        public string RemainingCasingStrength2 { get { return GetRemainigCasingStrength(1); } }
        public string RemainingCasingStrength3 { get { return GetRemainigCasingStrength(2); } }
        public string RemainingCasingStrength4 { get { return GetRemainigCasingStrength(3); } }
        public string RemainingCasingStrength5 { get { return GetRemainigCasingStrength(4); } }
        public string RemainingCasingStrength6 { get { return GetRemainigCasingStrength(5); } }
        public string RemainingCasingStrength7 { get { return GetRemainigCasingStrength(6); } }
        public string RemainingCasingStrength8 { get { return GetRemainigCasingStrength(7); } }
        public string RemainingCasingStrength9 { get { return GetRemainigCasingStrength(8); } }
        public string RemainingCasingStrength10 { get { return GetRemainigCasingStrength(9); } }


        /// <summary>
        /// Returns the strength of this tubular for one gun, or an empty string when the gun
        /// doesn't exist, the key is absent, the vector holds no doubles, or the vector has too few
        /// entries for this row.
        /// </summary>
        private string GetRemainigCasingStrength(int gunIndex)
        {
            if (gunIndex >= NumGuns)
            {
                return string.Empty;
            }

            var holeResultDictionary = _gunResultArray[gunIndex].HoleResults.ToDictionary();
            var remainingCasingStrengthKey = PerforationAnalysisHoleResult.RemainingCasingStrengthKey;

            if (holeResultDictionary.TryGetValue(remainingCasingStrengthKey, out IResultVector tubingResult) &&
                tubingResult.DoubleValues != null &&
                tubingResult.DoubleValues.Length > _index)
            {
                // The vector is read from its end, so tubular order is the reverse of vector
                // order. With three entries, row 0 reads position 2 and row 2 reads position 0.
                var startIndex = tubingResult.DoubleValues.Length - _index - 1;
                var value = dataFormatter.GetValueInCurrentUnit(holeResultDictionary, remainingCasingStrengthKey, startIndex);
                return value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Fixed at construction because the gun list is copied then.
        /// </summary>
        public int NumGuns
        {
            get { return _gunResultArray.Count; }
        }

        public string RemainingCasingStrengthUnit
        {
            get
            {
                // The unit is taken from the first gun only and serves all ten strength columns.
                // With no guns, First throws InvalidOperationException.
                var holeResultDictionary = _gunResultArray.First().HoleResults.ToDictionary();
                var symbol = dataFormatter.GetCurrentUnitSymbolWithParenthesis(holeResultDictionary, PerforationAnalysisHoleResult.RemainingCasingStrengthKey);
                return symbol;
            }
        }
    }
}
