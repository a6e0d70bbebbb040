namespace Velroren.Production.Engineering.PerforationAnalysis
{
    using System;
    using System.Collections.Generic;
    using Model.StandardDomain.Simulation.Results;

    /// <summary>
    /// Performation analysis detail table record - is target for Generic table binding for this perforation table
    /// </summary>
    public class PerforatingSystemDetailRecord : ResultTabularRecord
    {
        private readonly ResultDataFormatter dataFormatter;

        private readonly Dictionary<string, IResultVector> resultMap;

        private readonly Dictionary<string, IResultValue> scalarResultMap;

        private readonly int angleIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="PerforatingSystemDetailRecord"/> class.
        /// </summary>
        /// <param name="vectorResultMap">IResult from simulation engine.</param>
        /// <param name="scalarResultMap">Scalar results for aggregates.</param>
        /// <param name="dataFormatter">Formats data - shared with other tables and plots.</param>
        /// <param name="angleIndex">Angle index of the detail record</param>
        public PerforatingSystemDetailRecord(Dictionary<string, IResultVector> vectorResultMap, Dictionary<string, IResultValue> scalarResultMap,
            ResultDataFormatter dataFormatter, int angleIndex) :
            base(vectorResultMap, dataFormatter, angleIndex)
        {
            // The fields keep the same arguments that were passed to the base class. Vector
            // lookups here and in the base use the same map.
            this.dataFormatter = dataFormatter;
            this.scalarResultMap = scalarResultMap;
            this.resultMap = vectorResultMap;
            this.angleIndex = angleIndex;
        }

        /// <summary>
        /// Gets the number of casings.
        /// </summary>
        public int NumCasings
        {
            get
            {
                var resultKey = PerforationAnalysisHoleResult.RemainingCasingStrengthKey;
                // The casing count is taken from the length of the remaining casing strength
                // vector. It is 0 when that result is absent, and then the casing columns fall
                // back as described in the entrance hole lookups.
                if (this.resultMap.TryGetValue(resultKey, out var result))
                {
                    return result.DoubleValues?.Length ?? 0;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the phasing angle of the detail record.
        /// </summary>
        public string Angle
        {
            get
            {
                // Angles are usually whole degrees, so the prefer-int formatting avoids trailing
                // decimals.
                return this.GetValueAsStringPreferInt(PerforationAnalysisHoleResult.GunAnglesKey);
            }
        }

        /// <summary>
        /// Gets the phasing angle units.
        /// </summary>
        public string AngleUnits
        {
            get
            {
                return this.GetUnitSymbolWithParenthesis(PerforationAnalysisHoleResult.GunAnglesKey);
            }
        }


        /// <summary>
        /// Gets the center clearance value of the left table column.
        /// </summary>
        public string Clearance
        {
            get
            {
                // The format delegate reads ClearanceUnits on each call, so the digits follow the
                // unit currently displayed.
                return this.GetValueAsString(PerforationAnalysisHoleResult.ChargeClearanceKey, this.ClearanceFormat);
            }
        }

        /// <summary>
        /// Gets the center clearance units.
        /// </summary>
        public string ClearanceUnits
        {
            get
            {
                return this.GetUnitSymbolWithParenthesis(PerforationAnalysisHoleResult.ChargeClearanceKey);
            }
        }

        /// <summary>
        /// Gets the total penetration of the left table column.
        /// </summary>
        public string TotalPenetration
        {
            get
            {
                return this.GetValueAsString(PerforationAnalysisHoleResult.TotalPenetrationKey, this.TotalPenetrationFormat);
            }
        }

        /// <summary>
        /// Gets the total penetration units.
        /// </summary>
        public string TotalPenetrationUnits
        {
            get
            {
                return this.GetUnitSymbolWithParenthesis(PerforationAnalysisHoleResult.TotalPenetrationKey);
            }
        }

        /// <summary>
        /// Gets the formation penetrations of the left table column.
        /// </summary>
        public string FormationPenetration
        {
            get
            {
                return this.GetValueAsString(PerforationAnalysisHoleResult.FormationPenetrationKey, this.FormationPenetrationFormat);
            }
        }

        /// <summary>
        /// Gets the formation penetrations units.
        /// </summary>
        public string FormationPenetrationUnits
        {
            get
            {
                return this.GetUnitSymbolWithParenthesis(PerforationAnalysisHoleResult.FormationPenetrationKey);
            }
        }

        /// <summary>
        /// Gets the formation penetration diameters of the left table column.
        /// </summary>
        public string FormationPenetrationDiameter
        {
            get
            {
                return this.GetValueAsString(PerforationAnalysisHoleResult.FormationDiameterKey, this.FormationDiameterFormat);
            }
        }

        /// <summary>
        /// Gets the formation penetration diameter units.
        /// </summary>
        public string FormationPenetrationDiameterUnits
        {
            get
            {
                return this.GetUnitSymbolWithParenthesis(PerforationAnalysisHoleResult.FormationDiameterKey);
            }
        }

        /// <summary>
        /// Gets the last casing entrance hole diameter of the left table column.
        /// </summary>
        public string LastCasingEHDiameter
        {    
            get
            {
                // Delegates to the overload without arguments, which targets the last casing, not
                // a fixed casing number.
                return this.GetCasingEHDiameterAsString();
            }
        }

        /// <summary>
        /// Gets the first casing entrance hole diameter.
        /// </summary>
        public string CasingEHDiameter1
        {
            get
            {
                return this.GetCasingEHDiameterAsString(0);
            }
        }

        /// <summary>
        /// Gets the second casing entrance hole diameter.
        /// </summary>
        public string CasingEHDiameter2
        {
            get
            {
                return this.GetCasingEHDiameterAsString(1);
            }
        }

        /// <summary>
        /// Gets the third casing entrance hole diameter.
        /// </summary>
        public string CasingEHDiameter3
        {
            get
            {
                return this.GetCasingEHDiameterAsString(2);
            }
        }

        /// <summary>
        /// Gets the forth casing entrance hole diameter.
        /// </summary>
        public string CasingEHDiameter4
        {
            get
            {
                return this.GetCasingEHDiameterAsString(3);
            }
        }

        /// <summary>
        /// Gets the fifth casing entrance hole diameter.
        /// </summary>
        public string CasingEHDiameter5
        {
            get
            {
                return this.GetCasingEHDiameterAsString(4);
            }
        }

        /// <summary>
        /// Gets the sixth casing entrance hole diameter.
        /// </summary>
        public string CasingEHDiameter6
        {
            get
            {
                return this.GetCasingEHDiameterAsString(5);
            }
        }

        /// <summary>
        /// Gets the entry hole/s diameter units.
        /// </summary>
        public string CasingEHDiameterUnits
        {
            get
            {
                return this.GetUnitSymbolWithParenthesis(PerforationAnalysisHoleResult.CasingEntranceHoleDiameterKey);
            }
        }

        /// <summary>
        /// Gets the perforation tunnel area of the left table column.
        /// </summary>
        public string PerfTunnelArea
        {
            get
            {
                return this.GetValueAsString(PerforationAnalysisHoleResult.FormationTunnelAreaKey, this.TunnelAreaFormat);
            }
        }

        /// <summary>
        /// Gets the perforation tunnel area units.
        /// </summary>
        public string PerfTunnelAreaUnits
        {
            get
            {
                return this.GetUnitSymbolWithParenthesis(PerforationAnalysisHoleResult.FormationTunnelAreaKey);
            }
        }

        /// <summary>
        /// Gets the perforation tunnel volume of the left table column.
        /// </summary>
        public string PerfTunnelVolume
        {
            get
            {
                return this.GetValueAsString(PerforationAnalysisHoleResult.FormationTunnelVolumeKey, this.TunnelVolumeFormat);
            }
        }

        /// <summary>
        /// Gets the perforation tunnel volume units.
        /// </summary>
        public string PerfTunnelVolumeUnits
        {
            get
            {
                return this.GetUnitSymbolWithParenthesis(PerforationAnalysisHoleResult.FormationTunnelVolumeKey);
            }
        }

        /// <summary>
        /// Gets the average clearance value of the right table column.
        /// </summary>
        public string AverageClearance
        {
            get
            {
                return this.GetAggregateValueAsString(PerforationAnalysisGunResult.AverageChargeClearanceKey,
                    this.ClearanceFormat);
            }
        }

        /// <summary>
        /// Gets the average total penetration of the right table column.
        /// </summary>
        public string AverageTotalPenetration
        {
            get
            {
                return this.GetAggregateValueAsString(PerforationAnalysisGunResult.AverageTotalPenetrationKey,
                    this.TotalPenetrationFormat);
            }
        }

        /// <summary>
        /// Gets the average formation penetrations of the right table column.
        /// </summary>
        public string AverageFormationPenetration
        {
            get
            {
                return this.GetAggregateValueAsString(PerforationAnalysisGunResult.AverageFormationPenetrationKey,
                    this.FormationPenetrationFormat);
            }
        }

        /// <summary>
        /// Gets the average formation penetration diameters of the right table column.
        /// </summary>
        public string AverageFormationPenetrationDiameter
        {
            get
            {
                return this.GetAggregateValueAsString(PerforationAnalysisGunResult.AverageFormationDiameterKey,
                    this.FormationDiameterFormat);
            }
        }

        /// <summary>
        /// Gets the average casing entrance hole diameters of the right table column.
        /// </summary>
        public string AverageCasingEHDiameter
        {
            get
            {
                return this.GetAggregateValueAsString(PerforationAnalysisGunResult.AverageCasingEntranceHoleDiameterKey,
                    this.CasingEHFormat);
            }
        }

        /// <summary>
        /// Gets the average perforation tunnel areas of the right table column.
        /// </summary>
        public string AveragePerfTunnelArea
        {
            get
            {
                return this.GetAggregateValueAsString(PerforationAnalysisGunResult.AverageFormationTunnelAreaKey,
                    this.TunnelAreaFormat);
            }
        }

        /// <summary>
        /// Gets the average perforation tunnel volumes of the right table column.
        /// </summary>
        public string AveragePerfTunnelVolume
        {
            get
            {
                return this.GetAggregateValueAsString(PerforationAnalysisGunResult.AverageFormationTunnelVolumeKey,
                    this.TunnelVolumeFormat);
            }
        }

        /// <summary>
        /// Gets the total area open flow of the right table column.
        /// </summary>
        public string AOF
        {
            get
            {
                // No format delegate is passed, so the gun-wide flow area uses the formatter's
                // default formatting, not AOFFormat.
                return this.GetAggregateValueAsString(PerforationAnalysisGunResult.AreaOpenToFlowKey);
            }
        }

        /// <summary>
        /// Gets the area open flow units.
        /// </summary>
        public string AOFUnits
        {
            get
            {
                // The unit symbol is read from the scalar result. AOFFormat parses this same text
                // to pick its number format.
                return this.GetUnitSymbolWithParenthesisScalar(PerforationAnalysisGunResult.AreaOpenToFlowKey);
            }
        }

        /// <summary>
        /// Gets the shot density of the right table column.
        /// </summary>
        public string ShotDensity
        {
            get
            {
                return this.GetAggregateValueAsStringPreferInt(PerforationAnalysisGunResult.ShotDensityKey);
            }
        }

        /// <summary>
        /// Gets the shot density units.
        /// </summary>
        public string ShotDensityUnits
        {
            get
            {
                return this.GetUnitSymbolWithParenthesisScalar(PerforationAnalysisGunResult.ShotDensityKey);
            }
        }

        /// <summary>
        /// Gets the value as string.
        /// </summary>
        /// <param name="key">the key in the data result.</param>
        /// <param name="formatAction">The any action to format the value as string. default is null.</param>
        public string GetAggregateValueAsString(string key, Func<double, string> formatAction = null)
        {
            // Gun-wide values come from the scalar map, not from the per-angle vectors. So they
            // are the same in every row, whatever the angleIndex.
            return this.dataFormatter.GetValueInCurrentUnit(this.scalarResultMap, key, formatAction);
        }

        /// <summary>
        /// Gets the value as string. Value will be converted to unit.
        /// </summary>
        /// <param name="key">the key in the data result.</param>
        public string GetAggregateValueAsStringPreferInt(string key)
        {
            // Used for values such as shot density, which the formatter may show without decimals.
            return this.dataFormatter.GetValueInCurrentUnitPreferInt(this.scalarResultMap, key);
        }

        /// <summary>
        /// Gets the unit symbol as string with parenthesis eg. (ft) or (m).
        /// </summary>
        /// <param name="key">the key in the data result.</param>
        public string GetUnitSymbolWithParenthesisScalar(string key)
        {
            // Scalar counterpart of the base unit lookup. It is used for flow area and shot
            // density, which exist only as gun-wide results.
            return this.dataFormatter.GetCurrentUnitSymbolWithParenthesis(this.scalarResultMap, key);
        }

        /// <summary>
        /// Gets the casing entrance hole diameter as string.
        /// </summary>
        private string GetCasingEHDiameterAsString()
        {
            // Shows the entrance hole of the outermost casing, that is the casing count minus one,
            // for this record's angle.
            var casingStrengthKey = PerforationAnalysisHoleResult.RemainingCasingStrengthKey;
            var penetrationKey = PerforationAnalysisHoleResult.FormationPenetrationKey;
            var ehKey = PerforationAnalysisHoleResult.CasingEntranceHoleDiameterKey;
            // Defaults to the first casing's slot for this angle. It is replaced only when every
            // vector needed for the flat index is present.
            var lastEHIndex = this.angleIndex;

            if (this.resultMap.TryGetValue(casingStrengthKey, out var cs) && cs.DoubleValues?.Length > 0 &&
                this.resultMap.TryGetValue(penetrationKey, out var fp))
            {
                // Entrance hole values are stored flat, casing by casing, with one block per
                // casing as long as the formation penetration vector (one value per angle). For 4
                // angles and 3 casings, angle 2 on the last casing is at 2 + 4 * (3 - 1) = 10.
                var lastCsIndex = this.angleIndex + (fp.DoubleValues.Length * (cs.DoubleValues.Length - 1));
                // Only move to the last-casing slot when the vector is long enough. Otherwise this
                // keeps angleIndex, which is the first casing's value for this angle, so a short
                // vector never throws.
                if (this.resultMap.TryGetValue(ehKey, out var eh) && eh.DoubleValues.Length > lastCsIndex)
                {
                    lastEHIndex = lastCsIndex;
                }
            }

            return this.dataFormatter.GetValueInCurrentUnit(this.resultMap, PerforationAnalysisHoleResult.CasingEntranceHoleDiameterKey,
                lastEHIndex, this.CasingEHFormat);
        }

        /// <summary>
        /// Gets the casing entrance hole diameters as string.
        /// </summary>
        private string GetCasingEHDiameterAsString(int casingNr)
        {
            // casingNr is zero-based and backs the CasingEHDiameter1..6 columns, so at most six
            // casings are shown.
            var casingStrengthKey = PerforationAnalysisHoleResult.RemainingCasingStrengthKey;
            var penetrationKey = PerforationAnalysisHoleResult.FormationPenetrationKey;
            var ehKey = PerforationAnalysisHoleResult.CasingEntranceHoleDiameterKey;
            var ehIndex = this.angleIndex;

            if (this.resultMap.TryGetValue(casingStrengthKey, out var cs) && cs.DoubleValues?.Length > 0 &&
                this.resultMap.TryGetValue(penetrationKey, out var fp))
            {
                // A casing number beyond the casing count gives an empty cell, so unused casing
                // columns stay blank. This check runs only when both the strength and penetration
                // vectors exist. Without them, every casing column shows the angleIndex value.
                if(casingNr >= cs.DoubleValues.Length)
                {
                    return "";
                }

                // Same flat layout as the last-casing lookup. For 4 angles, angle 2 on casing 1
                // (zero-based) is at 2 + 4 * 1 = 6.
                var currentCsIndex = this.angleIndex + (fp.DoubleValues.Length * casingNr);
                // If the entrance hole vector is missing or too short, ehIndex stays at
                // angleIndex, and the formatter reads the first casing's slot for this angle.
                if (this.resultMap.TryGetValue(ehKey, out var eh) && eh.DoubleValues.Length > currentCsIndex)
                {
                    ehIndex = currentCsIndex;
                }
            }

            return this.dataFormatter.GetValueInCurrentUnit(this.resultMap, PerforationAnalysisHoleResult.CasingEntranceHoleDiameterKey,
                ehIndex, this.CasingEHFormat);
        }

        /// <summary>
        /// Gets the area open flow of the first total casings.
        /// </summary>
        public string AOF1
        {
            get
            {
                return this.GetAOFAsString(0);
            }
        }

        /// <summary>
        /// Gets the area open flow of the second total casings.
        /// </summary>
        public string AOF2
        {
            get
            {
                return this.GetAOFAsString(1);
            }
        }

        /// <summary>
        /// Gets the area open flow of the third total casings.
        /// </summary>
        public string AOF3
        {
            get
            {
                return this.GetAOFAsString(2);
            }
        }

        /// <summary>
        /// Gets the area open flow of the forth total casings.
        /// </summary>
        public string AOF4
        {
            get
            {
                return this.GetAOFAsString(3);
            }
        }

        /// <summary>
        /// Gets the area open flow of the fifth total casings.
        /// </summary>
        public string AOF5
        {
            get
            {
                return this.GetAOFAsString(4);
            }
        }

        /// <summary>
        /// Gets the area open flow of the sixth total casings.
        /// </summary>
        public string AOF6
        {
            get
            {
                return this.GetAOFAsString(5);
            }
        }

        /// <summary>
        /// Gets the area open flow as string.
        /// </summary>
        /// <param name="casingNr">the total casing index.</param>
        private string GetAOFAsString(int casingNr)
        {
            var resultKey = PerforationAnalysisHoleResult.AreOpenToFlowKey;
            if (this.resultMap.TryGetValue(resultKey, out var result))
            {
                // Per-casing flow area is indexed by casing number alone, not by angleIndex, so
                // every angle row shows the same values. Casings past the vector length give an
                // empty cell.
                if (result.DoubleValues.Length <= casingNr)
                {
                    return string.Empty;
                }

                return this.dataFormatter.GetValueInCurrentUnit(this.resultMap,
                    PerforationAnalysisHoleResult.AreOpenToFlowKey, casingNr, this.AOFFormat);
            }

            // An empty cell, not an error, when the result has no flow area vector.
            return string.Empty;
        }

        /// <summary>
        /// Each formatter picks the unit system by searching the displayed unit symbol text, so it
        /// re-reads the units property on every call. Formatting follows the current culture, so
        /// the decimal separator can change with the user's locale.
        /// </summary>
        private string TunnelVolumeFormat(double dValue)
        {
            var system = PerforationAnalysisUnitSystem.Field;
            var volUnits = PerfTunnelVolumeUnits.ToLower();
            // "(cm3)" does not contain "(m3)", because the character after "(" differs, so the two
            // checks cannot both match. If a symbol ever matched both, the later SI check would
            // win.
            if (volUnits.Contains("(cm3)"))
            {
                system = PerforationAnalysisUnitSystem.Metric;
            }
            // Any symbol matching neither check keeps the Field default.
            if (volUnits.Contains("(m3)"))
            {
                system = PerforationAnalysisUnitSystem.Si;
            }

            switch (system)
            {
                case PerforationAnalysisUnitSystem.Field:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Metric:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Si:
                    // Small SI volumes are shown in scientific notation, for example 0.000123 as
                    // "1.23E-04". Fixed decimals would round such values to zero.
                    return string.Format("{0:0.##E+00}", dValue);
            }
            // Reached only if the unit system enum has values other than the three handled. It
            // matches the Field format.
            return string.Format("{0:F2}", dValue);
        }

        private string TunnelAreaFormat(double dValue)
        {
            var system = PerforationAnalysisUnitSystem.Field;
            var volUnits = PerfTunnelAreaUnits.ToLower();

            // "(mm2)" does not contain "(m2)", so metric and SI stay distinct. Other symbols keep
            // the Field default.
            if (volUnits.Contains("(mm2)"))
            {
                system = PerforationAnalysisUnitSystem.Metric;
            }
            if (volUnits.Contains("(m2)"))
            {
                system = PerforationAnalysisUnitSystem.Si;
            }

            switch (system)
            {
                case PerforationAnalysisUnitSystem.Field:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Metric:
                    return string.Format("{0:F1}", dValue);
                case PerforationAnalysisUnitSystem.Si:
                    // Five decimals keep SI areas readable, for example 0.00031 m2 rather than
                    // 0.00.
                    return string.Format("{0:F5}", dValue);
            }
            return string.Format("{0:F2}", dValue);
        }

        private string CasingEHFormat(double dValue)
        {
            var system = PerforationAnalysisUnitSystem.Field;
            var volUnits = CasingEHDiameterUnits.ToLower();

            // "(mm)" does not contain "(m)", since "(m" is followed by "m", not ")". The order of
            // these two checks therefore does not matter for these symbols.
            if (volUnits.Contains("(mm)"))
            {
                system = PerforationAnalysisUnitSystem.Metric;
            }
            if (volUnits.Contains("(m)"))
            {
                system = PerforationAnalysisUnitSystem.Si;
            }

            switch (system)
            {
                case PerforationAnalysisUnitSystem.Field:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Metric:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Si:
                    // Four decimals for SI diameters, for example 0.0125 m.
                    return string.Format("{0:F4}", dValue);
            }
            return string.Format("{0:F2}", dValue);
        }

        private string FormationDiameterFormat(double dValue)
        {
            var system = PerforationAnalysisUnitSystem.Field;
            var volUnits = FormationPenetrationDiameterUnits.ToLower();

            // Same "(mm)" then "(m)" test as the other length formatters. Unmatched symbols stay
            // Field.
            if (volUnits.Contains("(mm)"))
            {
                system = PerforationAnalysisUnitSystem.Metric;
            }
            if (volUnits.Contains("(m)"))
            {
                system = PerforationAnalysisUnitSystem.Si;
            }

            switch (system)
            {
                case PerforationAnalysisUnitSystem.Field:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Metric:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Si:
                    return string.Format("{0:F4}", dValue);
            }
            return string.Format("{0:F2}", dValue);
        }

        private string FormationPenetrationFormat(double dValue)
        {
            var system = PerforationAnalysisUnitSystem.Field;
            var volUnits = FormationPenetrationUnits.ToLower();

            // Same unit test as the other length formatters. SI penetration is shown with three
            // decimals.
            if (volUnits.Contains("(mm)"))
            {
                system = PerforationAnalysisUnitSystem.Metric;
            }
            if (volUnits.Contains("(m)"))
            {
                system = PerforationAnalysisUnitSystem.Si;
            }

            switch (system)
            {
                case PerforationAnalysisUnitSystem.Field:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Metric:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Si:
                    return string.Format("{0:F3}", dValue);
            }
            return string.Format("{0:F2}", dValue);
        }

        private string TotalPenetrationFormat(double dValue)
        {
            var system = PerforationAnalysisUnitSystem.Field;
            var volUnits = TotalPenetrationUnits.ToLower();

            // Metric total penetration uses one decimal, unlike formation penetration, which uses
            // two.
            if (volUnits.Contains("(mm)"))
            {
                system = PerforationAnalysisUnitSystem.Metric;
            }
            if (volUnits.Contains("(m)"))
            {
                system = PerforationAnalysisUnitSystem.Si;
            }

            switch (system)
            {
                case PerforationAnalysisUnitSystem.Field:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Metric:
                    return string.Format("{0:F1}", dValue);
                case PerforationAnalysisUnitSystem.Si:
                    return string.Format("{0:F3}", dValue);
            }
            return string.Format("{0:F2}", dValue);
        }

        private string ClearanceFormat(double dValue)
        {
            var system = PerforationAnalysisUnitSystem.Field;
            var volUnits = ClearanceUnits.ToLower();

            // Clearance uses the same length unit test. SI clearance is shown with three decimals.
            if (volUnits.Contains("(mm)"))
            {
                system = PerforationAnalysisUnitSystem.Metric;
            }
            if (volUnits.Contains("(m)"))
            {
                system = PerforationAnalysisUnitSystem.Si;
            }

            switch (system)
            {
                case PerforationAnalysisUnitSystem.Field:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Metric:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Si:
                    return string.Format("{0:F3}", dValue);
            }
            return string.Format("{0:F2}", dValue);
        }

        private string AOFFormat(double dValue)
        {
            var system = PerforationAnalysisUnitSystem.Field;
            var volUnits = AOFUnits.ToLower();

            // "(mm2/m)" does not contain "(m2/m)", so only a true SI symbol selects scientific
            // notation.
            if (volUnits.Contains("(mm2/m)"))
            {
                system = PerforationAnalysisUnitSystem.Metric;
            }
            if (volUnits.Contains("(m2/m)"))
            {
                system = PerforationAnalysisUnitSystem.Si;
            }

            switch (system)
            {
                case PerforationAnalysisUnitSystem.Field:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Metric:
                    return string.Format("{0:F2}", dValue);
                case PerforationAnalysisUnitSystem.Si:
                    // Scientific notation, as for SI tunnel volume, so that small flow areas do
                    // not round to zero.
                    return string.Format("{0:0.##E+00}", dValue);
            }
            return string.Format("{0:F2}", dValue);
        }
    }
}
