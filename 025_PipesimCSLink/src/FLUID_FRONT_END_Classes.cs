using System;
using System.Reactive.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace PipesimCSLink
{
    /// <summary>
    /// ClearAllFluids discards every fluid this factory has made, so handles still held elsewhere
    /// no longer refer to anything.
    /// </summary>
    public interface IPsFluidFactory
    {
        IPsFluid CreateFluid();
        IPsFluid CreateFluid(IPsFluid fluid);

        void ClearAllFluids();
    }

    /// <summary>
    /// Fluids are disposable because they hold engine storage, and equality compares fluids rather
    /// than references.
    /// </summary>
    public interface IPsFluid : IDisposable, IEquatable<IPsFluid>
    {
        FluidModelTypes FluidType { get; }
        EmulsionOptions EmulsionOption { get; set; }

        /* Emulsion - WatercutBoundary */
        double EmulsionWatercutBoundary { get; set; }

        /* Emulsion - ViscosityTable */
        IEnumerable<EmulsionViscosity> EmulsionViscosityTable { get; set; }

        /* Emulsion - RichardsonCoefficientForOilInWater */
        double RichardsonCoefficientForOilInWater { get; set; }

        /* Emulsion - RichardsonCoefficientForWaterInOil */
        double RichardsonCoefficientForWaterInOil { get; set; }

        /* Emulsion - VandCoefficientA */
        double VandCoefficientA { get; set; }

        /* Emulsion - VandCoefficientB */
        double VandCoefficientB { get; set; }

        /// <summary>
        /// The defaults are stock tank conditions, 14.7 and 60. An enthalpy of -1e+31 is the
        /// sentinel for "not given", in which case temperature drives the flash.
        /// </summary>
        IPsFluidStreamResult Flash(double pressure = 14.7, double temperature = 60.0, double enthalpy = -1e+31, double flowrate = 0.0,
        FlowrateTypes flowrateType = FlowrateTypes.Mass, bool forceCalculateBubblePointPressure = false);
        /// <summary>
        /// Takes the same inputs as Flash but returns only the simple result view, without the
        /// fluid or the bubble point recalculation.
        /// </summary>
        IPsFluidStreamSimpleResult FlashToSimpleResult(double pressure = 14.7, double temperature = 60.0, double enthalpy = -1e+31, double flowrate = 0.0,
        FlowrateTypes flowrateType = FlowrateTypes.Mass, bool forceCalculateBubblePointPressure = false);
    }

    public interface IPsFluidStreamCommon : IPsFluidStreamCommonNoFluid, IDisposable
    {
        /* All getter methods commonly used for other classes */
        IPsFluid Fluid { get; }
    }
    /// <summary>
    /// This redeclares the read-only members of IPsFluidStreamCommonNoFluid with setters, so the
    /// mutable stream can be passed wherever the read-only view is expected.
    /// </summary>
    public interface IPsFluidStream : IPsFluidStreamCommon, IPsFluidStreamCommonNoFluid, IDisposable
    {
        /* Negative Pressure Handling */
        bool IsNegativePressureHandlingEnabled { get; set; }

        /* All getter methods commonly used for other classes */
        double Pressure { get; set; }

        /* All getter methods commonly used for other classes */
        double Temperature { get; set; }

        /* All getter methods commonly used for other classes */
        double Flowrate { get; set; }

        /* All getter methods commonly used for other classes */
        double Enthalpy { get; set; }

        /* All getter methods commonly used for other classes */
        FlowrateTypes FlowrateType { get; set; }

        /* All getter methods commonly used for other classes */
        bool IsTemperatureSpecified { get; set; }

        /* All getter methods commonly used for other classes */
        IPsFluid Fluid { get; set; }
    }

    /// <summary>
    /// This read-only view omits the fluid, so a result can expose stream state without exposing
    /// the fluid object.
    /// </summary>
    public interface IPsFluidStreamCommonNoFluid
    {
        /* Negative Pressure Handling */
        bool IsNegativePressureHandlingEnabled { get; }

        /* All getter methods commonly used for other classes */
        double Pressure { get; }

        /* All getter methods commonly used for other classes */
        double Temperature { get; }

        /* All getter methods commonly used for other classes */
        double Flowrate { get; }

        /* All getter methods commonly used for other classes */
        double Enthalpy { get; }

        /* All getter methods commonly used for other classes */
        FlowrateTypes FlowrateType { get; }

        /* All getter methods commonly used for other classes */
        bool IsTemperatureSpecified { get; }

        /* All getter methods commonly used for other classes */
        FluidModelTypes MaterialBalanceType { get; }
    }

    public interface IPsFluidStreamResult : IPsFluidStreamCommon, IPsFluidStreamCommonNoFluid, IDisposable,
    IPsFluidStreamSimpleResult
    {
        /// <summary>
        /// Bubble point pressure is only computed on request here, or when Flash is called with
        /// forceCalculateBubblePointPressure set.
        /// </summary>
        void CalculateBubblePointPressure();
    }

    public interface IPsFluidStreamSimpleResult : IPsFluidStreamCommonNoFluid
    {
        /* Stream results - mixture flowrate */
        double TotalMassFlowrate { get; }
        /* Stream results - mixture component flowrate */
        double GasMassFlowrate { get; }
        /* Stream results - mixture component flowrate */
        double OilMassFlowrate { get; }
        /* Stream results - mixture component flowrate */
        double WaterMassFlowrate { get; }
        /* Stream results - mixture molecular weight */
        double TotalStreamMolecularWeight { get; }
        /* Stream results - mixture component molecular weight */
        double GasMolecularWeight { get; }

        /* Stream results - mixture stock tank liquid flowrate */
        double StockTankLiquidFlowrate { get; }

        /* Stream results - mixture stock tank liquid component flowrate */
        double StockTankOilFlowrate { get; }

        /* Stream results - mixture stock tank liquid component flowrate */
        double StockTankGasFlowrate { get; }

        /* Stream results - mixture stock tank liquid component flowrate */
        double StockTankWaterFlowrate { get; }

        /* Stream results - stockTankGasLiquidRatio */
        double StockTankGasLiquidRatio { get; }

        /* Stream results - stockTankGasOilRatio */
        double StockTankGasOilRatio { get; }

        /* Stream results - stockTankLiquidGasRatio */
        double StockTankLiquidGasRatio { get; }

        /* Stream results - stockTankOilGasRatio */
        double StockTankOilGasRatio { get; }

        /* Stream results - stockTankWaterGasRatio */
        double StockTankWaterGasRatio { get; }

        /* Stream results - stockTankGasWaterRatio */
        double StockTankGasWaterRatio { get; }

        /* Stream results - stockTankWatercut */
        double StockTankWatercut { get; }

        /* Stream results - stockTankWaterVolumeFractionInLiquid */
        double StockTankWaterVolumeFractionInLiquid { get; }

        /* Stream results - stockTankOilVolumeFractionInLiquid */
        double StockTankOilVolumeFractionInLiquid { get; }

        /* Stream results - stockTankMolarVolume */
        double StockTankMolarVolume { get; }

        /* Stream results - stockTankGasDensity */
        double StockTankGasDensity { get; }

        /* Stream results - stockTankGasSpecificGravity */
        double StockTankGasSpecificGravity { get; }

        /* Stream results - stockTankLiquidDensity */
        double StockTankLiquidDensity { get; }

        /* Stream results - stockTankOilDensity */
        double StockTankOilDensity { get; }

        /* Stream results - stockTankWaterDensity */
        double StockTankWaterDensity { get; }

        /* Stream results - stockTankLiquidSpecificGravity */
        double StockTankLiquidSpecificGravity { get; }

        /* Stream results - stockTankOilSpecificGravity */
        double StockTankOilSpecificGravity { get; }

        /* Stream results - stockTankWaterSpecificGravity */
        double StockTankWaterSpecificGravity { get; }

        /* Stream results - stockTankLiquidVolumeFraction */
        double StockTankLiquidVolumeFraction { get; }

        /* Stream results - stockTankDensity */
        double StockTankDensity { get; }

        /* Stream results - stockTankPressureExtrapolationDistance */
        double StockTankPressureExtrapolationDistance { get; }

        /* Stream results - stockTankTemperatureExtrapolationDistance */
        double StockTankTemperatureExtrapolationDistance { get; }

        /* Stream results - stockTankPropertiesExtrapolationWarningFlag */
        bool StockTankPropertiesExtrapolationWarningFlag { get; }

        /* Stream results - stockTnakLiquidMassFraction */
        double StockTankLiquidMassFraction { get; }

        /* Stream results - stockTankGasMassFraction */
        double StockTankGasMassFraction { get; }

        /* Stream results - stockTankWaterMassFractionInLiquid */
        double StockTankWaterMassFractionInLiquid { get; }

        /* Stream results - stockTankWaterMassFraction */
        double StockTankWaterMassFraction { get; }

        /* Stream results - stockTankOilMassFractionInLiquid */
        double StockTankOilMassFractionInLiquid { get; }

        /* Stream results - stockTankOilMassFraction */
        double StockTankOilMassFraction { get; }

        /* Stream results - flowing pressure */
        double FlowingPressure { get; }

        /* Stream results - flowing temperature */
        double FlowingTemperature { get; }

        /* Stream results - flowing flowrate */
        double FlowingTotalMassFlowrate { get; }

        /* Stream results - flowing flowrate */
        double FlowingLiquidMassFlowrate { get; }

        /* Stream results - flowing flowrate */
        double FlowingOilMassFlowrate { get; }

        /* Stream results - flowing flowrate */
        double FlowingWaterMassFlowrate { get; }

        /* Stream results - flowing liquidVolumeFraction */
        double FlowingLiquidVolumeFraction { get; }

        /* Stream results - flowing liquidMassFraction */
        double FlowingLiquidMassFraction { get; }

        /* Stream results - flowing gasMassFraction */
        double FlowingGasMassFraction { get; }

        /* Stream results - flowing waterMassFractionInLiquid */
        double FlowingWaterMassFractionInLiquid { get; }

        /* Stream results - flowing waterVolumePercentageInLiquid */
        double FlowingWaterVolumePercentageInLiquid { get; }

        /* Stream results - flowing waterVolumeFractionInLiquid */
        double FlowingWaterVolumeFractionInLiquid { get; }

        /* Stream results - flowing oilVolumeFractionInLiquid */
        double FlowingOilVolumeFractionInLiquid { get; }

        /* Stream results - flowing gasSpecificGravity */
        double FlowingGasSpecificGravity { get; }

        /* Stream results - flowing gasMolecularWeight */
        double FlowingGasMolecularWeight { get; }

        /* Stream results - flowing liquidSolutionGas */
        double FlowingLiquidSolutionGas { get; }

        /* Stream results - flowing oilSolutionGas */
        double FlowingOilSolutionGas { get; }

        /* Stream results - flowing waterSolutionGas */
        double FlowingWaterSolutionGas { get; }

        /* Stream results - flowing potentialLiquidSolutionGas */
        double FlowingPotentialLiquidSolutionGas { get; }

        /* Stream results - flowing potentialOilSolutionGas */
        double FlowingPotentialOilSolutionGas { get; }

        /* Stream results - flowing potentialWaterSolutionGas */
        double FlowingPotentialWaterSolutionGas { get; }

        /* Stream results - flowing bubblePointPressure */
        double FlowingBubblePointPressure { get; }

        /* Stream results - flowing mixtureEnthalpy */
        double FlowingMixtureEnthalpy { get; }

        /* Stream results - flowing mixtureEntropy */
        double FlowingMixtureEntropy { get; }

        /* Stream results - flowing gasCompressibility */
        double FlowingGasCompressibility { get; }

        /* Stream results - flowing liquidCompressibility */
        double FlowingLiquidCompressibility { get; }

        /* Stream results - flowing oilCompressibility */
        double FlowingOilCompressibility { get; }

        /* Stream results - flowing waterCompressibility */
        double FlowingWaterCompressibility { get; }

        /* Stream results - flowing liquidGasSurfaceTension */
        double FlowingLiquidGasSurfaceTension { get; }

        /* Stream results - flowing waterGasSurfaceTension */
        double FlowingWaterGasSurfaceTension { get; }

        /* Stream results - flowing oilGasSurfaceTension */
        double FlowingOilGasSurfaceTension { get; }

        /* Stream results - flowing oilWaterSurfaceTension */
        double FlowingOilWaterSurfaceTension { get; }

        /* Stream results - flowing oilFormationVolumeFactor */
        double FlowingOilFormationVolumeFactor { get; }

        /* Stream results - flowing gasDensity */
        double FlowingGasDensity { get; }

        /* Stream results - flowing liquidDensity */
        double FlowingLiquidDensity { get; }

        /* Stream results - flowing oilDensity */
        double FlowingOilDensity { get; }

        /* Stream results - flowing waterDensity */
        double FlowingWaterDensity { get; }

        /* Stream results - flowing gasThermalExpansionCoefficient */
        double FlowingGasThermalExpansionCoefficient { get; }

        /* Stream results - flowing liquidThermalExpansionCoefficient */
        double FlowingLiquidThermalExpansionCoefficient { get; }

        /* Stream results - flowing noSlipMixtureDensity */
        double FlowingNoSlipMixtureDensity { get; }

        /* Stream results - flowing slipMixtureDensity */
        double FlowingSlipMixtureDensity { get; }

        /* Stream results - flowing gasViscosity */
        double FlowingGasViscosity { get; }

        /* Stream results - flowing liquidViscosity */
        double FlowingLiquidViscosity { get; }

        /* Stream results - flowing liquidViscosityFromVolumeRatio */
        double FlowingLiquidViscosityFromVolumeRatio { get; }

        /* Stream results - flowing oilViscosity */
        double FlowingOilViscosity { get; }

        /* Stream results - flowing waterViscosity */
        double FlowingWaterViscosity { get; }

        /* Stream results - flowing noSlipMixtureViscosity */
        double FlowingNoSlipMixtureViscosity { get; }

        /* Stream results - flowing criticalWatercutForPhaseInversion */
        double FlowingCriticalWatercutForPhaseInversion { get; }

        /* Stream results - flowing liveOilViscosity */
        double FlowingLiveOilViscosity { get; }

        /* Stream results - flowing deadOilViscosity */
        double FlowingDeadOilViscosity { get; }

        /* Stream results - flowing gasHeatCapacity */
        double FlowingGasHeatCapacity { get; }

        /* Stream results - flowing oilHeatCapacity */
        double FlowingOilHeatCapacity { get; }

        /* Stream results - flowing waterHeatCapacity */
        double FlowingWaterHeatCapacity { get; }

        /* Stream results - flowing liquidHeatCapacity */
        double FlowingLiquidHeatCapacity { get; }

        /* Stream results - flowing noSlipMixtureHeatCapacity */
        double FlowingNoSlipMixtureHeatCapacity { get; }

        /* Stream results - flowing gasThermalConductivity */
        double FlowingGasThermalConductivity { get; }

        /* Stream results - flowing oilThermalConductivity */
        double FlowingOilThermalConductivity { get; }

        /* Stream results - flowing waterThermalConductivity */
        double FlowingWaterThermalConductivity { get; }

        /* Stream results - flowing liquidThermalConductivity */
        double FlowingLiquidThermalConductivity { get; }

        /* Stream results - flowing noSlipMixtureThermalConductivity */
        double FlowingNoSlipMixtureThermalConductivity { get; }

        /* Stream results - flowing freeGasMassFlowrate */
        double FlowingFreeGasMassFlowrate { get; }

        /* Stream results - flowing liquidVolumeFlowrate */
        double FlowingLiquidVolumeFlowrate { get; }

        /* Stream results - flowing oilVolumeFlowrate */
        double FlowingOilVolumeFlowrate { get; }

        /* Stream results - flowing waterVolumeFlowrate */
        double FlowingWaterVolumeFlowrate { get; }

        /* Stream results - flowing gasVolumeFlowrateAtStockTank */
        double FlowingGasVolumeFlowrateAtStockTank { get; }

        /* Stream results - flowing gasVolumeFlowrateAtStockTankForSinglePhaseGasEquations */
        double FlowingGasVolumeFlowrateAtStockTankForSinglePhaseGasEquations { get; }

        /* Stream results - flowing totalVolumeFowrate */
        double FlowingTotalVolumeFowrate { get; }

        /* Stream results - flowing gasVolumeFlowrate */
        double FlowingGasVolumeFlowrate { get; }

        /* Stream results - flowing oilCompressibiliyAboveBubblePoint */
        double FlowingOilCompressibiliyAboveBubblePoint { get; }

        /* Stream results - flowing erosionVelocity */
        double FlowingErosionVelocity { get; }

        /* Stream results - flowing heatCapacityRatio */
        double FlowingHeatCapacityRatio { get; }

        /* Stream results - flowing sonicVelocity */
        double FlowingSonicVelocity { get; }

        /* Stream results - flowing jouleThompsonCoefficient */
        double FlowingJouleThompsonCoefficient { get; }

        /* Stream results - flowing waterFormationVolumeFactor */
        double FlowingWaterFormationVolumeFactor { get; }

        /* Stream results - flowing liquidFormationVolumeFactor */
        double FlowingLiquidFormationVolumeFactor { get; }

        /* Stream results - flowing gasFormationVolumeFactor */
        double FlowingGasFormationVolumeFactor { get; }
    }

    /// <summary>
    /// A single row of the emulsion viscosity table used with EmulsionOptions.UserTable.
    /// </summary>
    public struct EmulsionViscosity
    {
        public double Watercut;
        public double Viscosity;
    }

    /// <summary>
    /// The values are engine codes and are not contiguous, for example 13 is followed by 31 and 40,
    /// so never derive these options by arithmetic.
    /// </summary>
    public enum EmulsionOptions
    {
        UseContinuousPhase = 1,

        UseVolumeRatio = 2,

        OriginalWoleflin = 3,

        RedaOilInWater = 4,

        RedaWaterInOil = 5,

        RedaSelectedByContinuousPhase = 6,

        Brinkman = 7,

        VandWithVandCoefficients = 8,

        VandWithBarneaCoefficients = 9,

        VandWithUserCoefficients = 10,

        Leviton = 11,

        Richardson = 12,

        Kendal = 13,

        WoleflinLoose = 31,

        WoleflinMedium = 32,

        WoleflinTight = 33,

        /// <summary>
        /// UserTable takes its values from EmulsionViscosityTable.
        /// </summary>
        UserTable = 40
    }

    public enum FlowrateTypes
    {
        [Description("****")]
        Unset = 0,

        [Description("LIQ")]
        Liquid = 1,

        [Description("GAS")]
        Gas = 2,

        [Description("MASS")]
        Mass = 3
    }

    /// <summary>
    /// Unset uses a control character as its Description rather than a letter, so no real stability
    /// code can be mistaken for it.
    /// </summary>
    public enum KslartStabilities
    {
        [Description("\x01")]
        Unset = 0,

        [Description("N")]
        Unstable = 1,

        [Description("S")]
        Stable = 2,

        [Description("G")]
        Growing = 3
    }
}
