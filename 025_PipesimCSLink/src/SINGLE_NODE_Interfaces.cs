using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive.Linq;

namespace PipesimCSLink
{
    /// <summary>
    /// The setters for gas ratio and watercut are write-only; read back the stored value through
    /// GasRatioInputValue and GasRatioInputType.
    /// </summary>
    public interface IPsBlackOilFluid : IPsFluid, IDisposable, IEquatable<IPsFluid>
    {
        /// <summary>
        /// Batch several property changes inside one session and dispose it to end the batch.
        /// </summary>
        IDisposable NewUpdateSession();
        IDisposable NewCachedUpdateSession();

        /* GLR - Gas-Liquid Ratio */
        double GasLiquidRatio { set; }

        /* GOR - Gas-Oil Ratio */
        double GasOilRatio { set; }

        /* OGR - Oil-Gas Ratio */
        double OilGasRatio { set; }

        /* LGR - Liquid-Gas-Ratio */
        double LiquidGasRatio { set; }

        /* WGR - Water-Gas Ratio */
        double WaterGasRatio { set; }

        /* GWR - Gas-Water Ratio */
        double GasWaterRatio { set; }

        /// <summary>
        /// Reports whichever ratio was set last, and GasRatioInputType says which kind of ratio
        /// that was.
        /// </summary>
        double GasRatioInputValue { get; }

        double Watercut { set; }

        GasRatioInputTypes GasRatioInputType { get; }

        double WaterRatioInputValue { get; }

        WaterRatioInputTypes WaterRatioInputType { get; }

        double OilDensity { get; set; }

        double OilAPI { get; set; }

        double WaterSalinity { get; set; }

        double MolarFractionH2S { get; set; }

        double MolarFractionCO2 { get; set; }

        double MolarFractionN2 { get; set; }

        double MolarFractionH2 { get; set; }

        double MolarFractionCO { get; set; }

        double WaterSpecificGravity { get; set; }

        double GasSpecificGravity { get; set; }

        /* This is the coned specific gravity calculated when multiple gas ratios are given */
        double ConedGasSpecificGravity { get; set; }

        /* This is the associated specific gravity calculated when multiple gas ratios are given */
        double AssociatedGasSpecificGravity { get; set; }

        double CondensateFactor { get; set; }
        double StockTankCondensateFactor { get; set; }
        double NonEquilibriumConditionsLimit { get; set; }
        double NonEquilibriumConditionsRatio { get; set; }
        double KouzelCoefficientA { get; set; }
        double KouzelCoefficientB { get; set; }
        double ReferenceSeparatorPressure { get; set; }
        double ReferenceSeparatorTemperature { get; set; }
        double HeatOfVaporization { get; set; }
        double JouleThompsonCoefficientGas { get; set; }
        double JouleThompsonCoefficientOil { get; set; }
        double JouleThompsonCoefficientWater { get; set; }
        /// <summary>
        /// Set the specific heat value for Gas.
        /// If set to 0 then gas heat capacity will be calculated.
        /// If set to a positive value then the gas heat capacity will be that value.
        /// If set to a negative value the gas heat capacity will be calculated but will not be below that value.
        /// </summary>
        double GasHeatCapacity { get; set; }
        /// <summary>
        /// Set the specific heat value for Oil.
        /// If set to 0 then oil heat capacity will be calculated.
        /// If set to a positive value then the oil heat capacity will be that value.
        /// If set to a negative value the oil heat capacity will be calculated but will not be below that value.
        /// </summary>
        double OilHeatCapacity { get; set; }
        double WaterHeatCapacity { get; set; }
        double GasThermalConductivity { get; set; }
        double OilThermalConductivity { get; set; }
        double WaterThermalConductivity { get; set; }

        /* LLV - Low Live Viscosity */
        ViscosityCalibrationPoint ViscosityCalibrationPoint1 { get; set; }

        /* HLV - High Live Viscosity */
        ViscosityCalibrationPoint ViscosityCalibrationPoint2 { get; set; }

        /* Should match API/DOD input */
        DensityTypes DensityType { get; }

        /* API/DOD depends on DensityType and CalibrationRequired */
        CalibrationDensityWithSolutionGas BubblePointWithSolutionGas { get; set; }

        /// <summary>
        /// Each calibration value has a single point and a table form, chosen by the tuning mode in
        /// use.
        /// </summary>
        CalibrationDensity ReservoirDensity { get; set; }
        IEnumerable<CalibrationDensity> ReservoirDensityTable { get; set; }
        CalibrationDensity CalibrationPointDensity { get; set; }
        IEnumerable<CalibrationDensity> CalibrationPointDensityTable { get; set; }
        CalibrationDataPoint LiveOilViscosity { get; set; }
        IEnumerable<CalibrationDataPoint> LiveOilViscosityTable { get; set; }
        CalibrationDataPoint UnderSaturatedOilViscosity { get; set; }
        IEnumerable<CalibrationDataPoint> UnderSaturatedOilViscosityTable { get; set; }
        CalibrationDataPoint GasZFactor { get; set; }
        IEnumerable<CalibrationDataPoint> GasZFactorTable { get; set; }
        CalibrationDataPoint GasViscosity { get; set; }
        IEnumerable<CalibrationDataPoint> GasViscosityTable { get; set; }
        IEnumerable<ViscosityTableCalibrationPoint> ViscosityTable { get; set; }
        IEnumerable<CalibrationDensityWithSolutionGas> BubblePointsSolutionGasDensityTable { get; set; }
        int FitPolynomialOrderForViscosityTable { get; set; }
        SurfaceTensionMethods SurfactTensionMethod { get; set; }
        BlackOilModels BlackOilModel { get; set; }

        /* Most of correlation types have related boolean check. If the control value = X then the boolean control should be matched with its type either TRUE or FALSE. */
        OilSolutionGasCorrelations OilSolutionGasCorrelation { get; set; }
        WaterSolutionGasCorrelations WaterSolutionGasCorrelation { get; set; }
        DeadOilViscosityCorrelations DeadOilViscosityCorrelation { get; set; }
        LiveOilViscosityCorrelations LiveOilViscosityCorrelation { get; set; }
        UnderSaturatedOilViscosityCorrelations UnderSaturatedOilViscosityCorrelation { get; set; }
        GasCompressibilityCorrelations GasCompressibilityCorrelation { get; set; }
        UnderSaturatedOilCompressibilityCorrelations UnderSaturatedOilCompressibilityCorrelation { get; set; }
        OilFormationVolumeFactorCorrelations OilFormationVolumeFactorCorrelation { get; set; }

        BubblePointInputTypes BubblePointInputType { get; }
        bool IsUsingFormationVolumeFactor { get; set; }
        bool EnableConing { get; set; }
        bool EnableMultiPointTuning { get; set; }
        bool StockTankCondtionRequired { get; set; }
        bool CalibrationRequired { get; set; }
        bool LiquidViscosityInputRequireValidation { get; set; }
        bool EnableLogging { get; set; }
        bool EnableThreePointViscosityTuning { get; set; }

        /// <summary>
        /// Blob is the fluid's serialized definition; assigning it replaces the existing settings.
        /// </summary>
        string Blob { get; set; }
        /// <summary>
        /// Gfa is write-only; read back the definition through Blob instead.
        /// </summary>
        string Gfa { set; }

        /* new attributes */
        bool EnableMultiPointCalibMode { get; set; }

    }

    /**
     * Blackoil Factory is dual purpose, inherits from general part, which is also fluid factory base, it will also
     * produce fluid.  Supports Black Oil Cost interface.
     */
    public interface IPsBlackOilFluidFactory : IPsFluidFactory
    {
        /// <summary>
        /// Builds a black oil fluid from the serialized definition that Blob produces.
        /// </summary>
        IPsFluid CreateFluid(string blob);
        IPsBlackOilFluid CreateBlackOilFluid();


        void SetCheckLimits(bool isChecking);

        /** set supplemental values with equivalent function in OLGA
        * 
        * @param supplementNumber[in] index of supplemental variable
         * @param supplementValue[in] value of the supplemental variable
         */
        void SetSupplement(Int32 supplementNumber, double supplementValue);

        /**
            * Set the debug level to obtain more internal information about the execution.
            * The higher the debugNumber the more details.
         *
         * @param debugNumber[in] debug level
         */
        void SetDebugNumber(Int32 debugNumber);
    }
}
