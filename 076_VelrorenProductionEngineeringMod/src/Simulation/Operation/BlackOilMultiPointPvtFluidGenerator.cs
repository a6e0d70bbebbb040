/*
 * Builds a native black-oil PVT fluid from a BlackOilFluid model, tunes it against multi-point
 * calibration test data and writes the tuning points back out as text lines. The constructor
 * pushes fluid ratios, gravities, correlations, impurities, thermal data and calibration
 * correlations into a PvtBlackOilFluid and calibrates it once. Tune then sets up a tuner and its
 * controls and fits GOR, oil FVF or density, oil viscosity, gas Z-factor and gas viscosity in that
 * order. Messages from the native calls are copied into one shared ErrorReport, and most steps
 * check it before going on, so an error from an earlier step blocks later ones.
 * GenerateMultiPointCalibrationLines reads the tuning points left on the fluid, so it shows tuned
 * values only when called after Tune, and Dispose releases the native fluid and tuning results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.PVTToolboxWrapper;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Container for multi-point generation
    /// </summary>
    public class BlackOilMultiPointPvtFluidGenerator : IDisposable
    {
        // Optimization engine, only SDR-LEXICO is currently supported.
        private const string OptimizationEngineType = "SDR-LEXICO";
        /// <summary>
        /// Base accuracy set on the controls in Tune; before each property fit it is multiplied by
        /// the weighted sum of squared results in ComputeOptimizerAccuracy, so the value handed to
        /// the optimizer scales with the data of that fit.
        /// </summary>
        private const double OptimizerAccuracy = 1.0e-6;
        /// <summary>
        /// Precision and the maximum number of function calls are set once on the controls in Tune,
        /// and the per-property fits do not change them.
        /// </summary>
        private const double OptimizerPrecision = 0.0;
        private const int OptimizerMaxFunction = 100;

        /// <summary>
        /// Model the fluid was built from; read again in Tune for the calibration data, the dead
        /// oil viscosity choice and the user viscosity table, and by the log helpers for the
        /// context name.
        /// </summary>
        private readonly BlackOilFluid _bof;
        /// <summary>
        /// Native fluid that every setter, calibration and tuning call works on; it is passed by
        /// ref to the tuner methods, so those calls can replace the object held in this field.
        /// </summary>
        private PvtBlackOilFluid _pvt;
        /// <summary>
        /// Shared report for messages from native calls and from this class; ErrorOccurred on it
        /// gates most later steps, so one recorded error stops Tune and its helpers.
        /// </summary>
        private ErrorReport _rpt;
        /// <summary>
        /// Created in Tune and filled by each tuner call; LogTuningResult reads per-property
        /// results out of it by the fixed indices below.
        /// </summary>
        private BlackOilTuningResults _tuneResult;
        /// <summary>
        /// Context code stamped on every message that enters the shared report, both copied native
        /// messages and messages added directly here.
        /// </summary>
        private const int PvtModelContext = 1001;

        // indices into the tuning property results
        private const int GorTuningResultIndex = 0;
        /// <summary>
        /// These indices are read after every fit, even when the fit was skipped for lack of data;
        /// LogTuningResult then finds a null entry and logs nothing for it.
        /// </summary>
        private const int OilFvfTuningResultIndex = 1;
        private const int OilViscosityTuningResultIndex = 2;
        private const int GasZTuningResultIndex = 3;
        private const int GasViscosityTuningResultIndex = 4;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bo"></param>
        public BlackOilMultiPointPvtFluidGenerator([NotNull] BlackOilFluid bo)
        {
            // The shared report is created first because ConfigurePvt and every later setter copy
            // their messages into it, and the toolbox setup runs before the native fluid is
            // constructed. Stock tank volumes, gravities, correlations, impurities and thermal
            // data are all set before the single Calibrate at the end, so that calibration sees
            // the fluid as fully configured.
            _rpt = new ErrorReport();
            _bof = bo ?? throw new ArgumentNullException(nameof(bo));
            PVTToolboxSetup.Initialize();
            _pvt = new PvtBlackOilFluid();

            // Sets stock-tank gas, oil and water relative volumes from the model's chosen gas and
            // water ratio types; ConfigurePvt shows how each ratio type is converted into the
            // three volumes.
            ConfigurePvt(bo);
            var errorReport = new ErrorReport();
            // The same errorReport object is passed by ref to each of these setters and copied
            // into the shared report after each call.
            _pvt.SetOilAPI(bo.API, ref errorReport);
            this.TransferErrorReport(errorReport);
            _pvt.SetGasSpecificGravity(bo.GasSpecificGravity, pvtEnumGasSpecGravCondition.PVTTOOLBOX_GAS_SPEC_GRAV_COND_STP, ref errorReport);
            this.TransferErrorReport(errorReport);
            _pvt.SetWaterSpecificGravity(bo.WaterSpecificGravity, ref errorReport);
            this.TransferErrorReport(errorReport);

            // setup live oil viscosity correlation
            if (kLiveOilViscosityCorr.TryGetValue(bo.LiveOilViscosityCorr, out var pvtLiveOilViscCorr))
                _pvt.SetOilViscositySaturatedCorrelation(pvtLiveOilViscCorr);

            // setup dead oil viscosity correlation
            if (_bof.DeadOilViscosityCorr == DeadOilViscosityCorrelation.UserTable)
            {
                // default two-point coefficients for the user table correlation
                _pvt.SetOilViscosityDeadCorrelation(pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_USER);
                // The user table correlation starts with this fixed two-point power law; Tune
                // later replaces A and B with a fit through the two table points that bracket the
                // test temperature. These coefficients are set directly, without the exception
                // handling of SetDeadOilViscosityCoefficentAandB.
                double temperature1 = 200;
                double temperature2 = 60;
                double viscosity1 = 0.9020573;
                double viscosity2 = 11.90883;
                // B and A make viscosity = A·T^(−B) pass through both points, with B =
                // ln(v1/v2)/ln(T2/T1) and A = v2·T2^B. For example T1 = 200, v1 = 1, T2 = 100, v2
                // = 4 gives B = ln(0.25)/ln(0.5) = 2 and A = 4·100² = 40000, and 40000/200² = 1
                // recovers v1.
                double coefficientB = Math.Log(viscosity1 / viscosity2) / Math.Log(temperature2 / temperature1);
                double coefficientA = viscosity2 * Math.Pow(1 / temperature2, -coefficientB);
                _pvt.SetDeadOilViscosityCoefficientA(coefficientA);
                _pvt.SetDeadOilViscosityCoefficientB(coefficientB);
            }
            else if (kDeadOilViscosityCorr.TryGetValue(bo.DeadOilViscosityCorr, out var oilViscCorr))
            {
                // Reached for every mapped dead oil correlation except UserTable, which the branch
                // above takes first even though the map also contains it.
                _pvt.SetOilViscosityDeadCorrelation(oilViscCorr);
                // Of the choices that reach this branch only User2Point maps to the native user
                // correlation, so this block fits the model's own two points instead of the
                // defaults.
                if (oilViscCorr == pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_USER)
                {
                    // Temperatures and viscosities are converted to engine units before the fit,
                    // so A and B are in engine units as well.
                    Func<double, double> tConv = ModelUnitConverterFactory.ToEngineConverter(StandardDomainUnits.Temperature_C);
                    Func<double, double> visConv = ModelUnitConverterFactory.ToEngineConverter(StandardDomainUnits.Viscosity_cp);
                    double temperature1 = tConv(_bof.DeadOilTemperature1);
                    double temperature2 = tConv(_bof.DeadOilTemperature2);
                    double viscosity1 = visConv(_bof.DeadOilViscosity1);
                    double viscosity2 = visConv(_bof.DeadOilViscosity2);
                    double coefficientB = Math.Log(viscosity1 / viscosity2) / Math.Log(temperature2 / temperature1);
                    double coefficientA = viscosity2 * Math.Pow(1 / temperature2, -coefficientB);
                    // If either native setter throws, the error is recorded and the constructor
                    // returns at once, skipping the undersaturated viscosity, impurities, thermal
                    // data, calibration correlations and the final Calibrate; Tune then stops at
                    // its first error check.
                    if (!SetDeadOilViscosityCoefficentAandB(_bof.DeadOilViscosityCorr, coefficientA, coefficientB, temperature1, temperature2, viscosity1, viscosity2))
                        return;
                }
            }

            // A choice with no entry in the map leaves the undersaturated viscosity correlation as
            // the native fluid already had it.
            if (kUndersaturatedOilViscosityCorr.TryGetValue(bo.UndersaturatedOilViscosityCorr, out var undersaturatedOilViscCorr))
                _pvt.SetOilViscosityUnsaturatedCorrelation(undersaturatedOilViscCorr); // this is common above the bubble point, but this defines our bubble point model here.

            // CO2, H2S and N2 fractions are set in one call, and its messages are copied like
            // those of the other setters.
            _pvt.SetImpurities(bo.CO2Fraction, bo.H2SFraction, bo.N2Fraction, ref errorReport);
            this.TransferErrorReport(errorReport);

            // thermal
            if (DataHelper.IsNotNaN(bo.ThermalData.OilConductivity))
                _pvt.SetOilThermalConductivity(bo.ThermalData.OilConductivity);
            // Each thermal value here, as with oil conductivity just above, is passed on only when
            // it is not NaN, so a NaN leaves that property as the native fluid had it.
            if (DataHelper.IsNotNaN(bo.ThermalData.GasConductivity))
                _pvt.SetGasThermalConductivity(bo.ThermalData.GasConductivity);
            if (DataHelper.IsNotNaN(bo.ThermalData.WaterConductivity))
                _pvt.SetWaterThermalConductivity(bo.ThermalData.WaterConductivity);
            if (DataHelper.IsNotNaN(bo.ThermalData.OilHeatCapacity))
                _pvt.SetOilSpecificHeatCapacity(bo.ThermalData.OilHeatCapacity);
            if (DataHelper.IsNotNaN(bo.ThermalData.GasHeatCapacity))
                _pvt.SetGasSpecificHeatCapacity(bo.ThermalData.GasHeatCapacity);
            if (DataHelper.IsNotNaN(bo.ThermalData.WaterHeatCapacity))
                _pvt.SetWaterSpecificHeatCapacity(bo.ThermalData.WaterHeatCapacity);
            if (DataHelper.IsNotNaN(bo.ThermalData.LatentHeatOfVaporization))
                _pvt.SetSpecificLatentHeatOfVaporization(bo.ThermalData.LatentHeatOfVaporization);
            // One EnthalpyCalcMethod selects the oil, gas and water enthalpy correlations through
            // three parallel maps; a method missing from a map leaves that phase's correlation
            // unset here.
            if (kEnthalpyMethods.TryGetValue(bo.ThermalData.EnthalpyCalcMethod, out var oilEnthalpy))
                _pvt.SetOilEnthalpyCorrelation(oilEnthalpy);
            if (kEnthalpyGasMethods.TryGetValue(bo.ThermalData.EnthalpyCalcMethod, out var gasEnthalpy))
                _pvt.SetGasEnthalpyCorrelation(gasEnthalpy);
            if (kEnthalpyWaterMethods.TryGetValue(bo.ThermalData.EnthalpyCalcMethod, out var waterEnthalpy))
                _pvt.SetWaterEnthalpyCorrelation(waterEnthalpy);


            // calibration
            if (bo.CalibrationData != null)
            {
                // Calibration correlations are set only when calibration data exists; the extra
                // single-point settings are applied inside ConfigureCalibration.
                ConfigureCalibration(bo);
            }

            // Calibrate runs on the fully configured fluid and its report is merged, so
            // configuration problems already show in ErrorReport before Tune is called.
            this.TransferErrorReport(_pvt.Calibrate());
        }

        private void TransferErrorReport(ErrorReport pvtErrorReport)
        {
            // Copies every message of a native report into the shared report, keeping type, code
            // and text but replacing the context with PvtModelContext. The source report is not
            // cleared here, so passing the same object again copies whatever it still holds.
            foreach (var msg in pvtErrorReport.GetAll())
                _rpt.Add(new Message(msg.type, msg.code, PvtModelContext,
                    msg.message));
        }

        /// <summary>
        /// Provides access to the wrapped native PVT fluid.
        /// </summary>
        internal PvtBlackOilFluid PvtFluid
        {
            // Returns the field itself, the live native fluid, so anything done through it affects
            // later tuning, export and line generation here.
            get { return _pvt; }
        }

        /// <summary>
        /// serialize (assume this fluid has already been entirely calibrated
        /// </summary>
        /// <param name="errorReport"></param>
        /// <returns></returns>
        public string ExportToGfa(out ErrorReport errorReport)
        {
            // The native export fills gfaText through the ref argument; the export report goes
            // back to the caller and is not merged into the shared ErrorReport.
            string gfaText = null;
            errorReport = _pvt.ExportToGFA(ref gfaText);
            return gfaText;
        }

        /// <summary>
        /// The import replaces the fluid's state from the text; its report is returned to the
        /// caller and is not copied into the shared ErrorReport.
        /// </summary>
        public ErrorReport ImportFromGfa(string gfa)
        {
            // get back pvt structure loaded with same calibrations as were saved at export time
            var errorReport = _pvt.ImportFromGFA(gfa);
            return errorReport;
        }

        /// <summary>
        /// Errors collected while building and tuning the fluid
        /// </summary>
        public ErrorReport ErrorReport
        {
            // Holds messages from construction, Tune and the bubble point search together; it is
            // assigned only in the constructor, so recorded errors stay for the object's lifetime.
            get { return _rpt; }
        }


        /// <summary>
        /// Computes the bubble point pressure at the given temperature from a copy of the fluid
        /// </summary>
        // ReSharper disable once CyclomaticComplexity
        internal double GetBubblePointFromBubblePointOrGasOilRatio(double temperature)
        {
            // Returns 0.0 with a warning when the fluid has no gas oil ratio or the temperature is
            // NaN; Tune treats 0.0 or less as no bubble point.
            if (!_pvt.HasGasOilRatio() || DataHelper.IsNaN(temperature))
            {
                _rpt.Add(new Message(pvtEnumErrorType.PVTTOOLBOX_ERROR_WARNING, pvtEnumErrorCode.PVTTOOLBOX_ERROR_INVALID_ARGUMENTS,
                    PvtModelContext, "No gas oil ratio has been defined."));
                return 0.0;
            }


            // Fixed pressure for the single PT flash below; the value returned is the oil phase's
            // bubble point pressure from that flash, not a property at this pressure.
            double testPressure = 50000;

            // The flash runs on a separate fluid holding only gravities, stock tank volumes,
            // separator conditions and two correlations, so _pvt is not changed by it; the copy is
            // disposed when the block ends.
            using (var pvtCopy = new PvtBlackOilFluid())
            {
                var errReport = new ErrorReport();

                // transfer necessary fluid properties
                pvtCopy.SetGasSpecificGravity(_pvt.GetGasSpecificGravity(pvtEnumGasSpecGravCondition.PVTTOOLBOX_GAS_SPEC_GRAV_COND_STP), pvtEnumGasSpecGravCondition.PVTTOOLBOX_GAS_SPEC_GRAV_COND_STP, ref errReport);
                this.TransferErrorReport(errReport);
                pvtCopy.SetOilSpecificGravity(_pvt.GetOilSpecificGravity(), ref errReport);
                this.TransferErrorReport(errReport);
                // Gas and oil relative volumes are copied from the main fluid, and the water
                // volume is set to zero.
                pvtCopy.SetStockTankRelativeVolumes(_pvt.GetStockTankRelativeGasVolume(), _pvt.GetStockTankRelativeOilVolume(), 0, ref errReport);
                this.TransferErrorReport(errReport);
                // Separator conditions are fixed literals and are not read from the main fluid.
                pvtCopy.SetSeparatorConditions(101352.9, 288.706, ref errReport);
                this.TransferErrorReport(errReport);

                // Only the bubble point and gas oil ratio correlations are copied; every other
                // correlation on the copy keeps what a new fluid starts with.
                pvtCopy.SetOilBubblePointCorrelation(_pvt.GetOilBubblePointCorrelation());
                pvtCopy.SetGasOilRatioCorrelation(_pvt.GetGasOilRatioCorrelation());

                var calReport = pvtCopy.Calibrate(); // this is validating the gas oil ratio...oil api, specific gravities
                this.TransferErrorReport(calReport);
                // ErrorOccurred looks at the whole shared report, so an error recorded before this
                // method was called also makes it return 0.0.
                if (_rpt.ErrorOccurred())
                    return 0.0;

                using (var flash = new Flash())
                {
                    errReport = new ErrorReport();
                    // Flash at the fixed test pressure and the caller's temperature; its messages
                    // join the shared report.
                    var flashResult = flash.PTFlash(pvtCopy, testPressure, temperature, ref errReport);
                    this.TransferErrorReport(errReport);
                    if (_rpt.ErrorOccurred())
                        return 0.0;

                    // The bubble point is taken from the oil phase result; when the flash gives no
                    // value, 0.0 is returned below.
                    if (flashResult.GetPhase(pvtEnumPhase.PVTTOOLBOX_PHASE_OIL).BlackOilBubblePtPress.HasValue)
                        return flashResult.GetPhase(pvtEnumPhase.PVTTOOLBOX_PHASE_OIL).BlackOilBubblePtPress.Value;

                    return 0.0;
                }
            }
        }


        private void TunePvt(BlackOilTuner tuner, BlackOilTuningControls controls, List<CalibrationTestData> sortedData,
            double temperature,
            double bubblePointPressure)
        {
            // adjustGor becomes true only when the bubble point matches a data point and the fluid
            // recalibrates without error at that point's GOR; it then decides whether
            // TuneBubblePoint runs and whether the GOR regression is skipped.
            var adjustGor = false;
            // adjust bubble point for first point
            var firstPoint = sortedData.FirstOrDefault(x => System.Math.Abs(bubblePointPressure - x.Pressure) < 1.0e-10);

            // A match needs the pressures to agree within 1e-10; GetPressureFromFirstGorRiseupward
            // returns one of the data pressures, so its result matches, while a flash result
            // matches only if it equals a data pressure to that tolerance.
            if (firstPoint != null)
            {
                LogInfo("Requested calibration bubble point matched a calibration point");
                // The water ratio already on the fluid is kept while gas and oil volumes are reset
                // to the matched point's GOR per unit of oil.
                var gasWaterRatio = this._pvt.HasWaterOilRatio() ? this._pvt.GetWaterOilRatio() : 0.0;

                var errorReport = new ErrorReport();
                _pvt.SetStockTankRelativeVolumes(firstPoint.GOR, 1.0, gasWaterRatio, ref errorReport);
                this.TransferErrorReport(errorReport);
                errorReport = new ErrorReport();
                // Registers the matched point as the GOR tuning point at the test temperature.
                _pvt.SetSolutionGasOilRatioTuningPoint(firstPoint.Pressure, temperature, firstPoint.GOR, ref errorReport);
                this.TransferErrorReport(errorReport);

                // validate the current GOR
                if (!_rpt.ErrorOccurred())
                {
                    // Recalibration validates the new GOR; adjustGor records whether it added no
                    // error.
                    this.TransferErrorReport(_pvt.Calibrate());
                    adjustGor = !_rpt.ErrorOccurred();
                }
            }


            if (adjustGor)
            {
                // adjustGor comes back false only when the recalibration inside TuneBubblePoint
                // reports an error; on every other path, including when the tuning factor is
                // already within range and nothing changes, it keeps its true value.
                TuneBubblePoint(controls, temperature, firstPoint, ref adjustGor);

                // While adjustGor is still true the GOR regression is skipped and the method
                // returns, so no GOR tuning result is logged on this path.
                if (adjustGor)
                {
                    LogInfo("Could not match bubble point within tuning factor limits. Solution GOR was tuned instead");
                    return;
                }
            }

            // Reached when no data point matched the bubble point, when the matched GOR failed to
            // calibrate, or when the rescaled GOR failed to calibrate.
            LogInfo(firstPoint == null ? "{Skipping bubble point adjustment because calibration data does not include this point" : "Adjusting solution GOR");

            List<double> lProperty1 = new List<double>();
            List<double> lProperty2 = new List<double>();
            List<double> lResult = new List<double>();
            List<double> lWeight = new List<double>();

            // Only points at or below the bubble point feed the GOR fit; the bubble point itself
            // is included because the test uses <=.
            foreach (var item in sortedData)
            {
                if (item.Pressure <= bubblePointPressure)
                {
                    lProperty1.Add(item.Pressure);
                    lProperty2.Add(temperature);
                    lResult.Add(item.GOR);
                    lWeight.Add(item.Weight);
                }
            }

            // SortData drops entries with a non-positive pressure, temperature or GOR or a NaN
            // weight, and keeps the pressure order already in sortedData.
            SortData(lProperty1, lProperty2, lResult, lWeight, out var sProperty1, out var sProperty2, out var sResult, out var sWeight);

            if (sResult.Count > 0)
            {
                // The optimizer accuracy is rescaled from this fit's GOR data, replacing the value
                // set in Tune; each later fit sets it again from its own data.
                controls.SetOptimizerAccuracy(ComputeOptimizerAccuracy(OptimizerAccuracy, sWeight, sResult)); // uses GOR data only
                // The tuner receives _pvt and _tuneResult by ref and can replace either.
                tuner.TuneGOR(controls, sProperty1, sProperty2, sResult, sWeight, ref _pvt, ref _tuneResult);
            }
            else
                LogInfo("Skip Solution GOR tuning because there are no data.");

            // Called even when the fit was skipped; LogTuningResult ignores a null entry.
            LogTuningResult(GorTuningResultIndex, "GOR");
        }

        /// <summary>
        /// adjusts GOR to force a match at the combined calibration pressure point
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="temperature"></param>
        /// <param name="testData"></param>
        /// <param name="adjustGor"></param>
        private void TuneBubblePoint(BlackOilTuningControls controls, double temperature, CalibrationTestData testData,
            ref bool adjustGor)
        {
            // Reads the current GOR tuning factor from the fluid and the range stored on the
            // controls; when the factor lies inside the range, pressureMatchGorFactor stays 0 and
            // nothing is changed.
            var gorTuningFactor = GetSolutionGasOilRatioTuningFactor();

            double upperLimit = 0;
            double lowerLimit = 0;
            int factor = 0;
            // GetFactorRange fills lowerLimit and upperLimit through ref, with factor passed in as
            // 0.
            controls.GetFactorRange(ref factor, ref lowerLimit, ref upperLimit);

            // rescale the GOR so our "match" is forced to 1.0
            double pressureMatchGorFactor = 0;

            // Clamps to the nearer limit when the factor lies outside [lowerLimit, upperLimit].
            if (gorTuningFactor < lowerLimit)
            {
                pressureMatchGorFactor = lowerLimit;
            }
            else if (gorTuningFactor > upperLimit)
            {
                pressureMatchGorFactor = upperLimit;
            }

            // Both values must be positive, which also keeps the division below away from a zero
            // tuning factor.
            if (pressureMatchGorFactor > 0 && gorTuningFactor > 0)
            {
                // The GOR is scaled by clamped factor over current factor; for example GOR 500,
                // current factor 0.5 and lower limit 0.8 give 500·0.8/0.5 = 800.
                var newGor = testData.GOR * pressureMatchGorFactor / gorTuningFactor;

                var err = new ErrorReport();
                var waterRatio = _pvt.HasWaterOilRatio() ? _pvt.GetWaterOilRatio() : 0.0;
                // Both setters write into one report, which is copied once afterwards.
                _pvt.SetStockTankRelativeVolumes(newGor, 1, waterRatio, ref err);
                _pvt.SetSolutionGasOilRatioTuningPoint(testData.Pressure, temperature, newGor, ref err);

                this.TransferErrorReport(err);

                // validate and build the state for tuning
                if (!_rpt.ErrorOccurred())
                {
                    // Recalibrating validates the rescaled GOR, and adjustGor is set from whether
                    // it left the report free of errors.
                    this.TransferErrorReport(_pvt.Calibrate());
                    adjustGor = !_rpt.ErrorOccurred();
                    if (adjustGor)
                        LogWarning("Setting adjusted solution gas oil ratio to match requested calibration pressure");
                }
            }
        }


        private void LogTuningResult(int index, string variableDescription)
        {
            // Takes the property result at the given index from the last tuning run, copies its
            // messages into the shared report and logs its status and function call count; it
            // needs _tuneResult, which Tune creates before any fit.
            var propertyResult = _tuneResult.GetPropertyResults()[index];
            if (propertyResult != null)
            {
                this.TransferErrorReport(propertyResult.GetErrorReport());
                // The raw status is cast to the enum so the log shows its name rather than a
                // number.
                pvtEnumTuningStatus status = (pvtEnumTuningStatus) propertyResult.GetTuningStatus();
                int functionCalls = propertyResult.GetNumberOfFunctionCalled();
                LogInfo($"{variableDescription} tuning {status}, function calls = {functionCalls}");
            }
        }

        private double ComputeOptimizerAccuracy(double inAccuracy, [JetBrains.Annotations.NotNull] List<double> weight, [JetBrains.Annotations.NotNull] List<double> result)
        {
            // Returns inAccuracy times Σ wᵢ·yᵢ² over the shorter of the two lists. For example
            // weights 1 and 2 with results 100 and 200 give (1·10000 + 2·40000)·1e-6 = 0.09; empty
            // lists give 0.
            double sumWiYi2 = 0.0;
            int numberOfData = Math.Min(result.Count, weight.Count);
            for (int i = 0; i < numberOfData; i++)
            {
                sumWiYi2 += weight[i] * result[i] * result[i];
            }

            double value = sumWiYi2 * inAccuracy;

            return value;
        }

        // Oil FVF and Oil Viscosity Tuning
        private void TuneOilFvf(BlackOilTuner tuner, BlackOilTuningControls controls, List<CalibrationTestData> sortedData,
            double temperature, bool useOilDensity)
        {
            // Fits oil FVF, or oil density when useOilDensity is set, and then oil viscosity, over
            // every data point with no bubble point filter. Both fits share the pressure,
            // temperature and weight lists, but SortData filters each result list separately, so a
            // point can be kept for one fit and dropped for the other.
            List<double> property1 = new List<double>();
            List<double> property2 = new List<double>();
            List<double> lResult = new List<double>();
            List<double> viscosity = new List<double>();
            List<double> lWeight = new List<double>();

            foreach (var item in sortedData)
            {
                property1.Add(item.Pressure);
                property2.Add(temperature);
                // The same list carries either densities or FVFs; Tune tells the controls which
                // kind through SetFVFValuesAreDensities.
                lResult.Add(useOilDensity ? item.OilDensity : item.OFVF);
                viscosity.Add(item.OilViscosity);
                lWeight.Add(item.Weight);
            }

            SortData(property1, property2, lResult, lWeight, out var property1Sorted, out var property2Sorted, out var resultSorted, out var weightSorted);
            if (resultSorted.Count > 0)
            {
                controls.SetOptimizerAccuracy(ComputeOptimizerAccuracy(OptimizerAccuracy, weightSorted, resultSorted)); // uses FVF data only
                tuner.TuneOilFVF(controls, property1Sorted, property2Sorted, resultSorted, weightSorted, ref _pvt, ref _tuneResult);
            }
            else
                LogInfo("Skip FVF tuning because there are no data.");

            LogTuningResult(OilFvfTuningResultIndex, "FVF");

            // An error from the FVF fit or its logged result stops the method before the viscosity
            // fit.
            if (this._rpt.ErrorOccurred())
                return;

            // can only tune if data is inside the valid range of the dead oil correlation
            SortData(property1, property2, viscosity, lWeight, out property1Sorted, out property2Sorted, out resultSorted, out weightSorted);

            // Oil viscosity is fitted only when data remains and the dead oil correlation accepts
            // the current API and test temperature; the same skip message is logged in either
            // case.
            if (resultSorted.Count > 0 && this.TunedDeadOilCorrelationIsValid(temperature))
            {
                controls.SetOptimizerAccuracy(ComputeOptimizerAccuracy(OptimizerAccuracy, weightSorted, resultSorted)); // uses viscosity data
                tuner.TuneOilViscosity(controls, property1Sorted, property2Sorted, resultSorted, weightSorted, ref _pvt, ref _tuneResult);
            }
            else
                LogInfo("Skip Oil Viscosity tuning because there are no data.");

            LogTuningResult(OilViscosityTuningResultIndex, "Oil Viscosity");
        }

        /// <summary>
        /// Checks the temperature and oil api against what is valid for the tuned corelation
        /// </summary>
        /// <param name="temperature"></param>
        /// <returns></returns>
        private bool TunedDeadOilCorrelationIsValid(double temperature)
        {
            // Checks the fluid's current API and the given temperature against the range tables
            // for the model's dead oil correlation; a correlation missing from a table passes that
            // check. Failures go to the log only, not to the shared report, so Tune carries on
            // after a false result.
            var isValid = true;
            var oilApi = _pvt.GetOilAPI();

            // Get correlation  specific data for table
            if (kDeadOilViscosityCalibUsage1ParameterMinMax.TryGetValue(_bof.DeadOilViscosityCorr, out var minMaxTuple))
            {
                // Limits are inclusive, so a value equal to Min or Max passes.
                if (oilApi < minMaxTuple.Min || oilApi > minMaxTuple.Max)
                {
                    LogError($"Cannot tune Dead Oil Viscosity because API of {Math.Round(oilApi, 3)} is outside of valid range for {_bof.DeadOilViscosityCorr} for API ({Math.Round(minMaxTuple.Min, 3)}, {Math.Round(minMaxTuple.Max, 3)})");
                    isValid = false;
                }
            }
            // Both checks run even when the first one fails, so both errors can be logged.
            if (kDeadOilViscosityCalibUsageTemperatureMinMax.TryGetValue(_bof.DeadOilViscosityCorr, out var minMaxTuple2))
            {
                if ((temperature < minMaxTuple2.Min) || (temperature > minMaxTuple2.Max))
                {
                    LogError($"Cannot tune Dead Oil Viscosity because calibration Temperature of {Math.Round(temperature, 3)} is outside of valid range for {_bof.DeadOilViscosityCorr} for Temperature ({Math.Round(minMaxTuple2.Min, 3)}, {Math.Round(minMaxTuple2.Max, 3)})");
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Returns the lowest pressure whose GOR is almost equal to the GOR of the next higher pressure, or zero
        /// </summary>
        /// <param name="sortedData"></param>
        /// <returns></returns>
        private double GetPressureFromFirstGorRiseupward(IEnumerable<CalibrationTestData> sortedData)
        {
            // Works on its own pressure-ordered copy, so the caller's order does not matter. It
            // scans neighbouring pairs and returns the lower pressure of the first pair whose GORs
            // differ by less than _equalPropertyForUnique relative to the higher-pressure GOR;
            // fewer than two points or no such pair gives 0.0.
            var sortedDataCopy = sortedData.OrderBy(x => x.Pressure).ToList();

            for (var i = 0; i < sortedDataCopy.Count - 1; i++)
            {
                // Example: GOR 500 at 2000 and 500.2 at 2500 give 0.2/500.2 ≈ 0.0004, below 0.001,
                // so 2000 is returned. A zero GOR at the higher pressure gives infinity or NaN
                // here, which never passes the test.
                if (Math.Abs(sortedDataCopy[i].GOR - sortedDataCopy[i + 1].GOR) / sortedDataCopy[i + 1].GOR < _equalPropertyForUnique)
                {
                    return sortedDataCopy[i].Pressure;
                }
            }
            return 0.0;
        }

        /// <summary>
        /// Keeps only the data with positive properties and result and a defined weight
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="lResult"></param>
        /// <param name="pWeight"></param>
        /// <param name="p1s"></param>
        /// <param name="p2s"></param>
        /// <param name="resultS"></param>
        /// <param name="wts"></param>
        private void SortData(List<double> p1, List<double> p2, List<double> lResult, List<double> pWeight,
            out List<double> p1s, out List<double> p2s, out List<double> resultS, out List<double> wts)
        {
            // Filters without reordering: the output lists keep the input order and hold only the
            // entries where pressure, temperature and result are all positive and the weight is
            // not NaN.
            p1s = new List<double>();
            p2s = new List<double>();
            resultS = new List<double>();
            wts = new List<double>();

            // Only the first n entries are read, n being the length of the shortest of the four
            // lists, so the tail of any longer list is ignored.
            int minOfAllProperties = Math.Min(Math.Min(p1.Count, lResult.Count), Math.Min(p2.Count, pWeight.Count));
            for (int i = 0; i < minOfAllProperties; i++)
            {
                // Zero, negative or NaN values fail the > 0.0 tests and drop the entry, while a
                // zero or negative weight is kept.
                if ((p1[i] > 0.0) && (p2[i] > 0.0) && (lResult[i] > 0.0) && (!pWeight[i].IsNaN()))
                {
                    p1s.Add(p1[i]);
                    p2s.Add(p2[i]);
                    resultS.Add(lResult[i]);
                    wts.Add(pWeight[i]);
                }
            }
        }

        private void ConfigurePvt([NotNull] IFluidRatios frf)
        {
            // rGas starts at -1 as a marker: it stays negative when UseGasRatio matches none of
            // the four cases and no water branch sets it to 0, and then no volumes are set at the
            // end.
            double rGas = -1.0;
            double rOil = 0.0;
            double rWater = 0.0;
            // gasTransferred marks a liquid basis, where rOil first holds total liquid and the
            // water volume is subtracted from it at the end.
            bool gasTransferred = false;

            switch (frf.UseGasRatio)
            {
                case GasOilRatioType.GLR:
                    // Infinite GLR means gas only, with gas 1 and oil 0; only a finite GLR sets
                    // the liquid basis, with GLR units of gas per unit of liquid.
                    if (double.IsPositiveInfinity(frf.GLR))
                    {
                        rGas = 1.0;
                        rOil = 0.0;
                    }
                    else
                    {
                        rGas = frf.GLR;
                        rOil = 1.0;
                        gasTransferred = true;
                    }

                    break;

                case GasOilRatioType.GOR:
                    // Infinite GOR gives gas only; otherwise GOR per unit of oil, on an oil basis
                    // where no water is subtracted later.
                    if (double.IsPositiveInfinity(frf.GOR))
                    {
                        rGas = 1.0;
                        rOil = 0.0;
                    }
                    else
                    {
                        rGas = frf.GOR;
                        rOil = 1.0;
                    }

                    break;

                case GasOilRatioType.LGR:
                    // Infinite LGR gives oil only; otherwise one unit of gas carries LGR units of
                    // liquid. Unlike GLR, both branches set the liquid basis.
                    if (double.IsPositiveInfinity(frf.LGR))
                    {
                        rGas = 0.0;
                        rOil = 1.0;
                    }
                    else
                    {
                        rGas = 1.0;
                        rOil = frf.LGR;
                    }

                    gasTransferred = true;
                    break;

                case GasOilRatioType.OGR:
                    // OGR has the same volumes as LGR but stays on an oil basis, so no water is
                    // subtracted afterwards.
                    if (double.IsPositiveInfinity(frf.OGR))
                    {
                        rGas = 0.0;
                        rOil = 1.0;
                    }
                    else
                    {
                        rGas = 1.0;
                        rOil = frf.OGR;
                    }

                    break;
            }

            switch (frf.UseWaterRatio)
            {
                case GasWaterRatioType.GWR:
                    // Infinite GWR leaves no water, a non-zero GWR gives water = gas / GWR (gas 1
                    // with GWR 20 gives 0.05), and a GWR of zero sets gas to 0 while water stays
                    // 0.
                    if (double.IsPositiveInfinity(frf.GWR))
                    {
                        rWater = 0.0;
                    }
                    else if (!DataHelper.AlmostEqual(frf.GWR, 0))
                    {
                        rWater = rGas / frf.GWR;
                    }
                    else
                    {
                        rGas = 0.0;
                    }

                    break;

                case GasWaterRatioType.WaterCut:
                    // On a liquid basis the cut is taken of the liquid: GLR 100 with cut 0.25
                    // gives water 0.25, and the subtraction at the end leaves oil 0.75.
                    if (gasTransferred)
                    {
                        rWater = rOil * frf.WaterCut;
                    }
                    else if (!DataHelper.AlmostEqual(1 - frf.WaterCut, 0))
                    {
                        // On an oil basis water = oil·cut/(1 − cut): GOR 100 with cut 0.25 gives
                        // water 1/0.75·0.25 ≈ 0.333, a quarter of the 1.333 of total liquid.
                        rWater = rOil / (1 - frf.WaterCut) * frf.WaterCut;
                    }
                    else
                    {
                        // A cut of one, within AlmostEqual, would divide by zero on an oil basis
                        // and throws instead; on a liquid basis the branch above accepts it.
                        throw new ActionNotSupportedException("WGR of 1 is not supported for inception of flow.");
                    }


                    break;

                case GasWaterRatioType.WGR:
                    // Infinite WGR sets gas to 0 and leaves water at 0; otherwise water = gas·WGR.
                    if (double.IsPositiveInfinity(frf.WGR))
                    {
                        rGas = 0.0;
                    }
                    else
                    {
                        rWater = rGas * frf.WGR;
                    }

                    break;
            }

            if (gasTransferred)
            {
                // Example: LGR 2 with water cut 0.5 gives water 1 and oil 2 − 1 = 1.
                rOil -= rWater; // removing water volumes from a liquid basis
            }

            // A zero gas volume still passes, so the infinite-ratio and zero-GWR cases reach the
            // setter.
            if (rGas >= 0.0)
            {
                var errorReport = new ErrorReport();
                _pvt.SetStockTankRelativeVolumes(rGas, rOil, rWater, ref errorReport);
                this.TransferErrorReport(errorReport);
            }
        }

        private void ConfigureCalibration([NotNull] BlackOilFluid bo)
        {
            // Each correlation goes through its map; a choice with no entry leaves that
            // correlation as it is on the fluid.
            if (kBlackOilSolutionGasCorrelation.TryGetValue(bo.CalibrationData.SolutionGas, out var pvtRatioCorr))
                _pvt.SetGasOilRatioCorrelation(pvtRatioCorr);

            if (kBlackOilOilCorrelation.TryGetValue(bo.CalibrationData.OilFVFCorrelation, out var pvtOilCorr))
                _pvt.SetOilFVFSaturatedCorrelation(pvtOilCorr);

            if (kBlackOilGasZCorrelation.TryGetValue(bo.CalibrationData.GasCompressCorrelation, out var pvtGasZCorr))
            {
                // The Z-factor choice also picks the Sutton pseudo-critical pressure and
                // temperature correlations: the LPG pair for Standing, the dry pair for Hall and
                // Yarborough, and neither for Robinson et al.
                if (bo.CalibrationData.GasCompressCorrelation == GasZCorrelation.Standing)
                {
                    _pvt.SetGasPcCorrelation(pvtEnumGasPcCorrelation.PVTTOOLBOX_GAS_PC_CORRELATION_SUTTON_LPG);
                    _pvt.SetGasTcCorrelation(pvtEnumGasTcCorrelation.PVTTOOLBOX_GAS_TC_CORRELATION_SUTTON_LPG);
                }
                else if (bo.CalibrationData.GasCompressCorrelation == GasZCorrelation.HallAndYarborough ||
                         bo.CalibrationData.GasCompressCorrelation == GasZCorrelation.BrillAndBeggs)
                {
                    _pvt.SetGasPcCorrelation(pvtEnumGasPcCorrelation.PVTTOOLBOX_GAS_PC_CORRELATION_SUTTON_DRY);
                    _pvt.SetGasTcCorrelation(pvtEnumGasTcCorrelation.PVTTOOLBOX_GAS_TC_CORRELATION_SUTTON_DRY);
                }

                // The pseudo-critical correlations are set before the Z-factor correlation itself.
                _pvt.SetGasZFactorCorrelation(pvtGasZCorr);
            }

            if (kBlackOilGasViscosityCorrelation.TryGetValue(bo.CalibrationData.GasViscCorrelation, out var gasVisCorr))
                _pvt.SetGasViscosityCorrelation(gasVisCorr);

            // single point Data
            if (!(bo.CalibrationData is SinglePointCalibration calData))
                return;

            // The remaining settings apply only to SinglePointCalibration data; other calibration
            // types return after the gas viscosity step.
            if (kBlackOilOilDensityFVFAboveCorrelation.TryGetValue(calData.OilFVFAboveBpCorrelation, out var fvfCorr))
                _pvt.SetOilCompressibilityUnsaturatedCorrelation(fvfCorr);

            if (kBlackOilWaterFvfCorrelation.TryGetValue(calData.WaterFvfCorrelation, out var waterFvfCorr))
                _pvt.SetWaterFVFGasFreeCorrelation(waterFvfCorr);

            if (kBlackOilWaterViscosityCorrelation.TryGetValue(calData.WaterViscosityCorrelation, out var waterVisCorr))
                _pvt.SetWaterViscosityCorrelation(waterVisCorr);
        }

        /// <summary>
        /// Generates the common calibration lines followed by the tuning factors
        /// </summary>
        /// <returns></returns>
        public string GenerateMultiPointCalibrationLines()
        {
            // Returns an empty string unless the calibration data is a SinglePointCalibration.
            // Tuning lines are read off the native fluid, so after Tune they hold the tuned values
            // and before Tune whatever the fluid holds from construction.
            if (!(_bof.CalibrationData is SinglePointCalibration calibrationData))
                return string.Empty;

            StringBuilder outputLines = new StringBuilder();
            string commonLines = BlackOilFluidWriter.GenerateCommonCalibrationLines(_bof, calibrationData);
            outputLines.Append(commonLines);

            // When every calibration factor is one only the common calibration lines are written.
            if (calibrationData.AllCalibrationFactorsAreOne)
                return outputLines.ToString();

            // write tuning factors for multipoint
            //viscDeadTuningFactor 1.002
            WriteOilViscosityTuningFactor(outputLines);
            // solutionGasOilRatio 100 temp 200 tuningFactor 1.2
            WriteSolutionGasOilRatioTuningPoint(outputLines);
            // FVF lines come after the GOR line and before the viscosity points; each writer adds
            // its line only when its own check passes, except the dead oil factor line, which is
            // always written.
            WriteOilFVFTuningPoint(outputLines);
            WriteOilViscosityTuningPoints(outputLines);
            // gasZ 5.2 temperature 100FDeg tuningFactor 5.0
            WriteGasZFactorTuningPoint(outputLines);
            WriteGasViscosityTunePoint(outputLines);

            return outputLines.ToString();
        }

        private bool IsTuningFactorNotOne(double x, double d, double optimizerAccuracy = 1.0E-16)
        {
            // True when x differs from d by more than the tolerance; with d = 1 it tests a factor
            // against one and with d = 0 an offset against zero. Every caller here passes 1e-16
            // explicitly.
            return Math.Abs(d - x) > optimizerAccuracy;
        }

        private void WriteSolutionGasOilRatioTuningPoint(StringBuilder builder)
        {
            // The line is appended whenever a GOR tuning point exists; values are read from the
            // fluid only when the factor differs from one, so otherwise the line carries zeros.
            if (_pvt.HasSolutionGasOilRatioTuningPoint())
            {
                double pressure = 0;
                double temperature = 0;
                double value = 0;
                if (_pvt.HasSolutionGasOilRatioTuningPoint() && IsTuningFactorNotOne(_pvt.GetSolutionGasOilRatioTuningFactor(), 1.0, 1.0E-16))
                {
                    // obtain values from the fluid
                    _pvt.GetSolutionGasOilRatioTuningPoint(ref pressure, ref temperature, ref value);
                }
                // Each Format call pairs a keyword with one value, and the three parts are joined
                // with single spaces.
                var pvt = $"{EngineHelper.Format(MultiPointPvtKeywords.kSolutionGasOilRatio, MultiPointPvtKeywords.kTemperature, value, false, string.Empty)} " +
                    $"{EngineHelper.Format(MultiPointPvtKeywords.kPressure, MultiPointPvtKeywords.kTemperature, pressure, false, string.Empty)} " +
                    $"{EngineHelper.Format(MultiPointPvtKeywords.kGorTuningFactor, MultiPointPvtKeywords.kTemperature, temperature, false, string.Empty)}";
                builder.AppendLine(pvt);
            }
        }

        private void WriteOilViscosityTuningFactor(StringBuilder builder)
        {
            // Written unconditionally and rounded to six decimals.
            double ovdtf = _pvt.GetOilViscosityDeadTuningFactor();
            var str = $"{MultiPointPvtKeywords.kOilViscDeadTuningFactor} {Math.Round(ovdtf, 6)}";
            builder.AppendLine(str);
        }

        private void WriteGasZFactorTuningPoint(StringBuilder builder)
        {
            // Written only when a Z-factor tuning point exists and its factor is not one.
            if (_pvt.HasGasZFactorTuningPoint() && IsTuningFactorNotOne(_pvt.GetGasZFactorTuningFactor(), 1.0, 1.0E-16))
            {
                double pressure = 0;
                double temperature = 0;
                double value = 0;
                // The fluid fills pressure, temperature and value through the ref arguments.
                _pvt.GetGasZFactorTuningPoint(ref pressure, ref temperature, ref value);
                //gasZ 5.2 temperature 100FDeg tuningFactor 5.0
                var pvt = $"{EngineHelper.Format(MultiPointPvtKeywords.kGasZFactor, value, false, string.Empty)} " +
                    $"{EngineHelper.Format(MultiPointPvtKeywords.kTemperature, MultiPointPvtKeywords.kTemperature, pressure, false, string.Empty)} " +
                    $"{EngineHelper.Format(MultiPointPvtKeywords.kGasZTuningFactor, MultiPointPvtKeywords.kTemperature, temperature, false, string.Empty)}";
                builder.AppendLine(pvt);
            }
        }

        private void WriteOilViscosityTuningPoints(StringBuilder builder)
        {
            // Saturated and unsaturated viscosity points are checked independently, so zero, one
            // or two lines can be written.
            if (_pvt.HasOilViscositySaturatedTuningPoint() && IsTuningFactorNotOne(_pvt.GetOilViscositySaturatedTuningFactor(), 1.0, 1.0E-16))
            {
                double p = 0;
                double T = 0;
                double viscosity = 0;
                _pvt.GetOilViscositySaturatedTuningPoint(ref p, ref T, ref viscosity);
                //saturatedOilViscosity 12.8 temperature 155F tuningFactor 1.40
                var pvt = $"{EngineHelper.Format(MultiPointPvtKeywords.kOilViscSaturated, MultiPointPvtKeywords.kTemperature, viscosity, false, string.Empty)} " +
                    $"{EngineHelper.Format(MultiPointPvtKeywords.kPressure, MultiPointPvtKeywords.kTemperature, p, false, string.Empty)} " +
                    $"{EngineHelper.Format(MultiPointPvtKeywords.kFvfTuningFactor, MultiPointPvtKeywords.kTemperature, T, false, string.Empty)}";
                builder.AppendLine(pvt);
            }
            if (_pvt.HasOilViscosityUnsaturatedTuningPoint() && IsTuningFactorNotOne(_pvt.GetOilViscosityUnsaturatedTuningFactor(), 1.0, 1.0E-16))
            {
                double p = 0;
                double T = 0;
                double viscosity = 0;
                _pvt.GetOilViscosityUnsaturatedTuningPoint(ref p, ref T, ref viscosity);
                var pvt = $"{EngineHelper.Format(MultiPointPvtKeywords.kOilViscUnsaturated, MultiPointPvtKeywords.kTemperature, viscosity, false, string.Empty)} " +
                            $"{EngineHelper.Format(MultiPointPvtKeywords.kPressure, MultiPointPvtKeywords.kTemperature, p, false, string.Empty)} " +
                            $"{EngineHelper.Format(MultiPointPvtKeywords.kFvfTuningFactor, MultiPointPvtKeywords.kTemperature, T, false, string.Empty)}";
                builder.AppendLine(pvt);
            }
        }

        private void WriteGasViscosityTunePoint(StringBuilder builder)
        {
            if (_pvt.HasGasViscosityTuningPoint() && IsTuningFactorNotOne(_pvt.GetGasViscosityTuningFactor(), 1.0, 1.0E-16))
            {
                double p = 0;
                double T = 0;
                double viscosity = 0;
                _pvt.GetGasViscosityTuningPoint(ref p, ref T, ref viscosity);
                var pvt = $"{EngineHelper.Format(MultiPointPvtKeywords.kGasViscosityAtmoshpere, MultiPointPvtKeywords.kTemperature, viscosity, false, string.Empty)} " +
                    $"{EngineHelper.Format(MultiPointPvtKeywords.kTemperature, MultiPointPvtKeywords.kTemperature, p, false, string.Empty)} " +
                    $"{EngineHelper.Format(MultiPointPvtKeywords.kGasViscTuningFactor, MultiPointPvtKeywords.kTemperature, T, false, string.Empty)}";
                builder.AppendLine(pvt);
            }
        }

        private void WriteOilFVFTuningPoint(StringBuilder builder)
        {
            string pvt;
            // Unsaturated and saturated FVF points are handled separately; the saturated one also
            // counts as changed when its offset is not zero.
            if (_pvt.HasOilFVFUnsaturatedTuningPoint() && IsTuningFactorNotOne(_pvt.GetOilFVFUnsaturatedTuningFactor(), 1.0, 1.0E-16))
            {
                int option = 0;
                double pressure = 0;
                double temperature = 0;
                double tcValue = 0;
                double fvfTF = 0;
                double crTF = 0;
                _pvt.GetOilFVFUnsaturatedTuningPoint(ref option, ref temperature, ref pressure, ref tcValue);
                // option decides what the fourth returned value is: 0 routes it to the FVF
                // keyword, any other value to the compressibility keyword with the oil density
                // unit.
                if (option == 0)
                {
                    fvfTF = tcValue;
                }
                else
                {
                    crTF = tcValue;
                }

                //oilFVF 1.254 temperature 180 fvfTuningFactor 0.98
                if (option == 0)
                {
                    pvt = $"{EngineHelper.Format(MultiPointPvtKeywords.kOilFVFUnsaturated, fvfTF, false, string.Empty)} " +
                        $"{EngineHelper.Format(MultiPointPvtKeywords.kPressure, MultiPointPvtKeywords.kTemperature, temperature, false, string.Empty)} " +
                        $"{EngineHelper.Format(MultiPointPvtKeywords.kFvfTuningFactor, MultiPointPvtKeywords.kTemperature, pressure, false, string.Empty)}";
                }
                else
                {
                    pvt = $"{EngineHelper.Format(MultiPointPvtKeywords.kOilCompressibilityUnsaturated, MultiPointPvtKeywords.kOilDensity, crTF, false, string.Empty)} " +
                        $"{EngineHelper.Format(MultiPointPvtKeywords.kPressure, MultiPointPvtKeywords.kTemperature, temperature, false, string.Empty)} " +
                        $"{EngineHelper.Format(MultiPointPvtKeywords.kFvfTuningFactor, MultiPointPvtKeywords.kTemperature, pressure, false, string.Empty)}";
                }
                builder.AppendLine(pvt);
            }

            if (_pvt.HasOilFVFSaturatedTuningPoint())
            {
                // The saturated line is written when the factor differs from one or the offset
                // differs from zero.
                if (IsTuningFactorNotOne(_pvt.GetOilFVFSaturatedTuningFactor(), 1.0, 1.0E-16) || IsTuningFactorNotOne(_pvt.GetOilFVFSaturatedTuningOffset(), 0.0, 1.0E-16))
                {
                    int option = 0;
                    double tempK = 0;
                    double pressure = 0;
                    double tcValue = 0;
                    double fvfTF = 0;
                    double crTF = 0;
                    // Same option handling as the unsaturated point above.
                    _pvt.GetOilFVFSaturatedTuningPoint(ref option, ref tempK, ref pressure, ref tcValue);
                    if (option == 0)
                        fvfTF = tcValue;
                    else
                        crTF = tcValue;

                    if (option == 0)
                    {
                        pvt = $"{EngineHelper.Format(MultiPointPvtKeywords.kOilFVFSaturated, fvfTF, false, string.Empty)} " +
                                            $"{EngineHelper.Format(MultiPointPvtKeywords.kPressure, MultiPointPvtKeywords.kTemperature, tempK, false, string.Empty)} " +
                                            $"{EngineHelper.Format(MultiPointPvtKeywords.kFvfTuningFactor, MultiPointPvtKeywords.kTemperature, pressure, false, string.Empty)}";
                    }
                    else
                    {
                        pvt = $"{EngineHelper.Format(MultiPointPvtKeywords.kOilCompressibilitySaturated, MultiPointPvtKeywords.kOilDensity, crTF, false, string.Empty)} " +
                                            $"{EngineHelper.Format(MultiPointPvtKeywords.kPressure, MultiPointPvtKeywords.kTemperature, tempK, false, string.Empty)} " +
                                            $"{EngineHelper.Format(MultiPointPvtKeywords.kFvfTuningFactor, MultiPointPvtKeywords.kTemperature, pressure, false, string.Empty)}";
                    }

                    builder.AppendLine(pvt);
                }
            }
        }

        /// <summary>
        /// Writes to log, message that there is an Information
        /// </summary>
        /// <param name="message"></param>
        private void LogInfo(string message)
        {
            // Info, warning and error messages go to the logger under the model's multi-point
            // context name; none of them adds to the shared report.
            ContextCoreLogger.Info(message, _bof.MultiPointContextName, Logger.LogCategories.Res);
        }

        /// <summary>
        /// Writes to log, message that there is an Warning
        /// </summary>
        /// <param name="message"></param>
        private void LogWarning(string message)
        {
            // Used when a rescaled GOR recalibrates successfully.
            ContextCoreLogger.Warn(message, _bof.MultiPointContextName, Logger.LogCategories.Res);
        }

        /// <summary>
        /// Writes to log, message that there is an Error
        /// </summary>
        /// <param name="message"></param>
        private void LogError(string message)
        {
            // Used by the dead oil range checks; a logged error does not make ErrorOccurred true.
            ContextCoreLogger.Error(message, _bof.MultiPointContextName, Logger.LogCategories.Res);
        }

        /// <summary>
        /// Obtains and logs tuning factors (via tuneResults)
        /// </summary>
        public bool Tune()
        {
            // Returns false without tuning unless the calibration data is a SinglePointCalibration
            // and the shared report holds no error, so a failed constructor blocks it.
            if (!(_bof.CalibrationData is SinglePointCalibration calibrationData))
                return false;

            if (_rpt.ErrorOccurred())
                return false;

            // Tuner and controls are disposed when Tune returns; the fitted state stays on _pvt
            // and _tuneResult.
            using (var tuner = new BlackOilTuner())
            {
                using (var controls = new BlackOilTuningControls())
                {
                    // These optimizer settings are defaults for the run; each fit later overwrites
                    // only the accuracy.
                    controls.SetOptimizerType(OptimizationEngineType);
                    controls.SetOptimizerAccuracy(OptimizerAccuracy);
                    controls.SetOptimizerPrecision(OptimizerPrecision);
                    controls.SetOptimizerMaxFunction(OptimizerMaxFunction);
                    controls.SetTuningMode(pvtEnumBlackOilTuningParameters.PVTTOOLBOX_BLACK_OIL_TUNING_PARAMETERS_1D);
                    controls.SetDeadOilViscosityTuning(true);
                    controls.SetFVFValuesAreDensities(calibrationData.UseOilDensity);
                    // Each property gets its allowed factor range from the calibration data's Min
                    // and Max.
                    controls.SetFactorRange((int) pvtEnumBlackOilTuningProperty.PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_SOLUTION_GAS_OIL_RATIO, calibrationData.GorCalibrationFactorData.Min, calibrationData.GorCalibrationFactorData.Max);
                    controls.SetFactorRange((int) pvtEnumBlackOilTuningProperty.PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_FVF_SATURATED, calibrationData.OilFvfAboveBpCalibrationFactorData.Min, calibrationData.OilFvfAboveBpCalibrationFactorData.Max);
                    // This range is replaced a few lines below by a log-scaled one.
                    controls.SetFactorRange((int) pvtEnumBlackOilTuningProperty.PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_FVF_UNSATURATED, calibrationData.OilFvfAtOrBelowBpCalibrationFactorData.Min, calibrationData.OilFvfAtOrBelowBpCalibrationFactorData.Max);
                    controls.SetFactorRange((int) pvtEnumBlackOilTuningProperty.PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_VISCOSITY_SATURATED, calibrationData.OilViscosityAboveBpCalibrationFactorData.Min, calibrationData.OilViscosityAboveBpCalibrationFactorData.Max);
                    controls.SetFactorRange((int) pvtEnumBlackOilTuningProperty.PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_VISCOSITY_UNSATURATED, calibrationData.OilViscosityAtOrBelowBpCalibrationFactorData.Min, calibrationData.OilViscosityAtOrBelowBpCalibrationFactorData.Max);

                    // the upper limit of the dead oil viscosity factor is overridden
                    double deadOilOverride = 10; //multiplier for the max value
                    // Dead oil viscosity keeps the data's Min, but its upper bound is the fixed 10
                    // instead of the data's Max.
                    controls.SetFactorRange((int) pvtEnumBlackOilTuningProperty.PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_VISCOSITY_DEAD, calibrationData.DeadOilViscosityCalibrationFactorData.Min, deadOilOverride);
                    controls.SetFactorRange((int) pvtEnumBlackOilTuningProperty.PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_GAS_Z, calibrationData.GasZCalibrationFactorData.Min, calibrationData.GasZCalibrationFactorData.Max);
                    controls.SetFactorRange((int) pvtEnumBlackOilTuningProperty.PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_GAS_VISCOSITY, calibrationData.GasViscosityCalibrationFactorData.Min, calibrationData.GasViscosityCalibrationFactorData.Max);

                    // the FVF factor range at or below bubble point is given on a scale of ten times the base 2 logarithm
                    double lowerLimitForTuning = Math.Log(calibrationData.OilFvfAtOrBelowBpCalibrationFactorData.Min) * 10 / Math.Log(2.0);
                    // Converts to ten times the base-2 logarithm: a Min of 0.5 gives −10, a Max of
                    // 2 gives 10 and a factor of 1 maps to 0. A limit of zero gives −infinity and
                    // a negative one NaN from Math.Log.
                    double upperLimitForTuning = Math.Log(calibrationData.OilFvfAtOrBelowBpCalibrationFactorData.Max) * 10 / Math.Log(2.0);
                    // Overrides the linear range set earlier for the same property.
                    controls.SetFactorRange((int) pvtEnumBlackOilTuningProperty.PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_FVF_UNSATURATED, lowerLimitForTuning, upperLimitForTuning);

                    // Created before any fit because LogTuningResult reads it after each one.
                    _tuneResult = new BlackOilTuningResults();

                    // Positive infinity stays as the bubble point for non-oil fluids, so the gas
                    // fits then take every point.
                    double bubblePointPressure = double.PositiveInfinity;

                    // order the data by pressure
                    List<CalibrationTestData> sortedCalibrationTestData = calibrationData.TestDataPoints
                        .Where(x => x.Pressure.IsNotNaN()).OrderBy(x => x.Pressure).ToList();

                    // Oil fluids need a bubble point and run the GOR, FVF and oil viscosity fits;
                    // other fluid types go straight to the gas fits.
                    if (calibrationData.CalibrationFluidType == CalibrationFluidType.Oil)
                    {
                        // find the bubble point from the calibration data first
                        bubblePointPressure = GetPressureFromFirstGorRiseupward(sortedCalibrationTestData);
                        // When the data shows no flat GOR pair the bubble point is computed by a
                        // flash at the test temperature.
                        if (bubblePointPressure <= 0.0)
                        {
                            // we need to get it from the engine
                            bubblePointPressure = GetBubblePointFromBubblePointOrGasOilRatio(calibrationData.TestTemperature);
                        }

                        // Without a bubble point the run ends with false before any fit.
                        if (bubblePointPressure <= 0.0)
                        {
                            // we still don't have one, nothing we can do
                            return false;
                        }

                        // The GOR step may rescale or regress the solution GOR; an error from it
                        // ends the run.
                        TunePvt(tuner, controls, sortedCalibrationTestData, calibrationData.TestTemperature, bubblePointPressure);
                        if (_rpt.ErrorOccurred())
                            return false;

                        // the user table is replaced by the two points around the test temperature
                        if (_bof.DeadOilViscosityCorr == DeadOilViscosityCorrelation.UserTable)
                        {
                            // For a UserTable dead oil correlation the coefficients are refitted
                            // from the two table points bracketing the test temperature, before
                            // the oil viscosity fit.
                            Func<double, double> tConv = ModelUnitConverterFactory.ToEngineConverter(StandardDomainUnits.Temperature_C);
                            Func<double, double> visConv = ModelUnitConverterFactory.ToEngineConverter(StandardDomainUnits.Viscosity_cp);
                            // The test temperature is compared with the table temperatures as
                            // stored, before any unit conversion.
                            var t = calibrationData.TestTemperature;

                            // find the pair of table points around the test temperature
                            var found = false;
                            int i;
                            // Finds the first i with T[i] <= t <= T[i+1], taking the table in its
                            // stored order; with fewer than two points the loop body never runs
                            // and found stays false.
                            for (i = 0; i < (_bof.ViscosityData.Count() - 1); i++)
                            {
                                if (_bof.ViscosityData.ElementAt(i + 1).Temperature >= t && _bof.ViscosityData.ElementAt(i).Temperature <= t)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            // Error if can not loop through viscositydata to find a needed pair
                            if (!found)
                            {
                                // A missing bracketing pair is recorded as an error in the shared
                                // report, so Tune returns false and later calls see it.
                                this._rpt.Add(new Message(pvtEnumErrorType.PVTTOOLBOX_ERROR_ERROR, pvtEnumErrorCode.PVTTOOLBOX_ERROR_INVALID_ARGUMENTS, PvtModelContext, string.Format(Strings.Res_BlackOil_Write_UserTable_PVT_CalibrationData_Conflict, t)));
                                return false;
                            }

                            ViscosityPoint i_point = _bof.ViscosityData.ElementAt(i);
                            ViscosityPoint iplus1_point = _bof.ViscosityData.ElementAt(i + 1);

                            // Prepare X items: x2, x1
                            var x2 = tConv(iplus1_point.Temperature);
                            var x1 = tConv(i_point.Temperature);

                            // Prepare Y items: y2, y1
                            var y2 = visConv(iplus1_point.Viscosity);
                            var y1 = visConv(i_point.Viscosity);

                            // Same power law as in the constructor with x for temperature and y
                            // for viscosity: b = ln(y2/y1)/ln(x1/x2) and a = y1·x1^b, so a·x^(−b)
                            // passes through both points.
                            double User2PointTuning_b = Math.Log(y2 / y1) / Math.Log(x1 / x2);
                            double User2PointTuning_a = y1 * Math.Pow(1 / x1, -User2PointTuning_b);

                            // Arguments are passed as (x2, x1, y2, y1), so temperature1 and
                            // viscosity1 belong to the upper table point.
                            if (!SetDeadOilViscosityCoefficentAandB(this._bof.DeadOilViscosityCorr, User2PointTuning_a, User2PointTuning_b, x2, x1, y2, y1))
                            {
                                return false;
                            }
                        }
                        // Runs after the coefficients change, so the viscosity fit starts from the
                        // bracketed table law.
                        TuneOilFvf(tuner, controls, sortedCalibrationTestData, calibrationData.TestTemperature, calibrationData.UseOilDensity);
                        if (_rpt.ErrorOccurred())
                            return false;
                    }

                    // Gas fits run for every fluid type; for oil they use only points below the
                    // bubble point.
                    TuneGasZFactor(tuner, controls, sortedCalibrationTestData, calibrationData.TestTemperature,
                        bubblePointPressure);
                    if (_rpt.ErrorOccurred())
                        return false;

                    // True means every step ran without a recorded error; single fits may still
                    // have been skipped for lack of data or range checks.
                    return true;
                }
            }
        }

        /// <summary>
        /// Sets the Dead Oil Viscosity Coefficiants and return false and writes an error if it fails
        /// </summary>
        /// <param name="correlation"></param>
        /// <param name="coefficientA"></param>
        /// <param name="coefficientB"></param>
        /// <param name="temperature1"></param>
        /// <param name="temperature2"></param>
        /// <param name="viscosity1"></param>
        /// <param name="viscosity2"></param>
        /// <returns></returns>
        private bool SetDeadOilViscosityCoefficentAandB(DeadOilViscosityCorrelation correlation, double coefficientA, double coefficientB, double temperature1, double temperature2, double viscosity1, double viscosity2)
        {
            // Any exception from either setter is caught and turned into an error in the shared
            // report; if A is set and B throws, A stays on the fluid.
            try
            {
                this._pvt.SetDeadOilViscosityCoefficientA(coefficientA);
                this._pvt.SetDeadOilViscosityCoefficientB(coefficientB);
            }
            catch (Exception)
            {
                string message;
                // User2Point messages show only A and B; other correlations also show the points,
                // with temperature2 and viscosity2 before temperature1 and viscosity1.
                if (correlation == DeadOilViscosityCorrelation.User2Point)
                {
                    message = string.Format(Strings.Res_BlackOil_Write_SetDeadOilViscCoeff_Message, coefficientA, coefficientB);
                }
                else
                {
                    message = string.Format(Strings.Res_BlackOil_Write_SetDeadOilViscCoeff_Message2, coefficientA, coefficientB, temperature2, viscosity2, temperature1, viscosity1);
                }
                this._rpt.Add(new Message(pvtEnumErrorType.PVTTOOLBOX_ERROR_ERROR, pvtEnumErrorCode.PVTTOOLBOX_ERROR_INVALID_ARGUMENTS, PvtModelContext, message));
                return false;
            }
            return true;
        }
        #region Get Factors tuning methods
        public double GetSolutionGasOilRatioTuningFactor()
        {
            // Factor straight from the fluid; TuneBubblePoint compares it with the GOR factor
            // range.
            return _pvt.GetSolutionGasOilRatioTuningFactor();
        }
        /// <summary>
        /// Gets OilFVF Saturated multiplier from the pvt tuning offset
        /// </summary>
        /// <returns></returns>
        public double GetOilFVFSaturatedTuningFactor()
        {
            // Converts the offset back from the ten-times-log2 scale: multiplier = 2^(offset/10),
            // so an offset of 10 gives 2, −10 gives 0.5 and 0 gives 1.
            var tuningOffset = _pvt.GetOilFVFSaturatedTuningOffset();
            double oilFvfMultiplier = Math.Exp(Math.Log(2) * 0.1 * tuningOffset);
            return oilFvfMultiplier; 
        }
        /// <summary>
        /// Gets OilFVF Unsaturated directly from pvt
        /// </summary>
        /// <returns></returns>
        public double GetOilFVFUnsaturatedTuningFactor()
        {
            // This and the following getters pass the native value through with no conversion.
            double tuningFactor = _pvt.GetOilFVFUnsaturatedTuningFactor();
            return tuningFactor;
        }
        /// <summary>
        /// Gets OilViscosity Dead directly from pvt
        /// </summary>
        /// <returns></returns>
        public double GetOilViscosityDeadTuningFactor()
        {
            return _pvt.GetOilViscosityDeadTuningFactor();
        }
        /// <summary>
        /// Gets OilViscosity Saturated directly from pvt
        /// </summary>
        /// <returns></returns>
        public double GetOilViscositySaturatedTuningFactor()
        {
            return _pvt.GetOilViscositySaturatedTuningFactor();
        }
        /// <summary>
        /// Gets OilViscosity Unsaturated directly from pvt
        /// </summary>
        /// <returns></returns>
        public double GetOilViscosityUnsaturatedTuningFactor()
        {
            return _pvt.GetOilViscosityUnsaturatedTuningFactor();
        }
        /// <summary>
        /// Gets GasViscosity directly from pvt
        /// </summary>
        /// <returns></returns>
        public double GetGasViscosityTuningFactor()
        {
            return _pvt.GetGasViscosityTuningFactor();
        }

        /// <summary>
        /// Gets GasZFactorTuningFactor directly from pvt
        /// </summary>
        /// <returns></returns>
        public double GetGasZFactorTuningFactor()
        {
            return _pvt.GetGasZFactorTuningFactor();
        }
        #endregion

        #region Tuning methods
        /// <summary>
        /// Tunes gas Z-factor and gas viscosity with the data below the bubble point
        /// </summary>
        /// <param name="tuner"></param>
        /// <param name="controls"></param>
        /// <param name="sortedData"></param>
        /// <param name="temperature"></param>
        /// <param name="bubblePointPressure"></param>
        private void TuneGasZFactor(BlackOilTuner tuner, BlackOilTuningControls controls, List<CalibrationTestData> sortedData,
            double temperature, double bubblePointPressure)
        {
            // Fits gas Z-factor, then gas viscosity, from points strictly below the bubble point,
            // so a point at the bubble point is left out here while the GOR fit includes it.
            List<double> property1 = new List<double>();
            List<double> property2 = new List<double>();
            List<double> lResult = new List<double>();
            List<double> viscosity = new List<double>();
            List<double> lWeight = new List<double>();

            foreach (var item in sortedData)
            {
                // With bubblePointPressure at positive infinity, as for non-oil fluids, every
                // point passes.
                if (item.Pressure < bubblePointPressure)
                {
                    property1.Add(item.Pressure);
                    property2.Add(temperature);
                    lResult.Add(item.GasZFactor);
                    viscosity.Add(item.GasViscosity);
                    lWeight.Add(item.Weight);
                }
            }

            SortData(property1, property2, lResult, lWeight, out var property1Sorted, out var property2Sorted, out var resultSorted, out var weightSorted);

            if (resultSorted.Count > 0)
            {
                controls.SetOptimizerAccuracy(ComputeOptimizerAccuracy(OptimizerAccuracy, weightSorted, resultSorted)); // uses gas z-factor data only
                tuner.TuneGasZFactor(controls, property1Sorted, property2Sorted, resultSorted, weightSorted, ref _pvt, ref _tuneResult);
            }
            else
                LogInfo("Skip Gas Z-Factor tuning because there are no data.");

            LogTuningResult(GasZTuningResultIndex, "Gas Z-Factor");

            // An error from the Z-factor fit stops the method before the viscosity fit.
            if (_rpt.ErrorOccurred())
                return;

            // The viscosity list is filtered on its own, so points with a missing or non-positive
            // viscosity are dropped only from this fit.
            SortData(property1, property2, viscosity, lWeight, out property1Sorted, out property2Sorted, out resultSorted, out weightSorted);
            if (resultSorted.Count > 0)
            {
                controls.SetOptimizerAccuracy(ComputeOptimizerAccuracy(OptimizerAccuracy, weightSorted, resultSorted)); // uses gas viscosity data only
                tuner.TuneGasViscosity(controls, property1Sorted, property2Sorted, resultSorted, weightSorted, ref _pvt, ref _tuneResult);
            }
            else
                LogInfo("Skip Gas Viscosity tuning because there are no data.");

            LogTuningResult(GasViscosityTuningResultIndex, "Gas Viscosity");
        }
        #endregion
        #region Get Dictionary Correlations for BlackOil pvt
        /// <summary>
        /// Maps model correlation choices to native enums; a choice not listed is skipped by the
        /// TryGetValue calls, leaving that native setting unchanged.
        /// </summary>
        private static readonly Dictionary<SolutionGasCorrelation, pvtEnumGasOilRatioCorrelation> kBlackOilSolutionGasCorrelation = new Dictionary<SolutionGasCorrelation, pvtEnumGasOilRatioCorrelation>
        {
            { SolutionGasCorrelation.Lasater, pvtEnumGasOilRatioCorrelation.PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_LASATER },
            { SolutionGasCorrelation.Standing, pvtEnumGasOilRatioCorrelation.PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_STANDING },
            { SolutionGasCorrelation.VasquezAndBeggs, pvtEnumGasOilRatioCorrelation.PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_VASQUEZ },
            { SolutionGasCorrelation.Glaso, pvtEnumGasOilRatioCorrelation.PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_GLASO },
            { SolutionGasCorrelation.Kartoatmodjo, pvtEnumGasOilRatioCorrelation.PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_KARTOATMODJO },
            { SolutionGasCorrelation.DeGhettoEtAl, pvtEnumGasOilRatioCorrelation.PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_DEGHETTO },
            { SolutionGasCorrelation.PetroskyFarshad, pvtEnumGasOilRatioCorrelation.PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_PETROSKY }
        };

        /// <summary>
        /// Used only for SinglePointCalibration data, to set the oil compressibility correlation
        /// above the bubble point.
        /// </summary>
        private static readonly Dictionary<OilDensityAboveBubblePointCorrelation, pvtEnumOilCompressibilityUnsaturatedCorrelation> kBlackOilOilDensityFVFAboveCorrelation = new Dictionary<OilDensityAboveBubblePointCorrelation, pvtEnumOilCompressibilityUnsaturatedCorrelation>
        {
            { OilDensityAboveBubblePointCorrelation.VasquezAndBeggs, pvtEnumOilCompressibilityUnsaturatedCorrelation.PVTTOOLBOX_OIL_COMPRESSIBILITY_UNSATURATED_CORRELATION_VASQUEZ },
            { OilDensityAboveBubblePointCorrelation.PetroskyFarshad, pvtEnumOilCompressibilityUnsaturatedCorrelation.PVTTOOLBOX_OIL_COMPRESSIBILITY_UNSATURATED_CORRELATION_PETROSKY_FARSHAD }
        };

        /// <summary>
        /// User2Point and UserTable both map to the native user correlation; the constructor
        /// handles UserTable before this map is consulted.
        /// </summary>
        private static readonly Dictionary<DeadOilViscosityCorrelation, pvtEnumOilViscosityDeadCorrelation> kDeadOilViscosityCorr = new Dictionary<DeadOilViscosityCorrelation, pvtEnumOilViscosityDeadCorrelation>
        {
            { DeadOilViscosityCorrelation.Glaso, pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_GLASO },
            { DeadOilViscosityCorrelation.BeggsAndRobinson, pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_BEGGS },
            { DeadOilViscosityCorrelation.Kartoatmodjo, pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_KARTOATMODJO },
            { DeadOilViscosityCorrelation.DeGhetto, pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_DEGHETTO },
            { DeadOilViscosityCorrelation.Hossain, pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_HOSSAIN },
            { DeadOilViscosityCorrelation.Elsharkawy, pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_ELSHARKAWY },
            { DeadOilViscosityCorrelation.PetroskyFarshad, pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_PETROSKY_FARSHAD },
            { DeadOilViscosityCorrelation.User2Point, pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_USER },
            { DeadOilViscosityCorrelation.UserTable, pvtEnumOilViscosityDeadCorrelation.PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_USER }
        };


        /// <summary>
        /// Applied in the constructor whether or not calibration data exists.
        /// </summary>
        private static readonly Dictionary<LiveOilViscosityCorrelation, pvtEnumOilViscositySaturatedCorrelation> kLiveOilViscosityCorr = new Dictionary<LiveOilViscosityCorrelation, pvtEnumOilViscositySaturatedCorrelation>
        {
            { LiveOilViscosityCorrelation.BeggsAndRobinson, pvtEnumOilViscositySaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_BEGGS },
            { LiveOilViscosityCorrelation.ChewandConnaly, pvtEnumOilViscositySaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_CHEW_AND_CONNALY },
            { LiveOilViscosityCorrelation.Khan, pvtEnumOilViscositySaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_KHAN },
            { LiveOilViscosityCorrelation.Kartoatmodjo, pvtEnumOilViscositySaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_KARTOATMODJO },
            { LiveOilViscosityCorrelation.DeGhetto, pvtEnumOilViscositySaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_DEGHETTO },
            { LiveOilViscosityCorrelation.Hossain, pvtEnumOilViscositySaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_HOSSAIN },
            { LiveOilViscosityCorrelation.Elsharkawy, pvtEnumOilViscositySaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_ELSHARKAWY },
            { LiveOilViscosityCorrelation.PetroskyFarshad, pvtEnumOilViscositySaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_PETROSKY_FARSHAD }
        };


        /// <summary>
        /// Also applied in the constructor whether or not calibration data exists.
        /// </summary>
        private static readonly Dictionary<UndersaturatedOilViscosityCorrelation, pvtEnumOilViscosityUnsaturatedCorrelation> kUndersaturatedOilViscosityCorr = new Dictionary<UndersaturatedOilViscosityCorrelation, pvtEnumOilViscosityUnsaturatedCorrelation>
        {
            { UndersaturatedOilViscosityCorrelation.VasquezAndBeggs, pvtEnumOilViscosityUnsaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_VASQUEZ },
            { UndersaturatedOilViscosityCorrelation.Kouzel, pvtEnumOilViscosityUnsaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_KOUZEL },
            { UndersaturatedOilViscosityCorrelation.Khan, pvtEnumOilViscosityUnsaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_KHAN },
            { UndersaturatedOilViscosityCorrelation.Kartoatmodjo, pvtEnumOilViscosityUnsaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_KARTOATMODJO },
            { UndersaturatedOilViscosityCorrelation.DeGhetto, pvtEnumOilViscosityUnsaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_DEGHETTO },
            { UndersaturatedOilViscosityCorrelation.Hossain, pvtEnumOilViscosityUnsaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_HOSSAIN },
            { UndersaturatedOilViscosityCorrelation.BergmanAndSutton, pvtEnumOilViscosityUnsaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_BERGMAN_SUTTON },
            { UndersaturatedOilViscosityCorrelation.Elsharkawy, pvtEnumOilViscosityUnsaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_ELSHARKAWY },
            { UndersaturatedOilViscosityCorrelation.PetroskyFarshad, pvtEnumOilViscosityUnsaturatedCorrelation.PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_PETROSKY_FARSHAD }
        };

        private static readonly Dictionary<GasZCorrelation, pvtEnumGasZFactorCorrelation> kBlackOilGasZCorrelation = new Dictionary<GasZCorrelation, pvtEnumGasZFactorCorrelation>
        {
            { GasZCorrelation.HallAndYarborough, pvtEnumGasZFactorCorrelation.PVTTOOLBOX_GAS_Z_FACTOR_CORRELATION_HALL_AND_YARBOROUGH },
            { GasZCorrelation.Standing, pvtEnumGasZFactorCorrelation.PVTTOOLBOX_GAS_Z_FACTOR_CORRELATION_STANDING },
            { GasZCorrelation.Robinsonetal, pvtEnumGasZFactorCorrelation.PVTTOOLBOX_GAS_Z_FACTOR_CORRELATION_ROBINSON_et_AL }
        };

        /// <summary>
        /// Only three oil FVF choices are mapped; any other leaves the saturated FVF correlation as
        /// the fluid had it.
        /// </summary>
        private static readonly Dictionary<OilDensityCorrelation, pvtEnumOilFVFSaturatedCorrelation> kBlackOilOilCorrelation = new Dictionary<OilDensityCorrelation, pvtEnumOilFVFSaturatedCorrelation>
        {
            // Standing uses McCain
            { OilDensityCorrelation.Standing, pvtEnumOilFVFSaturatedCorrelation.PVTTOOLBOX_OIL_FVF_SATURATED_CORRELATION_MCCAIN },
            { OilDensityCorrelation.VasquezAndBeggs, pvtEnumOilFVFSaturatedCorrelation.PVTTOOLBOX_OIL_FVF_SATURATED_CORRELATION_VASQUEZ },
            { OilDensityCorrelation.Kartoatmodjo, pvtEnumOilFVFSaturatedCorrelation.PVTTOOLBOX_OIL_FVF_SATURATED_CORRELATION_KARTOATMODJO }
        };

        /// <summary>
        /// Single mapped choice; any other gas viscosity choice sets nothing.
        /// </summary>
        private static readonly Dictionary<GasViscosityCorrelation, pvtEnumGasViscosityCorrelation> kBlackOilGasViscosityCorrelation = new Dictionary<GasViscosityCorrelation, pvtEnumGasViscosityCorrelation>
        {
            { GasViscosityCorrelation.Leeetal, pvtEnumGasViscosityCorrelation.PVTTOOLBOX_GAS_VISCOSITY_CORRELATION_LEE_et_AL }
        };

        private static readonly Dictionary<WaterFvfCorrelation, pvtEnumWaterFVFGasFreeCorrelation> kBlackOilWaterFvfCorrelation = new Dictionary<WaterFvfCorrelation, pvtEnumWaterFVFGasFreeCorrelation>
        {
            { WaterFvfCorrelation.Meehan, pvtEnumWaterFVFGasFreeCorrelation.PVTTOOLBOX_WATER_FVF_GAS_FREE_CORRELATION_MEEHAN }
        };

        /// <summary>
        /// Used only for SinglePointCalibration data.
        /// </summary>
        private static readonly Dictionary<WaterViscosityCorrelation, pvtEnumWaterViscosityCorrelation> kBlackOilWaterViscosityCorrelation = new Dictionary<WaterViscosityCorrelation, pvtEnumWaterViscosityCorrelation>
        {
            { WaterViscosityCorrelation.Meehan, pvtEnumWaterViscosityCorrelation.PVTTOOLBOX_WATER_VISCOSITY_CORRELATION_MEEHAN },
            { WaterViscosityCorrelation.McCain, pvtEnumWaterViscosityCorrelation.PVTTOOLBOX_WATER_VISCOSITY_CORRELATION_MCCAIN },
            { WaterViscosityCorrelation.Krestin, pvtEnumWaterViscosityCorrelation.PVTTOOLBOX_WATER_VISCOSITY_CORRELATION_KRESTIN }
        };

        /// <summary>
        /// One of three parallel maps keyed by the same method, one per phase, used together in the
        /// constructor.
        /// </summary>
        private static readonly Dictionary<EnthalpyCalculationMethod, pvtEnumOilEnthalpyCorrelation> kEnthalpyMethods = new Dictionary<EnthalpyCalculationMethod, pvtEnumOilEnthalpyCorrelation>
        {
            { EnthalpyCalculationMethod.Method1983, pvtEnumOilEnthalpyCorrelation.PVTTOOLBOX_OIL_ENTHALPY_CORRELATION_76 },
            { EnthalpyCalculationMethod.Method2009, pvtEnumOilEnthalpyCorrelation.PVTTOOLBOX_OIL_ENTHALPY_CORRELATION_09 }
        };

        private static readonly Dictionary<EnthalpyCalculationMethod, pvtEnumGasEnthalpyCorrelation> kEnthalpyGasMethods = new Dictionary<EnthalpyCalculationMethod, pvtEnumGasEnthalpyCorrelation>
        {
            { EnthalpyCalculationMethod.Method1983, pvtEnumGasEnthalpyCorrelation.PVTTOOLBOX_GAS_ENTHALPY_CORRELATION_76 },
            { EnthalpyCalculationMethod.Method2009, pvtEnumGasEnthalpyCorrelation.PVTTOOLBOX_GAS_ENTHALPY_CORRELATION_09 }
        };

        private static readonly Dictionary<EnthalpyCalculationMethod, pvtEnumWaterEnthalpyCorrelation> kEnthalpyWaterMethods = new Dictionary<EnthalpyCalculationMethod, pvtEnumWaterEnthalpyCorrelation>
        {
            { EnthalpyCalculationMethod.Method1983, pvtEnumWaterEnthalpyCorrelation.PVTTOOLBOX_WATER_ENTHALPY_CORRELATION_76 },
            { EnthalpyCalculationMethod.Method2009, pvtEnumWaterEnthalpyCorrelation.PVTTOOLBOX_WATER_ENTHALPY_CORRELATION_09 }
        };

        /// <summary>
        /// API ranges checked before the oil viscosity fit; correlations not listed are not
        /// range-checked on API.
        /// </summary>
        private static readonly Dictionary<DeadOilViscosityCorrelation, (double Min, double Max)> kDeadOilViscosityCalibUsage1ParameterMinMax = new Dictionary<DeadOilViscosityCorrelation, (double Min, double Max)>
        {
            { DeadOilViscosityCorrelation.BeggsAndRobinson, (16, 58) },
            { DeadOilViscosityCorrelation.Kartoatmodjo, (14.4, 58.95) },
            { DeadOilViscosityCorrelation.Hossain, (10, 22.3) },
            { DeadOilViscosityCorrelation.Elsharkawy, (20, 48) }
        };

        /// <summary>
        /// Temperature ranges for the same check, compared with the calibration test temperature as
        /// given; correlations not listed pass on temperature.
        /// </summary>
        private static readonly Dictionary<DeadOilViscosityCorrelation, (double Min, double Max)> kDeadOilViscosityCalibUsageTemperatureMinMax = new Dictionary<DeadOilViscosityCorrelation, (double Min, double Max)>
        {
            { DeadOilViscosityCorrelation.BeggsAndRobinson, (0, 419.2611111111111) },
            { DeadOilViscosityCorrelation.Kartoatmodjo, (297.0388888888889, 433.15) }
        };
        #endregion
        /// <summary>
        /// Clean unmanaged resources
        /// </summary>
        public void Dispose()
        {
            // _tuneResult is null until Tune runs, which the null-conditional covers; the native
            // fluid is disposed after it.
            _tuneResult?.Dispose();
            _pvt?.Dispose();
        }

        // relative tolerance for two GOR values to be considered equal
        private static readonly double _equalPropertyForUnique = 1e-3;
    }
}
