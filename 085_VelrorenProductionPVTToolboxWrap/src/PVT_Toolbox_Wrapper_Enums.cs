namespace Velroren.Production.PVTToolboxWrapper
{
    // The wrapper enums that the wrapper classes and their callers name but that no file of the
    // repository declares. Their members are the names the callers use; their values are not known
    // and count up from 0 in the order declared here. A name that callers of another version give
    // to a declared member is an alias of it (the "= member" lines).

    public enum pvtEnumFlash
    {
        pvtENUM_Flash_PressureVolumeFlash,
        pvtENUM_Flash_PressureEnthalpyFlash,
        pvtENUM_Flash_BubblePointPressure,
        pvtENUM_Flash_DewPointPressure,
        pvtENUM_Flash_QualitySearch,
        pvtENUM_Flash_IncipientPhaseTransition,
        PVTEnum_Flash_DBR_2Phase,
        PVTEnum_Flash_E300,
        PVTEnum_Flash_GERG,
        PVTEnum_Flash_Multiflash,
        PVTEnum_Flash_REFPROP,
        PVTEnum_EoS_Symmetry,
        PVTPR,
        MULTIFLASH,
        NLTRK,
        F_PT,
        F_PVT,
        F_TVD,
        F_GERG_NOBLESSE,
        pvtFlash_D_PS
    }

    public enum pvtEnumFlashType
    {
    }

    public enum pvtEnumPhase
    {
        pvtPHASE_VAPOUR,
        pvtPHASE_LIQUID,
        pvtPHASE_AQUEOUS,
        pvtPHASE_SUPERCRITICAL,
        pvtGas = pvtPHASE_VAPOUR,
        PHASE_GAS = pvtPHASE_VAPOUR,
        PVT_GAS = pvtPHASE_VAPOUR,
        pvtOil = pvtPHASE_LIQUID,
        PHASE_LIQUID = pvtPHASE_LIQUID,
        PVT_LIQUID = pvtPHASE_LIQUID,
        PVTTOOLBOX_PHASE_OIL = pvtPHASE_LIQUID,
        pvtWater = pvtPHASE_AQUEOUS
    }

    public enum pvtEnumErrorType
    {
        pvtERRORTYPE_ERROR,
        PVTTOOLBOX_ERROR_WARNING,
        PVTTOOLBOX_ERROR_ERROR = pvtERRORTYPE_ERROR,
        pvtwError = pvtERRORTYPE_ERROR
    }

    public enum pvtEnumErrorCode
    {
        pvtERRORCODE_DEFAULT,
        pvtUnknownReason,
        PVTTOOLBOX_ERROR_INVALID_ARGUMENTS
    }

    public enum pvtEnumLicensedFunctionality
    {
        eLFMultiFlash,
        eLFPropertyPackage,
        eLFFluidProperties,
        PLT_Compositional_Fluid_Modeling,
        PLT_Compositional_Flash_Computations
    }

    public enum pvtEnumEoS
    {
        PVTEnum_EoS_PengRobinson_3Parameter,
        PVTEnum_EoS_PengRobinson_3Corrected,
        PVTEnum_EoS_PengRobinson_3ParameterNRTL,
        PVTEnun_EoS_PengRobinson_3CorrectedNRTL,
        PVTEnum_EoS_SoaveRedlichKwong_3Parameter,
        PVTEnum_EoS_SoaveRedlichKwong_3ParameterNRTL,
        PVTEnum_EoS_SoaveRedlichKwong_3ParameterNRTLMixingRule,
        PVTEnum_EoS_RedlichKwong,
        PVTEnum_EoS_BenedictWebbRubinStarling,
        PVTEnum_EoS_CorrespondingStates,
        PVTEnum_EoS_Cubic_plus_Association,
        PVTEnum_EoS_GERG_REFPROP,
        PVTEnum_EoS_AdvanciedVMGPengRobison_NaturalGas2
    }

    public enum pvtEnumViscosityMethod
    {
        PVTEnum_ViscosityMethod_Pedersen,
        PVTEnum_ViscosityMethod_LohrenzBrayClark,
        PVTEnum_ViscosityMethod_Lorenz,
        PVTEnum_ViscosityMethod_AasbergPetersen,
        PVTEnum_ViscosityMethod_PedersonTwu,
        PVTEnum_ViscosityMethod_PedersonTwu_HeavyOil,
        PVTEnum_ViscosityMethod_PedersonTwu_VMG,
        PVTEnum_ViscosityMethod_TRAPP,
        PVTEnum_ViscosityMethod_SuperTRAPP,
        PVTEnum_ViscosityMethod_NIST,
        PVTEnum_ViscosityMethod_IAPS,
        PVTEnum_ViscosityMethod_Expanded_Fluid,
        PVTEnum_ViscosityMethod_VMGYaws,
        PVTEnum_ViscosityMethod_VMGYaws_Simplified
    }

    public enum pvtEnumThermalConductivityMethod
    {
    }

    public enum pvtEnumUnitFraction
    {
    }

    public enum pvtEnumCriticalPropertiesCorrelation
    {
        PVTEnum_CriticalPropertiesCorrelation_Cavett,
        PVTEnum_CriticalPropertiesCorrelation_KeslerLee,
        PVTEnum_CriticalPropertiesCorrelation_LeeKesler,
        PVTEnum_CriticalPropertiesCorrelation_Pedersen,
        PVTEnum_CriticalPropertiesCorrelation_RiasiDaubert,
        PVTEnum_CriticalPropertiesCorrelation_SingleCarbonNumber,
        PVTEnum_CriticalPropertiesCorrelation_Winn,
        DEFAULT,
        REFPROP,
        KATZ,
        REIDETAL,
        GERG,
        MULTIFLASH
    }

    public enum pvtEnumEoSVolumeShiftCorrelation
    {
        PVTEnum_EoSVolumeShiftCorrelation_Multiflash,
        PVTEnum_EoSVolumeShiftCorrelation_PenelouxDBR,
        PVTEnum_EoSVolumeShiftCorrelation_Soriede,
        PVTEnum_EoSVolumeShiftCorrelation_Symmetry,
        DEFAULT,
        Multiflash,
        Pedersen,
        JhaduBrinkac
    }

    public enum pvtEnumThermalCoefficientsCorrelation
    {
        PVTEnum_ThermalCoefficientsCorrelation_KeslerLee,
        PVTEnum_ThermalCoefficientsCorrelation_KeslerLee_Modified,
        PVTEnum_ThermalCoefficientsCorrelation_Multiflash,
        PVTEnum_ThermalCoefficientsCorrelation_Symmetry,
        DEFAULT,
        Propweightcorr,
        Cpprop,
        Clb
    }

    public enum pvtEnumComponentSource
    {
    }

    public enum pvtEnumPropertySource
    {
        UNKNOWN,
        CALCULATED,
        PVTEnum_PropertySource_None
    }

    public enum pvtEnumHCForm
    {
        GAS,
        LIQUID,
        PVTEnum_HCForm_Downhole,
        PVTEnum_HCForm_Reservoir
    }

    public enum pvtEnumGasRatioType
    {
        GOR,
        GLR,
        OGR,
        LGR
    }

    public enum pvtEnumWaterRatioType
    {
        WaterCut,
        WGR,
        GWR
    }

    public enum pvtEnumGasSpecGravCondition
    {
        PVTTOOLBOX_GAS_SPEC_GRAV_COND_STP
    }

    public enum pvtEnumPropertyType
    {
        pvtEnumPropertyType_OilFvfSaturated,
        pvtEnumPropertyType_OilFvfUnsaturated,
        pvtEnumPropertyType_SolutionGasOilRatio,
        pvtEnumPropertyType_OilViscosityDead,
        pvtEnumPropertyType_OilViscositySaturated,
        pvtEnumPropertyType_OilViscosityUnsaturated,
        pvtEnumPropertyType_GasZFactor,
        pvtEnumPropertyType_GasViscosity
    }

    public enum pvtEnumBlackOilTuningParameters
    {
        PVTTOOLBOX_BLACK_OIL_TUNING_PARAMETERS_1D
    }

    public enum pvtEnumBlackOilTuningProperty
    {
        PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_SOLUTION_GAS_OIL_RATIO,
        PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_FVF_SATURATED,
        PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_FVF_UNSATURATED,
        PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_VISCOSITY_DEAD,
        PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_VISCOSITY_SATURATED,
        PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_OIL_VISCOSITY_UNSATURATED,
        PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_GAS_Z,
        PVTTOOLBOX_BLACK_OIL_TUNING_PROPERTY_TYPE_GAS_VISCOSITY
    }

    public enum pvtEnumTuningStatus
    {
    }

    public enum pvtEnumOilFVFSaturatedCorrelation
    {
        PVTTOOLBOX_OIL_FVF_SATURATED_CORRELATION_VASQUEZ,
        PVTTOOLBOX_OIL_FVF_SATURATED_CORRELATION_KARTOATMODJO,
        PVTTOOLBOX_OIL_FVF_SATURATED_CORRELATION_MCCAIN
    }

    public enum pvtEnumOilFVFUnsaturatedCorrelation
    {
    }

    public enum pvtEnumOilBubblePointCorrelation
    {
    }

    public enum pvtEnumGasOilRatioCorrelation
    {
        PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_STANDING,
        PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_LASATER,
        PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_VASQUEZ,
        PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_GLASO,
        PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_KARTOATMODJO,
        PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_DEGHETTO,
        PVTTOOLBOX_GAS_OIL_RATIO_CORRELATION_PETROSKY
    }

    public enum pvtEnumOilViscosityDeadCorrelation
    {
        PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_BEGGS,
        PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_GLASO,
        PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_KARTOATMODJO,
        PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_DEGHETTO,
        PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_PETROSKY_FARSHAD,
        PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_ELSHARKAWY,
        PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_HOSSAIN,
        PVTTOOLBOX_OIL_VISCOSITY_DEAD_CORRELATION_USER
    }

    public enum pvtEnumOilViscositySaturatedCorrelation
    {
        PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_BEGGS,
        PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_CHEW_AND_CONNALY,
        PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_KHAN,
        PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_KARTOATMODJO,
        PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_DEGHETTO,
        PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_PETROSKY_FARSHAD,
        PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_ELSHARKAWY,
        PVTTOOLBOX_OIL_VISCOSITY_SATURATED_CORRELATION_HOSSAIN
    }

    public enum pvtEnumOilViscosityUnsaturatedCorrelation
    {
        PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_VASQUEZ,
        PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_KOUZEL,
        PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_KHAN,
        PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_KARTOATMODJO,
        PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_DEGHETTO,
        PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_PETROSKY_FARSHAD,
        PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_ELSHARKAWY,
        PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_BERGMAN_SUTTON,
        PVTTOOLBOX_OIL_VISCOSITY_UNSATURATED_CORRELATION_HOSSAIN
    }

    public enum pvtEnumOilCompressibilityUnsaturatedCorrelation
    {
        PVTTOOLBOX_OIL_COMPRESSIBILITY_UNSATURATED_CORRELATION_VASQUEZ,
        PVTTOOLBOX_OIL_COMPRESSIBILITY_UNSATURATED_CORRELATION_PETROSKY_FARSHAD
    }

    public enum pvtEnumOilEnthalpyCorrelation
    {
        PVTTOOLBOX_OIL_ENTHALPY_CORRELATION_76,
        PVTTOOLBOX_OIL_ENTHALPY_CORRELATION_09
    }

    public enum pvtEnumGasPcCorrelation
    {
        PVTTOOLBOX_GAS_PC_CORRELATION_SUTTON_DRY,
        PVTTOOLBOX_GAS_PC_CORRELATION_SUTTON_LPG
    }

    public enum pvtEnumGasTcCorrelation
    {
        PVTTOOLBOX_GAS_TC_CORRELATION_SUTTON_DRY,
        PVTTOOLBOX_GAS_TC_CORRELATION_SUTTON_LPG
    }

    public enum pvtEnumGasZFactorCorrelation
    {
        PVTTOOLBOX_GAS_Z_FACTOR_CORRELATION_STANDING,
        PVTTOOLBOX_GAS_Z_FACTOR_CORRELATION_HALL_AND_YARBOROUGH,
        PVTTOOLBOX_GAS_Z_FACTOR_CORRELATION_ROBINSON_et_AL
    }

    public enum pvtEnumGasViscosityCorrelation
    {
        PVTTOOLBOX_GAS_VISCOSITY_CORRELATION_LEE_et_AL
    }

    public enum pvtEnumGasEnthalpyCorrelation
    {
        PVTTOOLBOX_GAS_ENTHALPY_CORRELATION_76,
        PVTTOOLBOX_GAS_ENTHALPY_CORRELATION_09
    }

    public enum pvtEnumWaterFVFGasFreeCorrelation
    {
        PVTTOOLBOX_WATER_FVF_GAS_FREE_CORRELATION_MEEHAN
    }

    public enum pvtEnumWaterViscosityCorrelation
    {
        PVTTOOLBOX_WATER_VISCOSITY_CORRELATION_MEEHAN,
        PVTTOOLBOX_WATER_VISCOSITY_CORRELATION_KRESTIN,
        PVTTOOLBOX_WATER_VISCOSITY_CORRELATION_MCCAIN
    }

    public enum pvtEnumWaterEnthalpyCorrelation
    {
        PVTTOOLBOX_WATER_ENTHALPY_CORRELATION_76,
        PVTTOOLBOX_WATER_ENTHALPY_CORRELATION_09
    }

    public enum pvtEnumGasOilSurfaceTensionCorrelation
    {
    }

    public enum pvtEnumGasWaterSurfaceTensionCorrelation
    {
    }

    public enum pvtEnumOilWaterInterfacialTensionCorrelation
    {
    }
}
