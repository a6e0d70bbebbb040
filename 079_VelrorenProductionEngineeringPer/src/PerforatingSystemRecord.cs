using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// One table row for a single perforating-gun case. String properties give display text, Double
    /// properties give the raw numbers, and Unit properties give the unit symbol in parentheses.
    /// </summary>
    public class PerforatingSystemRecord: ResultTabularRecord, INotifyPropertyChanged
    {
        private readonly int _caseNumber;
        private readonly string _dynamicSkinKey;

        // Backing field of SelectForPublish.
        private bool _selectForPublish;

        // Action to run when SelectForPublish is set to true. The parameter of the action is
        // the index in the perforating system result list, which is one less than the _caseNumber value (whose range starts from 1).
        private Action<int> _publishAction;

        /// <summary>
        /// index is the zero-based position of this case in the perforating system result list.
        /// publishAction must be non-null if SelectForPublish is ever set to true.
        /// </summary>
        public PerforatingSystemRecord(Dictionary<string, IResultVector> resultMap, ResultDataFormatter dataFormatter, int index, Action<int> publishAction)
            : base(resultMap, dataFormatter, index)
        {
            _publishAction = publishAction;
            // For example, index 0 gives case 1. SelectForPublish subtracts the 1 again, so both
            // numbers must stay in step.
            _caseNumber = index + 1; /* human case numbering */

            // Figure out what is the dynamic scale key we have to use...
            var skinSupported = GetBoolean(PerforationAnalysisSummaryResult.SkinSupportedKey);
            // The gas-well key is read only when skin is supported. Otherwise the fluid
            // dynamic-skin key is used whatever the gas-well value is.
            var isGasWell = skinSupported && GetBoolean(PerforationAnalysisSummaryResult.IsGasCompletionKeyKey);
            _dynamicSkinKey = isGasWell
                ? PerforationAnalysisGunResult.DynamicSkinGasKey
                : PerforationAnalysisGunResult.DynamicSkinFluidKey;
        }

        /// <summary>
        /// Case Number
        /// </summary>
        public int CaseNumber { get { return _caseNumber; } }

        /// <summary>
        /// The zone to which the completion case applies.
        /// </summary>
        public string CompletionName { get { return GetValueAsString(PerforationAnalysisSummaryResult.CompletionNameKey); } }

        /// <summary>
        /// Gun system 
        /// </summary>
        public string GunSystem { get { return GetValueAsString(PerforationAnalysisGunResult.GunSystemKey); } }

        /// <summary>
        /// Phasing angle
        /// </summary>
        public string PhasingAngle { get { return GetValueAsStringPreferInt(PerforationAnalysisGunResult.PhasingAngleKey); } }

        public string PhasingAngleWithUnits { get { var phasingAngle = PhasingAngle; return phasingAngle; } }

        /// <summary>
        /// Phasing angle unit
        /// </summary>
        public string PhasingAngleUnit { get { return "(degrees)"; } }

        /// <summary>
        /// Shot density
        /// </summary>
        public string ShotDensity { get { return GetValueAsString(PerforationAnalysisGunResult.ShotDensityKey); } }

        /// <summary>
        /// Numeric form of ShotDensity, read from the same result key.
        /// </summary>
        public double ShotDensityDouble { get { return GetDouble(PerforationAnalysisGunResult.ShotDensityKey); } }

        /// <summary>
        /// Shot density unit
        /// </summary>
        public string ShotDensityUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.ShotDensityKey); } }

        /// <summary>
        /// Gun Position
        /// </summary>
        public string GunPosition { get { return GetValueAsString(PerforationAnalysisGunResult.GunPositionKey); } }

        /// <summary>
        /// Stand Off
        /// </summary>
        public string StandOff { get { return GetValueAsString(PerforationAnalysisGunResult.StandOffKey); } }

        /// <summary>
        /// Stand Off Unit
        /// </summary>
        public string StandOffUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.StandOffKey); } }

        /// <summary>
        /// Total Penetration Average
        /// </summary>
        public string TotalPenAverage { get { return GetValueAsString(PerforationAnalysisGunResult.AverageTotalPenetrationKey); } }

        /// <summary>
        /// Numeric form of TotalPenAverage, read from the same result key.
        /// </summary>
        public double TotalPenAverageDouble { get { return GetDouble(PerforationAnalysisGunResult.AverageTotalPenetrationKey); } }

        /// <summary>
        /// Total Penetration Average Unit
        /// </summary>
        public string TotalPenAverageUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.AverageTotalPenetrationKey); } }

        /// <summary>
        /// Formation Penetration Average
        /// </summary>
        public string FormPenAverage { get { return GetValueAsString(PerforationAnalysisGunResult.AverageFormationPenetrationKey); } }

        /// <summary>
        /// Numeric form of FormPenAverage, read from the same result key.
        /// </summary>
        public double FormPenAverageDouble { get { return GetDouble(PerforationAnalysisGunResult.AverageFormationPenetrationKey); } }

        /// <summary>
        /// Formation Penetration Average Unit
        /// </summary>
        public string FormPenAverageUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.AverageFormationPenetrationKey); } }

        /// <summary>
        /// Formation Diameter Average
        /// </summary>
        public string FormDiaAverage { get { return GetValueAsString(PerforationAnalysisGunResult.AverageFormationDiameterKey); } }

        /// <summary>
        /// Numeric form of FormDiaAverage, read from the same result key.
        /// </summary>
        public double FormDiaAverageDouble { get { return GetDouble(PerforationAnalysisGunResult.AverageFormationDiameterKey); } }

        /// <summary>
        /// Formation Diameter Average Unit
        /// </summary>
        public string FormDiaAverageUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.AverageFormationDiameterKey); } }

        /// <summary>
        /// Entrance Hole Diameter Average
        /// </summary>
        public string EHDiaAverage { get { return GetValueAsString(PerforationAnalysisGunResult.AverageCasingEntranceHoleDiameterKey); } }

        /// <summary>
        /// Numeric form of EHDiaAverage, read from the same result key.
        /// </summary>
        public double EHDiaAverageDouble { get { return GetDouble(PerforationAnalysisGunResult.AverageCasingEntranceHoleDiameterKey); } }

        /// <summary>
        /// Entrance Hole Diameter Average Unit
        /// </summary>
        public string EHDiaAverageUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.AverageCasingEntranceHoleDiameterKey); } }

        /// <summary>
        /// Area Open To Flow
        /// </summary>
        public string AreaOpenToFlow { get { return GetValueAsString(PerforationAnalysisGunResult.AreaOpenToFlowKey); } }

        /// <summary>
        /// Area Open To Flow Unit
        /// </summary>
        public string AreaOpenToFlowUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.AreaOpenToFlowKey); } }

        // Get rid of non-variable SKIN results
        private static double? NiceSkineValue(double dValue)
        {
            // Zero, or almost zero, and NaN become null, so the skin cell stays empty instead of
            // showing 0 or NaN. A value such as 1.23456789 is shown as 1.234568.
            if (DataHelper.AlmostEqual(dValue, 0) || DataHelper.IsNaN(dValue)) return null;

            // Skin values are displayed to 6 decimals.
            return Math.Round(dValue, 6);
        }

        /// <summary>
        /// Damaged Zone Skin
        /// </summary>
        public double? DamagedZoneSkin
        {
            get
            {
                var dpd = GetDouble(PerforationAnalysisGunResult.DamagedZoneSkinKey);
                return NiceSkineValue(dpd);
            }
        }

        /// <summary>
        /// Compacted Zone Skin
        /// </summary>
        public double? CompactedZoneSkin
        {
            get
            {
                var dpd = GetDouble(PerforationAnalysisGunResult.CompactedZoneSkinKey);
                return NiceSkineValue(dpd);
            }
        }

        /// <summary>
        /// Deviation Skin, null when zero or NaN.
        /// </summary>
        public double? DeviationSkin
        {
            get
            {
                var dpd = GetDouble(PerforationAnalysisGunResult.DeviationSkinKey);
                return NiceSkineValue(dpd);
            }
        }

        /// <summary>
        /// Perforation Skin
        /// </summary>
        public double? PerforationSkin
        {
            get
            {
                var dpd = GetDouble(PerforationAnalysisGunResult.PerforationSkinKey);
                return NiceSkineValue(dpd);
            }
        }


        /// <summary>
        /// Gravel Pack Skin, null when zero or NaN.
        /// </summary>
        public double? GravelPackSkin
        {
            get
            {
                var dpd = GetDouble(PerforationAnalysisGunResult.GravelPackSkinKey);
                return NiceSkineValue(dpd);
            }
        }

        /// <summary>
        /// Frac Pack Skin, null when zero or NaN.
        /// </summary>
        public double? FracPackSkin
        {
            get
            {
                var dpd = GetDouble(PerforationAnalysisGunResult.FracPackSkinKey);
                return NiceSkineValue(dpd);
            }
        }

        /// <summary>
        /// Dynamic Skin
        /// </summary>
        public double DynamicSkin
        {
            get
            {
                // Unlike the other skins, this value is neither filtered nor rounded, so zero and
                // NaN reach the caller as they are.
                return GetDouble(_dynamicSkinKey);
            }
        }

        /// <summary>
        /// Mechanical Skin, null when zero or NaN.
        /// </summary>
        public double? MechanicalSkin
        {
            get
            {
                var dpd = GetDouble(PerforationAnalysisGunResult.MechanicalSkinKey);
                return NiceSkineValue(dpd);
            }
        }

        /// <summary>
        /// A flag for selecting this record for publish.
        /// </summary>
        public bool SelectForPublish
        {
            get
            {
                return _selectForPublish;
            }
            set
            {
                _selectForPublish = value;

                // When SelectedForPublish becomes true, call the _publishAction with this record's index in the result list.
                if (value)
                {
                    // Runs on every assignment of true, even when the flag is already true, and
                    // before PropertyChanged is raised. Assigning false never calls it. The
                    // argument is the zero-based index again: case 3 reports 2. A null
                    // publishAction throws here.
                    _publishAction(_caseNumber - 1);
                }

                // Raised on every set, even when the value has not changed, so bound views refresh
                // after each assignment.
                OnPropertyChanged(nameof(SelectForPublish));
            }
        }

        #region INotifyPropertyChanged implementation

        /// <summary>
        /// Property Changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Call this method when any property changes.
        /// </summary>
        /// <param name="property">The name of the property</param>
        protected void OnPropertyChanged(string property)
        {
            // Copy to temporary var to be thread-safe.
            var handler = PropertyChanged;
            // With no subscribers, nothing happens.
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(property));
            }
        }

        #endregion
    }
}
