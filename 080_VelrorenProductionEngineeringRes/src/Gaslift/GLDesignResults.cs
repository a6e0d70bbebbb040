/*
 * Holds the results of a gas lift design run as parallel arrays: pressure, temperature and
 * gradient profiles paired with their depths, plus per-valve values indexed by valve. The
 * constructor turns numeric valve status codes into display labels and sets SuccessfulRun to true.
 * Callers fill the other properties through their setters. CutBeyondWellhead and
 * CutEqualValuesAtEnd then trim the tubing pressure and temperature profiles in place by replacing
 * the property arrays with shorter copies. The static GetValueFromResult overloads read one entry
 * from any of these arrays, giving a fallback value instead of failing when the array is null or
 * too short.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public class GLDesignResults
    {
        public GLDesignResults(double[] valveOpenCloseStatus)
        {
            // ConvertOpenCloseStatus is a lazy iterator, so ToArray runs it here once. A null
            // input gives an empty array rather than null, and each label keeps the index of its
            // input code.
            ValveOpenCloseStatus = ConvertOpenCloseStatus(valveOpenCloseStatus).ToArray();
            SuccessfulRun = true;
        }

        /// <summary>
        /// Each status is truncated toward zero before the switch, so 2.7 becomes 2 and gives the
        /// submerge label, while -0.5 becomes 0 and gives the open label. Any code other than 0 to
        /// 3, such as 4 or -1, falls back to the close label.
        /// </summary>
        private IEnumerable<string> ConvertOpenCloseStatus(double[] valveOpenCloseStatus)
        {
            if (valveOpenCloseStatus == null)
            {
                yield break;
            }

            foreach (double status in valveOpenCloseStatus)
            {
                switch ((int)status)
                {
                    case 0: yield return CoreStrings.ValveOpen_Label; break;
                    case 1: yield return CoreStrings.ValveClose_Label; break;
                    case 2: yield return CoreStrings.ValveSubmerge_Label; break;
                    case 3: yield return CoreStrings.ValvePartiallyOpen_Label; break;
                    default: yield return CoreStrings.ValveClose_Label; break;
                }
            }
        }

        public double[] InjectionPressure { get; set; }
        public double[] InjectionPressureDepth { get; set; }
        public double[] ProductionPressure { get; set; }
        public double[] TubingPressureDepth { get; set; }
        public double[] KickoffPressure { get; set; }
        public double[] KickoffPressureDepth { get; set; }
        public double[] LiquidLevelPressure { get; set; }
        public double[] LiquidLevelPressureDepth { get; set; }
        public double[] GradientLinesPressure { get; set; }
        public double[] GradientLinesDepth { get; set; }
        public double[] GradientLinesPressurePpMax { get; set; }
        public double[] GradientLinesDepthPpMax { get; set; }
        public double[] InjectionTemperature { get; set; }
        public double[] InjectionTemperatureDepth { get; set; }
        public double[] TubingTemperature { get; set; }
        public double[] TubingTemperatureDepth { get; set; }
        public double[] AmbientTemperature { get; set; }
        public double[] AmbientTemperatureDepth { get; set; }
        public bool SuccessfulRun { get; set; }
        public bool UseValveClosingPressureForGradientPPO { get; set; }
        public bool KickoffPressureRequired { get; set; }
        public double DeepestInjectionPoint { get; set; }
        public double ReservoirPressure { get; set; }
        public double InjectionGasPressure { get; set; }
        public double InjectionGasRate { get; set; }
        public double ProductionRate { get; set; }
        public DesignMethodType DesignMethod { get; set; }

        public double[] ValveTVD { get; set; }
        public double[] ValveMD { get; set; }
        public double[] ValveId { get; set; }
        public double[] ValvePtro { get; set; }
        public double[] ValvePtrd { get; set; }
        public double[] ValveOpeningPressure { get; set; }
        public double[] ValveClosingPressure { get; set; }
        public double[] ValveSurfaceOpeningPressure { get; set; }
        public double[] ValveSurfaceClosingPressure { get; set; }
        public double[] ValveTemperature { get; set; }
        public double[] ValveAmbientTemperature { get; set; }
        public double[] ValveInjectionTemperature { get; set; }
        public double[] ValveProductionTemperature { get; set; }
        public double[] ValveOperatingPressure { get; set; }
        public double[] ValveInjectionPressure { get; set; }
        public double[] ValveProductionPressure { get; set; }
        public double[] ValveGasRateNoThrottling { get; set; }
        public double[] ValveActualUnloadingGasInjectionRateArray { get; set; }
        public double[] ValveActualUnloadingLiquidRateArray { get; set; }
        /// <summary>
        /// Display labels from CoreStrings, built from the numeric codes passed to the constructor,
        /// not raw status values.
        /// </summary>
        public string[] ValveOpenCloseStatus { get; set; }
        public double[] ValvePtoMinTVD { get; set; }
        public double[] ValvePtoMinPressure { get; set; }
        public double[] ValvePtoMaxTVD { get; set; }
        public double[] ValvePtoMaxPressure { get; set; }
        public string[] ValveSeries { get; set; }
        public string[] ValveManufacturer {get; set; }

        public double[] ValveSize { get; set; }

        public double[] ValveSpringPressure { get; set; }

        public double[] ValveDomePressure { get; set; }

        public string ValveType { get; set; }
        public bool IsVpc { get; set; }

        /// <summary>
        /// Wellhead depth
        /// </summary>
        public double WellheadDepth { get; set; }

        public OperatingValvesType OperatingValveType { get; set; }

        public bool HasReportResults { get; set; }

        /// <summary>
        /// Makes sure that production pressure and tubing temperature profile start at the wellhead.
        /// If the design task contains only one segment, the last survey point is somewhere at the
        /// middle of the well so wellhead cannot be seen at the plot.
        /// </summary>
        public void CutBeyondWellhead()
        {
            // When no depth matches the wellhead, or either pressure array is null, the helper
            // hands back the same array references, so these assignments change nothing.
            var tuple = CutBeyondWellHead(TubingPressureDepth, ProductionPressure, TubingTemperatureDepth, TubingTemperature);
            TubingPressureDepth = tuple.Item1;
            ProductionPressure = tuple.Item2;
            TubingTemperatureDepth = tuple.Item3;
            TubingTemperature = tuple.Item4;
        }

        /// <summary>
        /// Removes repeated depth values from the end of profiles
        /// </summary>
        public void CutEqualValuesAtEnd()
        {
            // Pressure and temperature profiles are trimmed separately, because each has its own
            // depth array and may lose a different number of trailing points.
            var tuple = CutEqualValuesFromEnd(TubingPressureDepth, ProductionPressure);
            TubingPressureDepth = tuple.Item1;
            ProductionPressure = tuple.Item2;

            tuple = CutEqualValuesFromEnd(TubingTemperatureDepth, TubingTemperature);
            TubingTemperatureDepth = tuple.Item1;
            TubingTemperature = tuple.Item2;
        }

        /// <summary>
        /// Only the upper bound is checked, so the index must be non-negative. With a null array,
        /// or an index at or past Count, the result is NaN rather than an exception.
        /// </summary>
        public static double GetValueFromResult(IReadOnlyList<double> array, int index)
        {
            if (array != null && array.Count > index)
            {
                return array[index];
            }

            return double.NaN;
        }

        /// <summary>
        /// This is the string counterpart of the overload above. A missing entry gives string.Empty
        /// instead of NaN.
        /// </summary>
        public static string GetValueFromResult(IReadOnlyList<string> array, int index)
        {
            if (array != null && array.Count > index)
            {
                return array[index];
            }

            return string.Empty;
        }

        private Tuple<double[], double[], double[], double[]> CutBeyondWellHead(double[] a1, double[] a2, double[] a3,
            double[] a4)
        {
            Tuple<double[], double[], double[], double[]> tuple = new Tuple<double[], double[], double[], double[]>(a1, a2, a3, a4);
            // Only a1 and a2 are checked for null. a3 and a4 must be non-null and at least as long
            // as a1, or the Array.Copy calls below throw.
            if (a1 == null || a2 == null)
            {
                return tuple;
            }
            int l = a1.Length;
            int indexOfWellhead = -1;
            // The loop does not stop at the first match, so the last depth within 0.01 of
            // WellheadDepth sets the cut point.
            for (int i = 0; i < l; i++)
            {
                double distanceFromWhd = System.Math.Abs(a1[i] - WellheadDepth);
                if (distanceFromWhd < 0.01)
                {
                    indexOfWellhead = i;
                }
            }

            if (indexOfWellhead < 0)
            {
                return tuple;
            }
            // Everything before the wellhead index is dropped and everything from it to the end is
            // kept. For example, with five points and a match at index 1, cutL is 4 and elements 1
            // to 4 are copied into each new array.
            int cutL = l - indexOfWellhead;
            double[] cutDepths = new double[cutL];
            double[] cutPressures = new double[cutL];
            double[] cutDepthsT = new double[cutL];
            double[] cutTemperatures = new double[cutL];
            // The same start and length are used for all four arrays, so each depth stays aligned
            // with its pressure or temperature value.
            System.Array.Copy(a1, indexOfWellhead, cutDepths, 0, cutL);
            System.Array.Copy(a2, indexOfWellhead, cutPressures, 0, cutL);
            System.Array.Copy(a3, indexOfWellhead, cutDepthsT, 0, cutL);
            System.Array.Copy(a4, indexOfWellhead, cutTemperatures, 0, cutL);
            Tuple<double[], double[], double[], double[]> retValue = new Tuple<double[], double[], double[], double[]>(cutDepths, cutPressures, cutDepthsT, cutTemperatures);
            return retValue;
        }

        private Tuple<double[], double[]> CutEqualValuesFromEnd(double[] a1, double[] a2)
        {
            if (a1 == null || a2 == null)
            {
                return new Tuple<double[], double[]>(a1, a2);
            }
            // idxLast starts at the final index, so the whole array is kept when the last two
            // depths differ.
            int idxLast = a1.Length - 1;
            // The loop walks back while each depth is almost equal to the one before it, moving
            // idxLast to the first point of the trailing run. For depths [0, 100, 200, 200, 200],
            // i=4 and i=3 match their neighbours, so idxLast goes to 3 and then 2. At i=2, 200
            // differs from 100, so the loop stops and three points are kept.
            for (int i = a1.Length - 1; i > 0; i--)
            {
                if (!DataHelper.AlmostEqual(a1[i], a1[i - 1]))
                {
                    break;
                }

                idxLast = i - 1;
            }

            // An empty a1 gives idxLast of -1 and two zero-length arrays. a2 must hold at least
            // idxLast + 1 values.
            double[] cutA1 = new double[idxLast + 1];
            double[] cutA2 = new double[idxLast + 1];
            System.Array.Copy(a1, 0, cutA1, 0, idxLast + 1);
            System.Array.Copy(a2, 0, cutA2, 0, idxLast + 1);
            Tuple<double[], double[]> retValue = new Tuple<double[], double[]>(cutA1, cutA2);
            return retValue;
        }
    }
}
