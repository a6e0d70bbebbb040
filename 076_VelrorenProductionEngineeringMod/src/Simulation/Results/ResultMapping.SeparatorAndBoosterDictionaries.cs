/*
 * Builds four cached lookup tables that map result column names to ResultVariableInfo entries: one
 * tagged with GenericEquipment, one with MultiphaseBooster, one with MelteToBoosterParameterBag
 * and one with MelteToWetGasCompressorParameterBag. Each Init method takes its own lock and
 * returns at once if its table already exists. Otherwise it fills a fresh local dictionary through
 * a run of Add calls. As its last step it stores that dictionary in two static fields at once, the
 * private cache field declared here and a matching VarMap field of the class, so both names refer
 * to the same instance. Calling an Init method again after it has finished does nothing.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{

    using System.Collections.Generic;



    /// <summary>
    /// A class that caches <see cref="ResultVariableInfo"/> by table name and column name.
    /// </summary>
    public partial class ResultMapping : ResultConstants
    {
        /// <summary>
        /// Cache fields for the four tables. Within these methods a null value is the signal to
        /// build the table, and a non-null value means a completely filled dictionary was already
        /// stored.
        /// </summary>
        private static Dictionary<string,ResultVariableInfo> mainSeparatorDict;
        private static Dictionary<string,ResultVariableInfo> mgsDict;
        private static Dictionary<string,ResultVariableInfo> melteToBoosterDict;
        private static Dictionary<string,ResultVariableInfo> melteToWetGasCompressorDict;

        /// <summary>
        /// One lock object per table, so building one table never waits on the build of another.
        /// Readonly keeps each lock reference fixed, which the lock statements below rely on.
        /// </summary>
        private static readonly object mainSeparatorLock = new object();
        private static readonly object mgsLock = new object();
        private static readonly object melteToBoosterLock = new object();
        private static readonly object melteToWetGasCompressorLock = new object();

        /////////////// Dictionary with information of Main Separator

        private static void InitMainSeparatorDict()
        {
            // The null test sits inside the lock, so two threads that call this at the same moment
            // cannot both build the table. The second thread to enter sees the field set by the
            // first and leaves.
            lock (mainSeparatorLock)
            {
                if (mainSeparatorDict != null)
                {
                    // Leaving here also leaves genericEquipmentVarMap untouched, because it was
                    // assigned together with mainSeparatorDict on the earlier run.
                    return;
                }

                // Entries go into a local dictionary first, and the shared fields are assigned
                // only after every Add has run. If any Add throws, mainSeparatorDict stays null,
                // and the next call starts over with an empty dictionary instead of reusing a
                // half-filled one.
                Dictionary<string, ResultVariableInfo> mp = new Dictionary<string, ResultVariableInfo>();

                // Each Add receives, in order: the key constant, a second name constant, a
                // CoreResourceStrings text, an empty string, a fifth constant, the flag true, the
                // target dictionary mp, the value type and the owning type. Every call in this
                // method passes typeof(GenericEquipment) as the owning type.
                Add(
                    DollarCaptionResultTableColumnName,
                    DollarAbbreviationResultTableColumnName,
                    CoreResourceStrings.DerivativeForJacobian,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                Add(
                    GasClosureDerivForJacoResultTableColumnName,
                    GasClosureDerivForJacoResultTableColumnAbbreviation,
                    CoreResourceStrings.DerivativeForJacobian,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                Add(
                    ElevationPressureDifferenceResultTableColumnName,
                    ElevationPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.ElevationPressureDifference,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                Add(
                    FluidMeanDensityResultTableColumnName,
                    FluidMeanDensityResultTableColumnAbbreviation,
                    CoreResourceStrings.FluidMeanDensity,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                // Here one constant, HeadResultTableColumnName, fills the first, second and fifth
                // positions. The Duty and Temperature entries below reuse their own key constant
                // in the same three places.
                Add(
                    HeadResultTableColumnName,
                    HeadResultTableColumnName,
                    CoreResourceStrings.Head,
                    string.Empty,
                    HeadResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                Add(
                    DutyResultTableColumnName,
                    DutyResultTableColumnName,
                    CoreResourceStrings.Duty,
                    string.Empty,
                    DutyResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                // Power, StaticPressureDifference and TotalPressureDifference all pass
                // DollarCaptionResultTableColumnName in the fifth position, the same constant the
                // first entry uses as its key.
                Add(
                    PowerResultTableColumnName,
                    PowerResultTableColumnAbbreviation,
                    CoreResourceStrings.Power,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                // The Howfar key is paired with the CoreResourceStrings.StonewallLimitExceeded
                // text and PercentageResultTableColumnName in the fifth position, so the text
                // stored for this key does not come from a resource named after it.
                Add(
                    HowfarResultTableColumnName,
                    HowfarResultTableColumnName,
                    CoreResourceStrings.StonewallLimitExceeded,
                    string.Empty,
                    PercentageResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                Add(
                    SpeedResultTableColumnName,
                    SpeedResultTableColumnAbbreviation,
                    CoreResourceStrings.Speed,
                    string.Empty,
                    SpeedRpmResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                Add(
                    StaticPressureDifferenceResultTableColumnName,
                    StaticPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.StaticPressureDifference,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                Add(
                    TotalPressureDifferenceResultTableColumnName,
                    TotalPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.TotalPressureDifference,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                // This is the one entry in this method registered with typeof(string) as its value
                // type. The other 13 Add calls here pass typeof(double).
                Add(
                    ViscosityCorrelationFactorResultTableColumnName,
                    ViscosityCorrelationFactorResultTableColumnName,
                    CoreResourceStrings.ViscosityCorrelationFactorForPower,
                    string.Empty,
                    NoUnitsResultTableColumnName,
                    true,
                    mp,
                    typeof(string),
                    typeof(GenericEquipment));

                Add(
                    TemperatureResultTableColumnName,
                    TemperatureResultTableColumnName,
                    CoreResourceStrings.Temperature,
                    string.Empty,
                    TemperatureResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                // PressureRatio passes string.Empty in the second position rather than a separate
                // constant. Several entries in the tables below, such as OutletPressure and the
                // MGS TotalVolumeRate, do the same.
                Add(
                    PressureRatioResultTableColumnName,
                    string.Empty,
                    CoreResourceStrings.PressureRatio,
                    string.Empty,
                    NoUnitsResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(GenericEquipment));

                // The chained assignment stores one dictionary instance in both
                // genericEquipmentVarMap and mainSeparatorDict. Because it is the last step inside
                // the lock, neither field is ever given the table while it is still being filled.
                genericEquipmentVarMap = mainSeparatorDict = mp;
            }
        }

        /////////////// Dictionary with information of MGS

        private static void InitMgsDict()
        {
            // Same build-once pattern as the main separator table, guarded by mgsLock. A second
            // call finds mgsDict set and returns, leaving boosterVarMap on the first instance.
            lock (mgsLock)
            {
                if (mgsDict != null)
                {
                    return;
                }

                // var here is the same Dictionary<string, ResultVariableInfo> type that
                // InitMainSeparatorDict spells out.
                var mp = new Dictionary<string, ResultVariableInfo>();

                // Fourteen Add calls, each with typeof(MultiphaseBooster) as the owning type. Only
                // the Power, Speed and PressureRatio keys also appear in the main separator table,
                // and there they are stored in a different dictionary with different arguments.
                Add(
                    GasVolumeFractionResultTableColumnName,
                    GasVolumeFractionResultTableColumnAbbreviation,
                    CoreResourceStrings.GasVolumeFraction,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                // Power passes PowerResultTableColumnAbbreviation in the fifth position here,
                // while the main separator passes DollarCaptionResultTableColumnName for the same
                // key.
                Add(
                    PowerResultTableColumnName,
                    PowerResultTableColumnAbbreviation,
                    CoreResourceStrings.Power,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                // The key is PressureDifferenceResultTableColumnName, but the second argument is
                // the TotalPressureDifference abbreviation. Both MelteTo tables below use the same
                // pairing.
                Add(
                    PressureDifferenceResultTableColumnName,
                    TotalPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.PressureDifference,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                Add(
                    SpeedResultTableColumnName,
                    SpeedResultTableColumnAbbreviation,
                    CoreResourceStrings.Speed,
                    string.Empty,
                    SpeedRpmResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                Add(
                    TemperatureDifferenceResultTableColumnName,
                    TemperatureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.TemperatureDifference,
                    string.Empty,
                    TemperatureResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                Add(
                   OutletPressureResultTableColumnName,
                   string.Empty,
                   CoreResourceStrings.OutletPressure,
                   string.Empty,
                   NoUnitsResultTableColumnName,
                   true,
                   mp,
                   typeof(double),
                   typeof(MultiphaseBooster));

                // CompressorPower and PumpPower both use PowerResultTableColumnAbbreviation in the
                // fifth position. CompressorEfficiency and PumpEfficiency both use
                // PercentageResultTableColumnName.
                Add(
                    CompressorPowerResultTableColumnName,
                    CompressorPowerResultTableColumnAbbreviation,
                    CoreResourceStrings.CompressorPower,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                Add(
                   CompressorEfficiencyResultTableColumnName,
                   CompressorEfficiencyResultTableColumnAbbreviation,
                   CoreResourceStrings.CompressorEfficiency,
                   string.Empty,
                   PercentageResultTableColumnName,
                   true,
                   mp,
                   typeof(double),
                   typeof(MultiphaseBooster));

                Add(
                    PumpPowerResultTableColumnName,
                    PumpPowerResultTableColumnAbbreviation,
                    CoreResourceStrings.PumpPower,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                Add(
                   PumpEfficiencyResultTableColumnName,
                   PumpEfficiencyResultTableColumnAbbreviation,
                   CoreResourceStrings.PumpEfficiency,
                   string.Empty,
                   PercentageResultTableColumnName,
                   true,
                   mp,
                   typeof(double),
                   typeof(MultiphaseBooster));

                // Route is registered with typeof(string), as is LimitedBy below. These are the
                // only two of the fourteen entries in this table whose value type is not double.
                Add(
                    RouteResultTableColumnName,
                    RouteResultTableColumnName,
                    CoreResourceStrings.Route,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(string),
                    typeof(MultiphaseBooster));

                // This table's TotalVolumeRate entry has an empty second argument and
                // VolumeRateBarrelPerDayResultTableColumnName in the fifth position. Both MelteTo
                // tables register the same key with the key itself as the second argument and
                // VolumeRateMetricMmscfdResultTableColumnName in the fifth, so the stored info for
                // this key depends on which table is read.
                Add(
                    TotalVolumeRateResultTableColumnName,
                    string.Empty,
                    CoreResourceStrings.TotalVolumeRate_Abbreviation,
                    string.Empty,
                    VolumeRateBarrelPerDayResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MultiphaseBooster));

                Add(
                   LimitedByResultTableColumnName,
                   LimitedByResultTableColumnName,
                   CoreResourceStrings.LimitedBy,
                   string.Empty,
                   LabelResultsDisplayAttribute,
                   true,
                   mp,
                   typeof(string),
                   typeof(MultiphaseBooster));

                Add(
                     PressureRatioResultTableColumnName,
                     string.Empty,
                     CoreResourceStrings.PressureRatio_Abbreviation,
                     string.Empty,
                     NoUnitsResultTableColumnName,
                     true,
                     mp,
                     typeof(double),
                     typeof(MultiphaseBooster));

                // After this line, boosterVarMap and mgsDict refer to the same dictionary
                // instance.
                boosterVarMap = mgsDict = mp;
            }
        }

        /////////////// Dictionary with information of MelteTo Booster

        private static void InitMelteToBoosterDict()
        {
            // Builds nine entries, all owned by MelteToBoosterParameterBag. Every key used here
            // also appears in the MGS table, but this is a separate dictionary with its own
            // arguments and its own lock.
            lock (melteToBoosterLock)
            {
                if (melteToBoosterDict != null)
                {
                    return;
                }

                // As in the other methods, the local dictionary shields the two static fields from
                // a partial build if an Add fails.
                var mp = new Dictionary<string, ResultVariableInfo>();

                Add(
                    GasVolumeFractionResultTableColumnName,
                    GasVolumeFractionResultTableColumnAbbreviation,
                    CoreResourceStrings.GasVolumeFraction,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

               Add(
                    OutletPressureResultTableColumnName,
                    string.Empty,
                    CoreResourceStrings.OutletPressure,
                    string.Empty,
                    NoUnitsResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                Add(
                    PowerResultTableColumnName,
                    PowerResultTableColumnAbbreviation,
                    CoreResourceStrings.Power,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                Add(
                    PressureDifferenceResultTableColumnName,
                    TotalPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.PressureDifference,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                // Speed passes SpeedRpmLowerCasedResultTableColumnName in the fifth position. The
                // main separator and MGS tables pass SpeedRpmResultTableColumnName for the same
                // key.
                Add(
                    SpeedResultTableColumnName,
                    SpeedResultTableColumnAbbreviation,
                    CoreResourceStrings.Speed,
                    string.Empty,
                    SpeedRpmLowerCasedResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                Add(
                    TemperatureDifferenceResultTableColumnName,
                    TemperatureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.TemperatureDifference,
                    string.Empty,
                    TemperatureResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                Add(
                    TotalVolumeRateResultTableColumnName,
                    TotalVolumeRateResultTableColumnName,
                    CoreResourceStrings.TotalVolumeRate_Abbreviation,
                    string.Empty,
                    VolumeRateMetricMmscfdResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToBoosterParameterBag));

                // LimitedBy is the only entry in this table registered with typeof(string). The
                // other eight Add calls pass typeof(double).
                Add(
                   LimitedByResultTableColumnName,
                   LimitedByResultTableColumnName,
                   CoreResourceStrings.LimitedBy,
                   string.Empty,
                   LabelResultsDisplayAttribute,
                   true,
                   mp,
                   typeof(string),
                   typeof(MelteToBoosterParameterBag));

                Add(
                     PressureRatioResultTableColumnName,
                     string.Empty,
                     CoreResourceStrings.PressureRatio_Abbreviation,
                     string.Empty,
                     NoUnitsResultTableColumnName,
                     true,
                     mp,
                     typeof(double),
                     typeof(MelteToBoosterParameterBag));

                // Publishes the finished table to melteToBoosterVarMap and melteToBoosterDict
                // together, as the last step inside the lock.
                melteToBoosterVarMap = melteToBoosterDict = mp;
            }
        }

        /////////////// Dictionary with information of MelteTo Wet Gas Compressor

        private static void InitMelteToWetGasCompressorDict()
        {
            // Builds twelve entries, all owned by MelteToWetGasCompressorParameterBag. They are
            // the nine MelteTo booster keys plus SpeedResultTableColumnName1 and the upstream and
            // downstream cooler duty keys.
            lock (melteToWetGasCompressorLock)
            {
                if (melteToWetGasCompressorDict != null)
                {
                    return;
                }

                // The table is created fresh on each build attempt, so a failed attempt leaves
                // nothing behind in melteToWetGasCompressorDict.
                var mp = new Dictionary<string, ResultVariableInfo>();

                Add(
                    GasVolumeFractionResultTableColumnName,
                    GasVolumeFractionResultTableColumnAbbreviation,
                    CoreResourceStrings.GasVolumeFraction,
                    string.Empty,
                    LabelResultsDisplayAttribute,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                Add(
                    OutletPressureResultTableColumnName,
                    string.Empty,
                    CoreResourceStrings.OutletPressure,
                    string.Empty,
                    NoUnitsResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                Add(
                    PowerResultTableColumnName,
                    PowerResultTableColumnAbbreviation,
                    CoreResourceStrings.Power,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                Add(
                    PressureDifferenceResultTableColumnName,
                    TotalPressureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.PressureDifference,
                    string.Empty,
                    DollarCaptionResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                // This Speed entry matches the MelteTo booster version, including the lower-cased
                // rpm constant in the fifth position.
                Add(
                    SpeedResultTableColumnName,
                    SpeedResultTableColumnAbbreviation,
                    CoreResourceStrings.Speed,
                    string.Empty,
                    SpeedRpmLowerCasedResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                // SpeedResultTableColumnName1 is added as its own key alongside
                // SpeedResultTableColumnName, with the CoreResourceStrings.SpeedRpm text and
                // NoUnitsResultTableColumnName in the fifth position.
                Add(
                    SpeedResultTableColumnName1,
                    OutletPressureResultTableColumnName,
                    CoreResourceStrings.SpeedRpm,
                    string.Empty,
                    NoUnitsResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                // Both cooler duty entries use PowerResultTableColumnAbbreviation in the fifth
                // position, the same constant the Power entry in this table uses.
                Add(
                    UpstreamCoolerDutyResultTableColumnName,
                    UpstreamCoolerDutyResultTableColumnAbbreviation,
                    CoreResourceStrings.UpstreamCoolerDuty,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                Add(
                    DownstreamCoolerDutyResultTableColumnName,
                    DownstreamCoolerDutyResultTableColumnAbbreviation,
                    CoreResourceStrings.DownstreamCoolerDuty,
                    string.Empty,
                    PowerResultTableColumnAbbreviation,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                Add(
                    TemperatureDifferenceResultTableColumnName,
                    TemperatureDifferenceResultTableColumnAbbreviation,
                    CoreResourceStrings.TemperatureDifference,
                    string.Empty,
                    TemperatureResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                Add(
                    TotalVolumeRateResultTableColumnName,
                    TotalVolumeRateResultTableColumnName,
                    CoreResourceStrings.TotalVolumeRate_Abbreviation,
                    string.Empty,
                    VolumeRateMetricMmscfdResultTableColumnName,
                    true,
                    mp,
                    typeof(double),
                    typeof(MelteToWetGasCompressorParameterBag));

                // LimitedBy is again the one typeof(string) entry. The other eleven calls in this
                // method pass typeof(double).
                Add(
                   LimitedByResultTableColumnName,
                   LimitedByResultTableColumnName,
                   CoreResourceStrings.LimitedBy,
                   string.Empty,
                   LabelResultsDisplayAttribute,
                   true,
                   mp,
                   typeof(string),
                   typeof(MelteToWetGasCompressorParameterBag));

                Add(
                     PressureRatioResultTableColumnName,
                     string.Empty,
                     CoreResourceStrings.PressureRatio_Abbreviation,
                     string.Empty,
                     NoUnitsResultTableColumnName,
                     true,
                     mp,
                     typeof(double),
                     typeof(MelteToWetGasCompressorParameterBag));

                // Publishes the finished table to melteToWetGasCompressorVarMap and
                // melteToWetGasCompressorDict in a single chained assignment. Until this line
                // runs, both fields keep whatever they held before the build began.
                melteToWetGasCompressorVarMap = melteToWetGasCompressorDict = mp;
            }
        }
    }
}
