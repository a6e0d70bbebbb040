/*
 * Builds four static lookup tables, each keyed by a result name, whose values are
 * ResultVariableInfo records describing how a simulator result is ranked, labelled, shown in
 * tooltips and linked to a related result. Each Initialize method takes its own lock, returns at
 * once if its field is already set, fills a local dictionary and assigns the field only at the
 * end. A non-null field therefore always refers to a fully populated map. The combined branch map
 * is built from the in/out and scalar maps, so it depends on both being available through their
 * properties.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Represents the mapping from simulator results to user results
    /// </summary>
    public partial class ResultMapping : ResultConstants
    {
        /// <summary>
        /// Fills branchInOutResultVarMap with 18 entries covering status, erosion, corrosion,
        /// formation subcooling, holdup and velocity results, keyed by the first argument of each
        /// CreateMap call.
        /// </summary>
        private static void InitializeBranchInOutResultVarMap()
        {
            // s_syncRoot02 is used only for this map here, so building it does not block the other
            // maps, which use different lock objects.
            lock (s_syncRoot02)
            {
                // The check sits inside the lock, so a second caller that waited on the lock sees
                // the finished map and leaves without rebuilding it.
                if (branchInOutResultVarMap != null)
                {
                    return;
                }

                var map = new Dictionary<string, ResultVariableInfo>();

                // Entries whose fifth argument is null, such as Status and Stability here, carry
                // no recommendation result name.
                CreateMap(ThermalResults.Status, ThermalResults.Status, CoreResourceStrings.Status, ThermalResults.Status, null, false, map);
                CreateMap(ThermalResults.Stability, ThermalResults.Stability, CoreResourceStrings.Stability, ThermalResults.Stability, null, false, map);
                // Worked example: the key and result are ThermalResults.TotalVolume, the ranking
                // name is CoreResourceStrings.TotalVolume, the tooltip shows
                // EquipmentResults.Length and the recommendation refers to OutletsResults.Volume.
                CreateMap(ThermalResults.TotalVolume, ThermalResults.TotalVolume, CoreResourceStrings.TotalVolume, EquipmentResults.Length, OutletsResults.Volume, false, map);

                //Erosion
                CreateMap(ThermalResults.MaxErosionVelocity1, ThermalResults.MaxErosionVelocity1, CoreResourceStrings.MaxErosionVelocity, OutletsResults.ErosionVelocity, OutletsResults.FlowRegime,
                          true, map);
                CreateMap(ThermalResults.MaxErosionVelocityRatio1, ThermalResults.MaxErosionVelocityRatio1, CoreResourceStrings.MaxErosionVelocityRatio, OutletsResults.ErosionVelocityRatio,
                          OutletsResults.VelocityRatio, true, map);
                CreateMap(ThermalResults.ErosionRate, ThermalResults.ErosionRate, CoreResourceStrings.ErosionRateMax, OutletsResults.ErosionRate, OutletsResults.FlowRegime, false, map);

                //Corrosion
                CreateMap(ThermalResults.CorrosionRate, ThermalResults.CorrosionRate, CoreResourceStrings.CorrosionRateMax, OutletsResults.CorrosionRate,
                          OutletsResults.CO2_H2SPartialPressure, false, map);

                //Formations
                CreateMap(ThermalResults.AsphalteneSubCooling, ThermalResults.AsphalteneSubCooling, CoreResourceStrings.AsphaltSubCoolMax, ThermalResults.AsphalteneSubCooling, null, false, map);
                CreateMap(ThermalResults.HydrateSubCooling, ThermalResults.HydrateSubCooling, CoreResourceStrings.HydrateSubCoolMax, ThermalResults.HydrateSubCooling, null, false, map);
                CreateMap(ThermalResults.WaxSubCooling, ThermalResults.WaxSubCooling, CoreResourceStrings.WaxSubCoolMax, ThermalResults.WaxSubCooling, null, false, map);

                //Flow Properties
                CreateMap(OutletsResults.FluidHoldup_Gas, OutletsResults.FluidHoldup_Gas, CoreResourceStrings.FlowingGasHoldup, OutletsResults.FluidHoldup_Gas, OutletsResults.Velocity_Gas, false, map);
                CreateMap(OutletsResults.FluidHoldup_Oil, OutletsResults.FluidHoldup_Oil, CoreResourceStrings.OilHoldup, OutletsResults.FluidHoldup_Oil, OutletsResults.Volume, false, map);
                CreateMap(OutletsResults.FluidHoldup_Water, OutletsResults.FluidHoldup_Water, CoreResourceStrings.WaterHoldup, OutletsResults.FluidHoldup_Water, OutletsResults.Volume, false, map);
                CreateMap(OutletsResults.Holdup_Liquid, OutletsResults.Holdup_Liquid, CoreResourceStrings.LiquidHoldup, OutletsResults.Holdup_Liquid, OutletsResults.Volume, false, map);
                CreateMap(OutletsResults.Velocity_Fluid, OutletsResults.Velocity_Fluid, CoreResourceStrings.MaxFluidVelocity, OutletsResults.VelocityRatio, OutletsResults.FlowRegime, false, map);
                CreateMap(OutletsResults.Velocity_Mixture, OutletsResults.Velocity_Mixture, CoreResourceStrings.MaxMeanVelocity, OutletsResults.Velocity_Ratio, OutletsResults.FlowRegime, false, map);
                CreateMap(OutletsResults.Velocity_Gas, OutletsResults.Velocity_Gas, CoreResourceStrings.MaxGasVelocity, OutletsResults.FluidHoldup_Gas, OutletsResults.FlowRegime, false, map);
                CreateMap(OutletsResults.Velocity_Liquid, OutletsResults.Velocity_Liquid, CoreResourceStrings.MaxLiquidVelocity, OutletsResults.FlowRegime_ULC, OutletsResults.FlowRegime, false, map);

                // The field is assigned only after every Add has succeeded, so an exception during
                // construction leaves it null and a later call tries again.
                branchInOutResultVarMap = map;
            }
        }

        /// <summary>
        /// Builds one ResultVariableInfo from the six values in the order they are received and
        /// stores it under maximumResult. Dictionary.Add throws ArgumentException if that key is
        /// already present, so each key may appear only once per map.
        /// </summary>
        private static void CreateMap(string maximumResult,
            string resultToUse, string rankingResultName, string tooltipResultToUse, string recommendationResultName, bool useInBranchSurface,
            Dictionary<string, ResultVariableInfo> resultVariableMap)
        {
            var resultVariableInfo = new ResultVariableInfo(maximumResult, resultToUse, rankingResultName, tooltipResultToUse, recommendationResultName, useInBranchSurface);
            resultVariableMap.Add(maximumResult, resultVariableInfo);
        }

        /// <summary>
        /// Fills branchScalarResultVarMap with five erosion and velocity entries, all with
        /// useInBranchSurface set to false, under its own lock s_syncRoot03.
        /// </summary>
        private static void InitializeBranchScalarResultVarMap()
        {
            lock (s_syncRoot03)
            {
                if (branchScalarResultVarMap != null)
                {
                    return;
                }

                var map = new Dictionary<string, ResultVariableInfo>();

                // The ranking names here are the plain CoreResourceStrings (ErosionVelocity,
                // FluidVelocity and so on), not the Max variants used for the in/out map.
                AddToMap(OutletsResults.ErosionVelocity, OutletsResults.ErosionVelocity, CoreResourceStrings.ErosionVelocity, OutletsResults.ErosionVelocity,
                    OutletsResults.FlowRegime, false, map);
                AddToMap(OutletsResults.ErosionVelocityRatio, OutletsResults.ErosionVelocityRatio, CoreResourceStrings.ErosionVelocityRatio, OutletsResults.ErosionVelocityRatio,
                    OutletsResults.VelocityRatio, false, map);
                AddToMap(OutletsResults.Velocity_Fluid, OutletsResults.Velocity_Fluid, CoreResourceStrings.FluidVelocity, OutletsResults.VelocityRatio, OutletsResults.FlowRegime, false, map);
                AddToMap(OutletsResults.Velocity_Gas, OutletsResults.Velocity_Gas, CoreResourceStrings.GasVelocity, OutletsResults.FluidHoldup_Gas, OutletsResults.FlowRegime, false, map);
                AddToMap(OutletsResults.Velocity_Liquid, OutletsResults.Velocity_Liquid, CoreResourceStrings.LiquidVelocity, OutletsResults.FlowRegime_ULC, OutletsResults.FlowRegime, false,
                    map);

                branchScalarResultVarMap = map;
            }
        }

        /// <summary>
        /// Does the same work as CreateMap, but accepts any IDictionary rather than a concrete
        /// Dictionary.
        /// </summary>
        private static void AddToMap(string maximumResult,
            string resultToUse, string rankingResultName, string tooltipResultToUse, string recommendationResultName, bool useInBranchSurface,
            IDictionary<string, ResultVariableInfo> resultVariableMap)
        {
            var resultVariableInfo = new ResultVariableInfo(maximumResult, resultToUse, rankingResultName, tooltipResultToUse, recommendationResultName, useInBranchSurface);
            resultVariableMap.Add(maximumResult, resultVariableInfo);
        }

        /// <summary>
        /// Builds branchResultVarMap as the union of the scalar and in/out maps. It reads them
        /// through the BranchScalarResultVarMap and BranchInOutResultVarMap properties, not through
        /// the fields.
        /// </summary>
        private static void InitializeBranchResultVarMap()
        {
            lock (s_syncRoot24)
            {
                if (branchResultVarMap != null)
                {
                    return;
                }

                // The copy constructor gives this map its own entries, so later Add calls here
                // leave the scalar map unchanged.
                var map = new Dictionary<string, ResultVariableInfo>(BranchScalarResultVarMap);

                foreach (var item in BranchInOutResultVarMap)
                {
                    // Add is used rather than the indexer, so a key already copied from the scalar
                    // map throws instead of being overwritten.
                    map.Add(item.Key, item.Value);
                }

                branchResultVarMap = map;
            }
        }

        /// <summary>
        /// Fills nodalAnalysisOperatingVarMap with five nodal-analysis operating variables:
        /// pressure and four flow quantities. Each is flagged for branch-surface use and typed
        /// through KNOWN_SOURCE_VARIABLE_TYPE.
        /// </summary>
        private static void InitializeOpVariableMap()
        {
            lock (s_syncRoot08)
            {
                if (nodalAnalysisOperatingVarMap != null)
                {
                    return;
                }

                var map = new Dictionary<string, ResultVariableInfo>();

                // ToString on the enum value yields the member name, so the variable type stored
                // here is the text "Pressure". The four flow entries below store "MassFlowRate".
                CreateMapWithScalarEquipmentResultName(NodalOperationResults.PNode1_Res, CoreResourceStrings.OV_Pressure_at_NA_point, CoreResourceStrings.OV_Pressure_at_NA_point_SN,
                    EquipmentResults.VariableVector, true, KNOWN_SOURCE_VARIABLE_TYPE.Pressure.ToString(), map);
                CreateMapWithScalarEquipmentResultName(NodalOperationResults.GasFlowInCalc, CoreResourceStrings.OV_Stock_tank_Gas_at_NA_point,
                    CoreResourceStrings.OV_Stock_tank_Gas_at_NA_point_SN, EquipmentResults.FlowInGas, true, KNOWN_SOURCE_VARIABLE_TYPE.MassFlowRate.ToString(), map);
                CreateMapWithScalarEquipmentResultName(NodalOperationResults.OilFlowInCalc, CoreResourceStrings.OV_Stock_tank_Oil_at_NA_point,
                    CoreResourceStrings.OV_Stock_tank_Oil_at_NA_point_SN, EquipmentResults.FlowInOil, true, KNOWN_SOURCE_VARIABLE_TYPE.MassFlowRate.ToString(), map);
                CreateMapWithScalarEquipmentResultName(NodalOperationResults.LiquidFlowInCalc, CoreResourceStrings.OV_Stock_tank_Liquid_at_NA_point,
                    CoreResourceStrings.OV_Stock_tank_Liquid_at_NA_point_SN, EquipmentResults.FlowInOil, true, KNOWN_SOURCE_VARIABLE_TYPE.MassFlowRate.ToString(), map);
                CreateMapWithScalarEquipmentResultName(NodalOperationResults.TotalMassInCalc, CoreResourceStrings.OV_Mass_Flowrate_at_NA_point, CoreResourceStrings.OV_Mass_Flowrate_at_NA_point_SN,
                    EquipmentResults.TotalMassIn, true, KNOWN_SOURCE_VARIABLE_TYPE.MassFlowRate.ToString(), map);

                nodalAnalysisOperatingVarMap = map;
            }
        }

        /// <summary>
        /// Unlike the other helpers, this one passes resultName as both the maximum result and the
        /// result to use, and it takes a separate display name for the surface.
        /// </summary>
        private static void CreateMapWithScalarEquipmentResultName(string resultName, string variableDisplayName, string variableDisplayNameSurface, string scalarEquipmentResultName,
            bool useInBranchSurface, string variableType, IDictionary<string, ResultVariableInfo> resultVariableMap)
        {
            // The object initializer runs after the constructor, so every nodal entry gets
            // DataType double. EquipmentTypeName is set to "NodalAnalysisOperation", because
            // Type.Name returns the simple name without the namespace.
            ResultVariableInfo resultVariableInfo = new ResultVariableInfo(resultName, resultName, variableDisplayName, variableDisplayNameSurface, scalarEquipmentResultName, useInBranchSurface, variableType)
                                                        { DataType = typeof(double), EquipmentTypeName = typeof(NodalAnalysisOperation).Name };
            // The entry is keyed by resultName, and duplicates throw, exactly as in the other
            // helpers.
            resultVariableMap.Add(resultName, resultVariableInfo);
        }
    }
}
