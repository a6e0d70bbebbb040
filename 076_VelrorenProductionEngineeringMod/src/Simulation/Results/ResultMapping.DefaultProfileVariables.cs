/*
 * Builds, once, the static table that maps each default profile output variable to a
 * ResultVariableInfo describing it. SetupProfileMapping takes a lock, returns early if
 * defaultProfileVarMap is already set, and otherwise fills a fresh dictionary through repeated
 * AddVariableToProfileMapping calls before assigning it to that field. AddVariableToProfileMapping
 * turns one row of arguments into a ResultVariableInfo typed as double, with its group stored as
 * the equipment type name. Every row here uses the Pipeline group.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public partial class ResultMapping : ResultConstants
    {
        /// <summary>
        /// Setup the mapping of all default formulae to symbolic variables.
        /// </summary>
        private static void SetupProfileMapping()
        {
            // The lock on s_syncRoot11 makes the null check and the build a single step, so two
            // threads calling at once cannot both build the table; the second waits and then finds
            // the field already set.
            lock (s_syncRoot11)
            {
                // Once the map exists, later calls do nothing, so this method can be called before
                // each lookup without rebuilding or replacing the table.
                if (defaultProfileVarMap == null)
                {
                    // Entries go into a local dictionary and the shared field is assigned only
                    // after every row has been added, so defaultProfileVarMap holds either null or
                    // the finished table.
                    var newMapping = new Dictionary<string, ResultVariableInfo>();

                    //                                                                (Avail)
                    //                  Variable      Unit              Group             Description       Description SN    FullName          (N/A->Calc)
                    AddVariableToProfileMapping(OV_TotalMassInSitu, @"lb/d", Pipeline, CoreResourceStrings.OV_Pressure_Out, CoreResourceStrings.OV_Pressure_Out_SN,
                        OV_TotalMassInSitu, true, newMapping);
                    // nameof yields the identifier text OV_MassFracGasInSitu, so this row's key
                    // and full name are that text rather than whatever the member holds; the same
                    // resource string is passed for both description arguments.
                    AddVariableToProfileMapping(nameof(OV_MassFracGasInSitu), @"frac", Pipeline, CoreResourceStrings.OV_Temperature_Out, CoreResourceStrings.OV_Temperature_Out,
                        nameof(OV_MassFracGasInSitu), true, newMapping);
                    // The full name is not the dictionary key, so the three stock-tank liquid, oil
                    // and water rows can all use STtype without replacing one another; only the
                    // first argument decides the key.
                    AddVariableToProfileMapping(OV_LiquidVolumeFlowRateStoCond, @"bbl/d", Pipeline,
                        CoreResourceStrings.OV_Stocktank_Liquid_Flowrate, CoreResourceStrings.OV_Stocktank_Liquid_Flowrate_SN,
                        @"STtype", true, newMapping);
                    AddVariableToProfileMapping(OV_OilVolumeFlowRateStoCond, @"bbl/d", Pipeline, CoreResourceStrings.OV_Stocktank_Oil_Flowrate,
                        CoreResourceStrings.OV_Stocktank_Oil_Flowrate_SN, @"STtype", true, newMapping);
                    AddVariableToProfileMapping(OV_WaterVolumeFlowRateStoCond, @"bbl/d", Pipeline, (CoreResourceStrings.OV_Stocktank_Water_Flowrate),
                        (CoreResourceStrings.OV_Stocktank_Water_Flowrate_SN), @"STtype", true, newMapping);
                    AddVariableToProfileMapping(OV_GasVolumeFlowRateStoCond, @"scf/d", Pipeline, (CoreResourceStrings.OV_Stocktank_Gas_Flowrate),
                        (CoreResourceStrings.OV_Stocktank_Gas_Flowrate_SN), @"Rate", true, newMapping);
                    // GOR here and GLR and GWR below all pass GOR as the full name, while the
                    // bbl/scf ratios LGR, OGR and WGR pass InverseGOR.
                    AddVariableToProfileMapping(OV_GOR, @"scf/bbl", Pipeline, (CoreResourceStrings.OV_Stocktank_GOR),
                        (CoreResourceStrings.OV_Stocktank_GOR_SN), @"GOR", true, newMapping);
                    AddVariableToProfileMapping(OV_WCT, @"frac", Pipeline, (CoreResourceStrings.OV_Stocktank_WCT),
                        (CoreResourceStrings.OV_Stocktank_WCT_SN), @"WCTstoCond", true, newMapping);
                    // Rows passing false, such as this one, still get an entry keyed and stored
                    // like the others; the flag is only recorded in the ResultVariableInfo.
                    AddVariableToProfileMapping(OV_Enthalpy, @"Btu/lb", Pipeline, CoreResourceStrings.Enthalpy, CoreResourceStrings.Enthalpy, @"PumpHeat", false, newMapping);
                    AddVariableToProfileMapping(OV_GasVolumeFlowRateInSitu, @"actual m³/d", Pipeline, (CoreResourceStrings.OV_Flowing_Gas_Flowrate_In_Situ),
                        (CoreResourceStrings.OV_Flowing_Gas_Flowrate_In_Situ_SN), @"Q-", true, newMapping);
                    AddVariableToProfileMapping(OV_GasVolumeFlowRateStandard, @"scf/d", Pipeline, (CoreResourceStrings.OV_Flowing_Gas_Flowrate_Standard),
                        (CoreResourceStrings.OV_Flowing_Gas_Flowrate_Standard_SN), @"Rate", false, newMapping);
                    AddVariableToProfileMapping(OV_LiquidVolumeFlowRateInSitu, @"bbl/d", Pipeline, CoreResourceStrings.OV_Flowing_Liquid_Flowrate,
                        CoreResourceStrings.OV_Flowing_Liquid_Flowrate_SN, @"Q", false, newMapping);
                    AddVariableToProfileMapping(OV_OilVolumeFlowRateInSitu, @"bbl/d", Pipeline,
                        CoreResourceStrings.OV_Flowing_Oil_Flowrate, CoreResourceStrings.OV_Flowing_Oil_Flowrate_SN, @"Q", false, newMapping);
                    AddVariableToProfileMapping(OV_WaterVolumeFlowRateInSitu, @"bbl/d", Pipeline, CoreResourceStrings.OV_Flowing_Water_Flowrate,
                        CoreResourceStrings.OV_Flowing_Water_Flowrate_SN, @"Q", false, newMapping);
                    AddVariableToProfileMapping(OV_WCTInSitu, @"frac", Pipeline, CoreResourceStrings.OV_Flowing_WCT,
                        CoreResourceStrings.OV_Flowing_WCT_SN, @"WCT", true, newMapping);
                    // Total mass flow and the three stock-tank phase mass flow rows below share
                    // the TotalMassOut full name, with lb/d as the unit here and kg/d for the
                    // phase rows.
                    AddVariableToProfileMapping(OV_TotalMassFlowRateMixtureSC, @"lb/d", Pipeline, CoreResourceStrings.OV_Mass_Flowrate,
                        CoreResourceStrings.OV_Mass_Flowrate_SN, @"TotalMassOut", false, newMapping);
                    AddVariableToProfileMapping(OV_GasMassDensity, @"kg/m³", Pipeline, CoreResourceStrings.OV_Stocktank_Gas_Density,
                        CoreResourceStrings.OV_Stocktank_Gas_Density_SN, @"", false, newMapping);
                    AddVariableToProfileMapping(OV_GasMassFlowRateStoCond, @"kg/d", Pipeline, CoreResourceStrings.OV_Stocktank_Gas_Mass_Flowrate,
                        CoreResourceStrings.OV_Stocktank_Gas_Mass_Flowrate_SN, @"TotalMassOut", false, newMapping);
                    AddVariableToProfileMapping(OV_GasSpecificGravity, @"frac", Pipeline, CoreResourceStrings.OV_Stocktank_Gas_Specific_Gravity,
                        CoreResourceStrings.OV_Stocktank_Gas_Specific_Gravity_SN, @"", false, newMapping);
                    AddVariableToProfileMapping(OV_GLR, @"scf/bbl", Pipeline, CoreResourceStrings.OV_Stocktank_GLR,
                        CoreResourceStrings.OV_Stocktank_GLR_SN, @"GOR", false, newMapping);
                    AddVariableToProfileMapping(OV_GWR, @"scf/bbl", Pipeline, CoreResourceStrings.OV_Stocktank_GWR,
                        CoreResourceStrings.OV_Stocktank_GWR_SN, @"GOR", false, newMapping);
                    AddVariableToProfileMapping(OV_LGR, @"bbl/scf", Pipeline, CoreResourceStrings.OV_Stocktank_LGR,
                        CoreResourceStrings.OV_Stocktank_LGR_SN, @"InverseGOR", false, newMapping);
                    AddVariableToProfileMapping(OV_OGR, @"bbl/scf", Pipeline, CoreResourceStrings.OV_Stocktank_OGR,
                        CoreResourceStrings.OV_Stocktank_OGR_SN, @"InverseGOR", false, newMapping);
                    AddVariableToProfileMapping(OV_OilMassDensity, @"kg/m³", Pipeline, CoreResourceStrings.OV_Stocktank_Oil_Density,
                        CoreResourceStrings.OV_Stocktank_Oil_Density_SN, @"", false, newMapping);
                    AddVariableToProfileMapping(OV_OilMassFlowRateStoCond, @"kg/d", Pipeline, CoreResourceStrings.OV_Stocktank_Oil_Mass_Flowrate,
                        CoreResourceStrings.OV_Stocktank_Oil_Mass_Flowrate_SN, @"TotalMassOut", false, newMapping);
                    AddVariableToProfileMapping(OV_WaterMassDensity, @"kg/m³", Pipeline, CoreResourceStrings.OV_Stocktank_Water_Density,
                        CoreResourceStrings.OV_Stocktank_Water_Density_SN, @"", false, newMapping);
                    AddVariableToProfileMapping(OV_WaterMassFlowRateStoCond, @"kg/d", Pipeline, CoreResourceStrings.OV_Stocktank_Water_Mass_Flowrate,
                        CoreResourceStrings.OV_Stocktank_Water_Mass_Flowrate_SN, @"TotalMassOut", false, newMapping);
                    AddVariableToProfileMapping(OV_WGR, @"bbl/scf", Pipeline, CoreResourceStrings.OV_Stocktank_WGR,
                        CoreResourceStrings.OV_Stocktank_WGR_SN, @"InverseGOR", false, newMapping);

                    // This single assignment is the point where the finished table becomes visible
                    // through the static field.
                    defaultProfileVarMap = newMapping;
                }
            }
        }

        /// <summary>
        /// Creates one entry and stores it under variable, which is also passed as the entry's
        /// first two constructor arguments; because the indexer is used, a second call with the
        /// same variable replaces the earlier entry instead of throwing, so the last row for a key
        /// wins.
        /// </summary>
        private static void AddVariableToProfileMapping(string variable, string unit, string group, string description, string shortDescription, string fullName, bool isAvailable, IDictionary<string, ResultVariableInfo> map)
        {
            // The fifth constructor argument is string.Empty, the data type is set to double for
            // every profile variable, and group becomes EquipmentTypeName through the object
            // initializer after construction.
            map[variable] = new ResultVariableInfo(variable, variable, description, shortDescription, string.Empty, isAvailable, fullName) { DataType = typeof(double), EquipmentTypeName = group };
        }
    }
}
