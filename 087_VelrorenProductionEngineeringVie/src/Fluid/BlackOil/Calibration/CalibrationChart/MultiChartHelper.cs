/*
 * Provides static lookup tables and extension methods for the tuning plot types and line types
 * used by the calibration charts. Each table is keyed by TuningPlotType and read through the
 * dictionary indexer, so a type missing from a table throws KeyNotFoundException. The view model
 * uses OrderUpperKeys for chart order and Title for key names. It uses IsTemperatureBased,
 * IsPlotDataValid and IsExperimental to decide which plot data and lines become series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using PipesimCSLink;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration.CalibrationChart
{
    public static class MultiChartHelper
    {
        #region Order of items in the view

        /// <summary>
        /// Display positions put the oil properties (0 to 5) before the gas properties (6 to 8).
        /// OrderUpperKeys sorts by these, so BubblePoint always comes first when present.
        /// </summary>
        private static readonly Dictionary<TuningPlotType, int> _tuningPlotTypesOrderMap = new Dictionary<TuningPlotType, int>
        {
            {TuningPlotType.BubblePoint,    0},
            {TuningPlotType.SolutionGOR,            1},
            {TuningPlotType.OilFVF,         2},
            {TuningPlotType.OilDensity,     3},
            {TuningPlotType.OilViscosity,   4},
            {TuningPlotType.DeadOilViscosity, 5},

            {TuningPlotType.GasZFactor,     6},
            {TuningPlotType.GasDensity,     7},
            {TuningPlotType.GasViscosity,   8}
        };

        #endregion

        #region XAxisTitle

        /// <summary>
        /// Temperature is the x-axis for exactly the two plot types that IsTemperatureBased
        /// reports; all others are plotted against pressure.
        /// </summary>
        private static readonly Dictionary<TuningPlotType, String> _xAxisTitleMap = new Dictionary<TuningPlotType, String>
        {
            //Temp
            {TuningPlotType.BubblePoint, CoreResourceStrings.Temperature},
            {TuningPlotType.DeadOilViscosity, CoreResourceStrings.Temperature},
            //Pressure
            {TuningPlotType.SolutionGOR, CoreResourceStrings.Pressure},
            {TuningPlotType.GasDensity, CoreResourceStrings.Pressure},
            {TuningPlotType.GasViscosity, CoreResourceStrings.Pressure},
            {TuningPlotType.GasZFactor, CoreResourceStrings.Pressure},
            {TuningPlotType.OilDensity, CoreResourceStrings.Pressure},
            {TuningPlotType.OilViscosity, CoreResourceStrings.Pressure},
            {TuningPlotType.OilFVF, CoreResourceStrings.Pressure}
        };

        public static String XAxisTitle(this TuningPlotType plotType)
        {
            return _xAxisTitleMap[plotType];
        }

        #endregion

        #region YAxisTitle

        /// <summary>
        /// Several types share a y-axis title, such as Viscosity for dead oil, oil and gas
        /// viscosity.
        /// </summary>
        private static readonly Dictionary<TuningPlotType, String> _yAxisTitleMap = new Dictionary<TuningPlotType, String>
        {
            {TuningPlotType.BubblePoint, CoreStrings.Pressure},
            {TuningPlotType.DeadOilViscosity, CoreStrings.Viscosity},
            {TuningPlotType.SolutionGOR, CoreStrings.GOR},
            {TuningPlotType.GasDensity, CoreStrings.Density},
            {TuningPlotType.GasViscosity, CoreStrings.Viscosity},
            {TuningPlotType.GasZFactor, CoreStrings.GasZFactor},
            {TuningPlotType.OilDensity, CoreStrings.Density},
            {TuningPlotType.OilViscosity, CoreStrings.Viscosity},
            {TuningPlotType.OilFVF, CoreStrings.FVF}
        };

        public static String YAxisTitle(this TuningPlotType plotType)
        {
            return _yAxisTitleMap[plotType];
        }

        #endregion

        #region PlotTitle

        private static readonly Dictionary<TuningPlotType, String> _titleMap = new Dictionary<TuningPlotType, String>
        {
            {TuningPlotType.BubblePoint, CoreStrings.TuningPlotType_BubblePoint},
            {TuningPlotType.DeadOilViscosity, CoreStrings.TuningPlotType_DeadOilViscosity},
            {TuningPlotType.SolutionGOR, CoreStrings.TuningPlotType_SolutionGOR},
            {TuningPlotType.GasDensity, CoreStrings.TuningPlotType_GasDensity},
            {TuningPlotType.GasViscosity, CoreStrings.TuningPlotType_GasViscosity},
            {TuningPlotType.GasZFactor, CoreStrings.TuningPlotType_GasZFactor},
            {TuningPlotType.OilDensity, CoreStrings.TuningPlotType_OilDensity},
            {TuningPlotType.OilViscosity, CoreStrings.TuningPlotType_OilViscosity},
            {TuningPlotType.OilFVF, CoreStrings.TuningPlotType_OilFVF}
        };

        public static String Title(this TuningPlotType plotType)
        {
            return _titleMap[plotType];
        }

        #endregion

        /// <summary>
        /// Unit measurement names for the y-axis; the x-axis names come from the switch in
        /// GetMeasurements.
        /// </summary>
        private static readonly Dictionary<TuningPlotType, String> _measurementMap = new Dictionary<TuningPlotType, String>
        {
            {TuningPlotType.BubblePoint, "Pressure"},
            {TuningPlotType.SolutionGOR, "Gas_To_Liquid_Ratio"},
            {TuningPlotType.OilFVF, "Dimensionless"},
            {TuningPlotType.GasZFactor, "Dimensionless"},
            {TuningPlotType.GasDensity, "Density"},
            {TuningPlotType.GasViscosity, "Gas_Viscosity"},
            {TuningPlotType.OilDensity, "Density"},
            {TuningPlotType.OilViscosity, "Oil_Viscosity"},
            {TuningPlotType.DeadOilViscosity, "Oil_Viscosity"}
        };

        /// <summary>
        /// Example: OilFVF gives ("Pressure", "Dimensionless") and BubblePoint gives
        /// ("Temperature", "Pressure"). The temperature x-measurement goes to the same two types as
        /// IsTemperatureBased, and a value outside the nine cases throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static (String XMeasurement, String YMeasurement) GetMeasurements(this TuningPlotType PlotType)
        {
            switch (PlotType)
            {
                case TuningPlotType.BubblePoint:
                    return ("Temperature", _measurementMap[PlotType]);

                case TuningPlotType.SolutionGOR:
                    return ("Pressure", _measurementMap[PlotType]);

                case TuningPlotType.OilFVF:
                    return ("Pressure", _measurementMap[PlotType]);

                case TuningPlotType.GasDensity:
                    return ("Pressure", _measurementMap[PlotType]);

                case TuningPlotType.GasViscosity:
                    return ("Pressure", _measurementMap[PlotType]);

                case TuningPlotType.DeadOilViscosity:
                    return ("Temperature", _measurementMap[PlotType]);

                case TuningPlotType.GasZFactor:
                    return ("Pressure", _measurementMap[PlotType]);

                case TuningPlotType.OilDensity:
                    return ("Pressure", _measurementMap[PlotType]);

                case TuningPlotType.OilViscosity:
                    return ("Pressure", _measurementMap[PlotType]);

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Both after-tuning variants collapse to Tuned, while Unset and any other unlisted value
        /// throw.
        /// </summary>
        public static CalibrationTuningType ToCalibrationTuningType(this TuningLineType tuningLineType)
        {
            switch (tuningLineType)
            {
                case TuningLineType.AfterTuning:
                case TuningLineType.AfterTuningAtUserInputTemperature:
                    return CalibrationTuningType.Tuned;

                case TuningLineType.Experimental:
                    return CalibrationTuningType.Test;

                case TuningLineType.BeforeTuning:
                    return CalibrationTuningType.UnTuned;

                default:
                    throw new ArgumentOutOfRangeException(nameof(tuningLineType), tuningLineType, null);
            }
        }

        /// <summary>
        /// Order function for UpperKeys
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        public static IEnumerable<UpperValueAndName> OrderUpperKeys(this IEnumerable<UpperValueAndName> keys)
        {
            // OrderBy is stable, so keys of the same plot type keep their relative order.
            // Evaluation is deferred until the result is enumerated.
            return keys.OrderBy(k => _tuningPlotTypesOrderMap[k.TuningPlotType]);
        }

        public static bool IsLineDataValid(this IPsLineData lineData)
        {
            // A line is valid only when it has a set type and at least one point.
            return lineData.LineType != TuningLineType.Unset && lineData.Points.Count > 0;
        }

        public static bool IsTemperatureBased(this TuningPlotType plotType)
        {
            // These two plot types are drawn against temperature, so the view model gives them
            // only the default-temperature key when it is selected and keeps all their lines.
            return plotType == TuningPlotType.BubblePoint
                   || plotType == TuningPlotType.DeadOilViscosity;
        }

        public static bool IsPlotDataValid(this IPsPlotData plotData)
        {
            // A plot with no lines, or with only unset or empty lines, is invalid and is skipped
            // before series are built.
            return plotData.Lines.Any(l => l.IsLineDataValid());
        }

        /// <summary>
        /// Check if the plotData is for testData
        /// </summary>
        /// <param name="psPlotData"></param>
        /// <returns></returns>
        public static Boolean IsExperimental(this IPsPlotData psPlotData)
        {
            // All returns true for an empty line list, so a plot with no lines counts as
            // experimental. CreateChartSeries filters such plots out first through
            // IsPlotDataValid.
            return psPlotData.Lines.All(psLineData => psLineData.LineType == TuningLineType.Experimental);
        }

        public static Boolean IsBeforeTuning(this IPsPlotData psPlotData)
        {
            // Follows the same rule as IsExperimental for before-tuning lines, including returning
            // true for an empty list.
            return psPlotData.Lines.All(psLineData => psLineData.LineType == TuningLineType.BeforeTuning);
        }

        public static Boolean IsAfterTuning(this IPsPlotData psPlotData)
        {
            // Accepts lines of either after-tuning type, so a plot that mixes both still counts as
            // after tuning.
            return psPlotData.Lines.All(psLineData => psLineData.LineType == TuningLineType.AfterTuningAtUserInputTemperature || psLineData.LineType == TuningLineType.AfterTuning);
        }
    }
}
