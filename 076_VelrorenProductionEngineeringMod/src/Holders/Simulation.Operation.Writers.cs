// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{

    // Used in BaseFluidsWriter.cs.
    internal static partial class CommandConstants
    {
        internal const string BeginFluidKeyword = "BeginFluidKeyword";
        internal const string BlackOilFluidType = "BlackOilFluidType";
        internal const string CompositionalDataCard = "CompositionalDataCard";
        internal const string CompositionalDataContinuation = "CompositionalDataContinuation";
        internal const string CompositionalPreDataStart = "CompositionalPreDataStart";
        internal const string EMULBRAUNERULLMAN = "EMULBRAUNERULLMAN";
        internal const string EMULWATERCUT = "EMULWATERCUT";
        internal const string EmulsionViscosity = "EmulsionViscosity";
        internal const string EndFluidKeyword = "EndFluidKeyword";
        internal const string EngineViscosity = "EngineViscosity";
        internal const string EngineWatercut = "EngineWatercut";
        internal const string EosDefaults = "EosDefaults";
        internal const string FluidComment = "FluidComment";
        internal const string FluidEmulsionViscSelMainCode = "FluidEmulsionViscSelMainCode";
        internal const string FluidNameTerminator = "FluidNameTerminator";
        internal const string FluidOffFileFormat = "FluidOffFileFormat";
        internal const string FluidSeperator = "FluidSeperator";
        internal const string PropertyGroupListElementValueFormat = "PropertyGroupListElementValueFormat";
        internal const string RICHARDSONKOIW = "RICHARDSONKOIW";
        internal const string RICHARDSONKWIO = "RICHARDSONKWIO";
        internal const string RateGasMainCode = "RateGasMainCode";
        internal const string RateGasOilGasCode = "RateGasOilGasCode";
        internal const string RateGasOilLiquidCode = "RateGasOilLiquidCode";
        internal const string RateGasOilOilCode = "RateGasOilOilCode";
        internal const string RateGasWaterGasCode = "RateGasWaterGasCode";
        internal const string RateGasWaterLiquidCode = "RateGasWaterLiquidCode";
        internal const string RateGasWaterWaterCode = "RateGasWaterWaterCode";
        internal const string RateOilMainCode = "RateOilMainCode";
        internal const string RateOilWaterMainCode = "RateOilWaterMainCode";
        internal const string RatioGasOilGasKey = "RatioGasOilGasKey";
        internal const string RatioGasOilOilKey = "RatioGasOilOilKey";
        internal const string RatioGasOilWaterKey = "RatioGasOilWaterKey";
        internal const string RatioGasWaterGasKey = "RatioGasWaterGasKey";
        internal const string RatioGasWaterWaterKey = "RatioGasWaterWaterKey";
        internal const string RatioOilGasOilKey = "RatioOilGasOilKey";
        internal const string RatioWaterGasWaterKey = "RatioWaterGasWaterKey";
        internal const string RichardsonEmulsionKOIW = "RichardsonEmulsionKOIW";
        internal const string RichardsonKoiwKey = "RichardsonKoiwKey";
        internal const string UseFluidKeyword = "UseFluidKeyword";
        internal const string VandUKey = "VandUKey";
        internal const string VandUKeyK2 = "VandUKeyK2";
        internal const string VandU_KEY_VALUE = "VandU_KEY_VALUE";
        internal const string VandUserEmulsionK1 = "VandUserEmulsionK1";
        internal const string VandUserEmulsionK2 = "VandUserEmulsionK2";
        internal const string VandUserK1Key = "VandUserK1Key";
        internal const string VandUserK2Key = "VandUserK2Key";
        internal const string ViscosityDistinctFormatString = "ViscosityDistinctFormatString";
    }

    // Used in EquipmentProfileWriter.cs.
    internal static partial class Constants
    {
        internal const string FORMEQUIPMENT = "FORMEQUIPMENT";
        internal const string FORMEQUIPMENTKEYWORD = "FORMEQUIPMENTKEYWORD";
        internal const string TailBottom = "TailBottom";
        internal const string TailTop = "TailTop";
        internal const string E_N_D = "E_N_D";
    }

    // Used in BaseFluidsWriter.cs.
    internal static partial class EngineConstants
    {
        internal const string EngineNumberFormat = "EngineNumberFormat";
        internal const string Fraction = "Fraction";
        internal const string RichardsonKoiwFormat = "RichardsonKoiwFormat";
        internal const string SCFResFormat = "SCFResFormat";
        internal const string StdFormat = "StdFormat";
        internal const string VandUserK2Format = "VandUserK2Format";
    }

    // Used in Core_Common.Internal.cs.
    internal static partial class EngineKeywordTags
    {
        internal const string PipeOD_C = "PipeOD_C";
        internal const string _Unit_WFrac = "_Unit_WFrac";
    }

    // Used in HistoryMatchingOperationWriter.cs.
    internal static partial class EngineSubcode
    {
        internal const string CrvMinInterstageTemperature = "CrvMinInterstageTemperature";
        internal const string CrvMinSuctionPressure = "CrvMinSuctionPressure";
        internal const string CrvNumberOfStages = "CrvNumberOfStages";
        internal const string CrvPressure = "CrvPressure";
        internal const string CrvSpeed = "CrvSpeed";
        internal const string DownstreamFluidTemperature = "DownstreamFluidTemperature";
        internal const string GLR = "GLR";
        internal const string GLRIncrease = "GLRIncrease";
        internal const string GasLiftValveFlowPath = "GasLiftValveFlowPath";
        internal const string InjectionRate = "InjectionRate";
        internal const string Press = "Press";
        internal const string ProCodeGasSource = "ProCodeGasSource";
        internal const string SourceGasSpecificGravity = "SourceGasSpecificGravity";
        internal const string TargetInjectionRate = "TargetInjectionRate";
        internal const string Temperature = "Temperature";
        internal const string ValveDiameter = "ValveDiameter";
    }


    // Used in HistoryMatchingOperationWriter.cs.
    internal static partial class EngineUnits
    {
        internal const string Compressor = "Compressor";
        internal const string Diameter = "Diameter";
        internal const string GasFlowrate = "GasFlowrate";
        internal const string Percentage = "Percentage";
        internal const string Power = "Power";
        internal const string Pressure = "Pressure";
        internal const string Ratio = "Ratio";
        internal const string Temperature = "Temperature";
    }

    // Used in Operation.writers.normalized.cs.
    internal static partial class EngineVariableNames
    {
        internal const string EFF = "EFF";
        internal const string HEAD_ABOVE_MDRYBASEUINT = "HEAD_ABOVE_MDRYBASEUINT";
        internal const string HEAT_DUTY = "HEAT_DUTY";
        internal const string LEFT_BRACE_RIGHT_BRACE = "LEFT_BRACE_RIGHT_BRACE";
        internal const string MOLAR_FLOW = "MOLAR_FLOW";
        internal const string NUMBERSTAGES = "NUMBERSTAGES";
        internal const string OPERATINGSPEED = "OPERATINGSPEED";
        internal const string OUT_PRESSURE = "OUT_PRESSURE";
        internal const string OUT_TEMPERATURE = "OUT_TEMPERATURE";
        internal const string POWER = "POWER";
        internal const string PRESS = "PRESS";
        internal const string PRESSURE_DIFF = "PRESSURE_DIFF";
        internal const string PRESS_DROP = "PRESS_DROP";
        internal const string PRESS_RATIO = "PRESS_RATIO";
        internal const string PTECHPOWER = "PTECHPOWER";
        internal const string SPEED = "SPEED";
        internal const string STD_GAS_FLOW = "STD_GAS_FLOW";
    }

    // Used in BranchLinesProvider.cs.
    internal static partial class ErrorStrings
    {
        internal const string Error = "Error";
    }

    // Used in HistoryMatchingOperationWriter.cs.
    internal static partial class ModelFluidType
    {
        internal const string BlackOil = "BlackOil";
    }






    // Used in BlackOilFluidWriter.cs.
    internal static partial class Resources
    {
        internal const string BlackCommon_BelowBBPEmulsion_Multiplier = "BlackCommon_BelowBBPEmulsion_Multiplier";
        internal const string BlackCommon_BelowBBPEmulsion_Watercut = "BlackCommon_BelowBBPEmulsion_Watercut";
        internal const string BlackCommon_Undersatviscosity_Lines = "BlackCommon_Undersatviscosity_Lines";
        internal const string BlackCommon_Undersatviscosity_Lines2 = "BlackCommon_Undersatviscosity_Lines2";
        internal const string BlackOilCalibrationData_GasSolubilityKSCor = "BlackOilCalibrationData_GasSolubilityKSCor";
        internal const string BlackOilCalibrationData_OilAboveBPKACor = "BlackOilCalibrationData_OilAboveBPKACor";
        internal const string BlackOilCalibrationData_OilCorrelationKOCor = "BlackOilCalibrationData_OilCorrelationKOCor";
        internal const string BlackOilCalibrationData_ThermalMethodKTCor = "BlackOilCalibrationData_ThermalMethodKTCor";
        internal const string BlackOilCalibrationData_ZPUCor = "BlackOilCalibrationData_ZPUCor";
        internal const string BlackOilFluid_DeadOilTemperature1 = "BlackOilFluid_DeadOilTemperature1";
        internal const string BlackOilFluid_DeadOilTemperature2 = "BlackOilFluid_DeadOilTemperature2";
        internal const string BlackOilFluid_DeadOilViscosity = "BlackOilFluid_DeadOilViscosity";
        internal const string BlackOilFluid_DeadOilViscosity1 = "BlackOilFluid_DeadOilViscosity1";
        internal const string BlackOilFluid_DeadOilViscosity2 = "BlackOilFluid_DeadOilViscosity2";
        internal const string BlackOilFluid_GenerateBlackOilLines_API = "BlackOilFluid_GenerateBlackOilLines_API";
        internal const string BlackOilFluid_GenerateBlackOilLines_API2 = "BlackOilFluid_GenerateBlackOilLines_API2";
        internal const string BlackOilFluid_GenerateBlackOilLines_APIKeyword = "BlackOilFluid_GenerateBlackOilLines_APIKeyword";
        internal const string BlackOilFluid_GenerateBlackOilLines_DeadOilDensity = "BlackOilFluid_GenerateBlackOilLines_DeadOilDensity";
        internal const string BlackOilFluid_GenerateBlackOilLines_DeadOilDensityKeyWord = "BlackOilFluid_GenerateBlackOilLines_DeadOilDensityKeyWord";
        internal const string BlackOilFluid_GenerateBlackOilLines_FluidDesc = "BlackOilFluid_GenerateBlackOilLines_FluidDesc";
        internal const string BlackOilFluid_GenerateBlackOilLines_GasSG = "BlackOilFluid_GenerateBlackOilLines_GasSG";
        internal const string BlackOilFluid_GenerateBlackOilLines_GasSG2 = "BlackOilFluid_GenerateBlackOilLines_GasSG2";
        internal const string BlackOilFluid_GenerateBlackOilLines_GasSGKeyword = "BlackOilFluid_GenerateBlackOilLines_GasSGKeyword";
        internal const string BlackOilFluid_GenerateBlackOilLines_SG = "BlackOilFluid_GenerateBlackOilLines_SG";
        internal const string BlackOilFluid_GenerateBlackOilLines_WaterSG = "BlackOilFluid_GenerateBlackOilLines_WaterSG";
        internal const string BlackOilFluid_GenerateBlackOilLines_WaterSG2 = "BlackOilFluid_GenerateBlackOilLines_WaterSG2";
        internal const string BlackOilFluid_GenerateBlackOilLines_WaterSGKeyword = "BlackOilFluid_GenerateBlackOilLines_WaterSGKeyword";
        internal const string BlackOilFluid_GenerateCalibrationLines_AboveBubblepointOilViscosityAbsBubblepointOilViscosityPressAboveBubblepointOilViscosityTemp = "BlackOilFluid_GenerateCalibrationLines_AboveBubblepointOilViscosityAbsBubblepointOilViscosityPressAboveBubblepointOilViscosityTemp";
        internal const string BlackOilFluid_GenerateCalibrationLines_AbvBubblepointKDensityKStand_AbvBubblepointKPressure_AbvBubblepointKTemp = "BlackOilFluid_GenerateCalibrationLines_AbvBubblepointKDensityKStand_AbvBubblepointKPressure_AbvBubblepointKTemp";
        internal const string BlackOilFluid_GenerateCalibrationLines_AbvBubblepointKOfVFKPressure_AbvBubblepointKTemp = "BlackOilFluid_GenerateCalibrationLines_AbvBubblepointKOfVFKPressure_AbvBubblepointKTemp";
        internal const string BlackOilFluid_GenerateCalibrationLines_BelowBubblepointGasViscosityBelowBubblepointGasViscosityPressBelowBubblepointGasViscosityTemp = "BlackOilFluid_GenerateCalibrationLines_BelowBubblepointGasViscosityBelowBubblepointGasViscosityPressBelowBubblepointGasViscosityTemp";
        internal const string BlackOilFluid_GenerateCalibrationLines_BelowBubblepointGasZFactorKBelowBubblepointGasZFactorKPressure_BelowBubblepointGasZFactorKTemp = "BlackOilFluid_GenerateCalibrationLines_BelowBubblepointGasZFactorKBelowBubblepointGasZFactorKPressure_BelowBubblepointGasZFactorKTemp";
        internal const string BlackOilFluid_GenerateCalibrationLines_BelowBubblepointKDensityKStand_BelowBubblepointKPressure_BelowBubblepointKTemp = "BlackOilFluid_GenerateCalibrationLines_BelowBubblepointKDensityKStand_BelowBubblepointKPressure_BelowBubblepointKTemp";
        internal const string BlackOilFluid_GenerateCalibrationLines_BelowBubblepointKOfVFKPressure_BelowBubblepointKTemp = "BlackOilFluid_GenerateCalibrationLines_BelowBubblepointKOfVFKPressure_BelowBubblepointKTemp";
        internal const string BlackOilFluid_GenerateCalibrationLines_BelowBubblepointOilViscosityBelowBubblepointOilViscosityPre_BelowBubblepointOilViscosityTemp = "BlackOilFluid_GenerateCalibrationLines_BelowBubblepointOilViscosityBelowBubblepointOilViscosityPre_BelowBubblepointOilViscosityTemp";
        internal const string BlackOilFluid_GenerateCalibrationLines_BubblepointSatGasKSg_BubblepointSatGasKPressure_BubblepointSatGasKTemp = "BlackOilFluid_GenerateCalibrationLines_BubblepointSatGasKSg_BubblepointSatGasKPressure_BubblepointSatGasKTemp";
        internal const string BlackOilFluid_LiveOilTemperature = "BlackOilFluid_LiveOilTemperature";
        internal const string BlackOilFluid_LiveOilTemperatures = "BlackOilFluid_LiveOilTemperatures";
        internal const string BlackOilFluid_UserWatercutCutOff = "BlackOilFluid_UserWatercutCutOff";
        internal const string BlackOilFluid_VandUserk1VandUserk2 = "BlackOilFluid_VandUserk1VandUserk2";
        internal const string BlackOilFluid_WriteBlackOil_DeadOilTemperatureDeadOilViscosityDeadOilTemperature2DeadOilViscosity = "BlackOilFluid_WriteBlackOil_DeadOilTemperatureDeadOilViscosityDeadOilTemperature2DeadOilViscosity";
        internal const string BlackOilFluid_WriteBlackOil_DeadOilViscosityCorrAndLiveViscosityCorrAndUnderSatViscosityCorr = "BlackOilFluid_WriteBlackOil_DeadOilViscosityCorrAndLiveViscosityCorrAndUnderSatViscosityCorr";
        internal const string BlackOilFluid_WriteBlackOil_LiquidViscosityCalc = "BlackOilFluid_WriteBlackOil_LiquidViscosityCalc";
        internal const string BlackOilFluid_WriteBlackOil_MoleFractionCO2CalcFracH2SFracN2CalcFracH2CalcFracCOCalc = "BlackOilFluid_WriteBlackOil_MoleFractionCO2CalcFracH2SFracN2CalcFracH2CalcFracCOCalc";
        internal const string BlackOilFluid_WriteBlackOil_RichardsonkoiwRichardsonkwio = "BlackOilFluid_WriteBlackOil_RichardsonkoiwRichardsonkwio";
        internal const string BlackOilFluid_WriteBlackOil_UserWatercutCutOff = "BlackOilFluid_WriteBlackOil_UserWatercutCutOff";
        internal const string BlackOilFluid_WriteBlackOil_VandUsekandGrt = "BlackOilFluid_WriteBlackOil_VandUsekandGrt";
        internal const string BlackoilFluidWriter_Kouzel_Adder = "BlackoilFluidWriter_Kouzel_Adder";
        internal const string FluidWriter_VariableKeyword = "FluidWriter_VariableKeyword";
        internal const string InvalidArguments = "InvalidArguments";
        internal const string M4Yb9OIqzguutne27OtiOHWQJu = "M4Yb9OIqzguutne27OtiOHWQJu";
        internal const string PVTModel_GenerateBlackOilLines_ConductivityUnits = "PVTModel_GenerateBlackOilLines_ConductivityUnits";
        internal const string PVTModel_GenerateBlackOilLines_GasConductivity = "PVTModel_GenerateBlackOilLines_GasConductivity";
        internal const string PVTModel_GenerateBlackOilLines_GasHeatCapacity = "PVTModel_GenerateBlackOilLines_GasHeatCapacity";
        internal const string PVTModel_GenerateBlackOilLines_GasHeatCapacity_WaterHeatCapacity = "PVTModel_GenerateBlackOilLines_GasHeatCapacity_WaterHeatCapacity";
        internal const string PVTModel_GenerateBlackOilLines_GasHeatCapacity_WaterHeatCapacity_WaterConductivity = "PVTModel_GenerateBlackOilLines_GasHeatCapacity_WaterHeatCapacity_WaterConductivity";
        internal const string PVTModel_GenerateBlackOilLines_HeatCapacityUnits = "PVTModel_GenerateBlackOilLines_HeatCapacityUnits";
        internal const string PVTModel_GenerateBlackOilLines_LatentHeatOfVaporization = "PVTModel_GenerateBlackOilLines_LatentHeatOfVaporization";
        internal const string PVTModel_GenerateBlackOilLines_OilConductivity = "PVTModel_GenerateBlackOilLines_OilConductivity";
        internal const string PVTModel_GenerateBlackOilLines_OilHeatCapacity = "PVTModel_GenerateBlackOilLines_OilHeatCapacity";
        internal const string PVTModel_GenerateBlackOilLines_WaterConductivity = "PVTModel_GenerateBlackOilLines_WaterConductivity";
        internal const string PVTModel_GenerateBlackOilLines_WaterHeatCapacity = "PVTModel_GenerateBlackOilLines_WaterHeatCapacity";
        internal const string PVT_AboveBubblepointDensity_Pressure = "PVT_AboveBubblepointDensity_Pressure";
        internal const string PVT_AboveBubblepointDensity_Temperature = "PVT_AboveBubblepointDensity_Temperature";
        internal const string PVT_AboveBubblepointDensity_Value = "PVT_AboveBubblepointDensity_Value";
        internal const string PVT_AboveBubblepointOFVF_Value = "PVT_AboveBubblepointOFVF_Value";
        internal const string PVT_AboveBubblepointOilViscosity_Pressure = "PVT_AboveBubblepointOilViscosity_Pressure";
        internal const string PVT_AboveBubblepointOilViscosity_Temperature = "PVT_AboveBubblepointOilViscosity_Temperature";
        internal const string PVT_AboveBubblepointOilViscosity_Value = "PVT_AboveBubblepointOilViscosity_Value";
        internal const string PVT_BelowBubblepointDensity_Pressure = "PVT_BelowBubblepointDensity_Pressure";
        internal const string PVT_BelowBubblepointDensity_Temperature = "PVT_BelowBubblepointDensity_Temperature";
        internal const string PVT_BelowBubblepointDensity_Value = "PVT_BelowBubblepointDensity_Value";
        internal const string PVT_BelowBubblepointGasViscosity_Pressure = "PVT_BelowBubblepointGasViscosity_Pressure";
        internal const string PVT_BelowBubblepointGasViscosity_Temperature = "PVT_BelowBubblepointGasViscosity_Temperature";
        internal const string PVT_BelowBubblepointGasViscosity_Value = "PVT_BelowBubblepointGasViscosity_Value";
        internal const string PVT_BelowBubblepointGasZFactor_Pressure = "PVT_BelowBubblepointGasZFactor_Pressure";
        internal const string PVT_BelowBubblepointGasZFactor_Temperature = "PVT_BelowBubblepointGasZFactor_Temperature";
        internal const string PVT_BelowBubblepointGasZFactor_Value = "PVT_BelowBubblepointGasZFactor_Value";
        internal const string PVT_BelowBubblepointLiveOilViscosity_Pressure = "PVT_BelowBubblepointLiveOilViscosity_Pressure";
        internal const string PVT_BelowBubblepointLiveOilViscosity_Temperature = "PVT_BelowBubblepointLiveOilViscosity_Temperature";
        internal const string PVT_BelowBubblepointLiveOilViscosity_Value = "PVT_BelowBubblepointLiveOilViscosity_Value";
        internal const string PVT_BelowBubblepointOFVF_Pressure = "PVT_BelowBubblepointOFVF_Pressure";
        internal const string PVT_BelowBubblepointOFVF_Temperature = "PVT_BelowBubblepointOFVF_Temperature";
        internal const string PVT_BelowBubblepointOFVF_Value = "PVT_BelowBubblepointOFVF_Value";
        internal const string PVT_BubblepointSatGas_Pressure = "PVT_BubblepointSatGas_Pressure";
        internal const string PVT_BubblepointSatGas_Temperature = "PVT_BubblepointSatGas_Temperature";
        internal const string PVT_BubblepointSatGas_Value = "PVT_BubblepointSatGas_Value";
        internal const string PVT_Density_Units = "PVT_Density_Units";
        internal const string PVT_GOR_Units = "PVT_GOR_Units";
        internal const string PVT_Latent_Heat_Of_Vaporization_SExp_2 = "PVT_Latent_Heat_Of_Vaporization_SExp_2";
        internal const string PVT_Method = "PVT_Method";
        internal const string PVT_Pressure_Units = "PVT_Pressure_Units";
        internal const string PVT_Temperature_Units = "PVT_Temperature_Units";
        internal const string PVT_Viscosity_Units = "PVT_Viscosity_Units";
        internal const string Units_DegreeFarenheit = "Units_DegreeFarenheit";
        internal const string Units_Percentage = "Units_Percentage";
        internal const string Units_ViscosityCentipoise = "Units_ViscosityCentipoise";
        internal const string _CsYu5XJa9XY4lSQhaX = "_CsYu5XJa9XY4lSQhaX";
    }

    // Used in r4lycfs_boabnjrwnc.cs.
    internal static partial class Strings
    {
        internal const string Erosion_ErosionRatio = "Erosion_ErosionRatio";
        internal const string Erosion_ErosionRatioLimits = "Erosion_ErosionRatioLimits";
        internal const string Erosion_ErosionalVelocityConstant = "Erosion_ErosionalVelocityConstant";
        internal const string Erosion_Limits_End = "Erosion_Limits_End";
        internal const string Erosion_Limits_Separator = "Erosion_Limits_Separator";
        internal const string MetricUnit_FullErosionConstant = "MetricUnit_FullErosionConstant";
        internal const string NodalAnalysisOperationNotInputForInputLinesGeneration = "NodalAnalysisOperationNotInputForInputLinesGeneration";
        internal const string ProducerNotSpecified = "ProducerNotSpecified";
        internal const string Writer_CompositionFlagOption = "Writer_CompositionFlagOption";
        internal const string Writer_EndEngineOpNetwork = "Writer_EndEngineOpNetwork";
        internal const string Writer_EngineOpNetwork = "Writer_EngineOpNetwork";
        internal const string Writer_ErosionalVelocityConstant = "Writer_ErosionalVelocityConstant";
        internal const string Writer_FormEngine = "Writer_FormEngine";
        internal const string Writer_Mainmodel = "Writer_Mainmodel";
        internal const string Writer_MultiphaseEfficiency = "Writer_MultiphaseEfficiency";
        internal const string Writer_OpFileSimulation = "Writer_OpFileSimulation";
        internal const string Writer_PipesimBuildInfoLine = "Writer_PipesimBuildInfoLine";
        internal const string Writer_Pipesim_Fluids = "Writer_Pipesim_Fluids";
        internal const string Writer_StandaloneBranch = "Writer_StandaloneBranch";
        internal const string Writer_UserModelMultiphaseFitOption = "Writer_UserModelMultiphaseFitOption";
    }

    // Used in DuplexVelrorenWellOptimizerPredictionVectorWriter.cs.
    internal static partial class UnitConstants
    {
        internal const string ARC = "ARC";
        internal const string BeanSize = "BeanSize";
        internal const string USFreqcency = "USFreqcency";
        internal const string USVolumeRate = "USVolumeRate";
    }

    // Used in r4lycfs_boabnjrwnc.InletAndProfileLines.cs.
    internal static partial class UnitFactory
    {
        internal static partial class PressureUnits
        {
            internal const string Name = "Name";
        }
    }
}
