/*
 * Exposes the formation properties of a perforation summary result as display strings, and each
 * getter reads one keyed entry from the result map through base-class helpers. Every value goes
 * through GetValueAsStringPreferInt. Each unit goes through GetUnitSymbol with the same key as its
 * value, so a value and its unit refer to the same entry. Units come back bare, unlike
 * FormationTabularRecord in this same namespace, which wraps them with
 * GetUnitSymbolWithParenthesis. The class holds no state of its own, and every get reads through
 * the base record again.
 */
namespace Velroren.Production.Engineering.PerforationAnalysis
{
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

    /// <summary>
    /// A tab record to wrap up all text info on Formation tab, including labels and values displayed
    /// </summary>
    /// <seealso cref="Velroren.Production.Engineering.PerforationAnalysis.ResultEntityRecord" />
    public class FormationRecord : ResultEntityRecord
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="FormationRecord" /> class.
        /// Parses ResultIdent and ResultValue into specific fields defined in monitored entity
        /// </summary>
        /// <param name="resultMap">The result map.</param>
        public FormationRecord(Dictionary<string, IResultValue> resultMap, ResultDataFormatter dataFormatter)
            : base(resultMap, dataFormatter)
        {
        }

        /// <summary>
        /// RockType goes through the same PreferInt helper as the numeric fields.
        /// </summary>
        public string RockType
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.RockTypeKey); }
        }



        public string Porosity
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.PorosityKey); }
        }

        /// <summary>
        /// The unit is read with the same key as Porosity and comes back without parentheses, so
        /// any bracketing is left to the caller.
        /// </summary>
        public string PorosityUnit
        {
            get { return GetUnitSymbol(PerforationAnalysisSummaryResult.PorosityKey); }
        }

        public string BulkDensity
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.BulkDensityKey); }
        }

        public string BulkDensityUnit
        {
            get { return GetUnitSymbol(PerforationAnalysisSummaryResult.BulkDensityKey); }
        }



        /// <summary>
        /// FormationFluidType has no unit property, while each of the other numeric values pairs
        /// with a Unit getter on the same key.
        /// </summary>
        public string FormationFluidType
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.FormationFluidTypeKey); }
        }


        public string RockStrength
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.RockStrengthKey); }
        }

        public string RockStrengthUnit
        {
            get { return GetUnitSymbol(PerforationAnalysisSummaryResult.RockStrengthKey); }
        }



        public string VerticalStress
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.VerticalStressKey); }
        }

        public string VerticalStressUnit
        {
            get { return GetUnitSymbol(PerforationAnalysisSummaryResult.VerticalStressKey); }
        }

        public string PorePressure
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.PorePressureKey); }
        }

        public string PorePressureUnit
        {
            get { return GetUnitSymbol(PerforationAnalysisSummaryResult.PorePressureKey); }
        }

        public string BoreholeDiameter
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.BoreholeDiameterKey); }
        }


        public string BoreholeDiameterUnit
        {
            get { return GetUnitSymbol(PerforationAnalysisSummaryResult.BoreholeDiameterKey); }
        }

        public string DamagedZoneThickness
        {
            get { return GetValueAsStringPreferInt(PerforationAnalysisSummaryResult.DamagedZoneThicknessKey); }
        }

        /// <summary>
        /// Last value and unit pair; like the others, it caches nothing and reads again on each
        /// get.
        /// </summary>
        public string DamagedZoneThicknessUnit
        {
            get { return GetUnitSymbol(PerforationAnalysisSummaryResult.DamagedZoneThicknessKey); }
        }
    }
}
