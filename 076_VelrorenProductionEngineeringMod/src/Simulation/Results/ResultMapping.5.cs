namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{

    using System.Collections.Generic;



    /// <summary>
    /// A class that caches <see cref="ResultVariableInfo"/> by table name and column name.
    /// </summary>
    public partial class ResultMapping : ResultConstants
    {
        private static Dictionary<string,ResultVariableInfo> mainSeparatorDict;
        private static Dictionary<string,ResultVariableInfo> mgsDict;
        private static Dictionary<string,ResultVariableInfo> melteToBoosterDict;
        private static Dictionary<string,ResultVariableInfo> melteToWetGasCompressorDict;

        private static readonly object mainSeparatorLock = new object();
        private static readonly object mgsLock = new object();
        private static readonly object melteToBoosterLock = new object();
        private static readonly object melteToWetGasCompressorLock = new object();

        /////////////// Dictionary with information of Main Separator

        private static void InitMainSeparatorDict()
        {
            lock (mainSeparatorLock)
            {
                if (mainSeparatorDict != null)
                {
                    return;
                }

                Dictionary<string, ResultVariableInfo> mp = new Dictionary<string, ResultVariableInfo>();

                FillValuesA(
                    DollarCaptionResultTableColumnName,
                    DollarAbbreviationResultTableColumnName,
                    CoreResourceStrings.DerivativeForJacobian,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    GasClosureDerivForJacoResultTableColumnName,
                    GasClosureDerivForJacoResultTableColumnAbbreviation,
                    CoreResourceStrings.DerivativeForJacobian,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    ElevationPressureDifferenceResultTableColumnName,
                    ElevationPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.ElevationPressureDifference,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    FluidMeanDensityResultTableColumnName,
                    FluidMeanDensityResultTableColumnAbbreviation,
                    CoreResourceStrings.FluidMeanDensity,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    HeadResultTableColumnName,
                    HeadResultTableColumnName,
                    CoreResourceStrings.Head,
                    string.Empty,
                    HeadResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    DutyResultTableColumnName,
                    DutyResultTableColumnName,
                    CoreResourceStrings.Duty,
                    string.Empty,
                    DutyResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    PowerResultTableColumnName,
                    PowerResultTableColumnAbbreviation,
                    CoreResourceStrings.Power,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    HowfarResultTableColumnName,
                    HowfarResultTableColumnName,
                    CoreResourceStrings.StonewallLimitExceeded,
                    string.Empty,
                    PercentageResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    SpeedResultTableColumnName,
                    SpeedResultTableColumnAbbreviation,
                    CoreResourceStrings.Speed,
                    string.Empty,
                    SpeedRpmResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    StaticPressureDifferenceResultTableColumnName,
                    StaticPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.StaticPressureDifference,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    TotalPressureDifferenceResultTableColumnName,
                    TotalPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.TotalPressureDifference,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    ViscosityCorrelationFactorResultTableColumnName,
                    ViscosityCorrelationFactorResultTableColumnName,
                    CoreResourceStrings.ViscosityCorrelationFactorForPower,
                    string.Empty,
                    NoUnitsResultTableColumnName,
                    true,
                    mp,
                    typeof(string),
                    typeof(GenericEquipment));

                FillValuesA(
                    TemperatureResultTableColumnName,
                    TemperatureResultTableColumnName,
                    CoreResourceStrings.Temperature,
                    string.Empty,
                    TemperatureResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                FillValuesA(
                    PressureRatioResultTableColumnName,
                    string.Empty,
                    CoreResourceStrings.PressureRatio,
                    string.Empty,
                    NoUnitsResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                mainSeparatorDict = mp;
            }
        }

        /////////////// Dictionary with information of MGS

        private static void InitMgsDict()
        {
            lock (mgsLock)
            {
                if (mgsDict != null)
                {
                    return;
                }

                var mp = new Dictionary<string, ResultVariableInfo>();

                FillValuesA(
                    GasVolumeFractionResultTableColumnName,
                    GasVolumeFractionResultTableColumnAbbreviation,
                    CoreResourceStrings.GasVolumeFraction,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                FillValuesA(
                    PowerResultTableColumnName,
                    PowerResultTableColumnAbbreviation,
                    CoreResourceStrings.Power,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                FillValuesA(
                    PressureDifferenceResultTableColumnName,
                    TotalPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.PressureDifference,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                FillValuesA(
                    SpeedResultTableColumnName,
                    SpeedResultTableColumnAbbreviation,
                    CoreResourceStrings.Speed,
                    string.Empty,
                    SpeedRpmResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                FillValuesA(
                    TemperatureDifferenceResultTableColumnName,
                    TemperatureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.TemperatureDifference,
                    string.Empty,
                    TemperatureResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                FillValuesA(
                   OutletPressureResultTableColumnName,
                   string.Empty,
                   CoreResourceStrings.OutletPressure,
                   string.Empty,
                   NoUnitsResultTableColumnName,
                   true,
                   mp,
                   typeof(double),
                   typeof(MultiphaseBooster));

                FillValuesA(
                    CompressorPowerResultTableColumnName,
                    CompressorPowerResultTableColumnAbbreviation,
                    CoreResourceStrings.CompressorPower,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                FillValuesA(
                   CompressorEfficiencyResultTableColumnName,
                   CompressorEfficiencyResultTableColumnAbbreviation,
                   CoreResourceStrings.CompressorEfficiency,
                   string.Empty,
                   PercentageResultTableColumnName,
                   true,
                   mp,
                   typeof(double),
                   typeof(MultiphaseBooster));

                FillValuesA(
                    PumpPowerResultTableColumnName,
                    PumpPowerResultTableColumnAbbreviation,
                    CoreResourceStrings.PumpPower,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                FillValuesA(
                   PumpEfficiencyResultTableColumnName,
                   PumpEfficiencyResultTableColumnAbbreviation,
                   CoreResourceStrings.PumpEfficiency,
                   string.Empty,
                   PercentageResultTableColumnName,
                   true,
                   mp,
                   typeof(double),
                   typeof(MultiphaseBooster));

                FillValuesA(
                    RouteResultTableColumnName,
                    RouteResultTableColumnName,
                    CoreResourceStrings.Route,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(string),
                    typeof(MultiphaseBooster));

                FillValuesA(
                    TotalVolumeRateResultTableColumnName,
                    string.Empty,
                    CoreResourceStrings.TotalVolumeRate_Abbreviation,
                    string.Empty,
                    VolumeRateBarrelPerDayResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                FillValuesA(
                   LimitedByResultTableColumnName,
                   LimitedByResultTableColumnName,
                   CoreResourceStrings.LimitedBy,
                   string.Empty,
                   LabelResultsDisplayAttribute,
                   true,
                   mp,
                   typeof(string),
                   typeof(MultiphaseBooster));

                FillValuesA(
                     PressureRatioResultTableColumnName,
                     string.Empty,
                     CoreResourceStrings.PressureRatio_Abbreviation,
                     string.Empty,
                     NoUnitsResultTableColumnName,
                     true,
                     mp,
                     typeof(double),
                     typeof(MultiphaseBooster));

                mgsDict = mp;
            }
        }

        /////////////// Dictionary with information of MelteTo Booster

        private static void InitMelteToBoosterDict()
        {
            lock (melteToBoosterLock)
            {
                if (melteToBoosterDict != null)
                {
                    return;
                }

                var mp = new Dictionary<string, ResultVariableInfo>();

                FillValuesA(
                    GasVolumeFractionResultTableColumnName,
                    GasVolumeFractionResultTableColumnAbbreviation,
                    CoreResourceStrings.GasVolumeFraction,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

               FillValuesA(
                    OutletPressureResultTableColumnName,
                    string.Empty,
                    CoreResourceStrings.OutletPressure,
                    string.Empty,
                    NoUnitsResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                FillValuesA(
                    PowerResultTableColumnName,
                    PowerResultTableColumnAbbreviation,
                    CoreResourceStrings.Power,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                FillValuesA(
                    PressureDifferenceResultTableColumnName,
                    TotalPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.PressureDifference,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                FillValuesA(
                    SpeedResultTableColumnName,
                    SpeedResultTableColumnAbbreviation,
                    CoreResourceStrings.Speed,
                    string.Empty,
                    SpeedRpmLowerCasedResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                FillValuesA(
                    TemperatureDifferenceResultTableColumnName,
                    TemperatureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.TemperatureDifference,
                    string.Empty,
                    TemperatureResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                FillValuesA(
                    TotalVolumeRateResultTableColumnName,
                    TotalVolumeRateResultTableColumnName,
                    CoreResourceStrings.TotalVolumeRate_Abbreviation,
                    string.Empty,
                    VolumeRateMetricMmscfdResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                FillValuesA(
                   LimitedByResultTableColumnName,
                   LimitedByResultTableColumnName,
                   CoreResourceStrings.LimitedBy,
                   string.Empty,
                   LabelResultsDisplayAttribute,
                   true,
                   mp,
                   typeof(string),
                   typeof(MelteToBoosterParameterBag));

                FillValuesA(
                     PressureRatioResultTableColumnName,
                     string.Empty,
                     CoreResourceStrings.PressureRatio_Abbreviation,
                     string.Empty,
                     NoUnitsResultTableColumnName,
                     true,
                     mp,
                     typeof(double),
                     typeof(MelteToBoosterParameterBag));

                melteToBoosterDict = mp;
            }
        }

        /////////////// Dictionary with information of MelteTo Wet Gas Compressor

        private static void InitMelteToWetGasCompressorDict()
        {
            lock (melteToWetGasCompressorLock)
            {
                if (melteToWetGasCompressorDict != null)
                {
                    return;
                }

                var mp = new Dictionary<string, ResultVariableInfo>();

                FillValuesA(
                    GasVolumeFractionResultTableColumnName,
                    GasVolumeFractionResultTableColumnAbbreviation,
                    CoreResourceStrings.GasVolumeFraction,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                    OutletPressureResultTableColumnName,
                    string.Empty,
                    CoreResourceStrings.OutletPressure,
                    string.Empty,
                    NoUnitsResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                    PowerResultTableColumnName,
                    PowerResultTableColumnAbbreviation,
                    CoreResourceStrings.Power,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                    PressureDifferenceResultTableColumnName,
                    TotalPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.PressureDifference,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                    SpeedResultTableColumnName,
                    SpeedResultTableColumnAbbreviation,
                    CoreResourceStrings.Speed,
                    string.Empty,
                    SpeedRpmLowerCasedResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                    SpeedResultTableColumnName1,
                    OutletPressureResultTableColumnName,
                    CoreResourceStrings.SpeedRpm,
                    string.Empty,
                    NoUnitsResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                    UpstreamCoolerDutyResultTableColumnName,
                    UpstreamCoolerDutyResultTableColumnAbbreviation,
                    CoreResourceStrings.UpstreamCoolerDuty,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                    DownstreamCoolerDutyResultTableColumnName,
                    DownstreamCoolerDutyResultTableColumnAbbreviation,
                    CoreResourceStrings.DownstreamCoolerDuty,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                    TemperatureDifferenceResultTableColumnName,
                    TemperatureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.TemperatureDifference,
                    string.Empty,
                    TemperatureResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                    TotalVolumeRateResultTableColumnName,
                    TotalVolumeRateResultTableColumnName,
                    CoreResourceStrings.TotalVolumeRate_Abbreviation,
                    string.Empty,
                    VolumeRateMetricMmscfdResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                   LimitedByResultTableColumnName,
                   LimitedByResultTableColumnName,
                   CoreResourceStrings.LimitedBy,
                   string.Empty,
                   LabelResultsDisplayAttribute,
                   true,
                   mp,
                   typeof(string),
                   typeof(MelteToWetGasCompressorParameterBag));

                FillValuesA(
                     PressureRatioResultTableColumnName,
                     string.Empty,
                     CoreResourceStrings.PressureRatio_Abbreviation,
                     string.Empty,
                     NoUnitsResultTableColumnName,
                     true,
                     mp,
                     typeof(double),
                     typeof(MelteToWetGasCompressorParameterBag));

                melteToWetGasCompressorDict = mp;
            }
        }
    }
}
