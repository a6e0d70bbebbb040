/*
 * Extension methods on fluids, both for flashing through the fluid-manager component and for
 * building tuning plot data. The flash helpers take field units (psia, °F) and create a temporary
 * stream that is disposed once its result exists. The plot builders work in SI (Pa, K) and convert
 * each point to field units just before flashing, then convert results back with Psi2Pa and fixed
 * scale factors. GetTuningPlotData produces model curves by flashing the fluid over a pressure
 * grid at every temperature. GetTuningInputPlotData lays the measured tuning points out into the
 * same plot types.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PipesimCSLink
{
    public static class PsFluidExtension
    {
        /// <summary>
        /// Pascals per psi; for example 14.7 psi × 6894.757 ≈ 101352.9 Pa, which is presLow in
        /// GetTuningPlotData.
        /// </summary>
        private const double Psi2Pa = 6894.75729316836;

        // DeadOilViscosityYAxisLimit is added to avoid extremly large viscosity values beyond
        // user input range that would mask more interesting curve ranges
        private const double DeadOilViscosityYAxisLimit = 0.5;

        /// <summary>
        /// Kelvin temperatures always added to the bubble-point curve on top of the caller's;
        /// 333.15 K converts to 140 °F through TemperatureToEng.
        /// </summary>
        private static readonly List<double> ExtraBubblePointTemperatures = new List<double> { 333.15, 353.15, 393.15, 413.15 };

        /// <summary>
        /// The stream is created and disposed inside this method; the flash result is returned and
        /// not disposed here.
        /// </summary>
        internal static IPsFluidStreamResult ExtFlash(this IPsFluid fluid,
            double pressure = 14.7,  // In PSIA
            double temperature = 60.0,  // In Deg F
            double enthalpy = -1e+31, // In Btu/lbm
            double flowrate = 0,
            FlowrateTypes flowrateType = FlowrateTypes.Mass,
            bool forceCalculateBubblePointPressure = false)
        {
            using (IPsFluidStream fluidStream = PsLink.CreateFluidStream())
            {
                fluidStream.Pressure = pressure;
                fluidStream.Temperature = temperature;
                // Enthalpy is assigned only when PsConstants.IsUndefined rejects the value;
                // otherwise the stream keeps whatever enthalpy it starts with.
                if (!PsConstants.IsUndefined(enthalpy))
                {
                    fluidStream.Enthalpy = enthalpy;
                }

                fluidStream.Flowrate = flowrate;
                fluidStream.FlowrateType = flowrateType;
                fluidStream.Fluid = fluid;

                IPsFluidStreamResult result = PsLink.CreateFluidManComponent().FlashStream(fluidStream);
                // The bubble-point pressure is computed on the result only on request, after the
                // flash.
                if (forceCalculateBubblePointPressure)
                {
                    result.CalculateBubblePointPressure();
                }

                return result;
            }
        }

        internal static IPsFluidStreamSimpleResult ExtFlashToSimpleResult(this IPsFluid fluid,
            double pressure = 14.7,  // In PSIA
            double temperature = 60.0,  // In Deg F
            double enthalpy = -1e+31, // In Btu/lbm
            double flowrate = 0,
            FlowrateTypes flowrateType = FlowrateTypes.Mass,
            bool forceCalculateBubblePointPressure = false)
        {
            // The full result from fluid.Flash is disposed when the using block ends; only the
            // simple result created from it is returned.
            using (IPsFluidStreamResult result = fluid.Flash(pressure, temperature, enthalpy,
                                                             flowrate, flowrateType,
                                                             forceCalculateBubblePointPressure))
            {
                return PsLink.CreateFluidManComponent().FlashStreamToSimpleResult(result);
            }
        }

        internal static double ExtFlashPTFindS(this IPsCompositionalFluid fluid, double pressure = 14.7, double temperature = 60.0)
        {
            // PT flash to entropy for a compositional fluid; ExtFlashPSFindT does the reverse,
            // finding temperature from pressure and entropy.
            PsLink.CreateFluidManComponent().fmanc_gptfs(fluid, pressure, temperature, out double entr);
            return entr;
        }

        internal static double ExtFlashPSFindT(this IPsCompositionalFluid fluid, double pressure, double entropy)
        {
            PsLink.CreateFluidManComponent().fmanc_gpsft(fluid, pressure, entropy, out double temp);
            return temp;
        }

        /// <summary>
        /// Every pressure is flashed at every temperature, so the cost is roughly temperatures ×
        /// pressures flash calls, plus extra flashes for the bubble-point and dead-oil curves when
        /// isForGas is false. Inputs and outputs are in Pa and K. The result has one plot object
        /// per property, and the per-pressure plots hold one line per temperature.
        /// </summary>
        public static List<IPsPlotData> GetTuningPlotData(this IPsFluid fluid,
            List<PsTuningDataPoint> tuningDataPoints,
            TuningLineType lineType,
            List<double> moreTemperatures = null,  // Unit K
            bool isForGas = false)
        {
            double presLow = 101352.9; // Unit Pa
            int pressurePoints = 30;
            int temperaturePoints = 30;

            var pressures = new List<double>();
            // The sorted set drops duplicate temperatures and keeps them ascending; a null
            // moreTemperatures contributes nothing.
            SortedSet<double> temperatures = new SortedSet<double>(moreTemperatures ?? Enumerable.Empty<double>());

            // Points with NaN pressure are skipped entirely, including their temperature;
            // pressures is a list, so a user pressure equal to a grid value appears twice.
            foreach (var p in tuningDataPoints.Where(x => !double.IsNaN(x.Pressure)))
            {
                pressures.Add(p.Pressure);
                temperatures.Add(p.Temperature);
            }

            double presHigh = 55158058.34534687; // Unit Pa
            double estimatedBubblePointPressure = 0;
            if (!isForGas)
            {
                // The bubble point is estimated once at 14.7 psia and the highest temperature,
                // then converted to Pa and added to the pressures unless an exactly equal value is
                // already present.
                estimatedBubblePointPressure = fluid.FlashToSimpleResult(14.7, TemperatureToEng(temperatures.Max), forceCalculateBubblePointPressure: true).FlowingBubblePointPressure * Psi2Pa;
                if (!pressures.Contains(estimatedBubblePointPressure))
                {
                    pressures.Add(estimatedBubblePointPressure);
                }
            }

            // Thirty evenly spaced pressures from presLow to presHigh inclusive: the step is
            // (55158058.35 − 101352.93) / 29 ≈ 1898507 Pa, so i = 0 gives presLow and i = 29 gives
            // presHigh.
            for (int i = 0; i < pressurePoints; i++)
            {
                double linePoint = presLow + (presHigh - presLow) / (pressurePoints - 1) * i;
                pressures.Add(linePoint);
            }

            // Sorted so every line's points run in increasing pressure, mixing user, bubble-point
            // and grid pressures.
            pressures.Sort();
            var pbData = new PsPlotData { Title = "Bubble Point", PlotType = TuningPlotType.BubblePoint };
            var rsData = new PsPlotData { Title = "Solution GOR", PlotType = TuningPlotType.SolutionGOR };
            var bofvfData = new PsPlotData { Title = "Oil FVF", PlotType = TuningPlotType.OilFVF };
            var zFactorData = new PsPlotData { Title = "Gas Z Factor", PlotType = TuningPlotType.GasZFactor };
            var gasDensityData = new PsPlotData { Title = "Gas Density", PlotType = TuningPlotType.GasDensity };
            var gasViscosityData = new PsPlotData { Title = "Gas Viscosity", PlotType = TuningPlotType.GasViscosity };
            var oilDensityData = new PsPlotData { Title = "Oil Density", PlotType = TuningPlotType.OilDensity };
            var oilViscosityData = new PsPlotData { Title = "Oil Viscosity", PlotType = TuningPlotType.OilViscosity };
            var deadOilViscosityData = new PsPlotData { Title = "Dead Oil Viscosity", PlotType = TuningPlotType.DeadOilViscosity };
            if (!isForGas)
            {
                // The dead-oil and bubble-point curves are built only for oil; their plot objects
                // still exist for gas but are left out of the returned list.
                var deadOilViscosityLine = GetDeadOilViscosityLine(fluid, lineType, temperaturePoints, presLow);
                deadOilViscosityData.Lines.Add(deadOilViscosityLine);
                var bubblePointPressureLine = GetBubblePointPressureLine(fluid, lineType, temperatures.ToList(), estimatedBubblePointPressure);
                pbData.Lines.Add(bubblePointPressureLine);
            }

            foreach (var temp in temperatures)
            {
                var lineTypeAtTemp = lineType;
                // For after-tuning curves, a temperature exactly equal to any user data point's
                // temperature, including points with NaN pressure, gets the
                // AfterTuningAtUserInputTemperature line type.
                if (lineType == TuningLineType.AfterTuning)
                {
                    if (tuningDataPoints.Select(x => x.Temperature).Contains(temp))
                    {
                        lineTypeAtTemp = TuningLineType.AfterTuningAtUserInputTemperature;
                    }
                }

                // The invariant-culture temperature text groups the seven lines built for one
                // temperature.
                string tag = temp.ToString(CultureInfo.InvariantCulture);
                var rsLine = new PsLineData { Description = lineType.ToString(), LineType = lineTypeAtTemp, GroupTag = tag, TuningTemperature = temp };
                var bofvfLine = new PsLineData { Description = lineType.ToString(), LineType = lineTypeAtTemp, GroupTag = tag, TuningTemperature = temp };
                var zFactorLine = new PsLineData { Description = lineType.ToString(), LineType = lineTypeAtTemp, GroupTag = tag, TuningTemperature = temp };
                var gasDensityLine = new PsLineData { Description = lineType.ToString(), LineType = lineTypeAtTemp, GroupTag = tag, TuningTemperature = temp };
                var gasViscosityLine = new PsLineData { Description = lineType.ToString(), LineType = lineTypeAtTemp, GroupTag = tag, TuningTemperature = temp };
                var oilDensityLine = new PsLineData { Description = lineType.ToString(), LineType = lineTypeAtTemp, GroupTag = tag, TuningTemperature = temp };
                var oilViscosityLine = new PsLineData { Description = lineType.ToString(), LineType = lineTypeAtTemp, GroupTag = tag, TuningTemperature = temp };

                foreach (var pres in pressures)
                {
                    // Pressure and temperature are converted from Pa and K to psia and °F for the
                    // flash; for example, 373.15 K becomes (100 × 1.8) + 32 = 212 °F.
                    var result = fluid.FlashToSimpleResult(PressureToEng(pres), TemperatureToEng(temp));

                    double value;
                    if (!isForGas)
                    {
                        // Each property is scaled by a fixed factor, and only positive values
                        // become points, so a line can hold fewer points than there are pressures.
                        value = result.FlowingOilSolutionGas * 0.1781076;
                        if (value > 0)
                        {
                            rsLine.Points.Add(new PsPoint { X = pres, Y = value });
                        }

                        value = result.FlowingOilFormationVolumeFactor;
                        if (value > 0)
                        {
                            bofvfLine.Points.Add(new PsPoint { X = pres, Y = value });
                        }

                        value = result.FlowingOilDensity * 16.0185;
                        if (value > 0)
                        {
                            oilDensityLine.Points.Add(new PsPoint { X = pres, Y = value });
                        }

                        value = result.FlowingOilViscosity * 0.001;
                        if (value > 0)
                        {
                            oilViscosityLine.Points.Add(new PsPoint { X = pres, Y = value });
                        }
                    }

                    // Gas properties are collected for both oil and gas fluids.
                    value = result.FlowingGasCompressibility;
                    if (value > 0)
                    {
                        zFactorLine.Points.Add(new PsPoint { X = pres, Y = value });
                    }

                    value = result.FlowingGasDensity * 16.0185;
                    if (value > 0)
                    {
                        gasDensityLine.Points.Add(new PsPoint { X = pres, Y = value });
                    }

                    value = result.FlowingGasViscosity * 0.001;
                    if (value > 0)
                    {
                        gasViscosityLine.Points.Add(new PsPoint { X = pres, Y = value });
                    }
                }

                rsData.Lines.Add(rsLine);
                bofvfData.Lines.Add(bofvfLine);
                zFactorData.Lines.Add(zFactorLine);
                gasDensityData.Lines.Add(gasDensityLine);
                gasViscosityData.Lines.Add(gasViscosityLine);
                oilDensityData.Lines.Add(oilDensityLine);
                oilViscosityData.Lines.Add(oilViscosityLine);
            }

            // Oil plots come first and only when isForGas is false; the three gas plots are always
            // last.
            var data = new List<IPsPlotData>();
            if (!isForGas)
            {
                data.AddRange(new List<IPsPlotData> { pbData, rsData, bofvfData, oilDensityData, oilViscosityData, deadOilViscosityData });
            }

            data.AddRange(new List<IPsPlotData> { zFactorData, gasDensityData, gasViscosityData });
            return data;
        }

        /// <summary>
        /// X is temperature in K and Y the bubble-point pressure in Pa. Every temperature from the
        /// caller plus ExtraBubblePointTemperatures, ascending and without duplicates, is flashed
        /// at the estimated bubble-point pressure with bubble-point calculation forced.
        /// </summary>
        private static PsLineData GetBubblePointPressureLine(IPsFluid fluid, TuningLineType lineType, List<double> temperatures, double estimatedBubblePointPressure)
        {
            var bubblePointPressureLine = new PsLineData { Description = lineType.ToString(), LineType = lineType };
            var sortedTemperatures = new SortedSet<double>(temperatures);
            sortedTemperatures.UnionWith(ExtraBubblePointTemperatures);
            foreach (var temperature in sortedTemperatures)
            {
                var bubblePointPressure = fluid.FlashToSimpleResult(PressureToEng(estimatedBubblePointPressure), TemperatureToEng(temperature), forceCalculateBubblePointPressure: true).FlowingBubblePointPressure * Psi2Pa;
                bubblePointPressureLine.Points.Add(new PsPoint { X = temperature, Y = bubblePointPressure });
            }

            return bubblePointPressureLine;
        }

        /// <summary>
        /// Flashes at presLow over temperatures from 273.15 K in steps of 100 / temperaturePoints;
        /// with 30 points the step is about 3.33 K and the last temperature is about 369.82 K.
        /// Scaled viscosities above DeadOilViscosityYAxisLimit are skipped.
        /// </summary>
        private static PsLineData GetDeadOilViscosityLine(IPsFluid fluid, TuningLineType lineType, int temperaturePoints, double presLow)
        {
            double treeseTempLow = 273.15;
            double treeseTempHigh = 373.15;
            var deadOilViscosityLine = new PsLineData { Description = lineType.ToString(), LineType = lineType };

            for (int i = 0; i < temperaturePoints; i++)
            {
                double tempDegK = treeseTempLow + (treeseTempHigh - treeseTempLow) / temperaturePoints * i;
                var deadOilViscosity = fluid.FlashToSimpleResult(PressureToEng(presLow), TemperatureToEng(tempDegK)).FlowingDeadOilViscosity * 0.001;
                if (deadOilViscosity > DeadOilViscosityYAxisLimit)
                {
                    continue;
                }

                deadOilViscosityLine.Points.Add(
                    new PsPoint { X = tempDegK, Y = deadOilViscosity });
            }

            return deadOilViscosityLine;
        }

        /// <summary>
        /// Pa to psi, the inverse of multiplying by Psi2Pa.
        /// </summary>
        private static double PressureToEng(double pres) => pres / Psi2Pa;

        /// <summary>
        /// K to °F: for example, 333.15 K → (60 × 1.8) + 32 = 140 °F.
        /// </summary>
        private static double TemperatureToEng(double temp) => ((temp - 273.15) * 1.8) + 32.0;

        /// <summary>
        /// Builds the same plot types from the measured tuning points only, flashing just once for
        /// a bubble point. The list is filled with plot objects before their lines are added, and
        /// because it holds references, lines added later appear in it. With no point of non-NaN
        /// pressure, the plots are returned with no lines.
        /// </summary>
        public static List<IPsPlotData> GetTuningInputPlotData(this IPsFluid fluid,
            List<PsTuningDataPoint> tuningDataPoints,
            TuningLineType lineType,
            bool isForGas = false,
            bool isBubblePointNeeded = true)
        {
            var pbData = new PsPlotData { Title = "Bubble Point", PlotType = TuningPlotType.BubblePoint };
            var rsData = new PsPlotData { Title = "Solution GOR", PlotType = TuningPlotType.SolutionGOR };
            var bofvfData = new PsPlotData { Title = "Oil FVF", PlotType = TuningPlotType.OilFVF };
            var oilDensityData = new PsPlotData { Title = "Oil Density", PlotType = TuningPlotType.OilDensity };
            var zFactorData = new PsPlotData { Title = "Gas Z Factor", PlotType = TuningPlotType.GasZFactor };
            var gasViscosityData = new PsPlotData { Title = "Gas Viscosity", PlotType = TuningPlotType.GasViscosity };
            var oilViscosityData = new PsPlotData { Title = "Oil Viscosity", PlotType = TuningPlotType.OilViscosity };
            var data = new List<IPsPlotData>();

            if (!isForGas)
            {
                data.AddRange(new List<IPsPlotData> { pbData, rsData, bofvfData, oilDensityData, oilViscosityData });
            }

            data.AddRange(new List<IPsPlotData> { zFactorData, gasViscosityData });

            // The 373.15 K default is overwritten by the first point with a real pressure; when
            // none exists the method returns before using it.
            double temp = 373.15;
            var firstDataPoint = tuningDataPoints.Find(x => !double.IsNaN(x.Pressure));
            if (firstDataPoint == null)
            {
                return data;  // No data
            }
            else
            {
                temp = firstDataPoint.Temperature;
            }

            // Uses the non-short-circuit &, which gives the same result as && for these bools. The
            // single bubble point is flashed at 14.7 psia without forcing bubble-point
            // calculation.
            if (!isForGas & isBubblePointNeeded)
            {
                var bubblePoint = fluid.FlashToSimpleResult(14.7, TemperatureToEng(temp)).FlowingBubblePointPressure * Psi2Pa;
                var bubblePointLine = new PsLineData { Description = lineType.ToString(), LineType = lineType };
                bubblePointLine.Points.Add(new PsPoint { X = temp, Y = bubblePoint });
                pbData.Lines.Add(bubblePointLine);
            }

            var rsLine = new PsLineData { Description = lineType.ToString(), LineType = lineType };
            var bofvfLine = new PsLineData { Description = lineType.ToString(), LineType = lineType };
            var zFactorLine = new PsLineData { Description = lineType.ToString(), LineType = lineType };
            var oilDensityLine = new PsLineData { Description = lineType.ToString(), LineType = lineType };
            var gasViscosityLine = new PsLineData { Description = lineType.ToString(), LineType = lineType };
            var oilViscosityLine = new PsLineData { Description = lineType.ToString(), LineType = lineType };

            foreach (var point in tuningDataPoints)
            {
                // Points with zero, negative or NaN pressure are skipped; each property is then
                // added only when positive, which also drops NaN values because NaN > 0 is false.
                if (point.Pressure <= 0 || double.IsNaN(point.Pressure))
                {
                    continue;
                }

                if (!isForGas)
                {
                    if (point.GOR > 0)
                    {
                        rsLine.Points.Add(new PsPoint { X = point.Pressure, Y = point.GOR });
                    }

                    if (point.OilFVF > 0)
                    {
                        bofvfLine.Points.Add(new PsPoint { X = point.Pressure, Y = point.OilFVF });
                    }

                    if (point.OilDensity > 0)
                    {
                        oilDensityLine.Points.Add(new PsPoint { X = point.Pressure, Y = point.OilDensity });
                    }

                    if (point.OilViscosity > 0)
                    {
                        oilViscosityLine.Points.Add(new PsPoint { X = point.Pressure, Y = point.OilViscosity });
                    }
                }

                if (point.GasZFactor > 0)
                {
                    zFactorLine.Points.Add(new PsPoint { X = point.Pressure, Y = point.GasZFactor });
                }

                if (point.GasViscosity > 0)
                {
                    gasViscosityLine.Points.Add(new PsPoint { X = point.Pressure, Y = point.GasViscosity });
                }
            }

            // The lines are attached after the loop even when empty, so each of these plots gets
            // exactly one line; the bubble-point plot gets one only when it was computed above.
            rsData.Lines.Add(rsLine);
            bofvfData.Lines.Add(bofvfLine);
            oilDensityData.Lines.Add(oilDensityLine);
            oilViscosityData.Lines.Add(oilViscosityLine);
            zFactorData.Lines.Add(zFactorLine);
            gasViscosityData.Lines.Add(gasViscosityLine);

            return data;
        }
    }
}
