/*
 * Builds the black-oil fluid section of the simulation engine input as plain text by filling
 * resource templates with values read from one BlackOilFluid. GenerateBlackOilLines is the single
 * entry point. It writes the fluid description line, hands the phase ratio lines to the injected
 * pczxcbb8b4gn writer, then appends viscosity, mole fraction, thermal and calibration text in that
 * fixed order. Each private generator returns its own string, and optional parts come back as an
 * empty string when their data is absent or too short, so the caller appends them without checks.
 * Calibration either writes single-point lines directly or, for multi-point data, may retune
 * through a lazily resolved tuning service before delegating to
 * BlackOilMultiPointPvtFluidGenerator.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using EHConst = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineHelper.Constants;
using PublicInterfaces = Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// BlackOil Engine xml section generation
    /// </summary>
    internal class BlackOilFluidWriter
    {
        #region member fields

        /// <summary>
        /// Shared writer passed in by the caller; it supplies the sub-code keyword tagged onto each
        /// description value and writes the phase ratio lines.
        /// </summary>
        private readonly pczxcbb8b4gn _fluidWriter;
        /// <summary>
        /// The fluid every section reads from; set once in the constructor and never replaced.
        /// </summary>
        private readonly BlackOilFluid _fluid;
        /// <summary>
        /// Not readonly because the BlackOilTuningService accessor fills it on first use; it stays
        /// null until a multi-point retune needs it.
        /// </summary>
        private PublicInterfaces.CalibrationPlot.IBlackOilTuningService _blackOilTuningService;

        #endregion member fields

        #region accessors

        private pczxcbb8b4gn FluidWriter
        {
            // DebuggerHidden stops the debugger from stepping into these one-line getters.
            [DebuggerHidden]
            get { return _fluidWriter; }
        }

        private BlackOilFluid Fluid
        {
            [DebuggerHidden]
            get { return _fluid; }
        }

        /// <summary>
        /// Resolved from ServiceDirectory on first access and cached in the field; if GetService
        /// returns null the null-coalescing lookup simply runs again on the next access. Only the
        /// multi-point retune path reads it, so single-point output never resolves the service.
        /// </summary>
        private PublicInterfaces.CalibrationPlot.IBlackOilTuningService BlackOilTuningService
        {
            [DebuggerHidden]
            get { return _blackOilTuningService ?? (_blackOilTuningService = ServiceDirectory.GetService<PublicInterfaces.CalibrationPlot.IBlackOilTuningService>()); }
        }

        #endregion accessors

        #region constructor

        /// <summary>
        /// Both arguments are annotated NotNull but stored without checks; a null would only show
        /// up later, when a generator dereferences it.
        /// </summary>
        public BlackOilFluidWriter([NotNull] BlackOilFluid fluid, [NotNull] pczxcbb8b4gn fluidWriter)
        {
            _fluidWriter = fluidWriter;
            _fluid = fluid;
        }

        #endregion constructor

        #region public methods

        public string GenerateBlackOilLines()
        {
            // Sections are appended in a fixed order: description, phase ratios, viscosity, mole
            // fractions, thermal, calibration; reordering these calls changes the order of the
            // text handed to the engine.
            var Res = new StringBuilder();

            // UseDeadOilDensity chooses which oil gravity is written, dead oil density as SG or
            // API gravity, never both. Each value is formatted with its unit label and tagged with
            // a sub-code keyword built from the fluid Id, so the value is emitted as a named
            // variable.
            var s_APIGrav = Fluid.UseDeadOilDensity
                ? EngineHelper.Format(Resources.BlackOilFluid_GenerateBlackOilLines_DeadOilDensity, Resources.BlackOilFluid_GenerateBlackOilLines_SG, Fluid.DeadOilDensity, FluidWriter.GetSubCodeKeyword(Fluid.Id, Resources.FluidWriter_VariableKeyword, Resources.BlackOilFluid_GenerateBlackOilLines_DeadOilDensityKeyWord))
                : EngineHelper.Format(Resources.BlackOilFluid_GenerateBlackOilLines_API, Resources.BlackOilFluid_GenerateBlackOilLines_API2, Fluid.API, FluidWriter.GetSubCodeKeyword(Fluid.Id, Resources.FluidWriter_VariableKeyword, Resources.BlackOilFluid_GenerateBlackOilLines_APIKeyword));

            // Gas and water specific gravities are always written, using the same keyword tagging
            // as the oil gravity.
            var s_Gg = EngineHelper.Format(Resources.BlackOilFluid_GenerateBlackOilLines_GasSG, Resources.BlackOilFluid_GenerateBlackOilLines_GasSG2, Fluid.GasSpecificGravity, FluidWriter.GetSubCodeKeyword(Fluid.Id, Resources.FluidWriter_VariableKeyword, Resources.BlackOilFluid_GenerateBlackOilLines_GasSGKeyword));
            var s_Gwg = EngineHelper.Format(Resources.BlackOilFluid_GenerateBlackOilLines_WaterSG, Resources.BlackOilFluid_GenerateBlackOilLines_WaterSG2, Fluid.WaterSpecificGravity, FluidWriter.GetSubCodeKeyword(Fluid.Id, Resources.FluidWriter_VariableKeyword, Resources.BlackOilFluid_GenerateBlackOilLines_WaterSGKeyword));

            // The three formatted pieces fill the FluidDesc template as arguments 0, 1 and 2, in
            // the order oil gravity, gas gravity, water gravity.
            var s_FluidDescCommon = string.Format(
                CultureInfo.InvariantCulture,
                Resources.BlackOilFluid_GenerateBlackOilLines_FluidDesc,
                s_APIGrav, s_Gg, s_Gwg);
            Res.AppendLine(s_FluidDescCommon);

            // black oil ratio lines
            var fluidRatios = new FluidPhaseRatios(Fluid);
            // A FluidPhaseRatios object built from the fluid is passed, together with
            // fluidBlackOil mode, to the shared writer, which produces the ratio lines for this
            // fluid.
            Res.AppendLine(FluidWriter.GeneratePhaseRatiosLines(Fluid, FluidMode.fluidBlackOil, fluidRatios));

            // fluid viscosity lines
            Res.Append(GenerateViscosityLines());

            // Mole fraction and thermal text is always appended, whereas calibration text may be
            // empty when the fluid has no single-point calibration data.
            Res.Append(GenerateMoleFractionLines());
            Res.Append(GenerateThermalLines());

            // calibration coefficient lines
            Res.Append(GenerateCalibrationLines());
            return Res.ToString();
        }        

        #endregion public methods

        #region private methods

        /// <summary>
        /// Generates the viscosity correlation and emulsion lines for black oil.
        /// </summary>        
        private string GenerateViscosityLines()
        {
            // Produces up to four pieces: the correlation line, the emulsion multiplier line, an
            // optional emulsion table, and optional user dead oil data. Each line is closed with a
            // line break by the builder.
            var sb = new StringBuilder();

            // EngineCorrelationConverter maps the dead, live and undersaturated oil viscosity
            // correlation enums to the engine's keywords, which are placed into one template line.
            var visCorr = String.Format(Resources.BlackOilFluid_WriteBlackOil_DeadOilViscosityCorrAndLiveViscosityCorrAndUnderSatViscosityCorr,
                EngineCorrelationConverter.DeadOil(Fluid.DeadOilViscosityCorr),
                EngineCorrelationConverter.LiveOil(Fluid.LiveOilViscosityCorr),
                EngineCorrelationConverter.UndersatOil(Fluid.UndersaturatedOilViscosityCorr));
            // Kouzel is the only undersaturated correlation that takes parameters; its A and B
            // values are appended to the same line, and every other choice adds nothing here.
            if (Fluid.UndersaturatedOilViscosityCorr == UndersaturatedOilViscosityCorrelation.Kouzel)
            {
                visCorr += String.Format(CultureInfo.InvariantCulture,
                   Resources.BlackoilFluidWriter_Kouzel_Adder,
                   Fluid.UndersaturatedOilViscosityParA, Fluid.UndersaturatedOilViscosityParB);
            }
            sb.AppendLine(visCorr);

            // The emulsion method keyword starts the multiplier line; method-specific coefficients
            // and the watercut option are appended to this same line before it is written.
            var viscMtplier = String.Format(CultureInfo.InvariantCulture,
                Resources.BlackOilFluid_WriteBlackOil_LiquidViscosityCalc, EngineCorrelationConverter.Emulsion(Fluid.LiquidViscosityCalc));
            // Only VandUser (k1, k2) and Richardson (koiw, kwio) carry inline coefficients. Any
            // other method, UserTable included, adds nothing here; UserTable's data goes into a
            // separate table further down.
            switch (Fluid.LiquidViscosityCalc)
            {
                case EmulsionViscosityMethod.VandUser:
                    viscMtplier +=
                        String.Format(CultureInfo.InvariantCulture, Resources.BlackOilFluid_WriteBlackOil_VandUsekandGrt, Fluid.VandUserk1,
                                                                    Fluid.VandUserk2);
                    break;
                case EmulsionViscosityMethod.Richardson:
                    viscMtplier +=
                        String.Format(CultureInfo.InvariantCulture,
                            Resources.BlackOilFluid_WriteBlackOil_RichardsonkoiwRichardsonkwio,
                            Fluid.Richardsonkoiw, Fluid.Richardsonkwio);
                    break;
            }

            // Exactly one of two tails ends the line: the fixed Brauner-Ullman text when the flag
            // is set, otherwise the user watercut cutoff formatted in percent.
            if (Fluid.UseBraunerUllmanEquation)
            {
                viscMtplier += Resources.BlackOilFluid_VandUserk1VandUserk2;
            }
            else
            {
                viscMtplier +=
                    String.Format(CultureInfo.InvariantCulture, Resources.BlackOilFluid_WriteBlackOil_UserWatercutCutOff,
                        EngineHelper.Format(Resources.BlackOilFluid_UserWatercutCutOff, Resources.Units_Percentage, Fluid.UserWatercutCutOff));
            }

            sb.AppendLine(viscMtplier);
            
            // The emulsion table must come after the multiplier line that names the UserTable
            // method.
            if (Fluid.LiquidViscosityCalc == EmulsionViscosityMethod.UserTable)
            {
                sb.Append(GenerateEmulsionTableLines(Fluid));
            }

            // User2Point writes two temperature and viscosity pairs, in °F and cP, on one line.
            // UserTable writes the dead oil table. All other correlations need no extra data.
            switch (Fluid.DeadOilViscosityCorr)
            {
                case DeadOilViscosityCorrelation.User2Point:
                    var userPointsDeadOilVisc = string.Format(Resources.BlackOilFluid_WriteBlackOil_DeadOilTemperatureDeadOilViscosityDeadOilTemperature2DeadOilViscosity,
                        EngineHelper.Format(Resources.BlackOilFluid_DeadOilTemperature1, Resources.Units_DegreeFarenheit, Fluid.DeadOilTemperature1),
                        EngineHelper.Format(Resources.BlackOilFluid_DeadOilViscosity, Resources.Units_ViscosityCentipoise, Fluid.DeadOilViscosity1),
                        EngineHelper.Format(Resources.BlackOilFluid_DeadOilTemperature2, Resources.Units_DegreeFarenheit, Fluid.DeadOilTemperature2),
                        EngineHelper.Format(Resources.BlackOilFluid_DeadOilViscosity2, Resources.Units_ViscosityCentipoise, Fluid.DeadOilViscosity2));
                    sb.AppendLine(userPointsDeadOilVisc);
                    break;

                case DeadOilViscosityCorrelation.UserTable:
                    sb.Append(GenerateViscosityTableLines(Fluid));
                    break;
            }

            return sb.ToString();
        }


        /// <summary>
        /// Dead oil viscosity data points versus temperature
        /// </summary>
        private static string GenerateViscosityTableLines(BlackOilFluid fluid)
        {
            // Fewer than three points yields an empty string, so no table is written even though
            // the correlation line still names UserTable.
            if (fluid.ViscosityData.Count < 3)
            {
                return string.Empty;
            }

            // The first point uses the opening templates and later points use a separator
            // template, giving two parallel lines. For example, points at 100, 150 and 200 °F give
            // one temperature line with three values and one viscosity line with the three
            // matching viscosities in the same order.
            var tempData = string.Format(CultureInfo.InvariantCulture, Resources.BlackCommon_Undersatviscosity_Lines, EngineHelper.Format(Resources.BlackOilFluid_DeadOilViscosity1, Resources.Units_DegreeFarenheit, fluid.ViscosityData[0].Temperature));
            var visData = string.Format(CultureInfo.InvariantCulture, Resources.BlackCommon_Undersatviscosity_Lines2, EngineHelper.Format(Resources.BlackOilFluid_DeadOilTemperature2, Resources.Units_ViscosityCentipoise, fluid.ViscosityData[0].Viscosity));
            
            // Index 0 has already gone into the opening templates, so the loop starts at 1 and
            // writes each remaining point once.
            for (var i = 1; i<fluid.ViscosityData.Count; i++)
            {
                tempData += string.Format(CultureInfo.InvariantCulture, Resources.BlackOilFluid_LiveOilTemperatures, EngineHelper.Format(Resources.BlackOilFluid_LiveOilTemperature, Resources.Units_DegreeFarenheit, fluid.ViscosityData[i].Temperature));
                visData += string.Format(CultureInfo.InvariantCulture, Resources.BlackOilFluid_LiveOilTemperatures, EngineHelper.Format(Resources.BlackOilFluid_LiveOilTemperature, Resources.Units_ViscosityCentipoise, fluid.ViscosityData[i].Viscosity));
            }
            // Both lines are closed with the EndingHierarchy constant before they are written,
            // temperatures first.
            tempData += EngineHelper.Constants.EndingHierarchy;
            visData += EngineHelper.Constants.EndingHierarchy;
            var sb = new StringBuilder();
            sb.AppendLine(tempData).AppendLine(visData);
            return sb.ToString();
        }

        /// <summary>
        /// Below Bubblepoint emulsion viscosity table
        /// </summary>
        private static string GenerateEmulsionTableLines(BlackOilFluid fluid)
        {
            // The same three-point minimum as the dead oil table applies; a shorter emulsion table
            // produces no text.
            if (fluid.EmulsionData.Points.Count < 3)
            {
                return string.Empty;
            }
            
            var sb = new StringBuilder();
            // Watercut values are formatted in percent. The multiplier values are written without
            // a unit argument because they are viscosity ratios.
            var percentLine = string.Format(CultureInfo.InvariantCulture, Resources.BlackCommon_Undersatviscosity_Lines, EngineHelper.Format(Resources.BlackCommon_BelowBBPEmulsion_Watercut, Resources.Units_Percentage, fluid.EmulsionData.Points[0].Watercut));
            var mltplrLine = string.Format(CultureInfo.InvariantCulture, Resources.BlackCommon_Undersatviscosity_Lines, EngineHelper.Format(Resources.BlackCommon_BelowBBPEmulsion_Multiplier, fluid.EmulsionData.Points[0].ViscosityRatio));

            // As in the dead oil table, point 0 is already written and each later point adds a
            // separator-prefixed value to both lines.
            for (var i = 1; i<fluid.EmulsionData.Points.Count; i++)
            {
                percentLine += string.Format(CultureInfo.InvariantCulture, Resources.BlackOilFluid_LiveOilTemperatures, EngineHelper.Format(Resources.BlackCommon_BelowBBPEmulsion_Watercut, Resources.Units_Percentage, fluid.EmulsionData.Points[i].Watercut));
                mltplrLine += string.Format(CultureInfo.InvariantCulture, Resources.BlackOilFluid_LiveOilTemperatures, EngineHelper.Format(Resources.BlackCommon_BelowBBPEmulsion_Multiplier, fluid.EmulsionData.Points[i].ViscosityRatio));
            }
            percentLine += EngineHelper.Constants.EndingHierarchy;
            mltplrLine += EngineHelper.Constants.EndingHierarchy;
            sb.AppendLine(percentLine);
            sb.AppendLine(mltplrLine);
            return sb.ToString();
        }

        /// <summary>
        /// gets the mole fraction composition of non hydrocarbon fluids in a string
        /// </summary>
        private string GenerateMoleFractionLines()
        {
            // The five non-hydrocarbon fractions fill the template in the order CO2, H2S, N2, H2,
            // CO, with invariant culture formatting.
            var mole_composition = string.Format(CultureInfo.InvariantCulture, Resources.BlackOilFluid_WriteBlackOil_MoleFractionCO2CalcFracH2SFracN2CalcFracH2CalcFracCOCalc, Fluid.CO2Fraction, Fluid.H2SFraction, Fluid.N2Fraction, Fluid.H2Fraction, Fluid.COFraction);
            // The resource text is appended as is after the formatted fractions; it is not itself
            // used as a format template.
            return mole_composition + Resources.M4Yb9OIqzguutne27OtiOHWQJu;
        }

        /// <summary>
        /// Heat capacity and conductivity sections required for thermal fluids
        /// </summary>
        private string GenerateThermalLines()
        {
            var sb = new StringBuilder();

            // Oil, gas and water heat capacities share one unit label and go on a single line in
            // that order.
            var heatCapacities = string.Format(Resources.PVTModel_GenerateBlackOilLines_GasHeatCapacity_WaterHeatCapacity, EngineHelper.Format(Resources.PVTModel_GenerateBlackOilLines_OilHeatCapacity, Resources.PVTModel_GenerateBlackOilLines_HeatCapacityUnits, Fluid.ThermalData.OilHeatCapacity), EngineHelper.Format(Resources.PVTModel_GenerateBlackOilLines_GasHeatCapacity, Resources.PVTModel_GenerateBlackOilLines_HeatCapacityUnits, Fluid.ThermalData.GasHeatCapacity), EngineHelper.Format(Resources.PVTModel_GenerateBlackOilLines_WaterHeatCapacity, Resources.PVTModel_GenerateBlackOilLines_HeatCapacityUnits, Fluid.ThermalData.WaterHeatCapacity));
            // With the Method2009 enthalpy method, the latent heat of vaporization is appended to
            // the heat capacity line; other methods omit it.
            if (Fluid.ThermalData.EnthalpyCalcMethod == EnthalpyCalculationMethod.Method2009)
            {
                heatCapacities += string.Format(Resources._CsYu5XJa9XY4lSQhaX, EngineHelper.Format(Resources.PVTModel_GenerateBlackOilLines_LatentHeatOfVaporization, Resources.PVT_Latent_Heat_Of_Vaporization_SExp_2, Fluid.ThermalData.LatentHeatOfVaporization));
            }
            sb.AppendLine(heatCapacities);
            // Conductivities follow as a separate line, again in the order oil, gas, water with
            // one shared unit label.
            var conductivities = string.Format(Resources.PVTModel_GenerateBlackOilLines_GasHeatCapacity_WaterHeatCapacity_WaterConductivity, EngineHelper.Format(Resources.PVTModel_GenerateBlackOilLines_OilConductivity, Resources.PVTModel_GenerateBlackOilLines_ConductivityUnits, Fluid.ThermalData.OilConductivity), EngineHelper.Format(Resources.PVTModel_GenerateBlackOilLines_GasConductivity, Resources.PVTModel_GenerateBlackOilLines_ConductivityUnits, Fluid.ThermalData.GasConductivity), EngineHelper.Format(Resources.PVTModel_GenerateBlackOilLines_WaterConductivity, Resources.PVTModel_GenerateBlackOilLines_ConductivityUnits, Fluid.ThermalData.WaterConductivity));
            sb.AppendLine(conductivities);
            return sb.ToString();
        }

        /// <summary>
        /// Generates fluid calibration details
        /// The calibration data is generated at the PVT individual fluid level
        /// </summary>
        private string GenerateCalibrationLines()
        {
            // Only SinglePointCalibration data is handled. A null value or any other calibration
            // type gives an empty section. Its IsSinglePointCalibration flag then chooses between
            // the multi-point and single-point writers.
            var calibData = Fluid.CalibrationData as SinglePointCalibration;
            if (calibData == null)
            {
                return string.Empty;
            }          

            if (!calibData.IsSinglePointCalibration)
            {
                return GenerateMultiPointCalibrationLines(calibData);
            }
            else
            {
                return GenerateSinglePointCalibrationLines();
            }
        }

        private string GenerateMultiPointCalibrationLines(SinglePointCalibration calibration)
        {
            // The generator is created before the retune check, so it writes the lines whether or
            // not a retune happens.
            var calibGenerator = new BlackOilMultiPointPvtFluidGenerator(Fluid);
            string multpointCalibration;
            // On NeedToReTune, a tuned gfa is requested from the service and imported only when
            // the service reports IsValid. An import error is logged on the fluid and the whole
            // calibration section is dropped. If the service is not valid, the import is skipped
            // and the generator writes from its existing state.
            if (calibration.NeedToReTune)
            {
                var gfa = BlackOilTuningService.GetTunedGfa(Fluid);
                if (BlackOilTuningService.IsValid)
                {
                    var errorReport = calibGenerator.ImportFromGfa(gfa);
                    if (errorReport != null && errorReport.ErrorOccurred())
                    {
                        Fluid.LogErrorReport(errorReport);
                        return string.Empty;
                    }
                }                
            }
            // Reached after no retune, a skipped import, or an import without errors.
            multpointCalibration =calibGenerator.GenerateMultiPointCalibrationLines();            
            return multpointCalibration;
        }

        private string GenerateSinglePointCalibrationLines()
        {
            // The cast cannot fail here, because this method is only called from
            // GenerateCalibrationLines after the as check has succeeded.
            var calibrationData = (SinglePointCalibration)Fluid.CalibrationData;
            var sbCalibLines = new StringBuilder();
    
            // calibration at bubble point
            // --------------------------
            if (!EngineHelper.IsUndefined(calibrationData.BubblepointSatGas.Value))
            {
                // Each calibration point below follows the same rule: when its Value is undefined
                // according to EngineHelper.IsUndefined, its line is skipped. Otherwise value,
                // pressure and temperature are formatted with their units and written as one line.
                var bblPointParams = string.Format(Resources.BlackOilFluid_GenerateCalibrationLines_BubblepointSatGasKSg_BubblepointSatGasKPressure_BubblepointSatGasKTemp,						  
						  EngineHelper.Format(Resources.PVT_BubblepointSatGas_Value, Resources.PVT_GOR_Units, calibrationData.BubblepointSatGas.Value),
						  EngineHelper.Format(Resources.PVT_BubblepointSatGas_Pressure, Resources.PVT_Pressure_Units, calibrationData.BubblepointSatGas.Pressure),
						  EngineHelper.Format(Resources.PVT_BubblepointSatGas_Temperature, Resources.PVT_Temperature_Units, calibrationData.BubblepointSatGas.Temperature));
                sbCalibLines.AppendLine(bblPointParams);
            }
        
            // Common correlation lines are always written, placed between the bubble point line
            // and the below-bubble-point lines.
            sbCalibLines.AppendLine(GenerateCommonCalibrationLines(Fluid, calibrationData));

            // calibration below bubble point
            // --------------------------
            if (calibrationData.BelowBBPType == CalibrationType.OFVF && !EngineHelper.IsUndefined(calibrationData.BelowBBPOFVF.Value))
            {
                // BelowBBPType selects at most one of OFVF or density, and only when that value is
                // defined; any other type writes neither. The OFVF value has no unit argument,
                // while density carries density units.
                var belowOFVFParams = string.Format(Resources.BlackOilFluid_GenerateCalibrationLines_BelowBubblepointKOfVFKPressure_BelowBubblepointKTemp,
                          EngineHelper.Format(Resources.PVT_BelowBubblepointOFVF_Value, calibrationData.BelowBBPOFVF.Value),
                          EngineHelper.Format(Resources.PVT_BelowBubblepointOFVF_Pressure, Resources.PVT_Pressure_Units, calibrationData.BelowBBPOFVF.Pressure),
                          EngineHelper.Format(Resources.PVT_BelowBubblepointOFVF_Temperature, Resources.PVT_Temperature_Units, calibrationData.BelowBBPOFVF.Temperature));
                sbCalibLines.AppendLine(belowOFVFParams);
            }
            else if (calibrationData.BelowBBPType == CalibrationType.Density && !EngineHelper.IsUndefined(calibrationData.BelowBBPDensity.Value))
            {
                var belowdensityParams = string.Format(Resources.BlackOilFluid_GenerateCalibrationLines_BelowBubblepointKDensityKStand_BelowBubblepointKPressure_BelowBubblepointKTemp,
                          EngineHelper.Format(Resources.PVT_BelowBubblepointDensity_Value, Resources.PVT_Density_Units, calibrationData.BelowBBPDensity.Value),
                          EngineHelper.Format(Resources.PVT_BelowBubblepointDensity_Pressure, Resources.PVT_Pressure_Units, calibrationData.BelowBBPDensity.Pressure),
                          EngineHelper.Format(Resources.PVT_BelowBubblepointDensity_Temperature, Resources.PVT_Temperature_Units, calibrationData.BelowBBPDensity.Temperature));
                sbCalibLines.AppendLine(belowdensityParams);
            }

            // The below-bubble-point live oil viscosity line is independent of the OFVF or density
            // choice and is written whenever its value is defined.
            if (!EngineHelper.IsUndefined(calibrationData.BelowBBPLiveOilViscosity.Value))
            {
                var belowbbpOilViscosity = string.Format(Resources.BlackOilFluid_GenerateCalibrationLines_BelowBubblepointOilViscosityBelowBubblepointOilViscosityPre_BelowBubblepointOilViscosityTemp,
                         EngineHelper.Format(Resources.PVT_BelowBubblepointLiveOilViscosity_Value, Resources.PVT_Viscosity_Units, calibrationData.BelowBBPLiveOilViscosity.Value),
                         EngineHelper.Format(Resources.PVT_BelowBubblepointLiveOilViscosity_Pressure, Resources.PVT_Pressure_Units, calibrationData.BelowBBPLiveOilViscosity.Pressure),
                         EngineHelper.Format(Resources.PVT_BelowBubblepointLiveOilViscosity_Temperature, Resources.PVT_Temperature_Units, calibrationData.BelowBBPLiveOilViscosity.Temperature));
                sbCalibLines.AppendLine(belowbbpOilViscosity);
            }

            // Gas viscosity below the bubble point uses centipoise units.
            if (!EngineHelper.IsUndefined(calibrationData.BelowBBPGasViscosity.Value))
            {
                var belowbbpGasViscosity = string.Format(Resources.BlackOilFluid_GenerateCalibrationLines_BelowBubblepointGasViscosityBelowBubblepointGasViscosityPressBelowBubblepointGasViscosityTemp,
                        EngineHelper.Format(Resources.PVT_BelowBubblepointGasViscosity_Value, Resources.Units_ViscosityCentipoise, calibrationData.BelowBBPGasViscosity.Value),
                        EngineHelper.Format(Resources.PVT_BelowBubblepointGasViscosity_Pressure, Resources.PVT_Pressure_Units, calibrationData.BelowBBPGasViscosity.Pressure),
                        EngineHelper.Format(Resources.PVT_BelowBubblepointGasViscosity_Temperature, Resources.PVT_Temperature_Units, calibrationData.BelowBBPGasViscosity.Temperature));
                sbCalibLines.AppendLine(belowbbpGasViscosity);
            }

            // The gas Z factor value is written without a unit argument; only its pressure and
            // temperature carry units.
            if (!EngineHelper.IsUndefined(calibrationData.BelowBBPGasZ.Value))
            {
                var belowbbpGasZ = string.Format(Resources.BlackOilFluid_GenerateCalibrationLines_BelowBubblepointGasZFactorKBelowBubblepointGasZFactorKPressure_BelowBubblepointGasZFactorKTemp,
                         EngineHelper.Format(Resources.PVT_BelowBubblepointGasZFactor_Value, calibrationData.BelowBBPGasZ.Value),
                         EngineHelper.Format(Resources.PVT_BelowBubblepointGasZFactor_Pressure, Resources.PVT_Pressure_Units, calibrationData.BelowBBPGasZ.Pressure),
                         EngineHelper.Format(Resources.PVT_BelowBubblepointGasZFactor_Temperature, Resources.PVT_Temperature_Units, calibrationData.BelowBBPGasZ.Temperature));
                sbCalibLines.AppendLine(belowbbpGasZ);
            }
        
            // calibration above bubble point
            // --------------------------
            if (calibrationData.AboveBBPType == CalibrationType.Density && !EngineHelper.IsUndefined(calibrationData.AboveBBPDensity.Value))
            {
                // Above the bubble point, density is tested before OFVF, and at most one line is
                // written, selected by AboveBBPType with a defined value.
                var aboveDensityParams = string.Format(Resources.BlackOilFluid_GenerateCalibrationLines_AbvBubblepointKDensityKStand_AbvBubblepointKPressure_AbvBubblepointKTemp,                 
                         EngineHelper.Format(Resources.PVT_AboveBubblepointDensity_Value, Resources.PVT_Density_Units, calibrationData.AboveBBPDensity.Value),
                         EngineHelper.Format(Resources.PVT_AboveBubblepointDensity_Pressure, Resources.PVT_Pressure_Units, calibrationData.AboveBBPDensity.Pressure),
                         EngineHelper.Format(Resources.PVT_AboveBubblepointDensity_Temperature, Resources.PVT_Temperature_Units, calibrationData.AboveBBPDensity.Temperature));
                sbCalibLines.AppendLine(aboveDensityParams);
            }
            else if (calibrationData.AboveBBPType == CalibrationType.OFVF && !EngineHelper.IsUndefined(calibrationData.AboveBBPOFVF.Value))
            {
                var aboveOFVFParams = string.Format(Resources.BlackOilFluid_GenerateCalibrationLines_AbvBubblepointKOfVFKPressure_AbvBubblepointKTemp,
                         EngineHelper.Format(Resources.PVT_AboveBubblepointOFVF_Value, calibrationData.AboveBBPOFVF.Value),
                         EngineHelper.Format(Resources.PVT_AboveBubblepointDensity_Pressure, Resources.PVT_Pressure_Units, calibrationData.AboveBBPOFVF.Pressure),
                         EngineHelper.Format(Resources.PVT_AboveBubblepointDensity_Temperature, Resources.PVT_Temperature_Units, calibrationData.AboveBBPOFVF.Temperature));
                sbCalibLines.AppendLine(aboveOFVFParams);
            }

            // The undersaturated oil viscosity above the bubble point is written independently of
            // the density or OFVF choice.
            if (!EngineHelper.IsUndefined(calibrationData.AboveBBPUndersatOilViscosity.Value))
            {
                var aboveBBPOilViscosity = string.Format(Resources.BlackOilFluid_GenerateCalibrationLines_AboveBubblepointOilViscosityAbsBubblepointOilViscosityPressAboveBubblepointOilViscosityTemp,
                         EngineHelper.Format(Resources.PVT_AboveBubblepointOilViscosity_Value, Resources.PVT_Viscosity_Units, calibrationData.AboveBBPUndersatOilViscosity.Value),
                         EngineHelper.Format(Resources.PVT_AboveBubblepointOilViscosity_Pressure, Resources.PVT_Pressure_Units, calibrationData.AboveBBPUndersatOilViscosity.Pressure),
                         EngineHelper.Format(Resources.PVT_AboveBubblepointOilViscosity_Temperature, Resources.PVT_Temperature_Units, calibrationData.AboveBBPUndersatOilViscosity.Temperature));
                sbCalibLines.AppendLine(aboveBBPOilViscosity);
            }            

            return sbCalibLines.ToString();
        }

        /// <summary>
        /// generates fluid level common calibration data applicable for all correlations, all cases
        /// </summary>
        public static string GenerateCommonCalibrationLines(BlackOilFluid fluid, SinglePointCalibration calibrationData)
        {
            // Writes three lines: solution gas, gas Z and oil FVF correlation keywords on the
            // first, the above-bubble-point FVF correlation on the second, and the thermal
            // enthalpy method on the third. The single-point writer uses this output, and the
            // method is static and public so the same correlation block can be produced from a
            // fluid and calibration data alone.
            var sb = new StringBuilder();
        
            // Each keyword prefix resource is concatenated directly with the converted correlation
            // name, so the first three correlations share one line.
            var solGasCorr = Resources.BlackOilCalibrationData_GasSolubilityKSCor + EngineCorrelationConverter.SolutionGas(calibrationData.SolutionGas);
            solGasCorr += Resources.BlackOilCalibrationData_ZPUCor + EngineCorrelationConverter.GasZ(calibrationData.GasCompressCorrelation);
            solGasCorr += Resources.BlackOilCalibrationData_OilCorrelationKOCor + EngineCorrelationConverter.OilDensity(calibrationData.OilFVFCorrelation);
            sb.AppendLine(solGasCorr);
        
            var oilCorr = Resources.BlackOilCalibrationData_OilAboveBPKACor + EngineCorrelationConverter.OilDensityAboveBubblePoint(calibrationData.OilFVFAboveBpCorrelation);
            sb.AppendLine(oilCorr);
        
            // The thermal method is written as the enum member's name with every occurrence of the
            // PVT_Method resource text removed.
            var coreCorr = Resources.BlackOilCalibrationData_ThermalMethodKTCor + fluid.ThermalData.EnthalpyCalcMethod.ToString().Replace(Resources.PVT_Method,"");
            sb.AppendLine(coreCorr);
            return sb.ToString();
        }        
	    #endregion private methods

    }
}
