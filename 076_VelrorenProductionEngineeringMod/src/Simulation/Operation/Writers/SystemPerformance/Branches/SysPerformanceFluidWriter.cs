/*
 * Builds the text block that defines, overrides and selects a fluid for one operation's system
 * performance case. GetFluidLines first decides whether a new local fluid is needed. That happens
 * when the operation or source asks for phase ratios or overrides, or when a sensitivity keyword
 * has a value. It then writes an optional begin line and a use line, ratio and gas rate values
 * when the fluid allows overrides, and closing end lines. Ratio values come from sensitivity
 * keywords on the named source when set, otherwise from the phase ratios the operation selects.
 * Each value is written as keyword, equals sign and a number formatted against a dependent rate
 * variable from the static maps.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Keywords = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.Keywords;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    /// <summary>
    /// Represents writer that writes fluid data for system performance case
    /// </summary>
    public class SysPerformanceFluidWriter
    {
        /// <summary>
        /// When true, a use line is written even when no local fluid is begun. After an end line, a
        /// further use line naming the saved fluid name follows.
        /// </summary>
        private readonly bool _addUseLineAfterLocalFluid;

        /// <summary>
        /// Saved fluid name
        /// </summary>
        private readonly string _fluidName;
        /// <summary>
        /// Gas rate keywords that GetRateLine queries on the named source, each mapped to the rate
        /// variable name passed to EngineHelper.Format for its value.
        /// </summary>
        private static readonly Dictionary<string, string> GasProductionDependentRateVariables = new Dictionary<string, string>
        {
            { Keywords.GasRateMain, "Qspv" },
            { Keywords.GasRateField, "Qfps" },
            { Keywords.GasRateStandard, "Qsnd" },
        };

        /// <summary>
        /// Initializes an instance of the <see cref="SysPerformanceFluidWriter"/> class
        /// </summary>
        /// <param name="fluidName">Fluid name</param>
        public SysPerformanceFluidWriter(string fluidName, bool addUseLineAfterLocalFluid)
        {
            _fluidName = fluidName;
            _addUseLineAfterLocalFluid = addUseLineAfterLocalFluid;
        }

        private string FluidName => _fluidName;

        private bool AddUseLineAfterLocalFluid => _addUseLineAfterLocalFluid;

        /// <summary>
        /// Gets fluid streams lines
        /// </summary>
        /// <param name="operation">Operation</param>
        /// <param name="phaseRatio">Phase Ratio</param>
        /// <param name="fluid">Fluid</param>
        /// <returns>Fluid streams lines</returns>
        
        public string GetFluidLines(
            Velroren.Production.Engineering.Model.StandardDomain.Operation operation, FluidPhaseRatios phaseRatio, Fluid fluid,
            IOverrideFluidSource fluidSource)
        {
            if (fluid == null)
            {
                return string.Empty;
            }

            // The out tuples are (null, null) whenever the call returns false, and they are read
            // only when it returns true.
            var phaseRatioSensitively = GetPhaseRatioLine(operation, phaseRatio, fluidSource, out var GorSensitively, out var WgrSensitivity);
            var rateSensitivly = GetRateLine(operation, fluidSource, out var rateLine);
            // Any one of these four conditions frames the output in begin and end lines. For an
            // operation that is not a SystemPerformanceOperation the phase ratio check always
            // returns true, so such operations always get a new local fluid.
            var newFluid = operation.UsePhaseRatio || fluidSource.UseFluidOverrides ||
                           phaseRatioSensitively ||
                           rateSensitivly;
            var fluidLine = new StringBuilder();
            fluidLine.Append(GetLocalFluidLine(fluid, newFluid));
            // A fluid that forbids overrides still gets the begin, use and end framing decided
            // above, but no ratio or rate values.
            if (!fluid.AllowOverride())
            {
                return AddEndAndUuseLines(fluidLine, fluid, newFluid);
            }
            if (phaseRatioSensitively)
            {
                // Inside the rate main block the water ratio fragment is written before the gas
                // ratio fragment, and either may be empty.
                var gor = GetValueLine(GorSensitively, WgrSensitivity, fluid.FluidModelType);
                fluidLine.AppendLine(gor);
            }

            if (rateSensitivly)
            {
                fluidLine.AppendLine(rateLine);
            }

            return AddEndAndUuseLines(fluidLine, fluid, newFluid);
        }

        private string GetValueLine(
            (string gasResKey, object gasResValue) gorSensitively,
            (string waterKey, object waterValue) wgrSensitivity,
            FluidMode fluidType)
        {
            var gasLine = GetLineFromSensitivity(gorSensitively, GorDependentRateVariables);
            var waterLine = GetLineFromSensitivity(wgrSensitivity, WgrDependentRateVariables);
            var result = FluidExtensions.GetRateMainCode(fluidType)  + Keywords.RateMain + waterLine + gasLine +
                         Keywords.DontClearRateMain;
            return result;
        }

        /// <summary>
        /// Succeeds only for a SystemPerformanceOperation whose source is a NamedItem with at least
        /// one non-null gas rate keyword value. The string starts with the GasRateMain keyword text
        /// as the aggregate seed, then appends one keyword=value fragment per found keyword in
        /// dictionary enumeration order. For example, if only GasRateField is set, data is the
        /// GasRateMain text, then GasRateField, Equal and the value formatted with "Qfps".
        /// </summary>
        private bool GetRateLine(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IOverrideFluidSource fluidSource, out string data)
        {
            
            
            data = string.Empty;
            if (!(operation is SystemPerformanceOperation sysOperation ) || !(fluidSource is NamedItem namedItem))
            {
                return false;
            }

            var final = new List<(string resKeyword, object resvalue)>();
            foreach (var resKeyword in GasProductionDependentRateVariables.Keys)
            {
                var keywordValue = operation.GetKeywordValue(namedItem, resKeyword);
                if (keywordValue == null) continue;
                final.Add((resKeyword, keywordValue));
            }
            if (!final.Any()) return false;

            var accumulator = Keywords.GasRateMain;
            data = final.Aggregate(accumulator,
                ((string current, (string resKeyword, object resvalue) sensitivity) => current + GetLineFromSensitivity(sensitivity,
                    GasProductionDependentRateVariables)));
            return true;
            

        }

        /// <summary>
        /// A null value or a NaN double gives an empty fragment, so a sensitivity can count as
        /// present yet write nothing. Doubles go through EngineHelper.Format with the rate variable
        /// looked up by keyword, which is null when the keyword is not in the map. Any other type
        /// goes through string.Format with the absolute result format.
        /// </summary>
        private static string GetLineFromSensitivity(
            (string resKeyword, object resvalue) sensitivity,
            Dictionary<string, string> rateDependentVariables)
        {
            if (sensitivity.resvalue == null)
            {
                return string.Empty;
            }

            string numberStr;
            if (sensitivity.resvalue is double value)
            {
                if (double.IsNaN(value))
                {
                    return string.Empty;
                }

                rateDependentVariables.TryGetValue(sensitivity.resKeyword, out var sensitivityKeyword);
                numberStr = EngineHelper.Format(Keywords.ResultFormatAbsolute, sensitivityKeyword, value);
            }
            else
            {
                numberStr = string.Format(Keywords.ResultFormatAbsolute, sensitivity.resvalue);
            }

            numberStr = sensitivity.resKeyword + Keywords.Equal + numberStr;
            return numberStr;
            
            


        }

        /// <summary>
        /// For a system performance operation with a named source, the first non-null sensitivity
        /// keyword from each ratio map is used. If neither map has one and neither phase ratio use
        /// nor overrides are requested, the method returns false. Other operation kinds skip
        /// sensitivities and return true, even if phaseRatio is null and both tuples stay (null,
        /// null).
        /// </summary>
        private bool GetPhaseRatioLine(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, FluidPhaseRatios phaseRatio, IOverrideFluidSource fluidSource, out (string gasResKey, object gasResValue) gasResSensitively, out (string key, object value) waterProduction)
        {
            gasResSensitively = (null, null);
            waterProduction  = (null, null);

            
            // it could be that the operation does not use
            // override or phase ration sensitivity.
            if (operation is SystemPerformanceOperation sysOperation)
            {
                if (!(fluidSource is NamedItem namedItem))
                    return false;

                var gasResSensitivity = GetPhaseRatioSensitivity(sysOperation, namedItem, GorDependentRateVariables.Keys);
                var waterSensitivity = GetPhaseRatioSensitivity(sysOperation, namedItem,  WgrDependentRateVariables.Keys);
                var needsNewFluid = operation.UsePhaseRatio || fluidSource.UseFluidOverrides;
                if (!needsNewFluid && gasResSensitivity.resvalue == null && waterSensitivity.resvalue == null)
                    return false;
                // Each side is resolved independently: a set gas ratio keyword with no water
                // keyword yields the sensitivity gas value and the phase-ratio water value.
                gasResSensitively = gasResSensitivity.resvalue != null ? gasResSensitivity : GetGasResFromPhaseRatios(phaseRatio, operation);
                waterProduction = waterSensitivity.resvalue != null ? waterSensitivity : GetWaterAndGasFromPhaseRatios(phaseRatio, operation);
                return true;
            }

            gasResSensitively = GetGasResFromPhaseRatios(phaseRatio, operation);
            waterProduction = GetWaterAndGasFromPhaseRatios(phaseRatio, operation);
            return true;
        }

        /// <summary>
        /// Gas ratio keywords checked for sensitivity, each mapped to the rate variable used when
        /// formatting its value.
        /// </summary>
        private static readonly Dictionary<string, string> GorDependentRateVariables = new Dictionary<string, string>
        {
            { Keywords.GLR, Keywords.Qliq },
            { Keywords.LGR, Keywords.Qgas },
            { Keywords.GOR, Keywords.Qliq },
            { Keywords.OGR, Keywords.Qgas }
        };

        /// <summary>
        /// Water ratio keywords checked for sensitivity, each mapped to the rate variable used when
        /// formatting its value.
        /// </summary>
        private static readonly Dictionary<string, string> WgrDependentRateVariables = new Dictionary<string, string>()
        {
            { Keywords.WaterCut, Keywords.Qwat },
            { Keywords.GasWaterRatio, Keywords.Qliq },
            { Keywords.WaterGasRatio, Keywords.Qgas }
        };

        /// <summary>
        /// Returns only the one gas ratio that the operation selects for this phaseRatio. A null
        /// phaseRatio or an unmatched type gives (null, null), which later writes an empty
        /// fragment.
        /// </summary>
        private static (string key, object value) GetGasResFromPhaseRatios(FluidPhaseRatios phaseRatio, Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            if (phaseRatio == null)
            {
                return (null, null);
            }

            switch (operation.GetGasOilRatioType(phaseRatio))
            {
                case GasOilRatioType.GLR:
                    return (Keywords.GLR, phaseRatio.GLR);
                case GasOilRatioType.LGR:
                    return (Keywords.LGR, phaseRatio.LGR);
                case GasOilRatioType.GOR:
                    return (Keywords.GOR, phaseRatio.GOR);
                case GasOilRatioType.OGR:
                    return (Keywords.OGR, phaseRatio.OGR);
                default:
                    return (null, null);
            }
        }
        /// <summary>
        /// As for the gas side, but WGR and GWR are written under the WaterGasRatio and
        /// GasWaterRatio keywords. A null phaseRatio or an unmatched type gives (null, null).
        /// </summary>
        private static (string key, object value) GetWaterAndGasFromPhaseRatios(FluidPhaseRatios phaseRatio, Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            if (phaseRatio == null)
            {
                return (null, null);
            }

            switch (operation.GetGasWaterRatioType(phaseRatio))
            {
                case GasWaterRatioType.WaterCut:
                    return (Keywords.WaterCut, phaseRatio.WaterCut);
                case GasWaterRatioType.WGR:
                    return (Keywords.WaterGasRatio, phaseRatio.WGR);
                case GasWaterRatioType.GWR:
                    return (Keywords.GasWaterRatio, phaseRatio.GWR);
                default:
                    return (null, null);
            }
        }

        private static (string resKeyword, object resvalue) GetPhaseRatioSensitivity(
            SystemPerformanceOperation operation, NamedItem namedItem,
            IEnumerable<string> gasRatePhaseRatios)
        {
            // FirstOrDefault on a tuple yields (null, null) when no keyword has a value, and
            // callers detect that case through the null resvalue.
            return gasRatePhaseRatios
                .Select(gasRateCode => (gasRateCode, operation.GetKeywordValue(namedItem, gasRateCode)))
                .FirstOrDefault(gasRateSensitivity => gasRateSensitivity.Item2 != null);
        }

        /// <summary>
        /// Gets local fluid line
        /// </summary>
        /// <param name="fluid">Fluid</param>
        /// <param name="includePhaseRatio">Flag to include pind using phase ratios</param>
        /// <returns>Local fluid lines</returns>
        private string GetLocalFluidLine(Fluid fluid, bool includePhaseRatio)
        {
            if (fluid == null)
            {
                return string.Empty;
            }

            // With no new fluid and the use line option off, nothing precedes the values.
            if (!includePhaseRatio && !AddUseLineAfterLocalFluid)
            {
                return string.Empty;
            }
            
            
            var newFluid = new StringBuilder();
            
            if (includePhaseRatio)
            {
                newFluid.AppendLine(FluidExtensions.GetBeginFluidLine(FluidName));
            }
            // The use line names the source fluid's own name, while the begin line carries the
            // saved name given at construction.
            newFluid.AppendLine(FluidExtensions.GetUseLine(fluid, fluid.Name));

            return newFluid.ToString();
        }

        private string AddEndAndUuseLines( StringBuilder builder, Fluid fluid, bool addEnd)
        {
            // End lines are added only under the same flag that produced the begin line, so begin
            // and end stay paired.
            if (!addEnd)
            {
                return builder.ToString();
            }
            
            var endFluidLine = BuildFluidEndLines(fluid);
            builder.Append(endFluidLine);
            return builder.ToString();
        }


        private string BuildFluidEndLines(Fluid fluid)
        {
            var newFluid = new StringBuilder();
            newFluid.AppendLine(FluidExtensions.GetEndFluidLine());
            // The blank line separates the closed fluid block from whatever follows.
            newFluid.AppendLine();
            
            if (!AddUseLineAfterLocalFluid)
            {
                return newFluid.ToString();
            }
            
            // After the block is closed, the saved name is selected with a use line.
            newFluid.AppendLine(FluidExtensions.GetUseLine(fluid, FluidName));
            return newFluid.ToString();
        }

        
    }
}
