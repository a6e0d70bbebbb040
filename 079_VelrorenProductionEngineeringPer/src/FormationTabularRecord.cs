/*
 * Exposes the formation, reservoir, completion and zone values of a perforation summary result as
 * display strings with parenthesized units, for a tabular formation view. Most getters read one
 * keyed entry through the base helpers each time they are accessed. The constructor fixes only the
 * vertical permeability choice. It reads the use-ratio flag once and picks either the ratio key or
 * the absolute key, and that choice then drives the value, the label and the unit together.
 * Reservoir permeability is formatted by FormatReservoirPerm, which chooses between scientific
 * notation and plain decimals by inspecting the text that ReservoirPermeabilityUnit returns,
 * parentheses included.
 */
namespace Velroren.Production.Engineering.PerforationAnalysis
{
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

    /// <summary>
    /// A tabular record to wrap up all text info on Formation tab, including labels and values displayed
    /// </summary>
    /// <seealso cref="Velroren.Production.Engineering.PerforationAnalysis.ResultEntityRecord" />
    public class FormationTabularRecord : ResultEntityRecord
    {
        /// <summary>
        /// Holds either the ratio key or the absolute vertical permeability key, chosen once in the
        /// constructor; the value getter and the unit getter both read it.
        /// </summary>
        private readonly string _verticalPermKey;
        /// <summary>
        /// Kept so that VerticalPermeabilityLabel matches the key chosen in the constructor.
        /// </summary>
        private readonly bool _isUsingRatio;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormationTabularRecord" /> class.
        /// Parses ResultIdent and ResultValue into specific fields defined in monitored entity
        /// </summary>
        /// <param name="resultMap">The result map.</param>
        public FormationTabularRecord(Dictionary<string, IResultValue> resultMap, ResultDataFormatter formatter)
            : base(resultMap, formatter)
        {
            // Read only here: this field is never updated, so the key, label and unit stay as
            // chosen at construction.
            _isUsingRatio = GetBoolean(PerforationAnalysisSummaryResult.UseRatioKey);
            _verticalPermKey = _isUsingRatio? PerforationAnalysisSummaryResult.KvRatioKey:PerforationAnalysisSummaryResult.KvKey;
        }

        public string RockType
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.RockTypeKey); }
        }

        public string Porosity
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.PorosityKey); }
        }

        public string PorosityUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.PorosityKey); }
        }

        public string BulkDensity
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.BulkDensityKey); }
        }

        public string BulkDensityUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.BulkDensityKey); }
        }


        public string RockStrength
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.RockStrengthKey); }
        }

        public string RockStrengthUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.RockStrengthKey); }
        }

        public string VerticalStress
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.VerticalStressKey); }
        }

        public string VerticalStressUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.VerticalStressKey); }
        }

        public string PorePressure
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.PorePressureKey); }
        }

        public string PorePressureUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.PorePressureKey); }
        }

        public string DamagedZoneThickness
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.DamagedZoneThicknessKey); }
        }

        public string DamagedZoneThicknessUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.DamagedZoneThicknessKey); }
        }

        public string BoreholeDiameter
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.BoreholeDiameterKey); }
        }

        public string BoreholeDiameterUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.BoreholeDiameterKey); }
        }

        public string CompletionName
        {
            get { return GetValueAsString(PerforationAnalysisSummaryResult.CompletionNameKey); }
        }

        public string CompletionDepth
        {
            // CompletionDepth uses plain GetValueAsString rather than the PreferInt helper used
            // for the other depths.
            get { return GetValueAsString(PerforationAnalysisSummaryResult.CompletionDepthKey); }
        }

        public string CompletionDepthUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.CompletionDepthKey); }
        }

        public string ReservoirThickness
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.ReservoirThicknessKey); }
        }

        public string ReservoirThicknessUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.ReservoirThicknessKey); }
        }

        public string ReservoirPressure
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.ReservoirPressureKey); }
        }

        public string ReservoirPressureUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.ReservoirPressureKey); }
        }

        public string ReservoirTemperature
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.ReservoirTemperatureKey); }
        }

        public string ReservoirTemperatureUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.ReservoirTemperatureKey); }
        }

        /// <summary>
        /// Formatter for ReservoirPermeability. It picks a number style from the parenthesized
        /// permeability unit text, and lowercases that text first so the matching ignores case.
        /// </summary>
        public string FormatReservoirPerm(double dValue)
        {
            // Any unit text that matches neither test below, empty text included, keeps the Field
            // style of scientific notation.
            var unitSystem = PerforationAnalysisUnitSystem.Field;
            string permeabilityUnit = ReservoirPermeabilityUnit.ToLower();
            if(permeabilityUnit.Contains("(md)"))
            {
                unitSystem = PerforationAnalysisUnitSystem.Metric;
            }
            // Tested after the (md) check, so text containing both strings ends up as Si.
            if(permeabilityUnit.Contains("(m2)"))
            {
                unitSystem = PerforationAnalysisUnitSystem.Si;
            }
            switch(unitSystem)
            {
                case PerforationAnalysisUnitSystem.Field:
                    // Scientific notation with up to two decimals: for example, 0.0125 gives
                    // 1.25E-02 and 1500 gives 1.5E+03.
                    return string.Format("{0:0.##E+00}", dValue);
                case PerforationAnalysisUnitSystem.Metric:
                case PerforationAnalysisUnitSystem.Si:
                    // Values that DataHelper.IsInteger accepts print with no decimals (250 gives
                    // 250); all others get one decimal (12.34 gives 12.3).
                    return DataHelper.IsInteger(dValue)
                        ? $"{(int)dValue}"
                        : string.Format("{0:F1}", dValue);
                default:
                    return string.Format("{0:F2}", dValue);
            }
        }

        public string ReservoirPermeability
        {
            // FormatReservoirPerm reads the unit getter again on every call it makes while
            // formatting.
            get { return GetValueAsString(PerforationAnalysisSummaryResult.ReservoirPermeabilityKey, FormatReservoirPerm); }
        }


        public string ReservoirPermeabilityUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.ReservoirPermeabilityKey); }
        }

        public string VerticalPermeability
        {
            // Formatted by the base record's FormatPerm rather than FormatReservoirPerm, so
            // vertical and reservoir permeability can print in different styles.
            get { return GetValueAsString(_verticalPermKey, FormatPerm); }
        }

        public string VerticalPermeabilityLabel
        {
            // Switches between the ratio caption and the plain vertical permeability caption,
            // using the same flag that chose _verticalPermKey.
            get { return _isUsingRatio ? CoreResourceStrings.SV_Partial_penetration_vertical_permeability_ratio : CoreStrings.VerticalPermeability; }
        }

        public string VerticalPermeabilityUnit
        {
            get { return GetUnitSymbolWithParenthesis(_verticalPermKey); }
        }

        public string ZoneTopDepth
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.ZoneTopDepthKey); }
        }

        public string ZoneTopDepthUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.ZoneTopDepthKey); }
        }

        public string ZoneBottomDepth
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.ZoneBottomDepthKey); }
        }

        public string ZoneBottomDepthUnit
        {
            get { return GetUnitSymbolWithParenthesis(PerforationAnalysisSummaryResult.ZoneBottomDepthKey); }
        }

        public string ZoneName
        {
            get { return GetValueAsString(PerforationAnalysisSummaryResult.ZoneNamehKey); }
        }

        public bool HasZone
        {
            // Read from the map on each get; the zone getters above return values whatever this
            // flag is.
            get { return GetBoolean(PerforationAnalysisSummaryResult.HasZoneKey); }
        }



    }
}
