/*
 * Defines the name strings of simulation result variables and a set of static maps from string
 * keys to ResultVariableInfo, grouped by result kind or equipment type. Every map is built lazily.
 * Its property checks the backing field for null and, if it is null, calls an initializer. The
 * initializers shown here take a lock, check the field again, fill a local dictionary and store it
 * last. After that, each read returns the same dictionary instance. AllEquipmentVariables walks a
 * fixed list of equipment maps and builds each one only when enumeration reaches it, while the
 * separator and adder-multiplier maps are filled through Add with a value type and an owning
 * equipment type per entry.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public partial class ResultMapping : ResultConstants
    {
        /// <summary>
        /// These are compile-time strings, so any comparison against them matches on the exact
        /// text, spacing and case shown, for example "Pressure at NA point" with lowercase "point"
        /// but "NApoint" in the first constant's name only.
        /// </summary>
        public const string var_PressureAtNApoint = "Pressure at NA point";
        public const string var_StockTankLiquidAtNAPoint = "Stock-tank Liquid at NA point";
        public const string var_StockTankGasAtNAPoint = "Stock-tank Gas at NA point";
        public const string var_StockTankOilAtNAPoint = "Stock-tank Oil at NA point";
        public const string var_MassFlowrateAtNAPoint = "Mass Flowrate at NA point";
        public const string var_BubblePointPressureAtNAPoint = "Bubble point Pressure at NA point";

        public const string var_ErosionalVelocityRatioMaximum = "Erosional Velocity Ratio maximum";
        /// <summary>
        /// This text is identical to var_StocktankLiquidAtoutlet below, so the two constants
        /// compare equal and a string-keyed lookup by either one finds the same entry.
        /// </summary>
        public const string var_StockTankLiquidFlowrateatOutlet = "Stock-tank Liquid Flowrate at Outlet";
        public const string var_SystemOutletPressure = "System Outlet Pressure";

        public const string var_MassfractionGasatInlet = "Mass fraction gas at inlet";
        public const string var_StocktankOilAtoutlet = "Stock-tank Oil at Outlet";
        public const string var_StocktankWaterAtoutlet = "Stock-tank Water at Outlet";
        /// <summary>
        /// This has the same text as var_StockTankLiquidFlowrateatOutlet. It is the only outlet
        /// name in this group that contains the word Flowrate.
        /// </summary>
        public const string var_StocktankLiquidAtoutlet = "Stock-tank Liquid Flowrate at Outlet";
        public const string var_StocktankGasAtoutlet = "Stock-tank Gas at Outlet";
        /// <summary>
        /// These two end in lowercase "outlet", while the Oil, Water and Gas entries above end in
        /// "Outlet". Under the default ordinal string comparison the two spellings are different
        /// keys.
        /// </summary>
        public const string var_StocktankGORAtoutlet = "Stock-tank GOR at outlet";
        public const string var_StocktankWatercutAtoutlet = "Stock-tank Watercut at outlet";

        public const string var_SystemInletPressure = "System Inlet Pressure";
        public const string var_SystemPressureLoss = "System Pressure Loss";
        public const string var_SystemOutletTemperature = "System Outlet Temperature";

        /// <summary>
        /// This is lowercase "inlet temperature", unlike "System Inlet Pressure" above. Any
        /// case-sensitive comparison must use this exact casing.
        /// </summary>
        public const string var_SystemInletTemperature = "System inlet temperature";

        public const string var_DeltaT = "Delta T";

        /// <summary>
        /// These are backing fields for lazily built maps. A null field means the map has not been
        /// built yet, and the matching property builds it on first read.
        /// </summary>
        private static Dictionary<string, ResultVariableInfo> fluidStreamVarMap;
        private static Dictionary<string, ResultVariableInfo> nodeResultVarMap;
        private static Dictionary<string, ResultVariableInfo> withSensitivityNodeResultVarMap;

        private static Dictionary<string, ResultVariableInfo> nodalAnalysisSystemVarMap;

        private static Dictionary<string, ResultVariableInfo> nodalAnalysisOperatingVarMap;

        private static Dictionary<string, ResultVariableInfo> gasliftDesignVarMap;

        private static ResultVariableInfo cachedResultVariableInfo;

        /// <summary>
        /// The constant's name and value can differ: var_Droid holds the text "DurableId", so
        /// callers comparing against this constant match "DurableId".
        /// </summary>
        public const string var_Name = "Name";
        public const string var_Equipment = "Equipment";
        public const string var_Type = "Type";
        public const string var_Droid = "DurableId";
        public const string var_TotalDistance = "Total Distance";
        public const string var_Elevation = "Elevation";
        public const string var_Pressure = "Pressure";
        public const string var_Temperature = "Temperature";
        public const string var_FluidMeanVelocity = "Fluid Mean Velocity";
        public const string var_LiquidHoldupFraction = "Liquid Holdup fraction";
        public const string var_ErosionalVelocityRatio = "Erosional Velocity Ratio";
        public const string var_FlowRegimeNumberGL = "Flow Regime Number Gas-Liquid";
        public const string var_FlowRegimeNumberOW = "Flow Regime Number Oil-Water";
        public const string var_FrictionPressureGradient = "Friction Pressure Gradient";
        public const string var_ElevationPressureGradient = "Elevation Pressure Gradient";
        public const string var_AccelerationPressureGradient = "Acceleration Pressure Gradient";
        public const string var_PressureGradient = "Pressure Gradient";
        public const string var_StringVal = "StringValue";
        public const string var_DoubleVal = "DoubleValue";
        public const string var_UnitMeasurement = "UnitMeasurement";

        private static Dictionary<string, ResultVariableInfo> branchInOutResultVarMap;
        private static Dictionary<string, ResultVariableInfo> branchScalarResultVarMap;
        private static Dictionary<string, ResultVariableInfo> pipelineSegmentHeatLossVarMap;

        /// <summary>
        /// This property is internal, unlike the other map properties. The getter does not build
        /// the map itself. It relies on ConstructResultVariableDictionaryForWellOptimizer to assign
        /// pipelineSegmentHeatLossVarMap and returns whatever that call leaves in the field.
        /// </summary>
        internal static Dictionary<string, ResultVariableInfo> PipelineSegmentHeatLossVarMap
        {
            get
            {
                if (pipelineSegmentHeatLossVarMap == null)
                {
                    ConstructResultVariableDictionaryForWellOptimizer();
                }

                return pipelineSegmentHeatLossVarMap;
            }
        }

        /// <summary>
        /// This works as a read-through cache. The first read finds the field null and builds the
        /// map, and later reads return that same instance while the field stays set. Entries a
        /// caller adds to the returned dictionary are therefore seen by every later caller.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> BranchInOutResultVarMap
        {
            get
            {
                if (branchInOutResultVarMap == null)
                {
                    InitializeBranchInOutResultVarMap();
                }

                return branchInOutResultVarMap;
            }
        }

        public static Dictionary<string, ResultVariableInfo> BranchScalarResultVarMap
        {
            get
            {
                if (branchScalarResultVarMap == null)
                {
                    InitializeBranchScalarResultVarMap();
                }

                return branchScalarResultVarMap;
            }
        }

        public static Dictionary<string, ResultVariableInfo> FluidStreamVarMap
        {
            get
            {
                if (fluidStreamVarMap == null)
                {
                    InitializeFluidStreamVarMap();
                }

                return fluidStreamVarMap;
            }
        }

        public static Dictionary<string, ResultVariableInfo> NodeResultVarMap
        {
            get
            {
                if (nodeResultVarMap == null)
                {
                    InitializeNodeResultVarMap();
                }

                return nodeResultVarMap;
            }
        }

        public static Dictionary<string, ResultVariableInfo> WithSensitivityNodeResultVarMap
        {
            get
            {
                if (withSensitivityNodeResultVarMap == null)
                {
                    InitializeWithSensitivityNodeResultVarMap();
                }

                return withSensitivityNodeResultVarMap;
            }
        }

        /// <summary>
        /// The initializer's name does not follow the field's name. This getter depends on
        /// InitOldNewResultVariableMap assigning nodalAnalysisSystemVarMap and returns null if that
        /// call leaves the field unset.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> NodalAnalysisSystemVarMap
        {
            get
            {
                if (nodalAnalysisSystemVarMap == null)
                {
                    InitOldNewResultVariableMap();
                }

                return nodalAnalysisSystemVarMap;
            }
        }

        public static Dictionary<string, ResultVariableInfo> NodalAnalysisOperatingVarMap
        {
            get
            {
                if (nodalAnalysisOperatingVarMap == null)
                {
                    InitializeOpVariableMap();
                }

                return nodalAnalysisOperatingVarMap;
            }
        }

        /// <summary>
        /// This follows the same pattern: the getter returns a map only if
        /// InitAliasResultVariableMapping assigns gasliftDesignVarMap.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> GasliftDesignVarMap
        {
            get
            {
                if (gasliftDesignVarMap == null)
                {
                    InitAliasResultVariableMapping();
                }

                return gasliftDesignVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> defaultProfileVarMap;
        private static Dictionary<string, ResultVariableInfo> systemAnalysisSystemVarMap;
        private static Dictionary<string, ResultVariableInfo> systemPerformanceWithSensitivityVarMap;
        
        /// <summary>
        /// The getter returns systemAnalysisSystemVarMap as
        /// ConstructCombineMultipleResultVariableDictionary leaves it. A non-null field skips that
        /// call on every later read.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> SystemAnalysisSystemVarMap
        {
            get
            {
                if (systemAnalysisSystemVarMap == null)
                {
                    ConstructCombineMultipleResultVariableDictionary();
                }

                return systemAnalysisSystemVarMap;
            }
        }

        /// <summary>
        /// InitializeVariablesDictionary builds this map, and SetupProfileMapping builds
        /// DefaultProfileVarMap below. In each case the getter returns the field as that call
        /// leaves it.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> SystemPerformanceWithSensitivityVarMap
        {
            get
            {
                if (systemPerformanceWithSensitivityVarMap == null)
                {
                    InitializeVariablesDictionary();
                }

                return systemPerformanceWithSensitivityVarMap;
            }
        }

        public static Dictionary<string, ResultVariableInfo> DefaultProfileVarMap
        {
            get
            {
                if (defaultProfileVarMap == null)
                {
                    SetupProfileMapping();
                }

                return defaultProfileVarMap;
            }
        }
        
        /// <summary>
        /// This is a lazy iterator over twelve equipment maps in a fixed order. Each yield reads a
        /// property, so a map is built only when enumeration reaches it. A caller that stops early,
        /// for example after finding a key in SeparatorVarMap, leaves the later maps unbuilt.
        /// Enumerating again re-reads the properties and gets the cached instances. The choke,
        /// flow-control valve, completion and branch maps are not part of this sequence.
        /// </summary>
        public static IEnumerable<Dictionary<string, ResultVariableInfo>> AllEquipmentVariables
        {
            get
            {
                yield return SeparatorVarMap;
                yield return AdderMultiplierVarMap;
                // SpotReportVarMap is always empty, so it adds no entries to any search or merge
                // over this sequence.
                yield return SpotReportVarMap;
                yield return FMDVarMap;
                yield return PCPVarMap;
                yield return RecipVarMap;
                yield return HorizontalCompletionVarMap;
                yield return InjectorVarMap;
                yield return BoosterVarMap;
                yield return GenericEquipmentVarMap;
                yield return MelteToBoosterVarMap;
                yield return MelteToWetGasCompressorVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> pnsVarMap;
        private static Dictionary<string, ResultVariableInfo> optimizerVarMap;

        public static Dictionary<string, ResultVariableInfo> PNSVarMap
        {
            get
            {
                if (pnsVarMap == null)
                {
                    InitializePnsVarMap();
                }

                return pnsVarMap;
            }
        }

        /// <summary>
        /// OptimizerVarMap is built by ConstructResultVariableDictionary, a different method from
        /// the one that fills PipelineSegmentHeatLossVarMap.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> OptimizerVarMap
        {
            get
            {
                if (optimizerVarMap == null)
                {
                    ConstructResultVariableDictionary();
                }

                return optimizerVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> chokeVarMap;
        /// <summary>
        /// ChokeVarMap, FlowControlValveVarMap and CompletionVarMap are reachable only through
        /// their own properties, not through AllEquipmentVariables.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> ChokeVarMap
        {
            get
            {
                if (chokeVarMap == null)
                {
                    InitializeChokeVarMap();
                }

                return chokeVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> flowControlValveVarMap;
        public static Dictionary<string, ResultVariableInfo> FlowControlValveVarMap
        {
            get
            {
                if (flowControlValveVarMap == null)
                {
                    InitializeFlowControlValveResults();
                }

                return flowControlValveVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> completionVarMap;
        public static Dictionary<string, ResultVariableInfo> CompletionVarMap
        {
            get
            {
                if (completionVarMap == null)
                {
                    InitializeCompletionVarMap();
                }

                return completionVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> separatorVarMap;
        /// <summary>
        /// InitializeSeparatorVarMap below builds this map, and it is the first map yielded by
        /// AllEquipmentVariables.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> SeparatorVarMap
        {
            get
            {
                if (separatorVarMap == null)
                {
                    InitializeSeparatorVarMap();
                }

                return separatorVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> adderMultiplierVarMap;
        public static Dictionary<string, ResultVariableInfo> AdderMultiplierVarMap
        {
            get
            {
                if (adderMultiplierVarMap == null)
                {
                    InitializeAdderMultiplierVarMap();
                }

                return adderMultiplierVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> spotReportVarMap;
        public static Dictionary<string, ResultVariableInfo> SpotReportVarMap
        {
            get
            {
                if (spotReportVarMap == null)
                {
                    InitializeSpotReportVarMap();
                }

                return spotReportVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> fmdVarMap;
        public static Dictionary<string, ResultVariableInfo> FMDVarMap
        {
            get
            {
                if (fmdVarMap == null)
                {
                    // InitializeCompressors fills fmdVarMap even though its name does not mention
                    // FMD. Read the field through this property so that the build runs first.
                    InitializeCompressors();
                }

                return fmdVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> pcpVarMap;
        public static Dictionary<string, ResultVariableInfo> PCPVarMap
        {
            get
            {
                if (pcpVarMap == null)
                {
                    InitializePcPumps();
                }

                return pcpVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> recipVarMap;
        public static Dictionary<string, ResultVariableInfo> RecipVarMap
        {
            get
            {
                if (recipVarMap == null)
                {
                    EnsureReciprocatingCompressorCurveMapInitialized();
                }

                return recipVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> horizontalCompletionVarMap;

        public static Dictionary<string, ResultVariableInfo> HorizontalCompletionVarMap
        {
            get
            {
                if (horizontalCompletionVarMap == null)
                {
                    EnsureHorizontalCompletionMapInitialized();
                }

                return horizontalCompletionVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> injectorVarMap;
        public static Dictionary<string, ResultVariableInfo> InjectorVarMap
        {
            get
            {
                if (injectorVarMap == null)
                {
                    InitializeInjectorVarMap();
                }

                return injectorVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> boosterVarMap;
        public static Dictionary<string, ResultVariableInfo> BoosterVarMap
        {
            get
            {
                if (boosterVarMap == null)
                {
                    // InitMgsDict builds boosterVarMap, and the getter returns the field as that
                    // call leaves it.
                    InitMgsDict();
                }

                return boosterVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> melteToBoosterVarMap;
        public static Dictionary<string, ResultVariableInfo> MelteToBoosterVarMap
        {
            get
            {
                if (melteToBoosterVarMap == null)
                {
                    InitMelteToBoosterDict();
                }

                return melteToBoosterVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> melteToWetGasCompressorVarMap;
        public static Dictionary<string, ResultVariableInfo> MelteToWetGasCompressorVarMap
        {
            get
            {
                if (melteToWetGasCompressorVarMap == null)
                {
                    InitMelteToWetGasCompressorDict();
                }

                return melteToWetGasCompressorVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> genericEquipmentVarMap;
        public static Dictionary<string, ResultVariableInfo> GenericEquipmentVarMap
        {
            get
            {
                if (genericEquipmentVarMap == null)
                {
                    // InitMainSeparatorDict builds genericEquipmentVarMap, which is a different
                    // initializer from the one behind SeparatorVarMap.
                    InitMainSeparatorDict();
                }

                return genericEquipmentVarMap;
            }
        }

        private static Dictionary<string, ResultVariableInfo> branchResultVarMap;
        /// <summary>
        /// This map is not yielded by AllEquipmentVariables, so callers read it directly.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> BranchResultVarMap
        {
            get
            {
                if (branchResultVarMap == null)
                {
                    InitializeBranchResultVarMap();
                }

                return branchResultVarMap;
            }
        }

        /// <summary>The node variables of a run with sensitivities: those of a single run.</summary>
        private static void InitializeWithSensitivityNodeResultVarMap()
        {
            // The method holds s_syncRoot06 while reading NodeResultVarMap, which builds the node
            // map first if it is still null. The node map therefore exists before it is copied.
            lock (s_syncRoot06)
            {
                // The re-check under the lock matters because two threads can both see null in the
                // property, and only the first to get here makes the copy. The copy constructor
                // puts the node map's current entries into a new dictionary with the default
                // string comparer. Entries added to either map later do not appear in the other,
                // but the ResultVariableInfo values themselves are shared if that type is a class.
                if (withSensitivityNodeResultVarMap == null)
                    withSensitivityNodeResultVarMap = new Dictionary<string, ResultVariableInfo>(NodeResultVarMap);
            }
        }

        /// <summary>Spot reports map no variables here: their results are read by <see cref="SpotReportResultHelper"/>.</summary>
        private static void InitializeSpotReportVarMap()
        {
            // The lock and re-check work as in the other initializers, so concurrent first reads
            // create only one empty map and every caller gets that instance.
            lock (s_syncRoot21)
            {
                if (spotReportVarMap == null)
                    spotReportVarMap = new Dictionary<string, ResultVariableInfo>();
            }
        }

        /// <summary>
        /// Builds twelve separator entries, all owned by SinglephaseSeparator: the two fluid-handle
        /// entries are typed int and the other ten are typed double.
        /// </summary>
        private static void InitializeSeparatorVarMap()
        {
            lock (s_syncRoot19)
            {
                // Another thread may have finished the map while this one waited for the lock.
                // Returning here keeps that first map and avoids building a second one.
                if (separatorVarMap != null)
                    return;

                // The map is filled in a local first, so the field stays null until every Add
                // below has run. If an Add throws, the field is left null and the next read tries
                // the build again.
                var svm = new Dictionary<string, ResultVariableInfo>();
                // In each call the first three strings come from resources ending in Name, Desc
                // and Handle, and the fourth argument is string.Empty. The unit resource, true,
                // the target map, the value type and the owning type follow.
                Add(CoreResourceStrings.ResultVarDiscardFluidInSeparatorName, CoreResourceStrings.ResultVarDiscardFluidInSeparatorDesc, CoreResourceStrings.DiscardFluidHandle, string.Empty, CoreResourceStrings.UnitsSCF, 
                    true, svm, typeof(int), typeof(SinglephaseSeparator));

                Add(CoreResourceStrings.ResultVarHeepFluidInSeparatorName, CoreResourceStrings.ResultVarHeepFluidInSeparatorDesc, CoreResourceStrings.HeepFluidHandle, string.Empty, CoreResourceStrings.UnitsSCF, 
                    true, svm, typeof(int), typeof(SinglephaseSeparator));

                Add(CoreResourceStrings.ResultVarMassRateRemovedFromStreamName, CoreResourceStrings.ResultVarMassRateRemovedFromStreamDesc, CoreResourceStrings.MassRateRemoved, string.Empty, CoreResourceStrings.UnitsKgs,
                    true, svm, typeof(double), typeof(SinglephaseSeparator));

                // From this entry on, the same resource is passed as both the first and third
                // argument and the second is string.Empty, so these entries carry no separate
                // description resource.
                Add(CoreResourceStrings.LiquidRemoved, string.Empty, CoreResourceStrings.LiquidRemoved, string.Empty, CoreResourceStrings.StockTankRmftpd,
                    true, svm, typeof(double), typeof(SinglephaseSeparator));

                Add(CoreResourceStrings.WaterFlowrate, string.Empty, CoreResourceStrings.WaterFlowrate, string.Empty, CoreResourceStrings.StockTankBwpd,
                    true, svm, typeof(double), typeof(SinglephaseSeparator));

                Add(CoreResourceStrings.GasFlowrate, string.Empty, CoreResourceStrings.GasFlowrate, string.Empty, CoreResourceStrings.UnitsMmscfd,
                    true, svm, typeof(double), typeof(SinglephaseSeparator));

                // This entry returns to distinct Name and Desc resources, like the first three.
                Add(CoreResourceStrings.KeepStreamDensityName, CoreResourceStrings.KeepStreamDensityDesc, CoreResourceStrings.KeepStreamDensity, string.Empty, CoreResourceStrings.UnitsLbft3,
                    true, svm, typeof(double), typeof(SinglephaseSeparator));

                Add(CoreResourceStrings.ElevationDifference, string.Empty, CoreResourceStrings.ElevationDifference, string.Empty, CoreResourceStrings.UnitsFt,
                    true, svm, typeof(double), typeof(SinglephaseSeparator));

                // InletPressure and PressureDrop both use UnitsPsia, and the two temperature
                // entries below both use DegreeFahrenheit.
                Add(CoreResourceStrings.InletPressure, string.Empty, CoreResourceStrings.InletPressure, string.Empty, CoreResourceStrings.UnitsPsia,
                    true, svm, typeof(double), typeof(SinglephaseSeparator));

                Add(CoreResourceStrings.InletTemperature, string.Empty, CoreResourceStrings.InletTemperature, string.Empty, CoreResourceStrings.DegreeFahrenheit,
                    true, svm, typeof(double), typeof(SinglephaseSeparator));

                Add(CoreResourceStrings.PressureDrop, string.Empty, CoreResourceStrings.PressureDrop, string.Empty, CoreResourceStrings.UnitsPsia,
                    true, svm, typeof(double), typeof(SinglephaseSeparator));

                Add(CoreResourceStrings.TemperatureDrop, string.Empty, CoreResourceStrings.TemperatureDrop, string.Empty, CoreResourceStrings.DegreeFahrenheit,
                    true, svm, typeof(double), typeof(SinglephaseSeparator));

                // Only after this assignment does the SeparatorVarMap getter stop calling this
                // method.
                separatorVarMap = svm;
            }
        }

        /// <summary>
        /// Builds ten MultiplierAdder entries, all typed double: five Input and five Output rates.
        /// Each Output entry has the same unit resource as its Input entry: UnitsKgs for mass,
        /// StockTankRmftpd for liquid and oil, UnitsMmscfd for gas and StockTankBwpd for water.
        /// </summary>
        private static void InitializeAdderMultiplierVarMap()
        {
            lock (s_syncRoot20)
            {
                // This is the same double check as for the separator map: a thread that waited on
                // s_syncRoot20 finds the map already set and leaves it untouched.
                if (adderMultiplierVarMap != null)
                    return;

                // The local map is stored in the field only after all ten Add calls complete.
                var map = new Dictionary<string, ResultVariableInfo>();
                // Every call passes the same resource as both the first and third argument, with
                // empty second and fourth arguments. Only the resource and the unit change between
                // entries.
                Add(CoreResourceStrings.InputTotalMassFlowrate,string.Empty, CoreResourceStrings.InputTotalMassFlowrate, string.Empty, CoreResourceStrings.UnitsKgs,
                    true,map, typeof(double), typeof(MultiplierAdder));

                Add(CoreResourceStrings.InputLiquidFlowrate,string.Empty, CoreResourceStrings.InputLiquidFlowrate, string.Empty, CoreResourceStrings.StockTankRmftpd,
                    true,map, typeof(double), typeof(MultiplierAdder));

                Add(CoreResourceStrings.InputGasFlowrate,string.Empty, CoreResourceStrings.InputGasFlowrate, string.Empty, CoreResourceStrings.UnitsMmscfd,
                    true,map, typeof(double), typeof(MultiplierAdder));

                Add(CoreResourceStrings.InputOilFlowrate,string.Empty, CoreResourceStrings.InputOilFlowrate, string.Empty, CoreResourceStrings.StockTankRmftpd,
                    true, map, typeof(double), typeof(MultiplierAdder));

                Add(CoreResourceStrings.InputWaterFlowrate,string.Empty, CoreResourceStrings.InputWaterFlowrate, string.Empty, CoreResourceStrings.StockTankBwpd,
                    true, map, typeof(double), typeof(MultiplierAdder));

                // The output entries follow the input ones in the same phase order (mass, liquid,
                // gas, oil, water) and with the same units.
                Add(CoreResourceStrings.OutputTotalMassFlowrate, string.Empty, CoreResourceStrings.OutputTotalMassFlowrate, string.Empty, CoreResourceStrings.UnitsKgs,
                    true, map, typeof(double), typeof(MultiplierAdder));

                Add(CoreResourceStrings.OutputLiquidFlowrate, string.Empty, CoreResourceStrings.OutputLiquidFlowrate, string.Empty, CoreResourceStrings.StockTankRmftpd,
                    true, map, typeof(double), typeof(MultiplierAdder));

                Add(CoreResourceStrings.OutputGasFlowrate, string.Empty, CoreResourceStrings.OutputGasFlowrate, string.Empty, CoreResourceStrings.UnitsMmscfd,
                    true, map, typeof(double), typeof(MultiplierAdder));

                Add(CoreResourceStrings.OutputOilFlowrate, string.Empty, CoreResourceStrings.OutputOilFlowrate, string.Empty, CoreResourceStrings.StockTankRmftpd,
                    true, map, typeof(double), typeof(MultiplierAdder));

                Add(CoreResourceStrings.OutputWaterFlowrate, string.Empty, CoreResourceStrings.OutputWaterFlowrate, string.Empty, CoreResourceStrings.StockTankBwpd,
                    true, map, typeof(double), typeof(MultiplierAdder));
               
                // Until this line runs, the field is null and the AdderMultiplierVarMap getter
                // would call this method again.
                adderMultiplierVarMap = map;
            }
        }
    }
}
